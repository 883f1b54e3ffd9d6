/*
 * A modal people picker that puts MultipleUsersUC above OK and Cancel buttons. Callers set
 * SelectedUsers before showing the form to pre-tick people, and read it back after
 * DialogResult.OK. OK is refused while nobody is ticked. Closing the form in any way asks the
 * control to stop its background work if it reports that it is busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.UserControls;
using HelperLibrary;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// The shared people picker: the organisation's people (MultipleUsersUC) with OK and Cancel.
    /// OK keeps the ticked people in SelectedUsers and closes with DialogResult.OK.
    /// </summary>
    public class SelectMultipleUsersForm : Form
    {
        private MultipleUsersUC multipleUsersUC;
        private Button btnOk;
        private Button btnCancel;

        public SelectMultipleUsersForm()
        {
            // Anchored on all four sides, so the list grows with the form and the buttons stay at
            // the bottom right.
            this.multipleUsersUC = new MultipleUsersUC
            {
                Location = new Point(8, 8), Size = new Size(400, 450), ShowMyself = true, Mode = MultipleUsersFormMode.None,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            this.btnOk = new Button { Text = "&OK", Location = new Point(252, 466), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnOk.Click += this.btnOk_Click;
            // Because of its DialogResult, Cancel closes the form without going through a handler.
            this.btnCancel = new Button { Text = "&Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 466), Size = new Size(75, 24),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(416, 498);
            this.Controls.AddRange(new Control[] { this.multipleUsersUC, this.btnOk, this.btnCancel });
            this.Icon = Properties.Resources.Group;
            this.MinimumSize = new Size(380, 400);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Users";
        }

        /// <summary>The ticked people, keyed by UserSys (ContactSys without a user account).</summary>
        public MapArrayList<int, UserInfo> SelectedUsers
        {
            // Passes straight through to the control, so the same collection is read and written.
            get { return this.multipleUsersUC.SelectedUsers; }
            set { this.multipleUsersUC.SelectedUsers = value; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nobody ticked, the form stays open.
            if (this.SelectedUsers.Count == 0)
            {
                AdvMessageBoxExt.Show("You must select at least one user.", "Select Users");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stops the control's work while the form is still open, instead of letting it run on
            // after the form closes.
            if (this.multipleUsersUC.IsBusy)
                this.multipleUsersUC.CancelAsync();
            base.OnFormClosing(e);
        }
    }
}
