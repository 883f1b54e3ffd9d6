/*
 * Models each command the application offers and keeps up to four controls per command in step:
 * toolbar button, overflow ("more") menu item, main menu item and tray menu item. The static Items
 * list builds every top-level entry once and registers each one in a sorted map keyed by type. It
 * also subscribes to settings-change events and schedules a first image assignment and full
 * refresh on the manager thread. Each instance's InternalRefresh reads the Visible, Available,
 * Permitted, Enabled and related properties and pushes text, tooltip, image, visibility and
 * enabled state to its controls, then refreshes its children. Clicks from any control land in
 * Click, which logs on when needed and opens the matching form. Both refreshes and clicks can run
 * inline or be queued on the manager thread.
 */
namespace CydeDor
{
	using CydeDor;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using EBLP;
	using GlobalLibrary;
	using HelperLibrary;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// One instance per command entry. The tray item is made by the constructor; the other three
	/// controls come from outside, through OnInit subscribers or the public setters. Nearly every
	/// member switches on the entry's type.
	/// </summary>
	public class ToolStripItemClass : IDisposable
	{
		#region ivar

		/// <summary>
		/// Fixes which command this entry runs. Nearly every property switches on it, and it is the
		/// key under which the entry sits in internalSortedItems.
		/// </summary>
		private ToolStripItemType type;
		/// <summary>
		/// image16 goes to menus and hidden toolbar buttons, image16W to visible toolbar buttons
		/// and image32 to large buttons. All three stay null until AssignImages sets them.
		/// </summary>
		private Image image16;
		private Image image32;
		private Image image16W;
		/// <summary>
		/// Shared by all instances to produce the inverted 32-pixel images, with canInvert passed
		/// as the flag on each call.
		/// </summary>
		private static EBColors ebColors = new EBColors();
		/// <summary>
		/// Set by every constructor to whether Application.ProductName, upper-cased, differs from
		/// "EIOBOARD". The value depends only on the product name, so each construction writes the
		/// same value.
		/// </summary>
		private static bool canInvert = false;

		/// <summary>
		/// Bit flags tested with &amp; in ShowInTray, ShowInMainMenu and ShowInToolBar. For example
		/// Tray (4) &amp; ToolBar (1) is 0, so a Tray-only entry gets no toolbar button, while All
		/// (7) passes every test.
		/// </summary>
		[Flags]
		public enum ShowMode
		{
			None = 0x0,
			ToolBar = 0x1,
			MainMenu = 0x2,
			ToolBarAndMainMenu = ToolBar | MainMenu,
			Tray = 0x4,
			All = ToolBar | MainMenu | Tray,
		}
		/// <summary>
		/// Explicit tooltip; when it is null, Tooltip falls back to GetTooltip. InternalRefresh
		/// assigns GetTooltip() to the controls directly, so a value set here is seen only through
		/// the Tooltip property.
		/// </summary>
		private string tooltip;
		/// <summary>
		/// Where the entry may appear. It is set once by the constructor and read only through
		/// ShowControlMode.
		/// </summary>
		private ShowMode showMode;
		private bool beginSeparator;

		/// <summary>
		/// Each of the four controls is updated only when it is non-null. The first three are
		/// assigned through public setters; toolStripTrayItem is created by the constructor.
		/// </summary>
		private IToolStripControl toolStripButton;
		private IToolStripControl toolStripMoreMenuItem;
		private IToolStripControl toolStripMainMenuItem;
		private IToolStripControl toolStripTrayItem;

		/// <summary>
		/// Raised around the full pass of RefreshList(true). EndRefreshList is raised from a
		/// finally block, so it follows BeginRefreshList even when the pass stops early for
		/// shutdown or throws.
		/// </summary>
		public static event EventHandler BeginRefreshList;
		public static event EventHandler EndRefreshList;
		#endregion ivar

		#region static

		/// <summary>
		/// Every constructed instance, top-level or child, is added here keyed by its type as an
		/// int. Chat, ReadNotes and other types are built both in Items and as tray children, so
		/// one key can hold several instances.
		/// </summary>
		private static MapArrayList<int, ToolStripItemClass> internalSortedItems = new MapArrayList<int, ToolStripItemClass>();

		/// <summary>
		/// Looks up an instance through a binary search over the sorted map; a non-negative index
		/// is a hit. Returns null when no instance of that type has been constructed, which is the
		/// case for every type until Items is first read. When a type has several instances, only
		/// one of them is returned.
		/// </summary>
		public static ToolStripItemClass GetItem(ToolStripItemType itemType)
		{
			var idx = internalSortedItems.BinarySearch((int)itemType);
			if (idx >= 0)
				return internalSortedItems[idx].Value;
			return null;
		}

		public string SpecialAction { get; set; }

