using System;
using System.Windows.Forms;
using System.Diagnostics;
using CydeDor.BasicData;
using CydeDor.UserControls.Administration;
using CydeDor.DataAccess;
using CydeDor;
using GlobalTAPI;
using HelperLibrary;
using CydeDor;
namespace CydeDor
{
    /// <seealso cref="System.Windows.Forms.UserControl" />
    /// <seealso cref="CydeDor.UserControls.Administration.IAdministrationTab" />
    public partial class TelephoneUC : UserControl , IAdministrationTab
    {
        /// <summary>
        /// The organization system
        /// </summary>
        int organizationSys = -1;
        /// <summary>
        /// Gets the organization system.
        /// </summary>
        /// <value>
        /// The organization system.
        /// </value>
        public int OrganizationSys {
            get => organizationSys;
            set {
                // Ignores -1 and repeats of the current value. Data is reloaded only when the
                // control is visible or an organization was already set; a first value given while
                // hidden is only stored and is loaded by the Load handler.
                if (value != -1 && value != organizationSys)
                {
                    if (Visible || organizationSys != -1)
                    {
                        organizationSys = value;
                        InitiateData();
                    }
                    else
                        organizationSys = value;
                }
            }
        }
        /// <summary>
        /// The company settings
        /// </summary>
        BDCompanySettings companySettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelephoneUC"/> class.
        /// </summary>
        public TelephoneUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this <see cref="T:System.Windows.Forms.Control"/> should use the wait cursor for the current control and all child controls.
        /// </summary>
        /// <returns>true to use the wait cursor for the current control and all child controls; otherwise, false.</returns>
        public new bool UseWaitCursor {
            get => base.UseWaitCursor;
            set {
                base.UseWaitCursor = value;
                if (ParentForm != null && ParentForm is AdministrationForm)
                    (ParentForm as AdministrationForm).UseWaitCursor = value;
            }
        }

