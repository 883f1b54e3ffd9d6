using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;
namespace CydeDor
{
	public partial class OrgUserSettingsUC : System.Windows.Forms.UserControl, CydeDor.UserControls.Administration.IAdministrationTab
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrgUserSettingsUC));
            this.gridControlSettings = new DevExpress.XtraGrid.GridControl();
            this.gridViewSettings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSettingType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUseOrganizationSettingValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOrganizationUserSettingValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMySettings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEIOBoardDefaults = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGroup1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGroup2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEditChatSound = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.repositoryItemComboBoxButtonFormatTypes = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemImageComboBoxStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemMRUEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemRadioGroupCalendarSyncInterface = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemHyperLinkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemImageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemMemoExEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemCalcEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.repositoryItemRangeTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar();
            this.repositoryItemCheckedComboBoxEditFontStyle = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemRadioGroupNoteTypes = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroupExitButtonMode = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroupMiniViewBackgroundColorOptions = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemComboBoxFormWindowState = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageListStatusWithPrevAndCurrent = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemImageComboBoxStatusWithPrev = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageListStatusWithPrev = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemComboBoxLocations = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckedComboBoxEditStandardViewColumns = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemComboBoxDefaultViews = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckedComboBoxEditToolbarButtons = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemComboBoxBoardDockPositions = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemImageComboBoxStatusWithAll = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageListStatusWithAll = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxStatusTypesWithAll = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxDefaultViews = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemComboBoxScheduleViewTypes = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemImageComboBoxLeftClickMouseFuntion = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemTextEditPassword = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPopupContainerEditPopupNotifications = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControlPopupNotifications = new DevExpress.XtraEditors.PopupContainerControl();
            this.notificationManagementUC = new CydeDor.Notifications.NotificationManagementUC();
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemComboBoxGuestPopupNotificationMode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxGuestPopupNotificationMode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxFilters = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxCalendars = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemComboBoxTAPIProviders = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemImageComboBoxUserTypes = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckedComboBoxEditGuestViewColumns = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemCheckedComboBoxEditResourceViewColumns = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemButtonEditStatusAlertSound = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEditNoteAlertSound = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEditGuestAlertSound = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.toolTipControllerCustom = new DevExpress.Utils.ToolTipController(this.components);
            this.bwLoader = new System.ComponentModel.BackgroundWorker();
            this.openFileDialogSoundBrowser = new System.Windows.Forms.OpenFileDialog();
            this.imgListEmpty = new System.Windows.Forms.ImageList(this.components);
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApplyAllMySettings = new System.Windows.Forms.Button();
            this.buttonApplyAllEBSettings = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAssignProfile = new System.Windows.Forms.Button();
            this.btnAddProfile = new System.Windows.Forms.Button();
            this.btnEditProfile = new System.Windows.Forms.Button();
            this.btnDeleteProfile = new System.Windows.Forms.Button();
            this.cbProfileToEdit = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditChatSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxButtonFormatTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupCalendarSyncInterface)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
            this.popupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRangeTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditFontStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupNoteTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupExitButtonMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupMiniViewBackgroundColorOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormWindowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusWithPrevAndCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusWithPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditStandardViewColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDefaultViews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditToolbarButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxBoardDockPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusWithAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusTypesWithAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxDefaultViews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxScheduleViewTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxLeftClickMouseFuntion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEditPopupNotifications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlPopupNotifications)).BeginInit();
            this.popupContainerControlPopupNotifications.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxGuestPopupNotificationMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxGuestPopupNotificationMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxCalendars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxTAPIProviders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxUserTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditGuestViewColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditResourceViewColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditWorkListViewColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStatusAlertSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNoteAlertSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditGuestAlertSound)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlSettings
            // 
            this.gridControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlSettings.Location = new System.Drawing.Point(3, 30);
            this.gridControlSettings.MainView = this.gridViewSettings;
            this.gridControlSettings.Name = "gridControlSettings";
            this.gridControlSettings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit,
            this.repositoryItemButtonEditChatSound,
            this.repositoryItemSpinEdit,
            this.repositoryItemTimeEdit,
            this.repositoryItemComboBoxButtonFormatTypes,
            this.repositoryItemImageComboBoxStatus,
            this.repositoryItemMRUEdit,
            this.repositoryItemCheckEdit,
            this.repositoryItemPictureEdit,
            this.repositoryItemMemoEdit,
            this.repositoryItemRadioGroupCalendarSyncInterface,
            this.repositoryItemHyperLinkEdit,
            this.repositoryItemPopupContainerEdit,
            this.repositoryItemImageEdit,
            this.repositoryItemMemoExEdit,
            this.repositoryItemDateEdit,
            this.repositoryItemCalcEdit,
            this.repositoryItemColorEdit,
            this.repositoryItemLookUpEdit,
            this.repositoryItemTrackBar1,
            this.repositoryItemFontEdit1,
            this.repositoryItemRangeTrackBar1,
            this.repositoryItemCheckedComboBoxEditFontStyle,
            this.repositoryItemRadioGroupNoteTypes,
            this.repositoryItemRadioGroupExitButtonMode,
            this.repositoryItemRadioGroupMiniViewBackgroundColorOptions,
            this.repositoryItemComboBoxFormWindowState,
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent,
            this.repositoryItemImageComboBoxStatusWithPrev,
            this.repositoryItemComboBoxLocations,
            this.repositoryItemCheckedComboBoxEditStandardViewColumns,
            this.repositoryItemComboBoxDefaultViews,
            this.repositoryItemCheckedComboBoxEditToolbarButtons,
            this.repositoryItemComboBoxBoardDockPositions,
            this.repositoryItemImageComboBoxStatusWithAll,
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation,
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends,
            this.repositoryItemImageComboBoxStatusTypesWithAll,
            this.repositoryItemImageComboBoxDefaultViews,
            this.repositoryItemComboBoxScheduleViewTypes,
            this.repositoryItemImageComboBoxLeftClickMouseFuntion,
            this.repositoryItemTextEditPassword,
            this.repositoryItemPopupContainerEditPopupNotifications,
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons,
            this.repositoryItemComboBoxGuestPopupNotificationMode,
            this.repositoryItemImageComboBoxGuestPopupNotificationMode,
            this.repositoryItemImageComboBoxFilters,
            this.repositoryItemImageComboBoxCalendars,
            this.repositoryItemComboBoxTAPIProviders,
            this.repositoryItemImageComboBoxUserTypes,
            this.repositoryItemCheckedComboBoxEditGuestViewColumns,
            this.repositoryItemCheckedComboBoxEditResourceViewColumns,
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns,
            this.repositoryItemButtonEditStatusAlertSound,
            this.repositoryItemButtonEditNoteAlertSound,
            this.repositoryItemButtonEditGuestAlertSound});
            this.gridControlSettings.Size = new System.Drawing.Size(784, 323);
            this.gridControlSettings.TabIndex = 0;
            this.gridControlSettings.ToolTipController = this.toolTipControllerCustom;
            this.gridControlSettings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSettings});
            // 
            // gridViewSettings
            // 
            this.gridViewSettings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSettingType,
            this.gridColumnDescription,
            this.gridColumnUseOrganizationSettingValue,
            this.gridColumnLocked,
            this.gridColumnOrganizationUserSettingValue,
            this.gridColumnMySettings,
            this.gridColumnEIOBoardDefaults,
            this.gridColumnGroup1,
            this.gridColumnGroup2,
            this.gridColumnPosition});
            this.gridViewSettings.GridControl = this.gridControlSettings;
            this.gridViewSettings.GroupCount = 2;
            this.gridViewSettings.Name = "gridViewSettings";
            this.gridViewSettings.OptionsPrint.ExpandAllDetails = true;
            this.gridViewSettings.OptionsPrint.PrintDetails = true;
            this.gridViewSettings.OptionsView.ShowGroupPanel = false;
            this.gridViewSettings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnGroup2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnGroup1, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnPosition, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewSettings.ViewCaption = "Organization User Settings";
            this.gridViewSettings.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewSettings_RowCellClick);
            this.gridViewSettings.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewSettings_CustomDrawGroupRow);
            this.gridViewSettings.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewSettings_RowCellStyle);
            this.gridViewSettings.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewSettings_CustomRowCellEdit);
            this.gridViewSettings.GridMenuItemClick += new DevExpress.XtraGrid.Views.Grid.GridMenuItemClickEventHandler(this.gridViewSettings_GridMenuItemClick);
            this.gridViewSettings.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewSettings_PopupMenuShowing);
            this.gridViewSettings.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewSettings_ShowingEditor);
            this.gridViewSettings.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewSettings_FocusedRowChanged);
            this.gridViewSettings.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewSettings_CellValueChanged);
            this.gridViewSettings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewSettings_KeyUp);
            // 
            // gridColumnSettingType
            // 
            this.gridColumnSettingType.Caption = "SettingType";
            this.gridColumnSettingType.FieldName = "SettingType";
            this.gridColumnSettingType.MinWidth = 100;
            this.gridColumnSettingType.Name = "gridColumnSettingType";
            this.gridColumnSettingType.OptionsColumn.AllowEdit = false;
            this.gridColumnSettingType.OptionsColumn.ReadOnly = true;
            this.gridColumnSettingType.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.AppearanceCell.BackColor = System.Drawing.SystemColors.Control;
            this.gridColumnDescription.AppearanceCell.Options.UseBackColor = true;
            this.gridColumnDescription.Caption = "Description";
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.MinWidth = 200;
            this.gridColumnDescription.Name = "gridColumnDescription";
            this.gridColumnDescription.OptionsColumn.AllowEdit = false;
            this.gridColumnDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnDescription.OptionsColumn.AllowShowHide = false;
            this.gridColumnDescription.OptionsColumn.ReadOnly = true;
            this.gridColumnDescription.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnDescription.Visible = true;
            this.gridColumnDescription.VisibleIndex = 0;
            this.gridColumnDescription.Width = 252;
            // 
            // gridColumnUseOrganizationSettingValue
            // 
            this.gridColumnUseOrganizationSettingValue.Caption = "Deploy";
            this.gridColumnUseOrganizationSettingValue.FieldName = "UseOrganizationSettingValue";
            this.gridColumnUseOrganizationSettingValue.MaxWidth = 70;
            this.gridColumnUseOrganizationSettingValue.MinWidth = 70;
            this.gridColumnUseOrganizationSettingValue.Name = "gridColumnUseOrganizationSettingValue";
            this.gridColumnUseOrganizationSettingValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUseOrganizationSettingValue.OptionsColumn.AllowShowHide = false;
            this.gridColumnUseOrganizationSettingValue.OptionsColumn.FixedWidth = true;
            this.gridColumnUseOrganizationSettingValue.Visible = true;
            this.gridColumnUseOrganizationSettingValue.VisibleIndex = 4;
            this.gridColumnUseOrganizationSettingValue.Width = 70;
            // 
            // gridColumnLocked
            // 
            this.gridColumnLocked.Caption = "Locked";
            this.gridColumnLocked.FieldName = "Locked";
            this.gridColumnLocked.MaxWidth = 70;
            this.gridColumnLocked.MinWidth = 70;
            this.gridColumnLocked.Name = "gridColumnLocked";
            this.gridColumnLocked.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnLocked.OptionsColumn.AllowShowHide = false;
            this.gridColumnLocked.OptionsColumn.FixedWidth = true;
            this.gridColumnLocked.Visible = true;
            this.gridColumnLocked.VisibleIndex = 5;
            this.gridColumnLocked.Width = 70;
            // 
            // gridColumnOrganizationUserSettingValue
            // 
            this.gridColumnOrganizationUserSettingValue.Caption = "Deployable Setting";
            this.gridColumnOrganizationUserSettingValue.FieldName = "OrganizationUserSettingValueEx";
            this.gridColumnOrganizationUserSettingValue.MinWidth = 110;
            this.gridColumnOrganizationUserSettingValue.Name = "gridColumnOrganizationUserSettingValue";
            this.gridColumnOrganizationUserSettingValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnOrganizationUserSettingValue.OptionsColumn.AllowShowHide = false;
            this.gridColumnOrganizationUserSettingValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnOrganizationUserSettingValue.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnOrganizationUserSettingValue.OptionsFilter.AllowFilter = false;
            this.gridColumnOrganizationUserSettingValue.Visible = true;
            this.gridColumnOrganizationUserSettingValue.VisibleIndex = 3;
            this.gridColumnOrganizationUserSettingValue.Width = 110;
            // 
            // gridColumnMySettings
            // 
            this.gridColumnMySettings.Caption = "My Current Setting";
            this.gridColumnMySettings.FieldName = "UserSettingValueEx";
            this.gridColumnMySettings.MinWidth = 110;
            this.gridColumnMySettings.Name = "gridColumnMySettings";
            this.gridColumnMySettings.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnMySettings.OptionsColumn.AllowShowHide = false;
            this.gridColumnMySettings.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnMySettings.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnMySettings.OptionsFilter.AllowFilter = false;
            this.gridColumnMySettings.Visible = true;
            this.gridColumnMySettings.VisibleIndex = 2;
            this.gridColumnMySettings.Width = 110;
            // 
            // gridColumnEIOBoardDefaults
            // 
            this.gridColumnEIOBoardDefaults.Caption = "Default Setting";
            this.gridColumnEIOBoardDefaults.FieldName = "DefaultValueEx";
            this.gridColumnEIOBoardDefaults.MinWidth = 150;
            this.gridColumnEIOBoardDefaults.Name = "gridColumnEIOBoardDefaults";
            this.gridColumnEIOBoardDefaults.OptionsColumn.AllowEdit = false;
            this.gridColumnEIOBoardDefaults.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnEIOBoardDefaults.OptionsColumn.AllowShowHide = false;
            this.gridColumnEIOBoardDefaults.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnEIOBoardDefaults.OptionsColumn.ReadOnly = true;
            this.gridColumnEIOBoardDefaults.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnEIOBoardDefaults.OptionsFilter.AllowFilter = false;
            this.gridColumnEIOBoardDefaults.Visible = true;
            this.gridColumnEIOBoardDefaults.VisibleIndex = 1;
            this.gridColumnEIOBoardDefaults.Width = 150;
            // 
            // gridColumnGroup1
            // 
            this.gridColumnGroup1.FieldName = "ParentGroupLevel1";
            this.gridColumnGroup1.MinWidth = 60;
            this.gridColumnGroup1.Name = "gridColumnGroup1";
            this.gridColumnGroup1.OptionsColumn.AllowEdit = false;
            this.gridColumnGroup1.OptionsColumn.AllowShowHide = false;
            this.gridColumnGroup1.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnGroup2
            // 
            this.gridColumnGroup2.FieldName = "ParentGroupLevel2";
            this.gridColumnGroup2.Name = "gridColumnGroup2";
            this.gridColumnGroup2.OptionsColumn.AllowEdit = false;
            this.gridColumnGroup2.OptionsColumn.AllowShowHide = false;
            this.gridColumnGroup2.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnPosition
            // 
            this.gridColumnPosition.Caption = "Position";
            this.gridColumnPosition.FieldName = "Position";
            this.gridColumnPosition.Name = "gridColumnPosition";
            this.gridColumnPosition.OptionsColumn.AllowEdit = false;
            this.gridColumnPosition.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnPosition.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.AutoHeight = false;
            this.repositoryItemTextEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // repositoryItemButtonEditChatSound
            // 
            this.repositoryItemButtonEditChatSound.AutoHeight = false;
            this.repositoryItemButtonEditChatSound.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemButtonEditChatSound.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditChatSound.Name = "repositoryItemButtonEditChatSound";
            this.repositoryItemButtonEditChatSound.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditChatSound_ButtonClick);
            // 
            // repositoryItemSpinEdit
            // 
            this.repositoryItemSpinEdit.AutoHeight = false;
            this.repositoryItemSpinEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit.DisplayFormat.FormatString = "N00";
            this.repositoryItemSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit.EditFormat.FormatString = "N00";
            this.repositoryItemSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit.Mask.EditMask = "N00";
            this.repositoryItemSpinEdit.MaxLength = 7;
            this.repositoryItemSpinEdit.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.repositoryItemSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
            // 
            // repositoryItemTimeEdit
            // 
            this.repositoryItemTimeEdit.AutoHeight = false;
            this.repositoryItemTimeEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemTimeEdit.DisplayFormat.FormatString = "hh:mm tt";
            this.repositoryItemTimeEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTimeEdit.EditFormat.FormatString = "hh:mm tt";
            this.repositoryItemTimeEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTimeEdit.Mask.EditMask = "hh:mm tt";
            this.repositoryItemTimeEdit.Name = "repositoryItemTimeEdit";
            // 
            // repositoryItemComboBoxButtonFormatTypes
            // 
            this.repositoryItemComboBoxButtonFormatTypes.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemComboBoxButtonFormatTypes.AutoHeight = false;
            this.repositoryItemComboBoxButtonFormatTypes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxButtonFormatTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxButtonFormatTypes.Name = "repositoryItemComboBoxButtonFormatTypes";
            this.repositoryItemComboBoxButtonFormatTypes.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemImageComboBoxStatus
            // 
            this.repositoryItemImageComboBoxStatus.AutoHeight = false;
            this.repositoryItemImageComboBoxStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStatus.Name = "repositoryItemImageComboBoxStatus";
            this.repositoryItemImageComboBoxStatus.SmallImages = this.imageListStatus;
            // 
            // imageListStatus
            // 
            this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatus.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // repositoryItemMRUEdit
            // 
            this.repositoryItemMRUEdit.AutoHeight = false;
            this.repositoryItemMRUEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemMRUEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemMRUEdit.Name = "repositoryItemMRUEdit";
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // repositoryItemPictureEdit
            // 
            this.repositoryItemPictureEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit.Name = "repositoryItemPictureEdit";
            // 
            // repositoryItemMemoEdit
            // 
            this.repositoryItemMemoEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
            // 
            // repositoryItemRadioGroupCalendarSyncInterface
            // 
            this.repositoryItemRadioGroupCalendarSyncInterface.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemRadioGroupCalendarSyncInterface.Name = "repositoryItemRadioGroupCalendarSyncInterface";
            // 
            // repositoryItemHyperLinkEdit
            // 
            this.repositoryItemHyperLinkEdit.AutoHeight = false;
            this.repositoryItemHyperLinkEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemHyperLinkEdit.Name = "repositoryItemHyperLinkEdit";
            // 
            // repositoryItemPopupContainerEdit
            // 
            this.repositoryItemPopupContainerEdit.AutoHeight = false;
            this.repositoryItemPopupContainerEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit.CloseOnOuterMouseClick = false;
            this.repositoryItemPopupContainerEdit.Name = "repositoryItemPopupContainerEdit";
            this.repositoryItemPopupContainerEdit.PopupControl = this.popupContainerControl;
            this.repositoryItemPopupContainerEdit.ShowPopupCloseButton = false;
            this.repositoryItemPopupContainerEdit.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.repositoryItemPopupContainerEdit_QueryResultValue);
            this.repositoryItemPopupContainerEdit.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.repositoryItemPopupContainerEdit_QueryDisplayText);
            this.repositoryItemPopupContainerEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemPopupContainerEdit_QueryPopUp);
            // 
            // popupContainerControl
            // 
            this.popupContainerControl.Controls.Add(this.propertyGridControl1);
            this.popupContainerControl.Location = new System.Drawing.Point(48, 24);
            this.popupContainerControl.Name = "popupContainerControl";
            this.popupContainerControl.Size = new System.Drawing.Size(344, 256);
            this.popupContainerControl.TabIndex = 4;
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridControl1.Location = new System.Drawing.Point(0, 0);
            this.propertyGridControl1.Name = "propertyGridControl1";
            this.propertyGridControl1.Size = new System.Drawing.Size(344, 256);
            this.propertyGridControl1.TabIndex = 0;
            // 
            // repositoryItemImageEdit
            // 
            this.repositoryItemImageEdit.Name = "repositoryItemImageEdit";
            // 
            // repositoryItemMemoExEdit
            // 
            this.repositoryItemMemoExEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemMemoExEdit.Name = "repositoryItemMemoExEdit";
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            // 
            // repositoryItemCalcEdit
            // 
            this.repositoryItemCalcEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCalcEdit.Name = "repositoryItemCalcEdit";
            // 
            // repositoryItemColorEdit
            // 
            this.repositoryItemColorEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            // 
            // repositoryItemLookUpEdit
            // 
            this.repositoryItemLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEdit.Name = "repositoryItemLookUpEdit";
            this.repositoryItemLookUpEdit.ShowFooter = false;
            this.repositoryItemLookUpEdit.ShowHeader = false;
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // repositoryItemFontEdit1
            // 
            this.repositoryItemFontEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
            // 
            // repositoryItemRangeTrackBar1
            // 
            this.repositoryItemRangeTrackBar1.Name = "repositoryItemRangeTrackBar1";
            // 
            // repositoryItemCheckedComboBoxEditFontStyle
            // 
            this.repositoryItemCheckedComboBoxEditFontStyle.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditFontStyle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditFontStyle.Name = "repositoryItemCheckedComboBoxEditFontStyle";
            // 
            // repositoryItemRadioGroupNoteTypes
            // 
            this.repositoryItemRadioGroupNoteTypes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemRadioGroupNoteTypes.Name = "repositoryItemRadioGroupNoteTypes";
            // 
            // repositoryItemRadioGroupExitButtonMode
            // 
            this.repositoryItemRadioGroupExitButtonMode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemRadioGroupExitButtonMode.Name = "repositoryItemRadioGroupExitButtonMode";
            // 
            // repositoryItemRadioGroupMiniViewBackgroundColorOptions
            // 
            this.repositoryItemRadioGroupMiniViewBackgroundColorOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemRadioGroupMiniViewBackgroundColorOptions.Name = "repositoryItemRadioGroupMiniViewBackgroundColorOptions";
            // 
            // repositoryItemComboBoxFormWindowState
            // 
            this.repositoryItemComboBoxFormWindowState.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemComboBoxFormWindowState.AutoHeight = false;
            this.repositoryItemComboBoxFormWindowState.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxFormWindowState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxFormWindowState.Name = "repositoryItemComboBoxFormWindowState";
            this.repositoryItemComboBoxFormWindowState.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemImageComboBoxStatusWithPrevAndCurrent
            // 
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent.AutoHeight = false;
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent.Name = "repositoryItemImageComboBoxStatusWithPrevAndCurrent";
            this.repositoryItemImageComboBoxStatusWithPrevAndCurrent.SmallImages = this.imageListStatusWithPrevAndCurrent;
            // 
            // imageListStatusWithPrevAndCurrent
            // 
            this.imageListStatusWithPrevAndCurrent.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatusWithPrevAndCurrent.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatusWithPrevAndCurrent.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // repositoryItemImageComboBoxStatusWithPrev
            // 
            this.repositoryItemImageComboBoxStatusWithPrev.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxStatusWithPrev.AutoHeight = false;
            this.repositoryItemImageComboBoxStatusWithPrev.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxStatusWithPrev.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStatusWithPrev.Name = "repositoryItemImageComboBoxStatusWithPrev";
            this.repositoryItemImageComboBoxStatusWithPrev.SmallImages = this.imageListStatusWithPrev;
            // 
            // imageListStatusWithPrev
            // 
            this.imageListStatusWithPrev.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatusWithPrev.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatusWithPrev.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // repositoryItemComboBoxLocations
            // 
            this.repositoryItemComboBoxLocations.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemComboBoxLocations.AutoHeight = false;
            this.repositoryItemComboBoxLocations.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxLocations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxLocations.Name = "repositoryItemComboBoxLocations";
            this.repositoryItemComboBoxLocations.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemCheckedComboBoxEditStandardViewColumns
            // 
            this.repositoryItemCheckedComboBoxEditStandardViewColumns.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditStandardViewColumns.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEditStandardViewColumns.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditStandardViewColumns.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEditStandardViewColumns.Name = "repositoryItemCheckedComboBoxEditStandardViewColumns";
            // 
            // repositoryItemComboBoxDefaultViews
            // 
            this.repositoryItemComboBoxDefaultViews.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemComboBoxDefaultViews.AutoHeight = false;
            this.repositoryItemComboBoxDefaultViews.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxDefaultViews.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxDefaultViews.Name = "repositoryItemComboBoxDefaultViews";
            this.repositoryItemComboBoxDefaultViews.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemCheckedComboBoxEditToolbarButtons
            // 
            this.repositoryItemCheckedComboBoxEditToolbarButtons.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditToolbarButtons.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEditToolbarButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditToolbarButtons.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEditToolbarButtons.Name = "repositoryItemCheckedComboBoxEditToolbarButtons";
            // 
            // repositoryItemComboBoxBoardDockPositions
            // 
            this.repositoryItemComboBoxBoardDockPositions.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemComboBoxBoardDockPositions.AutoHeight = false;
            this.repositoryItemComboBoxBoardDockPositions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxBoardDockPositions.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxBoardDockPositions.Name = "repositoryItemComboBoxBoardDockPositions";
            this.repositoryItemComboBoxBoardDockPositions.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemImageComboBoxStatusWithAll
            // 
            this.repositoryItemImageComboBoxStatusWithAll.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxStatusWithAll.AutoHeight = false;
            this.repositoryItemImageComboBoxStatusWithAll.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxStatusWithAll.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStatusWithAll.Name = "repositoryItemImageComboBoxStatusWithAll";
            this.repositoryItemImageComboBoxStatusWithAll.SmallImages = this.imageListStatusWithAll;
            // 
            // imageListStatusWithAll
            // 
            this.imageListStatusWithAll.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatusWithAll.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatusWithAll.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // repositoryItemImageComboBoxLocationsWithAllAndMyLocation
            // 
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation.AutoHeight = false;
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation.Name = "repositoryItemImageComboBoxLocationsWithAllAndMyLocation";
            // 
            // repositoryItemImageComboBoxGroupsWithAllAndMyFriends
            // 
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends.AutoHeight = false;
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends.Name = "repositoryItemImageComboBoxGroupsWithAllAndMyFriends";
            // 
            // repositoryItemImageComboBoxStatusTypesWithAll
            // 
            this.repositoryItemImageComboBoxStatusTypesWithAll.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxStatusTypesWithAll.AutoHeight = false;
            this.repositoryItemImageComboBoxStatusTypesWithAll.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxStatusTypesWithAll.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxStatusTypesWithAll.Name = "repositoryItemImageComboBoxStatusTypesWithAll";
            // 
            // repositoryItemImageComboBoxDefaultViews
            // 
            this.repositoryItemImageComboBoxDefaultViews.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxDefaultViews.AutoHeight = false;
            this.repositoryItemImageComboBoxDefaultViews.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxDefaultViews.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxDefaultViews.Name = "repositoryItemImageComboBoxDefaultViews";
            // 
            // repositoryItemComboBoxScheduleViewTypes
            // 
            this.repositoryItemComboBoxScheduleViewTypes.AutoHeight = false;
            this.repositoryItemComboBoxScheduleViewTypes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxScheduleViewTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxScheduleViewTypes.Name = "repositoryItemComboBoxScheduleViewTypes";
            this.repositoryItemComboBoxScheduleViewTypes.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemImageComboBoxLeftClickMouseFuntion
            // 
            this.repositoryItemImageComboBoxLeftClickMouseFuntion.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxLeftClickMouseFuntion.AutoHeight = false;
            this.repositoryItemImageComboBoxLeftClickMouseFuntion.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxLeftClickMouseFuntion.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxLeftClickMouseFuntion.Name = "repositoryItemImageComboBoxLeftClickMouseFuntion";
            // 
            // repositoryItemTextEditPassword
            // 
            this.repositoryItemTextEditPassword.AutoHeight = false;
            this.repositoryItemTextEditPassword.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemTextEditPassword.Name = "repositoryItemTextEditPassword";
            // 
            // repositoryItemPopupContainerEditPopupNotifications
            // 
            this.repositoryItemPopupContainerEditPopupNotifications.AutoHeight = false;
            this.repositoryItemPopupContainerEditPopupNotifications.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPopupContainerEditPopupNotifications.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEditPopupNotifications.CloseOnOuterMouseClick = false;
            this.repositoryItemPopupContainerEditPopupNotifications.Name = "repositoryItemPopupContainerEditPopupNotifications";
            this.repositoryItemPopupContainerEditPopupNotifications.PopupControl = this.popupContainerControlPopupNotifications;
            this.repositoryItemPopupContainerEditPopupNotifications.ShowPopupCloseButton = false;
            this.repositoryItemPopupContainerEditPopupNotifications.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.repositoryItemPopupContainerEditPopupNotifications_QueryDisplayText);
            // 
            // popupContainerControlPopupNotifications
            // 
            this.popupContainerControlPopupNotifications.Controls.Add(this.notificationManagementUC);
            this.popupContainerControlPopupNotifications.Location = new System.Drawing.Point(45, 27);
            this.popupContainerControlPopupNotifications.Name = "popupContainerControlPopupNotifications";
            this.popupContainerControlPopupNotifications.Size = new System.Drawing.Size(344, 256);
            this.popupContainerControlPopupNotifications.TabIndex = 4;
            // 
            // notificationManagementUC
            // 
            this.notificationManagementUC.AutoSize = true;
            this.notificationManagementUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationManagementUC.Location = new System.Drawing.Point(0, 0);
            this.notificationManagementUC.Name = "notificationManagementUC";
            this.notificationManagementUC.Size = new System.Drawing.Size(344, 256);
            this.notificationManagementUC.TabIndex = 0;
            this.notificationManagementUC.EventChanged += new System.EventHandler(this.notificationManagementUC_EventChanged);
            // 
            // repositoryItemCheckedComboBoxEditToolbarShowHideButtons
            // 
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons.Name = "repositoryItemCheckedComboBoxEditToolbarShowHideButtons";
            // 
            // repositoryItemComboBoxGuestPopupNotificationMode
            // 
            this.repositoryItemComboBoxGuestPopupNotificationMode.AutoHeight = false;
            this.repositoryItemComboBoxGuestPopupNotificationMode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemComboBoxGuestPopupNotificationMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxGuestPopupNotificationMode.Name = "repositoryItemComboBoxGuestPopupNotificationMode";
            // 
            // repositoryItemImageComboBoxGuestPopupNotificationMode
            // 
            this.repositoryItemImageComboBoxGuestPopupNotificationMode.AutoHeight = false;
            this.repositoryItemImageComboBoxGuestPopupNotificationMode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxGuestPopupNotificationMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxGuestPopupNotificationMode.Name = "repositoryItemImageComboBoxGuestPopupNotificationMode";
            // 
            // repositoryItemImageComboBoxFilters
            // 
            this.repositoryItemImageComboBoxFilters.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxFilters.AutoHeight = false;
            this.repositoryItemImageComboBoxFilters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxFilters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxFilters.Name = "repositoryItemImageComboBoxFilters";
            // 
            // repositoryItemImageComboBoxCalendars
            // 
            this.repositoryItemImageComboBoxCalendars.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxCalendars.AutoHeight = false;
            this.repositoryItemImageComboBoxCalendars.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxCalendars.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxCalendars.Name = "repositoryItemImageComboBoxCalendars";
            // 
            // repositoryItemComboBoxTAPIProviders
            // 
            this.repositoryItemComboBoxTAPIProviders.AutoHeight = false;
            this.repositoryItemComboBoxTAPIProviders.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxTAPIProviders.Name = "repositoryItemComboBoxTAPIProviders";
            // 
            // repositoryItemImageComboBoxUserTypes
            // 
            this.repositoryItemImageComboBoxUserTypes.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxUserTypes.AutoHeight = false;
            this.repositoryItemImageComboBoxUserTypes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxUserTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxUserTypes.Name = "repositoryItemImageComboBoxUserTypes";
            // 
            // repositoryItemCheckedComboBoxEditGuestViewColumns
            // 
            this.repositoryItemCheckedComboBoxEditGuestViewColumns.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditGuestViewColumns.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEditGuestViewColumns.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditGuestViewColumns.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEditGuestViewColumns.Name = "repositoryItemCheckedComboBoxEditGuestViewColumns";
            // 
            // repositoryItemCheckedComboBoxEditResourceViewColumns
            // 
            this.repositoryItemCheckedComboBoxEditResourceViewColumns.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditResourceViewColumns.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEditResourceViewColumns.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditResourceViewColumns.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEditResourceViewColumns.Name = "repositoryItemCheckedComboBoxEditResourceViewColumns";
            // 
            // repositoryItemCheckedComboBoxEditWorkListViewColumns
            // 
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEditWorkListViewColumns.Name = "repositoryItemCheckedComboBoxEditWorkListViewColumns";
            // 
            // repositoryItemButtonEditStatusAlertSound
            // 
            this.repositoryItemButtonEditStatusAlertSound.AutoHeight = false;
            this.repositoryItemButtonEditStatusAlertSound.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditStatusAlertSound.Name = "repositoryItemButtonEditStatusAlertSound";
            this.repositoryItemButtonEditStatusAlertSound.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditStatusAlertSound_ButtonClick);
            // 
            // repositoryItemButtonEditNoteAlertSound
            // 
            this.repositoryItemButtonEditNoteAlertSound.AutoHeight = false;
            this.repositoryItemButtonEditNoteAlertSound.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemButtonEditNoteAlertSound.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditNoteAlertSound.Name = "repositoryItemButtonEditNoteAlertSound";
            this.repositoryItemButtonEditNoteAlertSound.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditNoteAlertSound_ButtonClick);
            // 
            // repositoryItemButtonEditGuestAlertSound
            // 
            this.repositoryItemButtonEditGuestAlertSound.AutoHeight = false;
            this.repositoryItemButtonEditGuestAlertSound.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemButtonEditGuestAlertSound.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditGuestAlertSound.Name = "repositoryItemButtonEditGuestAlertSound";
            this.repositoryItemButtonEditGuestAlertSound.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditGuestAlertSound_ButtonClick);
            // 
            // toolTipControllerCustom
            // 
            this.toolTipControllerCustom.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipControllerCustom.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipControllerCustom_GetActiveObjectInfo);
            this.toolTipControllerCustom.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipControllerCustom_BeforeShow);
            // 
            // bwLoader
            // 
            this.bwLoader.WorkerReportsProgress = true;
            this.bwLoader.WorkerSupportsCancellation = true;
            this.bwLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoader_DoWork);
            this.bwLoader.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwLoader_ProgressChanged);
            this.bwLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoader_RunWorkerCompleted);
            // 
            // openFileDialogSoundBrowser
            // 
            this.openFileDialogSoundBrowser.DefaultExt = "wav";
            this.openFileDialogSoundBrowser.Filter = "Wav Files (*.wav)| *.wav";
            this.openFileDialogSoundBrowser.Title = "Select Chat Sound File";
            // 
            // imgListEmpty
            // 
            this.imgListEmpty.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgListEmpty.ImageSize = new System.Drawing.Size(1, 1);
            this.imgListEmpty.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Image = global::CydeDor.Properties.Resources.FloppyDisk16;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(545, 479);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(118, 24);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "     &Save and Deploy";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Image = global::CydeDor.Properties.Resources.Close16;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(669, 479);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(118, 24);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "   &Cancel Changes";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApplyAllMySettings
            // 
            this.buttonApplyAllMySettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonApplyAllMySettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonApplyAllMySettings.Location = new System.Drawing.Point(3, 479);
            this.buttonApplyAllMySettings.Name = "buttonApplyAllMySettings";
            this.buttonApplyAllMySettings.Size = new System.Drawing.Size(387, 24);
            this.buttonApplyAllMySettings.TabIndex = 3;
            this.buttonApplyAllMySettings.Text = "Copy My Current Setting Column to Deployable Setting Column";
            this.buttonApplyAllMySettings.UseVisualStyleBackColor = true;
            this.buttonApplyAllMySettings.Click += new System.EventHandler(this.buttonApplyAllMySettings_Click);
            // 
            // buttonApplyAllEBSettings
            // 
            this.buttonApplyAllEBSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonApplyAllEBSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonApplyAllEBSettings.Location = new System.Drawing.Point(3, 450);
            this.buttonApplyAllEBSettings.Name = "buttonApplyAllEBSettings";
            this.buttonApplyAllEBSettings.Size = new System.Drawing.Size(387, 24);
            this.buttonApplyAllEBSettings.TabIndex = 2;
            this.buttonApplyAllEBSettings.Text = "Copy Default Setting Column to the Deployable Setting Column";
            this.buttonApplyAllEBSettings.UseVisualStyleBackColor = true;
            this.buttonApplyAllEBSettings.Click += new System.EventHandler(this.buttonApplyAllEBSettings_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 359);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(784, 86);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAssignProfile);
            this.panel1.Controls.Add(this.btnAddProfile);
            this.panel1.Controls.Add(this.btnEditProfile);
            this.panel1.Controls.Add(this.btnDeleteProfile);
            this.panel1.Controls.Add(this.cbProfileToEdit);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.buttonApplyAllEBSettings);
            this.panel1.Controls.Add(this.gridControlSettings);
            this.panel1.Controls.Add(this.buttonApplyAllMySettings);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 511);
            this.panel1.TabIndex = 6;
            // 
            // btnAssignProfile
            // 
            this.btnAssignProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAssignProfile.Image = global::CydeDor.Properties.Resources.Group16;
            this.btnAssignProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAssignProfile.Location = new System.Drawing.Point(669, 452);
            this.btnAssignProfile.Name = "btnAssignProfile";
            this.btnAssignProfile.Size = new System.Drawing.Size(118, 24);
            this.btnAssignProfile.TabIndex = 17;
            this.btnAssignProfile.Text = "Assign Profile";
            this.btnAssignProfile.UseVisualStyleBackColor = true;
            this.btnAssignProfile.Click += new System.EventHandler(this.btnAssignProfile_Click);
            // 
            // btnAddProfile
            // 
            this.btnAddProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddProfile.Image = global::CydeDor.Properties.Resources.MessageAdd16;
            this.btnAddProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddProfile.Location = new System.Drawing.Point(466, 3);
            this.btnAddProfile.Name = "btnAddProfile";
            this.btnAddProfile.Size = new System.Drawing.Size(103, 24);
            this.btnAddProfile.TabIndex = 14;
            this.btnAddProfile.Text = "    Add Profile";
            this.btnAddProfile.UseVisualStyleBackColor = true;
            this.btnAddProfile.Click += new System.EventHandler(this.btnAddProfile_Click);
            // 
            // btnEditProfile
            // 
            this.btnEditProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditProfile.Image = global::CydeDor.Properties.Resources.MessageEdit16;
            this.btnEditProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditProfile.Location = new System.Drawing.Point(575, 3);
            this.btnEditProfile.Name = "btnEditProfile";
            this.btnEditProfile.Size = new System.Drawing.Size(103, 24);
            this.btnEditProfile.TabIndex = 15;
            this.btnEditProfile.Text = "    Edit Profile";
            this.btnEditProfile.UseVisualStyleBackColor = true;
            this.btnEditProfile.Click += new System.EventHandler(this.btnEditProfile_Click);
            // 
            // btnDeleteProfile
            // 
            this.btnDeleteProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteProfile.Image = global::CydeDor.Properties.Resources.MessageDelete16;
            this.btnDeleteProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteProfile.Location = new System.Drawing.Point(684, 3);
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.Size = new System.Drawing.Size(103, 24);
            this.btnDeleteProfile.TabIndex = 16;
            this.btnDeleteProfile.Text = "    Delete Profile";
            this.btnDeleteProfile.UseVisualStyleBackColor = true;
            this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
            // 
            // cbProfileToEdit
            // 
            this.cbProfileToEdit.DisplayMember = "ProfileName";
            this.cbProfileToEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfileToEdit.FormattingEnabled = true;
            this.cbProfileToEdit.Location = new System.Drawing.Point(140, 5);
            this.cbProfileToEdit.Name = "cbProfileToEdit";
            this.cbProfileToEdit.Size = new System.Drawing.Size(230, 21);
            this.cbProfileToEdit.TabIndex = 13;
            this.cbProfileToEdit.ValueMember = "OrgUserSettingsProfileSys";
            this.cbProfileToEdit.SelectedIndexChanged += new System.EventHandler(this.cbProfileToEdit_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Editing Settings Profile:";
            // 
            // OrgUserSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl);
            this.Controls.Add(this.popupContainerControlPopupNotifications);
            this.Controls.Add(this.panel1);
            this.Name = "OrgUserSettingsUC";
            this.Size = new System.Drawing.Size(790, 511);
            this.Load += new System.EventHandler(this.OrgUserSettingsUC_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OrgUserSettingsUC_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditChatSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxButtonFormatTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupCalendarSyncInterface)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
            this.popupContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRangeTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditFontStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupNoteTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupExitButtonMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroupMiniViewBackgroundColorOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormWindowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusWithPrevAndCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusWithPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditStandardViewColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDefaultViews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditToolbarButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxBoardDockPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusWithAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxLocationsWithAllAndMyLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxGroupsWithAllAndMyFriends)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatusTypesWithAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxDefaultViews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxScheduleViewTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxLeftClickMouseFuntion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEditPopupNotifications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlPopupNotifications)).EndInit();
            this.popupContainerControlPopupNotifications.ResumeLayout(false);
            this.popupContainerControlPopupNotifications.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditToolbarShowHideButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxGuestPopupNotificationMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxGuestPopupNotificationMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxCalendars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxTAPIProviders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxUserTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditGuestViewColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditResourceViewColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditWorkListViewColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStatusAlertSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNoteAlertSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditGuestAlertSound)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}

	}
}