		private static List<ToolStripItemClass> returnList;
		/// <summary>
		/// Builds the top-level entries on first read and caches them in returnList. Later reads
		/// return the cache without rebuilding or resubscribing. RefreshList walks the list in the
		/// order of these Add calls, and each constructor also builds that entry's children.
		/// </summary>
		public static List<ToolStripItemClass> Items
		{
			get
			{
				if (returnList != null)
					return returnList;
				try
				{
					returnList = new List<ToolStripItemClass>();
					// With no further arguments ShowMode defaults to All and beginSeparator to
					// false, so entries such as Patient and Status may appear in every place.
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Patient));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Status));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.MultipleUser));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.ClearRollCall, ShowMode.ToolBarAndMainMenu));
					// The true third argument sets BeginSeparator, which InternalRefresh copies to
					// the more-menu, main-menu and tray controls.
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Broadcast, ShowMode.ToolBarAndMainMenu, true));
					// Tray-only submenu holder. Its constructor fills Children, and ItemInserted
					// attaches each child's tray item under this entry's tray item.
					returnList.Add(new ToolStripItemClass(ToolStripItemType.TrayHide, ShowMode.Tray, true));

					returnList.Add(new ToolStripItemClass(ToolStripItemType.Chat, ShowMode.ToolBarAndMainMenu, true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.ChatHistory, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Mobile, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.SendNote, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.ReadNotes, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Pager, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.PhoneRing, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.CallHistory, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendar, ShowMode.Tray, true));

					returnList.Add(new ToolStripItemClass(ToolStripItemType.Board, ShowMode.ToolBarAndMainMenu, true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Workplace, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Search));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarAdd, ShowMode.Tray, true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarList, ShowMode.Tray));

					// Calendar
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Calendar, ShowMode.ToolBarAndMainMenu, true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.SyncInterface, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.AddResource, ShowMode.ToolBarAndMainMenu));

					// The named argument keeps the default ShowMode.All while still asking for a
					// separator.
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Timecard, beginSeparator: true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.IncomingAlerts));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.ReportMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.TempDisplayWindow, ShowMode.ToolBarAndMainMenu, true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Settings, beginSeparator: true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Administration));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.TrayHideSettings, ShowMode.Tray, true));

					returnList.Add(new ToolStripItemClass(ToolStripItemType.Help, ShowMode.ToolBarAndMainMenu, true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.ViewLog, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.About, ShowMode.ToolBarAndMainMenu));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.LogoutWAAD, beginSeparator: true));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Logout, ShowMode.Tray));
					returnList.Add(new ToolStripItemClass(ToolStripItemType.Exit, ShowMode.Tray, true));

					// These subscriptions run only once, inside the first-read block. Every later
					// company or user settings change funnels into UserSettingsChanged and a
					// deferred RefreshList.
					CydeDor.SettingsManager.DACompanyUserSettingsChanged += UserSettingsChanged;
					CydeDor.SettingsManager.UserSettingsSaved += UserSettingsChanged;
					CydeDor.DataAccess.DACompanySettings.CurrentObject.DataChanged += CurrentObject_DataChanged;

					// Image assignment and the first full refresh are deferred to the manager
					// thread's timer. RefreshList(true) there pushes the images just assigned into
					// the controls; errors in this step are only traced.
					EIOBoardData.ManagerThread.EnqueueEventUsingTimer(new EventHandler((object s, EventArgs e) =>
					{
						try
						{
							AssignImages(returnList);
							ToolStripItemClass.RefreshList(true);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.ToStringRecursive());
						}
					}), EventArgs.Empty);
				}
				catch (Exception ex)
				{
					// A failure while building is shown through ex.Show rather than thrown to the
					// caller of Items.
					ex.Show();
				}
				return returnList;
			}
		}

		/// <summary>
		/// Sets the three image fields of each item from resources by type, then recurses into its
		/// children so submenu entries get images too. A null sequence is ignored. Types without a
		/// case keep the images they had, which is null for a fresh instance. Each 32-pixel image
		/// is cloned before InvertImage, so InvertImage gets a copy rather than the resource object
		/// itself.
		/// </summary>
		public static void AssignImages(IEnumerable<ToolStripItemClass> items)
		{
			if (items == null)
				return;

			foreach (var item in items)
			{
				switch (item.Type)
				{
					case ToolStripItemType.Patient:
						item.image16W = Properties.Resources.Patient16W;
						item.image16 = Properties.ResourcesEx.Patient16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Patient32.Clone(), canInvert);
						break;

					case ToolStripItemType.Status:
						item.image16W = Properties.Resources.Status16W;
						item.image16 = Properties.ResourcesEx.Status16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Status32.Clone(), canInvert);
						break;

					case ToolStripItemType.MultipleUser:
						item.image16W = Properties.Resources.Group16W;
						item.image16 = Properties.ResourcesEx.Group16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Group32.Clone(), canInvert);
						break;

					case ToolStripItemType.Broadcast:
						item.image16W = Properties.Resources.Broadcast16W;
						item.image16 = Properties.ResourcesEx.Broadcast16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Broadcast32.Clone(), canInvert);
						break;

					case ToolStripItemType.ClearRollCall:
						item.image16W = Properties.Resources.ClearRollCall16W;
						item.image16 = Properties.ResourcesEx.ClearRollCall16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.ClearRollCall32.Clone(), canInvert);
						break;

					case ToolStripItemType.Board:
						item.image16W = Properties.Resources.Refresh16W;
						item.image16 = Properties.ResourcesEx.Refresh16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Refresh32.Clone(), canInvert);
						break;

					case ToolStripItemType.Search:
						item.image16W = Properties.Resources.FindPeople16W;
						item.image16 = Properties.ResourcesEx.FindPeople16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.FindPeople32.Clone(), canInvert);
						break;

					case ToolStripItemType.Workplace:
						item.image16W = Properties.Resources.Icon16W;
						item.image16 = Properties.ResourcesEx.Icon16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Icon32.Clone(), canInvert);
						break;

					case ToolStripItemType.Calendar:
						item.image16W = Properties.Resources.Calendar16W;
						item.image16 = Properties.ResourcesEx.Calendar16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Calendar32.Clone(), canInvert);
						break;

					case ToolStripItemType.SyncInterface:
						item.image16W = Properties.Resources.Transfers16W;
						item.image16 = Properties.ResourcesEx.Transfers16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Transfer32.Clone(), canInvert);
						break;

					case ToolStripItemType.Timecard:
						item.image16W = Properties.Resources.Timecard16W;
						item.image16 = Properties.ResourcesEx.Timecard16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Timecard32.Clone(), canInvert);
						break;

					case ToolStripItemType.Administration:
						item.image16W = Properties.Resources.UserEdit16W;
						item.image16 = Properties.ResourcesEx.UserEdit16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.UserEdit32.Clone(), canInvert);
						break;

					case ToolStripItemType.ReportMenu:
						item.image16W = Properties.Resources.RightNote16W;
						item.image16 = Properties.ResourcesEx.RightNote16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.RightNote32.Clone(), canInvert);
						break;

					case ToolStripItemType.AddResource:
						item.image16W = Properties.Resources.Schedule16W;
						item.image16 = Properties.ResourcesEx.Schedule16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Schedule32.Clone(), canInvert);
						break;

					case ToolStripItemType.SendNote:
						item.image16W = Properties.Resources.SendNote16W;
						item.image16 = Properties.ResourcesEx.SendNote16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.SendNote32.Clone(), canInvert);
						break;

					case ToolStripItemType.ReadNotes:
						item.image16W = Properties.Resources.Note16W;
						item.image16 = Properties.ResourcesEx.Note16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Note32.Clone(), canInvert);
						break;

					case ToolStripItemType.Pager:
						item.image16W = Properties.Resources.Pager16W;
						item.image16 = Properties.ResourcesEx.Pager16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Pager32.Clone(), canInvert);
						break;

					case ToolStripItemType.IncomingAlerts:
						item.image16W = Properties.Resources.Popup16W;
						item.image16 = Properties.ResourcesEx.Popup16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Popup32.Clone(), canInvert);
						break;

					case ToolStripItemType.Settings:
						item.image16W = Properties.Resources.Settings16W;
						item.image16 = Properties.ResourcesEx.Settings16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Settings32.Clone(), canInvert);
						break;

					case ToolStripItemType.Chat:
						item.image16W = Properties.Resources.Chat16W;
						item.image16 = Properties.ResourcesEx.Chat16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Chat32.Clone(), canInvert);
						break;

					case ToolStripItemType.ChatHistory:
						item.image16W = Properties.Resources.ChatHistory16W;
						item.image16 = Properties.ResourcesEx.ChatHistory16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.ChatHistory32.Clone(), canInvert);
						break;

					case ToolStripItemType.Mobile:
						item.image16W = Properties.Resources.Mobile16W;
						item.image16 = Properties.ResourcesEx.Mobile16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Mobile32.Clone(), canInvert);
						break;

					// Launch and the two logout types get no image16W, so Image16W returns null
					// for them.
					case ToolStripItemType.Launch:
						item.image16 = Properties.ResourcesEx.WebNote16; // 16
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.WebNote32.Clone(), canInvert); // 32
						break;

					case ToolStripItemType.Logout:
					case ToolStripItemType.LogoutWAAD:
						item.image16 = Properties.ResourcesEx.Logoff16; // 16
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Logoff32.Clone(), canInvert); // 32
						break;

					case ToolStripItemType.About:
						item.image16W = Properties.Resources.Icon16W;
						item.image16 = Properties.ResourcesEx.Icon16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Icon32.Clone(), canInvert);
						break;

					case ToolStripItemType.ViewLog:
						item.image16W = Properties.Resources.Log16W;
						item.image16 = Properties.ResourcesEx.Log16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Log32.Clone(), canInvert);
						break;

					case ToolStripItemType.Help:
						item.image16W = Properties.Resources.Help16W;
						item.image16 = Properties.ResourcesEx.Help16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Help32.Clone(), canInvert);
						break;

					case ToolStripItemType.Exit:
						item.image16W = Properties.Resources.Exit16;
						item.image16 = Properties.ResourcesEx.Exit16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Exit32.Clone(), canInvert);
						break;

					case ToolStripItemType.PhoneRing:
						item.image16W = Properties.Resources.Telephone16W;
						item.image16 = Properties.ResourcesEx.Telephone16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Telephone32.Clone(), canInvert);
						break;

					case ToolStripItemType.CallHistory:
						item.image16W = Properties.Resources.CallHistory16W;
						item.image16 = Properties.ResourcesEx.CallHistory16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.CallHistory32.Clone(), canInvert);
						break;

					// The six view entries share the application icon at 16 pixels and get no
					// 32-pixel image.
					case ToolStripItemType.TrayHideMiniCalendarMiniView:
					case ToolStripItemType.TrayHideMiniCalendarStandardView:
					case ToolStripItemType.TrayHideMiniCalendarCustomerView:
					case ToolStripItemType.TrayHideMiniCalendarResourceView:
					case ToolStripItemType.TrayHideMiniCalendarGuestView:
					case ToolStripItemType.TrayHideMiniCalendarWorkListView:
						item.image16W = Properties.ResourcesEx.Icon16;
						item.image16 = Properties.ResourcesEx.Icon16;
						break;

					// Calendar
					case ToolStripItemType.TrayHideMiniCalendarSchedule:
						item.image16W = Properties.ResourcesEx.Calendar16;
						item.image16 = Properties.ResourcesEx.Calendar16;
						// Calendar32B is assigned as is here, without a clone or InvertImage.
						item.image32 = Properties.Resources.Calendar32B;
						break;
					case ToolStripItemType.TrayHideMiniCalendarAddResource:
						item.image16W = Properties.Resources.CalendarClock16;
						item.image16 = Properties.Resources.CalendarClock16;
						item.image32 = ebColors.InvertImage((Image)Properties.Resources.CalendarClock32.Clone(), canInvert);
						break;

					case ToolStripItemType.TrayHideHelp:
						item.image16W = Properties.ResourcesEx.Help16;
						item.image16 = Properties.ResourcesEx.Help16;
						item.image32 = ebColors.InvertImage((Image)Properties.Resources.Help32B.Clone(), canInvert);
						break;

					case ToolStripItemType.SupportMenu:
						item.image16W = Properties.ResourcesEx.HelpDesk16;
						item.image16 = Properties.ResourcesEx.HelpDesk16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.HelpDesk32.Clone(), canInvert);
						break;

					case ToolStripItemType.TrayHideMiniCalendarCalendar:
						item.image16W = Properties.ResourcesEx.Calendar16;
						item.image16 = Properties.ResourcesEx.Calendar16;
						item.image32 = ebColors.InvertImage((Image)Properties.Resources.Calendar32B.Clone(), canInvert);
						break;
					case ToolStripItemType.TrayHideMiniCalendarClients:
						item.image16W = Properties.ResourcesEx.ContactInfo16;
						item.image16 = Properties.ResourcesEx.ContactInfo16;
						item.image32 = ebColors.InvertImage((Image)Properties.Resources.ContactInfo32.Clone(), canInvert);
						break;

					// All submenu holders use the right-arrow images.
					case ToolStripItemType.TrayHide:
					case ToolStripItemType.TrayHideMiniCalendar:
					case ToolStripItemType.TrayHideMiniCalendarAdd:
					case ToolStripItemType.TrayHideMiniCalendarList:
					case ToolStripItemType.TrayHideSettings:
						item.image16W = Properties.Resources.RightArrow16;
						item.image16 = Properties.ResourcesEx.RightArrow16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.RightArrow32.Clone(), canInvert);
						break;
					case ToolStripItemType.TempDisplayWindow:
						item.image16W = Properties.Resources.Icon16W;
						item.image16 = Properties.ResourcesEx.Icon16;
						item.image32 = ebColors.InvertImage((Image)Properties.ResourcesEx.Icon32.Clone(), canInvert);
						break;
				}
				// Children is non-null only for types whose HasChildren is true, so this guard
				// keeps the recursion off null. ToList hands the recursion a snapshot of the
				// children.
				if (item.HasChildren)
				{
					AssignImages(item.Children.ToList());
				}
			}
		}
		#region ActionList
		private static List<string> actionList;

		/// <summary>
		/// Splits DASettings.ActionList on semicolons on first read and caches the result; for
		/// example "A;;B" yields three entries, the middle one empty. The setter replaces the
		/// cache. Setting it to null makes the next read split DASettings.ActionList again.
		/// </summary>
		public static List<string> ActionList
		{
			get
			{
				if (actionList != null)
					return actionList;
				actionList = new List<string>(EIOBoardData.DASettings.ActionList.Split(';'));
				if (actionList == null)
					actionList = new List<string>();
				return actionList;

			}
			set
			{
				actionList = value;
			}
		}
		#endregion
		/// <summary>
		/// Adapts the company-settings DataChanged signature. The changed Type is passed on as the
		/// sender, which UserSettingsChanged does not use.
		/// </summary>
		private static void CurrentObject_DataChanged(Type type)
		{
			UserSettingsChanged(type, EventArgs.Empty);
		}

		/// <summary>
		/// Common handler for all three settings events. It skips the work while the application is
		/// closing and otherwise requests a deferred RefreshList. Exceptions are traced, not shown.
		/// </summary>
		private static void UserSettingsChanged(object sender, EventArgs e)
		{
			try
			{
				if (EIOBoardData.IsClosing)
					return;
				RefreshList();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
			}
		}

		/// <summary>
		/// Has two modes. Without safeRefresh it only flags the toolbar as changed on the manager
		/// thread and returns. With it, it refreshes every top-level item inline, each item
		/// refreshing its own children, and in the EIOBoard application type asks Actions to redraw
		/// the toolbar. Does nothing before Items has been read.
		/// </summary>
		public static void RefreshList(bool safeRefresh = false)
		{
			try
			{
				if (returnList == null)
					return;

				if (!safeRefresh)
				{
					EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.Toolbar);
					return;
				}
				try
				{
					if (BeginRefreshList != null)
						BeginRefreshList(null, EventArgs.Empty);

					foreach (ToolStripItemClass itemc in returnList)
					{
						// Checked for each item, so a shutdown that starts mid-pass stops further
						// control updates. EndRefreshList still fires from the finally block.
						if (EIOBoardData.IsClosing)
							return;
						itemc.Refresh(safeRefresh);
					}
					if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIOBoard)
						EIOBoardData.Actions.RefreshToolBar(null, EventArgs.Empty);
				}
				finally
				{
					if (EndRefreshList != null)
						EndRefreshList(null, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				ex.Show();
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised from the constructor after the entry is registered and before its controls are
		/// wired. A subscriber can therefore assign the toolbar, more-menu and main-menu controls,
		/// which the constructor then hides and hooks to Click.
		/// </summary>
		public static event EventHandler<EventArgs<ToolStripItemClass>> OnInit;
		/// <summary>
		/// Update Text, Image,... depending on item properties
		/// </summary>
		public static event EventHandler<EventArgs<ToolStripItemClass>> OnRefresh;
		#endregion

		#region BeginSeparator
		/// <summary>
		/// Show separator line before this entry in a menu control. 
		/// </summary>
		public bool BeginSeparator
		{
			get { return beginSeparator; }
			set
			{
				beginSeparator = value;
			}
		}
		#endregion
		#region Text
		/// <summary>
		/// Picks the label for one kind of control. Type-specific labels come first in every mode;
		/// then the tray and the toolbar have their own exceptions; everything else, including the
		/// main menu, falls to Text. Counts are added only when the unread flag is set: with 3
		/// unread incoming alerts the toolbar shows "Alerts (3)", while the tray and main menu show
		/// Text followed by " (3)".
		/// </summary>
		private string GetText(ShowMode showControlMode)
		{
			switch (type)
			{
				case ToolStripItemType.ReadNotes:
					// With NoteUnread true and NoteUnreadCount 5 this gives Text + " (5)"; with no
					// unread notes it gives Text alone.
					return Text + (CydeDor.BDBoard.NoteUnread ? " (" + CydeDor.BDBoard.NoteUnreadCount.ToString() + ")" : "");
				case ToolStripItemType.Status:
					// Status text comes from the manager thread's status info at each call, so
					// every refresh shows the current status.
					return EIOBoardData.ManagerThread.StatusInfo.GetStatusFormatted();
				case ToolStripItemType.LogoutWAAD:
					// A session status not listed here leaves the inner switch and continues to
					// the mode checks below.
					switch (EIOBoardData.SessionStatus)
					{
						case ApplicationSessionStatus.LoggedOut:
						case ApplicationSessionStatus.None:
							return "Sign In";
						case ApplicationSessionStatus.Connecting:
							return "Cancel Sign In";
						case ApplicationSessionStatus.LoggedIn:
						// Disconnecting still reads "Sign Out"; InternalRefresh disables the entry
						// in that state.
						case ApplicationSessionStatus.Disconnecting:
							return "Sign Out";
						case ApplicationSessionStatus.ConnectionLost:
							return "Sign Out";
					}
					break;
				case ToolStripItemType.HelpMenu:
				case ToolStripItemType.SupportMenu:
				case ToolStripItemType.TrayHideSettings:
				case ToolStripItemType.TrayHide:
				case ToolStripItemType.TrayHideMiniCalendar:
				case ToolStripItemType.TrayHideMiniCalendarAdd:
				case ToolStripItemType.TrayHideMiniCalendarList:
					// Submenu holders show their fixed Text in every control.
					return Text;
			}
			if (showControlMode == ShowMode.Tray)
			{
				switch (type)
				{
					case ToolStripItemType.IncomingAlerts:
						return Text + (CydeDor.BDBoard.IncomingAlertsUnread ? " (" + CydeDor.BDBoard.IncomingAlertsUnreadCount.ToString() + ")" : "");
					case ToolStripItemType.Launch:
						return "Open Workplace Browser Interface";
					default:
						return GetText();
				}
			}
			if (showControlMode == ShowMode.ToolBar)
			{
				switch (type)
				{
					case ToolStripItemType.AddResource:
						// Short toolbar caption; the other controls show "Add Resource".
						return "Res. Wizard";
					case ToolStripItemType.IncomingAlerts:
						return "Alerts" + (CydeDor.BDBoard.IncomingAlertsUnread ? " (" + CydeDor.BDBoard.IncomingAlertsUnreadCount.ToString() + ")" : "");
					default:
						return GetText();
				}
			}
			if (type == ToolStripItemType.IncomingAlerts)
				return Text + (CydeDor.BDBoard.IncomingAlertsUnread ? " (" + CydeDor.BDBoard.IncomingAlertsUnreadCount.ToString() + ")" : "");
			return Text;
		}

		/// <summary>
		/// Status gets its own formatted tooltip, and LogoutWAAD reuses its session-dependent
		/// label. ShowMode.All is passed for LogoutWAAD, which matches neither the tray nor the
		/// toolbar branch. Holders use Text, and all other types use the command label.
		/// </summary>
		private string GetTooltip()
		{
			switch (type)
			{
				case ToolStripItemType.Status:
					return EIOBoardData.ManagerThread.StatusInfo.GetTooltipFormatted();
				case ToolStripItemType.LogoutWAAD:
						return GetText(ShowMode.All);
				case ToolStripItemType.HelpMenu:
				case ToolStripItemType.SupportMenu:
				case ToolStripItemType.TrayHide:
				case ToolStripItemType.TrayHideSettings:
				case ToolStripItemType.TrayHideMiniCalendar:
				case ToolStripItemType.TrayHideMiniCalendarAdd:
				case ToolStripItemType.TrayHideMiniCalendarList:
					return Text;
				default:
					return GetText();
			}
		}
		/// <summary>
		/// Returns the command label used by the other text methods.
		/// </summary>
		private string GetText()
		{
			// These items are named for the commands they run; their type names don't read as such,
			// and which of a value's several names ToString gives is not fixed.
			switch (type)
			{
				case ToolStripItemType.Patient:
					return "Add Patient";
				case ToolStripItemType.Status:
					return "Status";
				case ToolStripItemType.MultipleUser:
					return "Group Status";
				case ToolStripItemType.Workplace:
					return "Workplace";
				case ToolStripItemType.SyncInterface:
					return "Synchronize";
				case ToolStripItemType.Timecard:
					return "Timesheets";
				case ToolStripItemType.Administration:
					return "Administration";
				case ToolStripItemType.AddResource:
					return "Add Resource";
				case ToolStripItemType.Pager:
					return "Pager";
				case ToolStripItemType.Mobile:
					return "Mobile";
				case ToolStripItemType.PhoneRing:
					return "Telephone";
				case ToolStripItemType.SupportMenu:
					return "Support/Feedback";
				case ToolStripItemType.Launch:
					return "Browser Interface";
				case ToolStripItemType.TAPILogView:
					return "Telephone Logs";
				case ToolStripItemType.TrayHideMiniCalendarStandardView:
					return "Standard View";
				case ToolStripItemType.TrayHideMiniCalendarCustomerView:
					return "Customers View";
				case ToolStripItemType.TrayHideMiniCalendarResourceView:
					return "Resources View";
				case ToolStripItemType.TrayHideMiniCalendarGuestView:
					return "Guests View";
				case ToolStripItemType.TrayHideMiniCalendarWorkListView:
					return "Work List View";
				case ToolStripItemType.TrayHideHelp:
					return "Help Topics";
				case ToolStripItemType.TrayHideMiniCalendarSchedule:
					return "My Calendar";
				case ToolStripItemType.TrayHideMiniCalendarAddResource:
					return "Resource Calendar";
				case ToolStripItemType.TrayHideMiniCalendarCalendar:
					return "Calendar Sync";
				case ToolStripItemType.TrayHideMiniCalendarClients:
					return "Contact Sync";
				case ToolStripItemType.TrayHideMiniCalendarMiniView:
					return "Mini View";
				case ToolStripItemType.Search:
					return "Search";
				case ToolStripItemType.Logout:
					return "Sign In As";
				case ToolStripItemType.ReportMenu:
					return "Reports";
				case ToolStripItemType.Board:
					return "Board";
				case ToolStripItemType.TempDisplayWindow:
					return "Kiosk";
			}
			// Fallback for types with no case above, such as Chat, Settings or Help:
			// EnumEx.GetText is applied to the enum name.
			return GetText(type.ToString());
		}

		/// <summary>
		/// Public, so callers can turn an enum name into display text the same way as the fallback
		/// above.
		/// </summary>
		public static string GetText(string textFromType)
		{
			return EnumEx.GetText(textFromType);
		}

		/// <summary>
		/// Base label for the entry. Menu holders and two other types get fixed names here;
		/// everything else gets the GetText() label. ToString returns it, and GetText(ShowMode)
		/// appends counts to it.
		/// </summary>
		public string Text
		{
			get
			{
				switch (type)
				{
					case ToolStripItemType.SupportMenu:
						return "Support/Feedback";
					case ToolStripItemType.LogoutWAAD:
						return "Sign In/Out";
					// These menus are named for the commands they hold; their type names don't
					// read as such.
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TrayHideSettings:
						return "Help";
					case ToolStripItemType.TrayHide:
						return "Messaging";
					case ToolStripItemType.TrayHideMiniCalendar:
						return "Open";
					case ToolStripItemType.TrayHideMiniCalendarAdd:
						return "Calendar";
					case ToolStripItemType.TrayHideMiniCalendarList:
						return "Resources";
					default:
						return GetText();
				}
			}
		}
		#endregion

		#region ShowControlMode
		/// <summary>
		/// Determine where the control should be displayed
		/// </summary>
		private ShowMode ShowControlMode
		{
			get
			{
				return showMode;
			}
		}
		#endregion
		#region ShowInTray
		/// <summary>
		/// Determine whether the control can be displayed in the tray.
		/// </summary>
		public bool ShowInTray
		{
			get
			{
				// Example: an entry built with ShowMode.ToolBarAndMainMenu (3) gives 3 & 4 = 0, so
				// it gets no tray item.
				return (this.ShowControlMode & ShowMode.Tray) == ShowMode.Tray;
			}
		}
		#endregion
		#region ShowInMainMenu
		/// <summary>
		/// Determine whether the control can be displayed in the main menu.
		/// </summary>
		public bool ShowInMainMenu
		{
			get
			{
				// The EIO application type shows no main menu entries, whatever the ShowMode.
				if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIO)
					return false;
				return (this.ShowControlMode & ShowMode.MainMenu) == ShowMode.MainMenu;
			}
		}
		#endregion
		#region ShowInToolBar
		/// <summary>
		/// Determine whether the control can be displayed in the toolbar.
		/// </summary>
		public bool ShowInToolBar
		{
			get
			{
				return (this.ShowControlMode & ShowMode.ToolBar) == ShowMode.ToolBar;
			}
		}
		#endregion
		#region Type
		/// <summary>
		/// The type of ToolStripItem used in this instance
		/// </summary>
		public ToolStripItemType Type
		{
			get
			{
				return type;
			}
		}
		#endregion

		#region Tooltip
		public string Tooltip
		{
			get
			{
				// An explicit tooltip wins over the computed one.
				if (tooltip != null)
					return tooltip;
				return GetTooltip();
			}
			set
			{
				tooltip = value;
			}
		}
		#endregion

		#region Image16
		public Image Image16
		{
			get
			{
				// When nothing is unread, ReadNotes swaps to the read-notes image. The icon
				// therefore follows NoteUnread at each refresh instead of staying as AssignImages
				// set it.
				if (type == ToolStripItemType.ReadNotes)
				{
					if (!CydeDor.BDBoard.NoteUnread)
						return Properties.ResourcesEx.NotesRead16;
					else
						return this.image16;
				}
				return this.image16;
			}
		}
		#endregion
		#region Image16W
		public Image Image16W
		{
			get
			{
				if (type == ToolStripItemType.ReadNotes)
				{
					if (!CydeDor.BDBoard.NoteUnread)
						return Properties.Resources.NotesRead16W;
					else
						return this.image16W;
				}
				return this.image16W;
			}
		}
		#endregion
		#region Image32
		public Image Image32
		{
			get
			{
				// For ReadNotes, each read runs InvertImage again: on image32 when notes are
				// unread, or on a fresh clone of NotesRead32 otherwise.
				if (type == ToolStripItemType.ReadNotes)
					return ebColors.InvertImage(CydeDor.BDBoard.NoteUnread ? this.image32 : (Image)Properties.ResourcesEx.NotesRead32.Clone(), canInvert);
				return this.image32;
			}
		}
		#endregion
		#region VisibleInAllPlaces
		/// <summary>
		/// Gets always visible in all menus and toolbars
		/// </summary>
		public bool VisibleInAllPlaces
		{
			get
			{
				// Gate used only for toolbar buttons and more-menu items. Listed types return
				// true, Exit is allowed only in EIO, and Patient only when the current user has
				// Healthcare set to true. Other types use the stored completely-visible setting,
				// where an unset (null) value counts as false.
				switch (type)
				{
					case ToolStripItemType.Workplace:
					case ToolStripItemType.Settings:
					case ToolStripItemType.LogoutWAAD:
					case ToolStripItemType.Logout:
					case ToolStripItemType.Help:
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TrayHideMiniCalendarMiniView:
					case ToolStripItemType.TrayHideMiniCalendarStandardView:
					case ToolStripItemType.TrayHideMiniCalendarCustomerView:
					case ToolStripItemType.TrayHideMiniCalendarResourceView:
					case ToolStripItemType.TrayHideMiniCalendarGuestView:
					case ToolStripItemType.TrayHideMiniCalendarWorkListView:
					case ToolStripItemType.TrayHideMiniCalendarSchedule:
					case ToolStripItemType.TrayHideMiniCalendarAddResource:
					case ToolStripItemType.TrayHideHelp:
					case ToolStripItemType.SupportMenu:
					case ToolStripItemType.TrayHideMiniCalendarCalendar:
					case ToolStripItemType.TrayHideMiniCalendarClients:
					case ToolStripItemType.TrayHide:
					case ToolStripItemType.TrayHideMiniCalendar:
					case ToolStripItemType.TrayHideMiniCalendarAdd:
					case ToolStripItemType.TrayHideMiniCalendarList:
					case ToolStripItemType.TrayHideSettings:
						return true;
					case ToolStripItemType.Exit:
						return (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIO);
					case ToolStripItemType.Patient:
						return (EIOBoardData.DABoard.CurrentUser != null && EIOBoardData.DABoard.CurrentUser.Healthcare.HasValue && EIOBoardData.DABoard.CurrentUser.Healthcare.Value);

					default:
						bool? visible = EIOBoardData.DASettings.GetToolStripItemCompletelyVisible(this.Type);
						return (visible.HasValue && visible.Value);
				}
			}
		}
		#endregion
		#region Visible
		public bool Visible
		{
			get
			{
				// The user's toolbar choice. Listed types are always true and Exit follows the EIO
				// application type. Other types use the stored setting when present, otherwise
				// DefaultVisible. A false value moves a toolbar entry from the button to the more
				// menu in InternalRefresh.
				switch (type)
				{
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TrayHideMiniCalendarSchedule:
					case ToolStripItemType.TrayHideMiniCalendarAddResource:
					case ToolStripItemType.TrayHideHelp:
					case ToolStripItemType.SupportMenu:
					case ToolStripItemType.TrayHideMiniCalendarCalendar:
					case ToolStripItemType.TrayHideMiniCalendarClients:
					case ToolStripItemType.TrayHide:
					case ToolStripItemType.TrayHideMiniCalendar:
					case ToolStripItemType.TrayHideMiniCalendarAdd:
					case ToolStripItemType.TrayHideMiniCalendarList:
					case ToolStripItemType.TrayHideSettings:
						return true;
					case ToolStripItemType.Exit:
						return (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIO);
					default:
						if (EIOBoardData.DASettings.GetToolStripItemVisible(this.type).HasValue)
							return EIOBoardData.DASettings.GetToolStripItemVisible(this.type).Value;
						return DefaultVisible(this.type);
				}
			}
			set
			{
				// Comparing with the getter makes repeated sets a no-op. Listed types ignore the
				// stored value, so setting false on them stores it but changes nothing shown.
				// Otherwise the choice is stored and a refresh of this entry is queued.
				if (value == this.Visible)
					return;
				EIOBoardData.DASettings.SetToolStripItemVisible(this.type, value);
				this.Refresh();
			}
		}

		/// <summary>
		/// Visibility used when no setting is stored: true only for the listed types, false for all
		/// others. A type such as Chat with nothing stored is therefore kept off the toolbar
		/// button.
		/// </summary>
		public static bool DefaultVisible(ToolStripItemType type)
		{
			switch (type)
			{
				case ToolStripItemType.Status:
				case ToolStripItemType.Board:
				case ToolStripItemType.Search:
				case ToolStripItemType.Workplace:
				case ToolStripItemType.Administration:
				case ToolStripItemType.Settings:
				case ToolStripItemType.LogoutWAAD:
				case ToolStripItemType.HelpMenu:
				case ToolStripItemType.TrayHide:
				case ToolStripItemType.TrayHideMiniCalendar:
				case ToolStripItemType.TrayHideMiniCalendarAdd:
				case ToolStripItemType.TrayHideMiniCalendarList:
				case ToolStripItemType.TrayHideSettings:
					return true;
			}
			return false;
		}
		#endregion
		#region Enabled
		public bool Enabled
		{
			get
			{
				// Becomes the controls' Enabled state through InternalRefresh; types without a
				// case are enabled.
				switch (type)
				{
					case ToolStripItemType.Search:
						// Search is enabled only in the standard and mini views.
						return (EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.StandardView || EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.MiniView);
					case ToolStripItemType.Chat:
						return (EIOBoardData.DASettings.EnableChat && EIOBoardData.ChatClass != null && EIOBoardData.ChatClass.IsLive);
					case ToolStripItemType.MultipleUser:
						return EIOBoardData.IsMultiUserStateChangedAllowed;
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TAPILogView:
					case ToolStripItemType.TAPIMenu:
						return EIOBoardData.IsAddonLicensed(EBApplicationAddons.TelephonyAndTasks);
					case ToolStripItemType.PhoneRing:
						// PhoneRing needs the dialer on in both company and user settings, and
						// then TAPI on. In server mode that means both EnableTAPIFromServer and
						// EnableTAPI; otherwise EnableTAPI alone. Only then does the telephony
						// add-on licence decide. For example, server mode with EnableTAPI true but
						// EnableTAPIFromServer false returns false.
						if (CydeDor.DataAccess.DACompanySettings.Settings.EnableDialer && EIOBoardData.DASettings.EnableDialerSetting)
						{
							if (CydeDor.DataAccess.DACompanySettings.Settings.IsTAPIServerMode && CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPIFromServer && CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPI
								|| !CydeDor.DataAccess.DACompanySettings.Settings.IsTAPIServerMode && CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPI)
								return EIOBoardData.IsAddonLicensed(EBApplicationAddons.TelephonyAndTasks);
						}
						return false;
					case ToolStripItemType.CallHistory:
						return EIOBoardData.IsAddonLicensed(EBApplicationAddons.TelephonyAndTasks);
					case ToolStripItemType.Patient:
						return EIOBoardData.CanAddPatient();
					case ToolStripItemType.Pager:
						return CydeDor.DataAccess.DAPagers.CurrentObject.List.Count > 0;
					case ToolStripItemType.AddResource:
						return EIOBoardData.CanCheckInOutResources();
					default:
						return true;
				}
			}
		}
		#endregion
		#region Available
		public bool Available
		{
			get
			{
				// Availability by application type or user: Workplace everywhere but EIO, Exit
				// only in EIO, Patient only for Healthcare users. Unlike Visible, a false value
				// also hides the main-menu and tray controls.
				switch (type)
				{
					case ToolStripItemType.Workplace:
						return (EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.EIO);
					case ToolStripItemType.Exit:
						return (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIO);
					case ToolStripItemType.Patient:
						return (EIOBoardData.DABoard.CurrentUser != null && EIOBoardData.DABoard.CurrentUser.Healthcare.HasValue && EIOBoardData.DABoard.CurrentUser.Healthcare.Value);
					default:
						return true;
				}
			}
		}
		#endregion
		#region Permitted
		public bool Permitted
		{
			get
			{
				// Company settings and security roles that gate the entry in every control.
				// Timecard is permitted for admin, timecard or scheduling roles, or to anyone when
				// status history is not hidden.
				switch (type)
				{
					case ToolStripItemType.Chat:
						return (!CydeDor.DataAccess.DACompanySettings.Settings.ChatDisabled);
					case ToolStripItemType.Broadcast:
						return (CydeDor.DataAccess.DACompanySettings.Settings.CompanyNotesEnabled);
					case ToolStripItemType.Administration:
						return EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isAdminRole);
					case ToolStripItemType.ClearRollCall:
						return EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isAdminRole);
					case ToolStripItemType.ReportMenu:
						return (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isAdminRole)
							|| EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ChangeOtherSettings)
							|| EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.EditGrowthCharts));
					case ToolStripItemType.Timecard:
						return (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isAdminRole)
							|| EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isTimeCardUser)
							|| EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isSchedulingRole)
							|| !CydeDor.DataAccess.DACompanySettings.Settings.HideStatusHistory);
					case ToolStripItemType.IncomingAlerts:
					{
						return (!CydeDor.DataAccess.DACompanySettings.Settings.DisableIncomingAlertTracking);
					}
					case ToolStripItemType.SyncInterface:
					case ToolStripItemType.TrayHideMiniCalendarCalendar:
					case ToolStripItemType.TrayHideMiniCalendarClients:
						// The sync entries use the same CheckSyncInterface(false) test that Click
						// applies before opening the sync form.
						return EIOBoardData.CheckSyncInterface(false);
					case ToolStripItemType.TrayHideMiniCalendarCustomerView:
						return CydeDor.DataAccess.DACompanySettings.Settings.ShowCustomerSearchTab && !CydeDor.DataAccess.DACompanySettings.Settings.DisableMyCustomers;
					case ToolStripItemType.TrayHideMiniCalendarResourceView:
						return CydeDor.DataAccess.DACompanySettings.Settings.ShowResourcesTab;
					case ToolStripItemType.TrayHideMiniCalendarGuestView:
						return CydeDor.DataAccess.DACompanySettings.Settings.ShowGuestLogTab;
					case ToolStripItemType.TrayHideMiniCalendarWorkListView:
						return CydeDor.DataAccess.DACompanySettings.Settings.ShowWorkLists
							&& (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isWorkListUser)
							|| EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.isAdminRole));
					case ToolStripItemType.Pager:
						// Pager needs paging systems enabled and at least one pager; Enabled
						// checks only the pager count.
						return (CydeDor.DataAccess.DACompanySettings.Settings.EnablePagingSystems && CydeDor.DataAccess.DAPagers.CurrentObject.List.Count > 0);
					default:
						return true;
				}
			}
		}
		#endregion
		#region Checked
		public bool Checked
		{
			get
			{
				// Read only for toolbar buttons; the more-menu item is always unchecked. Search is
				// checked while the board is visible and a users, customers or work-list view is
				// selected, or a standard or mini view with the pane shown.
				switch (type)
				{
					case ToolStripItemType.Search:
						return (EIOBoardData.Actions.IsBoardVisible && (EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.UsersView || EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.MyCustomersView || EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.ManageWorkListView || (EIOBoardData.DASettings.ShowPane && (EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.StandardView || EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.MiniView))));
					case ToolStripItemType.Workplace:
						return EIOBoardData.Actions.IsBoardVisible;
					default:
						return false;

				}
			}
		}
		#endregion
		#region Children
		/// <summary>
		/// Created lazily by Children; it stays null for types without children.
		/// </summary>
		private ArrayList<ToolStripItemClass> children = null;
		/// <summary>
		/// Creates the list on first use, only for types whose HasChildren is true, and returns
		/// null for other types. Insert and remove are hooked so each child's controls are added
		/// to, or removed from, the matching controls of this entry.
		/// </summary>
		private ArrayList<ToolStripItemClass> Children
		{
			get
			{
				if (HasChildren && children == null)
				{
					children = new ArrayList<ToolStripItemClass>();
					this.children.ItemInserted += new ArrayList<ToolStripItemClass>.ArrayListItemChanged(this.children_ItemInserted);
					this.children.ItemRemoved += new ArrayList<ToolStripItemClass>.ArrayListItemChanged(children_ItemRemoved);
				}
				return children;
			}
		}

		/// <summary>
		/// Mirrors a removed child. For each of the four control kinds present on both parent and
		/// child, the child's control leaves the parent's Items.
		/// </summary>
		private void children_ItemRemoved(ArrayListEventArgs<ToolStripItemClass> e)
		{
			if (ToolStripButton != null && e.Item.ToolStripButton != null)
				ToolStripButton.Items.Remove(e.Item.ToolStripButton);
			if (ToolStripMoreMenuItem != null && e.Item.ToolStripMoreMenuItem != null)
				ToolStripMoreMenuItem.Items.Remove(e.Item.ToolStripMoreMenuItem);
			if (ToolStripMainMenuItem != null && e.Item.ToolStripMainMenuItem != null)
				ToolStripMainMenuItem.Items.Remove(e.Item.ToolStripMainMenuItem);
			if (ToolStripTrayItem != null && e.Item.ToolStripTrayItem != null)
				ToolStripTrayItem.Items.Remove(e.Item.ToolStripTrayItem);
		}

		/// <summary>
		/// Fires as BuildChildrenList adds each child, after the child's constructor has made its
		/// tray item. Tray submenus are therefore filled during construction; other kinds attach
		/// only when both controls are already set.
		/// </summary>
		private void children_ItemInserted(ArrayListEventArgs<ToolStripItemClass> e)
		{
			if (ToolStripButton != null && e.Item.ToolStripButton != null)
				ToolStripButton.Items.Add(e.Item.ToolStripButton);
			if (ToolStripMoreMenuItem != null && e.Item.ToolStripMoreMenuItem != null)
				ToolStripMoreMenuItem.Items.Add(e.Item.ToolStripMoreMenuItem);
			if (ToolStripMainMenuItem != null && e.Item.ToolStripMainMenuItem != null)
				ToolStripMainMenuItem.Items.Add(e.Item.ToolStripMainMenuItem);
			if (ToolStripTrayItem != null && e.Item.ToolStripTrayItem != null)
				ToolStripTrayItem.Items.Add(e.Item.ToolStripTrayItem);
		}



		/// <summary>
		/// Determine whether the instance has child ToolStripItems
		/// </summary>
		public bool HasChildren
		{
			get
			{
				// Types that hold submenus. This decides whether Children is created, whether the
				// tray item is built as a parent, and whether AssignImages and InternalRefresh
				// descend into children.
				switch (type)
				{
					case ToolStripItemType.Status:
					case ToolStripItemType.Calendar:
					case ToolStripItemType.SyncInterface:
					case ToolStripItemType.Help:
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TrayHide:
					case ToolStripItemType.TrayHideMiniCalendar:
					case ToolStripItemType.TrayHideMiniCalendarAdd:
					case ToolStripItemType.TrayHideMiniCalendarList:
					case ToolStripItemType.TrayHideSettings:
						return true;
				}
				return false;
			}
		}
		#endregion
		#region ToolStripItemClass

		/// <summary>
		/// Initialize the instance of ToolStripItemClass
		/// </summary>
		/// <param name="type">The type of ToolStripItem used in this instance of ToolStripItemClass</param>
		/// <param name="showControlMode">Determines where this ToolStripItem can be used.</param>
		/// <param name="beginSeparator">Always show a sepertor to the left of this control </param>
		private ToolStripItemClass(ToolStripItemType type, ShowMode showControlMode = ShowMode.All, bool beginSeparator = false)
		{
			// Instances come only from Items and BuildChildrenList. The fields are set first
			// because every property read below switches on type and showMode.
			this.type = type;
			this.showMode = showControlMode;
			this.beginSeparator = beginSeparator;
			// Recomputed at each construction; the result is the same every time.
			canInvert = !Application.ProductName.ToUpper().Equals("EIOBOARD");
			// Chat entries refresh themselves when the chat status changes, so Enabled, which
			// needs IsLive, is evaluated again. This subscribes only if ChatClass exists at
			// construction.
			if (type == ToolStripItemType.Chat)
			{
				if (EIOBoardData.ChatClass != null)
					EIOBoardData.ChatClass.ChatStatus += new EventHandler(ChatClass_ChatStatus);
			}
			// Registered before OnInit, so a subscriber calling GetItem can already find this
			// entry.
			internalSortedItems.BinaryAdd((int)Type, this);
			if (OnInit != null)
				OnInit(this, new EventArgs<ToolStripItemClass>(this));
			if (this.ShowInTray)
			{
				// The tray item is built here as a menu item, marked as a parent when HasChildren
				// is true. It stays hidden until InternalRefresh sets Visible.
				this.toolStripTrayItem = new ToolStripControlAppItem(this.HasChildren, new ToolStripMenuItem());
				this.toolStripTrayItem.Visible = false;
				this.toolStripTrayItem.Click += Click;
			}

			if (this.ShowInToolBar)
			{
				// Precondition: when the entry may show in the toolbar, ToolStripButton and
				// ToolStripMoreMenuItem must already be assigned by an OnInit subscriber, because
				// they are used here without a null check.
				toolStripButton.Visible = false;
				toolStripButton.Click += Click;

				toolStripMoreMenuItem.Visible = false;
				toolStripMoreMenuItem.Click += Click;
			}
			// The main-menu control is optional and is skipped when no subscriber assigned it.
			if (this.ShowInMainMenu && toolStripMainMenuItem != null)
			{
				toolStripMainMenuItem.Visible = false;
				toolStripMainMenuItem.Click += Click;
			}

			// Children are built after this entry's own controls are wired, so ItemInserted can
			// attach each child's controls to them.
			if (this.HasChildren)
				this.BuildChildrenList();

			// Queued rather than inline: the first update of the controls runs later on the
			// manager thread.
			this.Refresh();
		}

		void ChatClass_ChatStatus(object sender, EventArgs e)
		{
			this.Refresh();
		}

		private void BuildChildrenList()
		{
			// Every child goes through the full constructor, so it is registered in
			// internalSortedItems and may build children of its own. Tray submenus pass
			// ShowMode.Tray, so their children get only a tray item. The Calendar, SyncInterface
			// and Help children keep ShowMode.All.
			switch (type)
			{
				case ToolStripItemType.Calendar:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarSchedule));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarAddResource));
					break;
				case ToolStripItemType.SyncInterface:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarCalendar));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarClients));
					break;
				case ToolStripItemType.Help:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideHelp));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.SupportMenu));
					break;
				case ToolStripItemType.TrayHide:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.Chat, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.ChatHistory, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.Mobile, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.SendNote, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.ReadNotes, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.Broadcast, ShowMode.Tray));
					break;
				case ToolStripItemType.TrayHideSettings:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideHelp, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.SupportMenu, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.ViewLog, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.About, ShowMode.Tray));
					break;

				case ToolStripItemType.TrayHideMiniCalendar:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarStandardView, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarMiniView, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarCustomerView, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarResourceView, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarGuestView, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarWorkListView, ShowMode.Tray));
					break;

				case ToolStripItemType.TrayHideMiniCalendarAdd:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarSchedule, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarCalendar, ShowMode.Tray));
					break;

				case ToolStripItemType.TrayHideMiniCalendarList:
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.TrayHideMiniCalendarAddResource, ShowMode.Tray));
					this.Children.Add(new ToolStripItemClass(ToolStripItemType.AddResource, ShowMode.Tray));
					break;

			}
		}
		#endregion

		#region PerformClick
		public void PerformClick()
		{
			// The parameterless overload runs the click inline.
			PerformClick(true);
		}

		public void PerformClick(bool isSafe)
		{
			// isSafe true runs Click on the calling thread; false queues it on the manager thread.
			if (isSafe)
			{
				Click(this, EventArgs.Empty);
				return;
			}
			EIOBoardData.ManagerThread.EnqueueEvent(Click, EventArgs.Empty);
		}

		/// <summary>
		/// Handler for every control of this entry and for PerformClick. Most commands first try
		/// Logon when not logged in, then stop without a message if the user is still not logged
		/// in. Any exception, including the one thrown for a type without a case, is shown through
		/// ex.Show rather than passed on.
		/// </summary>
		void Click(object sender, EventArgs e)
		{
			try
			{
				switch (type)
				{
					case ToolStripItemType.Patient:
						// Logon is tried once; the second check stops the command when logon did
						// not succeed.
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenAddPatient();
						break;
					case ToolStripItemType.Status:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenMyStatus();
						break;
					case ToolStripItemType.MultipleUser:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenChangeMultipleUserStatus();
						break;
					case ToolStripItemType.Board:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						// Opens the main form first when the board is hidden. Then it resets the
						// grid refresh time to the configured interval, reloads with unread
						// contact notes when board data exists, and refreshes the board.
						if (!EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.OpenMainForm(true);
						try
						{
							EIOBoardData.ManagerThread.RefreshGridTime = EIOBoardData.DASettings.RefreshInterval;
							if (CydeDor.BDBoard.DaBoard != null)
								CydeDor.BDBoard.Reload(CydeDor.BDBoard.DaBoard.GetContactNotesUnRead());
							EIOBoardData.RefreshBoard();
						}
						catch (System.InvalidOperationException ex)
						{
							Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
						}
						break;
					case ToolStripItemType.Workplace:
						// Workplace has no logon gate; the argument is true when the user is not
						// logged in.
						EIOBoardData.OpenMainForm(!EIOBoardData.IsLoggedIn());
						break;
					case ToolStripItemType.TrayHideMiniCalendarMiniView:
						// The view entries open the main form and switch view only if the board is
						// visible afterwards.
						EIOBoardData.OpenMainForm(true);
						if (EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.BoardUC.ShowMiniView();
						break;
					case ToolStripItemType.TrayHideMiniCalendarStandardView:
						EIOBoardData.OpenMainForm(true);
						if (EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.BoardUC.ShowStandardView();
						break;
					case ToolStripItemType.TrayHideMiniCalendarCustomerView:
						EIOBoardData.OpenMainForm(true);
						if (EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.BoardUC.ShowCustomersView();
						break;
					case ToolStripItemType.TrayHideMiniCalendarResourceView:
						EIOBoardData.OpenMainForm(true);
						if (EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.BoardUC.ShowResourcesView();
						break;
					case ToolStripItemType.TrayHideMiniCalendarGuestView:
						EIOBoardData.OpenMainForm(true);
						if (EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.BoardUC.ShowGuestsView();
						break;
					case ToolStripItemType.TrayHideMiniCalendarWorkListView:
						EIOBoardData.OpenMainForm(true);
						if (EIOBoardData.Actions.IsBoardVisible)
							EIOBoardData.BoardUC.ShowWorkListView();
						break;
					case ToolStripItemType.Search:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						// A click on the tray item always passes true; from other controls, true
						// is passed only while search is hidden.
						if (!EIOBoardData.IsSearchVisible || sender == ToolStripTrayItem.Control)
							EIOBoardData.OpenMainFormSearch(true);
						else
							EIOBoardData.OpenMainFormSearch(false);
						break;
					case ToolStripItemType.SyncInterface:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						// The sync entries stop without a message when CheckSyncInterface(false)
						// fails, the same test Permitted uses.
						if (!EIOBoardData.CheckSyncInterface(false))
							return;
						EIOBoardData.OpenSyncForm();
						break;
					case ToolStripItemType.TrayHideMiniCalendarCalendar:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						if (!EIOBoardData.CheckSyncInterface(false))
							return;
						EIOBoardData.OpenSyncForm(SyncFormMode.Calendar);
						break;
					case ToolStripItemType.TrayHideMiniCalendarClients:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						if (!EIOBoardData.CheckSyncInterface(false))
							return;
						EIOBoardData.OpenSyncForm(SyncFormMode.Contacts);
						break;
					case ToolStripItemType.Timecard:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenTimecardForm();
						break;
					case ToolStripItemType.Administration:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenAdministrationForm();
						break;
					case ToolStripItemType.Calendar:
					case ToolStripItemType.TrayHideMiniCalendarSchedule:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar);
						break;
					case ToolStripItemType.TrayHideMiniCalendarAddResource:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenScheduleForm(ScheduleMode.Resource);
						break;
					case ToolStripItemType.AddResource:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EventWizard.ResourceWizardForm.ShowForm();
						break;
					case ToolStripItemType.SendNote:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						Notes.SendNoteForm.ShowForm();
						break;
					case ToolStripItemType.ReadNotes:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						Notes.ReadNotesForm.ShowForm();
						break;
					case ToolStripItemType.Settings:
						// Settings and Broadcast run without the logon gate.
						EIOBoardData.OpenSettingsForm();
						break;
					case ToolStripItemType.Broadcast:
						EIOBoardData.OpenCompanyNotes();
						break;
					case ToolStripItemType.Chat:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenMultipleChatForm();
						break;
					case ToolStripItemType.ChatHistory:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenChatHistory();
						break;
					case ToolStripItemType.Pager:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenPagers();
						break;
					case ToolStripItemType.Mobile:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenSendSMS();
						break;
					case ToolStripItemType.Launch:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.LaunchWebApplication();
						break;
					case ToolStripItemType.LogoutWAAD:
						// Acts on the session state: sign in when logged out or not started,
						// otherwise log out of AAD and then locally. Disconnecting has no case, so
						// a click does nothing in that state, when InternalRefresh has also
						// disabled the entry.
						switch (EIOBoardData.SessionStatus)
						{
							case ApplicationSessionStatus.LoggedOut:
							case ApplicationSessionStatus.None:
								EIOBoardData.Logon();
								break;
							case ApplicationSessionStatus.LoggedIn:
							case ApplicationSessionStatus.Connecting:
							case ApplicationSessionStatus.ConnectionLost:
								EIOBoardData.LogoutWithAAD();
								EIOBoardData.LogOut(LoggedOutMode.User, true);
								break;
						}
						break;
					case ToolStripItemType.Logout:
						// Logs out and then shows the login form.
						EIOBoardData.LogoutWithAAD();
						EIOBoardData.LogOut(LoggedOutMode.User);
						EIOBoardData.OpenLoginForm(false);
						break;
					case ToolStripItemType.About:
						EIOBoardData.OpenAboutForm();
						break;
					case ToolStripItemType.ViewLog:
						EIOBoardData.OpenViewLog();
						break;
					case ToolStripItemType.Help:
					case ToolStripItemType.TrayHideHelp:
						EIOBoardData.OpenHelp();
						break;
					case ToolStripItemType.CallHistory:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenCallHistoryViewer();
						break;
					case ToolStripItemType.TAPIMenu:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenTAPILogForm();
						break;
					case ToolStripItemType.PhoneRing:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenDialerForm(FormWindowState.Normal, true);
						break;
					case ToolStripItemType.SupportMenu:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						EIOBoardData.OpenSupport();
						break;
					case ToolStripItemType.ReportMenu:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						Forms.ReportsForm.ShowForm();
						break;
					case ToolStripItemType.IncomingAlerts:
						if (!EIOBoardData.IsLoggedIn())
							EIOBoardData.Logon();
						if (!EIOBoardData.IsLoggedIn())
							return;
						Forms.Notifications.IncomingAlertsForm.ShowForm();
						break;
					case ToolStripItemType.Exit:
						// ApplicationClosing runs before Application.Exit.
						EIOBoardData.ApplicationClosing();
						Application.Exit();
						break;
					case ToolStripItemType.ClearRollCall:
						EIOBoardData.ClearRollCallStatus();
						break;
					case ToolStripItemType.TempDisplayWindow:
						// The kiosk is opened from the manager thread's timer rather than inside
						// the click.
						EIOBoardData.ManagerThread.EnqueueEventUsingTimer(new EventHandler((object s, EventArgs ev) =>
						{
							EIOBoardData.OpenKiosk();
						}), EventArgs.Empty);
						break;
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TrayHide:
					case ToolStripItemType.TrayHideMiniCalendar:
					case ToolStripItemType.TrayHideMiniCalendarAdd:
					case ToolStripItemType.TrayHideMiniCalendarList:
					case ToolStripItemType.TrayHideSettings:
						// Submenu holders have no action of their own; their children carry the
						// commands.
						break;
					default:
						// Reached by types with no case; the catch below shows the message.
						throw new Exception("Error Click Not Implemented");
				}
			}
			catch (Exception ex)
			{
				ex.Show();
			}
		}
		#endregion
		#region Refresh

		private void Refresh()
		{
			// The default refresh is queued on the manager thread.
			Refresh(false);
		}

		private void Refresh(bool safeRefresh)
		{
			// safeRefresh true updates the controls on the calling thread; false enqueues
			// InternalRefresh.
			if (!safeRefresh)
			{
				EIOBoardData.ManagerThread.EnqueueEvent(InternalRefresh, EventArgs.Empty);
				return;
			}
			InternalRefresh(this, EventArgs.Empty);
		}

		/// <summary>
		/// Copies this entry's state to each of its controls that exists, then refreshes the
		/// children inline. OnRefresh is raised last, so subscribers see the updated controls.
		/// Access violations and COM exceptions are dropped; other exceptions are shown.
		/// </summary>
		private void InternalRefresh(object sender, EventArgs e)
		{
			try
			{
				if (EIOBoardData.IsClosing)
					return;

				// This value becomes each control's Enabled state; visibility is computed
				// separately for each control.
				bool visible;
				switch (type)
				{
					case ToolStripItemType.Status:
					case ToolStripItemType.Board:
					case ToolStripItemType.Search:
					case ToolStripItemType.Workplace:
					case ToolStripItemType.Settings:
					case ToolStripItemType.Launch:
					case ToolStripItemType.About:
					case ToolStripItemType.ViewLog:
					case ToolStripItemType.Help:
					case ToolStripItemType.Exit:
					case ToolStripItemType.HelpMenu:
					case ToolStripItemType.TrayHideMiniCalendarMiniView:
					case ToolStripItemType.TrayHideMiniCalendarStandardView:
					case ToolStripItemType.TrayHideHelp:
					case ToolStripItemType.TrayHide:
					case ToolStripItemType.TrayHideMiniCalendar:
					case ToolStripItemType.TrayHideMiniCalendarAdd:
					case ToolStripItemType.TrayHideMiniCalendarList:
					case ToolStripItemType.TrayHideSettings:
						// These entries need no login, only their Enabled rule.
						visible = Enabled;
						break;
					case ToolStripItemType.Logout:
						visible = Enabled && !EIOBoardData.IsLoggingIn();
						break;
					case ToolStripItemType.LogoutWAAD:
						// The entry is disabled while the session is disconnecting.
						visible = Enabled && !(EIOBoardData.SessionStatus == ApplicationSessionStatus.Disconnecting);
						break;
					default:
						// Other commands need a logged-in user, or a lost or connecting session
						// that still has a current user. For example, Chat with chat enabled and
						// live, status ConnectionLost and CurrentUser set comes out enabled.
						visible = Enabled && (EIOBoardData.IsLoggedIn() || ((EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost || EIOBoardData.SessionStatus == ApplicationSessionStatus.Connecting) && EIOBoardData.DABoard.CurrentUser != null));
						break;
				}
				if (toolStripButton != null)
				{
					toolStripButton.Tag = this;
					toolStripButton.Text = GetText(ShowMode.ToolBar); // text may change
					toolStripButton.ToolTip = GetTooltip();
					// The toolbar button shows only when every gate passes, including the user's
					// Visible choice.
					toolStripButton.Visible = ShowInToolBar && Visible && Available && Permitted && VisibleInAllPlaces;
					// Large 32-pixel images go to EIO with ShowLargeButtons on, or to other
					// application types when CompareOutlookVersion(12) is positive. Otherwise a
					// visible button gets the 16W image and a hidden one the plain 16-pixel image.
					if (((EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIO || EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.EIO) && EIOBoardData.DASettings.ShowLargeButtons)
						|| (EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.EIO && EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.EIO && EIOBoardData.Actions.CompareOutlookVersion(12) > 0))
						toolStripButton.Image = this.Image32;
					else if (toolStripButton.Visible)
						toolStripButton.Image = this.Image16W;
					else
						toolStripButton.Image = this.Image16;
					toolStripButton.Checked = Checked;
					toolStripButton.Enabled = visible;
				}
				if (toolStripMoreMenuItem != null)
				{
					toolStripMoreMenuItem.Tag = this;
					toolStripMoreMenuItem.Text = GetText(ShowMode.ToolBar); // text may change
					toolStripMoreMenuItem.ToolTip = GetTooltip();
					// When the control's string form contains "Status:", the MyStatus image
					// replaces Image16.
					if (toolStripMoreMenuItem.ToString().Contains("Status:"))
						toolStripMoreMenuItem.Image = Properties.ResourcesEx.MyStatus;
					else
						toolStripMoreMenuItem.Image = Image16;
					toolStripMoreMenuItem.BeginSeparator = BeginSeparator;
					// The six child types listed here follow Visible. All others appear in the
					// more menu only when the user hid them from the toolbar (!Visible), so in
					// that branch the button and the more-menu item are never visible together.
					switch (type)
					{
						case ToolStripItemType.TrayHideMiniCalendarSchedule:
						case ToolStripItemType.TrayHideMiniCalendarAddResource:
						case ToolStripItemType.TrayHideHelp:
						case ToolStripItemType.SupportMenu:
						case ToolStripItemType.TrayHideMiniCalendarCalendar:
						case ToolStripItemType.TrayHideMiniCalendarClients:
							toolStripMoreMenuItem.Visible = ShowInToolBar && Visible && Available && Permitted && VisibleInAllPlaces;
							break;
						default:
							toolStripMoreMenuItem.Visible = ShowInToolBar && !Visible && Available && Permitted && VisibleInAllPlaces;
							break;
					}
					toolStripMoreMenuItem.Checked = false;
					toolStripMoreMenuItem.Enabled = visible;
				}
				if (toolStripMainMenuItem != null)
				{
					toolStripMainMenuItem.Tag = this;
					toolStripMainMenuItem.Text = GetText(ShowMode.MainMenu); // text may change
					toolStripMainMenuItem.ToolTip = GetTooltip();
					toolStripMainMenuItem.Image = Image16;
					toolStripMainMenuItem.BeginSeparator = BeginSeparator;
					// The main menu ignores Visible and VisibleInAllPlaces; only place,
					// availability and permission count.
					toolStripMainMenuItem.Visible = ShowInMainMenu && Available && Permitted;
					toolStripMainMenuItem.Enabled = visible;
				}
				if (toolStripTrayItem != null)
				{
					toolStripTrayItem.Tag = this;
					toolStripTrayItem.Text = GetText(ShowMode.Tray); // text may change
					if (toolStripTrayItem.ToString().Contains("Status:"))
						toolStripTrayItem.Image = Properties.ResourcesEx.MyStatus;
					else
						toolStripTrayItem.Image = Image16;
					toolStripTrayItem.BeginSeparator = BeginSeparator;
					// The tray item follows the same rule as the main menu: place, availability
					// and permission only.
					toolStripTrayItem.Visible = ShowInTray && Available && Permitted;
					toolStripTrayItem.Enabled = visible;
				}
				if (this.HasChildren)
				{
					// Children are refreshed inline within this pass rather than queued.
					foreach (ToolStripItemClass itemc in this.Children)
						itemc.Refresh(true);
				}

				if (OnRefresh != null)
					OnRefresh(this, new EventArgs<ToolStripItemClass>(this));
			}
			catch (AccessViolationException)
			{
			}
			catch (System.Runtime.InteropServices.COMException)
			{
			}
			catch (Exception ex)
			{
				ex.Show();
			}
		}
		#endregion

		#region Items

		/// <summary>
		/// Public setters let code outside this class attach the toolbar, more-menu and main-menu
		/// controls. InternalRefresh, the child handlers and Dispose use whatever is set.
		/// </summary>
		public IToolStripControl ToolStripButton
		{
			get { return toolStripButton; }
			set { toolStripButton = value; }
		}

		public IToolStripControl ToolStripMoreMenuItem
		{
			get { return toolStripMoreMenuItem; }
			set { toolStripMoreMenuItem = value; }
		}

		public IToolStripControl ToolStripMainMenuItem
		{
			get { return toolStripMainMenuItem; }
			set { toolStripMainMenuItem = value; }
		}

		public IToolStripControl ToolStripTrayItem
		{
			get { return toolStripTrayItem; }
			// The tray item's setter is protected; the constructor creates this control itself.
			protected set { toolStripTrayItem = value; }
		}


		#endregion

		#region ToString

		public override string ToString()
		{
			// Returns the base Text, without counts or mode-specific wording.
			return Text;
		}

		#endregion


		#region Dispose

		public void Dispose()
		{
			// Disposes whichever of the four controls are set.
			if (ToolStripButton != null)
				ToolStripButton.Dispose();
			if (ToolStripMoreMenuItem != null)
				ToolStripMoreMenuItem.Dispose();
			if (ToolStripMainMenuItem != null)
				ToolStripMainMenuItem.Dispose();
			if (ToolStripTrayItem != null)
				ToolStripTrayItem.Dispose();
		}
		#endregion
	}
}
