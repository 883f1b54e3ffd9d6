/*
 * Shows the update dialog for a server that asks for a newer client, and decides on closing
 * whether to save the reminder choices or log the user off. Load reads the running version from
 * DASettings and the recommended and required versions from DABoard into the three version fields.
 * IsRequired, derived from those fields, sets the header, disables the reminder boxes and turns
 * Later into Log Off. Download opens the page and then closes the form. FormClosed does the real
 * work and relies on Load having set myVersion: without it, nothing is saved and nobody is logged
 * off.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Offers the newer version the server asks for (EIOBoardData.CheckForUpdate): the versions
    /// running, recommended and required, a link to the download page, and the reminders for an
    /// optional update. Below the required version the session is logged off when the window
    /// closes, since the server does not serve this version any more.
    /// </summary>
    public class EBUpdateForm : Form
    {
        /// <summary>
        /// Filled in Load only; stays null when Load returns early, and FormClosed treats that null
        /// as "do nothing".
        /// </summary>
        private PVersion myVersion;
        private PVersion recommendedVersion;
        private PVersion requiredVersion;

        /// <summary>
        /// Designer container, disposed in Dispose together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private Label lblVersions;
        private CheckBox chkDoNotRemind;
        private CheckBox chkDoNotPrompt;
        private Button btnDownload;
        private Button btnLater;

        public EBUpdateForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Icon;
        }

        /// <summary>
        /// True only when the server names a required version and the running version compares
        /// below it with PVersion's less-than operator; a null required version never forces an
        /// update.
        /// </summary>
        private bool IsRequired
        {
            get { return requiredVersion != null && myVersion < requiredVersion; }
        }

        /// <summary>
        /// Fills the labels and boxes once when the form first shows; any failure is reported in a
        /// message box, and the form still opens.
        /// </summary>
        private void EBUpdateForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Returns before the version fields are set, so the form then shows only its
                // designer text and closing it changes no settings.
                if (DesignMode || EIOBoardData.DABoard == null)
                {
                    return;
                }
                myVersion = new PVersion(EIOBoardData.DASettings.Version);
                recommendedVersion = EIOBoardData.DABoard.RecommendedVersion;
                requiredVersion = EIOBoardData.DABoard.RequiredVersion;

                lblHeader.Text = IsRequired
                    ? "An update of Workplace is required."
                    : "A newer version of Workplace is available.";
                // Index {1} is reused as the line break, so the label shows one version per line,
                // four lines in all.
                lblVersions.Text = string.Format("Your version: {0}{1}Recommended version: {2}{1}Required version: {3}{1}Database version: {4}",
                    myVersion, Environment.NewLine, recommendedVersion, requiredVersion, EIOBoardData.DABoard.DBVersion);

                chkDoNotRemind.Checked = EIOBoardData.DASettings.DoNotRemindMeUntilNextVersion;
                chkDoNotPrompt.Checked = EIOBoardData.DASettings.DoNotPromptforUpgradesonStartup;
                // The reminders only apply to an update that is not required.
                chkDoNotRemind.Enabled = chkDoNotPrompt.Enabled = !IsRequired;
                // In the required case, the Cancel button (also triggered by Esc) ends up logging
                // off through FormClosed.
                btnLater.Text = IsRequired ? "&Log Off" : "&Later";
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Always closes the form afterwards, so a required update still leads to log-off after the
        /// download page is opened.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            string url = "https://" + Global.ManufacturerUrl;
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // If no browser can be started, the address goes to the clipboard so the user can
                // paste it.
                Clipboard.SetText(url);
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                AdvMessageBoxExt.Show(string.Format("Failed to open '{0}'. It is copied to Clipboard.", url));
            }
            Close();
        }

        /// <summary>
        /// Runs however the form closes (Download, Later/Log Off, Esc, or the title bar), so these
        /// rules apply to every exit.
        /// </summary>
        private void EBUpdateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (EIOBoardData.DASettings == null || myVersion == null)
                {
                    return;
                }
                // The reminder settings are saved only for an optional update; on a required one
                // they are left untouched.
                if (!IsRequired)
                {
                    EIOBoardData.DASettings.DoNotRemindMeUntilNextVersion = chkDoNotRemind.Checked;
                    EIOBoardData.DASettings.DoNotPromptforUpgradesonStartup = chkDoNotPrompt.Checked;
                    if (chkDoNotRemind.Checked && recommendedVersion != null)
                    {
                        // Remembers which version to skip; when no recommended version is known,
                        // the previous IgnoredVersion stays as it was.
                        EIOBoardData.DASettings.IgnoredVersion = recommendedVersion.ToString();
                    }
                    SettingsManager.SaveUserSettings();
                }
                else if (EIOBoardData.IsLoggedIn())
                {
                    EIOBoardData.LogOut(LoggedOutMode.User);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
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
        /// Esc and the Later/Log Off button both close the dialog through DialogResult.Cancel,
        /// while Enter presses Download.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblVersions = new System.Windows.Forms.Label();
            this.chkDoNotRemind = new System.Windows.Forms.CheckBox();
            this.chkDoNotPrompt = new System.Windows.Forms.CheckBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnLater = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font(this.Font.FontFamily, 10F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(10, 10);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(360, 20);
            // 
            // lblVersions
            // 
            this.lblVersions.Location = new System.Drawing.Point(10, 36);
            this.lblVersions.Name = "lblVersions";
            this.lblVersions.Size = new System.Drawing.Size(360, 64);
            // 
            // chkDoNotRemind
            // 
            this.chkDoNotRemind.AutoSize = true;
            this.chkDoNotRemind.Location = new System.Drawing.Point(12, 104);
            this.chkDoNotRemind.Name = "chkDoNotRemind";
            this.chkDoNotRemind.TabIndex = 2;
            this.chkDoNotRemind.Text = "Do not remind me until the next version";
            // 
            // chkDoNotPrompt
            // 
            this.chkDoNotPrompt.AutoSize = true;
            this.chkDoNotPrompt.Location = new System.Drawing.Point(12, 126);
            this.chkDoNotPrompt.Name = "chkDoNotPrompt";
            this.chkDoNotPrompt.TabIndex = 3;
            this.chkDoNotPrompt.Text = "Do not prompt for optional updates on start-up";
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(214, 154);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "&Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnLater
            // 
            this.btnLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLater.Location = new System.Drawing.Point(295, 154);
            this.btnLater.Name = "btnLater";
            this.btnLater.Size = new System.Drawing.Size(75, 23);
            this.btnLater.TabIndex = 1;
            this.btnLater.Text = "&Later";
            // 
            // EBUpdateForm
            // 
            this.AcceptButton = this.btnDownload;
            this.CancelButton = this.btnLater;
            this.ClientSize = new System.Drawing.Size(380, 186);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblVersions);
            this.Controls.Add(this.chkDoNotRemind);
            this.Controls.Add(this.chkDoNotPrompt);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnLater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EBUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Workplace Update";
            this.Load += new System.EventHandler(this.EBUpdateForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EBUpdateForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
