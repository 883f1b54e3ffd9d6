using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors;
using FarPoint.Win.Spread;
using DevExpress.XtraBars;
using System.Data.SqlClient;
using System.Collections;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraVerticalGrid;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Drawing;
using System.Drawing;
using GlobalLibrary;
using GlobalDALRETRO;
using GlobalTAPI;
using GlobalTAPICommon;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using CydeDor.DataAccess;
using HelperLibrary;
using CydeDor;

namespace CydeDor
{
    public class ManagerThread : System.IDisposable
    {
        /// <summary>
        /// Milliseconds per second. uiTime is one second: it is the tmrUI interval and also the due
        /// time and period of the relogin and sync timers.
        /// </summary>
        private const int second = 1000;
        private const int uiTime = 1 * second;
        /// <summary>
        /// Polling period in milliseconds of RefreshGridCallback after its first due time. The
        /// callback returns at once until RefreshGridTime reaches zero.
        /// </summary>
        private const int refGridPeriod = 200;
        private StatusInfo statusInfo;
        /// <summary>
        /// Seconds until the next grid refresh, counted down by TmrUI_Tick while logged in. Start
        /// also passes its current value straight to the thread timer as a due time in
        /// milliseconds.
        /// </summary>
        private int refreshGridTime;
        /// <summary>
        /// Counted down each tick while logged in, and forced to zero when the grid counter reaches
        /// zero.
        /// </summary>
        private int refreshStatusTime;
        /// <summary>
        /// Seconds left before StatusMessage is cleared. Every change of the message resets it to
        /// 5.
        /// </summary>
        private int statusMessageTime;
        /// <summary>
        /// Seconds until the next automatic synchronization, derived from SyncInterval minutes
        /// times 60.
        /// </summary>
        private int automaticSyncronizationTime;
        /// <summary>
        /// Seconds before a relogin may be tried. The tick decrements it only while the session is
        /// ConnectionLost, and every logon attempt sets it back to 10.
        /// </summary>
        private int reloginTime;

        /// <summary>
        /// Bit set of pending ThreadManagerItemChanged notifications. The object itself is the lock
        /// that AddItemChanged and ClearItemChanged take.
        /// </summary>
        private ItemChangedClass itemChanged;

        /// <summary>
        /// Ticks on the thread that runs the message loop, so every event raised from TmrUI_Tick
        /// reaches subscribers on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer tmrUI;

        /// <summary>
        /// Thread-pool timers: their callbacks run on pool threads, at the same time as the UI tick
        /// and possibly overlapping each other.
        /// </summary>
        private System.Threading.Timer tmrRefreshGrid;
        private System.Threading.Timer tmrRelogin;
        private System.Threading.Timer tmrAutomaticSyncronization;

        /// <summary>
        /// One lock per callback, taken with Monitor.TryEnter, so an invocation that overlaps a
        /// still-running one gives up after 100 ms instead of stacking up.
        /// </summary>
        private object gridTrdBusy;
        private object statusTrdBusy;
        private object reloginTrdBusy;
        private object automaticSyncronizationTrdBusy;

        /// <summary>
        /// Set by any unexpected exception in the tick or a callback. Nothing in this class sets it
        /// back to false after the constructor.
        /// </summary>
        private bool infiniteErrorsDetected;
        private object statusMessage;
        private double progress;
        private string chatStatus;

        private MouseAndKbdHook mouseAndKbdActivity;
        private MouseAndKbdHook promptToChangeStatusActivity;

        #region Events

        /// <summary>
        /// Each event is raised only by TmrUI_Tick and only when its bit is pending. A bit with no
        /// subscriber stays set until a handler is attached.
        /// </summary>
        public event EventHandler GridTimerChanged;
        public event EventHandler GridChanged;
        public event EventHandler StatusChanged;
        public event EventHandler MessagedChanged;
        public event EventHandler ProgressChanged;
        public event EventHandler ChatStatusChanged;
        public event EventHandler AutomaticSyncronizationChanged;
        public event EventHandler SearchPaneVisibleChanged;
        public event EventHandler BoardPaneVisibleChanged;
        public event EventHandler RefreshGridOfflineChanged;

        #endregion

        #region ExposiedProps

        public MouseAndKbdHook MouseAndKbdActivity
        {
            get { return this.mouseAndKbdActivity; }
        }
        public MouseAndKbdHook PromptToChangeStatusActivity
        {
            get { return this.promptToChangeStatusActivity; }
        }

        public string ChatStatus
        {
            get { return this.chatStatus; }
            set
            {
                // Only a real change sets the ChatStatus bit, so assigning the same text
                // repeatedly raises no event.
                if (this.chatStatus != value)
                {
                    this.chatStatus = value;

                    AddItemChanged(ThreadManagerItemChanged.ChatStatus);
                    Trace.WriteLine("[ChatStatus]: " + this.chatStatus);
                }
            }
        }

