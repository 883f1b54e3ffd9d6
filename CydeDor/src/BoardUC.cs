/*
 * A WinForms board control that wires its search controls and data-change subscriptions at
 * construction and mirrors progress, a refresh countdown and a status message into its status
 * strip. The constructor registers the instance in EIOBoardData before doing anything else. When
 * not in design mode and settings exist, it lays three search controls over the search panel,
 * attaches handlers to shared data-access and settings events, and builds the header menu of
 * custom columns. The Progress, RefreshCounterDown and StatusMessage setters store a value and,
 * only when it changes, call a matching On...Changed method that updates the strip items.
 * BuildContactSysCcValues regroups flat custom-column values into a map that is sorted by contact
 * key and searched by binary search.
 */
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using CydeDor.Properties;
using CydeDor.UserControls;
using GlobalLibrary;
using HelperLibrary;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        /// <summary>
        /// Win32 message that turns a window's redrawing on or off when sent through the
        /// SendMessage import declared further down.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        #region Fields
        private DrawingModes drawingMode;
        private UserInfo[] localData;
        private List<string> guestsHeaderColumns;
        private List<string> workListHeaderColumns;
        private int lastSelectView;
        private int lastSplitX;
        private int lastSplitY;
        public HelperLibrary.ArrayList<int> SyncContacts;
        private ReceptionistCommentForm recForm;
        private bool enforceLoadGridOnline;
        private bool reRunRefreshGrid;
        private bool isSplitterMovedBusy;
        private bool reRunBWLoadCustomers;
        private bool reRunBWLoadGuests;
        private bool reRunBWLoadWorkLists;
        private bool isDBCacheRefreshed;
        public UserInfo selectedUser;
        private int selectedRowIndex;
        private int selectedColumnIndex;
        private SyncContactForm syncContactForm;
        private DataSet dsGuests;
        private DataSet dsGuestQuestions;
        private DataSet dsGuestQuestionAnswers;
        private UserInfo[] customers;
        private DataSet dsWorkLists;
        private const int cmsDelay = 10;
        private List<BDLocation> filteredLocations;
        private List<BDGroup> filteredGroups;

        private EBColors ebColors = new EBColors();
        private EBFonts ebFonts = new EBFonts();
        /// <summary>
        /// Created with the control; the constructor adds each of them to splitContainer.Panel1 at
        /// the search panel's position and leaves them hidden.
        /// </summary>
        public GuestSearchUC guestSearchUC = new GuestSearchUC();
        public CustomerSearchUC customerSearchUC = new CustomerSearchUC();
        public WorkListSearchUC workListSearchUC = new WorkListSearchUC();
        /// <summary>
        /// Map from a contact key to that contact's custom column values, filled by
        /// BuildContactSysCcValues. Lookups use BinarySearch and inserts use BinaryAdd, so entries
        /// must stay ordered by key.
        /// </summary>
        private MapArrayList<int, List<BDContactColumnValues>> contactSysCcValues = new MapArrayList<int, List<BDContactColumnValues>>();
        private List<BDCustomColumns> customColumns = new List<BDCustomColumns>();
        private List<BDColumnCategories> columnCategories = new List<BDColumnCategories>();
        private List<BDCustomColumnOptions> customColumnOptions = new List<BDCustomColumnOptions>();
        private int lastSelectedOrganizationSys = -1;
        private int lastSelectedGroup = -1;
        private int lastSelectedRow = -1;
        private int lastSelectedCol = -1;
        private int lastSelectedLocation = -1;
        private List<BDQuestionProfile> questionProfiles = new List<BDQuestionProfile>();
        private bool setBuffering = true;
        private Dictionary<int, string> userImageNames = new Dictionary<int, string>();
        private object userImageNamesLock = new object();
        private int selectedGroupForPresence = -1;
        private int selectedLocationForPresence = -1;
        private bool isSyncChecked = true;
        #endregion Fields

        #region Controls
        private IContainer components;
        public MarqueeUC marqueeUC;
        private Label label9;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private Label label10;
        private Label label11;
        private TextBox textBox1;
        private Label label12;
        private ComboBox comboBox4;
        private EBFlatTabControl tcView;
        private TabPage tabPageStandard;
        private TabPage tabPageMini;
        private EBFlatTabControl tcBoard;
        private TabPage tabPageAll;
        private AdvDataGridView dgvUserStatuses;
        private StatusStrip statusStrip1;
        public ToolStripStatusLabel tsStatus;
        private ContextMenuStrip cmsGridHeader;
        private ToolStripMenuItem syncToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem cancelHeaderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cancelRowToolStripMenuItem;
        public ToolStripStatusLabel tsCounterDown;
        private ToolStripProgressBar tsProgressBar;
        private ToolStripMenuItem receptionistCommentToolStripMenuItem;
        private ToolStripMenuItem InStatusToolStripMenuItem1;
        private ToolStripMenuItem OutStatusToolStripMenuItem1;
        private ToolStripMenuItem UnavailableStatusToolStripMenuItem1;
        private ToolStripMenuItem OtherStatusToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem addMyFriendToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        public ToolStripStatusLabel tsUserName;
        private ContextMenuStrip cmsRow;
        private ToolStripMenuItem sendTextMessageToolStripMenuItem;
        private TabPage tabPageMyFriends;
        private ToolStripMenuItem addToNotificationsWatchToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemAddToNotificationOneTIme;
        private ToolStripMenuItem toolStripMenuItemContactDetails;
        private ToolStripMenuItem toolStripMenuItemSendNote;
        private SplitContainer splitContainerMarquee;
        private TabPage tabPageResources;
        public ResourcesAvailabilityUC resourceAvailabilityUC;
        private TabPage tabPageCustomers;
        private TabPage tabPageGuestLog;
        private AdvDataGridView dataGridViewGuests;
        private ContextMenuStrip cmsGuests;
        private ToolStripMenuItem assignIDToolStripMenuItem;
        private ToolStripMenuItem clearIDToolStripMenuItem;
        private System.Windows.Forms.Timer timerCounter;
        private System.Windows.Forms.Timer timerCounterFlash;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem printToolStripMenuItem1;
        private ToolStripMenuItem calendarToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem2;
        private BackgroundWorker bwRefreshGrid;
        private AdvDataGridView dataGridViewCustomers;
        private ToolStripSeparator markGuestOutStripSeparator;
        private ToolStripMenuItem markGuestOutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem viewStatusHistoryToolStripMenuItem;
        private ToolStripStatusLabel tsChat;
        private ToolStripMenuItem ChatToolStripMenuItem;
        private System.Windows.Forms.Timer timerDrawing;
        private DataGridViewTextBoxColumn ColumnCustomer;
        private DataGridViewTextBoxColumn ColumnContactName;
        private DataGridViewTextBoxColumn ColumnContactType;
        private DataGridViewTextBoxColumn ColumnExt;
        private DataGridViewTextBoxColumn ColumnStatus;
        private DataGridViewTextBoxColumn ColumnReturningDate;
        private DataGridViewTextBoxColumn ColumnReturningTime;
        private DataGridViewTextBoxColumn ColumnComment;
        private ToolStripMenuItem contactDetailsToolStripMenuItem;
        private BackgroundWorker bwLoadCustomers;
        private BackgroundWorker bwLoadGuests;
        private ToolStripMenuItem goToMeetingToolStripMenuItem;
        private ToolStripMenuItem administerUserToolStripMenuItem;
        private ToolStripMenuItem moveToGroupToolStripMenuItem;
        private ToolStripMenuItem setGroupstoolStripMenuItem;
        private ToolStripMenuItem groupMembershipToolStripMenuItem;
        private ToolStripMenuItem dialToolStripMenuItem;
        private ToolStripMenuItem extToolStripMenuItem;
        private ToolStripMenuItem phoneToolStripMenuItem;
        private ToolStripMenuItem homeToolStripMenuItem;
        private ToolStripMenuItem pagerToolStripMenuItem;
        private ToolStripMenuItem cellToolStripMenuItem;
        private ContextMenuStrip cmsGuestsHeader;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem locationToolStripMenuItem;
        private ToolStripMenuItem setLocationToolStripMenuItem;
        private ToolStripMenuItem locationHistoryToolStripMenuItem;
        private ToolStripMenuItem changeGuestStatusToolStripMenuItem;
        private ToolStripMenuItem redoGuestSignInToolStripMenuItem;
        private ToolStripMenuItem callHistoryToolStripMenuItem;
        private ToolStripMenuItem gpsHistoryToolStripMenuItem;
        private System.Windows.Forms.Timer timerWaitTimeCounter;
        private System.Windows.Forms.Timer timerAgeCounter;
        private TabPage tabPageWorkLists;
        private AdvDataGridView datagridViewWorkLists;
        private BackgroundWorker bwLoadWorkLists;
        private ContextMenuStrip cmsWorkListHeader;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItem4;
        private ContextMenuStrip cmsWorkItems;
        private ToolStripMenuItem toolStripMenuItemEditWorkItem;
        private ToolStripMenuItem toolStripMenuItemDeleteWorkItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem PageToolStripMenuItem;
        private ToolStripMenuItem buzzPagerToolStripMenuItem;
        private ToolStripMenuItem sendPageMsgToolStripItem;
        private ToolStripMenuItem presentStatusToolStripMenuItem;
        private ToolStripMenuItem presentToolStripMenuItem;
        private ToolStripMenuItem notPresentToolStripMenuItem;
        private ToolStripMenuItem unknownToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemViewUserStatusHistory;
        private ToolStripMenuItem dischargePatientOrSignOutVisitorToolStripMenuItem;
        private ToolStripMenuItem assignTagToolStripMenuItem;
        private ToolStripSeparator toolStripSepPrintBadge;
        private ToolStripMenuItem toolStripMenuItemDesignBadge;
        private ToolStripMenuItem toolStripMenuItemPrintBadge;
        private ToolStripSeparator toolStripSeparatorPrintBadgeGuest;
        private ToolStripMenuItem toolStripMenuItemPrintBadgeGuest;
        public SplitContainer splitContainer;
        private Panel pnlHeader;
        private Label lblPanelHeader;
        public Panel pnlSearch;
        public Panel pnlFooter;
        public Button btnClose;
        public AdvComboBox cbUserType;
        private Label lblUserType;
        public AdvComboBox cbFilter;
        private Label lblFilter;
        private CheckBox checkBoxWithinSelectedGroup;
        public AdvComboBox cbStatusType;
        private Label label5;
        public AdvComboBox cbLocation;
        public AdvComboBox cbOrganization;
        public AdvComboBox cbStatus;
        public TextBox tbExt;
        public TextBox tbName;
        private Label labelOrganization;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label4;
        #endregion Controls

        /// <summary>
        /// Imports user32 SendMessage with a bool wParam, matching WM_SETREDRAW, where true
        /// re-enables redrawing and false suspends it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(System.IntPtr hWnd, int wMsg, bool wParam, int lParam);
        #region SuspendRefreshGrid
        protected bool SuspendRefreshGrid
        {
            get;
            set;
        }
        #endregion SuspendRefreshGrid
        #region BoardLoading
        public event EventHandler BoardLoading;
        #endregion BoardLoading

        #region Constructor
        /// <summary>
        /// Registers this instance as EIOBoardData.BoardUC and then builds the designer controls.
        /// In design mode, or when EIOBoardData.DASettings is null, it returns at that point, so no
        /// search controls are added and no data or settings events are subscribed. An exception
        /// from any later step is shown in a message box instead of propagating. Construction
        /// therefore completes, but any steps after the failing one are skipped.
        /// </summary>
        public BoardUC()
        {
            try
            {
                EIOBoardData.BoardUC = this;
                this.InitializeComponent();
                if (this.DesignMode || EIOBoardData.DASettings == null)
                {
                    return;
                }
                // The splitter can then move until the second panel collapses to zero and the
                // first shrinks to one pixel.
                this.splitContainer.Panel1MinSize = 1;
                this.splitContainer.Panel2MinSize = 0;
                // Both status history menu items share one image instance.
                this.toolStripMenuItemViewUserStatusHistory.Image = this.viewStatusHistoryToolStripMenuItem.Image = ResourcesEx.CalendarClock16;
                this.dgvUserStatuses.Error += this.dgvUserStatuses_Error;

                // Each search control is placed at pnlSearch's location and anchor and given
                // pnlHeader's width. It is brought in front of the search panel and hidden, so
                // making one visible covers that panel in the same spot.
                this.splitContainer.Panel1.Controls.Add(this.guestSearchUC);
                this.guestSearchUC.Location = this.pnlSearch.Location;
                this.guestSearchUC.BringToFront();
                this.guestSearchUC.Visible = false;
                this.guestSearchUC.Width = this.pnlHeader.Width;
                this.guestSearchUC.Anchor = this.pnlSearch.Anchor;
                this.guestSearchUC.SearchChanged += this.guestSearchUC_SearchChanged;

                this.splitContainer.Panel1.Controls.Add(this.workListSearchUC);
                this.workListSearchUC.Location = this.pnlSearch.Location;
                this.workListSearchUC.BringToFront();
                this.workListSearchUC.Visible = false;
                this.workListSearchUC.Width = this.pnlHeader.Width;
                this.workListSearchUC.Anchor = this.pnlSearch.Anchor;
                // The handler below reruns RefreshGrid(true) whenever the work list search
                // criteria change.
                this.workListSearchUC.SearchChanged += this.workListSearchUC_SearchChanged;

                this.splitContainer.Panel1.Controls.Add(this.customerSearchUC);
                this.customerSearchUC.Location = this.pnlSearch.Location;
                this.customerSearchUC.BringToFront();
                this.customerSearchUC.Visible = false;
                this.customerSearchUC.Width = this.pnlHeader.Width;
                this.customerSearchUC.Anchor = this.pnlSearch.Anchor;
                this.customerSearchUC.SearchChanged += this.customerSearchUC_SearchChanged;

                // These publishers are static or shared CurrentObject instances, so they hold
                // references to this control for as long as the handlers stay attached. Several
                // lookup tables share BasicData_DataChanged, while the remaining tables get
                // dedicated handlers.
                BDBoard.DBCacheRefreshed += this.BDBoard_DBCacheRefreshed;
                DACompanySettings.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DAWorkItemStatus.CurrentObject.DataChanged += this.WorkItemStatus_DataChanged;
                DALocation.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DAGroup.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DAStatus.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DAStatusType.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DAOrganizationFilter.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DAOrganizationFilterDetail.CurrentObject.DataChanged += this.BasicData_DataChanged;
                DACurrentStatus.CurrentObject.DataChanged += this.DACurrentStatus_DataChanged;
                DAOrganization.CurrentObject.DataChanged += this.DAOrganization_DataChanged;
                DACustomColumns.CurrentObject.DataChanged += this.DACustomColumns_DataChanged;
                DACustomColumnOptions.CurrentObject.DataChanged += this.DACustomColumnOptions_DataChanged;
                DAContactColumnValues.CurrentObject.DataChanged += this.DAContactColumnValues_DataChanged;

                // Saving user settings and changing company user settings both route to the same
                // UserSettingsChanged handler.
                SettingsManager.DACompanyUserSettingsChanged += this.UserSettingsChanged;
                SettingsManager.UserSettingsSaved += this.UserSettingsChanged;
                SettingsManager.UserSettingValueChanged += this.SettingsManager_UserSettingValueChanged;
                this.Disposed += this.BoardUC_Disposed;
                // Attaches BoardUC_KeyUp across this control's child controls, so keys can be
                // handled whichever child has focus.
                EIOBoardData.SubscribeEvent(this.Controls, new KeyEventHandler(this.BoardUC_KeyUp), true);
                // At this point customColumns still holds only its initial empty list.
                this.BuildColumnsRightClickMenu();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion Constructor

        #region BuildContactSysCcValues
        /// <summary>
        /// Empties every existing key's list instead of removing the key, so keys from earlier
        /// builds remain with empty lists, and a null input leaves all lists empty. Each value is
        /// then appended to its ContactSys entry. When BinarySearch returns a negative result,
        /// BinaryAdd creates the entry, and the code uses BinaryAdd's return value as the entry's
        /// index. Example: values for contacts 7, 3 and 7 give entry 3 with one item and entry 7
        /// with two items, kept in input order.
        /// </summary>
        private void BuildContactSysCcValues(List<BDContactColumnValues> allCcValues)
        {
            foreach (MapItem<int, List<BDContactColumnValues>> item in this.contactSysCcValues)
            {
                item.Value.Clear();
            }
            if (allCcValues is null)
            {
                return;
            }
            foreach (BDContactColumnValues x in allCcValues)
            {
                int i = this.contactSysCcValues.BinarySearch(x.ContactSys);
                if (i < 0)
                {
                    i = this.contactSysCcValues.BinaryAdd(x.ContactSys, new List<BDContactColumnValues>());
                }
                ((HelperLibrary.ArrayList<MapItem<int, List<BDContactColumnValues>>>)this.contactSysCcValues)[i].Value.Add(x);
            }
        }
        #endregion BuildContactSysCcValues

        #region BuildColumnsRightClickMenu
        /// <summary>
        /// Rebuilds the custom column items in the grid header menu so repeated calls do not
        /// duplicate them. Earlier items are recognised by a BDCustomColumns Tag, removed and
        /// disposed. New items are created from customColumns filtered by the current filter
        /// selection in contacts mode, sorted by name, and kept only when
        /// IsVisibleInSettingsForm(false) allows. Each new item carries its column in Tag and
        /// routes clicks to AnyToolStripMenuItem_Click.
        /// </summary>
        private void BuildColumnsRightClickMenu()
        {
            this.cmsGridHeader.SuspendLayout();
            try
            {
                // Walks backwards so that RemoveAt does not shift the next unvisited item into the
                // current index and skip it.
                for (int i = this.cmsGridHeader.Items.Count - 1; i >= 0; i--)
                {
                    if (this.cmsGridHeader.Items[i].Tag is BDCustomColumns)
                    {
                        ToolStripItem item = this.cmsGridHeader.Items[i];
                        this.cmsGridHeader.Items.RemoveAt(i);
                        item.Dispose();
                    }
                }
                // Stays null when no filter is selected; otherwise the selected item's tag is
                // converted to an int key.
                int? filterSys = null;
                if (this.cbFilter.SelectedItemTag != null)
                {
                    filterSys = Convert.ToInt32(this.cbFilter.SelectedItemTag);
                }
                foreach (BDCustomColumns column in DACustomColumns.FilterList(this.customColumns, filterSys, UserTypeBitLegendModes.Contacts).OrderBy(x => x.ColumnName).ToList())
                {
                    if (column.IsVisibleInSettingsForm(false))
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem(column.ColumnName);
                        menuItem.Tag = column;
                        menuItem.Click += this.AnyToolStripMenuItem_Click;
                        // Inserts just before the last two items, so those two stay at the bottom
                        // and each new column lands after the previous one, keeping alphabetical
                        // order. Example: with five fixed items, the first column goes to index 3
                        // and the second to index 4. With fewer than two items in the menu the
                        // index is negative and Insert throws.
                        this.cmsGridHeader.Items.Insert(this.cmsGridHeader.Items.Count - 2, menuItem);
                    }
                }
            }
            finally
            {
                // Runs even when a step throws, so layout is never left suspended.
                this.cmsGridHeader.ResumeLayout();
            }
        }
        #endregion BuildColumnsRightClickMenu

        #region Progress
        /// <summary>
        /// Backing field for Progress
        /// </summary>
        private double progress;

        /// <summary>
        /// Clamps the value to the range 0 to 1 and notifies only on a real change. Below 0 becomes
        /// 0 and anything at or above 1 becomes 1; in between, value - (int)value is the value
        /// itself because the cast truncates to 0. Examples: -0.3 gives 0, 0.42 gives 0.42 and 1.7
        /// gives 1.
        /// </summary>
        public double Progress
        {
            get
            {
                return this.progress;
            }
            set
            {
                double newVal = value < 0 ? 0 : value >= 1 ? 1 : value - (int)value;
                if (newVal != this.progress)
                {
                    this.progress = newVal;
                    this.OnProgressChanged();
                }
            }
        }
        #endregion Progress

        #region RefreshCounterDown
        /// <summary>
        /// Backing field for RefreshCounterDown
        /// </summary>
        private int refreshCounterDown;

        /// <summary>
        /// Calls OnRefreshCounterDownChanged only when the number differs. That method writes 0
        /// back here when it sees a negative value, which triggers one nested update with 0.
        /// </summary>
        public int RefreshCounterDown
        {
            get
            {
                return this.refreshCounterDown;
            }
            set
            {
                if (this.refreshCounterDown != value)
                {
                    this.refreshCounterDown = value;
                    this.OnRefreshCounterDownChanged();
                }
            }
        }
        #endregion RefreshCounterDown

        #region StatusMessage
        /// <summary>
        /// Backing field for StatusMessage
        /// </summary>
        private object statusMessage;

        /// <summary>
        /// The comparison is by reference because the field is typed object. An equal string held
        /// in a separate instance still counts as a change and refreshes the status label.
        /// </summary>
        public object StatusMessage
        {
            get
            {
                return this.statusMessage;
            }
            set
            {
                if (this.statusMessage != value)
                {
                    this.statusMessage = value;
                    this.OnStatusMessageChanged();
                }
            }
        }
        #endregion StatusMessage
        #region IsAdmin
        /// <summary>
        /// Returns false when no DABoard exists; otherwise the result of the System security object
        /// check.
        /// </summary>
        protected static bool IsAdmin
        {
            get
            {
                if (EIOBoardData.DABoard != null)
                {
                    return EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.System);
                }
                return false;
            }
        }
        #endregion IsAdmin

        #region Event Handlers

        #region BDBoard_DBCacheRefreshed
        /// <summary>
        /// Ignored when the control has no handle, is disposed, or the session is logged out or not
        /// started. Calls from another thread re-enter this method on the UI thread through
        /// BeginInvoke, where the same guard is checked again before the flag is set. Exceptions
        /// are written to trace output instead of being shown.
        /// </summary>
        private void BDBoard_DBCacheRefreshed(object sender, DBCacheRefreshedEventArgs e)
        {
            try
            {
                if (!this.IsHandleCreated || this.IsDisposed || EIOBoardData.SessionStatus == ApplicationSessionStatus.LoggedOut || EIOBoardData.SessionStatus == ApplicationSessionStatus.None)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => this.BDBoard_DBCacheRefreshed(sender, e)));
                    return;
                }
                // This handler only sets the flag; it does not refresh anything itself.
                this.isDBCacheRefreshed = true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }
        #endregion BDBoard_DBCacheRefreshed

        #region workListSearchUC_SearchChanged
        /// <summary>
        /// Any change to the work list search criteria triggers a RefreshGrid(true) call; errors
        /// are shown in a message box.
        /// </summary>
        private void workListSearchUC_SearchChanged(object sender, EventArgs e)
        {
            try
            {
                this.RefreshGrid(true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion workListSearchUC_SearchChanged

        #region OnRefreshCounterDownChanged
        /// <summary>
        /// Turns the countdown into status strip text and an icon. A busy refresh worker or a count
        /// of 0 shows "Refreshing..." with the loading image; otherwise the text reads, for
        /// example, "Refreshing in 1 second" for 1 and "Refreshing in 5 seconds" for 5, with the
        /// clock image.
        /// </summary>
        private void OnRefreshCounterDownChanged()
        {
            try
            {
                // Setting the property here re-enters this method once with 0. The outer call then
                // continues with the corrected value.
                if (this.RefreshCounterDown < 0)
                {
                    this.RefreshCounterDown = 0;
                }
                string newStatus;
                if (this.bwRefreshGrid.IsBusy || this.RefreshCounterDown == 0)
                {
                    newStatus = "Refreshing...";
                    // The image and the text are each assigned only when they differ from the
                    // current value, so repeated ticks with the same state leave the label
                    // untouched.
                    if (tsCounterDown.Image != ResourcesEx.loading)
                    {
                        this.tsCounterDown.Image = ResourcesEx.loading;
                    }
                }
                else
                {
                    newStatus = string.Format("Refreshing in {0} second{1}", this.RefreshCounterDown, (this.RefreshCounterDown > 1 ? "s" : string.Empty));

                    if (this.tsCounterDown.Image != ResourcesEx.Clock16)
                    {
                        this.tsCounterDown.Image = ResourcesEx.Clock16;
                    }
                }
                if (this.tsCounterDown.Text != newStatus)
                {
                    this.tsCounterDown.Text = newStatus;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }
        #endregion OnRefreshCounterDownChanged

        #region OnStatusMessageChanged
        /// <summary>
        /// Renders StatusMessage in the status label. An Exception shows its Message and keeps the
        /// exception object in Tag. A string shows as is with Tag cleared. null or any other type
        /// clears both the text and Tag, so such an object's ToString value is never displayed.
        /// </summary>
        private void OnStatusMessageChanged()
        {
            try
            {
                if (this.StatusMessage != null)
                {
                    if ((this.StatusMessage as Exception) != null)
                    {
                        this.tsStatus.Text = ((Exception)this.StatusMessage).Message;
                        this.tsStatus.Tag = this.StatusMessage;
                    }
                    else if ((this.StatusMessage as string) != null)
                    {
                        this.tsStatus.Text = System.Convert.ToString(this.StatusMessage);
                        this.tsStatus.Tag = null;
                    }
                    else
                    {
                        this.tsStatus.Text = string.Empty;
                        this.tsStatus.Tag = null;
                    }
                }
                else
                {
                    this.tsStatus.Text = string.Empty;
                    this.tsStatus.Tag = null;
                }
                // The tooltip always mirrors the text, so a long message cut off in the strip can
                // still be read in full.
                this.tsStatus.ToolTipText = this.tsStatus.Text;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }
        #endregion OnStatusMessageChanged

        #region OnProgressChanged
        /// <summary>
        /// The bar is shown only while progress is strictly between 0 and 1, so both 0 and
        /// completion at 1 hide it. The value is scaled to the bar's Maximum; with Maximum 100,
        /// progress 0.42 gives 42.
        /// </summary>
        private void OnProgressChanged()
        {
            try
            {
                if (this.progress > 0 && this.progress < 1)
                {
                    if (!this.tsProgressBar.Visible)
                    {
                        this.tsProgressBar.Visible = true;
                    }
                    // Progress stays below 1 on this branch, so the scaled value never exceeds
                    // Maximum.
                    this.tsProgressBar.Value = (int)(this.progress * this.tsProgressBar.Maximum);
                }
                else
                {
                    this.tsProgressBar.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }
        #endregion OnProgressChanged
        #endregion Event Handlers
    }

}
