using System;
using System.Diagnostics;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using CydeDor;
using GlobalLibrary;
using HelperLibrary;
using Exception = System.Exception;

namespace EIOBoard_Outlook_Addin
{
    /// <summary>
    /// The core add-in (ProgId Global.EBCoreAddinProgId). Startup makes the board run inside Outlook:
    /// the Outlook host of IEIOBoardActions, EIOBoardData.Init, the board's commands as command bar
    /// buttons (a toolbar, its "More" menu and an EIOBoard menu on the menu bar), StartRunning,
    /// then the watcher of the calendar and AddinsTracker. The Ext add-in reaches the board through
    /// EntryPoint (this add-in's automation object). Shutdown undoes it all and closes the board.
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddIn
    {
        /// <summary>How often AddinsTracker checks the load behaviour of both add-ins (ms).</summary>
        private const int TrackerPeriod = 60000;

        private OutlookActions actions;
        private EIOBoardOutlookAddin entryPoint;
        private CommandBar toolBar;
        private CommandBarPopup moreMenu;
        private CommandBarPopup mainMenu;
        private MonitorOutlookItems<AppointmentItem> calendarMonitor;
        private AddinsTracker addinsTracker;

        public ThisAddIn()
        {
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }

        /// <summary>The Outlook host of the board.</summary>
        public OutlookActions Actions
        {
            get { return actions; }
        }

        /// <summary>What the Ext add-in calls.</summary>
        public IEIOBoardOutlookAddin EntryPoint
        {
            get { return entryPoint ?? (entryPoint = new EIOBoardOutlookAddin()); }
        }

        /// <summary>The watcher of the calendar (set once the add-in has started).</summary>
        public MonitorOutlookItems<AppointmentItem> CalendarMonitor
        {
            get { return calendarMonitor; }
        }

        protected override object RequestComAddInAutomationService()
        {
            return EntryPoint;
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                actions = new OutlookActions(Application);
                EIOBoardData.Actions = actions;
                EIOBoardData.Init(actions.InterfaceSys);

                CreateCommandBars();
                ToolStripItemClass.OnInit += ToolStripItemClass_OnInit;
                foreach (ToolStripItemClass item in ToolStripItemClass.Items)
                {
                    if (item.ToolStripButton != null)
                    {
                        item.ToolStripButton.Visible = item.ShowInToolBar;
                        item.ToolStripButton.BeginSeparator = item.BeginSeparator;
                    }
                }

                EIOBoardData.StartRunning();

                calendarMonitor = new MonitorOutlookItems<AppointmentItem>(OlDefaultFolders.olFolderCalendar);
                calendarMonitor.ItemAdded += calendarMonitor_ItemAdded;
                calendarMonitor.ItemChanged += calendarMonitor_ItemChanged;
                calendarMonitor.ItemsRemoved += calendarMonitor_ItemsRemoved;
                calendarMonitor.Initialize(Application);

                addinsTracker = new AddinsTracker(TrackerPeriod);
                addinsTracker.Changed += addinsTracker_Changed;
                addinsTracker.Error += addinsTracker_Error;
                addinsTracker.Start();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "EIOBoard Error");
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            try
            {
                if (addinsTracker != null)
                    addinsTracker.Dispose();
                if (calendarMonitor != null)
                    calendarMonitor.Close();
                ToolStripItemClass.OnInit -= ToolStripItemClass_OnInit;
                EIOBoardData.ApplicationClosing();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        #region Command bars

        /// <summary>The EIOBoard toolbar with its "More" menu, and the EIOBoard menu of the menu bar.</summary>
        private void CreateCommandBars()
        {
            CommandBars bars = Application.ActiveExplorer().CommandBars;
            toolBar = bars.Add(Global.ProductName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, true);
            toolBar.Visible = true;
            moreMenu = (CommandBarPopup)toolBar.Controls.Add(MsoControlType.msoControlPopup, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, true);
            moreMenu.Caption = "More";
            mainMenu = (CommandBarPopup)bars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, true);
            mainMenu.Caption = Global.ProductName;
        }

        /// <summary>Each command gets a toolbar button (before "More"), a "More" entry and a menu entry.</summary>
        private void ToolStripItemClass_OnInit(object sender, EventArgs<ToolStripItemClass> e)
        {
            ToolStripItemClass item = e.Tag;
            item.ToolStripButton = new ToolStripControlAddinItem(item.HasChildren, toolBar.Controls, ToolStripControlAddinItem.ControlPosition.ToolBar);
            item.ToolStripButton.Visible = false;
            item.ToolStripMoreMenuItem = new ToolStripControlAddinItem(item.HasChildren, moreMenu.Controls, ToolStripControlAddinItem.ControlPosition.MoreMenu);
            item.ToolStripMainMenuItem = new ToolStripControlAddinItem(item.HasChildren, mainMenu.Controls, ToolStripControlAddinItem.ControlPosition.MainMenu);
        }

        #endregion

        #region Calendar watcher

        /// <summary>A new appointment: its ribbon choices (kept while it was new) go to the board.</summary>
        private void calendarMonitor_ItemAdded(object sender, EventArgs<AppointmentItem> e)
        {
            ((EIOBoardOutlookAddin)EntryPoint).AppointmentAdded(e.Tag);
        }

        private void calendarMonitor_ItemChanged(object sender, EventArgs<AppointmentItem> e)
        {
            ((EIOBoardOutlookAddin)EntryPoint).AppointmentChanged(e.Tag);
        }

        private void calendarMonitor_ItemsRemoved(object sender, EventArgs<ArrayList<string>> e)
        {
            ((EIOBoardOutlookAddin)EntryPoint).AppointmentsRemoved(e.Tag);
        }

        #endregion

        private void addinsTracker_Changed(object sender, EventArgs<string, int> e)
        {
            Trace.WriteLine(string.Format("[AddinsTracker]: {0} set back to {1}", e.Data, e.Tag));
        }

        private void addinsTracker_Error(object sender, EventArgs<Exception> e)
        {
            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(e.Tag));
        }
    }
}
