using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using HelperLibrary;

using CydeDor.BasicData;

namespace CydeDor.UserControls.Administration
{
    /// <summary>
    /// The declaration part of the custom columns editor: its state, the controls its other parts
    /// use and their layout. The control has two uses: the administrators' editor of the column
    /// categories and custom columns of an organisation (the tree, an edit box under it and the
    /// admin context menu), and the value view of one contact, status history record, future
    /// status or work item (the tree with a Value column, see the ShowValues... methods).
    /// </summary>
    public partial class CustomColumnsUC : UserControl, IAdministrationTab
    {
        /// <summary>
        /// The session's data layer; its calls in this class go to EIOBoardData.DABoard, not to the DABoard type.
        /// </summary>
        private static DABoard DABoard { get { return EIOBoardData.DABoard; } }

        #region Fields
        private int organizationSys = -1;
        private UserInfo userInfo;
        private CustomColumnValues valuesMode = CustomColumnValues.None;
        private bool showValuesEditable;
        private CustomColumnsUCState ucState = CustomColumnsUCState.Normal;
        private int? filterSys;
        private List<BDCustomColumns> customColumns = new List<BDCustomColumns>();
        private List<BDCustomColumns> customColumnsNotFiltered = new List<BDCustomColumns>();
        private List<BDCustomColumnOptions> customColumnOptions = new List<BDCustomColumnOptions>();
        private List<BDCustomColumnOptions> customColumnOptionsNotFiltered = new List<BDCustomColumnOptions>();
        private List<BDColumnCategories> columnCategories = new List<BDColumnCategories>();
        private List<BDColumnCategories> columnCategoriesNotFiltered = new List<BDColumnCategories>();
        private ColumnCategorySystems columnCategorySystem = ColumnCategorySystems.None;
        private MapArrayList<int, RepositoryItem> customColumnRepository = new MapArrayList<int, RepositoryItem>();
        private List<BDDataTypeFormats> dataTypeFormats;
        private List<BDContactColumnValues> contactColumnValues = new List<BDContactColumnValues>();
        private List<BDStatusHistoryColumnValues> statusHistoryColumnValues = new List<BDStatusHistoryColumnValues>();
        private List<BDFutureStatusColumnValues> futureStatusColumnValues = new List<BDFutureStatusColumnValues>();
        private List<BDWorkItemColumnValues> workItemColumnValues = new List<BDWorkItemColumnValues>();
        private int statusHistorySys;
        private int futureStatusSys;
        private int workItemSys;
        /// <summary>
        /// True when the shown work item is already cancelled, so choosing Cancelled again needs no
        /// permission check.
        /// </summary>
        private bool workItemCancelled;
        private MapArrayList<CustomColumnMappedColumn, bool> enabledColumns = new MapArrayList<CustomColumnMappedColumn, bool>();
        private BDColumnCategories lastSelectedColumnCategory;
        private BDCustomColumns lastSelectedCustomColumn;
        private int lastTopVisibleNodeIndex;
        private int? selectColumnCategorySys;
        private int? selectCustomColumnSys;
        private TreeListNode nodeHomeInfo;
        private bool reRunBWLoadData;
        private Font fntBold;
        private CredentialsValidator validator;
        #endregion

