/*
 * Hosts the organisation's administration pages as tabs, each holding one control that implements
 * IAdministrationTab. Load checks the administration right, closing the window without it, and the
 * telephone right, dropping that tab without it, then loads the tab shown. Selecting a tab asks
 * about the unsaved work of the tab being left; SelectedIndexChanged then records the new tab in
 * previousPage and hands it the organisation. loadedPages keeps every tab shown so far, so that
 * closing can ask about each of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using CydeDor.Forms.Administration.AdministrationUC;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The administration window: one tab per administration page (IAdministrationTab) for the
    /// current user's organisation: settings, users, custom columns, filters, security groups, doors,
    /// work item statuses, resources, payroll types, export templates and telephone. A page loads its data when its tab is first shown. The
    /// window does not close, and the tab does not change, while a page holds an unsaved addition
    /// or change, unless the user lets it go.
    /// </summary>
    public class AdministrationForm : Form
    {
        /// <summary>
        /// Tabs shown at least once, in the order first shown; only these are checked for unsaved
        /// work on closing.
        /// </summary>
        private readonly List<TabPage> loadedPages = new List<TabPage>();
        /// <summary>
        /// The tab on view, which Selecting treats as the one being left; set on Load and after
        /// each change.
        /// </summary>
        private TabPage previousPage;

        private System.ComponentModel.IContainer components = null;
        private TabControl tcAdmin;
        private TabPage tpSettings;
        private TabPage tpUsers;
        private TabPage tpCustomColumns;
        private TabPage tpFilters;
        private TabPage tpSecurityGroups;
        private TabPage tpDoors;
        private TabPage tpWorkItemStatuses;
        private TabPage tpResources;
        private TabPage tpPayrollTypes;
        private TabPage tpExportTemplates;
        private TabPage tpTelephone;
        private OrgUserSettingsUC orgUserSettingsUC;
        private UsersUC usersUC;
        private CustomColumnsUC customColumnsUC;
        private FiltersUC filtersUC;
        private SecurityGroupsUC securityGroupsUC;
        private DoorsManagementUC doorsManagementUC;
        private WorkItemStatusManagementUC workItemStatusManagementUC;
        private ResourcesManagementUC resourcesManagementUC;
        private PayrollTypesUC payrollTypesUC;
        private ExportTemplatesUC exportTemplatesUC;
        private TelephoneUC telephoneUC;
        private Button btnClose;

        public AdministrationForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.ConfigTools;
            orgUserSettingsUC.Mode = OrgUserSettingsMode.Organization;
        }

        /// <summary>
        /// Opens on the page for tabType. Customers and the marquee have no page here, so those
        /// open the first page, as DefaultTab does.
        /// </summary>
        public void ShowTab(AdminTabTypes tabType)
        {
            Trace.WriteLine(string.Format("[Administration]: Opening on {0}", tabType));
            // Only Resources, PayrollTypes and ExportTemplates have a case of their own; any other
            // value opens Settings.
            switch (tabType)
            {
                case AdminTabTypes.Resources:
                    tcAdmin.SelectedTab = tpResources;
                    break;
                case AdminTabTypes.PayrollTypes:
                    tcAdmin.SelectedTab = tpPayrollTypes;
                    break;
                case AdminTabTypes.ExportTemplates:
                    tcAdmin.SelectedTab = tpExportTemplates;
                    break;
                default:
                    tcAdmin.SelectedTab = tpSettings;
                    break;
            }
        }

        private static IAdministrationTab PageTab(TabPage page)
        {
            if (page == null)
            {
                return null;
            }
            // Only the tab's direct children are searched, and the first one implementing
            // IAdministrationTab is taken.
            foreach (Control control in page.Controls)
            {
                IAdministrationTab tab = control as IAdministrationTab;
                if (tab != null)
                {
                    return tab;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks whether the unsaved work of the page may be dropped.
        /// </summary>
        private bool CanLeave(TabPage page)
        {
            IAdministrationTab tab = PageTab(page);
            // A tab without a page, or whose page is not editing, is always left without asking.
            if (tab == null || !tab.IsEditing)
            {
                return true;
            }
            // No is the default button, so pressing Enter keeps the changes and stays where it is.
            return MessageBox.Show(this, string.Format("The changes on '{0}' are not saved. Leave them?", page.Text), Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>
        /// The page shown gets the organisation each time, which loads it (again, where the page reloads
        /// on it), so that it shows what another page saved.
        /// </summary>
        private void LoadPage(TabPage page)
        {
            IAdministrationTab tab = PageTab(page);
            // A tab without a page, or a session with no one logged in, does nothing, and such a
            // tab is not counted as loaded either.
            if (tab == null || !EIOBoardData.IsLoggedIn())
            {
                return;
            }
            // A tab is listed once, however often it is shown.
            if (!loadedPages.Contains(page))
            {
                loadedPages.Add(page);
            }
            // The organisation is handed over on every showing, not only the first.
            tab.OrganizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
        }

        private void AdministrationForm_Load(object sender, EventArgs e)
        {
            try
            {
                // In the designer, or before a board exists, the window stays as built, with no
                // checks and no data.
                if (DesignMode || EIOBoardData.DABoard == null)
                {
                    return;
                }
                if (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Ap_Administration))
                {
                    // Caught below, which shows the message and closes the window.
                    throw new PException("You do not have the rights to administer the organization.");
                }
                if (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TelephoneIntegration))
                {
                    // Without telephone integration the Telephone tab is removed, not just hidden.
                    tcAdmin.TabPages.Remove(tpTelephone);
                }
                Text = "Administration - " + EIOBoardData.DABoard.CurrentUser.OrgName;
                // previousPage is set before any tab change, so the first Selecting knows which
                // tab is being left.
                previousPage = tcAdmin.SelectedTab;
                LoadPage(tcAdmin.SelectedTab);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
                // The close is posted rather than called, so it runs after the Load handler has
                // returned.
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        private void tcAdmin_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Reselecting the same tab never asks; a No from the user cancels the change and the
            // old tab stays.
            if (previousPage != null && previousPage != e.TabPage && !CanLeave(previousPage))
            {
                e.Cancel = true;
            }
        }

        private void tcAdmin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                previousPage = tcAdmin.SelectedTab;
                LoadPage(tcAdmin.SelectedTab);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void AdministrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is checked; other close reasons, or the application itself
            // closing, never ask.
            if (e.CloseReason != CloseReason.UserClosing || EIOBoardData.IsClosing)
            {
                return;
            }
            // Stops at the first loaded tab the user will not leave, brings it to the front and
            // cancels the close; tabs after it are not asked.
            foreach (TabPage page in loadedPages)
            {
                if (!CanLeave(page))
                {
                    tcAdmin.SelectedTab = page;
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void AdministrationForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see F1 whichever control has focus.
            if (e.KeyCode == Keys.F1)
            {
                EIOBoardData.OpenHelp("Administration.htm");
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

        private static TabPage NewPage(string name, string text, Control content)
        {
            TabPage page = new TabPage(text);
            page.Name = name;
            page.Padding = new Padding(3);
            // The page starts at its content's size: in a default 200x100 page Mono's anchoring squeezes the
            // Settings grid to no height and keeps the gap to the bottom it then has, so the grid came out too tall.
            page.Size = content.Size + page.Padding.Size;
            // The content fills the page from here on, so it follows the page's size.
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            return page;
        }

        /// <summary>
        /// The Close button is also the CancelButton, so Escape closes too; either way the close
        /// passes through FormClosing and its unsaved-work check.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcAdmin = new System.Windows.Forms.TabControl();
            this.orgUserSettingsUC = new CydeDor.OrgUserSettingsUC();
            this.usersUC = new CydeDor.Forms.Administration.AdministrationUC.UsersUC();
            this.customColumnsUC = new CydeDor.UserControls.Administration.CustomColumnsUC();
            this.filtersUC = new CydeDor.Forms.Administration.AdministrationUC.FiltersUC();
            this.securityGroupsUC = new CydeDor.Forms.Administration.AdministrationUC.SecurityGroupsUC();
            this.doorsManagementUC = new CydeDor.Forms.Administration.AdministrationUC.DoorsManagementUC();
            this.workItemStatusManagementUC = new CydeDor.Forms.Administration.AdministrationUC.WorkItemStatusManagementUC();
            this.resourcesManagementUC = new CydeDor.Forms.Administration.AdministrationUC.ResourcesManagementUC();
            this.payrollTypesUC = new CydeDor.Forms.Administration.AdministrationUC.PayrollTypesUC();
            this.exportTemplatesUC = new CydeDor.Forms.Administration.AdministrationUC.ExportTemplatesUC();
            this.telephoneUC = new CydeDor.TelephoneUC();
            this.btnClose = new System.Windows.Forms.Button();
            this.tpSettings = NewPage("tpSettings", "Settings", this.orgUserSettingsUC);
            this.tpUsers = NewPage("tpUsers", "Users", this.usersUC);
            this.tpCustomColumns = NewPage("tpCustomColumns", "Custom Columns", this.customColumnsUC);
            this.tpFilters = NewPage("tpFilters", "Filters", this.filtersUC);
            this.tpSecurityGroups = NewPage("tpSecurityGroups", "Security Groups", this.securityGroupsUC);
            this.tpDoors = NewPage("tpDoors", "Doors", this.doorsManagementUC);
            this.tpWorkItemStatuses = NewPage("tpWorkItemStatuses", "Work Item Statuses", this.workItemStatusManagementUC);
            this.tpResources = NewPage("tpResources", "Resources", this.resourcesManagementUC);
            this.tpPayrollTypes = NewPage("tpPayrollTypes", "Payroll Types", this.payrollTypesUC);
            this.tpExportTemplates = NewPage("tpExportTemplates", "Export Templates", this.exportTemplatesUC);
            this.tpTelephone = NewPage("tpTelephone", "Telephone", this.telephoneUC);
            this.tcAdmin.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcAdmin
            // 
            this.tcAdmin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tcAdmin.Controls.Add(this.tpSettings);
            this.tcAdmin.Controls.Add(this.tpUsers);
            this.tcAdmin.Controls.Add(this.tpCustomColumns);
            this.tcAdmin.Controls.Add(this.tpFilters);
            this.tcAdmin.Controls.Add(this.tpSecurityGroups);
            this.tcAdmin.Controls.Add(this.tpDoors);
            this.tcAdmin.Controls.Add(this.tpWorkItemStatuses);
            this.tcAdmin.Controls.Add(this.tpResources);
            this.tcAdmin.Controls.Add(this.tpPayrollTypes);
            this.tcAdmin.Controls.Add(this.tpExportTemplates);
            this.tcAdmin.Controls.Add(this.tpTelephone);
            this.tcAdmin.Location = new System.Drawing.Point(6, 6);
            this.tcAdmin.Name = "tcAdmin";
            this.tcAdmin.SelectedIndex = 0;
            this.tcAdmin.Size = new System.Drawing.Size(1086, 591);
            this.tcAdmin.TabIndex = 0;
            this.tcAdmin.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcAdmin_Selecting);
            this.tcAdmin.SelectedIndexChanged += new System.EventHandler(this.tcAdmin_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(1017, 603);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += delegate { Close(); };
            // 
            // AdministrationForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(1098, 633);
            this.Controls.Add(this.tcAdmin);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "AdministrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Administration";
            this.Load += new System.EventHandler(this.AdministrationForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdministrationForm_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AdministrationForm_KeyUp);
            this.tcAdmin.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
