using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HelperLibrary;

namespace CydeDor
{
	/// <summary>
	/// The board's designer part: creates every control BoardUC.cs declares and lays them out:
	/// the search pane beside the views, the views' tab pages (the group tabs with the board grid,
	/// customers, resources, guests, work lists), the marquee, the status strip, the context menus,
	/// the background loaders and the timers.
	/// </summary>
	public partial class BoardUC : AsyncLoadDataUControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.marqueeUC = new MarqueeUC();
			this.label9 = new Label();
			this.comboBox2 = new ComboBox();
			this.comboBox3 = new ComboBox();
			this.label10 = new Label();
			this.label11 = new Label();
			this.textBox1 = new TextBox();
			this.label12 = new Label();
			this.comboBox4 = new ComboBox();
			this.tcView = new EBFlatTabControl();
			this.tabPageStandard = new TabPage();
			this.tabPageMini = new TabPage();
			this.tcBoard = new EBFlatTabControl();
			this.tabPageAll = new TabPage();
			this.dgvUserStatuses = new AdvDataGridView();
			this.statusStrip1 = new StatusStrip();
			this.tsStatus = new ToolStripStatusLabel();
			this.cmsGridHeader = new ContextMenuStrip(this.components);
			this.syncToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.cancelHeaderToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.cancelRowToolStripMenuItem = new ToolStripMenuItem();
			this.tsCounterDown = new ToolStripStatusLabel();
			this.tsProgressBar = new ToolStripProgressBar();
			this.receptionistCommentToolStripMenuItem = new ToolStripMenuItem();
			this.InStatusToolStripMenuItem1 = new ToolStripMenuItem();
			this.OutStatusToolStripMenuItem1 = new ToolStripMenuItem();
			this.UnavailableStatusToolStripMenuItem1 = new ToolStripMenuItem();
			this.OtherStatusToolStripMenuItem1 = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.addMyFriendToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.tsUserName = new ToolStripStatusLabel();
			this.cmsRow = new ContextMenuStrip(this.components);
			this.sendTextMessageToolStripMenuItem = new ToolStripMenuItem();
			this.tabPageMyFriends = new TabPage();
			this.addToNotificationsWatchToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItemAddToNotificationOneTIme = new ToolStripMenuItem();
			this.toolStripMenuItemContactDetails = new ToolStripMenuItem();
			this.toolStripMenuItemSendNote = new ToolStripMenuItem();
			this.splitContainerMarquee = new SplitContainer();
			this.tabPageResources = new TabPage();
			this.resourceAvailabilityUC = new ResourcesAvailabilityUC();
			this.tabPageCustomers = new TabPage();
			this.tabPageGuestLog = new TabPage();
			this.dataGridViewGuests = new AdvDataGridView();
			this.cmsGuests = new ContextMenuStrip(this.components);
			this.assignIDToolStripMenuItem = new ToolStripMenuItem();
			this.clearIDToolStripMenuItem = new ToolStripMenuItem();
			this.timerCounter = new System.Windows.Forms.Timer(this.components);
			this.timerCounterFlash = new System.Windows.Forms.Timer(this.components);
			this.printToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.printToolStripMenuItem1 = new ToolStripMenuItem();
			this.calendarToolStripMenuItem = new ToolStripMenuItem();
			this.printToolStripMenuItem2 = new ToolStripMenuItem();
			this.bwRefreshGrid = new BackgroundWorker();
			this.dataGridViewCustomers = new AdvDataGridView();
			this.markGuestOutStripSeparator = new ToolStripSeparator();
			this.markGuestOutToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.viewStatusHistoryToolStripMenuItem = new ToolStripMenuItem();
			this.tsChat = new ToolStripStatusLabel();
			this.ChatToolStripMenuItem = new ToolStripMenuItem();
			this.timerDrawing = new System.Windows.Forms.Timer(this.components);
			this.ColumnCustomer = new DataGridViewTextBoxColumn();
			this.ColumnContactName = new DataGridViewTextBoxColumn();
			this.ColumnContactType = new DataGridViewTextBoxColumn();
			this.ColumnExt = new DataGridViewTextBoxColumn();
			this.ColumnStatus = new DataGridViewTextBoxColumn();
			this.ColumnReturningDate = new DataGridViewTextBoxColumn();
			this.ColumnReturningTime = new DataGridViewTextBoxColumn();
			this.ColumnComment = new DataGridViewTextBoxColumn();
			this.contactDetailsToolStripMenuItem = new ToolStripMenuItem();
			this.bwLoadCustomers = new BackgroundWorker();
			this.bwLoadGuests = new BackgroundWorker();
			this.goToMeetingToolStripMenuItem = new ToolStripMenuItem();
			this.administerUserToolStripMenuItem = new ToolStripMenuItem();
			this.moveToGroupToolStripMenuItem = new ToolStripMenuItem();
			this.setGroupstoolStripMenuItem = new ToolStripMenuItem();
			this.groupMembershipToolStripMenuItem = new ToolStripMenuItem();
			this.dialToolStripMenuItem = new ToolStripMenuItem();
			this.extToolStripMenuItem = new ToolStripMenuItem();
			this.phoneToolStripMenuItem = new ToolStripMenuItem();
			this.homeToolStripMenuItem = new ToolStripMenuItem();
			this.pagerToolStripMenuItem = new ToolStripMenuItem();
			this.cellToolStripMenuItem = new ToolStripMenuItem();
			this.cmsGuestsHeader = new ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new ToolStripMenuItem();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.toolStripSeparator8 = new ToolStripSeparator();
			this.toolStripMenuItem2 = new ToolStripMenuItem();
			this.locationToolStripMenuItem = new ToolStripMenuItem();
			this.setLocationToolStripMenuItem = new ToolStripMenuItem();
			this.locationHistoryToolStripMenuItem = new ToolStripMenuItem();
			this.changeGuestStatusToolStripMenuItem = new ToolStripMenuItem();
			this.redoGuestSignInToolStripMenuItem = new ToolStripMenuItem();
			this.callHistoryToolStripMenuItem = new ToolStripMenuItem();
			this.gpsHistoryToolStripMenuItem = new ToolStripMenuItem();
			this.timerWaitTimeCounter = new System.Windows.Forms.Timer(this.components);
			this.timerAgeCounter = new System.Windows.Forms.Timer(this.components);
			this.tabPageWorkLists = new TabPage();
			this.datagridViewWorkLists = new AdvDataGridView();
			this.bwLoadWorkLists = new BackgroundWorker();
			this.cmsWorkListHeader = new ContextMenuStrip(this.components);
			this.toolStripMenuItem3 = new ToolStripMenuItem();
			this.toolStripSeparator9 = new ToolStripSeparator();
			this.toolStripSeparator10 = new ToolStripSeparator();
			this.toolStripMenuItem4 = new ToolStripMenuItem();
			this.cmsWorkItems = new ContextMenuStrip(this.components);
			this.toolStripMenuItemEditWorkItem = new ToolStripMenuItem();
			this.toolStripMenuItemDeleteWorkItem = new ToolStripMenuItem();
			this.toolStripSeparator12 = new ToolStripSeparator();
			this.toolStripMenuItem12 = new ToolStripMenuItem();
			this.PageToolStripMenuItem = new ToolStripMenuItem();
			this.buzzPagerToolStripMenuItem = new ToolStripMenuItem();
			this.sendPageMsgToolStripItem = new ToolStripMenuItem();
			this.presentStatusToolStripMenuItem = new ToolStripMenuItem();
			this.presentToolStripMenuItem = new ToolStripMenuItem();
			this.notPresentToolStripMenuItem = new ToolStripMenuItem();
			this.unknownToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItemViewUserStatusHistory = new ToolStripMenuItem();
			this.dischargePatientOrSignOutVisitorToolStripMenuItem = new ToolStripMenuItem();
			this.assignTagToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSepPrintBadge = new ToolStripSeparator();
			this.toolStripMenuItemDesignBadge = new ToolStripMenuItem();
			this.toolStripMenuItemPrintBadge = new ToolStripMenuItem();
			this.toolStripSeparatorPrintBadgeGuest = new ToolStripSeparator();
			this.toolStripMenuItemPrintBadgeGuest = new ToolStripMenuItem();
			this.splitContainer = new SplitContainer();
			this.pnlHeader = new Panel();
			this.lblPanelHeader = new Label();
			this.pnlSearch = new Panel();
			this.pnlFooter = new Panel();
			this.btnClose = new Button();
			this.cbUserType = new AdvComboBox();
			this.lblUserType = new Label();
			this.cbFilter = new AdvComboBox();
			this.lblFilter = new Label();
			this.checkBoxWithinSelectedGroup = new CheckBox();
			this.cbStatusType = new AdvComboBox();
			this.label5 = new Label();
			this.cbLocation = new AdvComboBox();
			this.cbOrganization = new AdvComboBox();
			this.cbStatus = new AdvComboBox();
			this.tbExt = new TextBox();
			this.tbName = new TextBox();
			this.labelOrganization = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
			this.syncToolStripMenuItem.Text = "Synchronize";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.cancelHeaderToolStripMenuItem.Name = "cancelHeaderToolStripMenuItem";
			this.cancelHeaderToolStripMenuItem.Text = "Cancel";
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.cancelRowToolStripMenuItem.Name = "cancelRowToolStripMenuItem";
			this.cancelRowToolStripMenuItem.Text = "Cancel";
			this.receptionistCommentToolStripMenuItem.Name = "receptionistCommentToolStripMenuItem";
			this.receptionistCommentToolStripMenuItem.Text = "Receptionist comment";
			this.InStatusToolStripMenuItem1.Name = "InStatusToolStripMenuItem1";
			this.InStatusToolStripMenuItem1.Text = "In";
			this.OutStatusToolStripMenuItem1.Name = "OutStatusToolStripMenuItem1";
			this.OutStatusToolStripMenuItem1.Text = "Out";
			this.UnavailableStatusToolStripMenuItem1.Name = "UnavailableStatusToolStripMenuItem1";
			this.UnavailableStatusToolStripMenuItem1.Text = "Unavailable";
			this.OtherStatusToolStripMenuItem1.Name = "OtherStatusToolStripMenuItem1";
			this.OtherStatusToolStripMenuItem1.Text = "Other...";
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.addMyFriendToolStripMenuItem.Name = "addMyFriendToolStripMenuItem";
			this.addMyFriendToolStripMenuItem.Text = "Add my friend";
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.sendTextMessageToolStripMenuItem.Name = "sendTextMessageToolStripMenuItem";
			this.sendTextMessageToolStripMenuItem.Text = "Send text message";
			this.addToNotificationsWatchToolStripMenuItem.Name = "addToNotificationsWatchToolStripMenuItem";
			this.addToNotificationsWatchToolStripMenuItem.Text = "Add to notifications watch";
			this.toolStripMenuItemAddToNotificationOneTIme.Name = "toolStripMenuItemAddToNotificationOneTIme";
			this.toolStripMenuItemAddToNotificationOneTIme.Text = "Notify me once";
			this.toolStripMenuItemContactDetails.Name = "toolStripMenuItemContactDetails";
			this.toolStripMenuItemContactDetails.Text = "Contact details";
			this.toolStripMenuItemSendNote.Name = "toolStripMenuItemSendNote";
			this.toolStripMenuItemSendNote.Text = "Send note";
			this.assignIDToolStripMenuItem.Name = "assignIDToolStripMenuItem";
			this.assignIDToolStripMenuItem.Text = "Assign ID";
			this.clearIDToolStripMenuItem.Name = "clearIDToolStripMenuItem";
			this.clearIDToolStripMenuItem.Text = "Clear ID";
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Text = "Print";
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
			this.printToolStripMenuItem1.Text = "Print";
			this.calendarToolStripMenuItem.Name = "calendarToolStripMenuItem";
			this.calendarToolStripMenuItem.Text = "Calendar";
			this.printToolStripMenuItem2.Name = "printToolStripMenuItem2";
			this.printToolStripMenuItem2.Text = "Print";
			this.markGuestOutStripSeparator.Name = "markGuestOutStripSeparator";
			this.markGuestOutToolStripMenuItem.Name = "markGuestOutToolStripMenuItem";
			this.markGuestOutToolStripMenuItem.Text = "Mark guest out";
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.viewStatusHistoryToolStripMenuItem.Name = "viewStatusHistoryToolStripMenuItem";
			this.viewStatusHistoryToolStripMenuItem.Text = "View status history";
			this.ChatToolStripMenuItem.Name = "ChatToolStripMenuItem";
			this.ChatToolStripMenuItem.Text = "Chat";
			this.contactDetailsToolStripMenuItem.Name = "contactDetailsToolStripMenuItem";
			this.contactDetailsToolStripMenuItem.Text = "Contact details";
			this.goToMeetingToolStripMenuItem.Name = "goToMeetingToolStripMenuItem";
			this.goToMeetingToolStripMenuItem.Text = "GoToMeeting";
			this.administerUserToolStripMenuItem.Name = "administerUserToolStripMenuItem";
			this.administerUserToolStripMenuItem.Text = "Administer user";
			this.moveToGroupToolStripMenuItem.Name = "moveToGroupToolStripMenuItem";
			this.moveToGroupToolStripMenuItem.Text = "Move to group";
			this.setGroupstoolStripMenuItem.Name = "setGroupstoolStripMenuItem";
			this.setGroupstoolStripMenuItem.Text = "Set groups";
			this.groupMembershipToolStripMenuItem.Name = "groupMembershipToolStripMenuItem";
			this.groupMembershipToolStripMenuItem.Text = "Group membership";
			this.dialToolStripMenuItem.Name = "dialToolStripMenuItem";
			this.dialToolStripMenuItem.Text = "Dial";
			this.extToolStripMenuItem.Name = "extToolStripMenuItem";
			this.extToolStripMenuItem.Text = "Ext";
			this.phoneToolStripMenuItem.Name = "phoneToolStripMenuItem";
			this.phoneToolStripMenuItem.Text = "Phone";
			this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
			this.homeToolStripMenuItem.Text = "Home";
			this.pagerToolStripMenuItem.Name = "pagerToolStripMenuItem";
			this.pagerToolStripMenuItem.Text = "Pager";
			this.cellToolStripMenuItem.Name = "cellToolStripMenuItem";
			this.cellToolStripMenuItem.Text = "Cell";
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Text = "Columns";
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Text = "Reset columns";
			this.locationToolStripMenuItem.Name = "locationToolStripMenuItem";
			this.locationToolStripMenuItem.Text = "Location";
			this.setLocationToolStripMenuItem.Name = "setLocationToolStripMenuItem";
			this.setLocationToolStripMenuItem.Text = "Set location";
			this.locationHistoryToolStripMenuItem.Name = "locationHistoryToolStripMenuItem";
			this.locationHistoryToolStripMenuItem.Text = "Location history";
			this.changeGuestStatusToolStripMenuItem.Name = "changeGuestStatusToolStripMenuItem";
			this.changeGuestStatusToolStripMenuItem.Text = "Change guest status";
			this.redoGuestSignInToolStripMenuItem.Name = "redoGuestSignInToolStripMenuItem";
			this.redoGuestSignInToolStripMenuItem.Text = "Redo guest sign in";
			this.callHistoryToolStripMenuItem.Name = "callHistoryToolStripMenuItem";
			this.callHistoryToolStripMenuItem.Text = "Call history";
			this.gpsHistoryToolStripMenuItem.Name = "gpsHistoryToolStripMenuItem";
			this.gpsHistoryToolStripMenuItem.Text = "GPS history";
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Text = "Columns";
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Text = "Reset columns";
			this.toolStripMenuItemEditWorkItem.Name = "toolStripMenuItemEditWorkItem";
			this.toolStripMenuItemEditWorkItem.Text = "Edit work item";
			this.toolStripMenuItemDeleteWorkItem.Name = "toolStripMenuItemDeleteWorkItem";
			this.toolStripMenuItemDeleteWorkItem.Text = "Delete work item";
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Text = "Refresh";
			this.PageToolStripMenuItem.Name = "PageToolStripMenuItem";
			this.PageToolStripMenuItem.Text = "Page";
			this.buzzPagerToolStripMenuItem.Name = "buzzPagerToolStripMenuItem";
			this.buzzPagerToolStripMenuItem.Text = "Buzz pager";
			this.sendPageMsgToolStripItem.Name = "sendPageMsgToolStripItem";
			this.sendPageMsgToolStripItem.Text = "Send page message";
			this.presentStatusToolStripMenuItem.Name = "presentStatusToolStripMenuItem";
			this.presentStatusToolStripMenuItem.Text = "Present status";
			this.presentToolStripMenuItem.Name = "presentToolStripMenuItem";
			this.presentToolStripMenuItem.Text = "Present";
			this.notPresentToolStripMenuItem.Name = "notPresentToolStripMenuItem";
			this.notPresentToolStripMenuItem.Text = "Not present";
			this.unknownToolStripMenuItem.Name = "unknownToolStripMenuItem";
			this.unknownToolStripMenuItem.Text = "Unknown";
			this.toolStripMenuItemViewUserStatusHistory.Name = "toolStripMenuItemViewUserStatusHistory";
			this.toolStripMenuItemViewUserStatusHistory.Text = "View user status history";
			this.dischargePatientOrSignOutVisitorToolStripMenuItem.Name = "dischargePatientOrSignOutVisitorToolStripMenuItem";
			this.dischargePatientOrSignOutVisitorToolStripMenuItem.Text = "Discharge patient / sign out visitor";
			this.assignTagToolStripMenuItem.Name = "assignTagToolStripMenuItem";
			this.assignTagToolStripMenuItem.Text = "Assign tag";
			this.toolStripSepPrintBadge.Name = "toolStripSepPrintBadge";
			this.toolStripMenuItemDesignBadge.Name = "toolStripMenuItemDesignBadge";
			this.toolStripMenuItemDesignBadge.Text = "Design badge";
			this.toolStripMenuItemPrintBadge.Name = "toolStripMenuItemPrintBadge";
			this.toolStripMenuItemPrintBadge.Text = "Print badge";
			this.toolStripSeparatorPrintBadgeGuest.Name = "toolStripSeparatorPrintBadgeGuest";
			this.toolStripMenuItemPrintBadgeGuest.Name = "toolStripMenuItemPrintBadgeGuest";
			this.toolStripMenuItemPrintBadgeGuest.Text = "Print badge";
			this.cmsGridHeader.Items.AddRange(new ToolStripItem[] { this.syncToolStripMenuItem, this.toolStripSeparator1, this.cancelHeaderToolStripMenuItem });
			this.cmsRow.Items.AddRange(new ToolStripItem[] { this.receptionistCommentToolStripMenuItem, this.InStatusToolStripMenuItem1, this.OutStatusToolStripMenuItem1, this.UnavailableStatusToolStripMenuItem1, this.OtherStatusToolStripMenuItem1, this.presentStatusToolStripMenuItem, this.toolStripSeparator3, this.addMyFriendToolStripMenuItem, this.addToNotificationsWatchToolStripMenuItem, this.toolStripMenuItemAddToNotificationOneTIme, this.toolStripSeparator4, this.ChatToolStripMenuItem, this.sendTextMessageToolStripMenuItem, this.toolStripMenuItemSendNote, this.PageToolStripMenuItem, this.dialToolStripMenuItem, this.goToMeetingToolStripMenuItem, this.toolStripSeparator7, this.toolStripMenuItemContactDetails, this.contactDetailsToolStripMenuItem, this.calendarToolStripMenuItem, this.viewStatusHistoryToolStripMenuItem, this.toolStripMenuItemViewUserStatusHistory, this.callHistoryToolStripMenuItem, this.locationToolStripMenuItem, this.gpsHistoryToolStripMenuItem, this.administerUserToolStripMenuItem, this.groupMembershipToolStripMenuItem, this.dischargePatientOrSignOutVisitorToolStripMenuItem, this.assignTagToolStripMenuItem, this.toolStripSepPrintBadge, this.toolStripMenuItemDesignBadge, this.toolStripMenuItemPrintBadge, this.toolStripSeparator5, this.printToolStripMenuItem, this.toolStripSeparator2, this.cancelRowToolStripMenuItem });
			this.presentStatusToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.presentToolStripMenuItem, this.notPresentToolStripMenuItem, this.unknownToolStripMenuItem });
			this.PageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.buzzPagerToolStripMenuItem, this.sendPageMsgToolStripItem });
			this.dialToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.extToolStripMenuItem, this.phoneToolStripMenuItem, this.homeToolStripMenuItem, this.pagerToolStripMenuItem, this.cellToolStripMenuItem });
			this.locationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.setLocationToolStripMenuItem, this.locationHistoryToolStripMenuItem });
			this.groupMembershipToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.moveToGroupToolStripMenuItem, this.setGroupstoolStripMenuItem });
			this.cmsGuests.Items.AddRange(new ToolStripItem[] { this.assignIDToolStripMenuItem, this.clearIDToolStripMenuItem, this.changeGuestStatusToolStripMenuItem, this.redoGuestSignInToolStripMenuItem, this.markGuestOutStripSeparator, this.markGuestOutToolStripMenuItem, this.toolStripSeparatorPrintBadgeGuest, this.toolStripMenuItemPrintBadgeGuest, this.printToolStripMenuItem1 });
			this.cmsGuestsHeader.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem1, this.toolStripSeparator6, this.toolStripMenuItem2, this.toolStripSeparator8, this.printToolStripMenuItem2 });
			this.cmsWorkListHeader.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem3, this.toolStripSeparator9, this.toolStripMenuItem4, this.toolStripSeparator10 });
			this.cmsWorkItems.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItemEditWorkItem, this.toolStripMenuItemDeleteWorkItem, this.toolStripSeparator12, this.toolStripMenuItem12 });
			this.cmsGridHeader.Name = "cmsGridHeader";
			this.cmsRow.Name = "cmsRow";
			this.cmsGuests.Name = "cmsGuests";
			this.cmsGuestsHeader.Name = "cmsGuestsHeader";
			this.cmsWorkListHeader.Name = "cmsWorkListHeader";
			this.cmsWorkItems.Name = "cmsWorkItems";
			this.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.splitContainerMarquee.Panel1.SuspendLayout();
			this.splitContainerMarquee.Panel2.SuspendLayout();
			this.splitContainerMarquee.SuspendLayout();
			this.tcView.SuspendLayout();
			this.tcBoard.SuspendLayout();
			this.pnlSearch.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvUserStatuses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGuests)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datagridViewWorkLists)).BeginInit();
			//
			// splitContainer: the search pane (Panel1) beside the board and its marquee (Panel2)
			//
			this.splitContainer.Dock = DockStyle.Fill;
			this.splitContainer.Location = new Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = Orientation.Vertical;
			this.splitContainer.Panel1.Controls.Add(this.pnlSearch);
			this.splitContainer.Panel1.Controls.Add(this.pnlFooter);
			this.splitContainer.Panel1.Controls.Add(this.pnlHeader);
			this.splitContainer.Panel1.Resize += new EventHandler(this.splitContainer_Panel1_Resize);
			this.splitContainer.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint);
			this.splitContainer.Panel2.Controls.Add(this.splitContainerMarquee);
			this.splitContainer.Size = new Size(800, 500);
			this.splitContainer.SplitterDistance = 200;
			this.splitContainer.TabIndex = 0;
			this.splitContainer.SplitterMoved += new SplitterEventHandler(this.splitContainer_SplitterMoved);
			this.splitContainer.SplitterMoving += new SplitterCancelEventHandler(this.splitContainer_SplitterMoving);
			//
			// pnlHeader, pnlFooter: title and close button of the search pane
			//
			this.pnlHeader.Controls.Add(this.lblPanelHeader);
			this.pnlHeader.Dock = DockStyle.Top;
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new Size(200, 24);
			this.lblPanelHeader.Dock = DockStyle.Fill;
			this.lblPanelHeader.Name = "lblPanelHeader";
			this.lblPanelHeader.Text = "Search";
			this.lblPanelHeader.TextAlign = ContentAlignment.MiddleLeft;
			this.pnlFooter.Controls.Add(this.btnClose);
			this.pnlFooter.Dock = DockStyle.Bottom;
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new Size(200, 32);
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.Location = new Point(117, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			//
			// pnlSearch: the search fields, one label and field under the other
			//
			this.pnlSearch.AutoScroll = true;
			this.pnlSearch.Dock = DockStyle.Fill;
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Click += new EventHandler(this.SearchPanel_Click);
			this.pnlSearch.Scroll += new ScrollEventHandler(this.SearchPanel_Scroll);
			int y = 6;
			foreach (Control[] pair in new Control[][]
			{
				new Control[] { this.label1, this.tbName },
				new Control[] { this.label2, this.tbExt },
				new Control[] { this.labelOrganization, this.cbOrganization },
				new Control[] { this.label4, this.cbLocation },
				new Control[] { this.label5, this.cbStatusType },
				new Control[] { this.label3, this.cbStatus },
				new Control[] { this.lblUserType, this.cbUserType },
				new Control[] { this.lblFilter, this.cbFilter },
			})
			{
				pair[0].AutoSize = true;
				pair[0].Location = new Point(6, y);
				pair[1].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				pair[1].Location = new Point(6, y + 16);
				pair[1].Size = new Size(186, 21);
				this.pnlSearch.Controls.Add(pair[0]);
				this.pnlSearch.Controls.Add(pair[1]);
				y += 44;
			}
			this.label1.Name = "label1";
			this.label1.Text = "Name:";
			this.tbName.Name = "tbName";
			this.tbName.TextChanged += new EventHandler(this.tbExt_TextChanged);
			this.label2.Name = "label2";
			this.label2.Text = "Ext:";
			this.tbExt.Name = "tbExt";
			this.tbExt.TextChanged += new EventHandler(this.tbExt_TextChanged);
			this.labelOrganization.Name = "labelOrganization";
			this.labelOrganization.Text = "Organization:";
			this.cbOrganization.Name = "cbOrganization";
			this.cbOrganization.DropDownStyle = ComboBoxStyle.DropDownList;
			this.label4.Name = "label4";
			this.label4.Text = "Location:";
			this.cbLocation.Name = "cbLocation";
			this.cbLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.label5.Name = "label5";
			this.label5.Text = "Status type:";
			this.cbStatusType.Name = "cbStatusType";
			this.cbStatusType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.label3.Name = "label3";
			this.label3.Text = "Status:";
			this.cbStatus.Name = "cbStatus";
			this.cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.lblUserType.Name = "lblUserType";
			this.lblUserType.Text = "User type:";
			this.cbUserType.Name = "cbUserType";
			this.cbUserType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Text = "Filter:";
			this.cbFilter.Name = "cbFilter";
			this.cbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.checkBoxWithinSelectedGroup.AutoSize = true;
			this.checkBoxWithinSelectedGroup.Location = new Point(6, y);
			this.checkBoxWithinSelectedGroup.Name = "checkBoxWithinSelectedGroup";
			this.checkBoxWithinSelectedGroup.Text = "Within selected group";
			this.pnlSearch.Controls.Add(this.checkBoxWithinSelectedGroup);
			// Spare fields of an older layout; they stay off the panel.
			this.label9.Name = "label9";
			this.label10.Name = "label10";
			this.label11.Name = "label11";
			this.label12.Name = "label12";
			this.comboBox2.Name = "comboBox2";
			this.comboBox3.Name = "comboBox3";
			this.comboBox4.Name = "comboBox4";
			this.textBox1.Name = "textBox1";
			//
			// splitContainerMarquee: the views (Panel1) over the marquee (Panel2)
			//
			this.splitContainerMarquee.Dock = DockStyle.Fill;
			this.splitContainerMarquee.Name = "splitContainerMarquee";
			this.splitContainerMarquee.Orientation = Orientation.Horizontal;
			this.splitContainerMarquee.Panel1.Controls.Add(this.tcView);
			this.splitContainerMarquee.Panel2.Controls.Add(this.marqueeUC);
			this.splitContainerMarquee.Panel2Collapsed = true;
			this.splitContainerMarquee.Size = new Size(596, 500);
			this.splitContainerMarquee.SplitterDistance = 440;
			this.splitContainerMarquee.SizeChanged += new EventHandler(this.splitContainerMarquee_SizeChanged);
			this.marqueeUC.Dock = DockStyle.Fill;
			this.marqueeUC.Name = "marqueeUC";
			//
			// tcView: one page per view (standard, mini, customers, resources, guests, work lists)
			//
			this.tcView.Controls.Add(this.tabPageStandard);
			this.tcView.Controls.Add(this.tabPageMini);
			this.tcView.Controls.Add(this.tabPageCustomers);
			this.tcView.Controls.Add(this.tabPageResources);
			this.tcView.Controls.Add(this.tabPageGuestLog);
			this.tcView.Controls.Add(this.tabPageWorkLists);
			this.tcView.Dock = DockStyle.Fill;
			this.tcView.Name = "tcView";
			this.tcView.SelectedIndex = 0;
			this.tcView.SelectedIndexChanged += new EventHandler(this.tcView_SelectedIndexChanged);
			this.tcView.Resize += new EventHandler(this.tcView_Resize);
			this.tabPageStandard.Controls.Add(this.tcBoard);
			this.tabPageStandard.Name = "tabPageStandard";
			this.tabPageStandard.Tag = 0;
			this.tabPageStandard.Text = "Standard";
			this.tabPageMini.Name = "tabPageMini";
			this.tabPageMini.Tag = 1;
			this.tabPageMini.Text = "Mini";
			this.tabPageCustomers.Controls.Add(this.dataGridViewCustomers);
			this.tabPageCustomers.Name = "tabPageCustomers";
			this.tabPageCustomers.Tag = 2;
			this.tabPageCustomers.Text = "Customers";
			this.tabPageResources.Controls.Add(this.resourceAvailabilityUC);
			this.tabPageResources.Name = "tabPageResources";
			this.tabPageResources.Tag = 3;
			this.tabPageResources.Text = "Resources";
			this.resourceAvailabilityUC.Dock = DockStyle.Fill;
			this.resourceAvailabilityUC.Name = "resourceAvailabilityUC";
			this.tabPageGuestLog.Controls.Add(this.dataGridViewGuests);
			this.tabPageGuestLog.Name = "tabPageGuestLog";
			this.tabPageGuestLog.Tag = 4;
			this.tabPageGuestLog.Text = "Guests";
			this.tabPageWorkLists.Controls.Add(this.datagridViewWorkLists);
			this.tabPageWorkLists.Name = "tabPageWorkLists";
			this.tabPageWorkLists.Tag = 5;
			this.tabPageWorkLists.Text = "Work Lists";
			//
			// tcBoard: one page per group; the board grid sits on the selected one
			//
			this.tcBoard.Controls.Add(this.tabPageAll);
			this.tcBoard.Controls.Add(this.tabPageMyFriends);
			this.tcBoard.Dock = DockStyle.Fill;
			this.tcBoard.Name = "tcBoard";
			this.tcBoard.SelectedIndex = 0;
			this.tcBoard.SelectedIndexChanged += new EventHandler(this.tcBoard_SelectedIndexChanged);
			this.tcBoard.Resize += new EventHandler(this.tcBoard_Resize);
			this.tabPageAll.Controls.Add(this.dgvUserStatuses);
			this.tabPageAll.Name = "tabPageAll";
			this.tabPageAll.Tag = (int)SelectedGroup.All;
			this.tabPageAll.Text = "All";
			this.tabPageMyFriends.Name = "tabPageMyFriends";
			this.tabPageMyFriends.Tag = (int)SelectedGroup.MyFriends;
			this.tabPageMyFriends.Text = "My Friends";
			//
			// the grids
			//
			foreach (DataGridView grid in new DataGridView[] { this.dgvUserStatuses, this.dataGridViewCustomers, this.dataGridViewGuests, this.datagridViewWorkLists })
			{
				grid.AllowUserToAddRows = false;
				grid.AllowUserToDeleteRows = false;
				grid.BackgroundColor = SystemColors.Window;
				grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				grid.Dock = DockStyle.Fill;
				grid.ReadOnly = true;
				grid.RowHeadersVisible = false;
			}
			this.dgvUserStatuses.Name = "dgvUserStatuses";
			this.dgvUserStatuses.AllowUserToOrderColumns = true;
			this.dgvUserStatuses.ContextMenuStrip = this.cmsRow;
			this.dgvUserStatuses.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.dgvUserStatuses.CellClick += new DataGridViewCellEventHandler(this.dgvUserStatuses_CellClick);
			this.dgvUserStatuses.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvUserStatuses_CellMouseClick);
			this.dgvUserStatuses.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvUserStatuses_CellMouseDoubleClick);
			this.dgvUserStatuses.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.dgvUserStatuses_ColumnDisplayIndexChanged);
			this.dgvUserStatuses.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvUserStatuses_ColumnWidthChanged);
			this.dgvUserStatuses.Scroll += new ScrollEventHandler(this.dgvUserStatuses_Scroll);
			this.dgvUserStatuses.SelectionChanged += new EventHandler(this.dgvUserStatuses_SelectionChanged);
			this.dgvUserStatuses.SizeChanged += new EventHandler(this.dgvUserStatuses_SizeChanged);
			this.dgvUserStatuses.KeyUp += new KeyEventHandler(this.dgvUserStatuses_KeyUp);
			this.dataGridViewCustomers.Name = "dataGridViewCustomers";
			this.dataGridViewCustomers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewCustomers.Columns.AddRange(new DataGridViewColumn[] { this.ColumnCustomer, this.ColumnContactName, this.ColumnContactType, this.ColumnExt, this.ColumnStatus, this.ColumnReturningDate, this.ColumnReturningTime, this.ColumnComment });
			this.ColumnCustomer.HeaderText = "Customer";
			this.ColumnCustomer.Name = "ColumnCustomer";
			this.ColumnContactName.HeaderText = "Contact Name";
			this.ColumnContactName.Name = "ColumnContactName";
			this.ColumnContactType.HeaderText = "Contact Type";
			this.ColumnContactType.Name = "ColumnContactType";
			this.ColumnExt.HeaderText = "Ext";
			this.ColumnExt.Name = "ColumnExt";
			this.ColumnStatus.HeaderText = "Status";
			this.ColumnStatus.Name = "ColumnStatus";
			this.ColumnReturningDate.HeaderText = "Returning Date";
			this.ColumnReturningDate.Name = "ColumnReturningDate";
			this.ColumnReturningTime.HeaderText = "Returning Time";
			this.ColumnReturningTime.Name = "ColumnReturningTime";
			this.ColumnComment.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnComment.HeaderText = "Comment";
			this.ColumnComment.Name = "ColumnComment";
			this.dataGridViewGuests.Name = "dataGridViewGuests";
			this.dataGridViewGuests.ContextMenuStrip = this.cmsGuests;
			this.dataGridViewGuests.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.datagridViewWorkLists.Name = "datagridViewWorkLists";
			this.datagridViewWorkLists.ContextMenuStrip = this.cmsWorkItems;
			this.datagridViewWorkLists.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			//
			// statusStrip1: status text, user, chat state, refresh count-down and progress
			//
			this.statusStrip1.Dock = DockStyle.Bottom;
			this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tsStatus, this.tsUserName, this.tsChat, this.tsCounterDown, this.tsProgressBar });
			this.statusStrip1.Name = "statusStrip1";
			this.tsStatus.Name = "tsStatus";
			this.tsStatus.Spring = true;
			this.tsStatus.TextAlign = ContentAlignment.MiddleLeft;
			this.tsStatus.DoubleClick += new EventHandler(this.tsStatus_DoubleClick);
			this.tsUserName.Name = "tsUserName";
			this.tsChat.Name = "tsChat";
			this.tsChat.DoubleClick += new EventHandler(this.tsChat_DoubleClick);
			this.tsCounterDown.Name = "tsCounterDown";
			this.tsCounterDown.DoubleClick += new EventHandler(this.tsCounterDown_DoubleClick);
			this.tsProgressBar.Name = "tsProgressBar";
			this.tsProgressBar.Size = new Size(100, 16);
			this.tsProgressBar.Visible = false;
			//
			// the menus' handlers
			//
			this.cmsGridHeader.Opening += new CancelEventHandler(this.cmsGrid_Opening);
			this.cmsRow.Opening += new CancelEventHandler(this.cmsRow_Opening);
			this.syncToolStripMenuItem.Click += new EventHandler(this.syncToolStripMenuItem_Click);
			this.cancelHeaderToolStripMenuItem.Click += new EventHandler(this.cancelHeaderToolStripMenuItem_Click);
			this.cancelRowToolStripMenuItem.Click += new EventHandler(this.cancelRowToolStripMenuItem_Click);
			this.receptionistCommentToolStripMenuItem.Click += new EventHandler(this.receptionistCommentToolStripMenuItem_Click);
			this.InStatusToolStripMenuItem1.Click += new EventHandler(this.InStatusToolStripMenuItem1_Click);
			this.OutStatusToolStripMenuItem1.Click += new EventHandler(this.OutStatusToolStripMenuItem1_Click);
			this.UnavailableStatusToolStripMenuItem1.Click += new EventHandler(this.UnavailableStatusToolStripMenuItem1_Click);
			this.OtherStatusToolStripMenuItem1.Click += new EventHandler(this.OtherStatusToolStripMenuItem1_Click);
			this.addMyFriendToolStripMenuItem.Click += new EventHandler(this.addMyFriendToolStripMenuItem_Click);
			this.ChatToolStripMenuItem.Click += new EventHandler(this.ChatToolStripMenuItem_Click);
			this.sendTextMessageToolStripMenuItem.Click += new EventHandler(this.sendTextMessageToolStripMenuItem_Click);
			this.addToNotificationsWatchToolStripMenuItem.Click += new EventHandler(this.addToNotificationsWatchToolStripMenuItem_Click);
			this.toolStripMenuItemAddToNotificationOneTIme.Click += new EventHandler(this.toolStripMenuItemAddToNotificationOneTIme_Click);
			this.toolStripMenuItemContactDetails.Click += new EventHandler(this.toolStripMenuItemContactDetails_Click);
			this.toolStripMenuItemSendNote.Click += new EventHandler(this.toolStripMenuItemSendNote_Click);
			this.printToolStripMenuItem.Click += new EventHandler(this.printToolStripMenuItem_Click);
			this.calendarToolStripMenuItem.Click += new EventHandler(this.calendarToolStripMenuItem_Click);
			this.administerUserToolStripMenuItem.Click += new EventHandler(this.administerUserToolStripMenuItem_Click);
			this.moveToGroupToolStripMenuItem.DropDownOpening += new EventHandler(this.moveToGroupToolStripMenuItem_DropDownOpening);
			this.setGroupstoolStripMenuItem.DropDownOpening += new EventHandler(this.setGroupstoolStripMenuItem_DropDownOpening);
			// The group menus list the groups when they open; an empty entry keeps the arrow.
			this.moveToGroupToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem());
			this.setGroupstoolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem());
			//
			// background workers and the drawing timer
			//
			this.bwRefreshGrid.WorkerSupportsCancellation = true;
			this.bwRefreshGrid.DoWork += new DoWorkEventHandler(this.bwRefreshGrid_DoWork);
			this.bwRefreshGrid.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwRefreshGrid_RunWorkerCompleted);
			this.bwLoadCustomers.WorkerSupportsCancellation = true;
			this.bwLoadCustomers.DoWork += new DoWorkEventHandler(this.bwLoadCustomers_DoWork);
			this.bwLoadCustomers.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoadCustomers_RunWorkerCompleted);
			this.bwLoadGuests.WorkerSupportsCancellation = true;
			this.bwLoadGuests.DoWork += new DoWorkEventHandler(this.bwLoadGuests_DoWork);
			this.bwLoadGuests.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoadGuests_RunWorkerCompleted);
			this.bwLoadWorkLists.WorkerSupportsCancellation = true;
			this.timerDrawing.Enabled = true;
			this.timerDrawing.Interval = 250;
			this.timerDrawing.Tick += new EventHandler(this.timerDrawing_Tick);
			this.timerCounter.Interval = 1000;
			this.timerCounterFlash.Interval = 500;
			this.timerWaitTimeCounter.Interval = 1000;
			this.timerAgeCounter.Interval = 60000;
			//
			// BoardUC
			//
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.statusStrip1);
			this.Name = "BoardUC";
			this.Size = new Size(800, 522);
			this.Load += new EventHandler(this.BoardUC_Load);
			this.Leave += new EventHandler(this.BoardUC_Leave);
			this.SizeChanged += new EventHandler(this.BoardUC_SizeChanged);
			this.LocationChanged += new EventHandler(this.BoardUC_LocationChanged);
			this.VisibleChanged += new EventHandler(this.BoardUC_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.dgvUserStatuses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGuests)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datagridViewWorkLists)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.pnlSearch.ResumeLayout(false);
			this.pnlSearch.PerformLayout();
			this.tcBoard.ResumeLayout(false);
			this.tcView.ResumeLayout(false);
			this.splitContainerMarquee.Panel1.ResumeLayout(false);
			this.splitContainerMarquee.Panel2.ResumeLayout(false);
			this.splitContainerMarquee.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