        #region Controls
        private IContainer components;
        private GroupBox groupBoxTree;
        private Label labelHeader;
        private TreeList treeListColumns;
        private TreeListColumn treeListColumnName;
        private TreeListColumn treeListColumnValue;
        private TreeListColumn treeListColumnVisible;
        private TreeListColumn treeListColumnRequired;
        private TreeListColumn treeListColumnSystem;
        private TreeListColumn treeListColumnDataType;
        private TreeListColumn treeListColumnDataFormat;
        private TreeListColumn treeListColumnDescription;
        private TreeListColumn treeListColumnPosition;
        private GroupBox groupBoxEdit;
        private Label labelCustomColumnName;
        private TextBox txtName;
        private Label labelCustomColumnDescription;
        private TextBox txtDescription;
        private Label lblSystemName;
        private CheckBox chkVisible;
        private CheckBox chkRequired;
        private CheckBox chkUnique;
        private CheckBox chkSystem;
        private Panel panelExtraCustomColumn;
        private Label lblFormat;
        private AdvComboBox cmbDataType;
        private Label lblFormatValue;
        private AdvComboBox cmbDataFormat;
        private Label lblPhoneNumberFormat;
        private AdvComboBox cmbPhoneNumberFormat;
        private Label lblLength;
        private NumericUpDown numLength;
        private TextBox txtDefaultText;
        private CheckBox chkMultilineOrSelectMultiple;
        private CheckBox chkAutoAccountForTimezone;
        private CheckBox ChkShowAsOptions;
        private Button btnCustomOptions;
        private Label lblExample;
        private RichTextBox rtbExample;
        private Button buttonSave;
        private Button buttonCancel;
        private Panel panelHelp;
        private ContextMenuStrip contextMenuStripAdmin;
        private ToolStripMenuItem addColumnCategoryToolStripMenuItem;
        private ToolStripMenuItem toRootMenuToolStripMenuItem;
        private ToolStripMenuItem underColumnCategoryToolStripMenuItem;
        private ToolStripMenuItem addCustomColumnToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem manageCustomOptionsToolStripMenuItem;
        private ToolStripMenuItem manageFieldsFileToolStripMenuItem;
        private ToolStripMenuItem manageWebPageUrlToolStripMenuItem;
        private ToolStripMenuItem manageFormulaToolStripMenuItem;
        private ToolStripMenuItem manageRulesToolStripMenuItem;
        private ToolStripMenuItem manageLinkedListToolStripMenuItem;
        private ContextMenuStrip contextMenuStripUser;
        private ToolStripMenuItem copyValueToolStripMenuItem;
        private ImageList imageListColumns;
        private ImageList imageListWorkListStatusType;
        private BackgroundWorker bwLoadData;
        private RepositoryItemTextEdit repositoryItemTextEdit;
        private RepositoryItemTextEdit repositoryItemTextEditReadOnly;
        private RepositoryItemTextEdit repositoryItemTextEditPassword;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private RepositoryItemCheckEdit repositoryItemCheckEditReadOnly;
        private RepositoryItemDateEdit repositoryItemDateEdit;
        private RepositoryItemDateEdit repositoryItemDateTimeEdit;
        private RepositoryItemTimeEdit repositoryItemTimeEdit;
        private RepositoryItemSpinEdit repositoryItemSpinEditInt;
        private RepositoryItemSpinEdit repositoryItemSpinEditDouble;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEditReadOnly;
        private RepositoryItemPictureEdit repositoryItemPictureEditReadOnly;
        private RepositoryItemButtonEdit repositoryItemButtonBrowsePicture;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxUsers;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxUsersReadOnly;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxUserTypes;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxMobileCarriers;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxRFCodeTags;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxWorkItemStatuses;
        #endregion

        public CustomColumnsUC()
        {
            InitializeComponent();
            fntBold = new Font(this.Font, FontStyle.Bold);
            this.Disposed += (s, e) => fntBold.Dispose();
            HandleControls(true);
        }

        #region Properties
        /// <summary>
        /// Raised once the columns (and values) have been loaded and the tree is rebuilt.
        /// </summary>
        public event EventHandler DataLoaded;

        /// <summary>
        /// The organisation whose columns are shown. A negative value means the logged-in user's
        /// organisation, taken on the first read after logon. Setting another organisation reloads.
        /// </summary>
        public int OrganizationSys
        {
            get
            {
                if (organizationSys < 0 && EIOBoardData.DABoard != null && EIOBoardData.IsLoggedIn())
                    organizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                return organizationSys;
            }
            set
            {
                // The getter may already have taken the user's organisation; it is loaded all the same.
                if (organizationSys == value && IsCustomColumnsLoaded)
                    return;
                organizationSys = value;
                if (value > 0 && !DesignMode)
                    RunBWLoadData();
            }
        }

