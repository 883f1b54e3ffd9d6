using System;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraBars;
using DevExpress.Utils;
using System.Drawing;
using CydeDor.Properties;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using CydeDor.UserControls.Administration;

namespace CydeDor
{
    public partial class ScheduleForm : Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraScheduler.TimeRuler timeRuler1 = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRuler2 = new DevExpress.XtraScheduler.TimeRuler();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            this.schedulerControl = new DevExpress.XtraScheduler.SchedulerControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.miscellaneousBar = new DevExpress.XtraBars.Bar();
            this.barButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.navigatorBar1 = new DevExpress.XtraScheduler.UI.NavigatorBar();
            this.navigateViewBackwardItem1 = new DevExpress.XtraScheduler.UI.NavigateViewBackwardItem();
            this.navigateViewForwardItem1 = new DevExpress.XtraScheduler.UI.NavigateViewForwardItem();
            this.gotoTodayItem1 = new DevExpress.XtraScheduler.UI.GotoTodayItem();
            this.viewZoomInItem1 = new DevExpress.XtraScheduler.UI.ViewZoomInItem();
            this.viewZoomOutItem1 = new DevExpress.XtraScheduler.UI.ViewZoomOutItem();
            this.arrangeBar1 = new DevExpress.XtraScheduler.UI.ArrangeBar();
            this.barButtonItemDay = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkWeek = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWeek = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFullWeek = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMonth = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTimeline = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAgenda = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemList = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.viewNavigatorBackwardItem1 = new DevExpress.XtraScheduler.UI.ViewNavigatorBackwardItem();
            this.viewNavigatorForwardItem1 = new DevExpress.XtraScheduler.UI.ViewNavigatorForwardItem();
            this.viewNavigatorTodayItem1 = new DevExpress.XtraScheduler.UI.ViewNavigatorTodayItem();
            this.viewNavigatorZoomInItem1 = new DevExpress.XtraScheduler.UI.ViewNavigatorZoomInItem();
            this.viewNavigatorZoomOutItem1 = new DevExpress.XtraScheduler.UI.ViewNavigatorZoomOutItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemChangeViewTo = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDay1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWorkWeek1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWeek1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFullWeek1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMonth1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTimeline1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAgenda1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemList1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemContacts = new DevExpress.XtraBars.BarSubItem();
            this.newAppointmentItem1 = new DevExpress.XtraScheduler.UI.NewAppointmentItem();
            this.newRecurringAppointmentItem1 = new DevExpress.XtraScheduler.UI.NewRecurringAppointmentItem();
            this.groupByNoneItem1 = new DevExpress.XtraScheduler.UI.GroupByNoneItem();
            this.groupByDateItem1 = new DevExpress.XtraScheduler.UI.GroupByDateItem();
            this.groupByResourceItem1 = new DevExpress.XtraScheduler.UI.GroupByResourceItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.calendarStorage = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.toolTipControllerCustom = new DevExpress.Utils.ToolTipController(this.components);
            this.dateNavigator = new DevExpress.XtraScheduler.DateNavigator();
            this.tcSchedule = new DevExpress.XtraTab.XtraTabControl();
            this.tpCalendar = new DevExpress.XtraTab.XtraTabPage();
            this.rgCalendar = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSync = new DevExpress.XtraEditors.SimpleButton();
            this.btnManageCalendar = new DevExpress.XtraEditors.SimpleButton();
            this.lueCalendar = new DevExpress.XtraEditors.LookUpEdit();
            this.tpResources = new DevExpress.XtraTab.XtraTabPage();
            this.btnSelectAllResources = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnselectAllResources = new DevExpress.XtraEditors.SimpleButton();
            this.rgResources = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnManageResources = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilterResources = new DevExpress.XtraEditors.SimpleButton();
            this.bwCalendar = new System.ComponentModel.BackgroundWorker();
            this.bwResources = new System.ComponentModel.BackgroundWorker();
            this.resourcesStorage = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.resourcesFilterUC = new CydeDor.UserControls.Administration.ResourcesUC();
            this.panelListView = new System.Windows.Forms.Panel();
            this.gridListView = new DevExpress.XtraGrid.GridControl();
            this.gridViewCalendar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnCalProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalFutureStatusSys = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalStartDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalReturnDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalAutoReturn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridViewResources = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnResEventSys = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResRecurrence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResEventName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResAutoReturn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResResources = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResContacts = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResEventDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateEditListViewTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditListViewFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelToDate = new System.Windows.Forms.Label();
            this.labelFromDate = new System.Windows.Forms.Label();
            this.popupMenuListView = new DevExpress.XtraBars.PopupMenu(this.components);
            this.schedulerBarController1 = new DevExpress.XtraScheduler.UI.SchedulerBarController();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSchedule)).BeginInit();
            this.tcSchedule.SuspendLayout();
            this.tpCalendar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgCalendar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCalendar.Properties)).BeginInit();
            this.tpResources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgResources.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesStorage)).BeginInit();
            this.panelListView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerBarController1)).BeginInit();
            this.SuspendLayout();
            // 
            // schedulerControl
            // 
            this.schedulerControl.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Timeline;
            this.schedulerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schedulerControl.LimitInterval.Duration = System.TimeSpan.Parse("2958098.23:59:59.9999999");
            this.schedulerControl.LimitInterval.Start = new System.DateTime(1901, 1, 1, 0, 0, 0, 0);
            this.schedulerControl.Location = new System.Drawing.Point(197, 113);
            this.schedulerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.schedulerControl.MenuManager = this.barManager;
            this.schedulerControl.MinimumSize = new System.Drawing.Size(300, 300);
            this.schedulerControl.Name = "schedulerControl";
            this.schedulerControl.OptionsBehavior.ShowRemindersForm = false;
            this.schedulerControl.OptionsView.ToolTipVisibility = DevExpress.XtraScheduler.ToolTipVisibility.Always;
            this.schedulerControl.Size = new System.Drawing.Size(1091, 407);
            this.schedulerControl.Start = new System.DateTime(2009, 6, 30, 0, 0, 0, 0);
            this.schedulerControl.Storage = this.calendarStorage;
            this.schedulerControl.TabIndex = 2;
            this.schedulerControl.Text = "schedulerControl1";
            this.schedulerControl.ToolTipController = this.toolTipControllerCustom;
            this.schedulerControl.Views.DayView.AllDayAreaScrollBarVisible = true;
            this.schedulerControl.Views.DayView.TimeRulers.Add(timeRuler1);
            this.schedulerControl.Views.FullWeekView.Enabled = true;
            this.schedulerControl.Views.GanttView.Enabled = false;
            this.schedulerControl.Views.WorkWeekView.AllDayAreaScrollBarVisible = true;
            this.schedulerControl.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
            this.schedulerControl.ActiveViewChanged += new System.EventHandler(schedulerControl_ActiveViewChanged);
            this.schedulerControl.InitAppointmentImages += new DevExpress.XtraScheduler.AppointmentImagesEventHandler(this.schedulerControl_InitAppointmentImages);
            this.schedulerControl.PopupMenuShowing += new DevExpress.XtraScheduler.PopupMenuShowingEventHandler(this.schedulerControl_PopupMenuShowing);
            this.schedulerControl.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(this.schedulerControl_EditAppointmentFormShowing);
            this.schedulerControl.InplaceEditorShowing += new DevExpress.XtraScheduler.InplaceEditorEventHandler(this.schedulerControl_InplaceEditorShowing);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.miscellaneousBar,
            this.navigatorBar1,
            this.arrangeBar1});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.viewNavigatorBackwardItem1,
            this.viewNavigatorForwardItem1,
            this.viewNavigatorTodayItem1,
            this.viewNavigatorZoomInItem1,
            this.viewNavigatorZoomOutItem1,
            this.barButtonItemPrint,
            this.barButtonItemHelp,
            this.barButtonItem1,
            this.barButtonItemRefresh,
            this.barSubItemChangeViewTo,
            this.barButtonItemNew,
            this.barButtonItemEdit,
            this.barButtonItemDelete,
            this.barSubItemContacts,
            this.newAppointmentItem1,
            this.newRecurringAppointmentItem1,
            this.navigateViewBackwardItem1,
            this.navigateViewForwardItem1,
            this.gotoTodayItem1,
            this.viewZoomInItem1,
            this.viewZoomOutItem1,
            this.groupByNoneItem1,
            this.groupByDateItem1,
            this.groupByResourceItem1,
            this.barButtonItemFullWeek1,
            this.barButtonItemAgenda1,
            this.barButtonItemList1,
            this.barButtonItem3,
            this.barButtonItemList,
            this.barButtonItemDay,
            this.barButtonItemWorkWeek,
            this.barButtonItemWeek,
            this.barButtonItemFullWeek,
            this.barButtonItemTimeline,
            this.barButtonItemAgenda,
            this.barButtonItemMonth,
            this.barButtonItemDay1,
            this.barButtonItemWorkWeek1,
            this.barButtonItemWeek1,
            this.barButtonItemMonth1,
            this.barButtonItemTimeline1});
            this.barManager.MaxItemId = 116;
            // 
            // miscellaneousBar
            // 
            this.miscellaneousBar.BarName = "Advanced";
            this.miscellaneousBar.DockCol = 2;
            this.miscellaneousBar.DockRow = 0;
            this.miscellaneousBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.miscellaneousBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemRefresh, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHelp)});
            this.miscellaneousBar.OptionsBar.DrawDragBorder = false;
            this.miscellaneousBar.Text = "Miscellaneous";
            // 
            // barButtonItemRefresh
            // 
            this.barButtonItemRefresh.Caption = "Refresh";
            this.barButtonItemRefresh.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemRefresh.Glyph")));
            this.barButtonItemRefresh.Id = 18;
            this.barButtonItemRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F5));
            this.barButtonItemRefresh.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemRefresh.LargeGlyph")));
            this.barButtonItemRefresh.Name = "barButtonItemRefresh";
            this.barButtonItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemRefresh.ShortcutKeyDisplayString = "F5";
            toolTipTitleItem1.Text = "Refresh (F5)";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Refresh inner data";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barButtonItemRefresh.SuperTip = superToolTip1;
            this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefresh_ItemClick);
            // 
            // barButtonItemPrint
            // 
            this.barButtonItemPrint.Caption = "Print";
            this.barButtonItemPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemPrint.Glyph")));
            this.barButtonItemPrint.Id = 12;
            this.barButtonItemPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P))));
            this.barButtonItemPrint.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemPrint.LargeGlyph")));
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            this.barButtonItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemPrint.ShortcutKeyDisplayString = "Ctrl+P";
            toolTipTitleItem2.Text = "Print (Ctrl + P)";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Print inner data\r\n";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.barButtonItemPrint.SuperTip = superToolTip2;
            this.barButtonItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrint_ItemClick);
            // 
            // barButtonItemHelp
            // 
            this.barButtonItemHelp.Caption = "Help";
            this.barButtonItemHelp.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHelp.Glyph")));
            this.barButtonItemHelp.Id = 13;
            this.barButtonItemHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.barButtonItemHelp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHelp.LargeGlyph")));
            this.barButtonItemHelp.Name = "barButtonItemHelp";
            this.barButtonItemHelp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemHelp.ShortcutKeyDisplayString = "F1";
            toolTipTitleItem3.Text = "Help (F1)";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Open local Help file";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barButtonItemHelp.SuperTip = superToolTip3;
            this.barButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHelp_ItemClick);
            // 
            // navigatorBar1
            // 
            this.navigatorBar1.Control = this.schedulerControl;
            this.navigatorBar1.DockCol = 0;
            this.navigatorBar1.DockRow = 0;
            this.navigatorBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.navigatorBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.navigateViewBackwardItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.navigateViewForwardItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.gotoTodayItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewZoomInItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewZoomOutItem1)});
            this.navigatorBar1.OptionsBar.DrawDragBorder = false;
            // 
            // navigateViewBackwardItem1
            // 
            this.navigateViewBackwardItem1.Id = 69;
            this.navigateViewBackwardItem1.Name = "navigateViewBackwardItem1";
            this.navigateViewBackwardItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.navigateViewBackwardItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeDate_ItemClick);
            // 
            // navigateViewForwardItem1
            // 
            this.navigateViewForwardItem1.Id = 70;
            this.navigateViewForwardItem1.Name = "navigateViewForwardItem1";
            this.navigateViewForwardItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.navigateViewForwardItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeDate_ItemClick);
            // 
            // gotoTodayItem1
            // 
            this.gotoTodayItem1.Caption = "&Today";
            this.gotoTodayItem1.Id = 71;
            this.gotoTodayItem1.Name = "gotoTodayItem1";
            this.gotoTodayItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.gotoTodayItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeDate_ItemClick);
            // 
            // viewZoomInItem1
            // 
            this.viewZoomInItem1.Id = 72;
            this.viewZoomInItem1.Name = "viewZoomInItem1";
            this.viewZoomInItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.viewZoomInItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewNavigatorZoomInItem1_ItemClick);
            // 
            // viewZoomOutItem1
            // 
            this.viewZoomOutItem1.Id = 73;
            this.viewZoomOutItem1.Name = "viewZoomOutItem1";
            this.viewZoomOutItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.viewZoomOutItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewNavigatorZoomOutItem1_ItemClick);
            // 
            // arrangeBar1
            // 
            this.arrangeBar1.BarName = "";
            this.arrangeBar1.Control = null;
            this.arrangeBar1.DockCol = 1;
            this.arrangeBar1.DockRow = 0;
            this.arrangeBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.arrangeBar1.FloatLocation = new System.Drawing.Point(325, 180);
            this.arrangeBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDay),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWorkWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFullWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMonth),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemTimeline),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAgenda),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemList)});
            this.arrangeBar1.OptionsBar.DrawDragBorder = false;
            this.arrangeBar1.Text = "Change View To";
            // 
            // barButtonItemDay
            // 
            this.barButtonItemDay.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemDay.Caption = "&Day";
            this.barButtonItemDay.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDay.Glyph")));
            this.barButtonItemDay.Id = 102;
            this.barButtonItemDay.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDay.LargeGlyph")));
            this.barButtonItemDay.Name = "barButtonItemDay";
            this.barButtonItemDay.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem4.Text = "&Day";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Switch to the Day view. The most detailed view of appointments for a specific da" +
                "y(s).";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.barButtonItemDay.SuperTip = superToolTip4;
            this.barButtonItemDay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDay_ItemClick);
            // 
            // barButtonItemWorkWeek
            // 
            this.barButtonItemWorkWeek.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemWorkWeek.Caption = "&Work Week";
            this.barButtonItemWorkWeek.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWorkWeek.Glyph")));
            this.barButtonItemWorkWeek.Id = 103;
            this.barButtonItemWorkWeek.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWorkWeek.LargeGlyph")));
            this.barButtonItemWorkWeek.Name = "barButtonItemWorkWeek";
            this.barButtonItemWorkWeek.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem5.Text = "&Work Week";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Switch to the Work Week view. Detailed view for the working days in a certain we" +
                "ek.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.barButtonItemWorkWeek.SuperTip = superToolTip5;
            this.barButtonItemWorkWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkWeek_ItemClick);
            // 
            // barButtonItemWeek
            // 
            this.barButtonItemWeek.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemWeek.Caption = "W&eek";
            this.barButtonItemWeek.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWeek.Glyph")));
            this.barButtonItemWeek.Id = 104;
            this.barButtonItemWeek.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWeek.LargeGlyph")));
            this.barButtonItemWeek.Name = "barButtonItemWeek";
            this.barButtonItemWeek.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem6.Text = "W&eek";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Switch to the Week view. Arranges appointments for a particular week in a compac" +
                "t form.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.barButtonItemWeek.SuperTip = superToolTip6;
            this.barButtonItemWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWeek_ItemClick);
            // 
            // barButtonItemFullWeek
            // 
            this.barButtonItemFullWeek.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemFullWeek.Caption = "&Full Week";
            this.barButtonItemFullWeek.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemFullWeek.Glyph")));
            this.barButtonItemFullWeek.Id = 105;
            this.barButtonItemFullWeek.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemFullWeek.LargeGlyph")));
            this.barButtonItemFullWeek.Name = "barButtonItemFullWeek";
            this.barButtonItemFullWeek.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem7.Text = "&Full Week";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Switch to the Full Week view. Arranges appointments for a particular week in a d" +
                "etailed form.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barButtonItemFullWeek.SuperTip = superToolTip7;
            this.barButtonItemFullWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFullWeek_CheckedChanged);
            // 
            // barButtonItemMonth
            // 
            this.barButtonItemMonth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemMonth.Caption = "&Month";
            this.barButtonItemMonth.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemMonth.Glyph")));
            this.barButtonItemMonth.Id = 108;
            this.barButtonItemMonth.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemMonth.LargeGlyph")));
            this.barButtonItemMonth.Name = "barButtonItemMonth";
            this.barButtonItemMonth.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem8.Text = "&Month";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Switch to the Month (Multi-Week) view. Calendar view useful for long-term plans." +
                "";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.barButtonItemMonth.SuperTip = superToolTip8;
            this.barButtonItemMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMonth_ItemClick);
            // 
            // barButtonItemTimeline
            // 
            this.barButtonItemTimeline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemTimeline.Caption = "&Timeline";
            this.barButtonItemTimeline.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemTimeline.Glyph")));
            this.barButtonItemTimeline.Id = 106;
            this.barButtonItemTimeline.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemTimeline.LargeGlyph")));
            this.barButtonItemTimeline.Name = "barButtonItemTimeline";
            this.barButtonItemTimeline.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem9.Text = "&Timeline";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Switch to the Timeline view. Plots appointments in relations to time.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.barButtonItemTimeline.SuperTip = superToolTip9;
            this.barButtonItemTimeline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTimeline_ItemClick);
            // 
            // barButtonItemAgenda
            // 
            this.barButtonItemAgenda.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemAgenda.Caption = "&Agenda";
            this.barButtonItemAgenda.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAgenda.Glyph")));
            this.barButtonItemAgenda.Id = 107;
            this.barButtonItemAgenda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAgenda.LargeGlyph")));
            this.barButtonItemAgenda.Name = "barButtonItemAgenda";
            this.barButtonItemAgenda.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem10.Text = "&Agenda";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Switch to the Agenda view. Displays a list of upcoming events.";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.barButtonItemAgenda.SuperTip = superToolTip10;
            this.barButtonItemAgenda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAgenda_ItemClick);
            // 
            // barButtonItemList
            // 
            this.barButtonItemList.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemList.Caption = "&List";
            this.barButtonItemList.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemList.Glyph")));
            this.barButtonItemList.Id = 101;
            this.barButtonItemList.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemList.LargeGlyph")));
            this.barButtonItemList.Name = "barButtonItemList";
            this.barButtonItemList.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem11.Text = "&List View";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Switches to List view. Plots appointments in Table View.";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.barButtonItemList.SuperTip = superToolTip11;
            this.barButtonItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemList_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1301, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 535);
            this.barDockControlBottom.Size = new System.Drawing.Size(1301, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 504);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1301, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 504);
            // 
            // viewNavigatorBackwardItem1
            // 
            this.viewNavigatorBackwardItem1.Id = 85;
            this.viewNavigatorBackwardItem1.Name = "viewNavigatorBackwardItem1";
            // 
            // viewNavigatorForwardItem1
            // 
            this.viewNavigatorForwardItem1.Id = 86;
            this.viewNavigatorForwardItem1.Name = "viewNavigatorForwardItem1";
            // 
            // viewNavigatorTodayItem1
            // 
            this.viewNavigatorTodayItem1.Caption = "";
            this.viewNavigatorTodayItem1.Id = 87;
            this.viewNavigatorTodayItem1.Name = "viewNavigatorTodayItem1";
            // 
            // viewNavigatorZoomInItem1
            // 
            this.viewNavigatorZoomInItem1.Id = 88;
            this.viewNavigatorZoomInItem1.Name = "viewNavigatorZoomInItem1";
            // 
            // viewNavigatorZoomOutItem1
            // 
            this.viewNavigatorZoomOutItem1.Id = 89;
            this.viewNavigatorZoomOutItem1.Name = "viewNavigatorZoomOutItem1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItemChangeViewTo
            // 
            this.barSubItemChangeViewTo.Caption = "Change View to";
            this.barSubItemChangeViewTo.Id = 20;
            this.barSubItemChangeViewTo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemDay1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemWorkWeek1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemWeek1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemFullWeek1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemMonth1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemTimeline1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemAgenda1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemList1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barSubItemChangeViewTo.Name = "barSubItemChangeViewTo";
            // 
            // barButtonItemDay1
            // 
            this.barButtonItemDay1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemDay1.Caption = "&Day";
            this.barButtonItemDay1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDay1.Glyph")));
            this.barButtonItemDay1.Id = 111;
            this.barButtonItemDay1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDay1.LargeGlyph")));
            this.barButtonItemDay1.Name = "barButtonItemDay1";
            this.barButtonItemDay1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDay_ItemClick);
            // 
            // barButtonItemWorkWeek1
            // 
            this.barButtonItemWorkWeek1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemWorkWeek1.Caption = "&Work Week";
            this.barButtonItemWorkWeek1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWorkWeek1.Glyph")));
            this.barButtonItemWorkWeek1.Id = 112;
            this.barButtonItemWorkWeek1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWorkWeek1.LargeGlyph")));
            this.barButtonItemWorkWeek1.Name = "barButtonItemWorkWeek1";
            this.barButtonItemWorkWeek1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWorkWeek_ItemClick);
            // 
            // barButtonItemWeek1
            // 
            this.barButtonItemWeek1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemWeek1.Caption = "W&eek";
            this.barButtonItemWeek1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWeek1.Glyph")));
            this.barButtonItemWeek1.Id = 113;
            this.barButtonItemWeek1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemWeek1.LargeGlyph")));
            this.barButtonItemWeek1.Name = "barButtonItemWeek1";
            this.barButtonItemWeek1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWeek_ItemClick);
            // 
            // barButtonItemFullWeek1
            // 
            this.barButtonItemFullWeek1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemFullWeek1.Caption = "&Full Week";
            this.barButtonItemFullWeek1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemFullWeek1.Glyph")));
            this.barButtonItemFullWeek1.Id = 95;
            this.barButtonItemFullWeek1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemFullWeek1.LargeGlyph")));
            this.barButtonItemFullWeek1.Name = "barButtonItemFullWeek1";
            this.barButtonItemFullWeek1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFullWeek_CheckedChanged);
            // 
            // barButtonItemMonth1
            // 
            this.barButtonItemMonth1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemMonth1.Caption = "&Month";
            this.barButtonItemMonth1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemMonth1.Glyph")));
            this.barButtonItemMonth1.Id = 114;
            this.barButtonItemMonth1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemMonth1.LargeGlyph")));
            this.barButtonItemMonth1.Name = "barButtonItemMonth1";
            this.barButtonItemMonth1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMonth_ItemClick);
            // 
            // barButtonItemTimeline1
            // 
            this.barButtonItemTimeline1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemTimeline1.Caption = "&Timeline";
            this.barButtonItemTimeline1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemTimeline1.Glyph")));
            this.barButtonItemTimeline1.Id = 115;
            this.barButtonItemTimeline1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemTimeline1.LargeGlyph")));
            this.barButtonItemTimeline1.Name = "barButtonItemTimeline1";
            this.barButtonItemTimeline1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTimeline_ItemClick);
            // 
            // barButtonItemAgenda1
            // 
            this.barButtonItemAgenda1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemAgenda1.Caption = "&Agenda";
            this.barButtonItemAgenda1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAgenda1.Glyph")));
            this.barButtonItemAgenda1.Id = 96;
            this.barButtonItemAgenda1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAgenda1.LargeGlyph")));
            this.barButtonItemAgenda1.Name = "barButtonItemAgenda1";
            this.barButtonItemAgenda1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAgenda_ItemClick);
            // 
            // barButtonItemList1
            // 
            this.barButtonItemList1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemList1.Caption = "&List";
            this.barButtonItemList1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemList1.Glyph")));
            this.barButtonItemList1.Id = 98;
            this.barButtonItemList1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemList1.LargeGlyph")));
            this.barButtonItemList1.Name = "barButtonItemList1";
            this.barButtonItemList1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemList_ItemClick);
            // 
            // barButtonItemNew
            // 
            this.barButtonItemNew.Caption = "New";
            this.barButtonItemNew.Id = 21;
            this.barButtonItemNew.Name = "barButtonItemNew";
            this.barButtonItemNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNew_ItemClick);
            // 
            // barButtonItemEdit
            // 
            this.barButtonItemEdit.Caption = "Edit";
            this.barButtonItemEdit.Id = 22;
            this.barButtonItemEdit.Name = "barButtonItemEdit";
            this.barButtonItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdit_ItemClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = "Delete";
            this.barButtonItemDelete.Id = 23;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barSubItemContacts
            // 
            this.barSubItemContacts.Caption = "&Contacts";
            this.barSubItemContacts.Id = 25;
            this.barSubItemContacts.Name = "barSubItemContacts";
            // 
            // newAppointmentItem1
            // 
            this.newAppointmentItem1.Id = 67;
            this.newAppointmentItem1.Name = "newAppointmentItem1";
            // 
            // newRecurringAppointmentItem1
            // 
            this.newRecurringAppointmentItem1.Id = 68;
            this.newRecurringAppointmentItem1.Name = "newRecurringAppointmentItem1";
            this.newRecurringAppointmentItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // groupByNoneItem1
            // 
            this.groupByNoneItem1.Id = 82;
            this.groupByNoneItem1.Name = "groupByNoneItem1";
            // 
            // groupByDateItem1
            // 
            this.groupByDateItem1.Id = 83;
            this.groupByDateItem1.Name = "groupByDateItem1";
            // 
            // groupByResourceItem1
            // 
            this.groupByResourceItem1.Id = 84;
            this.groupByResourceItem1.Name = "groupByResourceItem1";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "&List";
            this.barButtonItem3.Id = 100;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // calendarStorage
            // 
            this.calendarStorage.AppointmentInserting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(this.calendarStorage_AppointmentInserting);
            this.calendarStorage.AppointmentChanging += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(this.calendarStorage_AppointmentChanging);
            this.calendarStorage.AppointmentDeleting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(this.calendarStorage_AppointmentDeleting);
            // 
            // toolTipControllerCustom
            // 
            this.toolTipControllerCustom.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipControllerCustom.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipControllerCustom_BeforeShow);
            // 
            // dateNavigator
            // 
            this.dateNavigator.AllowAnimatedContentChange = true;
            this.dateNavigator.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateNavigator.CellPadding = new System.Windows.Forms.Padding(2);
            this.dateNavigator.Cursor = System.Windows.Forms.Cursors.Default;
            this.dateNavigator.FirstDayOfWeek = System.DayOfWeek.Sunday;
            this.dateNavigator.Location = new System.Drawing.Point(12, 113);
            this.dateNavigator.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateNavigator.Name = "dateNavigator";
            this.dateNavigator.SchedulerControl = this.schedulerControl;
            this.dateNavigator.ShowTodayButton = false;
            this.dateNavigator.ShowWeekNumbers = false;
            this.dateNavigator.Size = new System.Drawing.Size(179, 407);
            this.dateNavigator.TabIndex = 1;
            this.dateNavigator.EditValueChanged += new System.EventHandler(this.dateNavigator_EditValueChanged);
            this.dateNavigator.Click += new System.EventHandler(this.dateNavigator_EditValueChanged);
            // 
            // tcSchedule
            // 
            this.tcSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcSchedule.Location = new System.Drawing.Point(12, 32);
            this.tcSchedule.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tcSchedule.Name = "tcSchedule";
            this.tcSchedule.SelectedTabPage = this.tpCalendar;
            this.tcSchedule.Size = new System.Drawing.Size(1276, 75);
            this.tcSchedule.TabIndex = 0;
            this.tcSchedule.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpCalendar,
            this.tpResources});
            this.tcSchedule.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tcSchedule_SelectedPageChanged);
            this.tcSchedule.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcSchedule_SelectedPageChanging);
            // 
            // tpCalendar
            // 
            this.tpCalendar.Controls.Add(this.rgCalendar);
            this.tpCalendar.Controls.Add(this.labelControl2);
            this.tpCalendar.Controls.Add(this.labelControl1);
            this.tpCalendar.Controls.Add(this.btnSync);
            this.tpCalendar.Controls.Add(this.btnManageCalendar);
            this.tpCalendar.Controls.Add(this.lueCalendar);
            this.tpCalendar.Name = "tpCalendar";
            this.tpCalendar.Size = new System.Drawing.Size(1270, 47);
            this.tpCalendar.Text = "My Calendar";
            // 
            // rgCalendar
            // 
            this.rgCalendar.Location = new System.Drawing.Point(57, 7);
            this.rgCalendar.MenuManager = this.barManager;
            this.rgCalendar.Name = "rgCalendar";
            this.rgCalendar.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Date"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Status")});
            this.rgCalendar.Size = new System.Drawing.Size(275, 24);
            this.rgCalendar.TabIndex = 1;
            this.rgCalendar.EditValueChanged += new System.EventHandler(this.rgCalendar_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Group by:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(366, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Calendar";
            // 
            // btnSync
            // 
            this.btnSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSync.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnSync.Location = new System.Drawing.Point(1148, 7);
            this.btnSync.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(116, 24);
            this.btnSync.TabIndex = 5;
            this.btnSync.Text = "Sync.";
            this.btnSync.Click += new System.EventHandler(this.btnOutlookSync_Click);
            // 
            // btnManageCalendar
            // 
            this.btnManageCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageCalendar.Image = global::CydeDor.Properties.Resources.CalendarTable16;
            this.btnManageCalendar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnManageCalendar.Location = new System.Drawing.Point(1026, 7);
            this.btnManageCalendar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnManageCalendar.Name = "btnManageCalendar";
            this.btnManageCalendar.Size = new System.Drawing.Size(116, 24);
            this.btnManageCalendar.TabIndex = 4;
            this.btnManageCalendar.Text = "Manage";
            this.btnManageCalendar.Click += new System.EventHandler(this.btnManageCalendar_Click);
            // 
            // lueCalendar
            // 
            this.lueCalendar.EditValue = "My";
            this.lueCalendar.Location = new System.Drawing.Point(415, 7);
            this.lueCalendar.MenuManager = this.barManager;
            this.lueCalendar.Name = "lueCalendar";
            this.lueCalendar.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueCalendar.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CalendarName", "Calendar Name", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Global", "Global", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center)});
            this.lueCalendar.Size = new System.Drawing.Size(191, 20);
            this.lueCalendar.TabIndex = 3;
            this.lueCalendar.EditValueChanged += new System.EventHandler(this.lueCalendar_EditValueChanged);
            // 
            // tpResources
            // 
            this.tpResources.Controls.Add(this.btnSelectAllResources);
            this.tpResources.Controls.Add(this.btnUnselectAllResources);
            this.tpResources.Controls.Add(this.rgResources);
            this.tpResources.Controls.Add(this.labelControl3);
            this.tpResources.Controls.Add(this.btnManageResources);
            this.tpResources.Controls.Add(this.btnFilterResources);
            this.tpResources.Name = "tpResources";
            this.tpResources.Size = new System.Drawing.Size(1270, 47);
            this.tpResources.Text = "Resources Calendar";
            // 
            // btnSelectAllResources
            // 
            this.btnSelectAllResources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAllResources.Image = global::CydeDor.Properties.Resources.SelectAll16;
            this.btnSelectAllResources.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnSelectAllResources.Location = new System.Drawing.Point(772, 7);
            this.btnSelectAllResources.LookAndFeel.SkinName = "Black";
            this.btnSelectAllResources.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSelectAllResources.Name = "btnSelectAllResources";
            this.btnSelectAllResources.Size = new System.Drawing.Size(116, 24);
            this.btnSelectAllResources.TabIndex = 2;
            this.btnSelectAllResources.Text = "Select All";
            this.btnSelectAllResources.Click += new System.EventHandler(this.btnSelectAllResources_Click);
            // 
            // btnUnselectAllResources
            // 
            this.btnUnselectAllResources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselectAllResources.Image = global::CydeDor.Properties.Resources.DeselectAll16;
            this.btnUnselectAllResources.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnUnselectAllResources.Location = new System.Drawing.Point(894, 7);
            this.btnUnselectAllResources.LookAndFeel.SkinName = "Black";
            this.btnUnselectAllResources.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnUnselectAllResources.Name = "btnUnselectAllResources";
            this.btnUnselectAllResources.Size = new System.Drawing.Size(116, 24);
            this.btnUnselectAllResources.TabIndex = 3;
            this.btnUnselectAllResources.Text = "Deselect All";
            this.btnUnselectAllResources.Click += new System.EventHandler(this.btnUnselectAllResources_Click);
            // 
            // rgResources
            // 
            this.rgResources.Location = new System.Drawing.Point(58, 7);
            this.rgResources.MenuManager = this.barManager;
            this.rgResources.Name = "rgResources";
            this.rgResources.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Date"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Resource")});
            this.rgResources.Size = new System.Drawing.Size(275, 24);
            this.rgResources.TabIndex = 1;
            this.rgResources.SelectedIndexChanged += new System.EventHandler(this.rgResources_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 7);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Group by:";
            // 
            // btnManageResources
            // 
            this.btnManageResources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageResources.Image = global::CydeDor.Properties.Resources.UserEdit16;
            this.btnManageResources.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnManageResources.Location = new System.Drawing.Point(1016, 7);
            this.btnManageResources.LookAndFeel.SkinName = "Black";
            this.btnManageResources.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnManageResources.Name = "btnManageResources";
            this.btnManageResources.Size = new System.Drawing.Size(129, 24);
            this.btnManageResources.TabIndex = 4;
            this.btnManageResources.Text = "Manage Resources";
            this.btnManageResources.Click += new System.EventHandler(this.btnManageResources_Click);
            // 
            // btnFilterResources
            // 
            this.btnFilterResources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilterResources.Image = global::CydeDor.Properties.Resources.WorldAlt16;
            this.btnFilterResources.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnFilterResources.Location = new System.Drawing.Point(1151, 7);
            this.btnFilterResources.LookAndFeel.SkinName = "Black";
            this.btnFilterResources.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnFilterResources.Name = "btnFilterResources";
            this.btnFilterResources.Size = new System.Drawing.Size(116, 24);
            this.btnFilterResources.TabIndex = 5;
            this.btnFilterResources.Text = "Filter Resources";
            this.btnFilterResources.Click += new System.EventHandler(this.btnFilterResources_Click);
            // 
            // bwCalendar
            // 
            this.bwCalendar.WorkerSupportsCancellation = true;
            this.bwCalendar.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCalendar_DoWork);
            this.bwCalendar.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCalendar_RunWorkerCompleted);
            // 
            // bwResources
            // 
            this.bwResources.WorkerSupportsCancellation = true;
            this.bwResources.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwResources_DoWork);
            this.bwResources.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwResources_RunWorkerCompleted);
            // 
            // resourcesStorage
            // 
            this.resourcesStorage.AppointmentInserting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(this.resourcesStorage_AppointmentInserting);
            this.resourcesStorage.AppointmentChanging += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(this.resourcesStorage_AppointmentChanging);
            this.resourcesStorage.AppointmentDeleting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(this.resourcesStorage_AppointmentDeleting);
            // 
            // resourcesFilterUC
            // 
            this.resourcesFilterUC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourcesFilterUC.Location = new System.Drawing.Point(197, 113);
            this.resourcesFilterUC.MinimumSize = new System.Drawing.Size(300, 300);
            this.resourcesFilterUC.Name = "resourcesFilterUC";
            this.resourcesFilterUC.OrganizationSys = -1;
            this.resourcesFilterUC.SelectedResourceList = ((System.Collections.Generic.List<int>)(resources.GetObject("resourcesFilterUC.SelectedResourceList")));
            this.resourcesFilterUC.Size = new System.Drawing.Size(914, 300);
            this.resourcesFilterUC.TabIndex = 3;
            this.resourcesFilterUC.SelectedResourcesChanged += new System.EventHandler(this.resourcesFilter_SelectedResourcesChanged);
            // 
            // panelListView
            // 
            this.panelListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelListView.Controls.Add(this.gridListView);
            this.panelListView.Controls.Add(this.dateEditListViewTo);
            this.panelListView.Controls.Add(this.dateEditListViewFrom);
            this.panelListView.Controls.Add(this.labelToDate);
            this.panelListView.Controls.Add(this.labelFromDate);
            this.panelListView.Location = new System.Drawing.Point(0, 164);
            this.panelListView.Name = "panelListView";
            this.panelListView.Size = new System.Drawing.Size(940, 239);
            this.panelListView.TabIndex = 4;
            // 
            // gridListView
            // 
            this.gridListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridListView.Location = new System.Drawing.Point(189, 1);
            this.gridListView.MainView = this.gridViewCalendar;
            this.gridListView.MenuManager = this.barManager;
            this.gridListView.Name = "gridListView";
            this.gridListView.Size = new System.Drawing.Size(748, 236);
            this.gridListView.TabIndex = 4;
            this.gridListView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCalendar,
            this.gridViewResources});
            this.gridListView.DoubleClick += new System.EventHandler(this.gridListView_DoubleClick);
            // 
            // gridViewCalendar
            // 
            this.gridViewCalendar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCalProcessed,
            this.gridColumnCalFutureStatusSys,
            this.gridColumnCalName,
            this.gridColumnCalTimeStamp,
            this.gridColumnCalStartDateTime,
            this.gridColumnCalReturnDateTime,
            this.gridColumnCalStatus,
            this.gridColumnCalAutoReturn,
            this.gridColumnCalComment});
            this.gridViewCalendar.GridControl = this.gridListView;
            this.gridViewCalendar.Name = "gridViewCalendar";
            this.gridViewCalendar.OptionsMenu.EnableColumnMenu = false;
            this.gridViewCalendar.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewCalendar.OptionsPrint.ExpandAllDetails = true;
            this.gridViewCalendar.OptionsPrint.PrintDetails = true;
            this.gridViewCalendar.OptionsView.ColumnAutoWidth = false;
            this.gridViewCalendar.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewCalendar.OptionsView.ShowGroupPanel = false;
            this.gridViewCalendar.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnCalStartDateTime, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewCalendar.ViewCaption = "Workplace Calendar";
            this.gridViewCalendar.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
            // 
            // gridColumnCalProcessed
            // 
            this.gridColumnCalProcessed.Caption = "Processed";
            this.gridColumnCalProcessed.FieldName = "Processed";
            this.gridColumnCalProcessed.Name = "gridColumnCalProcessed";
            this.gridColumnCalProcessed.OptionsColumn.AllowEdit = false;
            this.gridColumnCalProcessed.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalProcessed.OptionsColumn.FixedWidth = true;
            this.gridColumnCalProcessed.OptionsColumn.ReadOnly = true;
            this.gridColumnCalProcessed.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumnCalProcessed.Visible = true;
            this.gridColumnCalProcessed.VisibleIndex = 0;
            this.gridColumnCalProcessed.Width = 70;
            // 
            // gridColumnCalFutureStatusSys
            // 
            this.gridColumnCalFutureStatusSys.Caption = "FutureStatusSys";
            this.gridColumnCalFutureStatusSys.FieldName = "FutureStatusSys";
            this.gridColumnCalFutureStatusSys.Name = "gridColumnCalFutureStatusSys";
            this.gridColumnCalFutureStatusSys.OptionsColumn.AllowEdit = false;
            this.gridColumnCalFutureStatusSys.OptionsColumn.ReadOnly = true;
            this.gridColumnCalFutureStatusSys.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // gridColumnCalName
            // 
            this.gridColumnCalName.Caption = "Name";
            this.gridColumnCalName.FieldName = "CreatorName";
            this.gridColumnCalName.MinWidth = 100;
            this.gridColumnCalName.Name = "gridColumnCalName";
            this.gridColumnCalName.OptionsColumn.AllowEdit = false;
            this.gridColumnCalName.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalName.OptionsColumn.ReadOnly = true;
            this.gridColumnCalName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnCalName.Visible = true;
            this.gridColumnCalName.VisibleIndex = 1;
            this.gridColumnCalName.Width = 100;
            // 
            // gridColumnCalTimeStamp
            // 
            this.gridColumnCalTimeStamp.Caption = "Time Stamp";
            this.gridColumnCalTimeStamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnCalTimeStamp.FieldName = "DateUpdated";
            this.gridColumnCalTimeStamp.GroupFormat.FormatString = "d";
            this.gridColumnCalTimeStamp.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnCalTimeStamp.MinWidth = 110;
            this.gridColumnCalTimeStamp.Name = "gridColumnCalTimeStamp";
            this.gridColumnCalTimeStamp.OptionsColumn.AllowEdit = false;
            this.gridColumnCalTimeStamp.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalTimeStamp.OptionsColumn.ReadOnly = true;
            this.gridColumnCalTimeStamp.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gridColumnCalTimeStamp.Visible = true;
            this.gridColumnCalTimeStamp.VisibleIndex = 2;
            this.gridColumnCalTimeStamp.Width = 110;
            // 
            // gridColumnCalStartDateTime
            // 
            this.gridColumnCalStartDateTime.Caption = "Start Date/Time";
            this.gridColumnCalStartDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnCalStartDateTime.FieldName = "StartDate";
            this.gridColumnCalStartDateTime.GroupFormat.FormatString = "d";
            this.gridColumnCalStartDateTime.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnCalStartDateTime.MinWidth = 110;
            this.gridColumnCalStartDateTime.Name = "gridColumnCalStartDateTime";
            this.gridColumnCalStartDateTime.OptionsColumn.AllowEdit = false;
            this.gridColumnCalStartDateTime.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalStartDateTime.OptionsColumn.ReadOnly = true;
            this.gridColumnCalStartDateTime.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gridColumnCalStartDateTime.Visible = true;
            this.gridColumnCalStartDateTime.VisibleIndex = 3;
            this.gridColumnCalStartDateTime.Width = 110;
            // 
            // gridColumnCalReturnDateTime
            // 
            this.gridColumnCalReturnDateTime.Caption = "Return Date/Time";
            this.gridColumnCalReturnDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnCalReturnDateTime.FieldName = "DateReturning";
            this.gridColumnCalReturnDateTime.GroupFormat.FormatString = "d";
            this.gridColumnCalReturnDateTime.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnCalReturnDateTime.MinWidth = 110;
            this.gridColumnCalReturnDateTime.Name = "gridColumnCalReturnDateTime";
            this.gridColumnCalReturnDateTime.OptionsColumn.AllowEdit = false;
            this.gridColumnCalReturnDateTime.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalReturnDateTime.OptionsColumn.ReadOnly = true;
            this.gridColumnCalReturnDateTime.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gridColumnCalReturnDateTime.Visible = true;
            this.gridColumnCalReturnDateTime.VisibleIndex = 4;
            this.gridColumnCalReturnDateTime.Width = 110;
            // 
            // gridColumnCalStatus
            // 
            this.gridColumnCalStatus.Caption = "Status";
            this.gridColumnCalStatus.FieldName = "Status";
            this.gridColumnCalStatus.MinWidth = 70;
            this.gridColumnCalStatus.Name = "gridColumnCalStatus";
            this.gridColumnCalStatus.OptionsColumn.AllowEdit = false;
            this.gridColumnCalStatus.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalStatus.OptionsColumn.ReadOnly = true;
            this.gridColumnCalStatus.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnCalStatus.Visible = true;
            this.gridColumnCalStatus.VisibleIndex = 5;
            this.gridColumnCalStatus.Width = 70;
            // 
            // gridColumnCalAutoReturn
            // 
            this.gridColumnCalAutoReturn.Caption = "Auto Return";
            this.gridColumnCalAutoReturn.FieldName = "ReturnStatus";
            this.gridColumnCalAutoReturn.MinWidth = 70;
            this.gridColumnCalAutoReturn.Name = "gridColumnCalAutoReturn";
            this.gridColumnCalAutoReturn.OptionsColumn.AllowEdit = false;
            this.gridColumnCalAutoReturn.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalAutoReturn.OptionsColumn.ReadOnly = true;
            this.gridColumnCalAutoReturn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnCalAutoReturn.Visible = true;
            this.gridColumnCalAutoReturn.VisibleIndex = 6;
            this.gridColumnCalAutoReturn.Width = 70;
            // 
            // gridColumnCalComment
            // 
            this.gridColumnCalComment.Caption = "Comment";
            this.gridColumnCalComment.FieldName = "Comment";
            this.gridColumnCalComment.Name = "gridColumnCalComment";
            this.gridColumnCalComment.OptionsColumn.AllowEdit = false;
            this.gridColumnCalComment.OptionsColumn.AllowShowHide = false;
            this.gridColumnCalComment.OptionsColumn.ReadOnly = true;
            this.gridColumnCalComment.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnCalComment.Visible = true;
            this.gridColumnCalComment.VisibleIndex = 7;
            this.gridColumnCalComment.Width = 45;
            // 
            // gridViewResources
            // 
            this.gridViewResources.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnResEventSys,
            this.gridColumnResRecurrence,
            this.gridColumnResEventName,
            this.gridColumnResStartDate,
            this.gridColumnResEndDate,
            this.gridColumnResCreatedBy,
            this.gridColumnResStatus,
            this.gridColumnResAutoReturn,
            this.gridColumnResResources,
            this.gridColumnResContacts,
            this.gridColumnResEventDescription});
            this.gridViewResources.GridControl = this.gridListView;
            this.gridViewResources.Name = "gridViewResources";
            this.gridViewResources.OptionsMenu.EnableColumnMenu = false;
            this.gridViewResources.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewResources.OptionsPrint.ExpandAllDetails = true;
            this.gridViewResources.OptionsPrint.PrintDetails = true;
            this.gridViewResources.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewResources.OptionsView.ShowGroupPanel = false;
            this.gridViewResources.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnResStartDate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewResources.ViewCaption = "Workplace Resources Calendar";
            this.gridViewResources.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
            // 
            // gridColumnResEventSys
            // 
            this.gridColumnResEventSys.Caption = "EventSys";
            this.gridColumnResEventSys.FieldName = "EventSys";
            this.gridColumnResEventSys.Name = "gridColumnResEventSys";
            this.gridColumnResEventSys.OptionsColumn.AllowEdit = false;
            this.gridColumnResEventSys.OptionsColumn.AllowShowHide = false;
            this.gridColumnResEventSys.OptionsColumn.ReadOnly = true;
            this.gridColumnResEventSys.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // gridColumnResRecurrence
            // 
            this.gridColumnResRecurrence.Caption = "Rec";
            this.gridColumnResRecurrence.FieldName = "Recurrence";
            this.gridColumnResRecurrence.Name = "gridColumnResRecurrence";
            this.gridColumnResRecurrence.OptionsColumn.AllowEdit = false;
            this.gridColumnResRecurrence.OptionsColumn.AllowShowHide = false;
            this.gridColumnResRecurrence.OptionsColumn.ReadOnly = true;
            this.gridColumnResRecurrence.ToolTip = "Recurrence";
            this.gridColumnResRecurrence.Visible = true;
            this.gridColumnResRecurrence.VisibleIndex = 0;
            this.gridColumnResRecurrence.Width = 50;
            // 
            // gridColumnResEventName
            // 
            this.gridColumnResEventName.Caption = "Event Name";
            this.gridColumnResEventName.FieldName = "EventName";
            this.gridColumnResEventName.Name = "gridColumnResEventName";
            this.gridColumnResEventName.OptionsColumn.AllowEdit = false;
            this.gridColumnResEventName.OptionsColumn.AllowShowHide = false;
            this.gridColumnResEventName.OptionsColumn.ReadOnly = true;
            this.gridColumnResEventName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResEventName.Visible = true;
            this.gridColumnResEventName.VisibleIndex = 1;
            // 
            // gridColumnResStartDate
            // 
            this.gridColumnResStartDate.Caption = "Start Date/Time";
            this.gridColumnResStartDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnResStartDate.FieldName = "StartDateTime";
            this.gridColumnResStartDate.GroupFormat.FormatString = "d";
            this.gridColumnResStartDate.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnResStartDate.MinWidth = 110;
            this.gridColumnResStartDate.Name = "gridColumnResStartDate";
            this.gridColumnResStartDate.OptionsColumn.AllowEdit = false;
            this.gridColumnResStartDate.OptionsColumn.AllowShowHide = false;
            this.gridColumnResStartDate.OptionsColumn.ReadOnly = true;
            this.gridColumnResStartDate.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gridColumnResStartDate.Visible = true;
            this.gridColumnResStartDate.VisibleIndex = 2;
            this.gridColumnResStartDate.Width = 110;
            // 
            // gridColumnResEndDate
            // 
            this.gridColumnResEndDate.Caption = "End Date/Time";
            this.gridColumnResEndDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnResEndDate.FieldName = "EndDateTime";
            this.gridColumnResEndDate.GroupFormat.FormatString = "d";
            this.gridColumnResEndDate.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnResEndDate.MinWidth = 110;
            this.gridColumnResEndDate.Name = "gridColumnResEndDate";
            this.gridColumnResEndDate.OptionsColumn.AllowEdit = false;
            this.gridColumnResEndDate.OptionsColumn.AllowShowHide = false;
            this.gridColumnResEndDate.OptionsColumn.ReadOnly = true;
            this.gridColumnResEndDate.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gridColumnResEndDate.Visible = true;
            this.gridColumnResEndDate.VisibleIndex = 3;
            this.gridColumnResEndDate.Width = 110;
            // 
            // gridColumnResCreatedBy
            // 
            this.gridColumnResCreatedBy.Caption = "Created By";
            this.gridColumnResCreatedBy.FieldName = "CreatorName";
            this.gridColumnResCreatedBy.MinWidth = 100;
            this.gridColumnResCreatedBy.Name = "gridColumnResCreatedBy";
            this.gridColumnResCreatedBy.OptionsColumn.AllowEdit = false;
            this.gridColumnResCreatedBy.OptionsColumn.AllowShowHide = false;
            this.gridColumnResCreatedBy.OptionsColumn.ReadOnly = true;
            this.gridColumnResCreatedBy.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResCreatedBy.Visible = true;
            this.gridColumnResCreatedBy.VisibleIndex = 4;
            this.gridColumnResCreatedBy.Width = 100;
            // 
            // gridColumnResStatus
            // 
            this.gridColumnResStatus.Caption = "Status";
            this.gridColumnResStatus.FieldName = "Status";
            this.gridColumnResStatus.MinWidth = 70;
            this.gridColumnResStatus.Name = "gridColumnResStatus";
            this.gridColumnResStatus.OptionsColumn.AllowEdit = false;
            this.gridColumnResStatus.OptionsColumn.AllowShowHide = false;
            this.gridColumnResStatus.OptionsColumn.ReadOnly = true;
            this.gridColumnResStatus.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResStatus.Visible = true;
            this.gridColumnResStatus.VisibleIndex = 5;
            // 
            // gridColumnResAutoReturn
            // 
            this.gridColumnResAutoReturn.Caption = "Return Status";
            this.gridColumnResAutoReturn.FieldName = "ReturnStatus";
            this.gridColumnResAutoReturn.MinWidth = 70;
            this.gridColumnResAutoReturn.Name = "gridColumnResAutoReturn";
            this.gridColumnResAutoReturn.OptionsColumn.AllowEdit = false;
            this.gridColumnResAutoReturn.OptionsColumn.AllowShowHide = false;
            this.gridColumnResAutoReturn.OptionsColumn.ReadOnly = true;
            this.gridColumnResAutoReturn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResAutoReturn.Visible = true;
            this.gridColumnResAutoReturn.VisibleIndex = 6;
            // 
            // gridColumnResResources
            // 
            this.gridColumnResResources.Caption = "Resources";
            this.gridColumnResResources.FieldName = "ResourceNameStringEx";
            this.gridColumnResResources.MinWidth = 70;
            this.gridColumnResResources.Name = "gridColumnResResources";
            this.gridColumnResResources.OptionsColumn.AllowEdit = false;
            this.gridColumnResResources.OptionsColumn.AllowShowHide = false;
            this.gridColumnResResources.OptionsColumn.ReadOnly = true;
            this.gridColumnResResources.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResResources.Visible = true;
            this.gridColumnResResources.VisibleIndex = 7;
            // 
            // gridColumnResContacts
            // 
            this.gridColumnResContacts.Caption = "Contacts";
            this.gridColumnResContacts.FieldName = "ContactNameStringEx";
            this.gridColumnResContacts.MinWidth = 70;
            this.gridColumnResContacts.Name = "gridColumnResContacts";
            this.gridColumnResContacts.OptionsColumn.AllowEdit = false;
            this.gridColumnResContacts.OptionsColumn.AllowShowHide = false;
            this.gridColumnResContacts.OptionsColumn.ReadOnly = true;
            this.gridColumnResContacts.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResContacts.Visible = true;
            this.gridColumnResContacts.VisibleIndex = 8;
            // 
            // gridColumnResEventDescription
            // 
            this.gridColumnResEventDescription.Caption = "Event Description";
            this.gridColumnResEventDescription.FieldName = "EventDescription";
            this.gridColumnResEventDescription.MinWidth = 70;
            this.gridColumnResEventDescription.Name = "gridColumnResEventDescription";
            this.gridColumnResEventDescription.OptionsColumn.AllowEdit = false;
            this.gridColumnResEventDescription.OptionsColumn.AllowShowHide = false;
            this.gridColumnResEventDescription.OptionsColumn.ReadOnly = true;
            this.gridColumnResEventDescription.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnResEventDescription.Visible = true;
            this.gridColumnResEventDescription.VisibleIndex = 9;
            // 
            // dateEditListViewTo
            // 
            this.dateEditListViewTo.EditValue = null;
            this.dateEditListViewTo.Location = new System.Drawing.Point(3, 60);
            this.dateEditListViewTo.MenuManager = this.barManager;
            this.dateEditListViewTo.Name = "dateEditListViewTo";
            this.dateEditListViewTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditListViewTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditListViewTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditListViewTo.Size = new System.Drawing.Size(179, 20);
            this.dateEditListViewTo.TabIndex = 3;
            this.dateEditListViewTo.EditValueChanged += new System.EventHandler(this.dateEditListViewTo_EditValueChanged);
            // 
            // dateEditListViewFrom
            // 
            this.dateEditListViewFrom.EditValue = null;
            this.dateEditListViewFrom.Location = new System.Drawing.Point(3, 21);
            this.dateEditListViewFrom.MenuManager = this.barManager;
            this.dateEditListViewFrom.Name = "dateEditListViewFrom";
            this.dateEditListViewFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditListViewFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditListViewFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditListViewFrom.Size = new System.Drawing.Size(179, 20);
            this.dateEditListViewFrom.TabIndex = 1;
            this.dateEditListViewFrom.EditValueChanged += new System.EventHandler(this.dateEditListViewFrom_EditValueChanged);
            // 
            // labelToDate
            // 
            this.labelToDate.AutoSize = true;
            this.labelToDate.Location = new System.Drawing.Point(3, 44);
            this.labelToDate.Name = "labelToDate";
            this.labelToDate.Size = new System.Drawing.Size(49, 13);
            this.labelToDate.TabIndex = 2;
            this.labelToDate.Text = "To Date:";
            // 
            // labelFromDate
            // 
            this.labelFromDate.AutoSize = true;
            this.labelFromDate.Location = new System.Drawing.Point(3, 4);
            this.labelFromDate.Name = "labelFromDate";
            this.labelFromDate.Size = new System.Drawing.Size(61, 13);
            this.labelFromDate.TabIndex = 0;
            this.labelFromDate.Text = "From Date:";
            // 
            // popupMenuListView
            // 
            this.popupMenuListView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemChangeViewTo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemContacts)});
            this.popupMenuListView.Manager = this.barManager;
            this.popupMenuListView.Name = "popupMenuListView";
            this.popupMenuListView.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuListView_BeforePopup);
            // 
            // schedulerBarController1
            // 
            this.schedulerBarController1.BarItems.Add(this.newAppointmentItem1);
            this.schedulerBarController1.BarItems.Add(this.newRecurringAppointmentItem1);
            this.schedulerBarController1.BarItems.Add(this.navigateViewBackwardItem1);
            this.schedulerBarController1.BarItems.Add(this.navigateViewForwardItem1);
            this.schedulerBarController1.BarItems.Add(this.gotoTodayItem1);
            this.schedulerBarController1.BarItems.Add(this.viewZoomInItem1);
            this.schedulerBarController1.BarItems.Add(this.viewZoomOutItem1);
            this.schedulerBarController1.BarItems.Add(this.groupByNoneItem1);
            this.schedulerBarController1.BarItems.Add(this.groupByDateItem1);
            this.schedulerBarController1.BarItems.Add(this.groupByResourceItem1);
            this.schedulerBarController1.Control = this.schedulerControl;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "&List";
            this.barButtonItem2.Id = 99;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // ScheduleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1301, 535);
            this.Controls.Add(this.tcSchedule);
            this.Controls.Add(this.panelListView);
            this.Controls.Add(this.dateNavigator);
            this.Controls.Add(this.resourcesFilterUC);
            this.Controls.Add(this.schedulerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(903, 562);
            this.Name = "ScheduleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ScheduleForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScheduleForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScheduleForm_FormClosed);
            this.Load += new System.EventHandler(this.ScheduleForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ScheduleForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSchedule)).EndInit();
            this.tcSchedule.ResumeLayout(false);
            this.tpCalendar.ResumeLayout(false);
            this.tpCalendar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgCalendar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCalendar.Properties)).EndInit();
            this.tpResources.ResumeLayout(false);
            this.tpResources.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgResources.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesStorage)).EndInit();
            this.panelListView.ResumeLayout(false);
            this.panelListView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditListViewFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerBarController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