        /// <summary>
        /// Initiates the data.
        /// </summary>
        void InitiateData()
        {
            try
            {
                TAPI lTapi = null;
                // When not logged in, companySettings keeps its previous value, which stays null
                // on a first load.
                if (EIOBoardData.IsLoggedIn())
                    if (EIOBoardData.DABoard.CurrentUser.OrganizationSys == OrganizationSys)
                        companySettings = DACompanySettings.Settings;
                    else
                        companySettings = DataAccessBase<BDCompanySettings>.StaticListFromDataSet(EIOBoardData.DABoard.AdminGetOrganizationSettings(OrganizationSys))[0];
                cbTSPProvider.Items.Clear();
                // Providers can only be listed through TAPI in a 32-bit process; otherwise the
                // saved provider name is the only entry, so a save keeps it unchanged.
                if (EIOBoardData.Is32Bit)
                {
                    try
                    {
                        lTapi = new TAPI();
                        foreach (string s in lTapi.GetTAPIProvidersNames())
                            cbTSPProvider.Items.Add(new Item(s, s));
                    }
                    finally
                    {
                        // Shutdown runs even if listing the providers throws, so no TAPI session
                        // is left open.
                        if (lTapi != null)
                        {
                            lTapi.Shutdown();
                            lTapi = null;
                        }
                    }
                }
                else if (companySettings != null && !string.IsNullOrEmpty(companySettings.TSPProviderName))
                    cbTSPProvider.Items.Add(new Item(companySettings.TSPProviderName, companySettings.TSPProviderName));
                if (EIOBoardData.IsLoggedIn())
                {
                    chkEnableTelephoneSupport.Checked = companySettings.EnableTAPI;
                    rbServerMode.Checked = companySettings.IsTAPIServerMode;
                    rbClientMode.Checked = !rbServerMode.Checked;
                    // Selecting the saved provider raises SelectedIndexChanged, which fills the
                    // capability grid and runs HandleControls.
                    cbTSPProvider.SelectedItemName = companySettings.TSPProviderName;
                    chkLogCallHistory.Checked = companySettings.KeepCallHistory;
                    chkEnableDialer.Checked = companySettings.EnableDialer;
                    chkOverride.Checked = companySettings.CanOverrideTAPI;
                    // Falls back to the first provider when the saved name is empty or not among
                    // the listed providers.
                    if (cbTSPProvider.SelectedIndex < 0 && cbTSPProvider.Items.Count > 0)
                        cbTSPProvider.SelectedIndex = 0;
                    // HandleControls always enables Save, so Save is disabled afterwards to show
                    // that the loaded values are unchanged.
                    HandleControls();
                    btnSave.Enabled = false;
                    // Users outside the intranet cannot use server mode, so a saved server mode is
                    // switched to client mode and saved straight away.
                    if (!EIOBoardData.DABoard.CurrentUser.Intranet && rbServerMode.Checked)
                    {
                        rbClientMode.Checked = true;
                        btnSave_Click(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Handles the Load event of the TelephoneUC control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TelephoneUC_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignMode || EIOBoardData.DASettings == null) return;
                if (OrganizationSys != -1)
                    InitiateData();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                var ht = new ArrayList<Item>();
                if (!EIOBoardData.IsLoggedIn())
                {
                    // Nothing is written when the user is not logged in.
                    AdvMessageBoxExt.Show(new PException("You must log on first."));
                    return;
                }
                // An organization of zero or below, including -1, saves the settings of the
                // current user's organization instead.
                if (OrganizationSys > 0)
                    ht.Add(new Item("OrganizationSys", OrganizationSys));
                else
                    ht.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                ht.Add(new Item("EnableTAPI", chkEnableTelephoneSupport.Checked));
                ht.Add(new Item("IsTAPIServerMode", rbServerMode.Checked));
                ht.Add(new Item("TSPProviderName", cbTSPProvider.SelectedItemName));
                ht.Add(new Item("KeepCallHistory", chkLogCallHistory.Checked));
                ht.Add(new Item("EnableDialer", chkEnableDialer.Checked));
                ht.Add(new Item("CanOverrideTAPI", chkOverride.Checked));
                EIOBoardData.DABoard.UpdateOrganizationSettings(ht);
                btnSave.Enabled = false;
                // A running TAPI session exists only in a 32-bit process, so only then is it
                // restarted to take the new settings.
                if (EIOBoardData.Is32Bit)
                    EIOBoardData.RestartTAPI();
                EIOBoardData.OnChatOrTapiSettingChanged();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        
        /// <summary>
        /// Handles the CheckedChanged event of the chkEnableTelephoneSupport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void chkEnableTelephoneSupport_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbServerMode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void rbServerMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Handles the controls.
        /// </summary>
        void HandleControls()
        {
            // Every change of a setting enables Save, including the changes made while loading.
            btnSave.Enabled = true;
            btnTAPIConfig.Enabled = chkEnableTelephoneSupport.Checked;
            // The provider can be chosen only in client mode with telephone support enabled, and
            // only in a 32-bit process, where providers can be listed.
            cbTSPProvider.Enabled = chkEnableTelephoneSupport.Checked && rbClientMode.Checked && EIOBoardData.Is32Bit;
            chkEnableDialer.Enabled = chkEnableTelephoneSupport.Checked;
            chkOverride.Enabled = chkEnableTelephoneSupport.Checked;
            // Call logging cannot be changed while the dialer reports an active call.
            if (EIOBoardData.DialerForm != null)
                chkLogCallHistory.Enabled = !EIOBoardData.DialerForm.OnCall() && chkEnableTelephoneSupport.Checked;
            else
                chkLogCallHistory.Enabled = chkEnableTelephoneSupport.Checked;
            // Server mode can be chosen only by intranet users.
            rbServerMode.Enabled = chkEnableTelephoneSupport.Checked && EIOBoardData.DABoard.CurrentUser.Intranet;
            rbClientMode.Enabled = chkEnableTelephoneSupport.Checked;
            // Reads companySettings, so it must have been loaded before any check box or radio
            // button handler runs.
            lblWarningEBServerTAPIisDisabled.Visible = !companySettings.EnableTAPIFromServer && chkEnableTelephoneSupport.Checked && rbServerMode.Checked;
            lblWarningProviderDisabled.Visible = !EIOBoardData.Is32Bit && chkEnableTelephoneSupport.Checked && rbClientMode.Checked;
            lblServerMode.Enabled = rbServerMode.Enabled;
            lblClientMode.Enabled = rbClientMode.Enabled;
            lblTSP.Enabled = rbClientMode.Enabled;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is editing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is editing; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditing => false;

        /// <summary>
        /// Handles the Click event of the btnTAPIConfig control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnTAPIConfig_Click(object sender, EventArgs e)
        {
            Process.Start("rundll32.exe", "shell32.dll, Control_RunDLL telephon.cpl");
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbTSPProvider control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cbTSPProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The capability grid is filled only in a 32-bit process.
                if (EIOBoardData.Is32Bit)
                    OnSelectingTSPProvider();
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Called when [selecting TSP provider].
        /// </summary>
        void OnSelectingTSPProvider()
        {
            if (EIOBoardData.Is32Bit)
            {
                PropertyExpander pe = null;
                // Line capabilities are looked up by the provider's display text.
                pe = TAPI.GetPropertyExpanderOfTAPILineCapabilities(cbTSPProvider.Text);
                propertyGrid1.SelectedObject = pe;
            }
        }
    }
}
