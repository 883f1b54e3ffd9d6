/*
 * Shows who met the expiry and why in two read-only fields, refreshing both whenever User or
 * Message is set, and offers a link that opens the contact address, falling back to the clipboard.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CydeDor.Items;
using GlobalLibrary;

namespace CydeDor
{
    /// <summary>
    /// Tells the user that the organisation's license or trial has ended (DABoard.Expired,
    /// ExpiredException), with the message the server gave. It only informs: nothing typed or
    /// clicked here renews the license; the link opens the vendor's contact page.
    /// </summary>
    public class OrgLicenseForm : Form
    {
        private LoginCheckItem user;
        private string message;

        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private Label lblOrganization;
        private TextBox tbMessage;
        private LinkLabel lnkContact;
        private Button btnClose;

        public OrgLicenseForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Icon;
            // Called before any property is set, so the default text shows even when the caller
            // sets nothing.
            ShowValues();
        }

        /// <summary>
        /// The user whose logon met the expiry (null when not known).
        /// </summary>
        public LoginCheckItem User
        {
            get { return user; }
            set
            {
                user = value;
                ShowValues();
            }
        }

        /// <summary>
        /// The expiry message of the server.
        /// </summary>
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                ShowValues();
            }
        }

        private void ShowValues()
        {
            // With no user the line is empty; otherwise it reads first name, last name, comma,
            // organisation name.
            lblOrganization.Text = user == null ? string.Empty
                : string.Format("{0} {1}, {2}", user.FirstName, user.LastName, user.OrgName);
            // A null or empty message shows the built-in text instead.
            tbMessage.Text = string.IsNullOrEmpty(message)
                ? "The license of your organisation has expired. Please contact your administrator or our sales team to renew it."
                : message;
        }

        private void lnkContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start hands the address to the system's default handler; if that throws,
                // the address is copied, the exception is traced and the user is told.
                Process.Start(Global.ContactUs);
            }
            catch (Exception ex)
            {
                Clipboard.SetText(Global.ContactUs);
                Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
                AdvMessageBoxExt.Show(string.Format("Failed to open '{0}'. It is copied to Clipboard.", Global.ContactUs));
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

        /// <summary>
        /// Close is both AcceptButton and CancelButton, so Enter and Escape end the dialog with
        /// DialogResult OK, the same as a click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.lnkContact = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font(this.Font.FontFamily, 11F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(10, 10);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(380, 22);
            this.lblHeader.Text = "License expired";
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoEllipsis = true;
            this.lblOrganization.Location = new System.Drawing.Point(10, 36);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(380, 18);
            // 
            // tbMessage
            // 
            this.tbMessage.Location = new System.Drawing.Point(10, 58);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(380, 90);
            this.tbMessage.TabStop = false;
            // 
            // lnkContact
            // 
            this.lnkContact.AutoSize = true;
            this.lnkContact.Location = new System.Drawing.Point(10, 160);
            this.lnkContact.Name = "lnkContact";
            this.lnkContact.TabIndex = 1;
            this.lnkContact.Text = "Contact sales";
            this.lnkContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkContact_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(315, 156);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += delegate { Close(); };
            // 
            // OrgLicenseForm
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(400, 188);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblOrganization);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.lnkContact);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrgLicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Workplace License";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
