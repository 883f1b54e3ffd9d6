/*
 * Edits one receptionist static comment tied to a user and a contact, then saves it through the
 * shared board data layer. The caller sets UserName, UserSys, ContactSys and Comment before
 * showing the form, and Comment puts only the text inside the first pair of parentheses into the
 * text box. On load the remaining-character label is filled in and focus is queued to the text
 * box. Save sends both ids and the edited text to EIOBoardData.DABoard, queues a grid refresh on
 * the board control when one exists, and closes. KeyPreview lets the form catch F1 first and open
 * the help page.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.Properties;
using HelperLibrary;

namespace CydeDor
{
    //*********************************************************************
    public class ReceptionistCommentForm : Form
    {
        //*********************************************************************
        private int userSys;
        private int contactSys;
        private string userName;
        private string comment;
        private IContainer components;
        private TextBox tbComment;
        private Label lblUserName;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button btnCancel;
        private Button btnSave;
        private Label lblLength;
        private Button btnHelp;
        
        //*********************************************************************
        public ReceptionistCommentForm()
        {
            InitializeComponent();

            Icon = ResourcesEx.WriteNote;
        }

        #region BeginInvoke Helpers
        //*********************************************************************
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set
            {
                // The explicit Cursor assignment changes the pointer on the form itself as well as
                // setting the base wait flag.
                base.UseWaitCursor = value;
                if (value)
                    Cursor = Cursors.WaitCursor;
                else
                    Cursor = Cursors.Default;
            }
        }
        //*********************************************************************
        public new IAsyncResult BeginInvoke(Delegate method)
        {
            if (IsDisposed)                        // Called too early or too late
                return null;

            IAsyncResult result = null;
            // If base.BeginInvoke throws, for example before the window handle exists, the
            // exception is only traced and null is returned.
            try
            {
                result = base.BeginInvoke(method);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.PrintExceptionRec());
            }
            return result;
        }
        //*********************************************************************
        public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (IsDisposed)                        // Called too early or too late
                return null;

            IAsyncResult result = null;
            try
            {
                // Same guard as the overload above, with the arguments passed on to the delegate.
                result = base.BeginInvoke(method, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.PrintExceptionRec());
            }
            return result;
        }
        #endregion

        //*********************************************************************
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                lblUserName.Text = value;
            }
        }
        //*********************************************************************
        public int UserSys
        {
            get { return userSys; }
            set { userSys = value; }
        }
        //*********************************************************************
        public int ContactSys
        {
            get { return contactSys; }
            set { contactSys = value; }
        }
        //*********************************************************************
        public string Comment
        {
            get { return comment; }
            set
            {
                comment = value;
                // A null value becomes empty so the IndexOf calls below cannot throw.
                if (comment == null)
                    comment = string.Empty;

                // Example: "Busy (At lunch)" gives iS 5 and iE 14, so Substring(6, 8) puts "At
                // lunch" in the box. Text with no '(' or with ')' before '(' falls through to the
                // raw value.
                var iS = comment.IndexOf('(');
                var iE = comment.IndexOf(')');
                if (iS > -1 && iE > iS)
                {
                    tbComment.Text = comment.Substring(iS + 1, iE - iS - 1);
                    return;
                }
                
                // Unknown comment
                
                tbComment.Text = value;
            }
        }

        //*********************************************************************
        private void btnSave_Click(object sender, EventArgs e)
        {
            // This try covers the insert, the refresh and Close. An InvalidOperationException is
            // only traced and leaves the form open. Any other error is wrapped as "Error when
            // saving." and shown.
            try
            {
                // The saved text is whatever is in the text box, so the part of Comment outside
                // the parentheses is not sent back.
                var lstPrms = new ArrayList<Item>();

                lstPrms.Add(new Item("lngContactSys", ContactSys));
                lstPrms.Add(new Item("lngUserSys", UserSys));
                lstPrms.Add(new Item("StaticComment", tbComment.Text));

                EIOBoardData.DABoard.InsertUpdateStaticComment(lstPrms);
                
                if (EIOBoardData.BoardUC != null)
                {
                    // The refresh is queued through the board control's own BeginInvoke rather
                    // than run directly from this form's handler.
                    EIOBoardData.BoardUC.BeginInvoke(new MethodInvoker(() =>
                    {
                        EIOBoardData.BoardUC.RefreshGrid(true);
                    }));
                }
                
                Close();
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(ex.PrintExceptionRec());
            }
            catch (Exception ex)
            {
                new Exception("Error when saving.", ex).Show("Workplace Error");
            }
        }
        //*********************************************************************
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //*********************************************************************
        private void ReceptionistCommentForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Calls the key handler directly so the label matches any text Comment placed
                // before display. The handler ignores both of its arguments.
                tbComment_KeyUp(null, new KeyEventArgs(Keys.None));

                // Uses this form's BeginInvoke, so focusing waits until after Load finishes, and
                // nothing is queued if the form is disposed.
                BeginInvoke(new MethodInvoker(SelectFirstControl));
            }
            catch (Exception ex)
            {
                ex.Show("Workplace Error");
            }
        }
        //*********************************************************************
        private void SelectFirstControl()
        {
            try
            {
                tbComment.Focus();
            }
            catch (Exception ex)
            {
                ex.Show("Workplace Error");
            }
        }
        //*********************************************************************
        private void tbComment_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // 100 matches tbComment.MaxLength. For example, 99 typed characters gives "1
                // character left" and 100 gives "0 characters left". This replaces the designer
                // text "100 Characters left".
                var nTotalChars = 100 - tbComment.Text.Length;
                lblLength.Text = $"{nTotalChars} character{(nTotalChars != 1 ? "s" : null)} left";
            }
            catch (Exception ex)
            {
                ex.Show("Workplace Error");
            }
        }
        //*********************************************************************
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Right-Click_Options.htm");
            }
            catch (Exception ex)
            {
                ex.Show("Workplace Error");
            }
        }
        //*********************************************************************
        private void ReceptionistCommentForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Skips keys that a control has already marked handled.
                if (e.Handled)
                    return;
                
                // Only F1 is handled. Every other key returns before Handled is set, so it keeps
                // its normal processing.
                if (e.KeyCode == Keys.F1)
                    btnHelp_Click(sender, e);
                else
                    return;

                e.Handled = true;
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }
        //*********************************************************************
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without saving. Because btnCancel is also the CancelButton, Esc reaches this
            // too.
            Close();
        }
        //*********************************************************************
        private void InitializeComponent()
        {
            tbComment = new TextBox();
            lblUserName = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            btnCancel = new Button();
            btnSave = new Button();
            lblLength = new Label();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // tbComment
            // 
            tbComment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbComment.Location = new Point(72, 69);
            tbComment.MaxLength = 100;
            tbComment.Name = "tbComment";
            tbComment.Size = new Size(297, 20);
            tbComment.TabIndex = 0;
            tbComment.KeyUp += new KeyEventHandler(tbComment_KeyUp);
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new Point(72, 44);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new Size(57, 13);
            lblUserName.TabIndex = 7;
            lblUserName.Text = "UserName";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(11, 72);
            label3.Name = "label3";
            label3.Size = new Size(54, 13);
            label3.TabIndex = 8;
            label3.Text = "Comment:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(11, 44);
            label2.Name = "label2";
            label2.Size = new Size(38, 13);
            label2.TabIndex = 6;
            label2.Text = "Name:";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top;
            label1.AutoSize = true;
            label1.Font = new Font("Tahoma", 12F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
            label1.Location = new Point(74, 9);
            label1.Name = "label1";
            label1.Size = new Size(246, 19);
            label1.TabIndex = 5;
            label1.Text = "Receptionist Static Comment";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Resources.Close16;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(194, 125);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "    &Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom;
            btnSave.Image = Resources.FloppyDisk16;
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(112, 125);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 25);
            btnSave.TabIndex = 3;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // lblLength
            // 
            lblLength.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblLength.AutoSize = true;
            lblLength.Location = new Point(267, 96);
            lblLength.Name = "lblLength";
            lblLength.Size = new Size(96, 13);
            lblLength.TabIndex = 1;
            lblLength.Text = "100 Characters left";
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Image = Resources.Help16;
            btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            btnHelp.Location = new Point(12, 125);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(75, 25);
            btnHelp.TabIndex = 2;
            btnHelp.Text = "&Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // ReceptionistCommentForm
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(381, 160);
            Controls.Add(btnHelp);
            Controls.Add(lblLength);
            Controls.Add(tbComment);
            Controls.Add(lblUserName);
            Controls.Add(label1);
            Controls.Add(label3);
            Controls.Add(btnSave);
            Controls.Add(label2);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(387, 186);
            Name = "ReceptionistCommentForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Workplace Static Comment";
            Load += new EventHandler(ReceptionistCommentForm_Load);
            KeyUp += new KeyEventHandler(ReceptionistCommentForm_KeyUp);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