        /// <summary>
        /// What the control is doing; the layout follows it on HandleControls.
        /// </summary>
        public CustomColumnsUCState UCState
        {
            get { return ucState; }
            set { ucState = value; }
        }

        /// <summary>
        /// Set when the user changed a value in the value view; the host clears it after saving.
        /// </summary>
        public bool ValuesChanged { get; set; }

        /// <summary>
        /// True once the tree holds the loaded columns.
        /// </summary>
        public bool IsCustomColumnsLoaded { get; private set; }

        /// <summary>
        /// Caption of the tree's group box; null gives the default caption of the mode.
        /// </summary>
        [DefaultValue(null)]
        public string CustomTitle { get; set; }

        /// <summary>
        /// The filter (OrganizationFilter) that limits the columns and options shown to the user
        /// who edits values; null shows them all. Changing it reapplies the filter.
        /// </summary>
        [DefaultValue(null)]
        public int? FilterSys
        {
            get { return filterSys; }
            set
            {
                if (filterSys == value)
                    return;
                filterSys = value;
                if (IsCustomColumnsLoaded)
                    RunBWLoadData();
            }
        }

        /// <summary>
        /// The administration form asks before it leaves the tab: an open add or edit is pending
        /// work.
        /// </summary>
        public bool IsEditing
        {
            get { return UCState != CustomColumnsUCState.Normal && UCState != CustomColumnsUCState.ShowValues && UCState != CustomColumnsUCState.Default; }
        }

        /// <summary>
        /// The contact whose values are shown.
        /// </summary>
        public UserInfo UserInfo
        {
            get { return userInfo; }
        }
        #endregion

        #region Value modes
        /// <summary>
        /// Shows the contact columns of user with their values.
        /// </summary>
        public void ShowValuesContactMode(UserInfo user, bool editable)
        {
            ShowValues(CustomColumnValues.View, ColumnCategorySystems.Contact, user, user != null ? user.OrganizationSys : -1, editable);
        }

        /// <summary>
        /// Shows the status columns of user (for example the patient whose status changes).
        /// </summary>
        public void ShowValuesCurrentStatusMode(UserInfo user, bool editable)
        {
            ShowValues(CustomColumnValues.CurrentStatus, ColumnCategorySystems.Status, user, user != null ? user.OrganizationSys : -1, editable);
        }

        /// <summary>
        /// Shows the status columns of an organisation without a contact (nothing selected yet).
        /// </summary>
        public void ShowValuesCurrentStatusMode(int organizationSys, bool editable)
        {
            ShowValues(CustomColumnValues.CurrentStatus, ColumnCategorySystems.Status, null, organizationSys, editable);
        }

        /// <summary>
        /// Shows the status columns of one status history record (0: a new record).
        /// </summary>
        public void ShowValuesStatusHistoryMode(int organizationSys, bool editable, int statusHistorySys)
        {
            this.statusHistorySys = statusHistorySys;
            ShowValues(CustomColumnValues.StatusHistory, ColumnCategorySystems.Status, null, organizationSys, editable);
        }

        private void ShowValues(CustomColumnValues mode, ColumnCategorySystems system, UserInfo user, int organization, bool editable)
        {
            this.valuesMode = mode;
            this.columnCategorySystem = system;
            this.userInfo = user;
            this.showValuesEditable = editable;
            this.ValuesChanged = false;
            this.UCState = CustomColumnsUCState.ShowValues;
            HandleControls(true);
            if (organizationSys != organization || organization <= 0)
                this.OrganizationSys = organization;
            else
                RunBWLoadData();
        }
        #endregion

        /// <summary>
        /// Lays the control out for the current UCState and reloads the edit fields.
        /// </summary>
        private void HandleControls()
        {
            HandleControls(true);
        }

