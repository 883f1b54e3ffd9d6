/*
 * Collects a support request and passes it to the mail action. Typing a description enables Send.
 * Send can build the compressed session log, picks a subject, hands the body and log path to
 * SendEmail, and closes the form on success. Failures keep the form open, and a link that fails to
 * open is copied to the clipboard instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.Forms
{
    /// <summary>
    /// Asks the help desk for support: the user describes the problem, and Send e-mails it with
    /// the session log attached (EIOBoardData.GenerateCompressedLogFile, Actions.SendEmail). The
    /// support site opens from the link.
    /// </summary>
    public class SupportForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;
        private LinkLabel lnkSupportSite;
        private Label lblSubject;
        private TextBox tbSubject;
        private Label lblDescription;
        private TextBox tbDescription;
        private CheckBox chkAttachLog;
        private Button btnSend;
        private Button btnClose;

        public SupportForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Icon;
            lblInfo.Text = string.Format("Describe the problem and send it to {0}, or visit the support site.", Global.EmailSupport);
        }

        private void lnkSupportSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // If the shell cannot open the support address, the catch copies it to the
                // Clipboard and traces the exception, so the user can paste it into a browser.
                Process.Start(Global.Support);
            }
            catch (Exception ex)
            {
                Clipboard.SetText(Global.Support);
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                AdvMessageBoxExt.Show(string.Format("Failed to open '{0}'. It is copied to Clipboard.", Global.Support));
            }
        }

        private void tbDescription_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so "   " keeps Send disabled. Send starts
            // disabled in the designer, and this is the only place that turns it on.
            btnSend.Enabled = tbDescription.Text.Trim().Length > 0;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the catch can tell whether a log was made before the
            // failure; it stays null when the log box is unchecked.
            string fileName = null;
            try
            {
                UseWaitCursor = true;
                if (chkAttachLog.Checked)
                {
                    fileName = EIOBoardData.GenerateCompressedLogFile();
                }
                // A blank or whitespace-only subject falls back to the fixed request title.
                string subject = tbSubject.Text.Trim().Length > 0 ? tbSubject.Text.Trim() : "Workplace Support Request";
                EIOBoardData.Actions.SendEmail(Global.EmailSupport, subject, EIOBoardData.DABoard.GenerateEmailBody(tbDescription.Text.Trim()), fileName);
                AdvMessageBoxExt.Show("Your request is ready to be sent to the help desk.", "Workplace Support");
                // Reached only when SendEmail returned without throwing; any exception skips the
                // close and keeps the user's text.
                Close();
            }
            catch (Exception ex)
            {
                // The log stays where it was made, so it can be sent by hand.
                if (fileName != null && File.Exists(fileName))
                {
                    Clipboard.SetText(Path.GetDirectoryName(fileName));
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                    AdvMessageBoxExt.Show(string.Format("Failed to send Email. {0}Generated Log file path: {1}", Environment.NewLine, fileName));
                }
                else
                {
                    // Without a log file on disk, for example when the box was unchecked or log
                    // generation threw, the exception itself is shown instead of a path.
                    AdvMessageBoxExt.Show(ex, "Workplace Error");
                }
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void SupportForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F1 reaches this handler even while a text box has focus.
            if (e.KeyCode == Keys.F1)
            {
                EIOBoardData.OpenHelp("Support.htm");
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lnkSupportSite = new System.Windows.Forms.LinkLabel();
            this.lblSubject = new System.Windows.Forms.Label();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.chkAttachLog = new System.Windows.Forms.CheckBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(10, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(400, 30);
            // 
            // lnkSupportSite
            // 
            this.lnkSupportSite.AutoSize = true;
            this.lnkSupportSite.Location = new System.Drawing.Point(10, 42);
            this.lnkSupportSite.Name = "lnkSupportSite";
            this.lnkSupportSite.TabIndex = 0;
            this.lnkSupportSite.Text = "Support site";
            this.lnkSupportSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupportSite_LinkClicked);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(10, 68);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Text = "&Subject:";
            // 
            // tbSubject
            // 
            this.tbSubject.Location = new System.Drawing.Point(90, 65);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(320, 20);
            this.tbSubject.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(10, 94);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "&Description:";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(10, 110);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDescription.Size = new System.Drawing.Size(400, 140);
            this.tbDescription.TabIndex = 2;
            this.tbDescription.TextChanged += new System.EventHandler(this.tbDescription_TextChanged);
            // 
            // chkAttachLog
            // 
            this.chkAttachLog.AutoSize = true;
            this.chkAttachLog.Checked = true;
            this.chkAttachLog.Location = new System.Drawing.Point(10, 258);
            this.chkAttachLog.Name = "chkAttachLog";
            this.chkAttachLog.TabIndex = 3;
            this.chkAttachLog.Text = "Attach the session &log";
            // 
            // btnSend
            // 
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(254, 282);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 4;
            this.btnSend.Text = "S&end";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(335, 282);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += delegate { Close(); };
            // 
            // SupportForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 314);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lnkSupportSite);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.chkAttachLog);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SupportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Workplace Support";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SupportForm_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
