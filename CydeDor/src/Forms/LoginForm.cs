using System;
using System.ComponentModel;
using System.Windows.Forms;
using CydeDor.Forms.Login;

namespace CydeDor.Forms
{
    /// <summary>
    /// The logon window (EIOBoardData.OpenLoginForm, Logon). It shows the stored logon settings in
    /// a LoginUC; Log On runs the logon in the background and the window closes with OK once the
    /// session is logged in. A refused logon keeps it open for another try. With automatic logon
    /// set and IgnoreAutoLogin off, the logon starts as soon as the window shows.
    /// </summary>
    public class LoginForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private LoginUC lgnUC;
        private Button btnLogOn;
        private Button btnCancel;

        public LoginForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Icon;
            Text = Application.ProductName + " Logon";
            if (!DesignMode && EIOBoardData.DASettings != null)
            {
                lgnUC.LoadSettings();
            }
        }

        /// <summary>
        /// When set, the window waits for Log On even if automatic logon is on (the user asked to
        /// log on, possibly as someone else).
        /// </summary>
        public bool IgnoreAutoLogin { get; set; }

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            if (!IgnoreAutoLogin && lgnUC.AutoLogin && !EIOBoardData.IsLoggedIn())
            {
                lgnUC.RunWorkerAsync(LoginUC.AsyncWorkMode.Login);
            }
        }

        private void btnLogOn_Click(object sender, EventArgs e)
        {
            lgnUC.RunWorkerAsync(LoginUC.AsyncWorkMode.Login);
        }

        private void lgnUC_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed || !EIOBoardData.IsLoggedIn())
            {
                return;
            }
            lgnUC.SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lgnUC_IsBusyChanged(object sender, HelperLibrary.EventArgs<bool> e)
        {
            btnLogOn.Enabled = !e.Tag;
            UseWaitCursor = e.Tag;
        }

        /// <summary>
        /// A window closed while the logon still runs stays until the logon is over.
        /// </summary>
        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (lgnUC.IsBusy && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Once logged in, EIOBoardData disposes this window before the logon's completion
            // reaches lgnUC_RunWorkerCompleted: the choices of a logon of its own are kept here,
            // and a dialog gets its result first, so that it ends and enables again the windows it
            // disabled (Mono does not when a dialog is only disposed).
            if (disposing && !IsDisposed && EIOBoardData.IsLoggedIn())
            {
                if (lgnUC.IsBusy)
                {
                    lgnUC.IsBusy = false;
                    lgnUC.SaveSettings();
                }
                if (Modal)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lgnUC = new CydeDor.Forms.Login.LoginUC();
            this.btnLogOn = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lgnUC
            // 
            this.lgnUC.Location = new System.Drawing.Point(8, 8);
            this.lgnUC.Name = "lgnUC";
            this.lgnUC.Size = new System.Drawing.Size(358, 172);
            this.lgnUC.TabIndex = 0;
            this.lgnUC.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.lgnUC_RunWorkerCompleted);
            this.lgnUC.IsBusyChanged += new System.EventHandler<HelperLibrary.EventArgs<bool>>(this.lgnUC_IsBusyChanged);
            // 
            // btnLogOn
            // 
            this.btnLogOn.Location = new System.Drawing.Point(210, 186);
            this.btnLogOn.Name = "btnLogOn";
            this.btnLogOn.Size = new System.Drawing.Size(75, 23);
            this.btnLogOn.TabIndex = 1;
            this.btnLogOn.Text = "&Log On";
            this.btnLogOn.Click += new System.EventHandler(this.btnLogOn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(291, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogOn;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 217);
            this.Controls.Add(this.lgnUC);
            this.Controls.Add(this.btnLogOn);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