        /// <summary>
        /// Whether node's name is free among siblingNodes (its own level when null), compared with
        /// the nodes of the same kind.
        /// </summary>
        private bool ValidateNodeName(bool showErrorMessage, TreeListNodes siblingNodes, TreeListNode node)
        {
            return ValidateNodeName(showErrorMessage, siblingNodes, node, null, null);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBoxTree = new GroupBox();
            this.labelHeader = new Label();
            this.treeListColumns = new TreeList();
            this.treeListColumnName = new TreeListColumn();
            this.treeListColumnValue = new TreeListColumn();
            this.treeListColumnVisible = new TreeListColumn();
            this.treeListColumnRequired = new TreeListColumn();
            this.treeListColumnSystem = new TreeListColumn();
            this.treeListColumnDataType = new TreeListColumn();
            this.treeListColumnDataFormat = new TreeListColumn();
            this.treeListColumnDescription = new TreeListColumn();
            this.treeListColumnPosition = new TreeListColumn();
            this.groupBoxEdit = new GroupBox();
            this.labelCustomColumnName = new Label();
            this.txtName = new TextBox();
            this.labelCustomColumnDescription = new Label();
            this.txtDescription = new TextBox();
            this.lblSystemName = new Label();
            this.chkVisible = new CheckBox();
            this.chkRequired = new CheckBox();
            this.chkUnique = new CheckBox();
            this.chkSystem = new CheckBox();
            this.panelExtraCustomColumn = new Panel();
            this.lblFormat = new Label();
            this.cmbDataType = new AdvComboBox();
            this.lblFormatValue = new Label();
            this.cmbDataFormat = new AdvComboBox();
            this.lblPhoneNumberFormat = new Label();
            this.cmbPhoneNumberFormat = new AdvComboBox();
            this.lblLength = new Label();
            this.numLength = new NumericUpDown();
            this.txtDefaultText = new TextBox();
            this.chkMultilineOrSelectMultiple = new CheckBox();
            this.chkAutoAccountForTimezone = new CheckBox();
            this.ChkShowAsOptions = new CheckBox();
            this.btnCustomOptions = new Button();
            this.lblExample = new Label();
            this.rtbExample = new RichTextBox();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.panelHelp = new Panel();
            this.contextMenuStripAdmin = new ContextMenuStrip(this.components);
            this.addColumnCategoryToolStripMenuItem = new ToolStripMenuItem();
            this.toRootMenuToolStripMenuItem = new ToolStripMenuItem();
            this.underColumnCategoryToolStripMenuItem = new ToolStripMenuItem();
            this.addCustomColumnToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.manageCustomOptionsToolStripMenuItem = new ToolStripMenuItem();
            this.manageFieldsFileToolStripMenuItem = new ToolStripMenuItem();
            this.manageWebPageUrlToolStripMenuItem = new ToolStripMenuItem();
            this.manageFormulaToolStripMenuItem = new ToolStripMenuItem();
            this.manageRulesToolStripMenuItem = new ToolStripMenuItem();
            this.manageLinkedListToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripUser = new ContextMenuStrip(this.components);
            this.copyValueToolStripMenuItem = new ToolStripMenuItem();
            this.imageListColumns = new ImageList(this.components);
            this.imageListWorkListStatusType = new ImageList(this.components);
            this.bwLoadData = new BackgroundWorker();
            this.repositoryItemTextEdit = new RepositoryItemTextEdit();
            this.repositoryItemTextEditReadOnly = new RepositoryItemTextEdit();
            this.repositoryItemTextEditPassword = new RepositoryItemTextEdit();
            this.repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEditReadOnly = new RepositoryItemCheckEdit();
            this.repositoryItemDateEdit = new RepositoryItemDateEdit();
            this.repositoryItemDateTimeEdit = new RepositoryItemDateEdit();
            this.repositoryItemTimeEdit = new RepositoryItemTimeEdit();
            this.repositoryItemSpinEditInt = new RepositoryItemSpinEdit();
            this.repositoryItemSpinEditDouble = new RepositoryItemSpinEdit();
            this.repositoryItemHyperLinkEditReadOnly = new RepositoryItemHyperLinkEdit();
            this.repositoryItemPictureEditReadOnly = new RepositoryItemPictureEdit();
            this.repositoryItemButtonBrowsePicture = new RepositoryItemButtonEdit();
            this.repositoryItemImageComboBoxUsers = new RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxUsersReadOnly = new RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxUserTypes = new RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxMobileCarriers = new RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxRFCodeTags = new RepositoryItemImageComboBox();
            this.repositoryItemImageComboBoxWorkItemStatuses = new RepositoryItemImageComboBox();
            this.SuspendLayout();
            //
            // the repository items: read-only ones for the value view, editable ones for editing
            //
            this.repositoryItemTextEditReadOnly.ReadOnly = true;
            this.repositoryItemCheckEditReadOnly.ReadOnly = true;
            this.repositoryItemHyperLinkEditReadOnly.ReadOnly = true;
            this.repositoryItemPictureEditReadOnly.ReadOnly = true;
            this.repositoryItemImageComboBoxUsersReadOnly.ReadOnly = true;
            this.repositoryItemTextEditPassword.PasswordChar = '*';
            this.repositoryItemSpinEditInt.IsFloatValue = false;
            this.repositoryItemHyperLinkEditReadOnly.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.repositoryItemHyperLinkEditReadOnly_OpenLink);
            this.repositoryItemButtonBrowsePicture.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonBrowsePicture_ButtonClick);
            foreach (RepositoryItem item in new RepositoryItem[] { this.repositoryItemTextEdit, this.repositoryItemTextEditReadOnly, this.repositoryItemTextEditPassword,
                this.repositoryItemCheckEdit, this.repositoryItemCheckEditReadOnly, this.repositoryItemDateEdit, this.repositoryItemDateTimeEdit, this.repositoryItemTimeEdit,
                this.repositoryItemSpinEditInt, this.repositoryItemSpinEditDouble, this.repositoryItemHyperLinkEditReadOnly, this.repositoryItemPictureEditReadOnly,
                this.repositoryItemButtonBrowsePicture, this.repositoryItemImageComboBoxUsers, this.repositoryItemImageComboBoxUsersReadOnly, this.repositoryItemImageComboBoxUserTypes,
                this.repositoryItemImageComboBoxMobileCarriers, this.repositoryItemImageComboBoxRFCodeTags, this.repositoryItemImageComboBoxWorkItemStatuses })
                this.treeListColumns.RepositoryItems.Add(item);
            //
            // imageListColumns: the tree's node images (UCDataImages.ColumnImageTypes)
            //
            this.imageListColumns.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListColumns.ImageSize = new Size(16, 16);
            foreach (Image image in new Image[] { Properties.ResourcesEx.SelectedColumn16, Properties.ResourcesEx.Doc16, Properties.ResourcesEx.SelectedColumn16, Properties.ResourcesEx.Doc16 })
                this.imageListColumns.Images.Add(image);
            this.imageListWorkListStatusType.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListWorkListStatusType.ImageSize = new Size(16, 16);
            //
            // groupBoxTree: the header label over the tree of categories and columns
            //
            this.groupBoxTree.Controls.Add(this.treeListColumns);
            this.groupBoxTree.Controls.Add(this.labelHeader);
            this.groupBoxTree.Dock = DockStyle.Top;
            this.groupBoxTree.Name = "groupBoxTree";
            this.groupBoxTree.Size = new Size(560, 260);
            this.groupBoxTree.Text = "Manage Fields";
            this.labelHeader.AllowDrop = true;
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(554, 20);
            this.labelHeader.Text = "Drop here to move to the top level";
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.labelHeader.DragOver += new DragEventHandler(this.labelHeader_DragOver);
            this.labelHeader.DragDrop += new DragEventHandler(this.labelHeader_DragDrop);
            //
            // treeListColumns
            //
            // In the order of the values each node is appended with (CustomColumnsUC.Repositories.cs).
            this.treeListColumns.Columns.AddRange(new TreeListColumn[] { this.treeListColumnName, this.treeListColumnDescription, this.treeListColumnSystem,
                this.treeListColumnVisible, this.treeListColumnRequired, this.treeListColumnDataType, this.treeListColumnDataFormat, this.treeListColumnValue, this.treeListColumnPosition });
            this.treeListColumns.Dock = DockStyle.Fill;
            this.treeListColumns.Name = "treeListColumns";
            this.treeListColumns.AllowDrop = true;
            this.treeListColumns.DragOver += new DragEventHandler(this.treeListCustomColumns_DragOver);
            this.treeListColumns.DragDrop += new DragEventHandler(this.treeListCustomColumns_DragDrop);
            this.treeListColumns.AfterDragNode += new AfterDragNodeEventHandler(this.treeListColumns_AfterDragNode);
            this.treeListColumns.MouseDown += new MouseEventHandler(this.treeListCustomColumns_MouseDown);
            this.treeListColumns.MouseDoubleClick += new MouseEventHandler(this.treeListCustomColumns_MouseDoubleClick);
            this.treeListColumns.MouseClick += new MouseEventHandler(this.treeListColumns_MouseClick);
            this.treeListColumns.KeyDown += new KeyEventHandler(this.treeListCustomColumns_KeyDown);
            this.treeListColumns.KeyUp += new KeyEventHandler(this.treeListColumns_KeyUp);
            this.treeListColumns.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.treeListColumns_CustomNodeCellEdit);
            this.treeListColumns.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeListColumns_CustomDrawNodeCell);
            this.treeListColumns.CellValueChanged += new CellValueChangedEventHandler(this.treeListColumns_CellValueChanged);
            SetColumn(this.treeListColumnName, "Name", "ColumnName", 0, 180);
            SetColumn(this.treeListColumnValue, "Value", "ColumnValue", 1, 220);
            SetColumn(this.treeListColumnVisible, "Visible", "IsVisible", 2, 50);
            SetColumn(this.treeListColumnRequired, "Required", "Required", 3, 60);
            SetColumn(this.treeListColumnSystem, "System", "IsSystem", 4, 50);
            SetColumn(this.treeListColumnDataType, "Data Type", "DataType", 5, 90);
            SetColumn(this.treeListColumnDataFormat, "Data Format", "DataFormat", 6, 90);
            SetColumn(this.treeListColumnDescription, "Description", "Description", 7, 160);
            SetColumn(this.treeListColumnPosition, "Position", "Position", -1, 50);
            //
            // groupBoxEdit: the fields of the category or column being added or edited
            //
            this.groupBoxEdit.Dock = DockStyle.Bottom;
            this.groupBoxEdit.Name = "groupBoxEdit";
            this.groupBoxEdit.Size = new Size(560, 250);
            this.groupBoxEdit.Visible = false;
            PlaceLabeled(this.groupBoxEdit, this.labelCustomColumnName, "Name", this.txtName, 10, 20, 250);
            PlaceLabeled(this.groupBoxEdit, this.labelCustomColumnDescription, "Description", this.txtDescription, 10, 62, 250);
            this.lblSystemName.AutoSize = true;
            this.lblSystemName.Location = new Point(270, 40);
            this.lblSystemName.Name = "lblSystemName";
            this.groupBoxEdit.Controls.Add(this.lblSystemName);
            PlaceCheck(this.groupBoxEdit, this.chkVisible, "Visible", 10, 106);
            PlaceCheck(this.groupBoxEdit, this.chkRequired, "Required", 100, 106);
            PlaceCheck(this.groupBoxEdit, this.chkUnique, "Unique", 190, 106);
            PlaceCheck(this.groupBoxEdit, this.chkSystem, "System", 280, 106);
            this.chkSystem.Enabled = false;
            this.panelExtraCustomColumn.Location = new Point(6, 128);
            this.panelExtraCustomColumn.Name = "panelExtraCustomColumn";
            this.panelExtraCustomColumn.Size = new Size(548, 84);
            this.panelExtraCustomColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxEdit.Controls.Add(this.panelExtraCustomColumn);
            PlaceLabeled(this.panelExtraCustomColumn, this.lblFormat, "Data type", this.cmbDataType, 4, 0, 130);
            PlaceLabeled(this.panelExtraCustomColumn, this.lblFormatValue, "Format", this.cmbDataFormat, 140, 0, 130);
            PlaceLabeled(this.panelExtraCustomColumn, this.lblPhoneNumberFormat, "Phone number format", this.cmbPhoneNumberFormat, 276, 0, 130);
            PlaceLabeled(this.panelExtraCustomColumn, this.lblLength, "Length", this.numLength, 412, 0, 60);
            this.cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPhoneNumberFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.numLength.Maximum = 8000;
            this.numLength.Minimum = 1;
            this.numLength.Value = 50;
            this.cmbDataType.SelectedIndexChanged += new EventHandler(this.cmbDataType_SelectedIndexChanged);
            this.cmbDataFormat.SelectedIndexChanged += new EventHandler(this.cmbDataFormat_SelectedIndexChanged);
            PlaceCheck(this.panelExtraCustomColumn, this.chkMultilineOrSelectMultiple, "Multiline", 4, 44);
            PlaceCheck(this.panelExtraCustomColumn, this.chkAutoAccountForTimezone, "Account for time zone", 120, 44);
            PlaceCheck(this.panelExtraCustomColumn, this.ChkShowAsOptions, "Show as options", 290, 44);
            this.btnCustomOptions.Location = new Point(412, 40);
            this.btnCustomOptions.Name = "btnCustomOptions";
            this.btnCustomOptions.Size = new Size(110, 23);
            this.btnCustomOptions.Text = "Options...";
            this.btnCustomOptions.Click += new EventHandler(this.btnCustomOptions_Click);
            this.panelExtraCustomColumn.Controls.Add(this.btnCustomOptions);
            this.txtDefaultText.Location = new Point(4, 64);
            this.txtDefaultText.Name = "txtDefaultText";
            this.txtDefaultText.Size = new Size(268, 20);
            this.panelExtraCustomColumn.Controls.Add(this.txtDefaultText);
            this.lblExample.AutoSize = true;
            this.lblExample.Location = new Point(10, 214);
            this.lblExample.Name = "lblExample";
            this.lblExample.Text = "Example:";
            this.groupBoxEdit.Controls.Add(this.lblExample);
            this.rtbExample.Location = new Point(70, 212);
            this.rtbExample.Name = "rtbExample";
            this.rtbExample.ReadOnly = true;
            this.rtbExample.Size = new Size(300, 30);
            this.rtbExample.LinkClicked += new LinkClickedEventHandler(this.rtbExample_LinkClicked);
            this.groupBoxEdit.Controls.Add(this.rtbExample);
            this.buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSave.Location = new Point(398, 216);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(75, 24);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Location = new Point(479, 216);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.groupBoxEdit.Controls.Add(this.buttonSave);
            this.groupBoxEdit.Controls.Add(this.buttonCancel);
            foreach (Control control in new Control[] { this.txtName, this.txtDescription, this.txtDefaultText, this.numLength, this.cmbDataType, this.cmbDataFormat, this.cmbPhoneNumberFormat })
                control.KeyDown += new KeyEventHandler(this.EditingControls_KeyDown);
            //
            // panelHelp: how to use the editor
            //
            Label help = new Label();
            help.Dock = DockStyle.Fill;
            help.Text = "Right-click the tree to add, edit or delete column categories and columns. Drag a node to move it.";
            this.panelHelp.Controls.Add(help);
            this.panelHelp.Dock = DockStyle.Bottom;
            this.panelHelp.Name = "panelHelp";
            this.panelHelp.Size = new Size(560, 36);
            //
            // the context menus
            //
            this.contextMenuStripAdmin.Items.AddRange(new ToolStripItem[] { this.addColumnCategoryToolStripMenuItem, this.addCustomColumnToolStripMenuItem, this.editToolStripMenuItem, this.deleteToolStripMenuItem,
                new ToolStripSeparator(), this.manageCustomOptionsToolStripMenuItem, this.manageFieldsFileToolStripMenuItem, this.manageWebPageUrlToolStripMenuItem,
                this.manageFormulaToolStripMenuItem, this.manageRulesToolStripMenuItem, this.manageLinkedListToolStripMenuItem });
            this.contextMenuStripAdmin.Name = "contextMenuStripAdmin";
            this.contextMenuStripAdmin.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            this.addColumnCategoryToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.toRootMenuToolStripMenuItem, this.underColumnCategoryToolStripMenuItem });
            SetItem(this.addColumnCategoryToolStripMenuItem, "Add column category", null);
            SetItem(this.toRootMenuToolStripMenuItem, "At the top level", this.toRootMenuToolStripMenuItem_Click);
            SetItem(this.underColumnCategoryToolStripMenuItem, "Under the selected category", this.underColumnCategoryToolStripMenuItem_Click);
            SetItem(this.addCustomColumnToolStripMenuItem, "Add column", this.addCustomColumnToolStripMenuItem_Click);
            SetItem(this.editToolStripMenuItem, "Edit", this.editToolStripMenuItem_Click);
            SetItem(this.deleteToolStripMenuItem, "Delete", this.deleteToolStripMenuItem_Click);
            SetItem(this.manageCustomOptionsToolStripMenuItem, "Manage options...", this.btnCustomOptions_Click);
            SetItem(this.manageFieldsFileToolStripMenuItem, "Manage fields file...", this.manageFieldsFileToolStripMenuItem_Click);
            SetItem(this.manageWebPageUrlToolStripMenuItem, "Manage web page URL...", this.manageWebPageUrlToolStripMenuItem_Click);
            SetItem(this.manageFormulaToolStripMenuItem, "Manage formula...", this.manageFormulaToolStripMenuItem_Click);
            SetItem(this.manageRulesToolStripMenuItem, "Manage rules...", this.manageRulesToolStripMenuItem_Click);
            SetItem(this.manageLinkedListToolStripMenuItem, "Manage linked list...", this.manageLinkedListToolStripMenuItem_Click);
            this.contextMenuStripUser.Items.Add(this.copyValueToolStripMenuItem);
            this.contextMenuStripUser.Name = "contextMenuStripUser";
            this.contextMenuStripUser.Opening += new CancelEventHandler(this.contextMenuStripUser_Opening);
            SetItem(this.copyValueToolStripMenuItem, "Copy value", this.copyValueToolStripMenuItem_Click);
            //
            // bwLoadData: loads categories, columns, options and values off the UI thread
            //
            this.bwLoadData.WorkerReportsProgress = true;
            this.bwLoadData.WorkerSupportsCancellation = true;
            this.bwLoadData.DoWork += new DoWorkEventHandler(this.bwLoadData_DoWork);
            this.bwLoadData.ProgressChanged += new ProgressChangedEventHandler(this.bwLoadData_ProgressChanged);
            this.bwLoadData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoadData_RunWorkerCompleted);
            //
            // CustomColumnsUC
            //
            this.Controls.Add(this.groupBoxEdit);
            this.Controls.Add(this.panelHelp);
            this.Controls.Add(this.groupBoxTree);
            this.Name = "CustomColumnsUC";
            this.Size = new Size(560, 560);
            this.ResumeLayout(false);
        }

        private static void SetColumn(TreeListColumn column, string caption, string fieldName, int visibleIndex, int width)
        {
            column.Caption = caption;
            column.FieldName = fieldName;
            column.Name = "treeListColumn" + fieldName;
            column.Visible = visibleIndex >= 0;
            column.VisibleIndex = visibleIndex;
            column.Width = width;
        }

        private static void PlaceLabeled(Control parent, Label label, string text, Control field, int x, int y, int width)
        {
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = text;
            field.Location = new Point(x, y + 16);
            field.Size = new Size(width, 20);
            parent.Controls.Add(label);
            parent.Controls.Add(field);
        }

        private static void PlaceCheck(Control parent, CheckBox check, string text, int x, int y)
        {
            check.AutoSize = true;
            check.Location = new Point(x, y);
            check.Text = text;
            parent.Controls.Add(check);
        }

        private static void SetItem(ToolStripMenuItem item, string text, EventHandler click)
        {
            item.Text = text;
            if (click != null)
                item.Click += click;
        }
    }
}
