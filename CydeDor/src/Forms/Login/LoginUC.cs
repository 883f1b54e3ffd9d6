using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor.Forms.Login
{
    /// <summary>
    /// The logon fields: user name, password, the server's web address, the way to sign in (user
    /// name and password, Windows or Azure AD) and automatic logon. RunWorkerAsync logs on in the
    /// background through EIOBoardData.LogonCore, so the data layer decides whether the
    /// credentials are right; a refusal is shown here and the session stays logged out. Used by
    /// LoginForm and by the first-run wizard (GettingStartedForm).
    /// </summary>
    public class LoginUC : UserControl
    {
        /// <summary>
        /// The work RunWorkerAsync does in the background.
        /// </summary>
        public enum AsyncWorkMode
        {
            /// <summary>Log on with the values in the fields.</summary>
            Login
        }

        #region Fields

        private bool isBusy;
        private bool isEIOBoardHosted;
        private bool isSettingsLoaded;
        private bool isFilling;

        private System.ComponentModel.IContainer components = null;
        private BackgroundWorker bwLogin;
        private Label lblUserName;
        private TextBox tbUserName;
        private Label lblPassword;
        private TextBox tbPassword;
        private Label lblWebAddress;
        private TextBox tbWebAddress;
        private RadioButton rbUserPassword;
        private RadioButton rbWindows;
        private RadioButton rbAzureAD;
        private CheckBox chkAutoLogin;
        private Label lblProgress;

        #endregion

        #region Events

        /// <summary>
        /// Raised on the UI thread when a logon started by RunWorkerAsync has ended, whether or not
        /// it succeeded (EIOBoardData.IsLoggedIn tells).
        /// </summary>
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        /// <summary>
        /// Raised when the user changes a field or the way to sign in.
        /// </summary>
        public event EventHandler ControlChanged;

        /// <summary>
        /// Raised when IsBusy changes; the tag is the new value.
        /// </summary>
        public event EventHandler<EventArgs<bool>> IsBusyChanged;

        #endregion

        #region Constructor

        public LoginUC()
        {
            InitializeComponent();
            HandleControls();
        }

        #endregion

        #region Properties

        public string UserName
        {
            get { return tbUserName.Text.Trim(); }
            set { tbUserName.Text = value ?? string.Empty; }
        }

        public string Password
        {
            get { return tbPassword.Text; }
            set { tbPassword.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The server's address; the data layer reaches the server named in it.
        /// </summary>
        public string WebAddress
        {
            get { return tbWebAddress.Text.Trim(); }
            set { tbWebAddress.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Sign in as the Windows user (no password is typed).
        /// </summary>
        public bool WindowsAuthentication
        {
            get { return rbWindows.Checked; }
            set
            {
                if (value)
                {
                    rbWindows.Checked = true;
                }
                else if (rbWindows.Checked)
                {
                    rbUserPassword.Checked = true;
                }
            }
        }

        /// <summary>
        /// Sign in with an Azure AD account (the sign-in window of Microsoft asks for it).
        /// </summary>
        public bool AzureADAuthentication
        {
            get { return rbAzureAD.Checked; }
            set
            {
                if (value)
                {
                    rbAzureAD.Checked = true;
                }
                else if (rbAzureAD.Checked)
                {
                    rbUserPassword.Checked = true;
                }
            }
        }

        /// <summary>
        /// Log on by itself at the next start, with the values saved by SaveSettings.
        /// </summary>
        public bool AutoLogin
        {
            get { return chkAutoLogin.Checked; }
            set { chkAutoLogin.Checked = value; }
        }

        /// <summary>
        /// The server is the hosted (cloud) one: its address is given and cannot be typed, and
        /// Windows sign-in is not offered.
        /// </summary>
        public bool IsEIOBoardHosted
        {
            get { return isEIOBoardHosted; }
            set
            {
                isEIOBoardHosted = value;
                if (value && rbWindows.Checked)
                {
                    rbUserPassword.Checked = true;
                }
                HandleControls();
            }
        }

        /// <summary>
        /// True while a logon runs; the fields are locked meanwhile.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy == value)
                {
                    return;
                }
                isBusy = value;
                HandleControls();
                if (IsBusyChanged != null)
                {
                    IsBusyChanged(this, new EventArgs<bool>(value));
                }
            }
        }

        /// <summary>
        /// True once LoadSettings has filled the fields.
        /// </summary>
        public bool IsSettingsLoaded
        {
            get { return isSettingsLoaded; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the fields from the stored logon settings.
        /// </summary>
        public void LoadSettings()
        {
            IDASettings settings = EIOBoardData.DASettings;
            if (settings == null)
            {
                return;
            }
            isFilling = true;
            try
            {
                UserName = settings.UserName;
                Password = settings.Password;
                WebAddress = settings.WebAddress;
                rbUserPassword.Checked = true;
                WindowsAuthentication = settings.WindowsAuthentication && !isEIOBoardHosted;
                AzureADAuthentication = settings.AzureADAuthentication;
                AutoLogin = settings.AutoLogin;
            }
            finally
            {
                isFilling = false;
            }
            isSettingsLoaded = true;
            HandleControls();
        }

        /// <summary>
        /// Stores the fields as the logon settings. The password is kept only for automatic logon.
        /// </summary>
        public void SaveSettings()
        {
            IDASettings settings = EIOBoardData.DASettings;
            if (settings == null)
            {
                return;
            }
            settings.UserName = UserName;
            settings.WebAddress = WebAddress;
            settings.WindowsAuthentication = WindowsAuthentication;
            settings.AzureADAuthentication = AzureADAuthentication;
            settings.AutoLogin = AutoLogin;
            settings.Password = AutoLogin && !WindowsAuthentication && !AzureADAuthentication ? Password : string.Empty;
        }

        /// <summary>
        /// Enables each field for the way to sign in chosen, and locks all while busy.
        /// </summary>
        public void HandleControls()
        {
            bool typed = rbUserPassword.Checked;
            tbUserName.Enabled = !isBusy && typed;
            tbPassword.Enabled = !isBusy && typed;
            tbWebAddress.Enabled = !isBusy && !isEIOBoardHosted;
            rbUserPassword.Enabled = rbAzureAD.Enabled = !isBusy;
            rbWindows.Enabled = !isBusy && !isEIOBoardHosted;
            chkAutoLogin.Enabled = !isBusy;
            lblProgress.Visible = isBusy;
            UseWaitCursor = isBusy;
        }

        /// <summary>
        /// Starts the work in the background; RunWorkerCompleted tells when it is over. Nothing
        /// starts while a logon is already running.
        /// </summary>
        public void RunWorkerAsync(AsyncWorkMode mode)
        {
            if (IsBusy || bwLogin.IsBusy)
            {
                return;
            }
            if (!WindowsAuthentication && !AzureADAuthentication && (UserName.Length == 0 || Password.Length == 0))
            {
                AdvMessageBoxExt.Show("User Name or Password can not be empty.", "Workplace Logon", AdvMessageBoxIcon.Exclamation);
                return;
            }
            if (WebAddress.Length == 0)
            {
                AdvMessageBoxExt.Show("Please enter the web address of the server.", "Workplace Logon", AdvMessageBoxIcon.Exclamation);
                return;
            }

            // The server is reached at the address typed, so it is stored before the logon.
            if (EIOBoardData.DASettings != null)
            {
                EIOBoardData.DASettings.WebAddress = WebAddress;
            }
            IsBusy = true;
            bwLogin.RunWorkerAsync(new object[] { mode, UserName, Password, WindowsAuthentication, AzureADAuthentication });
        }

        #endregion

        #region Private Methods

        private void bwLogin_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            switch ((AsyncWorkMode)args[0])
            {
                case AsyncWorkMode.Login:
                    e.Result = EIOBoardData.LogonCore((string)args[1], (string)args[2], (bool)args[3], (bool)args[4]);
                    break;
            }
        }

        private void bwLogin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBusy = false;
            if (IsDisposed)
            {
                return;
            }
            if (e.Error is CanceledException)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(e.Error));
            }
            else if (e.Error != null)
            {
                AdvMessageBoxExt.Show(e.Error, "Workplace Logon");
            }
            else if (!EIOBoardData.IsLoggedIn() && !(e.Result is DataSet))
            {
                AdvMessageBoxExt.Show("Log on failed.", "Workplace Logon", AdvMessageBoxIcon.Error);
            }
            if (!EIOBoardData.IsLoggedIn() && tbPassword.Enabled)
            {
                tbPassword.SelectAll();
                tbPassword.Focus();
            }
            if (RunWorkerCompleted != null)
            {
                RunWorkerCompleted(this, e);
            }
        }

        private void Field_Changed(object sender, EventArgs e)
        {
            if (isFilling)
            {
                return;
            }
            HandleControls();
            if (ControlChanged != null)
            {
                ControlChanged(this, EventArgs.Empty);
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

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bwLogin = new System.ComponentModel.BackgroundWorker();
            this.lblUserName = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblWebAddress = new System.Windows.Forms.Label();
            this.tbWebAddress = new System.Windows.Forms.TextBox();
            this.rbUserPassword = new System.Windows.Forms.RadioButton();
            this.rbWindows = new System.Windows.Forms.RadioButton();
            this.rbAzureAD = new System.Windows.Forms.RadioButton();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bwLogin
            // 
            this.bwLogin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLogin_DoWork);
            this.bwLogin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLogin_RunWorkerCompleted);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(3, 9);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "&User name:";
            // 
            // tbUserName
            // 
            this.tbUserName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbUserName.Location = new System.Drawing.Point(95, 6);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(255, 20);
            this.tbUserName.TabIndex = 1;
            this.tbUserName.TextChanged += new System.EventHandler(this.Field_Changed);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(3, 35);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "&Password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbPassword.Location = new System.Drawing.Point(95, 32);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(255, 20);
            this.tbPassword.TabIndex = 3;
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.TextChanged += new System.EventHandler(this.Field_Changed);
            // 
            // lblWebAddress
            // 
            this.lblWebAddress.AutoSize = true;
            this.lblWebAddress.Location = new System.Drawing.Point(3, 61);
            this.lblWebAddress.Name = "lblWebAddress";
            this.lblWebAddress.Text = "&Web address:";
            // 
            // tbWebAddress
            // 
            this.tbWebAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbWebAddress.Location = new System.Drawing.Point(95, 58);
            this.tbWebAddress.Name = "tbWebAddress";
            this.tbWebAddress.Size = new System.Drawing.Size(255, 20);
            this.tbWebAddress.TabIndex = 5;
            this.tbWebAddress.TextChanged += new System.EventHandler(this.Field_Changed);
            // 
            // rbUserPassword
            // 
            this.rbUserPassword.AutoSize = true;
            this.rbUserPassword.Checked = true;
            this.rbUserPassword.Location = new System.Drawing.Point(6, 86);
            this.rbUserPassword.Name = "rbUserPassword";
            this.rbUserPassword.TabIndex = 6;
            this.rbUserPassword.TabStop = true;
            this.rbUserPassword.Text = "User name and password";
            this.rbUserPassword.CheckedChanged += new System.EventHandler(this.Field_Changed);
            // 
            // rbWindows
            // 
            this.rbWindows.AutoSize = true;
            this.rbWindows.Location = new System.Drawing.Point(6, 108);
            this.rbWindows.Name = "rbWindows";
            this.rbWindows.TabIndex = 7;
            this.rbWindows.Text = "Windows authentication";
            this.rbWindows.CheckedChanged += new System.EventHandler(this.Field_Changed);
            // 
            // rbAzureAD
            // 
            this.rbAzureAD.AutoSize = true;
            this.rbAzureAD.Location = new System.Drawing.Point(6, 130);
            this.rbAzureAD.Name = "rbAzureAD";
            this.rbAzureAD.TabIndex = 8;
            this.rbAzureAD.Text = "Azure AD authentication";
            this.rbAzureAD.CheckedChanged += new System.EventHandler(this.Field_Changed);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.Location = new System.Drawing.Point(200, 108);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.TabIndex = 9;
            this.chkAutoLogin.Text = "Log on &automatically";
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.Field_Changed);
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(3, 153);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Text = "Logging on, please wait...";
            this.lblProgress.Visible = false;
            // 
            // LoginUC
            // 
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lblWebAddress);
            this.Controls.Add(this.tbWebAddress);
            this.Controls.Add(this.rbUserPassword);
            this.Controls.Add(this.rbWindows);
            this.Controls.Add(this.rbAzureAD);
            this.Controls.Add(this.chkAutoLogin);
            this.Controls.Add(this.lblProgress);
            this.Name = "LoginUC";
            this.Size = new System.Drawing.Size(358, 172);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