        public double Progress
        {
            get { return this.progress; }
            set
            {
                // Clamps to the range 0 to 1. For example, -0.2 gives 0, 1.7 gives 1 and 0.45
                // stays 0.45, because value - (int)value is the value itself when it lies between
                // 0 and 1.
                double prg = value < 0 ? 0 : value >= 1 ? 1 : value - (int)value;

                if (prg != this.progress)
                {
                    this.progress = prg;

                    AddItemChanged(ThreadManagerItemChanged.Progress);
                    Trace.WriteLine("[Progress]: " + this.progress.ToString());
                }
            }
        }

        public object StatusMessage
        {
            get { return this.statusMessage; }
            set
            {
                // The property is typed object, so != compares references. A separately built
                // string or boxed number with equal content still counts as a change and restarts
                // the five-second countdown.
                if (this.statusMessage != value)
                {
                    // The message stays five ticks. TmrUI_Tick decrements this counter and assigns
                    // null when it reaches zero.
                    this.statusMessageTime = 5;
                    this.statusMessage = value;

                    AddItemChanged(ThreadManagerItemChanged.StatusBarMessage);
                    Trace.WriteLine("[StatusBarMessage]: " + this.statusMessage?.ToString());
                }
            }
        }

        public bool InfiniteErrorsDetected
        {
            get { return this.infiniteErrorsDetected; }
        }

        public int RefreshStatusTime
        {
            get { return this.refreshStatusTime; }
            set { this.refreshStatusTime = value; }
        }
        /// <summary>
        /// The setter flags GridTimer on every change. Because the tick decrements the value once a
        /// second while logged in, GridTimerChanged fires about once per second so a countdown can
        /// be shown.
        /// </summary>
        public int RefreshGridTime
        {
            get { return this.refreshGridTime; }
            set
            {
                if (this.refreshGridTime != value)
                {
                    this.refreshGridTime = value;

                    AddItemChanged(ThreadManagerItemChanged.GridTimer);
                }
            }
        }

        public StatusInfo StatusInfo
        {
            get { return this.statusInfo; }
        }

        public int AutomaticSyncronizationTime
        {
            get { return this.automaticSyncronizationTime; }
            // Unlike RefreshGridTime, changing this value sets no flag. The
            // AutomaticSyncronization bit is set only after a sync has actually run.
            set
            {
                if (automaticSyncronizationTime != value)
                {
                    this.automaticSyncronizationTime = value;
                }
            }
        }

        public int ReloginTime
        {
            get { return this.reloginTime; }
            set { this.reloginTime = value; }
        }

        #endregion

        /// <summary>
        /// Wraps the flag word in a reference type so it can serve as a Monitor lock. Locking a
        /// long directly would box it into a new object on each call.
        /// </summary>
        private class ItemChangedClass
        {
            private long value;

            public long Value
            {
                get { return this.value; }
                set { this.value = value; }
            }
        }

        /// <summary>
        /// Start-up grace period in milliseconds. The tick subtracts its 1000 ms interval, so a
        /// desktop client skips its first three ticks, while a web client clears the delay on the
        /// first tick. EnqueueEvent also queues events rather than sending them until this reaches
        /// zero.
        /// </summary>
        private int delayedFirstTimeLoad = 3 * 1000;

        /// <summary>
        /// Constructor
        /// </summary>
        public ManagerThread()
        {
            // InvokeRequired compares against this id, so the instance has to be built on the UI
            // thread.
            mainThreadId = Thread.CurrentThread.ManagedThreadId;

            // On a new instance syncContext is still null. Creating a Form installs a
            // WindowsFormsSynchronizationContext on a thread that has none, so the second check
            // can then capture it.
            if (this.syncContext == null)
            {
                if (SynchronizationContext.Current == null)
                {
                    this.frm = new Form();
                }

                if (SynchronizationContext.Current != null)
                {
                    this.syncContext = SynchronizationContext.Current;
                }
            }

            gridTrdBusy = new Object();
            statusTrdBusy = new Object();
            reloginTrdBusy = new Object();
            automaticSyncronizationTrdBusy = new Object();

            this.infiniteErrorsDetected = false;

            this.itemChanged = new ItemChangedClass();

            statusInfo = new StatusInfo();
            this.mEvent = new MapArrayList<EventHandler, EventArgs>();
            this.tmrUI = new System.Windows.Forms.Timer();
            // The first argument tells the hook whether the application runs as a web client. The
            // string only labels the hook in traces.
            this.mouseAndKbdActivity = new MouseAndKbdHook(EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.WebClient, "ThreadTimer - ManagerThread MouseAndKbdHook");
            this.mouseAndKbdActivity.Error += MouseAndKbdActivity_Error;
            this.mouseAndKbdActivity.StateChanged += MouseAndKbdActivity_StateChanged;

            this.promptToChangeStatusActivity = new MouseAndKbdHook(EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.WebClient, "ThreadTimer - PromptToChangeStatusActivity MouseAndKbdHook");
            this.promptToChangeStatusActivity.Error += PromptToChangeStatusActivity_Error;
            this.promptToChangeStatusActivity.StateChanged += PromptToChangeStatusActivity_StateChanged;

            this.statusMessageTime = 5;
            // Subscribing here, before the initial Change("...", "Offline"), means that call
            // already sets the Status bit: the tooltip goes from null to "Offline", so
            // StatusChanged fires on the first real tick.
            this.statusInfo.Changed += UserStatusInfo_Changed;

            // Going through the setter flags GridTimer whenever RefreshInterval is non-zero,
            // because the field starts at 0.
            this.RefreshGridTime = EIOBoardData.DASettings.RefreshInterval;
            this.RefreshStatusTime = 30;
            // Converts minutes to seconds. For example, a SyncInterval of 5 gives 300 ticks before
            // the first sync.
            this.AutomaticSyncronizationTime = EIOBoardData.DASettings.SyncInterval * 60; 

            this.tmrUI.Interval = uiTime;
            // The UI timer stays off until Start, so no events are raised before then.
            this.tmrUI.Enabled = false;
            this.tmrUI.Tick += TmrUI_Tick;

            //Init Status
            StatusInfo.Change(null, "...", "Offline", null, null);

        }

