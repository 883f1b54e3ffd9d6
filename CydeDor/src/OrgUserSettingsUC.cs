/*
 * Shows organization, user or personal settings in a grid and picks an editor for each setting,
 * first by its setting type and then by its value type. Editors tied to an enum take their items
 * from that enum's names and values. The status, location, group, filter and calendar editors are
 * filled from the business-data lists held in fields, and only after that is every editor in the
 * grid's repository collection wired to the change handlers. A single flag tracks unsaved edits:
 * its setter calls HandleControls and raises SettingValueChanged, and IsEditing reports the same
 * flag. The organization key is resolved lazily from the logged-in user, and assigning a positive
 * key loads the settings profiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GlobalDALRETRO;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using CydeDor.UserControls.Administration;
using System.ServiceModel;
using GlobalLibrary;
using EioboardAppUtilityService;
using System.ServiceModel.Channels;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Represent the user's settings view
    /// </summary>
    public partial class OrgUserSettingsUC : UserControl, IAdministrationTab
    {
        protected System.ComponentModel.BackgroundWorker bwLoader;



        protected DevExpress.XtraGrid.GridControl gridControlSettings;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridViewSettings;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnSettingType;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnOrganizationUserSettingValue;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnLocked;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnMySettings;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnEIOBoardDefaults;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnGroup1;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnGroup2;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditChatSound;
        protected DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxButtonFormatTypes;
        protected DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatus;
        protected DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroupCalendarSyncInterface;
        protected DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
        protected DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar repositoryItemRangeTrackBar1;
        protected DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditFontStyle;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroupNoteTypes;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroupExitButtonMode;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroupMiniViewBackgroundColorOptions;














        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFormWindowState;





        private System.Windows.Forms.ImageList imageListStatus;

        /// <summary>
        /// Status picker that FillDefaultRepositoryItems fills with the "[Previous Status]" and
        /// "[Current Status]" entries placed ahead of the real statuses.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatusWithPrevAndCurrent;

        /// <summary>
        /// Status picker that FillDefaultRepositoryItems fills with only the "[Previous Status]"
        /// entry placed ahead of the real statuses.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatusWithPrev;

        private System.Windows.Forms.ImageList imageListStatusWithPrevAndCurrent;

        private System.Windows.Forms.ImageList imageListStatusWithPrev;
        private System.Windows.Forms.ImageList imageListStatusWithAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUseOrganizationSettingValue;

        private System.Windows.Forms.OpenFileDialog openFileDialogSoundBrowser;

        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;

        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlPopupNotifications;

        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxLocations;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditStandardViewColumns;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxDefaultViews;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditToolbarButtons;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxBoardDockPositions;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatusWithAll;


        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxLocationsWithAllAndMyLocation;

        /// <summary>
        /// Fallback image list that the enum overload for image combo boxes assigns when an editor
        /// has no SmallImages of its own, so its items, all added with image index -1, still have
        /// an image list attached.
        /// </summary>
        private System.Windows.Forms.ImageList imgListEmpty;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxGroupsWithAllAndMyFriends;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatusTypesWithAll;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxDefaultViews;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxScheduleViewTypes;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxLeftClickMouseFuntion;

        private System.Windows.Forms.Button buttonSave;

        private System.Windows.Forms.Button buttonCancel;




        private DevExpress.Utils.ToolTipController toolTipControllerCustom;
        /// <summary>
        /// Text editor used only for the MY_EIOBOARD_PASSWORD setting; the constructor sets its
        /// masking character.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPassword;


        private System.ComponentModel.IContainer components = null;

        private System.Data.DataTable dtQuestions;











        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEditPopupNotifications;
        private Notifications.NotificationManagementUC notificationManagementUC;
        private Button buttonApplyAllMySettings;
        private Button buttonApplyAllEBSettings;
        private TextBox textBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditToolbarShowHideButtons;
        private Panel panel1;

        /// <summary>
        /// Setting groups kept for the view; the shown code only initializes this list.
        /// </summary>
        private HelperLibrary.ArrayList<CydeDor.SettingGroupItem> settingsGroups = new HelperLibrary.ArrayList<CydeDor.SettingGroupItem>();
        /// <summary>
        /// Starts at -1 as the "not resolved yet" marker; the OrganizationSys getter replaces any
        /// negative value with the logged-in user's organization.
        /// </summary>
        private int organizationSys = -1;
        /// <summary>
        /// Source for the four status pickers filled in FillDefaultRepositoryItems. It starts
        /// empty, so if the fill runs before the list is loaded, those pickers hold only their
        /// special entries.
        /// </summary>
        private List<BDStatus> bdStatusList = new List<BDStatus>();
        /// <summary>
        /// Source for the location picker that also offers "&lt;My Location&gt;", read when
        /// FillDefaultRepositoryItems runs.
        /// </summary>
        private List<BDLocation> bdLocationList = new List<BDLocation>();
        /// <summary>
        /// Source for the filter picker, which FillDefaultRepositoryItems builds with a leading
        /// "&lt;None&gt;" entry.
        /// </summary>
        private List<BDOrganizationFilter> bdFilterList = new List<BDOrganizationFilter>();
        /// <summary>
        /// Source for the groups picker used by both the GroupWithAllAndMyFriends_ID and
        /// NotifyAlsoGroups value types.
        /// </summary>
        private List<BDGroup> bdGroupList = new List<BDGroup>();
        private List<BDCustomColumns> bdCustomColumns = new List<BDCustomColumns>();
        private List<BDColumnCategories> bdColumnCategories = new List<BDColumnCategories>();
        /// <summary>
        /// Source for the calendar picker chosen for Calendar_ID settings.
        /// </summary>
        private List<BDCalendarHeaders> bdCalendarHeaders = new List<BDCalendarHeaders>();

        /// <summary>
        /// Backing field for Mode; nothing in the shown code reacts when it changes, so it must be
        /// set before the view loads its settings.
        /// </summary>
        private OrgUserSettingsMode mode;
        /// <summary>
        /// Backing field for Settings; the constructor creates it and subscribes to its insert and
        /// remove notifications.
        /// </summary>
        private HelperLibrary.ArrayList<RepositorySettingItem> settings;
        private RepositorySettingItem selectedItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxGuestPopupNotificationMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemComboBoxGuestPopupNotificationMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxFilters;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxCalendars;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxTAPIProviders;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxUserTypes;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditGuestViewColumns;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditResourceViewColumns;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditWorkListViewColumns;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditStatusAlertSound;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditNoteAlertSound;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditGuestAlertSound;
        private Button btnAddProfile;
        private Button btnEditProfile;
        private Button btnDeleteProfile;
        private ComboBox cbProfileToEdit;
        private Label label1;
        private Button btnAssignProfile;

        /// <summary>
        /// Gets a value that determines whether the user control has pending actions or not
        /// </summary>
        /// <value>Returns true if there are any status change pending</value>
        public bool IsEditing
        {
            // Pending work here means unsaved setting changes only, so this returns exactly the
            // IsSettingValueChanged flag.
            get { return IsSettingValueChanged; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the cursor that is displayed when the mouse pointer is over an administration tab is in the wait cursor shape.
        /// </summary>
        /// <value>true if the cursor is the wait cursor; otherwise, false.</value>
        public bool UseWaitCursor
        {
            get
            {
                // The getter returns the control's own state and does not read the parent form.
                return base.UseWaitCursor;
            }
            set
            {
                base.UseWaitCursor = value;
                // The type test is false for a null parent, so the separate null check is
                // redundant. When the control is not hosted in an AdministrationForm, only the
                // control's own cursor changes.
                if (this.ParentForm != null && this.ParentForm is AdministrationForm)
                {
                    ((AdministrationForm)this.ParentForm).UseWaitCursor = value;
                }
            }
        }
        /// <summary>
        /// Represent a value that determines that administration tab is doing some change or action
        /// </summary>
        public event EventHandler SettingValueChanged;
        /// <summary>
        /// Gets or sets a value that determines whether is setting's value changed or not
        /// </summary>
        /// <value>Returns or sets true if the value has been changed and not saved</value>
        public bool IsSettingValueChanged
        {
            get { return isSettingValueChanged; }
            set
            {
                // The getter reads the same backing field, so setting the value it already holds
                // does nothing. Without this guard, HandleControls and every subscriber would run
                // again on each repeated assignment.
                if (IsSettingValueChanged != value)
                {
                    isSettingValueChanged = value;
                    // Runs after the field is updated, so HandleControls sees the new value;
                    // subscribers are notified only after that.
                    HandleControls();
                    // The delegate is null when nobody has subscribed, so it is only invoked when
                    // at least one handler is attached.
                    if (SettingValueChanged != null) SettingValueChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Defaults to false, so a freshly built control reports no pending edits.
        /// </summary>
        bool isSettingValueChanged;
        /// <summary>
        /// Gets the collection values
        /// </summary>
        /// <value>an List of the data source</value>
        public HelperLibrary.ArrayList<RepositorySettingItem> Settings
        {
            get { return settings; }
            // The constructor subscribes to ItemInserted and ItemRemoved on the list it assigns
            // here. A different list assigned later through this setter does not get those
            // subscriptions unless they are added again.
            protected set { settings = value; }
        }
        /// <summary>
        /// Gets or sets the OrganizationSys to use on view
        /// </summary>
        /// <value>The current org sys</value>
        public int OrganizationSys
        {
            get
            {
                // Resolves the key only while the field is still negative and a logged-in board
                // session exists. If it is read before login, it returns -1 and stays unresolved;
                // a later read after login picks up CurrentUser.OrganizationSys and caches it.
                if (organizationSys < 0 && EIOBoardData.DABoard != null && EIOBoardData.IsLoggedIn())
                {
                    organizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                }
                return organizationSys;
            }
            set
            {
                // The comparison goes through the getter, so it may resolve the key first. For
                // example, with the field at -1 and a logged-in user in organization 5, assigning
                // 5 resolves to 5, finds no change and skips the profile reload.
                if (OrganizationSys != value)
                {
                    organizationSys = value;
                    // Zero or negative values are stored but load no profiles. A negative value
                    // also lets the getter fall back to the logged-in user's organization on its
                    // next read.
                    if (value > 0)
                    {
                        LoadOrgUserSettingsProfiles();
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets a value that determines whether the view has to load as an array of organization/user settings or an array of my settings
        /// </summary>
        /// <value>An enum with the options to decide</value>
        public OrgUserSettingsMode Mode
        {
            get { return mode; }
            // A plain field setter: changing the mode reloads nothing by itself.
            set { mode = value; }
        }
        /// <summary>
        /// Gets or sets the OrgUserSettingsProfileSys to use on view
        /// </summary>
        /// <value>The current settings profile sys</value>
        public int? OrgUserSettingsProfileSys { get; set; }
        /// <summary>
        /// Initializes a new instance of the OrgUserSettingsUC class
        /// </summary>
        public OrgUserSettingsUC()
        {
            // Must run first, because the designer code creates repositoryItemTextEditPassword and
            // the child controls that the lines below use.
            InitializeComponent();
            Settings = new HelperLibrary.ArrayList<RepositorySettingItem>();
            // Subscribed to the list instance created on the line above.
            Settings.ItemInserted += Settings_ItemInserted;
            Settings.ItemRemoved += Settings_ItemRemoved;
            // Passes the child control collection and the key-up handler to
            // EIOBoardData.SubscribeEvent, with true as its last argument.
            EIOBoardData.SubscribeEvent(Controls, OrgUserSettingsUC_KeyUp, true);
            // Uses the application-wide masking character so passwords look the same here as
            // elsewhere in the application.
            repositoryItemTextEditPassword.PasswordChar = EIOBoardData.SystemPasswordChar;
        }




        /// <summary>
        /// Every editor in the collection gets RepositoryItem_EditValueChanged, and editors not
        /// listed in focusEventSkipColl also get ReFocusCurrentControl, attached first. Event
        /// subscriptions add up, so calling this twice on the same collection makes each handler
        /// run twice per change.
        /// </summary>
        private void RegisterEditValueChangedEvents(DevExpress.XtraEditors.Repository.RepositoryItemCollection coll, params DevExpress.XtraEditors.Repository.RepositoryItem[] focusEventSkipColl)
        {
            bool isFocusSkip;
            foreach (DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem in coll)
            {
                // Reset for each editor so that a match for one item does not carry over to the
                // next.
                isFocusSkip = false;
                foreach (DevExpress.XtraEditors.Repository.RepositoryItem itemSkip in focusEventSkipColl)
                {
                    // Matching is by reference: only the exact editor instances passed in are
                    // skipped, not other editors of the same kind.
                    if (itemSkip == repositoryItem)
                    {
                        isFocusSkip = true;
                        break;
                    }
                }
                if (!isFocusSkip)
                {
                    repositoryItem.EditValueChanged += ReFocusCurrentControl;
                }
                repositoryItem.EditValueChanged += RepositoryItem_EditValueChanged;
            }
        }

        /// <summary>
        /// Selects what repository item edit to use
        /// </summary>
        /// <param name="settingItem">the item</param>
        /// <returns>A repository item</returns>
        protected virtual DevExpress.XtraEditors.Repository.RepositoryItem SelectRepositoryItem(ISettingItem settingItem)
        {
            // The setting type is checked before the value type, so the password and sound
            // settings get their dedicated editors whatever their value type. For example, a
            // ChatSound setting gets the chat-sound button editor, while any other setting whose
            // value type is INT gets the shared spin editor.
            switch (settingItem.SettingType)
            {
                case SettingTypes.MY_EIOBOARD_PASSWORD:
                    {
                        return this.repositoryItemTextEditPassword;
                    }

                case SettingTypes.ChatSound:
                    {
                        return this.repositoryItemButtonEditChatSound;
                    }

                case SettingTypes.StatusAlertSound:
                    {

                        return this.repositoryItemButtonEditStatusAlertSound;
                    }

                case SettingTypes.NoteAlertSound:
                    {

                        return this.repositoryItemButtonEditNoteAlertSound;
                    }
                case SettingTypes.GuestAlertSound:
                    {

                        return this.repositoryItemButtonEditGuestAlertSound;
                    }

                // All other setting types fall through to a choice by value type, and any
                // unmatched value type ends at the plain text editor.
                default:
                    {
                        switch (settingItem.SettingValueType)
                        {

                            case SettingValueTypes.BOOL:
                                {
                                    return this.repositoryItemCheckEdit;
                                }

                            // All four numeric value types share one spin editor instance, so any
                            // property changed on it applies to every numeric setting.
                            case SettingValueTypes.INT:
                            case SettingValueTypes.BIGINT:
                            case SettingValueTypes.DOUBLE:
                            case SettingValueTypes.FontSize:
                                {
                                    return this.repositoryItemSpinEdit;
                                }

                            // The plain and _OBJ variants of the date type share one date editor;
                            // the time types below are paired the same way.
                            case SettingValueTypes.DateTimeYMD:
                            case SettingValueTypes.DateTimeYMD_OBJ:
                                {
                                    return this.repositoryItemDateEdit;
                                }

                            case SettingValueTypes.TimeHMins:
                            case SettingValueTypes.TimeHMins_OBJ:
                                {
                                    return repositoryItemTimeEdit;
                                }

                            case SettingValueTypes.FontFamily:
                                {
                                    return repositoryItemFontEdit1;
                                }

                            case SettingValueTypes.ColorRGB:
                                {
                                    return repositoryItemColorEdit;
                                }

                            // Both opacity value types open the same popup container editor.
                            case SettingValueTypes.OpacityContainer:
                            case SettingValueTypes.OpacityBoard:
                                {
                                    return repositoryItemPopupContainerEdit;
                                }

                            case SettingValueTypes.FormWindowState:
                                {
                                    return repositoryItemComboBoxFormWindowState;
                                }


                            case SettingValueTypes.GuestPopupNotificationMode:
                                {
                                    return repositoryItemImageComboBoxGuestPopupNotificationMode;
                                }

                            case SettingValueTypes.FontStyle:
                                {
                                    return repositoryItemCheckedComboBoxEditFontStyle;
                                }
                            case SettingValueTypes.BDStatus_ID:
                                {
                                    return repositoryItemImageComboBoxStatus;
                                }
                            case SettingValueTypes.LocationWithAllAndMyLocation_ID:
                                {
                                    return repositoryItemImageComboBoxLocationsWithAllAndMyLocation;
                                }
                            case SettingValueTypes.Calendar_ID:
                                {
                                    return repositoryItemImageComboBoxCalendars;
                                }

                            case SettingValueTypes.Filter_ID:
                                {
                                    return repositoryItemImageComboBoxFilters;
                                }

                            case SettingValueTypes.UserType_ID:
                                {
                                    return repositoryItemImageComboBoxUserTypes;
                                }

                            case SettingValueTypes.EditBoard_Columns:
                                {
                                    return repositoryItemCheckedComboBoxEditStandardViewColumns;
                                }
                            case SettingValueTypes.DefaultView_ID:
                                {
                                    return repositoryItemImageComboBoxDefaultViews;
                                }
                            case SettingValueTypes.LeftClickMouseFunction_ID:
                                {
                                    return repositoryItemImageComboBoxLeftClickMouseFuntion;
                                }
                            case SettingValueTypes.ToolbarButtons:
                                {
                                    return repositoryItemCheckedComboBoxEditToolbarButtons;
                                }

                            case SettingValueTypes.ToolbarShowHideButtons:
                                {
                                    return repositoryItemCheckedComboBoxEditToolbarShowHideButtons;
                                }


                            case SettingValueTypes.ButtonFormatType_ID:
                                {
                                    return repositoryItemComboBoxButtonFormatTypes;
                                }
                            case SettingValueTypes.CalendarSyncInterface_ID:
                                {
                                    return repositoryItemRadioGroupCalendarSyncInterface;
                                }
                            // Two value types map to the same groups picker, so both offer the
                            // same entries.
                            case SettingValueTypes.GroupWithAllAndMyFriends_ID:
                            case SettingValueTypes.NotifyAlsoGroups:
                                {
                                    return this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends;
                                }

                            case SettingValueTypes.BoardDockPosition_ID:
                                {
                                    return this.repositoryItemComboBoxBoardDockPositions;
                                }

                            case SettingValueTypes.StatusTypesWithAll_ID:
                                {
                                    return this.repositoryItemImageComboBoxStatusTypesWithAll;
                                }

                            case SettingValueTypes.StatusWithPrevAndCurrent_ID:
                                {
                                    return this.repositoryItemImageComboBoxStatusWithPrevAndCurrent;
                                }

                            case SettingValueTypes.StatusWithPrev_ID:
                                {
                                    return this.repositoryItemImageComboBoxStatusWithPrev;
                                }

                            case SettingValueTypes.ScheduleViewType_ID:
                                {
                                    return this.repositoryItemComboBoxScheduleViewTypes;
                                }

                            case SettingValueTypes.StatusWithAll_ID:
                                {
                                    return this.repositoryItemImageComboBoxStatusWithAll;
                                }

                            case SettingValueTypes.ExitButtonMode_ID:
                                {
                                    return this.repositoryItemRadioGroupExitButtonMode;
                                }
                            case SettingValueTypes.MiniViewBackgroundColorOptions_ID:
                                {
                                    return this.repositoryItemRadioGroupMiniViewBackgroundColorOptions;
                                }

                            case SettingValueTypes.NoteTypeOptions_ID:
                                {
                                    return this.repositoryItemRadioGroupNoteTypes;
                                }

                            case SettingValueTypes.PopupNotifications_ID:
                                {
                                    return this.repositoryItemPopupContainerEditPopupNotifications;
                                }

                            case SettingValueTypes.TAPIProvider_ID:
                                {
                                    return this.repositoryItemComboBoxTAPIProviders;
                                }

                            // These three column-set value types each get their own checked combo
                            // box, so their item lists stay separate.
                            case SettingValueTypes.EditGuest_Columns:
                                return this.repositoryItemCheckedComboBoxEditGuestViewColumns;
                            case SettingValueTypes.EditResource_Columns:
                                return this.repositoryItemCheckedComboBoxEditResourceViewColumns;

                            case SettingValueTypes.EditWorkList_Columns:
                                return this.repositoryItemCheckedComboBoxEditWorkListViewColumns;

                            // Fallback for value types without a dedicated editor; the setting is
                            // then edited as free text.
                            default:
                                return this.repositoryItemTextEdit;
                        }
                    }
            }
        }

        /// <summary>
        /// Fills the RepositoryItems with the value sets
        /// </summary>
        protected void FillDefaultRepositoryItems()
        {
            // Editors tied to enums are filled first; they rely only on the enum types, not on
            // loaded data.
            FillRepositoryItem(this.repositoryItemRadioGroupExitButtonMode, typeof(ExitButtonOptions));
            FillRepositoryItem(this.repositoryItemRadioGroupMiniViewBackgroundColorOptions, typeof(MiniViewBackgroundColorOptions));
            FillRepositoryItem(this.repositoryItemRadioGroupNoteTypes, typeof(NoteTypes));
            FillRepositoryItem(this.repositoryItemRadioGroupCalendarSyncInterface, typeof(SynchronizationInterface));
            FillRepositoryItem(this.repositoryItemComboBoxButtonFormatTypes, typeof(ButtonFormatTypes));

            FillRepositoryItem(this.repositoryItemComboBoxFormWindowState, typeof(FormWindowState));
            FillRepositoryItem(this.repositoryItemImageComboBoxGuestPopupNotificationMode, typeof(GuestPopupNotificationMode));
            FillRepositoryItem(this.repositoryItemCheckedComboBoxEditFontStyle, typeof(FontStyle));

            FillRepositoryItem(this.repositoryItemImageComboBoxLeftClickMouseFuntion, typeof(LeftMouseClickFunctions));
            FillRepositoryItem(this.repositoryItemComboBoxScheduleViewTypes, typeof(ScheduleViewTypes));
            FillRepositoryItem(this.repositoryItemComboBoxBoardDockPositions, typeof(BoardDockPositions));
            // The flags passed for All, Previous and Current decide which special entries come
            // before the statuses. This first picker gets none of them, and the next three get
            // All; Previous and Current; and Previous alone.
            this.FillRepositoryItemStatus(this.repositoryItemImageComboBoxStatus, bdStatusList, false, false, false);
            this.FillRepositoryItemStatus(this.repositoryItemImageComboBoxStatusWithAll, bdStatusList, true, false, false);
            this.FillRepositoryItemStatus(this.repositoryItemImageComboBoxStatusWithPrevAndCurrent, bdStatusList, false, true, true);
            this.FillRepositoryItemStatus(this.repositoryItemImageComboBoxStatusWithPrev, bdStatusList, false, true, false);
            // Both flags are on, so the location picker is asked to include the All entry and the
            // "<My Location>" entry.
            this.FillRepositoryItemLocation(this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation, bdLocationList, true, true);
            this.FillRepositoryItemGroup(repositoryItemImageComboBoxGroupsWithAllAndMyFriends, bdGroupList, true, true);
            // The filter picker is built with a leading "<None>" entry.
            this.FillRepositoryItemFilter(this.repositoryItemImageComboBoxFilters, bdFilterList, true);

            this.FillRepositoryItemCalendar(this.repositoryItemImageComboBoxCalendars, bdCalendarHeaders, true);
            // The status-type list comes from DAStatusType.CurrentObject at the moment of this
            // call, not from a field of this control.
            this.FillRepositoryItem(this.repositoryItemImageComboBoxStatusTypesWithAll, DAStatusType.CurrentObject.List, true);
            this.FillRepositoryItemDefaultViews(this.repositoryItemImageComboBoxDefaultViews);
            this.FillRepositoryItemToolbarButtons(this.repositoryItemCheckedComboBoxEditToolbarButtons);
            this.FillRepositoryItemToolbarShowHideButtons(this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons);
            this.FillRepositoryItemStandardViewColumns(this.repositoryItemCheckedComboBoxEditStandardViewColumns);
            this.FillRepositoryItemComboBoxTAPIProviders(this.repositoryItemComboBoxTAPIProviders);
            this.FillRepositoryItemUserTypes(this.repositoryItemImageComboBoxUserTypes);

            FillRepositoryItemGuestViewColumns(this.repositoryItemCheckedComboBoxEditGuestViewColumns);
            FillRepositoryItemResourceViewColumns(this.repositoryItemCheckedComboBoxEditResourceViewColumns);
            FillRepositoryItemWorkListViewColumns(this.repositoryItemCheckedComboBoxEditWorkListViewColumns);

           
            // Wiring happens after every editor is filled and covers each editor in the grid's
            // collection. The chat-sound, spin, date, time and text editors get the change handler
            // but not the refocus handler. Because it runs inside this method, calling
            // FillDefaultRepositoryItems twice subscribes everything twice.
            this.RegisterEditValueChangedEvents(gridControlSettings.RepositoryItems,
                this.repositoryItemButtonEditChatSound, repositoryItemSpinEdit, repositoryItemDateEdit, repositoryItemTimeEdit, repositoryItemTextEdit);
        }

        /// <summary>
        /// Fills the repository item
        /// </summary>
        /// <param name="repItem"></param>
        /// <param name="enumType"></param>
        protected void FillRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repItem, Type enumType)
        {
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the editor leaves
                // update mode even if filling throws.
                repItem.BeginUpdate();
                repItem.Items.Clear();
                string[] strNames = Enum.GetNames(enumType);
                Array arrValues = Enum.GetValues(enumType);
                // Enum.GetNames and Enum.GetValues return entries in the same order, sorted by
                // value, so one index pairs each name with its value; the loop stops at the
                // shorter array.
                for (int index = 0; index < strNames.Length && index < arrValues.Length; index++)
                {
                    // The item's value is the boxed enum member, and its caption replaces
                    // underscores with spaces, so a name like "A_B" is shown as "A B".
                    repItem.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(arrValues.GetValue(index), strNames[index].Replace("_", " ")));
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }
        /// <summary>
        /// Fills the repository item
        /// </summary>
        /// <param name="repItem"></param>
        /// <param name="enumType"></param>
        protected void FillRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItemComboBox repItem, Type enumType)
        {
            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                string[] strNames = Enum.GetNames(enumType);
                // Unlike the other overloads, this one adds only the names as strings, so the edit
                // value is the enum name text with underscores kept. For FormWindowState the items
                // are "Normal", "Minimized" and "Maximized".
                for (int index = 0; index < strNames.Length; index++)
                {
                    repItem.Items.Add(strNames[index]);
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }
        /// <summary>
        /// Fills the repository item
        /// </summary>
        /// <param name="repItem"></param>
        /// <param name="enumType"></param>
        protected void FillRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repItem, Type enumType)
        {

            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                string[] strNames = Enum.GetNames(enumType);
                Array arrValues = Enum.GetValues(enumType);
                for (int index = 0; index < strNames.Length && index < arrValues.Length; index++)
                {
                    // Each item's value is the enum member and its caption is the raw name. For
                    // the Flags enum FontStyle, Regular is 0, Bold 1, Italic 2, Underline 4 and
                    // Strikeout 8, so checked items can be combined into one value.
                    repItem.Items.Add(arrValues.GetValue(index), strNames[index]);
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }
        /// <summary>
        /// Fills the repository item
        /// </summary>
        /// <param name="repItem"></param>
        /// <param name="enumType"></param>
        protected void FillRepositoryItem(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repItem, Type enumType)
        {
            // Returning before the try block means EndUpdate is never called on a null editor.
            if (repItem == null) return;

            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                string[] strNames = Enum.GetNames(enumType);
                Array arrValues = Enum.GetValues(enumType);
                // An existing image list is kept; the empty one is assigned only when none is set.
                if (repItem.SmallImages == null)
                {
                    repItem.SmallImages = imgListEmpty;
                }
                for (int index = 0; index < strNames.Length && index < arrValues.Length; index++)
                {
                    var text = strNames[index].Replace("_", " ");

                    // Image index -1 shows no image. The caption has underscores replaced by
                    // spaces and is then passed through ToolStripItemClass.GetText, and the item's
                    // value is the enum member.
                    repItem.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ToolStripItemClass.GetText(text), arrValues.GetValue(index), -1));
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }
        /// <summary>
        /// Fils the repository item with the current symbols
        /// </summary>
        /// <param name="repItem"></param>
        /// <param name="list"></param>
        /// <param name="isAll"></param>
        /// <param name="isPrev"></param>
        /// <param name="isCurr"></param>
        protected void FillRepositoryItemStatus(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repItem, List<BDStatus> list, bool isAll, bool isPrev, bool isCurr)
        {
            // Counts items as they are added, so each item's image index matches the position of
            // its picture in the editor's image list. The counter still advances when the editor
            // has no image list.
            int imageIndex = 0;
            if (repItem == null) return;

            try
            {
                repItem.BeginUpdate();
                ImageList imageList = repItem.SmallImages as ImageList;
                if (imageList != null)
                {
                    // The previous pictures are dropped before the rebuild, so indices start again
                    // from 0.
                    imageList.Images.Clear();
                }
                // Items are replaced only when a list is supplied; with a null list the existing
                // items stay as they are.
                if (list != null)
                {
                    repItem.Items.Clear();
                    if (isAll)
                    {
                        if (imageList != null)
                        {
                            // Special entries get a picture generated from an empty color, keyed
                            // by their value text.
                            imageList.Images.Add((-1).ToString(), DAStatus.GenerateImage(System.Drawing.Color.Empty,false));
                        }
                        // "<All>" carries the value -1.
                        repItem.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<All>", -1, imageIndex));
                        imageIndex++;
                    }
                    if (isPrev)
                    {
                        if (imageList != null)
                        {
                            imageList.Images.Add((-1).ToString(), DAStatus.GenerateImage(System.Drawing.Color.Empty, false));
                        }
                        // "[Previous Status]" also carries the value -1. With isPrev and isCurr
                        // both set and two statuses, the items come out as Previous (image 0),
                        // Current (image 1) and the two statuses (images 2 and 3).
                        repItem.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("[Previous Status]", -1, imageIndex));
                        imageIndex++;
                    }
                    if (isCurr)
                    {
                        if (imageList != null)
                        {
                            imageList.Images.Add((-2).ToString(), DAStatus.GenerateImage(System.Drawing.Color.Empty, false));
                        }
                        // "[Current Status]" carries the value -2, which is distinct from the -1
                        // used by the entries above.
                        repItem.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("[Current Status]", -2, imageIndex));
                        imageIndex++;
                    }
                    foreach (BDStatus item in list)
                    {
                        if (imageList != null)
                        {
                            // Each real status adds its own picture keyed by its StatusSys text,
                            // in list order.
                            imageList.Images.Add(item.StatusSys.ToString(), item.GetImage(false));
                        }
                        // The item's value is the status key and its caption is the status name.
                        repItem.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(item.Status, item.StatusSys, imageIndex));
                        imageIndex++;
                    }
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Fils the repository item with the current locations
        /// </summary>
        protected void FillRepositoryItemLocation(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repItem, List<BDLocation> list, bool isAll, bool isMyLocation)
        {
            // "<My Location>" is given the value -2 and image index -1. When the flag is off, the
            // one-element array passed on below holds null instead.
            ImageComboBoxItem img = null;
            if (isMyLocation)
            {
                img = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<My Location>", -2, -1);
            }

            // isAll is passed through unchanged, and the extra entries go along as an array.
            FillRepositoryItem(repItem, list, isAll, new ImageComboBoxItem[] { img });

        }

        /// <summary>
        /// Builds the filter picker; the all flag is always passed as false here, and isNone only
        /// controls the leading entry.
        /// </summary>
        protected void FillRepositoryItemFilter(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repItem, List<BDOrganizationFilter> list, bool isNone)
        {
            ImageComboBoxItem img = null;
            if (isNone)
            {
                // "<None>" carries the value -1 with no image; when isNone is false, the array
                // passed on holds a single null.
                img = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<None>", -1, -1);
            }

            FillRepositoryItem(repItem, list, false, new ImageComboBoxItem[] { img });

        }



    }
}
