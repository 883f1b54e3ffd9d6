/*
 * Guides a user through first-time setup: choosing between an existing account and a new trial,
 * picking cloud or on-premise hosting, registering the trial if asked, signing in, and optionally
 * opening the administration screen. Every step change goes through the FormMode setter, which
 * updates the stepsStack path and calls HandleControls to show one panel inside panelMain and set
 * the header, help text and buttons. btnNext_Click decides what follows each step, and
 * btnBack_Click walks back along stepsStack. Trial registration is checked on the UI thread and
 * handed as a list of name/value Items to bWorkerRegisterDemo. Its completion handler writes a
 * recap and stores the new credentials. Sign-in runs inside the LoginUC control, whose events call
 * back into HandleControls and move the wizard to FinishAuth.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading;

using GlobalLibrary;
using HelperLibrary;
using CydeDor.Forms.Login;

namespace CydeDor
{
    /// <summary>
    /// Setup wizard. It walks from the hosting choice through sign-in to a finish page, and it can
    /// also register a 30-day trial organisation and show a recap of it.
    /// </summary>
    public class GettingStartedForm : Form
    {
        /// <summary>
        /// Wizard steps. FormMode switches between them, and stepsStack keeps the path the user
        /// took so that Back can return along it.
        /// </summary>
        enum GettingStartedFormMode
        {
            /// <summary>
            /// First step, shown in panelDoYouHaveAccount. The user picks rbIHaveAccount or
            /// rbRegisterDemo, and Next always leads to ConnectionMode.
            /// </summary>
            DoYouHaveAccount,
            /// <summary>
            /// Hosting choice between rbEBHosted and rbCustomerHosted. Next leads to RegisterDemo
            /// on the trial path and to Auth otherwise.
            /// </summary>
            ConnectionMode,
            /// <summary>
            /// Trial form. Next validates it and starts bWorkerRegisterDemo, and the step changes
            /// only when the worker succeeds.
            /// </summary>
            RegisterDemo,
            /// <summary>
            /// Recap of the new trial. Back is disabled here, and Next goes to Auth with the saved
            /// trial credentials.
            /// </summary>
            Registered,
            /// <summary>
            /// Sign-in through lgnUC. The wizard leaves this step for FinishAuth only through the
            /// login control's completion event.
            /// </summary>
            Auth,
            /// <summary>
            /// Last step. Next may open the administration screen and then closes the form.
            /// </summary>
            FinishAuth,
        }

        /// <summary>
        /// Assigned only inside the FormMode setter, so after every change it equals the top entry
        /// of stepsStack.
        /// </summary>
        private GettingStartedFormMode formMode = GettingStartedFormMode.DoYouHaveAccount;

        /// <summary>
        /// Path of visited steps, oldest first. The constructor seeds it with the starting step, so
        /// it is never empty while the form is alive.
        /// </summary>
        private ArrayList<GettingStartedFormMode> stepsStack = new ArrayList<GettingStartedFormMode>();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;        
        private Label lblHeader;
        private GroupBox gbEBHosted;
        private RadioButton rbEBHosted;
        private GroupBox gbCustomerHosted;
        private RadioButton rbCustomerHosted;
        private Button btnNext;
        private Button btnCancel;
        private Button btnHelp;
        /// <summary>
        /// Shares groupBox3 with rbIHaveAccount, so Windows Forms keeps those two exclusive without
        /// extra code. Many methods read it to tell the trial path from the existing-account path.
        /// </summary>
        private RadioButton rbRegisterDemo;
        private Panel panelRegisterDemo;
        private TextBox textBoxPhone;
        private TextBox textBoxEmail;
        private TextBox textBoxCompany;
        private TextBox textBoxLastName;
        private TextBox textBoxFirstName;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Panel panelRegistered;
        /// <summary>
        /// Holds the trial recap written by bWorkerRegisterDemo_RunWorkerCompleted. The Save and
        /// Print buttons work on its contents.
        /// </summary>
        private AdvRichTextBox rtbTrialMessage;
        /// <summary>
        /// Explanation line under the header. HandleControls replaces its text on every step.
        /// </summary>
        private RichTextBox rtbGeneral;
        private Panel panelConnectionMode;
        /// <summary>
        /// Parent of all six step panels. HandleControls docks the current one to fill it and hides
        /// the rest.
        /// </summary>
        private Panel panelMain;
        private Button btnBack;
        private TextBox textBoxPreferedPassword;
        private TextBox textBoxPreferedUsername;
        private Label label1;
        private Label label8;
        /// <summary>
        /// Read-only terms text. checkBoxIAgree must be ticked before RegisterDemoAsync starts the
        /// worker.
        /// </summary>
        private TextBox textBoxTerms;
        private Label label13;
        /// <summary>
        /// User-count choices. Each Item's Tag is the user limit sent to the server, and its
        /// display text appears again in the recap.
        /// </summary>
        private AdvComboBox comboBoxUsers;
        private Label label12;
        private CheckBox checkBoxIAgree;
        private PictureBox pbCustomerHosted;
        private PictureBox pbEBHosted;
        private TextBox textBoxHowYouFoundUs;
        private Label label11;
        private Panel panelAuth;
        /// <summary>
        /// Login control shown on the Auth step. It runs its own background login and reports back
        /// through the three events wired in the constructor.
        /// </summary>
        private Forms.Login.LoginUC lgnUC;
        private Panel panelDoYouHaveAccount;
        private GroupBox groupBox3;
        private RadioButton rbIHaveAccount;
        private Panel panelFinishAuth;
        /// <summary>
        /// Enabled and ticked by HandleControls on FinishAuth only when the user has the
        /// administration permission. Next reads it on that step.
        /// </summary>
        private CheckBox chkOpenAdminForm;
        private PictureBox pbIHaveAccount;
        private PictureBox pbRegisterForTrial;
        private LinkLabel lnkEBHosted;
        private LinkLabel lnkCustomerHosted;

        /// <summary>
        /// Current wizard step. Setting it keeps stepsStack in order, redraws the panels through
        /// HandleControls and moves focus to the main control of the new step. Setting the same
        /// value again does nothing.
        /// </summary>
        private GettingStartedFormMode FormMode
        {
            get
            {
                return this.formMode;

            }
            set
            {
                if (this.formMode != value)
                {
                    // Going to the step just below the top counts as going back, so the top entry
                    // is popped. For example, [ConnectionMode, Auth] becomes [ConnectionMode] when
                    // ConnectionMode is set. Any other step is pushed, unless it is already on
                    // top, so that no duplicates pile up.
                    if (stepsStack.Count > 1 && stepsStack[stepsStack.Count - 2] == value)
                    {
                        // The pop runs only when more than one entry exists, so the seeded first
                        // step is never removed.
                        stepsStack.Pop();
                    }
                    else if (stepsStack.StackPeek() != value)
                    {
                        // StackPeek reads the last entry. When that entry already equals the new
                        // step, the path is left as it is.
                        stepsStack.Push(value);
                    }

                    // The field must change before HandleControls runs, because HandleControls
                    // switches on formMode.
                    this.formMode = value;

                    HandleControls();

                    // Focus is set only when the control does not already have it, so that no
                    // focus events fire again.
                    switch (formMode)
                    {
                        case GettingStartedFormMode.ConnectionMode:
                            if (!rbEBHosted.Focused)
                                rbEBHosted.Focus();
                            break;
                        case GettingStartedFormMode.Auth:
                            if (!lgnUC.Focused)
                                lgnUC.Focus();
                            break;
                        case GettingStartedFormMode.FinishAuth:
                            if (!chkOpenAdminForm.Focused)
                                chkOpenAdminForm.Focus();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Help link under rtbGeneral. HandleControls sets its text and visibility for each step,
        /// and lnkGeneral_LinkClicked chooses the page it opens.
        /// </summary>
        private LinkLabel lnkGeneral;
        /// <summary>
        /// Loading animation. Its visibility follows this form's UseWaitCursor property.
        /// </summary>
        private PictureBox pbLoading;
        /// <summary>
        /// Runs the trial registration off the UI thread. Its DoWork and RunWorkerCompleted
        /// handlers are wired in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bWorkerRegisterDemo;
        private Button btnSaveTrialRecap;
        private Button btnPrintTrialRecap;
        /// <summary>
        /// Shown before the recap is printed, so the user can cancel printing.
        /// </summary>
        private PrintDialog printDialogChat;
        private LinkLabel lnkHostedHelpGuide;
        private LinkLabel lnkHowToConfigureEIOBoard;
        /// <summary>
        /// Fills the form and holds the header, the help text, panelMain and the bottom buttons.
        /// </summary>
        private Panel panel1;

        #region constructor and destructor

        /// <summary>
        /// Construtor and initializes the form
        /// </summary>
        public GettingStartedForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // The window size is scaled from a 600x450 base at 96 DPI. At 120 DPI the ratio is
            // 1.25, giving 750 wide and 562 high, because Convert.ToInt32 rounds 562.5 to the even
            // number.
            this.Icon = CydeDor.Properties.ResourcesEx.Wizard;
            // GetDPI returns the screen's horizontal and vertical DPI through the out parameters.
            float fDpiX, fDpiY;
            EIOBoardData.GetDPI(out fDpiX, out fDpiY);
            // Only the horizontal DPI is used, so width and height both scale by the same ratio.
            float fZoomRatio = fDpiX / 96;
            this.Size = new Size(Convert.ToInt32(600 * fZoomRatio), Convert.ToInt32(450 * fZoomRatio));

            this.btnNext.Image = CydeDor.Properties.ResourcesEx.RightArrow16;

            this.btnBack.Image = CydeDor.Properties.ResourcesEx.LeftArrow16;

            // Seeds the path with the first step. Without it, Back and the pop rule in FormMode
            // would have nothing to compare against.
            this.stepsStack.Push(this.FormMode);

            // The login control reports its progress through these events. The form uses them to
            // move to FinishAuth and to enable or disable the wizard buttons while a login is
            // running.
            this.lgnUC.RunWorkerCompleted += this.lgnUC_RunWorkerCompleted;
            this.lgnUC.ControlChanged += this.lgnUC_ControlChanged;
            this.lgnUC.IsBusyChanged += this.lgnUC_IsBusyChanged;
        }

        /// <summary>
        /// Runs when the login control's worker finishes. The wizard moves on only if a session now
        /// exists, and the login settings are saved only after a sign-in that succeeded.
        /// </summary>
        private void lgnUC_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                // The worker can finish after the wizard has closed. Touching controls then would
                // throw.
                if (IsDisposed)
                    return;

                // A finished worker does not prove the login worked, so the session is checked
                // directly. If there is no session, the wizard stays on Auth.
                if (EIOBoardData.IsLoggedIn())
                {
                    // The step changes first, so FinishAuth's permission check in HandleControls
                    // runs before the login settings are saved.
                    FormMode = GettingStartedFormMode.FinishAuth;
                    lgnUC.SaveSettings();
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Runs when the login control raises ControlChanged. The wizard's panels and buttons are
        /// redrawn so they match the control's new state.
        /// </summary>
        private void lgnUC_ControlChanged(object sender, EventArgs e)
        {

            try
            {
                if (IsDisposed)
                    return;

                HandleControls();
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Back, Next and the wait cursor depend on lgnUC.IsBusy, so they are recalculated whenever
        /// it changes.
        /// </summary>
        private void lgnUC_IsBusyChanged(object sender, HelperLibrary.EventArgs<bool> e)
        {

            try
            {
                if (IsDisposed)
                    return;

                HandleControls();
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Opens the wizard already on the trial path. Clicking Next programmatically moves past the
        /// first step to the hosting choice before the dialog is shown.
        /// </summary>
        public static void RegisterForDemo()
        {
            // A new form on every call. ShowDialog below blocks until the wizard closes.
            GettingStartedForm dlg = new GettingStartedForm();
            // rbRegisterDemo shares groupBox3 with rbIHaveAccount, so checking it also clears the
            // existing-account option.
            dlg.rbRegisterDemo.Checked = true;
            // sender is null here, and btnNext_Click does not read it. The form has not loaded
            // yet, so GettingStartedForm_Load later redraws the ConnectionMode step and fills the
            // user list.
            dlg.btnNext_Click(null, System.EventArgs.Empty);
            dlg.ShowDialog();
        }

        #endregion constructor and destructor

        #region private methods
        /// <summary>
        /// Besides the base flag, this also shows the loading animation and sets the form cursor,
        /// so that the busy state stays visible on every control.
        /// </summary>
        public new bool UseWaitCursor
        {
            // The property hides the base one with new instead of overriding it. Only calls made
            // through a GettingStartedForm reference, such as those inside this class, get the
            // animation and cursor changes.
            set
            {
                base.UseWaitCursor = value;

                pbLoading.Visible = value;

                if (value)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            get
            {
                return base.UseWaitCursor;
            }
        }
        /// <summary>
        /// BeginInvoke that does nothing once the form is disposed. If the handle is gone, it logs
        /// the error and returns null instead of throwing, so late callbacks from background work
        /// cannot crash the caller. Callers must allow for a null result.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method)
        {
            if (IsDisposed)
            {
                return null;
            }

            IAsyncResult result = null;

            try
            {
                // The handle can still be destroyed between the disposal check and this call. Base
                // BeginInvoke then throws, and the exception is only traced.
                result = base.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }

            return result;
        }
        /// <summary>
        /// Same guard as the overload above, used when arguments are passed, for example to forward
        /// RunWorkerCompleted to the UI thread.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (IsDisposed)
            {
                return null;
            }

            IAsyncResult result = null;

            try
            {
                result = base.BeginInvoke(method, args);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }

            return result;
        }
        /// <summary>
        /// btnCancel is also the form's CancelButton and carries DialogResult.Cancel, so both Esc
        /// and a click end here. Under ShowDialog, Close ends the modal loop.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        /// <summary>
        /// Fills the user-count choices once. Each item's Tag holds the user limit that is later
        /// sent as MaxUsers. The first entry depends on hosting: "1-50" (50) for customer-hosted
        /// and "1-25" (25) otherwise. It is rewritten on every call, so changing the hosting choice
        /// updates it.
        /// </summary>
        private void FillAmountOfUsersComboBox()
        {
            // The seven entries are added only on the first call. Later calls come from Load, from
            // rbHosted_CheckedChanged and from Next on the hosting step, and those calls reuse the
            // entries.
            if (comboBoxUsers.Items.Count == 0)
            {
                // Tags run 50, 100, 150, 200, 250 and 500, and the Unlimited entry carries 1000 as
                // its limit.
                comboBoxUsers.Items.Add(new Item("1-50", 50));
                comboBoxUsers.Items.Add(new Item("51-100", 100));
                comboBoxUsers.Items.Add(new Item("101-150", 150));
                comboBoxUsers.Items.Add(new Item("151-200", 200));
                comboBoxUsers.Items.Add(new Item("201-250", 250));
                comboBoxUsers.Items.Add(new Item("251-500", 500));
                comboBoxUsers.Items.Add(new Item("Unlimited", 1000));
            }

            if (comboBoxUsers.Items[0] is Item item)
            {
                if (rbCustomerHosted.Checked)
                {
                    item.Value = "1-50";
                    item.Tag = 50;
                }
                else
                {
                    item.Value = "1-25";
                    item.Tag = 25;
                }
            }

            // The first item is changed in place, so the combo box has to repaint to show the new
            // label.
            comboBoxUsers.Refresh();

            // Selects the first entry only when nothing is selected yet, so an earlier choice by
            // the user is kept.
            if (comboBoxUsers.SelectedIndex < 0 && comboBoxUsers.Items.Count > 0)
            {
                comboBoxUsers.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the panel for the current step and hides the others, and sets the header, help
        /// text and button states. It is called on every step change and on state changes of the
        /// login control, so it must be safe to run repeatedly.
        /// </summary>
        private void HandleControls()
        {
            // Each step is rebuilt from formMode, the radio buttons, lgnUC.IsBusy and
            // bWorkerRegisterDemo.IsBusy, so calling this again for the same step gives the same
            // result.
            switch (formMode)
            {
                case GettingStartedFormMode.DoYouHaveAccount:
                    this.panelFinishAuth.Visible = this.panelAuth.Visible = this.panelConnectionMode.Visible = false;
                    this.panelRegisterDemo.Visible = this.panelRegistered.Visible = false;
                    this.panelDoYouHaveAccount.Visible = true;
                    // Dock Fill makes the panel take up all of panelMain, wherever the designer
                    // placed it.
                    this.panelDoYouHaveAccount.Dock = DockStyle.Fill;
                    this.panelDoYouHaveAccount.BringToFront();

                    this.rtbGeneral.Visible = true;
                    this.rtbGeneral.Text = "Welcome! Do you already have an account, or do you want to start a trial?";
                    this.lnkGeneral.Visible = false;
                    this.lblHeader.Text = "First Time Setup Wizard";
                    this.btnNext.Text = "&Next";
                    this.btnCancel.Enabled = this.btnNext.Enabled = true;
                    // The first page has no earlier step, so Back stays off.
                    this.btnBack.Enabled = false;
                    // Inside this class, the name binds to the hiding property, so this line also
                    // hides the loading animation and resets the cursor.
                    UseWaitCursor = false;
                    break;

                case GettingStartedFormMode.RegisterDemo:
                    this.panelFinishAuth.Visible = this.panelAuth.Visible = this.panelConnectionMode.Visible = false;
                    this.panelDoYouHaveAccount.Visible = this.panelRegistered.Visible = false;
                    this.panelRegisterDemo.Visible = true;
                    this.panelRegisterDemo.Dock = DockStyle.Fill;
                    this.panelRegisterDemo.BringToFront();

                    this.rtbGeneral.Visible = true;
                    this.rtbGeneral.Text = "Please tell us about you and your organization to start the 30-day trial.";
                    this.lnkGeneral.Visible = false;
                    this.lblHeader.Text = "Start a Trial";
                    // Next is relabelled Register. Enter triggers it too, because btnNext is the
                    // form's AcceptButton.
                    this.btnNext.Text = "&Register";
                    // Nothing can be changed while the registration runs.
                    this.btnCancel.Enabled = this.btnBack.Enabled = this.btnNext.Enabled = !bWorkerRegisterDemo.IsBusy;
                    // The busy look follows the worker. It shows while a registration runs and
                    // clears when HandleControls runs again after the worker completes.
                    UseWaitCursor = bWorkerRegisterDemo.IsBusy;
                    break;

                case GettingStartedFormMode.Registered:
                    this.panelFinishAuth.Visible = this.panelAuth.Visible = this.panelConnectionMode.Visible = false;
                    this.panelDoYouHaveAccount.Visible = this.panelRegisterDemo.Visible = false;
                    this.panelRegistered.Visible = true;
                    this.panelRegistered.Dock = DockStyle.Fill;
                    this.panelRegistered.BringToFront();

                    this.rtbGeneral.Visible = true;
                    this.rtbGeneral.Text = "Your trial is registered. Click Next to log in with it.";
                    this.lnkGeneral.Visible = false;
                    this.lblHeader.Text = "Trial Registered";
                    this.btnNext.Text = "&Next";
                    this.btnCancel.Enabled = this.btnNext.Enabled = true;
                    // Back is off here, so the path cannot lead back to the trial form once the
                    // trial exists.
                    this.btnBack.Enabled = false;
                    UseWaitCursor = false;
                    break;

                case GettingStartedFormMode.ConnectionMode:
                    this.panelFinishAuth.Visible = this.panelAuth.Visible = this.panelDoYouHaveAccount.Visible = false;
                    this.panelRegisterDemo.Visible = this.panelRegistered.Visible = false;
                    this.panelConnectionMode.Visible = true;
                    // Only the visible panel is docked to fill. BringToFront puts it above its
                    // siblings, which share panelMain.
                    this.panelConnectionMode.Dock = DockStyle.Fill;
                    this.panelConnectionMode.BringToFront();

                    this.rtbGeneral.Visible = true;
                    this.rtbGeneral.Text = "Welcome! Please select your hosting option:";

                    this.lnkGeneral.Visible = true;
                    this.lnkGeneral.Text = "Click here to compare the differences.";

                    this.lblHeader.Text = "First Time Setup Wizard";
                    this.btnNext.Text = "&Next";
                    this.btnCancel.Enabled = this.btnNext.Enabled = true;
                    // Back is on here and returns to DoYouHaveAccount, the entry below
                    // ConnectionMode on stepsStack.
                    this.btnBack.Enabled = true;
                    UseWaitCursor = false;

                    // The comparison links show only on the trial path.
                    lnkGeneral.Visible = lnkEBHosted.Visible = lnkCustomerHosted.Visible = this.rbRegisterDemo.Checked;

                    // The same two hosting options are reused with different wording, depending on
                    // whether the user has an account or is starting a trial.
                    if (this.rbIHaveAccount.Checked)
                    {
                        this.gbEBHosted.Text = "Cloud";
                        this.gbCustomerHosted.Text = "On-Premise";
                        this.rbEBHosted.Text = "I have a cloud account";
                        this.rbCustomerHosted.Text = "My organization has set up an On-Premise server";
                    }
                    else
                    {
                        this.gbEBHosted.Text = "Cloud-Hosted Trial";
                        this.gbCustomerHosted.Text = "Customer-Hosted Trial";
                        this.rbEBHosted.Text = "I would like to have an account on cloud.hosting.example";
                        this.rbCustomerHosted.Text = "We would like to install the Intranet Installer on one of our servers";
                    }

                    break;

                case GettingStartedFormMode.Auth:
                    this.panelFinishAuth.Visible = this.panelConnectionMode.Visible = this.panelDoYouHaveAccount.Visible = false;
                    this.panelRegisterDemo.Visible = this.panelRegistered.Visible = false;
                    this.panelAuth.Visible = true;
                    this.panelAuth.Dock = DockStyle.Fill;
                    this.panelAuth.BringToFront();

                    this.rtbGeneral.Visible = true;
                    this.rtbGeneral.Text = "Please enter your username and password that was assigned to you by your company administrator or was provided when you initially requested a trial.";
                    // The guide link is offered only on the trial path.
                    this.lnkGeneral.Visible = this.rbRegisterDemo.Checked;
                    // The guide title follows the hosting choice. For example, it reads Cloud
                    // Getting Started Guide when rbEBHosted is checked and On-Premise Getting
                    // Started Guide otherwise.
                    lnkGeneral.Text = $"{(this.rbEBHosted.Checked ? "Cloud" : "On-Premise")} Getting Started Guide";
                    this.lblHeader.Text = "Authentication";
                    this.btnNext.Text = "&Next";
                    btnCancel.Enabled = true;
                    // Back needs a previous step on the path and must stay off while a login is
                    // running.
                    btnBack.Enabled = !lgnUC.IsBusy && stepsStack.Count > 1;
                    btnNext.Enabled = !lgnUC.IsBusy;
                    UseWaitCursor = lgnUC.IsBusy;

                    // lgnUC also refreshes its own fields and buttons, because the wizard handles
                    // only its outer buttons here.
                    lgnUC.HandleControls();
                    break;

                case GettingStartedFormMode.FinishAuth:
                    this.panelConnectionMode.Visible = this.panelRegistered.Visible = this.panelAuth.Visible = this.panelDoYouHaveAccount.Visible = false;
                    this.panelFinishAuth.Visible = true;
                    this.panelFinishAuth.Dock = DockStyle.Fill;
                    this.panelFinishAuth.BringToFront();

                    this.rtbGeneral.Visible = true;
                    this.rtbGeneral.Text = "You have logged in successfully.";

                    lnkGeneral.Visible = this.rbRegisterDemo.Checked;
                    lnkGeneral.Text = $"{(this.rbEBHosted.Checked ? "Cloud" : "On-Premise")} Getting Started Guide";
                    this.lblHeader.Text = "Congratulations!";
                    // Next becomes Finish. Its click opens administration if that was chosen and
                    // then closes the wizard.
                    this.btnNext.Text = "&Finish";
                    // Cancel and Back are both off once the login has succeeded.
                    btnCancel.Enabled = false;
                    btnNext.Enabled = true;
                    btnBack.Enabled = false;
                    UseWaitCursor = false;

                    // The Open Administration option is offered, and ticked by default, only when
                    // the signed-in user has the administration permission.
                    chkOpenAdminForm.Checked = chkOpenAdminForm.Enabled = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Ap_Administration);
                    break;
            }
        }

        /// <summary>
        /// Opens the help page that fits the current step. On the sign-in and finish steps it uses
        /// the guide for the chosen hosting type.
        /// </summary>
        private void lnkGeneral_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Stays empty unless a case below chooses a page, so steps without a case open
                // nothing.
                string link = string.Empty;

                switch (FormMode)
                {
                    // On the hosting step, the link leads to a page that compares the two hosting
                    // options.
                    case GettingStartedFormMode.ConnectionMode:
                        link = "https://www.helpdesk.example/Helpful-Guides-and-Pages/Hosting-Options.aspx";

                        break;

                    case GettingStartedFormMode.Auth:
                    case GettingStartedFormMode.FinishAuth:
                        // These handlers open their own page. link stays empty, so the
                        // Process.Start below is skipped.
                        if (rbCustomerHosted.Checked)
                        {
                            lnkCustomerHosted_LinkClicked(sender, e);
                        }
                        else
                        {
                            lnkEBHosted_LinkClicked(sender, e);
                        }
                            
                        break;
                }

                if (!string.IsNullOrEmpty(link))
                {
                    // Process.Start receives the address itself, so the system's handler for web
                    // addresses opens it.
                    Process.Start(link);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Next moves the wizard forward. On the hosting step it prepares the login control, on the
        /// sign-in step it starts an asynchronous login, and on the finish step it optionally opens
        /// the administration screen and then closes.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Enter also lands here because btnNext is the form's AcceptButton. RegisterForDemo
            // also calls this method directly before the form is shown.
            try
            {
                switch (FormMode)
                {
                    case GettingStartedFormMode.DoYouHaveAccount:
                        FormMode = GettingStartedFormMode.ConnectionMode;
                        break;

                    case GettingStartedFormMode.RegisterDemo:
                        // The step does not change here. bWorkerRegisterDemo_RunWorkerCompleted
                        // moves to Registered after a successful registration.
                        RegisterDemoAsync();
                        break;

                    case GettingStartedFormMode.Registered:
                        // The registration saved the trial account's credentials and address; the
                        // login control takes them up.
                        lgnUC.LoadSettings();
                        // Tells the login control which hosting kind the trial was created for.
                        lgnUC.IsEIOBoardHosted = rbEBHosted.Checked;
                        FormMode = GettingStartedFormMode.Auth;
                        break;

                    case GettingStartedFormMode.ConnectionMode:
                        // rbRegisterDemo was set on the first step, and here it decides between
                        // the trial form and sign-in.
                        if (rbRegisterDemo.Checked)
                        {
                            // The list is refreshed so that its first entry matches the hosting
                            // option chosen on this step.
                            FillAmountOfUsersComboBox();
                            FormMode = GettingStartedFormMode.RegisterDemo;
                        }
                        else
                        {
                            // Saved settings are loaded only once, so that values already typed
                            // into the login control are not overwritten when the user goes back
                            // and forward again.
                            if (!lgnUC.IsSettingsLoaded)
                            {
                                lgnUC.LoadSettings();
                            }

                            if (rbEBHosted.Checked)
                            {
                                // Cloud hosting always uses the fixed cloud address and does not
                                // use Windows authentication.
                                lgnUC.WebAddress = "https://cloud.hosting.example";
                                lgnUC.WindowsAuthentication = false;
                            }
                            else if (rbCustomerHosted.Checked)
                            {
                                // If the cloud address was left over from an earlier cloud choice,
                                // it is cleared for on-premise so the user has to enter their own
                                // server.
                                if (lgnUC.WebAddress == "https://cloud.hosting.example")
                                {
                                    lgnUC.WebAddress = string.Empty;
                                }
                            }
                            else
                            {
                                AdvMessageBoxExt.Show("You must make a selection before continuing.", "No Selection Made", AdvMessageBoxIcon.Exclamation);
                            }

                            // These two settings are applied whichever branch ran above.
                            lgnUC.IsEIOBoardHosted = rbEBHosted.Checked;
                            // AutoLogin is switched on for the login control before the Auth step
                            // is shown.
                            lgnUC.AutoLogin = true;

                            FormMode = GettingStartedFormMode.Auth;

                            
                        }

                        break;

                    case GettingStartedFormMode.Auth:
                        // Guards against a second login while one is running. The result arrives
                        // in lgnUC_RunWorkerCompleted.
                        if (!lgnUC.IsBusy)
                        {
                            Forms.NotifyIconForm.ShowForm();

                            // The login runs on the control's own worker. Its completion event,
                            // handled in lgnUC_RunWorkerCompleted, moves the wizard on.
                            lgnUC.RunWorkerAsync(Forms.Login.LoginUC.AsyncWorkMode.Login);
                        }
                        break;

                    case GettingStartedFormMode.FinishAuth:
                        if (chkOpenAdminForm.Checked)
                        {
                            // The permission is checked again, because the checkbox state alone
                            // does not prove the current user still has access.
                            if (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Ap_Administration))
                            {
                                EIOBoardData.OpenAdministrationForm();

                                //Tell the wizard to hide while Admin tool is open
                                Hide();

                                // Keeps the wizard alive, and the message loop running, until the
                                // administration form closes or the application shuts down. The
                                // wizard closes only after that.
                                while (!EIOBoardData.IsClosing && EIOBoardData.adminForm != null && !EIOBoardData.adminForm.IsDisposed && EIOBoardData.adminForm.Visible )
                                {
                                    System.Threading.Thread.Sleep(10);
                                    Application.DoEvents();
                                }
                            }
                        }

                        // Reached whether or not administration was opened. Under ShowDialog, this
                        // ends the wizard's modal loop.
                        this.Close();

                        break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The two hosting radio buttons sit in different group boxes, so Windows Forms does not
        /// make them exclusive. These handlers clear the other option by hand.
        /// </summary>
        private void cbRegistedLocalUser_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.rbCustomerHosted.Checked)
                {
                    // Setting rbEBHosted to false raises its CheckedChanged as well. That handler
                    // does nothing for an unchecked button, so the two handlers never call each
                    // other in a loop.
                    this.rbEBHosted.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void rbRegisterDemo_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void cbRegisteredInternetUser_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.rbEBHosted.Checked)
                {
                    // This mirrors cbRegistedLocalUser_CheckedChanged. rbEBHosted starts checked
                    // in the designer, so cloud hosting is the default choice.
                    this.rbCustomerHosted.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }


        /// <summary>
        /// The help topic depends on the step and on whether the user has an existing account or is
        /// starting a trial.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                switch (formMode)
                {
                    case GettingStartedFormMode.ConnectionMode:
                        // Trial users get the trial page on both the hosting step and the sign-in
                        // step.
                        if (rbIHaveAccount.Checked)
                        {
                            EIOBoardData.OpenHelp("Existing_Users.htm");
                        }
                        else
                        {
                            EIOBoardData.OpenHelp("Free_Trial.htm");
                        }
                        break;

                    case GettingStartedFormMode.Auth:
                        if (rbIHaveAccount.Checked)
                        {
                            EIOBoardData.OpenHelp("Existing_Users.htm#Authentication");
                        }
                        else
                        {
                            EIOBoardData.OpenHelp("Free_Trial.htm");
                        }
                        break;

                    case GettingStartedFormMode.FinishAuth:
                        EIOBoardData.OpenHelp("Existing_Users.htm#ExistingusersCongratulations");
                        break;

                    // DoYouHaveAccount, RegisterDemo and Registered fall back to the general
                    // getting-started page.
                    default:
                        EIOBoardData.OpenHelp("Getting_Started.htm");
                        break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void GettingStartedForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void GettingStartedForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs after the constructor and, for RegisterForDemo, after the programmatic
                // Next, so the list and the panels match the step the form opens on. With the
                // designer's default of cloud hosting, the first entry reads 1-25.
                FillAmountOfUsersComboBox();
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// F1 opens the same help as the Help button. KeyPreview lets the form see the key first,
        /// and the event is marked as handled only for F1.
        /// </summary>
        private void GettingStartedForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                    return;

                // The key event is passed on as plain EventArgs, and btnHelp_Click ignores both
                // arguments.
                if (e.KeyCode == System.Windows.Forms.Keys.F1)
                {
                    btnHelp_Click(sender, e);
                }
                else
                    return;

                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void tbMessage_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Both rich text boxes raise LinkClicked for addresses they detect in their text,
                // such as the help address in the recap. LinkText is that address.
                System.Diagnostics.Process.Start(e.LinkText);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Goes to the entry just below the top of the path. The FormMode setter then recognises
        /// this as going back and pops the top.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (stepsStack.Count > 1)
                {
                    // For example, with the path DoYouHaveAccount, ConnectionMode, Auth, this sets
                    // ConnectionMode, and the setter pops Auth.
                    FormMode = stepsStack[stepsStack.Count - 2];
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// The first user-count entry depends on the hosting choice, so the list is refreshed
        /// whenever the choice changes.
        /// </summary>
        private void rbHosted_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillAmountOfUsersComboBox();

                // HandleControls also rewrites the hosting labels and link visibility for the
                // current step.
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void lnkEBHosted_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the cloud-hosted help guide. lnkGeneral_LinkClicked reuses this handler on
                // the sign-in and finish steps.
                Process.Start("https://www.helpdesk.example/Helpful-Guides-and-Pages/EIOBoard-Hosted-Help-Guide.aspx");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void lnkCustomerHosted_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the customer-hosted help guide. lnkGeneral_LinkClicked reuses it when
                // customer hosting is chosen.
                Process.Start("https://www.helpdesk.example/Helpful-Guides-and-Pages/Customer-Hosted-Help-Guide.aspx");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void pbEBHosted_Click(object sender, EventArgs e)
        {
            try
            {
                // The picture gives the radio button a larger click target. Checking the button
                // raises CheckedChanged, whose handler clears the customer-hosted option.
                if (!rbEBHosted.Checked)
                {
                    rbEBHosted.Checked = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void pbCustomerHosted_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the cloud picture. Checking rbCustomerHosted makes its handler clear
                // rbEBHosted.
                if (!rbCustomerHosted.Checked)
                {
                    rbCustomerHosted.Checked = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void pbIHaveAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // rbIHaveAccount and rbRegisterDemo share groupBox3, so checking one clears the
                // other without a handler.
                if (!rbIHaveAccount.Checked)
                {
                    rbIHaveAccount.Checked = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void pbRegisterForTrial_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the existing-account picture, but for the trial option.
                if (!rbRegisterDemo.Checked)
                {
                    rbRegisterDemo.Checked = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Checks the trial form field by field in the order shown and puts focus on the first
        /// field that is missing or invalid. If everything passes, it builds the request items and
        /// starts the registration worker. A second click while the worker runs is ignored.
        /// </summary>
        private void RegisterDemoAsync()
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a repeated
            // click must return here first.
            if (bWorkerRegisterDemo.IsBusy)
            {
                return;
            }

            // The checks use trimmed text, so a field holding only spaces counts as empty. The
            // phone number is the only text field that is not required.
            if (textBoxFirstName.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter your first name", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxFirstName.Focus();
                this.textBoxFirstName.SelectAll();
            }
            else if (textBoxLastName.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter your last name", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxLastName.Focus();
                this.textBoxLastName.SelectAll();
            }
            else if (textBoxCompany.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter your company name", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxCompany.Focus();
                this.textBoxCompany.SelectAll();
            }
            else if (textBoxEmail.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter your e-mail address", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxEmail.Focus();
                this.textBoxEmail.SelectAll();
            }
            else if (!EIOBoardData.ValidateEmail(textBoxEmail.Text.Trim()))
            {
                // Reached only when the address is not empty but EIOBoardData.ValidateEmail
                // rejects its trimmed form.
                AdvMessageBoxExt.Show("Please enter a valid e-mail address", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxEmail.Focus();
                this.textBoxEmail.SelectAll();
            }
            else if (textBoxHowYouFoundUs.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter how you found us", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxHowYouFoundUs.Focus();
                this.textBoxHowYouFoundUs.SelectAll();
            }
            else if (textBoxPreferedUsername.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter your prefered username", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxPreferedUsername.Focus();
                this.textBoxPreferedUsername.SelectAll();
            }
            else if (textBoxPreferedPassword.Text.Trim() == string.Empty)
            {
                AdvMessageBoxExt.Show("Please enter your prefered password", "Register Demo", AdvMessageBoxIcon.Warning);
                this.textBoxPreferedPassword.Focus();
                this.textBoxPreferedPassword.SelectAll();
            }
            else if (!checkBoxIAgree.Checked)
            {
                AdvMessageBoxExt.Show("You must agree the terms and conditions", "Terms and conditions", AdvMessageBoxIcon.Warning);
                this.checkBoxIAgree.Focus();
            }
            else
            {
                // Each Item pairs a parameter name (Value) with its value (Tag). Customer-hosted
                // and cloud registrations use different parameter names, and the worker recognises
                // both sets.
                ArrayList<Item> items = new ArrayList<Item>();

                // Customer hosting uses the first parameter set and cloud hosting the second. Both
                // carry the keys that bWorkerRegisterDemo_DoWork looks for: Intranet, a MaxUsers
                // key, a company key, a UserName key and a Password key.
                if (rbCustomerHosted.Checked)
                {
                    items.Add(new Item("OrganizationName", textBoxCompany.Text.Trim()));
                    // SelectedItemTag is the user limit of the chosen entry, for example 50 for
                    // the customer-hosted 1-50 entry.
                    items.Add(new Item("MaxUsers", comboBoxUsers.SelectedItemTag));
                    // Always true in this branch. The worker reads Intranet to choose the
                    // customer-record path instead of the organisation insert.
                    items.Add(new Item("Intranet", rbCustomerHosted.Checked));
                    items.Add(new Item("DemoTrial", true));
                    // The trial ends 30 days after the local time at which the request was built.
                    items.Add(new Item("DateCreated", DateTime.Now));
                    items.Add(new Item("ExpirationDate", DateTime.Now.AddDays(30)));
                    items.Add(new Item("SupportExpiration", DateTime.Now.AddDays(30)));

                    items.Add(new Item("FirstName", textBoxFirstName.Text.Trim()));
                    items.Add(new Item("LastName", textBoxLastName.Text.Trim()));
                    items.Add(new Item("EmailAddress", textBoxEmail.Text.Trim()));
                    items.Add(new Item("PhoneNumber", textBoxPhone.Text.Trim()));
                    items.Add(new Item("UserName", textBoxPreferedUsername.Text.Trim()));
                    // The password is trimmed as well, so spaces at its ends are not part of what
                    // is registered.
                    items.Add(new Item("Password", textBoxPreferedPassword.Text.Trim()));
                    items.Add(new Item("DontCreateAccount", 0));
                    items.Add(new Item("CreateLocal", 0));
                    // Sent as typed, without Trim, unlike the other text fields.
                    items.Add(new Item("HowYouFoundUs", this.textBoxHowYouFoundUs.Text));
                }
                else
                {
                    items.Add(new Item("strCompanyName", textBoxCompany.Text.Trim()));
                    items.Add(new Item("strCompanyDescription", "Demo Company used for showing Workplace Functionality"));
                    items.Add(new Item("intMaxUsers", comboBoxUsers.SelectedItemTag));
                    items.Add(new Item("strFirstName", textBoxFirstName.Text.Trim()));
                    items.Add(new Item("strLastName", textBoxLastName.Text.Trim()));
                    items.Add(new Item("strEmailAddress", textBoxEmail.Text.Trim()));
                    items.Add(new Item("strUserName", textBoxPreferedUsername.Text.Trim()));
                    items.Add(new Item("strPassword", textBoxPreferedPassword.Text.Trim()));
                    items.Add(new Item("strExpirationDate", DateTime.Now.AddDays(30)));
                    // Always false in this branch, which sends the worker down the organisation
                    // insert path.
                    items.Add(new Item("Intranet", rbCustomerHosted.Checked));
                    items.Add(new Item("DontAddToSytariaCustomers", false));
                    items.Add(new Item("CreateLocal", false));
                    items.Add(new Item("OrganizationKey", ""));
                    items.Add(new Item("Demo", true));
                    items.Add(new Item("CreateDemoUsers", false));
                    items.Add(new Item("PhoneNumber", textBoxPhone.Text.Trim()));
                    items.Add(new Item("AddDefaultNoteOptions", true));
                    items.Add(new Item("HowYouFoundUs", this.textBoxHowYouFoundUs.Text));
                }

                // The wait cursor is turned on before the worker starts, and the worker's
                // completion handler turns it off again.
                UseWaitCursor = true;
                // The list becomes DoWork's e.Argument, and the worker later adds items to this
                // same list.
                bWorkerRegisterDemo.RunWorkerAsync(items);

                // IsBusy is now true, so the RegisterDemo case disables Back, Next and Cancel.
                HandleControls();
            }
        }

        /// <summary>
        /// Builds a numeric code from the given number. The code is its last digit, then 10 digits
        /// taken from a random value, then the remaining digits in reverse order. For example, with
        /// 1234 and j = 0, the part "1" is padded with "7" to "1777777777", giving 41777777777321.
        /// </summary>
        long GenerateRegistrationCode(long sytariaCustomerSys)
        {
            // Random() without a seed is seeded from the system clock.
            Random random = new Random();

            string mCode = string.Empty;
            string cSys = sytariaCustomerSys.ToString();
            // The last digit comes first. If it is 0, Convert.ToInt64 drops it as a leading zero,
            // so 1230 gives a code one digit shorter than 1234 does.
            mCode += cSys[cSys.Length - 1];
            // The random value is between 0 and 975312467. The product below fits in Int64, and
            // FixedCharacters keeps only its first 10 characters.
            int j = random.Next(975312468);

            // 9 digit random number used to generate registration code.
            string sCode = mCode +
                FixedCharacters(Convert.ToString(Convert.ToUInt64((Int64)j * 9753124680 + 1)), 10, "7", false);

            // A single-digit number leaves this list empty, so the code is that digit followed by
            // the 10 characters from FixedCharacters.
            ArrayList<char> sCSys = new ArrayList<char>(cSys.Substring(0, cSys.Length - 1).ToCharArray());
            sCSys.Reverse();
            // An n-digit number gives a string of n + 10 digits. Convert.ToInt64 throws
            // OverflowException when that string is larger than Int64.MaxValue.
            return Convert.ToInt64(sCode + new string(sCSys.ToArray()));
        }
        /// <summary>
        /// Cuts strData to intLength characters or pads it with the fill character, on the left or
        /// on the right. An empty fill character becomes a space. For example, ("12", 4, "7",
        /// false) returns "1277".
        /// </summary>
        string FixedCharacters(string strData, int intLength, string strFillCharacter, bool blnLeftJustify)
        {
            string strFixed = string.Empty;

            // Only the empty string is replaced. Any other fill string is used as given.
            if (strFillCharacter == "")
                strFillCharacter = " ";

            // Input that is too long keeps its leftmost characters, so a 13-character string cut
            // to 10 loses its last 3.
            if (strData.Length >= intLength)
                strFixed = strData.Substring(0, intLength);
            else
            {
                while (strData.Length < intLength)
                {
                    // blnLeftJustify true adds the fill before the data, so ("12", 4, "0", true)
                    // gives "0012". false adds it after.
                    if (blnLeftJustify)
                        strData = strFillCharacter + strData;
                    else
                        strData += strFillCharacter;
                }
                strFixed = strData;
            }
            return strFixed;
        }

        /// <summary>
        /// Runs on a background thread, so it must not touch controls. It reads its values from the
        /// items list, logs out any current session, checks that the username is free on the cloud
        /// server, creates the organisation or the customer record, and writes a 30-day trial
        /// licence. Any failure is thrown and reported in RunWorkerCompleted.
        /// </summary>
        private void bWorkerRegisterDemo_DoWork(object sender, DoWorkEventArgs e)
        {
            // as gives null for any other argument type. The only caller, RegisterDemoAsync,
            // passes an ArrayList<Item>.
            ArrayList<Item> items = e.Argument as ArrayList<Item>;
            // A separate list for the username check, so its three parameters stay out of the
            // registration list.
            ArrayList<Item> items2 = new ArrayList<Item>();

            string ipAddress = string.Empty;
            string company = string.Empty;
            string userName = string.Empty;
            string password = string.Empty;
            // Counts the attempts left for AdminInsertOrganization below.
            int tries = 10;
            // Default limit, used only when no MaxUsers item is present.
            int usersMax = 25;
            bool intranet = false;

            DataSet ds = null;

            // Picks the values the licence needs out of either parameter set. The Contains checks
            // match both "MaxUsers" and "intMaxUsers", and both "UserName" and "strUserName".
            foreach (Item item in items)
            {
                // Value holds the parameter name and Tag holds its value, as built in
                // RegisterDemoAsync. Intranet is matched exactly, before the Contains checks.
                if (Convert.ToString(item.Value) == "Intranet")
                {
                    intranet = Convert.ToBoolean(item.Tag);
                }
                else if (Convert.ToString(item.Value).Contains("MaxUsers"))
                {
                    usersMax = Convert.ToInt32(item.Tag);
                }
                else if (Convert.ToString(item.Value) == "strCompanyName" || Convert.ToString(item.Value) == "OrganizationName")
                {
                    company = Convert.ToString(item.Tag);
                }
                else if (Convert.ToString(item.Value).Contains("UserName"))
                {
                    userName = Convert.ToString(item.Tag);
                }
                else if (Convert.ToString(item.Value).Contains("Password"))
                {
                    // Contains("Password") matches both Password and strPassword.
                    password = Convert.ToString(item.Tag);
                }
            }

            // Waits until logout has finished, because the server calls below need a fresh
            // connection that is not tied to the current user.
            while (!EIOBoardData.IsLoggedOut())
            {
                if (EIOBoardData.IsLoggedIn())
                {
                    EIOBoardData.LogOut(LoggedOutMode.User);
                }

                // Polls every 10 ms. LogOut is requested only while IsLoggedIn reports true.
                // Otherwise the loop just waits for IsLoggedOut.
                Thread.Sleep(10);
            }

            // Registration always goes through the cloud service, even for customer-hosted trials.
            EIOBoardData.DASettings.WebAddress = "https://cloud.hosting.example";
            // Init runs after the address change. The completion handler repeats the same two
            // steps for cloud trials after storing the trial credentials.
            EIOBoardData.DABoard.Init();

            if (!intranet)
            {
                items2.Clear();
                items2.Add(new Item("OrganizationSys", null));
                items2.Add(new Item("UserName", userName));
                items2.Add(new Item("Password", password));

                // Returns a DataSet whose first row carries a UserExists column. When it returns
                // null, the check below is skipped and registration goes on.
                ds = EIOBoardData.DABoard.AdminCheckUserExists(items2);

                // Stops before creating anything when the username is taken. The message tells the
                // user to sign in instead.
                if (ds != null && ds.Tables[0].Rows[0]["UserExists"].ToString() == "1")
                {
                    throw new PException("Sorry, that Username is unavailable. Please enter a unique Username. \r\nYou may try to login with that Username instead of registering for a new Trial.");
                }
            }

            try
            {
                // The requester's IP address is sent with the trial request. If the external
                // lookup fails, the local machine addresses are used instead.
                IPAddress[] ips = IPFinder.GetExternalIp();
                // If the lookup returns null or an empty array without throwing, ipAddress stays
                // empty. The machine addresses are used only when the lookup throws.
                if (ips != null && ips.Length > 0)
                {
                    // List2String joins the addresses with commas.
                    ipAddress = CydeDor.DABoard.List2String(ips, ",");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                ipAddress = CydeDor.DABoard.GetMachineIPs();
            }

            // Added to the argument list itself, after the username check, so only the insert
            // calls below send it.
            items.Add(new Item("PersonIPWhoRequestedTrial", ipAddress));

            // Cleared so that the result of the username check cannot be mistaken for the insert
            // result.
            ds = null;

            if (!intranet)
            {
                // Up to 10 attempts, because the insert can return no result without throwing.
                while (tries-- > 0)
                {
                    // The attempts follow each other with no pause. With tries at 10, the loop
                    // test sees 10 down to 1, then 0 ends the loop.
                    ds = EIOBoardData.DABoard.AdminInsertOrganization(items);

                    if (ds != null)
                        break;
                    else
                        Trace.WriteLine("[Warning]: AdminInsertOrganization sp returned nothing, trying again.");
                }
            }
            else
            {
                // The customer path first asks the server for new record numbers. The first row of
                // the reply supplies the two numbers added below.
                ds = EIOBoardData.DABoard.GetSytariaCustomerSys();

                if (ds != null)
                {
                    // For customer-hosted trials, the server supplies the record numbers, and the
                    // registration code is built from the customer number before the customer
                    // record is written.
                    items.Add(new Item("SytariaCustomerSys", ds.Tables[0].Rows[0]["SytariaCustomerSys"]));
                    items.Add(new Item("OrganizationSys", ds.Tables[0].Rows[0]["OrganizationSys"]));
                    items.Add(new Item("RegistrationCode", GenerateRegistrationCode(Convert.ToInt64(ds.Tables[0].Rows[0]["SytariaCustomerSys"])).ToString()));

                    // The licence and the completion handler use the result of this call, not the
                    // result of the lookup.
                    ds = EIOBoardData.DABoard.InsertUpdateSytariaCustomer(items);
                }
            }

            // Both branches can end with no result, and the licence below needs the returned row.
            if (ds == null)
            {
                // Thrown on the worker thread, this exception reaches RunWorkerCompleted as
                // e.Error.
                throw new PException("Error contacting Server. Please check your server settings and try again.");
            }

            // Set before the licence is written. If the licence steps throw, the completion
            // handler sees the error and does not read this result.
            e.Result = ds;

            // Update license information
            EBLP.EBApplicationSecurity security = new EBLP.EBApplicationSecurity();
            security.AccountActive = true;
            security.BDemoTrial = true;
            // Only the date part is kept, so the licence runs out at midnight at the start of day
            // 30.
            security.DTExpirationDate = new DateTime(DateTime.Now.AddDays(30).Year, DateTime.Now.AddDays(30).Month, DateTime.Now.AddDays(30).Day);
            security.MaxOrgs = "<MAX_ORGS_VALUE>";
            security.BIntranet = intranet;
            // usersMax is the Tag of the chosen user-count entry, for example 25 or 1000.
            security.IMaxUsers = usersMax;
            security.OrganizationName = company;
            // The returned row must contain the OrganizationSys column and the customer number
            // column read at the end. A missing column makes the DataRow indexer throw, which is
            // reported as a registration error.
            security.OrganizationSys = ds.Tables[0].Rows[0]["OrganizationSys"].ToString().Trim();
            security.BTimeCardFlag = true;
            // The time card and inbound SMS expiry dates use the same midnight date as the main
            // expiry.
            security.DTTimeCardExpirationDate = security.DTSMSInboundExpirationDate = new DateTime(DateTime.Now.AddDays(30).Year, DateTime.Now.AddDays(30).Month, DateTime.Now.AddDays(30).Day);
            security.SMSInboundEnabled = true;

            // The licence is stored encrypted and filed under the customer number from the
            // returned row.
            string license = new EBLP.EBEncryption().Encrypt(security);

            // The customer number arrives as a database value. It is converted through its string
            // form to Int32 to file the licence.
            EIOBoardData.DABoard.UpdateLicenseInformation(Convert.ToInt32(ds.Tables[0].Rows[0]["SytariaCustomerSys"].ToString()), license);
        }
        /// <summary>
        /// Shows the outcome of the registration. On success it writes the recap and saves the new
        /// credentials so that the next login uses them automatically.
        /// </summary>
        private void bWorkerRegisterDemo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;

                // A completion that arrives off the UI thread is sent back to it before any
                // control is touched.
                if (InvokeRequired)
                {
                    // The array carries sender and e as the handler's two arguments. The forwarded
                    // call re-enters this method on the UI thread, where InvokeRequired is false.
                    BeginInvoke(new RunWorkerCompletedEventHandler(this.bWorkerRegisterDemo_RunWorkerCompleted), new[] { sender, e });
                    return;
                }

                // BackgroundWorker clears IsBusy before raising this event. HandleControls
                // therefore re-enables the trial form's buttons, also after a failure, so the user
                // can correct the form and try again.
                UseWaitCursor = false;

                HandleControls();

                // Error is checked before Result, because reading e.Result after a failed worker
                // throws a TargetInvocationException that wraps the error. The catch below unwraps
                // that type.
                if (e.Error != null)
                {
                    // A SOAP fault from the server is shown in place of the wrapping exception
                    // when there is one.
                    AdvMessageBoxExt.Show(PException.GetFirstOccurenceOfExceptionSafe<System.Web.Services.Protocols.SoapException>(e.Error), true);

                    return;
                }

                DataSet ds = e.Result as DataSet;

                // Thrown here, this exception lands in the general catch below and is shown as a
                // message.
                if (ds == null)
                {
                    throw new PException("Error contacting Server. Please check your server settings and try again.");
                }

                // The form's font is used for plain text, and the labels use a bold copy of it.
                Font regularFont = this.Font;
                // The box is cleared first, so a repeated registration does not append a second
                // recap.
                rtbTrialMessage.Clear();

                // {0} names the hosting kind and {1} is a line break. The line break is used twice
                // to leave a blank line.
                AddTextToRTB(rtbTrialMessage, string.Format("You have now registered for {0}-Hosted Trial Account.  This trial is active for 30 days and allows access to all of our interfaces.  A confirmation e-mail was sent to you with your login information and details on how to use all the available interfaces.  If you would like more information, visit https://www.helpdesk.example. {1}{1}", rbCustomerHosted.Checked ? "a Customer" : "a Cloud", Environment.NewLine), regularFont);

                if (rbCustomerHosted.Checked)
                {
                    // Only customer-hosted trials get the extra paragraph about installing the
                    // server.
                    AddTextToRTB(rtbTrialMessage, string.Format("You need to install the EIOBoard Server portion on your server to continue, once this is completed, you will need to note the EIOBoard URL and click Next to continue. {0}{0}", Environment.NewLine), regularFont);
                }

                // Not disposed: the recap box keeps using the font it was given (Mono draws with it later).
                Font boldFont = new Font(regularFont, FontStyle.Bold);
                {
                    AddTextToRTB(rtbTrialMessage, "First Name: ", boldFont);
                    AddTextToRTB(rtbTrialMessage, textBoxFirstName.Text + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "Last Name: ", boldFont);
                    AddTextToRTB(rtbTrialMessage, textBoxLastName.Text + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "Company: ", boldFont);
                    AddTextToRTB(rtbTrialMessage, textBoxCompany.Text + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "E-Mail: ", boldFont);
                    AddTextToRTB(rtbTrialMessage, textBoxEmail.Text + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "Amount of users: ", boldFont);
                    // With nothing selected, ?. yields null, and concatenation turns null into an
                    // empty string, so only the line break is written.
                    AddTextToRTB(rtbTrialMessage, comboBoxUsers.SelectedItemName?.ToString() + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "How you found us: ", boldFont);
                    AddTextToRTB(rtbTrialMessage, textBoxHowYouFoundUs.Text + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "Username: ", boldFont);
                    // Username and password come from the server's reply, not from the text boxes,
                    // so the recap shows what was actually created.
                    AddTextToRTB(rtbTrialMessage, Convert.ToString(ds.Tables[0].Rows[0]["UserName"]) + Environment.NewLine, regularFont);
                    AddTextToRTB(rtbTrialMessage, "Password: ", boldFont);
                    AddTextToRTB(rtbTrialMessage, Convert.ToString(ds.Tables[0].Rows[0]["Password"]) + Environment.NewLine, regularFont);
                }

                // Logs out and replaces the stored credentials with the trial account, turning off
                // Windows and Azure AD authentication and turning on auto-login.
                EIOBoardData.LogOut(LoggedOutMode.User);
                EIOBoardData.DASettings.UserName = Convert.ToString(ds.Tables[0].Rows[0]["UserName"]);
                EIOBoardData.DASettings.Password = Convert.ToString(ds.Tables[0].Rows[0]["Password"]);
                EIOBoardData.DASettings.WindowsAuthentication = false;
                EIOBoardData.DASettings.AzureADAuthentication = false;
                EIOBoardData.DASettings.AutoLogin = true;
                // The worker already pointed DASettings at the cloud address for both hosting
                // kinds. Cloud trials set the address again here, after the logout, and run Init
                // again.
                if (rbEBHosted.Checked)
                {
                    EIOBoardData.DASettings.WebAddress = "https://cloud.hosting.example";
                    EIOBoardData.DABoard.Init();
                }

                // Saves the new credentials, so that Next on the Registered step can load them
                // into lgnUC.
                CydeDor.SettingsManager.SaveUserSettings();
                // The path now ends with RegisterDemo followed by Registered, and Back is disabled
                // on Registered.
                FormMode = GettingStartedFormMode.Registered;
            }
            catch (TargetInvocationException tie)
            {
                // Shows the inner exception when one is present, so the user sees the original
                // error instead of the wrapper.
                AdvMessageBoxExt.Show(tie.InnerException != null ? tie.InnerException : tie, true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Appends text in the given font. Moving the selection to the end first makes the font
        /// apply only to the new text.
        /// </summary>
        private void AddTextToRTB(RichTextBox ctrl, string text, Font f)
        {
            ctrl.SelectionStart = ctrl.TextLength;
            ctrl.SelectionFont = f;
            ctrl.AppendText(text);
        }

        private void btnSaveTrialRecap_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // DefaultExt adds .rtf when the user types a name without an extension.
                sfd.DefaultExt = ".rtf";
                sfd.Filter = "Rich Text Files (*.rtf)|*.rtf";
                sfd.FilterIndex = 1;
                // This name is only a suggestion, and the user can change it in the dialog.
                sfd.FileName = "Trial registration info";
                // The file is saved in rich text format so that the bold labels are kept.
                if (sfd.ShowDialog() == DialogResult.OK && sfd.FileName != string.Empty)
                {
                    this.rtbTrialMessage.SaveFile(sfd.FileName, RichTextBoxStreamType.RichText);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnPrintTrialRecap_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.printDialogChat.ShowDialog() == DialogResult.OK)
                {
                    // Prints the whole recap, from position 0 to TextLength, under the given
                    // title.
                    this.rtbTrialMessage.Print(0, this.rtbTrialMessage.TextLength, "Trial registration info", true);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void lnkHowToConfigureEIOBoard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any state other than cloud hosting, including no selection at all, opens the
                // customer-hosted guide.
                if (rbEBHosted.Checked)
                {
                    Process.Start("https://www.helpdesk.example/Helpful-Guides-and-Pages/EIOBoard-Hosted-Help-Guide.aspx");
                }
                else
                {
                    Process.Start("https://www.helpdesk.example/Helpful-Guides-and-Pages/Customer-Hosted-Help-Guide.aspx");
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion private methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here. The base class handles the controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GettingStartedForm));
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbEBHosted = new System.Windows.Forms.GroupBox();
            this.lnkEBHosted = new System.Windows.Forms.LinkLabel();
            this.pbEBHosted = new System.Windows.Forms.PictureBox();
            this.rbEBHosted = new System.Windows.Forms.RadioButton();
            this.rbRegisterDemo = new System.Windows.Forms.RadioButton();
            this.gbCustomerHosted = new System.Windows.Forms.GroupBox();
            this.lnkCustomerHosted = new System.Windows.Forms.LinkLabel();
            this.pbCustomerHosted = new System.Windows.Forms.PictureBox();
            this.rbCustomerHosted = new System.Windows.Forms.RadioButton();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.panelRegisterDemo = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxHowYouFoundUs = new System.Windows.Forms.TextBox();
            this.checkBoxIAgree = new System.Windows.Forms.CheckBox();
            this.textBoxTerms = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxUsers = new HelperLibrary.AdvComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxPreferedPassword = new System.Windows.Forms.TextBox();
            this.textBoxPreferedUsername = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.textBoxCompany = new System.Windows.Forms.TextBox();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelRegistered = new System.Windows.Forms.Panel();
            this.lnkHostedHelpGuide = new System.Windows.Forms.LinkLabel();
            this.btnSaveTrialRecap = new System.Windows.Forms.Button();
            this.btnPrintTrialRecap = new System.Windows.Forms.Button();
            this.rtbTrialMessage = new HelperLibrary.AdvRichTextBox();
            this.rtbGeneral = new System.Windows.Forms.RichTextBox();
            this.panelConnectionMode = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelFinishAuth = new System.Windows.Forms.Panel();
            this.lnkHowToConfigureEIOBoard = new System.Windows.Forms.LinkLabel();
            this.chkOpenAdminForm = new System.Windows.Forms.CheckBox();
            this.panelDoYouHaveAccount = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pbRegisterForTrial = new System.Windows.Forms.PictureBox();
            this.pbIHaveAccount = new System.Windows.Forms.PictureBox();
            this.rbIHaveAccount = new System.Windows.Forms.RadioButton();
            this.panelAuth = new System.Windows.Forms.Panel();
            this.lgnUC = new CydeDor.Forms.Login.LoginUC();
            this.btnBack = new System.Windows.Forms.Button();
            this.lnkGeneral = new System.Windows.Forms.LinkLabel();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.bWorkerRegisterDemo = new System.ComponentModel.BackgroundWorker();
            this.printDialogChat = new System.Windows.Forms.PrintDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbEBHosted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEBHosted)).BeginInit();
            this.gbCustomerHosted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCustomerHosted)).BeginInit();
            this.panelRegisterDemo.SuspendLayout();
            this.panelRegistered.SuspendLayout();
            this.panelConnectionMode.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelFinishAuth.SuspendLayout();
            this.panelDoYouHaveAccount.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRegisterForTrial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIHaveAccount)).BeginInit();
            this.panelAuth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(115, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(816, 25);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Title";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbEBHosted
            // 
            this.gbEBHosted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.gbEBHosted.Controls.Add(this.lnkEBHosted);
            this.gbEBHosted.Controls.Add(this.pbEBHosted);
            this.gbEBHosted.Controls.Add(this.rbEBHosted);
            this.gbEBHosted.Location = new System.Drawing.Point(6, 6);
            this.gbEBHosted.Name = "gbEBHosted";
            this.gbEBHosted.Size = new System.Drawing.Size(248, 261);
            this.gbEBHosted.TabIndex = 0;
            this.gbEBHosted.TabStop = false;
            this.gbEBHosted.Text = "Cloud";
            // 
            // lnkEBHosted
            // 
            this.lnkEBHosted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.lnkEBHosted.AutoSize = true;
            this.lnkEBHosted.Location = new System.Drawing.Point(52, 241);
            this.lnkEBHosted.Name = "lnkEBHosted";
            this.lnkEBHosted.Size = new System.Drawing.Size(146, 13);
            this.lnkEBHosted.TabIndex = 1;
            this.lnkEBHosted.TabStop = true;
            this.lnkEBHosted.Text = "EIOBoard-Hosted Help Guide";
            this.lnkEBHosted.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEBHosted_LinkClicked);
            // 
            // pbEBHosted
            // 
            this.pbEBHosted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.pbEBHosted.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbEBHosted.Image = global::CydeDor.Properties.Resources.EIOBoardHostedAlt;
            this.pbEBHosted.Location = new System.Drawing.Point(21, 18);
            this.pbEBHosted.Name = "pbEBHosted";
            this.pbEBHosted.Size = new System.Drawing.Size(206, 179);
            this.pbEBHosted.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEBHosted.TabIndex = 7;
            this.pbEBHosted.TabStop = false;
            this.pbEBHosted.Click += new System.EventHandler(this.pbEBHosted_Click);
            // 
            // rbEBHosted
            // 
            this.rbEBHosted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbEBHosted.Checked = true;
            this.rbEBHosted.Location = new System.Drawing.Point(43, 203);
            this.rbEBHosted.Name = "rbEBHosted";
            this.rbEBHosted.Size = new System.Drawing.Size(182, 35);
            this.rbEBHosted.TabIndex = 0;
            this.rbEBHosted.TabStop = true;
            this.rbEBHosted.Text = "I have a cloud account";
            this.rbEBHosted.UseVisualStyleBackColor = true;
            this.rbEBHosted.CheckedChanged += new System.EventHandler(this.cbRegisteredInternetUser_CheckedChanged);
            this.rbEBHosted.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            // 
            // rbRegisterDemo
            // 
            this.rbRegisterDemo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rbRegisterDemo.Location = new System.Drawing.Point(280, 201);
            this.rbRegisterDemo.Name = "rbRegisterDemo";
            this.rbRegisterDemo.Size = new System.Drawing.Size(187, 45);
            this.rbRegisterDemo.TabIndex = 1;
            this.rbRegisterDemo.Text = "I want to start a new trial.";
            this.rbRegisterDemo.UseVisualStyleBackColor = true;
            this.rbRegisterDemo.CheckedChanged += new System.EventHandler(this.rbRegisterDemo_CheckedChanged);
            this.rbRegisterDemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            // 
            // gbCustomerHosted
            // 
            this.gbCustomerHosted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.gbCustomerHosted.Controls.Add(this.lnkCustomerHosted);
            this.gbCustomerHosted.Controls.Add(this.pbCustomerHosted);
            this.gbCustomerHosted.Controls.Add(this.rbCustomerHosted);
            this.gbCustomerHosted.Location = new System.Drawing.Point(264, 6);
            this.gbCustomerHosted.Name = "gbCustomerHosted";
            this.gbCustomerHosted.Size = new System.Drawing.Size(248, 261);
            this.gbCustomerHosted.TabIndex = 1;
            this.gbCustomerHosted.TabStop = false;
            this.gbCustomerHosted.Text = "On-Premise";
            // 
            // lnkCustomerHosted
            // 
            this.lnkCustomerHosted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.lnkCustomerHosted.AutoSize = true;
            this.lnkCustomerHosted.Location = new System.Drawing.Point(52, 241);
            this.lnkCustomerHosted.Name = "lnkCustomerHosted";
            this.lnkCustomerHosted.Size = new System.Drawing.Size(144, 13);
            this.lnkCustomerHosted.TabIndex = 1;
            this.lnkCustomerHosted.TabStop = true;
            this.lnkCustomerHosted.Text = "Customer-Hosted Help Guide";
            this.lnkCustomerHosted.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCustomerHosted_LinkClicked);
            // 
            // pbCustomerHosted
            // 
            this.pbCustomerHosted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.pbCustomerHosted.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCustomerHosted.Image = global::CydeDor.Properties.Resources.CustomerHostedAlt;
            this.pbCustomerHosted.Location = new System.Drawing.Point(21, 18);
            this.pbCustomerHosted.Name = "pbCustomerHosted";
            this.pbCustomerHosted.Size = new System.Drawing.Size(206, 179);
            this.pbCustomerHosted.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCustomerHosted.TabIndex = 7;
            this.pbCustomerHosted.TabStop = false;
            this.pbCustomerHosted.Click += new System.EventHandler(this.pbCustomerHosted_Click);
            // 
            // rbCustomerHosted
            // 
            this.rbCustomerHosted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbCustomerHosted.Location = new System.Drawing.Point(41, 195);
            this.rbCustomerHosted.Name = "rbCustomerHosted";
            this.rbCustomerHosted.Size = new System.Drawing.Size(171, 51);
            this.rbCustomerHosted.TabIndex = 0;
            this.rbCustomerHosted.TabStop = true;
            this.rbCustomerHosted.Text = "My organization has set up an On-Premise server";
            this.rbCustomerHosted.UseVisualStyleBackColor = true;
            this.rbCustomerHosted.CheckedChanged += new System.EventHandler(this.cbRegistedLocalUser_CheckedChanged);
            this.rbCustomerHosted.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNext.Location = new System.Drawing.Point(528, 722);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(81, 24);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::CydeDor.Properties.Resources.Close16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(961, 722);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "    &Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(8, 722);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            // 
            // panelRegisterDemo
            // 
            this.panelRegisterDemo.Controls.Add(this.label11);
            this.panelRegisterDemo.Controls.Add(this.textBoxHowYouFoundUs);
            this.panelRegisterDemo.Controls.Add(this.checkBoxIAgree);
            this.panelRegisterDemo.Controls.Add(this.textBoxTerms);
            this.panelRegisterDemo.Controls.Add(this.label13);
            this.panelRegisterDemo.Controls.Add(this.comboBoxUsers);
            this.panelRegisterDemo.Controls.Add(this.label12);
            this.panelRegisterDemo.Controls.Add(this.textBoxPreferedPassword);
            this.panelRegisterDemo.Controls.Add(this.textBoxPreferedUsername);
            this.panelRegisterDemo.Controls.Add(this.label1);
            this.panelRegisterDemo.Controls.Add(this.label8);
            this.panelRegisterDemo.Controls.Add(this.textBoxPhone);
            this.panelRegisterDemo.Controls.Add(this.textBoxEmail);
            this.panelRegisterDemo.Controls.Add(this.textBoxCompany);
            this.panelRegisterDemo.Controls.Add(this.textBoxLastName);
            this.panelRegisterDemo.Controls.Add(this.textBoxFirstName);
            this.panelRegisterDemo.Controls.Add(this.label7);
            this.panelRegisterDemo.Controls.Add(this.label6);
            this.panelRegisterDemo.Controls.Add(this.label5);
            this.panelRegisterDemo.Controls.Add(this.label4);
            this.panelRegisterDemo.Controls.Add(this.label3);
            this.panelRegisterDemo.Location = new System.Drawing.Point(522, 14);
            this.panelRegisterDemo.Name = "panelRegisterDemo";
            this.panelRegisterDemo.Size = new System.Drawing.Size(489, 207);
            this.panelRegisterDemo.TabIndex = 1;
            this.panelRegisterDemo.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "How you found us:";
            // 
            // textBoxHowYouFoundUs
            // 
            this.textBoxHowYouFoundUs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHowYouFoundUs.Location = new System.Drawing.Point(122, 86);
            this.textBoxHowYouFoundUs.Name = "textBoxHowYouFoundUs";
            this.textBoxHowYouFoundUs.Size = new System.Drawing.Size(357, 20);
            this.textBoxHowYouFoundUs.TabIndex = 16;
            // 
            // checkBoxIAgree
            // 
            this.checkBoxIAgree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxIAgree.AutoSize = true;
            this.checkBoxIAgree.Location = new System.Drawing.Point(122, 179);
            this.checkBoxIAgree.Name = "checkBoxIAgree";
            this.checkBoxIAgree.Size = new System.Drawing.Size(194, 17);
            this.checkBoxIAgree.TabIndex = 23;
            this.checkBoxIAgree.Text = "I agree to the Terms and Conditions";
            this.checkBoxIAgree.UseVisualStyleBackColor = true;
            // 
            // textBoxTerms
            // 
            this.textBoxTerms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTerms.BackColor = System.Drawing.Color.White;
            this.textBoxTerms.Location = new System.Drawing.Point(122, 139);
            this.textBoxTerms.Multiline = true;
            this.textBoxTerms.Name = "textBoxTerms";
            this.textBoxTerms.ReadOnly = true;
            this.textBoxTerms.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTerms.Size = new System.Drawing.Size(357, 34);
            this.textBoxTerms.TabIndex = 22;
            this.textBoxTerms.Text = resources.GetString("textBoxTerms.Text");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 142);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(108, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Terms and conditions";
            // 
            // comboBoxUsers
            // 
            this.comboBoxUsers.BorderItemColor = System.Drawing.SystemColors.Window;
            this.comboBoxUsers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsers.FormattingEnabled = true;
            this.comboBoxUsers.Location = new System.Drawing.Point(122, 60);
            this.comboBoxUsers.Name = "comboBoxUsers";
            this.comboBoxUsers.SelectedItemName = null;
            this.comboBoxUsers.SelectedItemTag = null;
            this.comboBoxUsers.Size = new System.Drawing.Size(123, 21);
            this.comboBoxUsers.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Amount of users:";
            // 
            // textBoxPreferedPassword
            // 
            this.textBoxPreferedPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreferedPassword.Location = new System.Drawing.Point(356, 112);
            this.textBoxPreferedPassword.Name = "textBoxPreferedPassword";
            this.textBoxPreferedPassword.Size = new System.Drawing.Size(123, 20);
            this.textBoxPreferedPassword.TabIndex = 20;
            // 
            // textBoxPreferedUsername
            // 
            this.textBoxPreferedUsername.Location = new System.Drawing.Point(122, 112);
            this.textBoxPreferedUsername.Name = "textBoxPreferedUsername";
            this.textBoxPreferedUsername.Size = new System.Drawing.Size(123, 20);
            this.textBoxPreferedUsername.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(248, 116);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Prefered Password:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 116);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Preferred Username:";
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPhone.Location = new System.Drawing.Point(356, 60);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(123, 20);
            this.textBoxPhone.TabIndex = 14;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEmail.Location = new System.Drawing.Point(356, 34);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(123, 20);
            this.textBoxEmail.TabIndex = 10;
            // 
            // textBoxCompany
            // 
            this.textBoxCompany.Location = new System.Drawing.Point(122, 34);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new System.Drawing.Size(123, 20);
            this.textBoxCompany.TabIndex = 8;
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLastName.Location = new System.Drawing.Point(356, 7);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(123, 20);
            this.textBoxLastName.TabIndex = 6;
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(122, 7);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(123, 20);
            this.textBoxFirstName.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(269, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Phone Number:";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(311, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "E-Mail:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(58, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Company:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(289, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Last Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(52, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "First Name:";
            // 
            // panelRegistered
            // 
            this.panelRegistered.Controls.Add(this.lnkHostedHelpGuide);
            this.panelRegistered.Controls.Add(this.btnSaveTrialRecap);
            this.panelRegistered.Controls.Add(this.btnPrintTrialRecap);
            this.panelRegistered.Controls.Add(this.rtbTrialMessage);
            this.panelRegistered.Location = new System.Drawing.Point(531, 227);
            this.panelRegistered.Name = "panelRegistered";
            this.panelRegistered.Size = new System.Drawing.Size(372, 238);
            this.panelRegistered.TabIndex = 2;
            this.panelRegistered.Visible = false;
            // 
            // lnkHostedHelpGuide
            // 
            this.lnkHostedHelpGuide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkHostedHelpGuide.Location = new System.Drawing.Point(12, 196);
            this.lnkHostedHelpGuide.Name = "lnkHostedHelpGuide";
            this.lnkHostedHelpGuide.Size = new System.Drawing.Size(349, 13);
            this.lnkHostedHelpGuide.TabIndex = 3;
            this.lnkHostedHelpGuide.TabStop = true;
            this.lnkHostedHelpGuide.Text = "EIOBoard Hosted Help Guide";
            this.lnkHostedHelpGuide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkHostedHelpGuide.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGeneral_LinkClicked);
            // 
            // btnSaveTrialRecap
            // 
            this.btnSaveTrialRecap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSaveTrialRecap.Image = global::CydeDor.Properties.Resources.FloppyDisk16;
            this.btnSaveTrialRecap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveTrialRecap.Location = new System.Drawing.Point(102, 212);
            this.btnSaveTrialRecap.Name = "btnSaveTrialRecap";
            this.btnSaveTrialRecap.Size = new System.Drawing.Size(81, 24);
            this.btnSaveTrialRecap.TabIndex = 1;
            this.btnSaveTrialRecap.Text = "&Save";
            this.btnSaveTrialRecap.UseVisualStyleBackColor = true;
            this.btnSaveTrialRecap.Click += new System.EventHandler(this.btnSaveTrialRecap_Click);
            // 
            // btnPrintTrialRecap
            // 
            this.btnPrintTrialRecap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPrintTrialRecap.Image = global::CydeDor.Properties.Resources.Printer16;
            this.btnPrintTrialRecap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrintTrialRecap.Location = new System.Drawing.Point(189, 212);
            this.btnPrintTrialRecap.Name = "btnPrintTrialRecap";
            this.btnPrintTrialRecap.Size = new System.Drawing.Size(81, 24);
            this.btnPrintTrialRecap.TabIndex = 2;
            this.btnPrintTrialRecap.Text = "&Print";
            this.btnPrintTrialRecap.UseVisualStyleBackColor = true;
            this.btnPrintTrialRecap.Click += new System.EventHandler(this.btnPrintTrialRecap_Click);
            // 
            // rtbTrialMessage
            // 
            this.rtbTrialMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbTrialMessage.BackColor = System.Drawing.Color.White;
            this.rtbTrialMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTrialMessage.HiglightColor = HelperLibrary.RtfColor.White;
            this.rtbTrialMessage.IsPrintFooter = true;
            this.rtbTrialMessage.Location = new System.Drawing.Point(12, 4);
            this.rtbTrialMessage.Name = "rtbTrialMessage";
            this.rtbTrialMessage.PrintTitle = "";
            this.rtbTrialMessage.ReadOnly = true;
            this.rtbTrialMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbTrialMessage.Size = new System.Drawing.Size(347, 189);
            this.rtbTrialMessage.TabIndex = 0;
            this.rtbTrialMessage.TabStop = false;
            this.rtbTrialMessage.Text = "Congratulation message";
            this.rtbTrialMessage.TextColor = HelperLibrary.RtfColor.Black;
            this.rtbTrialMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.tbMessage_LinkClicked);
            // 
            // rtbGeneral
            // 
            this.rtbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbGeneral.BackColor = System.Drawing.Color.White;
            this.rtbGeneral.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbGeneral.Location = new System.Drawing.Point(122, 37);
            this.rtbGeneral.Name = "rtbGeneral";
            this.rtbGeneral.ReadOnly = true;
            this.rtbGeneral.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbGeneral.Size = new System.Drawing.Size(811, 43);
            this.rtbGeneral.TabIndex = 1;
            this.rtbGeneral.TabStop = false;
            this.rtbGeneral.Text = "Helping message";
            this.rtbGeneral.Visible = false;
            this.rtbGeneral.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.tbMessage_LinkClicked);
            // 
            // panelConnectionMode
            // 
            this.panelConnectionMode.Controls.Add(this.gbEBHosted);
            this.panelConnectionMode.Controls.Add(this.gbCustomerHosted);
            this.panelConnectionMode.Location = new System.Drawing.Point(5, 272);
            this.panelConnectionMode.Name = "panelConnectionMode";
            this.panelConnectionMode.Size = new System.Drawing.Size(518, 274);
            this.panelConnectionMode.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Controls.Add(this.panelFinishAuth);
            this.panelMain.Controls.Add(this.panelDoYouHaveAccount);
            this.panelMain.Controls.Add(this.panelAuth);
            this.panelMain.Controls.Add(this.panelConnectionMode);
            this.panelMain.Controls.Add(this.panelRegisterDemo);
            this.panelMain.Controls.Add(this.panelRegistered);
            this.panelMain.Location = new System.Drawing.Point(8, 100);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1034, 616);
            this.panelMain.TabIndex = 2;
            // 
            // panelFinishAuth
            // 
            this.panelFinishAuth.Controls.Add(this.lnkHowToConfigureEIOBoard);
            this.panelFinishAuth.Controls.Add(this.chkOpenAdminForm);
            this.panelFinishAuth.Location = new System.Drawing.Point(42, 552);
            this.panelFinishAuth.Name = "panelFinishAuth";
            this.panelFinishAuth.Size = new System.Drawing.Size(304, 80);
            this.panelFinishAuth.TabIndex = 6;
            this.panelFinishAuth.Visible = false;
            // 
            // lnkHowToConfigureEIOBoard
            // 
            this.lnkHowToConfigureEIOBoard.AutoSize = true;
            this.lnkHowToConfigureEIOBoard.Location = new System.Drawing.Point(10, 56);
            this.lnkHowToConfigureEIOBoard.Name = "lnkHowToConfigureEIOBoard";
            this.lnkHowToConfigureEIOBoard.Size = new System.Drawing.Size(165, 13);
            this.lnkHowToConfigureEIOBoard.TabIndex = 4;
            this.lnkHowToConfigureEIOBoard.TabStop = true;
            this.lnkHowToConfigureEIOBoard.Text = "Learn how to configure EIOBoard";
            this.lnkHowToConfigureEIOBoard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHowToConfigureEIOBoard_LinkClicked);
            // 
            // chkOpenAdminForm
            // 
            this.chkOpenAdminForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOpenAdminForm.Checked = true;
            this.chkOpenAdminForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpenAdminForm.Location = new System.Drawing.Point(12, 13);
            this.chkOpenAdminForm.Name = "chkOpenAdminForm";
            this.chkOpenAdminForm.Size = new System.Drawing.Size(281, 36);
            this.chkOpenAdminForm.TabIndex = 0;
            this.chkOpenAdminForm.Text = "Open EIOBoard’s Administration screen to add users, configure groups, set up stat" +
    "uses, and assign permissions";
            this.chkOpenAdminForm.UseVisualStyleBackColor = true;
            // 
            // panelDoYouHaveAccount
            // 
            this.panelDoYouHaveAccount.Controls.Add(this.groupBox3);
            this.panelDoYouHaveAccount.Location = new System.Drawing.Point(14, 14);
            this.panelDoYouHaveAccount.Name = "panelDoYouHaveAccount";
            this.panelDoYouHaveAccount.Size = new System.Drawing.Size(491, 252);
            this.panelDoYouHaveAccount.TabIndex = 5;
            this.panelDoYouHaveAccount.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pbRegisterForTrial);
            this.groupBox3.Controls.Add(this.pbIHaveAccount);
            this.groupBox3.Controls.Add(this.rbIHaveAccount);
            this.groupBox3.Controls.Add(this.rbRegisterDemo);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(491, 252);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // pbRegisterForTrial
            // 
            this.pbRegisterForTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.pbRegisterForTrial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbRegisterForTrial.Image = global::CydeDor.Properties.Resources.CustomerFreeTrial;
            this.pbRegisterForTrial.Location = new System.Drawing.Point(253, 16);
            this.pbRegisterForTrial.Name = "pbRegisterForTrial";
            this.pbRegisterForTrial.Size = new System.Drawing.Size(206, 179);
            this.pbRegisterForTrial.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRegisterForTrial.TabIndex = 9;
            this.pbRegisterForTrial.TabStop = false;
            this.pbRegisterForTrial.Click += new System.EventHandler(this.pbRegisterForTrial_Click);
            // 
            // pbIHaveAccount
            // 
            this.pbIHaveAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.pbIHaveAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbIHaveAccount.Image = global::CydeDor.Properties.Resources.ExistingUsers;
            this.pbIHaveAccount.Location = new System.Drawing.Point(16, 16);
            this.pbIHaveAccount.Name = "pbIHaveAccount";
            this.pbIHaveAccount.Size = new System.Drawing.Size(206, 179);
            this.pbIHaveAccount.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbIHaveAccount.TabIndex = 8;
            this.pbIHaveAccount.TabStop = false;
            this.pbIHaveAccount.Click += new System.EventHandler(this.pbIHaveAccount_Click);
            // 
            // rbIHaveAccount
            // 
            this.rbIHaveAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.rbIHaveAccount.Checked = true;
            this.rbIHaveAccount.Location = new System.Drawing.Point(40, 201);
            this.rbIHaveAccount.Name = "rbIHaveAccount";
            this.rbIHaveAccount.Size = new System.Drawing.Size(165, 45);
            this.rbIHaveAccount.TabIndex = 0;
            this.rbIHaveAccount.TabStop = true;
            this.rbIHaveAccount.Text = "My organization has an existing account or has already signed up for a trial.";
            this.rbIHaveAccount.UseVisualStyleBackColor = true;
            // 
            // panelAuth
            // 
            this.panelAuth.Controls.Add(this.lgnUC);
            this.panelAuth.Location = new System.Drawing.Point(529, 471);
            this.panelAuth.Name = "panelAuth";
            this.panelAuth.Size = new System.Drawing.Size(358, 172);
            this.panelAuth.TabIndex = 3;
            this.panelAuth.Visible = false;
            // 
            // lgnUC
            // 
            this.lgnUC.AutoLogin = false;
            this.lgnUC.AzureADAuthentication = false;
            this.lgnUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lgnUC.IsBusy = false;
            this.lgnUC.IsEIOBoardHosted = true;
            this.lgnUC.Location = new System.Drawing.Point(0, 0);
            this.lgnUC.Name = "lgnUC";
            this.lgnUC.Password = "";
            this.lgnUC.Size = new System.Drawing.Size(358, 172);
            this.lgnUC.TabIndex = 0;
            this.lgnUC.UserName = "";
            this.lgnUC.WebAddress = "";
            this.lgnUC.WindowsAuthentication = false;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBack.Location = new System.Drawing.Point(441, 722);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(81, 24);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "&Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lnkGeneral
            // 
            this.lnkGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkGeneral.Location = new System.Drawing.Point(121, 83);
            this.lnkGeneral.Name = "lnkGeneral";
            this.lnkGeneral.Size = new System.Drawing.Size(816, 13);
            this.lnkGeneral.TabIndex = 2;
            this.lnkGeneral.TabStop = true;
            this.lnkGeneral.Text = "Help link";
            this.lnkGeneral.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGeneral_LinkClicked);
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLoading.BackColor = System.Drawing.Color.Transparent;
            this.pbLoading.Image = global::CydeDor.Properties.Resources.LoadingAlt;
            this.pbLoading.InitialImage = null;
            this.pbLoading.Location = new System.Drawing.Point(939, 22);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(103, 74);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLoading.TabIndex = 25;
            this.pbLoading.TabStop = false;
            // 
            // bWorkerRegisterDemo
            // 
            this.bWorkerRegisterDemo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWorkerRegisterDemo_DoWork);
            this.bWorkerRegisterDemo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWorkerRegisterDemo_RunWorkerCompleted);
            // 
            // printDialogChat
            // 
            this.printDialogChat.UseEXDialog = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbLoading);
            this.panel1.Controls.Add(this.lblHeader);
            this.panel1.Controls.Add(this.lnkGeneral);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.panelMain);
            this.panel1.Controls.Add(this.rtbGeneral);
            this.panel1.Controls.Add(this.btnHelp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1058, 760);
            this.panel1.TabIndex = 26;
            // 
            // GettingStartedForm
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1058, 760);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GettingStartedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "First Time Setup Wizard";
            this.Load += new System.EventHandler(this.GettingStartedForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GettingStartedForm_KeyUp);
            this.gbEBHosted.ResumeLayout(false);
            this.gbEBHosted.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEBHosted)).EndInit();
            this.gbCustomerHosted.ResumeLayout(false);
            this.gbCustomerHosted.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCustomerHosted)).EndInit();
            this.panelRegisterDemo.ResumeLayout(false);
            this.panelRegisterDemo.PerformLayout();
            this.panelRegistered.ResumeLayout(false);
            this.panelConnectionMode.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelFinishAuth.ResumeLayout(false);
            this.panelFinishAuth.PerformLayout();
            this.panelDoYouHaveAccount.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRegisterForTrial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIHaveAccount)).EndInit();
            this.panelAuth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