        /// <summary>
        /// Only traces the hook's state. No status logic runs here.
        /// </summary>
        private void MouseAndKbdActivity_StateChanged(object sender, EventArgs e)
        {
            Trace.WriteLine(string.Format("[{0}]: State= {1}, CaptureMode= ({2}), Mouse= {3}, Keyboard= {4}",
                typeof(MouseAndKbdHook).Name, this.mouseAndKbdActivity.State, this.mouseAndKbdActivity.CaptureModes, this.mouseAndKbdActivity.IsMouseHooked, this.mouseAndKbdActivity.IsKbdHooked));
        }
        /// <summary>
        /// Hook errors are traced and otherwise ignored.
        /// </summary>
        private void MouseAndKbdActivity_Error(object sender, HelperLibrary.EventArgs<Exception> e)
        {
            Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(e.Tag));
        }

        private void PromptToChangeStatusActivity_StateChanged(object sender, EventArgs e)
        {
            Trace.WriteLine(string.Format("[PromptToChangeStatusActivity]: State= {0}, CaptureMode= ({1}), Mouse= {2}, Keyboard= {3}",
                this.promptToChangeStatusActivity.State, this.promptToChangeStatusActivity.CaptureModes, this.promptToChangeStatusActivity.IsMouseHooked, this.promptToChangeStatusActivity.IsKbdHooked));
        }
        private void PromptToChangeStatusActivity_Error(object sender, HelperLibrary.EventArgs<Exception> e)
        {
            Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(e.Tag));
        }

        /// <summary>
        /// Can be called more than once: each timer is created only if its field is null, and tmrUI
        /// is started only if it is not already enabled.
        /// </summary>
        public void Start()
        {
            if (this.tmrRefreshGrid == null)
            {
                // The first due time is RefreshGridTime taken as milliseconds (for example, 30
                // gives 30 ms), then the callback repeats every 200 ms and checks the counter
                // itself.
                this.tmrRefreshGrid = new System.Threading.Timer(new TimerCallback(RefreshGridCallback), null, this.RefreshGridTime, refGridPeriod);
            }

            if (this.tmrRelogin == null)
            {
                // Relogin and sync each poll once a second after a one-second delay.
                this.tmrRelogin = new System.Threading.Timer(new TimerCallback(ReloginCallback), null, uiTime, uiTime);
            }

            if (this.tmrAutomaticSyncronization == null)
            {
                this.tmrAutomaticSyncronization = new System.Threading.Timer(new TimerCallback(AutomaticSyncronizationCallback), null, uiTime, uiTime);
            }

            if (this.tmrUI.Enabled == false)
            {
                this.tmrUI.Enabled = true;
                this.tmrUI.Start();
            }
        }

        /// <summary>
        /// Delay de refresh grid
        /// </summary>
        /// <param name="secondsDelay">Segundos extras</param>
        public void DelayRefresh(int secondsDelay)
        {
            // Only acts when between 2 and 10 seconds remain. For example, 5 plus a delay of 3
            // gives 8, and the thread timer's next due time becomes 8000 ms. Start must have run
            // first, because tmrRefreshGrid is used without a null check.
            if (this.RefreshGridTime > 1 &&
                this.RefreshGridTime <= 10)
            {
                this.RefreshGridTime += secondsDelay;

                int period = this.RefreshGridTime * second;

                this.tmrRefreshGrid.Change(period, refGridPeriod);
            }
        }

        /// <summary>
        /// Runs on whichever thread called StatusInfo.Change. It only sets a bit, so StatusChanged
        /// is raised later on the UI thread.
        /// </summary>
        private void UserStatusInfo_Changed(object sender, EventArgs e)
        {
            AddItemChanged(ThreadManagerItemChanged.Status);
            Trace.WriteLine("[Status]: " + this.statusInfo?.ToString());
        }

        private void TmrUI_Tick(object sender, EventArgs e)
        {
            try
            {
                // Once closing starts or a fatal error was recorded, the tick does nothing,
                // including draining the event queue.
                if (EIOBoardData.IsClosing ||
                    this.infiniteErrorsDetected)
                {
                    return;
                }

                #region First Load

                // While the first-load delay is positive, the tick returns before touching any
                // counter, event or queue.
                if (delayedFirstTimeLoad > 0)
                {
                    if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.WebClient)
                    {
                        this.delayedFirstTimeLoad = 0;
                    }
                    else
                    {
                        this.delayedFirstTimeLoad -= this.tmrUI.Interval;
                    }

                    if (this.delayedFirstTimeLoad > 0)
                    {
                        return;
                    }
                }

                #endregion

                /*
                    El orden en que se evaluan las variables es importante
                    pues ciertas condiciones de dependencia, no lo ejecutará hasta que las condiciones
                    se cumplan.
                    Variabes de evaluación verdadera permanente usadas:
                        AutomaticSyncronizationTime, IsLoggedIn
                */

                //Decrementa el statusMessageTime
                if (this.statusMessageTime > 0)
                {
                    // Counts down the message lifetime. Clearing through the property resets the
                    // counter to 5 once more, so it runs down again, and the final null assignment
                    // raises nothing because null equals null.
                    this.statusMessageTime--;

                    if (this.statusMessageTime == 0)
                    {
                        this.StatusMessage = null;
                    }
                }

                //Decrementa el refreshGridTime
                if (EIOBoardData.IsLoggedIn() &&
                    this.RefreshGridTime > 0)
                {
                    // RefreshGridCallback waits for this counter to reach zero. Reaching zero also
                    // forces the status counter to zero.
                    this.RefreshGridTime--;

                    if (this.RefreshGridTime == 0)
                    {
                        this.RefreshStatusTime = 0;
                    }
                }


                //Decrementa el refrehsStatusTime
                if (EIOBoardData.IsLoggedIn() &&
                    this.RefreshStatusTime > 0)
                {
                    this.RefreshStatusTime--;
                }

                //Decrementa el automaticSyncronizationTime
                if (EIOBoardData.IsLoggedIn() &&
                    this.AutomaticSyncronizationTime > 0)
                {
                    // The counter stops at zero. If the app is in the background when it gets
                    // there, the sync waits until the app returns to the foreground.
                    this.AutomaticSyncronizationTime--;
                }

                //Decrementa el reloginTime
                if (EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost)
                {
                    // No lower bound: the value keeps falling below zero while the connection
                    // stays lost, and ReloginCallback treats any value at or below zero as due.
                    this.ReloginTime--;
                }

                //Si hay eventos pendientes los notifica
                if (this.itemChanged.Value != 0)
                {
                    //GridTimerChanged (includes Notify Status)
                    if (IsItemChanged(ThreadManagerItemChanged.GridTimer) &&
                        this.GridTimerChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.GridTimer);
                        this.GridTimerChanged(this, e);
                    }

                    //MessagedChanged
                    if (IsItemChanged(ThreadManagerItemChanged.StatusBarMessage) &&
                        this.MessagedChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.StatusBarMessage);
                        this.MessagedChanged(this, e);
                    }

                    //ProgressChanged
                    if (IsItemChanged(ThreadManagerItemChanged.Progress) &&
                        this.ProgressChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.Progress);
                        this.ProgressChanged(this, e);
                    }

                    //ChatStatusChanged
                    if (IsItemChanged(ThreadManagerItemChanged.ChatStatus) &&
                        this.ChatStatusChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.ChatStatus);
                        this.ChatStatusChanged(this, e);
                    }

                    //StatusChanged
                    if (IsItemChanged(ThreadManagerItemChanged.Status) &&
                        this.StatusChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.Status);
                        this.StatusChanged(this, e);
                    }

                    //GridChanged
                    if (IsItemChanged(ThreadManagerItemChanged.Grid) &&
                        this.GridChanged != null)
                    {
                        //Remove RefreshGridOffline
                        if (IsItemChanged(ThreadManagerItemChanged.RefreshGridOffline) &&
                            this.RefreshGridOfflineChanged != null)
                        {
                            this.ClearItemChanged(ThreadManagerItemChanged.RefreshGridOffline);
                        }

                        this.ClearItemChanged(ThreadManagerItemChanged.Grid);
                        this.GridChanged(this, e);
                    }

                    //RefreshGridOfflineChanged
                    if (IsItemChanged(ThreadManagerItemChanged.RefreshGridOffline) &&
                        this.RefreshGridOfflineChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.RefreshGridOffline);
                        this.RefreshGridOfflineChanged(this, e);
                    }

                    //AutomaticSyncronizationChanged
                    if (IsItemChanged(ThreadManagerItemChanged.AutomaticSyncronization) &&
                        this.AutomaticSyncronizationChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.AutomaticSyncronization);
                        this.AutomaticSyncronizationChanged(this, e);
                    }

                    //SearchPaneVisibleChanged
                    if (IsItemChanged(ThreadManagerItemChanged.SearchPane) &&
                        this.SearchPaneVisibleChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.SearchPane);
                        this.SearchPaneVisibleChanged(this, e);
                    }

                    //BoardPaneVisibleChanged
                    if (IsItemChanged(ThreadManagerItemChanged.BoardPane) &&
                        this.BoardPaneVisibleChanged != null)
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.BoardPane);
                        this.BoardPaneVisibleChanged(this, e);
                    }

                    //RefreshToolbar
                    if (IsItemChanged(ThreadManagerItemChanged.Toolbar))
                    {
                        this.ClearItemChanged(ThreadManagerItemChanged.Toolbar);
                        this.RefreshToolbar(this, e);
                    }
                }

                // Runs handlers queued by EnqueueEventUsingTimer in arrival order. One handler's
                // exception is shown and the loop continues. Closing stops the drain and leaves
                // the rest queued.
                while (this.mEvent.Count > 0)
                {
                    if (EIOBoardData.IsClosing)
                    {
                        return;
                    }

                    MapItem<EventHandler, EventArgs> item = DequeueEvent();
                    if (item == null)
                    {
                        // A null item means the queue lock was busy for 100 ms. The remaining
                        // items wait for the next tick.
                        break;
                    }
                    try
                    {
                        item.Key(this, item.Value);
                    }
                    catch (Exception ex)
                    {
                        AdvMessageBoxExt.Show(ex);
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                // Any other exception marks the manager as failed, so every later tick returns at
                // once.
                this.infiniteErrorsDetected = true;
                AdvMessageBoxExt.Show(ex, "Fatal Error");
            }
        }

        private void RefreshToolbar(ManagerThread managerThread, EventArgs e)
        {
            // Rebuilds the toolbar list. The argument passed is true.
            ToolStripItemClass.RefreshList(true);
        }

        private void RefreshGridCallback(object state)
        {
            try
            {
                // Because this return happens before the second try block, the finally that calls
                // Monitor.Exit runs only when the lock was actually taken.
                if (EIOBoardData.IsClosing || !Monitor.TryEnter(this.gridTrdBusy, 100))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                return;
            }

            try
            {
                // Does nothing until the UI tick has counted RefreshGridTime down to zero while
                // logged in.
                if (this.infiniteErrorsDetected ||
                    EIOBoardData.IsLoggedIn() == false ||
                  this.RefreshGridTime > 0)
                {
                    return;
                }

                Thread.CurrentThread.Name = "RefreshGridCallback";
                Trace.WriteLine("[Manager Thread]: RefreshGridCallback");

                // Resets the counter before doing the work, so the countdown resumes and the
                // GridTimer bit is set. The Grid bit then makes the UI reload on its next tick.
                this.RefreshGridTime = EIOBoardData.DASettings.RefreshInterval;

                AddItemChanged(ThreadManagerItemChanged.Grid);

                try
                {
                    // The data is reloaded here only when the board is hidden and the app is
                    // either a web client or showing a notify icon. A failure here is only traced
                    // and is not fatal.
                    if (EIOBoardData.Actions.IsBoardVisible == false)
                    {
                        if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.WebClient ||
                            EIOBoardData.DASettings.ShowNotifyIcon)
                        {
                            // server(asp.net), client(windows or web) 
                            CydeDor.DataAccess.DACurrentStatus.CurrentObject.Reload(EIOBoardData.DABoard);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }

            }
            catch (ThreadAbortException ex)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                this.infiniteErrorsDetected = true;

                AdvMessageBoxExt.Show(ex, "Fatal Error");
            }
            finally
            {
                try
                {
                    Monitor.Exit(this.gridTrdBusy);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
            }
        }

        private void AutomaticSyncronizationCallback(object state)
        {
            try
            {
                if (EIOBoardData.IsClosing ||
                    !Monitor.TryEnter(this.automaticSyncronizationTrdBusy, 100))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                return;
            }

            try
            {
                // Besides the counter and the login state, the app has to be in the foreground for
                // a sync to run.
                if (this.infiniteErrorsDetected ||
                    EIOBoardData.IsLoggedIn() == false ||
                  this.AutomaticSyncronizationTime > 0 ||
                  EIOBoardData.Actions.IsApplicationInForegound == false)
                {
                    return;
                }

                Thread.CurrentThread.Name = "AutomaticSyncronizationCallback";
                Trace.WriteLine("[Manager Thread]: AutomaticSyncronizationCallback");

                // The counter is reset only after the sync returns. If the sync throws, it stays
                // at zero and the fatal handler stops further syncs.
                EIOBoardData.AutomaticSynchronization();

                this.AutomaticSyncronizationTime = EIOBoardData.DASettings.SyncInterval * 60; ;

                AddItemChanged(ThreadManagerItemChanged.AutomaticSyncronization);

                return;
            }
            catch (ThreadAbortException ex)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                this.infiniteErrorsDetected = true;

                AdvMessageBoxExt.Show(ex, "Fatal Error");
            }
            finally
            {
                try
                {
                    Monitor.Exit(this.automaticSyncronizationTrdBusy);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
            }
        }

        private void ReloginCallback(object state)
        {
            try
            {
                if (EIOBoardData.IsClosing ||
                  !Monitor.TryEnter(this.reloginTrdBusy, 100))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                return;
            }

            try
            {
                // A relogin is forced when the session may move to Connecting and either the
                // connection was lost and the wait is over, or auto-login applies to the first
                // login. FirstLogin is cleared so that second case happens only once.
                bool relogin = false;

                if (this.infiniteErrorsDetected == false &&
                    EIOBoardData.ValidateSessionStateBeforeChanging(EIOBoardData.SessionStatus, ApplicationSessionStatus.Connecting) &&
                    ((EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost && this.ReloginTime <= 0) ||
                     (EIOBoardData.DASettings.AutoLogin && EIOBoardData.FirstLogin)))
                {
                    relogin = true;
                    EIOBoardData.FirstLogin = false;
                }

                // Without a forced relogin, the callback carries on only if it has no fatal error,
                // is logged out but not in LoggedIn or None status, has AutoLogin on, is in the
                // foreground, and has a relogin wait at or below zero.
                if (relogin == false &&
                    (this.infiniteErrorsDetected ||
                    EIOBoardData.IsLoggedOut() == false ||
                    EIOBoardData.SessionStatus == ApplicationSessionStatus.LoggedIn ||
                    EIOBoardData.DASettings.AutoLogin == false ||
                    EIOBoardData.SessionStatus == ApplicationSessionStatus.None ||
                    EIOBoardData.Actions.IsApplicationInForegound == false ||
                    this.ReloginTime > 0))
                {
                    return;
                }

                Thread.CurrentThread.Name = "ReloginCallback";
                Trace.WriteLine("[Manager Thread]: ReloginCallback");

                try
                {
                    // Setting the wait before LogonCore spaces out attempts while the connection
                    // is lost: ten ticks pass before the next try.
                    this.ReloginTime = 10;

                    EIOBoardData.LogonCore();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("[Partially Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));

                    // A failed logon is not treated as fatal. The wait is set again and another
                    // attempt can follow.
                    this.ReloginTime = 10;
                }

                return;
            }
            catch (ThreadAbortException ex)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                this.infiniteErrorsDetected = true;

                AdvMessageBoxExt.Show(ex, "Fatal Error");
            }
            finally
            {
                try
                {
                    Monitor.Exit(this.reloginTrdBusy);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
            }
        }

        #region ItemChanged

        /// <summary>
        /// Reads the flag word without the lock. All bits in the mask have to be set; for example,
        /// a value of 0b0110 with mask 0b0010 returns true.
        /// </summary>
        private bool IsItemChanged(ThreadManagerItemChanged itemChanged)
        {
            return IsItemChanged((long)itemChanged);
        }
        private bool IsItemChanged(long itemChanged)
        {
            if ((this.itemChanged.Value & itemChanged) == itemChanged)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Public, so other code can request a notification that the next UI tick delivers.
        /// </summary>
        public void AddItemChanged(ThreadManagerItemChanged itemChanged)
        {
            AddItemChanged((long)itemChanged);
        }

        /// <summary>
        /// Fuerza a invocar manualmente el UITimer, lo cual ejecutará los eventos pertinentes
        /// </summary>
        public void DoEvents()
        {
            // Runs a full tick at once on the caller's thread. Events are then raised on that
            // thread rather than through the UI timer.
            TmrUI_Tick(this, EventArgs.Empty);
        }

        public void AddItemChanged(long item)
        {
            // If the lock is not obtained within two seconds, the bit is not recorded and only a
            // warning is traced.
            if (!Monitor.TryEnter(this.itemChanged, 2 * 1000))
            {
                ThreadManagerItemChanged itemChanged = (ThreadManagerItemChanged)item;
                Trace.WriteLine(string.Format("[Warning itemChanged]: Enqueue Event= {0}, Timeout= {1} Milliseconds", itemChanged, (2 * 1000).ToString()));
                return;
            }

            try
            {
                // OR-ing makes repeated requests for the same item merge into one pending event.
                this.itemChanged.Value |= item;
            }
            finally
            {
                Monitor.Exit(this.itemChanged);
            }
        }

        private void ClearItemChanged(ThreadManagerItemChanged itemChanged)
        {
            ClearItemChanged((long)itemChanged);
        }
        private void ClearItemChanged(long item)
        {
            // On a lock timeout the bit stays set, so its event is raised again on the next tick.
            if (!Monitor.TryEnter(this.itemChanged, 2 * 1000))
            {
                ThreadManagerItemChanged itemChanged = (ThreadManagerItemChanged)item;
                Trace.WriteLine(string.Format("[Warning itemChanged]: Dequeue Event= {0}, Timeout= {1} Milliseconds", itemChanged, (2 * 1000).ToString()));
                return;
            }

            try
            {
                this.itemChanged.Value &= ~item;
            }
            finally
            {
                Monitor.Exit(this.itemChanged);
            }
        }

        #endregion

        #region Invoke Required

        private int mainThreadId;
        private SynchronizationContext syncContext;
        private Form frm;

        public bool InvokeRequired
        {
            get
            {
                // True on any thread other than the one that constructed the manager.
                return !(Thread.CurrentThread.ManagedThreadId == this.mainThreadId);
            }
        }

        public void EnqueueEvent(EventHandler method, EventArgs e)
        {
            // After the first-load delay and with a captured context, Send runs the handler on the
            // UI thread and blocks the caller until it returns. Before that, the handler is queued
            // for the tick.
            if (this.syncContext != null && delayedFirstTimeLoad <= 0)
            {
                try
                {
                    this.syncContext.Send(new EventCallback(method).Callback, e);
                }
                catch (InvalidAsynchronousStateException ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
            }
            else
            {
                EnqueueEventUsingTimer(method, e);
            }
        }

        public void EnqueueEventGeneric<type1>(EventHandler<type1> method, type1 e) where type1 : EventArgs
        {
            if (this.syncContext != null && delayedFirstTimeLoad <= 0)
            {
                try
                {
                    this.syncContext.Send(new EventCallback<type1>(method).Callback, e);
                }
                catch (System.ComponentModel.InvalidAsynchronousStateException ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
            }
            else
            {
                EnqueueEventUsingTimer<type1>(method, e);
            }
        }

        #endregion

        #region MEvent

        /// <summary>
        /// A first-in, first-out list of handler and argument pairs, drained by TmrUI_Tick. The
        /// list itself is the lock for enqueueing and dequeueing.
        /// </summary>
        private MapArrayList<EventHandler, EventArgs> mEvent;

        public void EnqueueEventUsingTimer(EventHandler method, EventArgs e)
        {
            // Waits at most 100 ms for the queue lock. On a timeout the event is dropped with a
            // warning trace.
            if (!Monitor.TryEnter(this.mEvent, 100))
            {
                Trace.WriteLine(string.Format("[Warning mEvent]: Enqueue Event= {0}, Timeout= {1} Milliseconds", method, (100).ToString()));
                return;
            }

            try
            {
                // A null handler is ignored, so it never reaches the drain loop.
                if (method != null)
                {
                    MapItem<EventHandler, EventArgs> t = new MapItem<EventHandler, EventArgs>(method, e);
                    this.mEvent.Add(t);
                }
            }
            finally
            {
                Monitor.Exit(this.mEvent);
            }
        }

        public void EnqueueEventUsingTimer<type1>(EventHandler<type1> method, type1 e) where type1 : EventArgs
        {
            if (!Monitor.TryEnter(this.mEvent, 100))
            {
                Trace.WriteLine(string.Format("[Warning mEvent]: Enqueue Event= {0}, Timeout= {1} Milliseconds", method, (100).ToString()));
                return;
            }

            try
            {
                if (method != null)
                {
                    MapItem<EventHandler<type1>, type1> t = new MapItem<EventHandler<type1>, type1>(method, e);
                    ((System.Collections.ArrayList)this.mEvent).Add(t);
                }
            }
            finally
            {
                Monitor.Exit(this.mEvent);
            }
        }

        /// <summary>
        /// Removes and returns the oldest entry. It returns null if the lock cannot be obtained
        /// within 100 ms.
        /// </summary>
        private MapItem<EventHandler, EventArgs> DequeueEvent()
        {
            if (!Monitor.TryEnter(this.mEvent, 100))
            {
                Trace.WriteLine(string.Format("[Warning mEvent]: Dequeue Event, Timeout= {0} Milliseconds", (100).ToString()));
                return null;
            }

            MapItem<EventHandler, EventArgs> item = null;
            try
            {
                if (this.mEvent.Count >= 0)
                {
                    item = this.mEvent[0];
                    this.mEvent.RemoveAt(0);
                }
            }
            finally
            {
                Monitor.Exit(this.mEvent);
            }

            return item;
        }

        #endregion

        #region IDisposable interface

        public void Dispose()
        {
            // The UI timer is stopped first so no tick starts while the rest is torn down. The
            // thread timers' Dispose does not wait for a callback that is already running.
            this.tmrUI.Enabled = false;
            this.tmrUI.Stop();
            this.tmrUI.Dispose();

            if (this.tmrRefreshGrid != null)
            {
                this.tmrRefreshGrid.Dispose();
            }

            if (this.tmrRelogin != null)
            {
                this.tmrRelogin.Dispose();
            }

            if (this.tmrAutomaticSyncronization != null)
            {
                this.tmrAutomaticSyncronization.Dispose();
            }

            if (this.mouseAndKbdActivity != null)
            {
                // Each hook is stopped before it is disposed.
                this.mouseAndKbdActivity.Stop();
                this.mouseAndKbdActivity.Dispose();
            }

            if (this.promptToChangeStatusActivity != null)
            {
                this.promptToChangeStatusActivity.Stop();
                this.promptToChangeStatusActivity.Dispose();
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the user's current status text, system code, tooltip, counter flag, return date and
    /// loading progress. Only Change raises Changed.
    /// </summary>
    public class StatusInfo
    {
        private string status = "...";
        private int? statusSys;
        private string toolTip;
        /// <summary>
        /// Used only inside Change. It is always false again when Change returns.
        /// </summary>
        private bool isChanged;
        private DateTime? dateReturning;
        private bool? useCounter;

        private int loadingProgress;
        private string loadingProgressStatus;

        public event EventHandler Changed;

        public string LoadingProgressStatus
        {
            get { return this.loadingProgressStatus; }
        }

        public int LoadingProgress
        {
            get { return this.loadingProgress; }
        }

        public string ToolTip
        {
            get
            {
                // Without an explicit tooltip, the status text is shown instead.
                if (this.toolTip != null)
                {
                    return this.toolTip;
                }

                return this.Status;
            }
        }

        public string Status
        {
            get { return this.status; }
        }

        public string GetStatusFormatted()
        {
            // Status longer than 15 characters is cut to its first 12 plus "...". For example, a
            // 20-character status shows 12 characters, while one of exactly 15 is shown whole.
            if (this.Status != null && this.Status.Length > 15)
            {
                return string.Format("Status: {0}...", status.Substring(0, 12));
            }
            else
            {
                return string.Format("Status: {0}", status);
            }
        }
        public string GetTooltipFormatted()
        {
            return string.Format("Status: {0}", this.ToolTip);
        }

        public int? StatusSys
        {
            get { return this.statusSys; }
        }

        public void Change(int? statusSys, string status, bool? useCounter, DateTime? dateReturning)
        {
            // Uses the status text as the tooltip too.
            Change(statusSys, status, status, useCounter, dateReturning);
        }

        public void Change(int? statusSys, string status, string toolTip, bool? useCounter, DateTime? dateReturning)
        {
            // A null status becomes the same "..." placeholder the object starts with.
            if (status == null)
            {
                status = "...";
            }

            // All five fields are compared. The new values are stored either way, and Changed is
            // raised synchronously on the caller's thread only if at least one differs.
            if (this.statusSys == statusSys &&
                this.status == status &&
                this.toolTip == toolTip &&
                this.useCounter == useCounter &&
                this.dateReturning == dateReturning)
            {
                this.isChanged = false;
            }
            else
            {
                this.isChanged = true;
            }

            this.statusSys = statusSys;
            this.status = status;
            this.toolTip = toolTip;
            this.useCounter = useCounter;
            this.dateReturning = dateReturning;

            if (isChanged == true)
            {
                this.isChanged = false;
                if (this.Changed != null)
                {
                    this.Changed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raises no Changed event. It only stores the values and, if a notify-icon form exists,
        /// sets its tray text to the text followed by the percentage, for example "Loading 40%".
        /// </summary>
        public void ChangeLoadingProgress(int percentage, string text)
        {
            this.loadingProgress = percentage;
            this.loadingProgressStatus = text;

            if (Forms.NotifyIconForm.CurrentForm != null)
            {
                Forms.NotifyIconForm.CurrentForm.SetTrayIconText(this, new HelperLibrary.EventArgs<System.Drawing.Icon, string>(null, string.Format("{0} {1}%", text, percentage)));
            }
        }

        public override string ToString()
        {
            // ManagerThread uses this form in its status trace.
            return string.Format("StatusSys={0}, Status={1}, ToolTip={2}", this.StatusSys, this.Status, this.ToolTip);
        }
    }

    #region EventCallback classes

    /// <summary>
    /// Adapts an EventHandler to the single-object-argument shape that SynchronizationContext.Send
    /// expects. The sender passed on is always the global ManagerThread.
    /// </summary>
    public class EventCallback
    {
        private EventHandler method;

        public EventHandler Method
        {
            get { return this.method; }
            set { this.method = value; }
        }

        public void Callback(object state)
        {
            // If the call arrives on a thread other than the main one, the handler is queued for
            // the UI tick instead of being run here.
            if (EIOBoardData.ManagerThread.InvokeRequired)
            {
                EIOBoardData.ManagerThread.EnqueueEventUsingTimer(Method, state as EventArgs);
                return;
            }

            if (Method != null)
            {
                // The state is handed on with an as-cast, so an argument that is not EventArgs
                // arrives as null.
                method(EIOBoardData.ManagerThread, state as EventArgs);
            }
        }

        public EventCallback(EventHandler method)
        {
            Method = method;
        }
    }

    /// <summary>
    /// Generic form of EventCallback for typed event arguments.
    /// </summary>
    public class EventCallback<type1> where type1 : EventArgs
    {
        private EventHandler<type1> method;

        public EventHandler<type1> Method
        {
            get { return this.method; }
            set { this.method = value; }
        }

        public void Callback(object state)
        {
            if (EIOBoardData.ManagerThread.InvokeRequired)
            {
                // Uses a direct cast, so a state of the wrong type throws InvalidCastException
                // rather than passing null.
                EIOBoardData.ManagerThread.EnqueueEventUsingTimer<type1>(Method, (type1)state);
                return;
            }

            if (Method != null)
            {
                method(EIOBoardData.ManagerThread, (type1)state);
            }
        }

        public EventCallback(EventHandler<type1> method)
        {
            Method = method;
        }
    }

    #endregion
}
