/*
 * A call history browser: it fills organization and user pickers, turns the filter controls into a
 * CallHistorySearchCriteria, runs the query on the bwSearch background worker and binds the
 * returned rows to the grid through bsFilteredData. Load and Init share lastCriteria and the
 * loadData flag. Either one pushes saved criteria back into the controls through
 * FillSearchCriteria and can queue one automatic search with BeginInvoke. HandleControls
 * recomputes button and picker states from permissions, grid selection and worker state, and is
 * called around every search and selection change. The delete and purge handlers call
 * DeleteCallHistory and then queue a new search, so the grid reflects the change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;

using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;
using HelperLibrary.AdvControls;

namespace CydeDor.Forms.Call.CallUC
{
    public partial class CallHistoryViewerUC : UserControl
    {
        public CallHistoryViewerUC()
        {
            // Only builds the designer controls; no data is read until the Load handler or Init
            // runs.
            InitializeComponent();
        }

        /// <summary>
        /// ContactSys to UserInfo map for the users of the selected organization; cleared and
        /// rebuilt on every FillUserHistoryCombo call.
        /// </summary>
        private MapArrayList<int, UserInfo> orgUsers = new MapArrayList<int, UserInfo>();
        /// <summary>
        /// Result list of the most recent completed search; replaced in bwSearch_RunWorkerCompleted
        /// and set as the grid's binding source data.
        /// </summary>
        private BindingListEx<CallHistory> callHistory = new BindingListEx<CallHistory>();
        /// <summary>
        /// Explicit contact whose history is preselected; while null the HistoryContactSys property
        /// falls back to the current user.
        /// </summary>
        private int? historyContactSys;
        /// <summary>
        /// Passed unchanged as the permanence flag to each DeleteCallHistory call made by this
        /// class.
        /// </summary>
        private bool deleteCallHistoryPermanently;
        /// <summary>
        /// Set by Init; when true the next Load applies lastCriteria and starts one search, then
        /// clears it.
        /// </summary>
        private bool loadData;

        private void CallHistoryViewerUC_Load(object sender, EventArgs e)
        {
            try
            {
                // In the designer, or before data access settings exist, none of the data-backed
                // setup below can run, so the control stays empty.
                if (DesignMode || EIOBoardData.DASettings == null)
                    return;

                ControlEx.StaticAdjustAmpersandToControlText(this);

                btnDeleteSelectedCall.Image = Properties.ResourcesEx.SelectAllX16;
                btnDelete.Image = Properties.ResourcesEx.CallHistoryX16;
                btnPurgeAll.Image = Properties.ResourcesEx.WorldX16;

                // Default window is the last three days through today; btnSearch_Click later adds
                // one day to the end date so that the whole of today is covered.
                dtFromDate.Value = DateTime.Today.AddDays(-3);
                dtToDate.Value = DateTime.Today;

                // Selection changes made while filling raise cbOrganizations_SelectedIndexChanged,
                // which fills the user picker, so users exist before saved criteria are applied
                // below.
                FillOrganizationCombo();

                txtCallerNumber.Focus();
                // HandleControls must run before FillSearchCriteria, because that method only
                // touches the organization and user pickers when HandleControls has left them
                // enabled.
                HandleControls();

                bool LoadSearchCriteria;

                // No saved criteria counts as ready to search; otherwise a search is allowed only
                // if the saved contact could be selected.
                if (lastCriteria == null)
                    LoadSearchCriteria = true;
                else
                    LoadSearchCriteria = FillSearchCriteria(lastCriteria);

                if (loadData)
                {
                    // Cleared first so a later Load does not search again.
                    loadData = false;

                    // BeginInvoke defers the search until Load has returned; it is skipped when
                    // Search is unavailable or a search is already running.
                    if (LoadSearchCriteria)
                        if (btnSearch.Enabled && btnSearch.Visible)
                            if (!(bwSearch.IsBusy))
                                BeginInvoke(new EventHandler(btnSearch_Click), this, e);
                }

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Filters for one search. btnSearch_Click builds one from the controls, and Init can pass
        /// one in. In FillSearchCriteria, ids of zero or less and DateTime.MinValue dates leave the
        /// matching control unchanged. A null IsInbound or IsInternal means the All radio button.
        /// </summary>
        public class CallHistorySearchCriteria
        {
            /// <summary>
            /// ContactSys of the user whose history is requested; zero or less means no particular
            /// user.
            /// </summary>
            public int HistoryContactSys;
            public int OrganizationSys;
            public DateTime FromDate;
            public DateTime ToDate;
            public string CallerNumber;
            public string CallerName;
            public string CalledNumber;
            public string CalledName;
            public string Keyword;

            /// <summary>
            /// Null means no filter; true or false match the Yes and No radio buttons of each
            /// group.
            /// </summary>
            public bool? IsInbound;
            public bool? IsInternal;
        }

        /// <summary>
        /// Hides the base property so that the control's own Cursor also switches between the wait
        /// cursor and the default cursor.
        /// </summary>
        public bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set
            {
                base.UseWaitCursor = value;
                if (value)
                    this.Cursor = Cursors.WaitCursor;
                else
                    this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Most recent criteria, set by Init or by each started search; Load reapplies it to the
        /// controls.
        /// </summary>
        private CallHistorySearchCriteria lastCriteria;

        /// <summary>
        /// Copies criteria into the filter controls and returns whether the contact condition
        /// holds. It is true when no contact was requested, or when the contact was found and
        /// selected. It is false for null criteria, a disabled user picker, or a contact not in the
        /// list. Example: HistoryContactSys 42 matching the fourth item gives SelectedIndex 3 and
        /// true; with no match, the first user is selected if nothing was, and false blocks the
        /// automatic search.
        /// </summary>
        private bool FillSearchCriteria(CallHistorySearchCriteria criteria)
        {
            UserInfo UserInfoInCallLog;
            int i;
            bool HistoryContactSysSet = false;

            if (criteria == null)
                return false;

            // The organization is applied only when the picker is enabled; if nothing ends up
            // selected, the first organization is chosen.
            if (criteria.OrganizationSys > 0)
                if (cbOrganizations.Enabled)
                {
                    cbOrganizations.SelectedItemTag = criteria.OrganizationSys.ToString();
                    if (cbOrganizations.Items.Count > 0)
                        if (cbOrganizations.SelectedIndex < 0)
                            cbOrganizations.SelectedIndex = 0;
                }

            // The contact is looked up only in an enabled user picker; a requested contact with a
            // disabled picker returns false, while no requested contact returns true.
            if (criteria.HistoryContactSys > 0)
                if (cbUserHistory.Enabled)
                {
                    i = -1;
                    HistoryContactSysSet = false;

                    // i follows the position of each item so the matching user can be selected by
                    // index.
                    foreach (Item ItemInCallLog in cbUserHistory.Items)
                    {
                        i++;
                        UserInfoInCallLog = ItemInCallLog.Tag as CydeDor.UserInfo;
                        if (UserInfoInCallLog != null)
                            if (UserInfoInCallLog.ContactSys == criteria.HistoryContactSys)
                                if (i >= 0 && i < cbUserHistory.Items.Count)
                                {
                                    cbUserHistory.SelectedIndex = i;
                                    HistoryContactSysSet = true;
                                    break;
                                }
                    }
                    if (cbUserHistory.SelectedIndex < 0)
                        if (cbUserHistory.Items.Count > 0)
                            cbUserHistory.SelectedIndex = 0;
                }
                else
                    HistoryContactSysSet = false;
            else if (criteria.HistoryContactSys <= 0)
                HistoryContactSysSet = true;
            else
                HistoryContactSysSet = false;

            // DateTime.MinValue, the default of an unset field, leaves the pickers unchanged.
            if (criteria.FromDate > DateTime.MinValue)
                dtFromDate.Value = criteria.FromDate;
            if (criteria.ToDate > DateTime.MinValue)
                dtToDate.Value = criteria.ToDate;
            if (criteria.CalledName != null)
                txtCalledName.Text = criteria.CalledName.Trim();
            if (criteria.CallerName != null)
                txtCallerName.Text = criteria.CallerName.Trim();
            if (criteria.CalledNumber != null)
                txtCalledNumber.Text = criteria.CalledNumber.Trim();
            if (criteria.CallerNumber != null)
                txtCallerNumber.Text = criteria.CallerNumber.Trim();
            // Keyword is copied as is; spaces are trimmed when the next search is built.
            if (criteria.Keyword != null)
                txtKeyword.Text = criteria.Keyword;

            // Each radio group is set explicitly: null checks All, true checks the Yes button and
            // false checks the No button.
            if (criteria.IsInbound == null)
            {
                rbInboundNo.Checked = false; rbInboundYes.Checked = false; rbInboundAll.Checked = true;
            }
            else if ((bool)criteria.IsInbound)
            {
                rbInboundAll.Checked = false; rbInboundNo.Checked = false; rbInboundYes.Checked = true;
            }
            else
            {
                rbInboundAll.Checked = false; rbInboundYes.Checked = false; rbInboundNo.Checked = true;
            }

            if (criteria.IsInternal == null)
            {
                rbInternalNo.Checked = false; rbInternalYes.Checked = false; rbInternalAll.Checked = true;
            }
            else if ((bool)criteria.IsInternal)
            {
                rbInternalAll.Checked = false; rbInternalNo.Checked = false; rbInternalYes.Checked = true;
            }
            else
            {
                rbInternalAll.Checked = false; rbInternalYes.Checked = false; rbInternalNo.Checked = true;
            }

            return HistoryContactSysSet;
        }

        /// <summary>
        /// Opens up Call History for specified criteria:
        /// </summary>
        public void Init(CallHistorySearchCriteria criteria, bool loadData)
        {
            // Stores the criteria and load flag. When the control is visible it applies them now;
            // otherwise the Load handler applies them when the control is first shown.
            if (IsDisposed)
                return;
            
            lastCriteria = criteria;
            this.loadData = loadData;

            if (Visible)
            {
                bool LoadSearchCriteria;

                // Same rule as in Load: missing criteria allow the search, and otherwise the
                // contact must have been selected.
                if (lastCriteria == null)
                    LoadSearchCriteria = true;
                else
                    LoadSearchCriteria = FillSearchCriteria(lastCriteria);

                if (loadData)
                {
                    loadData = false;

                    // The search is queued with BeginInvoke rather than called directly, and only
                    // when Search is usable and no search is running.
                    if (LoadSearchCriteria)
                        if (btnSearch.Enabled && btnSearch.Visible)
                            if (!(bwSearch.IsBusy))
                                BeginInvoke(new EventHandler(btnSearch_Click), this, EventArgs.Empty);
                }
            }
        }

        public int? HistoryContactSys
        {
            // An explicit value wins; otherwise the current user's ContactSys, or null when there
            // is no current user.
            get
            {
                if (historyContactSys != null)
                    return historyContactSys;

                return EIOBoardData.DABoard.CurrentUser == null ? (int?)null : EIOBoardData.DABoard.CurrentUser.ContactSys;
            }
            set { historyContactSys = value; }
        }

        /// <summary>
        /// Lists organizations from the first table of the DAOrganization data set. Without one, it
        /// adds a single item for the current user's organization. It then selects the current
        /// user's organization and marks it light blue, falling back to the first item.
        /// </summary>
        private void FillOrganizationCombo()
        {
            DataSet OrgData = DAOrganization.CurrentObject.DataSet;

            cbOrganizations.Items.Clear();
            if (OrgData != null && OrgData.Tables.Count > 0)
                cbOrganizations.Fill(OrgData.Tables[0], "Name", "OrganizationSys", string.Empty, string.Empty);
            else
                cbOrganizations.Items.Add(new Item(EIOBoardData.DABoard.CurrentUser.OrgName, EIOBoardData.DABoard.CurrentUser.OrganizationSys.ToString()));

            // Item tags hold OrganizationSys as a string, so the id is converted with ToString
            // here and parsed back with Convert.ToInt32 elsewhere.
            cbOrganizations.SelectedItemTag = EIOBoardData.DABoard.CurrentUser.OrganizationSys.ToString();
            if (cbOrganizations.SelectedItem != null)
                ((Item)cbOrganizations.SelectedItem).BackColor = Color.LightBlue;

            if (cbOrganizations.Items.Count > 0)
                if (cbOrganizations.SelectedIndex < 0)
                    cbOrganizations.SelectedIndex = 0;

            cbOrganizations.Refresh();
        }

        /// <summary>
        /// Rebuilds the user picker for the selected organization, sorted by full name with the
        /// current user marked light blue. The entry matching HistoryContactSys is selected,
        /// otherwise the first one. With no organization selected, both lists are left empty.
        /// </summary>
        private void FillUserHistoryCombo()
        {
            List<UserInfo> OrgUsers;
            int i;

            orgUsers.Clear();
            cbUserHistory.Items.Clear();
            if (cbOrganizations.SelectedItem == null)
                return;

            // For the current user's own organization, the already loaded DAUser list is copied;
            // other organizations are fetched from the board as staff users.
            if (Convert.ToInt32(((Item)cbOrganizations.SelectedItem).Tag) == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                OrgUsers = new List<UserInfo>(DAUser.CurrentObject.List);
            else
            {
                ArrayList<Item> Params = new ArrayList<Item>();
                Params.Add(new Item("OrgSys", Convert.ToInt32(((Item)cbOrganizations.SelectedItem).Tag)));
                Params.Add(new Item("UserTypeSys", (int)UserTypes.Staff));

                DataSet OrgData = EIOBoardData.DABoard.AdminGetUserList(Params);
                // With no tables returned, an empty DataTable is passed, so the factory yields no
                // users.
                OrgUsers = new List<UserInfo>(UserInfo.UserInfoFactory(OrgData.Tables.Count > 0 ? OrgData.Tables[0] : new DataTable()));
            }

            if (OrgUsers != null)
            {
                OrgUsers.Sort(new UserInfoCompareByFullName());
                foreach (UserInfo User in OrgUsers)
                {
                    orgUsers.BinaryAdd(User.ContactSys, User);
                    // Each item carries the UserInfo as its Tag, which the search and delete
                    // handlers read back.
                    i = cbUserHistory.Items.Add(new Item(User.GetFullName(), User,
                        (User.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys) ? Color.LightBlue : SystemColors.Window));

                    if (User.ContactSys == HistoryContactSys.Value)
                        cbUserHistory.SelectedIndex = i;
                }
            }

            if (cbUserHistory.SelectedIndex < 0)
                if (cbUserHistory.Items.Count > 0)
                    cbUserHistory.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the DeleteCallLog security check on every read; nothing is cached.
        /// </summary>
        public bool UsersCanDeleteCallHistory
        {
            get { return EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.DeleteCallLog, null, null); }
        }

        private void HandleControls()
        {
            btnDelete.Enabled = UsersCanDeleteCallHistory;
            // The button and the context menu item share one enabled state: they need a selected
            // row and delete permission. cmsCall_Opening reads that state.
            btnDeleteSelectedCall.Enabled = toolStripMenuItemDeleteCallHistory.Enabled = (dgvHistory.SelectedRows.Count > 0 && UsersCanDeleteCallHistory);

            // While the worker runs, the Search button becomes Stop, and a click cancels instead
            // of starting a search.
            btnSearch.Text = bwSearch.IsBusy ? "  &Stop" : "  &Search";
            try
            {
                // An InvalidOperationException while swapping the image is only traced, so the
                // remaining state updates still run.
                btnSearch.Image = bwSearch.IsBusy ? Properties.ResourcesEx.SearchX16 : Properties.ResourcesEx.Search16;
            }
            catch (InvalidOperationException ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            
            // A search needs a selected organization.
            btnSearch.Enabled = cbOrganizations.SelectedIndex >= 0;

            // Choosing another user's history is gated by the same DeleteCallLog check as
            // deleting.
            cbUserHistory.Enabled = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.DeleteCallLog, null, null);
            // The purge right controls both the Purge button and the organization picker; without
            // it, searches stay on the preselected organization.
            btnPurgeAll.Visible = btnPurgeAll.Enabled = cbOrganizations.Enabled = EIOBoardData.UsersCanPurgeCallHistory;
        }

        private void cbOrganizations_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoke runs the refill synchronously on the UI thread before the handler
                // returns.
                Invoke(new MethodInvoker(FillUserHistoryCombo));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Starts a search, or stops the running one. It checks that a contact is selected and that
        /// the start date is not after the end date. If the worker is busy it only requests
        /// cancellation. Otherwise it copies the controls into new criteria, stores them in
        /// lastCriteria and starts bwSearch.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                HandleControls();

                UserInfo UserHist = null;
                if (cbUserHistory.SelectedIndex == -1)
                {
                    AdvMessageBoxExt.Show("\nPlease select a contact.");
                    return;
                }
                if (dtFromDate.Value > dtToDate.Value)
                {
                    AdvMessageBoxExt.Show("Please select valid date.");
                    return;
                }

                // This is the Stop path: only one cancellation request is sent, and the completion
                // handler resets the button.
                if (bwSearch.IsBusy)
                {
                    if (!bwSearch.CancellationPending)
                        bwSearch.CancelAsync();
                    return;
                }

                var criteria = new CallHistorySearchCriteria();

                if (cbUserHistory.SelectedItem != null)
                    if (cbUserHistory.SelectedItem is Item)
                    {
                        UserHist = ((Item)cbUserHistory.SelectedItem).Tag as UserInfo;
                        if (UserHist != null)
                            criteria.HistoryContactSys = UserHist.ContactSys;
                    }

                // The end is moved to midnight after the chosen day, so a range from day 1 to day
                // 3 runs from day 1 at 00:00 to day 4 at 00:00 and covers all of day 3.
                criteria.FromDate = dtFromDate.Value.Date;
                criteria.ToDate = dtToDate.Value.Date.AddDays(1);

                criteria.CallerNumber = txtCallerNumber.Text.Trim();
                criteria.CallerName = txtCallerName.Text.Trim();
                criteria.CalledNumber = txtCalledNumber.Text.Trim();
                criteria.CalledName = txtCalledName.Text.Trim();
                criteria.Keyword = txtKeyword.Text.Trim();

                // With All checked, neither branch runs and the filter stays null.
                if (rbInboundYes.Checked)
                    criteria.IsInbound = true;
                else if (rbInboundNo.Checked)
                    criteria.IsInbound = false;

                if (rbInternalYes.Checked)
                    criteria.IsInternal = true;
                else if (rbInternalNo.Checked)
                    criteria.IsInternal = false;

                // Pumps messages every 10 ms so a finishing worker can raise its completion and
                // clear IsBusy; the loop gives up if the control is disposed.
                while (bwSearch.IsBusy && !IsDisposed)
                {
                    if (!bwSearch.CancellationPending)
                        bwSearch.CancelAsync();
                    System.Threading.Thread.Sleep(10);
                    Application.DoEvents();
                }

                if (!IsDisposed)
                {
                    // Saved before the worker starts, so a later Load restores these exact
                    // filters.
                    lastCriteria = criteria;
                    bwSearch.RunWorkerAsync(criteria);

                    // The wait cursor is cleared again in bwSearch_RunWorkerCompleted.
                    UseWaitCursor = true;
                    HandleControls();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads only the criteria and shared data. When not logged
        /// in and not reconnecting, it returns without a result, so the completion handler changes
        /// nothing but the buttons and cursor.
        /// </summary>
        private void bwSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;
            //// If not logged in and we are not trying to reconnect

            CallHistorySearchCriteria criteria = e.Argument as CallHistorySearchCriteria;
            ArrayList<CallHistory> logs = new ArrayList<CallHistory>();

            if (IsDisposed || EIOBoardData.IsClosing)
            {
                // Marked cancelled so that completion skips binding.
                e.Cancel = true;
                return;
            }

            if (criteria != null)
            {
                string CallerNumber = criteria.CallerNumber;
                string CallerName = criteria.CallerName;
                string CalledNumber = criteria.CalledNumber;
                string CalledName = criteria.CalledName;
                string Keyword = criteria.Keyword;

                // Each text filter follows the same rule: blank becomes null, meaning no filter,
                // and anything else becomes a % wildcard pattern with spaces turned into %, so
                // "john smith" becomes "%john%smith%".
                if (CallerNumber != null && CallerNumber.Trim().Length == 0)
                    CallerNumber = null;
                if (CallerNumber != null)
                    CallerNumber = string.Format("%{0}%", CallerNumber.Trim().Replace(" ", "%"));

                if (CallerName != null && CallerName.Trim().Length == 0)
                    CallerName = null;
                if (CallerName != null)
                    CallerName = string.Format("%{0}%", CallerName.Trim().Replace(" ", "%"));

                if (CalledNumber != null && CalledNumber.Trim().Length == 0)
                    CalledNumber = null;
                if (CalledNumber != null)
                    CalledNumber = string.Format("%{0}%", CalledNumber.Trim().Replace(" ", "%"));

                if (CalledName != null && CalledName.Trim().Length == 0)
                    CalledName = null;
                if (CalledName != null)
                    CalledName = string.Format("%{0}%", CalledName.Trim().Replace(" ", "%"));

                if (Keyword != null && Keyword.Trim().Length == 0)
                    Keyword = null;
                if (Keyword != null)
                    Keyword = string.Format("%{0}%", Keyword.Trim().Replace(" ", "%"));

                EIOBoardData.ManagerThread.StatusMessage = "Downloading Call History...";
                // Only the date range, contact, direction, internal flag, the four text patterns
                // and the keyword are filled; the other positions are passed as null, apart from
                // one fixed true.
                logs = CallHistory.Create(
                    EIOBoardData.DABoard.GetCallHistory(
                        (int?)criteria.HistoryContactSys,
                        (DateTime?)criteria.FromDate,
                        (DateTime?)criteria.ToDate,
                        null,
                        criteria.IsInternal,
                        CallerNumber,
                        CallerName,
                        criteria.IsInbound,
                        null,
                        CalledName,
                        CalledNumber,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        true,
                        null,
                        null,
                        null,
                        Keyword));
            }

            // The result is wrapped in a BindingListEx so the completion handler can bind it
            // directly; a null list yields an empty one.
            if (logs != null)
                e.Result = new BindingListEx<CallHistory>(logs.ToList());
            else
                e.Result = new BindingListEx<CallHistory>();

            // Cancellation is checked only after the query returns; the query itself is not
            // interrupted, and a cancelled result is never shown.
            if (bwSearch.CancellationPending)
                e.Cancel = true;
        }

        private void bwSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If the event arrives off the UI thread, it is re-raised there through Invoke
                // before any control is touched.
                if (InvokeRequired)
                {
                    MethodInvoker invoker = () => bwSearch_RunWorkerCompleted(sender, e);
                    Invoke(invoker);
                    return;
                }

                if (IsDisposed)
                    return;
                // The cursor and buttons are reset before the outcome checks, so Stop reverts to
                // Search even after cancellation or an error.
                UseWaitCursor = false;
                HandleControls();

                // A cancelled search leaves the previous rows in the grid.
                if (e.Cancelled)
                    return;
                else if (e.Error != null)
                    AdvMessageBoxExt.Show(e.Error);
                else if (e.Result != null)
                {
                    callHistory = e.Result as BindingListEx<CallHistory>;

                    // Layout is suspended while the data source is swapped, and the finally block
                    // resumes it even if binding throws.
                    dgvHistory.SuspendLayout();
                    try
                    {
                        bsFilteredData.DataSource = callHistory;
                    }
                    finally
                    {
                        dgvHistory.ResumeLayout();
                    }

                    if (dgvHistory.Rows.Count > 0)
                    {
                        dgvHistory.AutoResizeColumns();
                        dgvHistory.RefreshSort();

                        // Setting Fill stretches Details over the remaining width once; switching
                        // back to None keeps that width and lets the user resize it.
                        ColumnDetails.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        ColumnDetails.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        public void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the Intro.htm help page; failures are shown under a Workplace Error
                // caption.
                EIOBoardData.OpenHelp("Intro.htm");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        public void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is printed when the grid has no columns or rows.
                if (dgvHistory.Columns.Count == 0 || dgvHistory.Rows.Count == 0)
                    return;

                dgvHistory.Print(false, PrintPageOrientation.Landscape, "Workplace Call History", true, true, true, false);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvHistory.Columns.Count == 0 || dgvHistory.Rows.Count == 0)
                    return;

                // The suggested file name uses both picker dates in MMddyyyy form.
                dgvHistory.ExportToCSVAndShowSaveFileDialog(
                    "Export",
                    string.Format("Call history from {0:MMddyyyy} to {1:MMddyyyy}", dtFromDate.Value, dtToDate.Value));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Deletes the selected rows after a confirmation that states their count. It is also
        /// reached from the context menu and the Delete key. It collects the CallHistorySys of each
        /// row bound to a CallHistory, deletes them in one call and queues a fresh search.
        /// </summary>
        private void btnDeleteSelectedCall_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission is checked again here, because keyboard and menu paths also call this
                // handler.
                if (!UsersCanDeleteCallHistory || dgvHistory.SelectedRows.Count <= 0)
                    return;

                if (DialogResult.Yes == MessageBox.Show(
                    string.Format("Are you sure you want to delete the selected call history record(s) ({0} selected)?", dgvHistory.SelectedRows.Count),
                    "Delete Call History",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question))
                {
                    ArrayList<int> CallHistorySys = new ArrayList<int>();
                    foreach (DataGridViewRow Row in dgvHistory.SelectedRows)
                    {
                        CallHistory Log = Row.DataBoundItem as CallHistory;
                        if (Log != null)
                            CallHistorySys.Add(Log.CallHistorySys);
                    }

                    if (CallHistorySys != null && CallHistorySys.Count > 0)
                    {
                        EIOBoardData.DABoard.DeleteCallHistory(deleteCallHistoryPermanently, CallHistorySys.ToArray());
                        // Queued with BeginInvoke so the confirmation has closed before the grid
                        // reloads.
                        BeginInvoke(new EventHandler(btnSearch_Click), sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Deletes every record of the user chosen in the picker, whose Tag holds the UserInfo,
        /// then reloads the grid.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbUserHistory.SelectedItem == null || !UsersCanDeleteCallHistory)
                    return;

                UserInfo user = ((Item)cbUserHistory.SelectedItem).Tag as UserInfo;
                if (DialogResult.Yes == MessageBox.Show(string.Format("Are you sure you want to delete all {0}'s call history?", user.GetFullName()),
                    "Delete Call History", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    EIOBoardData.DABoard.DeleteCallHistory((int?)user.ContactSys, deleteCallHistoryPermanently, null, null);
                    BeginInvoke(new EventHandler(btnSearch_Click), sender, e);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Passing a null contact to DeleteCallHistory is used for the all-organizations purge the
        /// prompt describes; the grid is reloaded afterward.
        /// </summary>
        private void btnPurgeAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (! EIOBoardData.UsersCanPurgeCallHistory)
                    return;

                if (DialogResult.Yes == MessageBox.Show("Are you sure you want to delete all call history for all organizations?",
                    "Purge Call History", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    EIOBoardData.DABoard.DeleteCallHistory(null, deleteCallHistoryPermanently, null, null);
                    BeginInvoke(new EventHandler(btnSearch_Click), sender, e);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        public void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the hosting form, if there is one; this control can also sit where no
                // parent form exists.
                if (ParentForm != null)
                    ParentForm.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Maps keys to buttons: F1 Help, Ctrl+P Print, Ctrl+S Export, F3 Search, Delete on the
        /// focused grid deletes, Escape closes. Enter searches only when neither the grid nor any
        /// bottom button has focus, so pressing Enter on a button does not also search. Each
        /// shortcut needs its button enabled and visible; the first match wins.
        /// </summary>
        public void CallHistoryViewerUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                    return;

                else if (e.KeyCode == Keys.F1 && btnHelp.Enabled && btnHelp.Visible)
                    btnHelp_Click(this, e);
                else if (e.Control && !e.Alt && e.KeyCode == Keys.P && btnPrint.Enabled && btnPrint.Visible)
                    btnPrint_Click(this, e);
                else if (e.Control && !e.Alt && e.KeyCode == Keys.S && btnExport.Enabled && btnExport.Visible)
                    btnExport_Click(this, e);                
                else if (!e.Control && !e.Alt && e.KeyCode == Keys.F3 && btnSearch.Enabled && btnSearch.Visible)
                    btnSearch_Click(this, e);
                else if (!e.Control && !e.Alt && e.KeyCode == Keys.Delete && dgvHistory.Focused && btnDeleteSelectedCall.Enabled && btnDeleteSelectedCall.Visible)
                    btnDeleteSelectedCall_Click(this, e);
                else if (!e.Control && !e.Alt && e.KeyCode == Keys.Escape && btnClose.Enabled && btnClose.Visible)
                    btnClose_Click(this, e);
                else if (!e.Control && !e.Alt && e.KeyCode == Keys.Enter && btnSearch.Enabled && btnSearch.Visible
                    && !dgvHistory.Focused && !btnClose.Focused && !btnDelete.Focused && !btnDeleteSelectedCall.Focused && !btnPurgeAll.Focused && !btnHelp.Focused
                    && !btnExport.Focused && !btnPrint.Focused)
                    btnSearch_Click(this, e);
                else
                    return;

                // Handled is set only when a shortcut ran; errors are traced rather than shown.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        private void dgvHistory_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Grid selection decides whether selected-call deletion is enabled.
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void cmsCall_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The menu holds only the delete item, so it is not shown at all while that item
                // is disabled.
                e.Cancel = !toolStripMenuItemDeleteCallHistory.Enabled;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Changes only what is displayed and not the bound data. Flags show as Yes/No and
        /// Server/Client, and a Failure log status turns red. Durations show total hours, so a span
        /// of one day, 2 h, 3 min and 4 s gives "26:03:04". Call start and end statuses use the
        /// record's colors, otherwise the default background. Errors are traced, not shown, because
        /// this runs for every painted cell.
        /// </summary>
        private void dgvHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    // The empty else statements below keep each following else-if tied to this
                    // column chain rather than to the inner null checks.
                    if (e.ColumnIndex == ColumnIsInbound.Index || e.ColumnIndex == ColumnIsInternal.Index)
                        e.Value = AdvConvert.ToBoolean(e.Value) ? "Yes" : "No";
                    else if (e.ColumnIndex == ColumnIsServerMode.Index)
                        e.Value = AdvConvert.ToBoolean(e.Value) ? "Server" : "Client";
                    else if (e.ColumnIndex == ColumnLogStatusType.Index)
                        if (e.Value != null && e.Value != DBNull.Value)
                            e.CellStyle.BackColor = ((LogStatusType)e.Value == LogStatusType.Failure) ? Color.Red : dgvHistory.DefaultCellStyle.BackColor;
                        else
                            ;
                    else if (e.ColumnIndex == ColumnDuration.Index)
                        if (e.Value != null && e.Value != DBNull.Value)
                            e.Value = string.Format("{0:00}:{1:00}:{2:00}", Math.Floor(((TimeSpan)e.Value).TotalHours), ((TimeSpan)e.Value).Minutes, ((TimeSpan)e.Value).Seconds);
                        else
                            ;
                    else if (e.ColumnIndex == ColumnCallStartStatus.Index)
                        e.CellStyle.BackColor = ((CallHistory)dgvHistory.Rows[e.RowIndex].DataBoundItem).CallStartStatusColor ?? dgvHistory.DefaultCellStyle.BackColor;
                    else if (e.ColumnIndex == ColumnCallEndStatus.Index)
                        e.CellStyle.BackColor = ((CallHistory)dgvHistory.Rows[e.RowIndex].DataBoundItem).CallEndStatusColor ?? dgvHistory.DefaultCellStyle.BackColor;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }
    }
}
