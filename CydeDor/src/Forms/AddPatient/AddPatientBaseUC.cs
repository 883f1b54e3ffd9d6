using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.AddPatient
{
    /// <summary>
    /// A page of the add-patient wizard: a title and help text at the top, Back and Next at the
    /// bottom right. The wizard (ParentFormAddPatient) calls OnShowUserControl when the page comes
    /// up (IsNext: reached going forward); Next and Back move the wizard on and back. Pages
    /// override both to read and hand over their data.
    /// </summary>
    public class AddPatientBaseUC : UserControl
    {
        protected Label lblHelpTitle;
        protected TextBox tbHelpMessage;
        protected Button btnBack;
        protected Button btnNext;

        public AddPatientBaseUC()
        {
            this.lblHelpTitle = new Label { Name = "lblHelpTitle", Location = new Point(12, 9), AutoSize = true, Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold) };
            this.tbHelpMessage = new TextBox
            {
                Name = "tbHelpMessage",
                // Beside the page's content (x 15 to 610, the patient's name at y 28), above the buttons.
                Location = new Point(625, 58),
                Size = new Size(224, 150),
                Multiline = true,
                ReadOnly = true,
                BorderStyle = BorderStyle.None,
                TabStop = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };
            this.btnBack = new Button { Name = "btnBack", Text = "< &BACK", Size = new Size(80, 28), Location = new Point(683, 482), FlatStyle = FlatStyle.Flat, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnNext = new Button { Name = "btnNext", Text = "&NEXT >", Size = new Size(80, 28), Location = new Point(769, 482), FlatStyle = FlatStyle.Flat, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnBack.Click += (s, e) => this.btnBack_Click(s, e);
            this.btnNext.Click += (s, e) => this.btnNext_Click(s, e);
            // Sized before the controls are added, so that the anchored buttons keep their place;
            // the pages' designers place their content down to y 526.
            this.Size = new Size(860, 540);
            this.Controls.Add(this.lblHelpTitle);
            this.Controls.Add(this.tbHelpMessage);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
        }

        /// <summary>The wizard showing the page.</summary>
        public AddPatientForm ParentFormAddPatient
        {
            get { return this.FindForm() as AddPatientForm; }
        }

        /// <summary>
        /// The page comes up; Back is offered on every page but the first.
        /// </summary>
        public virtual void OnShowUserControl(object sender, ShowPageEventArgs e)
        {
            AddPatientForm form = this.ParentFormAddPatient;
            this.btnBack.Visible = form != null && !form.IsFirstPage(this);
        }

        /// <summary>Moves the wizard to the next page (or finishes it on the last).</summary>
        public virtual void btnNext_Click(object sender, EventArgs e)
        {
            AddPatientForm form = this.ParentFormAddPatient;
            if (form != null)
                form.ShowNextPage();
        }

        /// <summary>Moves the wizard back a page.</summary>
        public virtual void btnBack_Click(object sender, EventArgs e)
        {
            AddPatientForm form = this.ParentFormAddPatient;
            if (form != null)
                form.ShowPreviousPage();
        }
    }
}
