/*
 * Loads Outlook appointments and the current user's future statuses on a background worker, pairs
 * them by Outlook entry ID, and sends the resulting creates, updates and deletes to the server in
 * one batch call. DoWork runs the phases in a fixed order: load future statuses, load
 * appointments, apply per-busy-status defaults (AutomaticSync only), bind, apply ribbon choices
 * (Event only), then build the sync lists. The phases share the instance's three lists and each
 * appointment's Sync and IsPropertyValueChanged flags, which later phases read to decide what to
 * send. Event-mode runs in all instances are serialized by one static lock, and instances not in
 * Normal mode dispose themselves when their run completes.
 */
using System;
using System.ComponentModel;
using HelperLibrary;
using CydeDor;
using System.Runtime.InteropServices;
using System.Collections;
using CydeDor.Sync;
using System.Diagnostics;
using Microsoft.Office.Interop.Outlook;
using System.Runtime.CompilerServices;
using System.Threading;

namespace CydeDor
{
    /// <summary>
    /// One instance holds one run's mode, date range and entry ID filter. A Normal-mode instance
    /// stays usable after completion and can be started again. Instances in other modes dispose
    /// themselves in bWorker_RunWorkerCompleted, so each serves a single run.
    /// </summary>
    public class SyncAppointments : IDisposable
    {
        /// <summary>
        /// The date range is passed to both GetAppointments and GetFutureStatuses, so both loads
        /// see the same window. The exception is LoadFutureStatuses for a single non-recurring
        /// Event appointment.
        /// </summary>
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// Prefix of Outlook entry IDs that limits both loads; null or empty means no filtering.
        /// </summary>
        private string entryIDFilter;
        private SyncEngineMode syncEngineMode;
        private SyncEngineWorkerMode workerMode;
        private CydeDor.EbRibbonData ribbonData;
        /// <summary>
        /// Future statuses returned by the server for the current user, refilled by
        /// LoadFutureStatuses.
        /// </summary>
        private ArrayList<CydeDor.FutureStatusItem> fsList = new ArrayList<CydeDor.FutureStatusItem>();
        /// <summary>
        /// Future statuses whose OutlookEntryID matched no loaded appointment; the sync phase
        /// deletes every one of them.
        /// </summary>
        private ArrayList<CydeDor.FutureStatusItem> unboundFSList = new ArrayList<CydeDor.FutureStatusItem>();
        /// <summary>
        /// Keyed by Outlook entry ID; the key is sent as OutlookEntryID and compared with
        /// FutureStatusItem.OutlookEntryID when binding.
        /// </summary>
        private MapArrayList<string, MapAppointmentItem> appointmentList = new MapArrayList<string, MapAppointmentItem>();
        private System.ComponentModel.BackgroundWorker bWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Static, so Event-mode runs across all instances exclude each other, not just runs of one
        /// instance.
        /// </summary>
        private static object eventModeLock = new object();

        /// <summary>
        /// Cancellation and progress are enabled because DoWork polls CancellationPending between
        /// phases and reports a percentage and a status text for each step.
        /// </summary>
        public SyncAppointments(SyncEngineMode syncEngineMode)
        {
            this.syncEngineMode = syncEngineMode;
            bWorker.WorkerSupportsCancellation = true;
            bWorker.WorkerReportsProgress = true;
            bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted);
            bWorker.DoWork += new DoWorkEventHandler(bWorker_DoWork);
            bWorker.ProgressChanged += new ProgressChangedEventHandler(bWorker_ProgressChanged);
        }
        /// <summary>
        /// Chains to the mode constructor first, so the worker handlers are wired before the range
        /// and filter are set.
        /// </summary>
        public SyncAppointments(SyncEngineMode syncEngineMode, DateTime startDate, DateTime endDate, string entryIDFilter) : this(syncEngineMode)
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.EntryIDFilter = entryIDFilter;
        }
        /// <summary>
        /// No entry ID filter, so every appointment in the range is loaded.
        /// </summary>
        public SyncAppointments(SyncEngineMode syncEngineMode, DateTime startDate, DateTime endDate) : this(syncEngineMode, startDate, endDate, null)
        {
        }
        /// <summary>
        /// A call made while the worker is running is silently ignored, not queued; the mode
        /// reaches DoWork as e.Argument.
        /// </summary>
        public void RunWorkerAsync(SyncEngineWorkerMode mode)
        {
            if (!bWorker.IsBusy)
            {
                bWorker.RunWorkerAsync(mode);
            }
        }
        /// <summary>
        /// Only requests cancellation; DoWork stops at its next CancellationPending check and sets
        /// e.Cancel.
        /// </summary>
        public void CancelAsync()
        {
            if (!bWorker.CancellationPending)
            {
                bWorker.CancelAsync();
            }
        }
        public bool IsBusy
        {
            get
            {
                return bWorker.IsBusy;
            }
        }
        public bool CancellationPending
        {
            get
            {
                return bWorker.CancellationPending;
            }
        }

        /// <summary>
        /// Runs each phase in order, checking for cancellation after each one, and finishes by
        /// handing three lists to SyncFutureStatusAsync. A failed precondition reports a message
        /// and cancels without throwing. Exceptions propagate to RunWorkerCompleted as e.Error.
        /// </summary>
        private void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The Outlook COM calls below run on an STA thread. When the worker thread is not STA,
            // the same handler is re-run through ExecuteMethod.Run with the same sender and
            // DoWorkEventArgs, so Cancel set there lands on this worker's args.
            if (Thread.CurrentThread.GetApartmentState() != System.Threading.ApartmentState.STA)
            {
                CydeDor.ExecuteMethod.Run(ApartmentState.STA, new DoWorkEventHandler(bWorker_DoWork), new object[] { sender, e });
                return;
            }

            // WorkerMode is set here, not in RunWorkerAsync, so it is already known when a login
            // or interface check fails and RunWorkerCompleted builds its status text.
            this.WorkerMode = (SyncEngineWorkerMode)e.Argument;
            // Both checks set e.Cancel instead of throwing, so completion shows "Cancelled" and no
            // error dialog.
            if (!EIOBoardData.IsLoggedIn())
            {
                bWorker.ReportProgress(0, "User must be logged in");
                e.Cancel = true;
                return;
            }

            if (!EIOBoardData.CheckSyncInterface(false))
            {
                bWorker.ReportProgress(0, "Check Sync Interface Failed");
                e.Cancel = true;
                return;
            }
            // Tracks whether the Event lock was actually acquired, so finally exits the monitor
            // only when this run holds it.
            bool lockTaken = false;
            try
            {
                if (this.SyncEngineMode == CydeDor.SyncEngineMode.Event)
                {
                    // Waits up to one minute for another Event run to finish. A timeout throws,
                    // and the exception reaches RunWorkerCompleted as e.Error.
                    if (Monitor.TryEnter(eventModeLock, new TimeSpan(0, 1, 0)))
                    {
                        lockTaken = true;
                    }
                    else
                    {
                        throw new PException("Timeout to enter Event Mode Lock, please try again later.");
                    }
                }

                if (this.WorkerMode == SyncEngineWorkerMode.LoadOnly || this.WorkerMode == SyncEngineWorkerMode.LoadAndSync)
                {
                    // For an Event run adding a new event, future statuses are not reloaded;
                    // FSList keeps whatever it already holds.
                    if (this.SyncEngineMode != SyncEngineMode.Event || RibbonData == null || !RibbonData.IsEventAdd)
                    {
                        bWorker.ReportProgress(30, "Loading Future Statuses");
                        LoadFutureStatuses();
                        if (bWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    // In Event mode a list already filled by the caller is kept and not reloaded
                    // from Outlook; an empty one is loaded normally.
                    if (this.SyncEngineMode != SyncEngineMode.Event || this.AppointmentList.Count <= 0)
                    {
                        bWorker.ReportProgress(50, "Loading Appointments");
                        try
                        {
                             LoadAppointments();
                        }
                        catch (COMException ex)
                        {
                            if (!bWorker.CancellationPending)
                            {
                                // On the busy message or that COM error code, it waits two seconds
                                // and retries once. A second failure propagates out of this
                                // handler. Any other COM error, or any error once cancellation is
                                // pending, is rethrown wrapped.
                                if (ex.Message == "Workplace application cannot access the Outlook because it is busy, please try again later." || Convert.ToString(ex.ErrorCode) == "-2147417846")
                                {
                                    System.Threading.Thread.Sleep(2000);
                                    LoadAppointments();
                                }
                                else
                                {
                                    throw new COMException(ex.Message ?? string.Empty, ex);
                                }
                            }
                            else
                            {
                                throw new COMException(ex.Message ?? string.Empty, ex);
                            }
                        }

                        if (bWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    // Defaults run before binding, so the bind comparison sees the default
                    // statuses, and Bind itself never sets Sync in AutomaticSync mode.
                    if (this.SyncEngineMode == SyncEngineMode.AutomaticSync)
                    {
                        bWorker.ReportProgress(60, "Apply Default Sync Settings");
                        ApplyDefaultSyncSettings();
                        if (bWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    // Binding needs both lists filled. It also fills UnboundFSList, which the sync
                    // phase deletes.
                    bWorker.ReportProgress(70, "Bind Appointments with Future Statuses");
                    BindAppointmentsWithFutureStatuses();
                    if (bWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Ribbon values are applied after binding so they overwrite the status fields
                    // Bind copied from the server.
                    if (this.SyncEngineMode == CydeDor.SyncEngineMode.Event)
                    {
                        bWorker.ReportProgress(90, "Apply Ribbon Data");
                        ApplyRibbonData();
                        if (bWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                if (this.WorkerMode == SyncEngineWorkerMode.Sync || this.WorkerMode == SyncEngineWorkerMode.LoadAndSync)
                {
                    // faList collects field sets to create or update, dfsList collects future
                    // status IDs to delete, and oEIdTobeRemoved collects entry IDs to remove; all
                    // three go to the server in one call.
                    ArrayList<ArrayList<HelperLibrary.Item>> faList = new ArrayList<ArrayList<HelperLibrary.Item>>();
                    ArrayList<int> dfsList = new ArrayList<int>();
                    ArrayList<string> oEIdTobeRemoved = new ArrayList<string>();
                    ArrayList<Item> fsItems;
                    double iPos = 0;
                    // Progress counts appointments and unbound statuses together. For example, 3
                    // appointments and 1 unbound status give total 4, so the first appointment
                    // reports 100*1/4 = 25.
                    double total = this.AppointmentList.Count + this.UnboundFSList.Count;
                    foreach (MapItem<string, MapAppointmentItem> mi in this.AppointmentList)
                    {
                        if (bWorker.CancellationPending || EIOBoardData.IsClosing)
                        {
                            e.Cancel = true;
                            return;
                        }
                        ++iPos;
                        fsItems = new ArrayList<Item>();
                        // A synced appointment whose flag is still false after Bind is skipped.
                        // Bind sets the flag for any difference from its future status and for
                        // every appointment without one, so only unchanged, already stored
                        // appointments land here.
                        if (mi.Value.Sync && !mi.Value.IsPropertyValueChanged)
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: skip syncing appointment '{1}', nothing changed. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), mi.Value.Subject, mi.Value.OccurenceDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), mi.Key));
                            bWorker.ReportProgress((int)(100.0 * iPos / total), "Skip syncing appointment '" + mi.Value.Subject + "', nothing changed ");
                        }
                        else if (mi.Value.Sync)
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: sync appointment '{1}'. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), mi.Value.Subject, mi.Value.OccurenceDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), mi.Key));
                            bWorker.ReportProgress((int)(100.0 * iPos / total), "Sync Appointment '" + mi.Value.Subject + "' ");

                            // Each Item is a column name and value pair; the set is added to
                            // faList as one create or update.
                            fsItems.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                            fsItems.Add(new Item("StatusSys", mi.Value.StatusSys));
                            // FutureStatusSys is left out when negative, so the server gets no
                            // existing record ID for that appointment.
                            if (mi.Value.FutureStatusSys >= 0)
                            {
                                fsItems.Add(new Item("FutureStatusSys", mi.Value.FutureStatusSys));
                            }
                            fsItems.Add(new Item("StartDate", mi.Value.OccurenceDate));
                            fsItems.Add(new Item("ReturningDate", mi.Value.ModifiedEndDate));
                            fsItems.Add(new Item("ReturningTime", new CydeDor.EBTime(mi.Value.ModifiedEndDate)));
                            fsItems.Add(new Item("Comment", mi.Value.GetSubject()));
                            fsItems.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                            fsItems.Add(new Item("AccountSys", mi.Value.AccountSys));
                            fsItems.Add(new Item("CompanyCalendar", mi.Value.CompanyCalendar));
                            fsItems.Add(new Item("FullUpdate", true));

                            // The auto return fields are sent only when the company setting allows
                            // it. ReturnStatusSys is added only when AutoReturn is on.
                            if (CydeDor.DataAccess.DACompanySettings.Settings.AllowAutoFutureStatusUpdate)
                            {
                                fsItems.Add(new Item("AutoReturnStatus", mi.Value.AutoReturn));
                                if (mi.Value.AutoReturn)
                                {
                                    fsItems.Add(new Item("ReturnStatusSys", mi.Value.ReturnStatusSys));
                                }
                            }

                            // SessionSys is taken from the first row of the session's first table
                            // when that column exists, and sent as null otherwise.
                            fsItems.Add(new Item("SessionSys", EIOBoardData.DABoard.Session.Tables[0].Columns.IndexOf("SessionSys") >= 0 ? EIOBoardData.DABoard.Session.Tables[0].Rows[0]["SessionSys"] : null));
                            fsItems.Add(new Item("LocationSys", mi.Value.LocationSys));
                            fsItems.Add(new Item("OutlookEntryID", mi.Key));
                            // FSHasHigherPrecedence is nullable; when it was never set, the field
                            // is omitted.
                            if (mi.Value.FSHasHigherPrecedence != null)
                            {
                                fsItems.Add(new Item("HasHigherPrecedence", mi.Value.FSHasHigherPrecedence.Value));
                            }
                            faList.Add(fsItems);
                        }
                        else if (!mi.Value.Sync && mi.Value.FutureStatusSys > 0)
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: remove appointment '{1}'. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), mi.Value.Subject, mi.Value.OccurenceDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), mi.Key));
                            bWorker.ReportProgress((int)(100.0 * iPos / total), "Remove Appointment '" + mi.Value.Subject + "' ");
                            dfsList.Add(mi.Value.FutureStatusSys);
                        }
                        else if (this.SyncEngineMode == CydeDor.SyncEngineMode.Event && !mi.Value.Sync && mi.Value.FutureStatusSys < 0 && !string.IsNullOrEmpty(this.EntryIDFilter) && mi.Value.IsRecurring)
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: remove appointment '{1}'. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), mi.Value.Subject, mi.Value.OccurenceDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), mi.Key));
                            bWorker.ReportProgress((int)(100.0 * iPos / total), "Remove Appointment '" + mi.Value.Subject + "' ");
                            oEIdTobeRemoved.Add(mi.Key);
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: do nothing for this appointment '{1}'. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), mi.Value.Subject, mi.Value.OccurenceDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), mi.Key));
                            bWorker.ReportProgress((int)(100.0 * iPos / total), string.Empty);
                        }
                        if (bWorker.CancellationPending || EIOBoardData.IsClosing)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Statuses whose appointment was not found in the loaded range are deleted.
                    // Statuses with an empty OutlookEntryID never reach this list.
                    foreach (CydeDor.FutureStatusItem fsItem in this.UnboundFSList)
                    {
                        if (bWorker.CancellationPending || EIOBoardData.IsClosing)
                        {
                            e.Cancel = true;
                            return;
                        }
                        ++iPos;
                        System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: remove Future Status '{1}'. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), fsItem.Comment, fsItem.StartDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), fsItem.OutlookEntryID));
                        bWorker.ReportProgress((int)(100.0 * iPos / total), "Remove Future Status");
                        dfsList.Add(fsItem.FutureStatusSys);
                    }

                    bWorker.ReportProgress((int)(100.0 * iPos / total), "Commit Sync changes.");
                    // Called even when all three lists are empty.
                    EIOBoardData.DABoard.SyncFutureStatusAsync(faList, dfsList, oEIdTobeRemoved);

                }
            }
            finally
            {
                // Event mode clears the ribbon's changed flag whether the run succeeded, failed or
                // was cancelled.
                if (this.SyncEngineMode == SyncEngineMode.Event && RibbonData != null && RibbonData.IsChanged)
                {
                    RibbonData.IsChanged = false;
                }

                if (this.SyncEngineMode == SyncEngineMode.Event && lockTaken)
                {
                    Monitor.Exit(eventModeLock);
                }
            }
        }

        /// <summary>
        /// Converts the worker's 0–100 percentage to a 0.0–1.0 fraction for the manager thread. An
        /// empty message clears the status text. Errors are only traced, so a progress failure
        /// never stops the sync.
        /// </summary>
        private void bWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                EIOBoardData.ManagerThread.Progress = e.ProgressPercentage / 100.0;
                string message = Convert.ToString(e.UserState);
                if (string.IsNullOrEmpty(message))
                {
                    EIOBoardData.ManagerThread.StatusMessage = string.Empty;
                }
                else
                {
                    EIOBoardData.ManagerThread.StatusMessage = string.Format("[SyncAppointments]: Mode= {0}, {1}", this.SyncEngineMode.ToString(), message);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Normal mode shows errors in a dialog, and the other modes only trace them. It then
        /// resets progress and refreshes the ribbon and appointment views after any sync run,
        /// including cancelled or failed ones.
        /// </summary>
        private void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null && this.SyncEngineMode == SyncEngineMode.Normal)
                {
                    AdvMessageBoxExt.Show(e.Error);
                }
                else if (e.Error != null)
                {
                    Trace.WriteLine(string.Format("[SyncAppointments]: Mode= {0}, {1}", this.SyncEngineMode.ToString(), HelperLibrary.AdvMessageBox.PrintExceptionRec(e.Error)));
                }
                EIOBoardData.ManagerThread.Progress = 0.0;
                // For example, a cancelled LoadOnly run shows "Loading Appointments Cancelled",
                // and a finished LoadAndSync run shows "Syncing Appointments Finished".
                EIOBoardData.ManagerThread.StatusMessage = string.Format("{0} Appointments {1}", this.WorkerMode == SyncEngineWorkerMode.LoadOnly ? "Loading" : "Syncing", e.Cancelled == true ? "Cancelled" : "Finished");

                if (this.WorkerMode == SyncEngineWorkerMode.Sync || this.WorkerMode == SyncEngineWorkerMode.LoadAndSync)
                {
                    // The ribbon reset needs no error. The AppointmentsChanged event below is
                    // raised after every sync run.
                    if (e.Error == null && this.SyncEngineMode == SyncEngineMode.Event && RibbonData != null)
                    {
                        RibbonData.IsChanged = false;
                        RibbonData.IsEventAdd = false;
                        // After a successful Event sync, the ribbon is reset to unchanged, no
                        // longer an added event, and non-recurring.
                        RibbonData.RecState = OlRecurrenceState.olApptNotRecurring;
                    }

                    EIOBoardData.InvokeAppointmentsChanged();
                }

                // Non-Normal instances end their life here, which clears their lists; only Normal
                // instances can be started again.
                if (this.SyncEngineMode != SyncEngineMode.Normal)
                {
                    this.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }
        }
        public SyncEngineMode SyncEngineMode
        {
            get
            {
                return syncEngineMode;
            }
        }
        /// <summary>
        /// Set only inside DoWork from the worker argument; it keeps the last run's mode after
        /// completion.
        /// </summary>
        public SyncEngineWorkerMode WorkerMode
        {
            get
            {
                return workerMode;
            }
            protected set
            {
                workerMode = value;
            }
        }
        /// <summary>
        /// Read only in Event mode. When null, the ribbon-dependent steps are skipped or treated as
        /// "not changed".
        /// </summary>
        public EbRibbonData RibbonData
        {
            get { return ribbonData; }
            set { ribbonData = value; }
        }

        /// <summary>
        /// In Event mode a caller can fill this before starting the worker, and DoWork then uses it
        /// instead of loading from Outlook.
        /// </summary>
        public MapArrayList<string, MapAppointmentItem> AppointmentList
        {
            get { return appointmentList; }
        }
        public ArrayList<CydeDor.FutureStatusItem> FSList
        {
            get { return fsList; }
        }
        public ArrayList<CydeDor.FutureStatusItem> UnboundFSList
        {
            get { return unboundFSList; }
        }
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        public string EntryIDFilter
        {
            get { return entryIDFilter; }
            set { entryIDFilter = value; }
        }
        /// <summary>
        /// Replaces FSList with the server's future statuses for the current user, then clears each
        /// item's changed flag so only later edits count.
        /// </summary>
        private void LoadFutureStatuses()
        {
            ArrayList<CydeDor.FutureStatusItem> fsListT;
            DateTime? startDate = this.StartDate, endDate = this.EndDate;
            // A single non-recurring appointment in Event mode queries with no date range. This
            // lets its future status be found even if it lies outside StartDate..EndDate.
            if (this.SyncEngineMode == CydeDor.SyncEngineMode.Event && this.AppointmentList.Count == 1 && !this.AppointmentList[0].Value.IsRecurring)
            {
                startDate = endDate = null;
            }
            this.FSList.Clear();
            // The filter, if set, is passed with a trailing "%" appended. A null or empty result
            // leaves FSList empty.
            fsListT = CydeDor.FutureStatusItem.Create(EIOBoardData.DABoard.GetFutureStatuses(EIOBoardData.DABoard.CurrentUser.ContactSys, startDate, endDate, string.IsNullOrEmpty(this.entryIDFilter) ? null : this.entryIDFilter + "%"));
            if (fsListT != null && fsListT.Count > 0)
            {
                this.FSList.AddRange(fsListT);
            }
            if (this.FSList != null)
            {
                foreach (CydeDor.FutureStatusItem fsItem in this.FSList)
                {
                    fsItem.IsPropertyValueChanged = false;
                }
            }
        }
        /// <summary>
        /// Replaces AppointmentList with Outlook appointments in the range, keeps only those whose
        /// entry ID starts with the filter, clears their changed flags, and sorts them. Sort runs
        /// only when something was loaded.
        /// </summary>
        private void LoadAppointments()
        {
            this.AppointmentList.Clear();
            // The last argument is true for every mode except Normal.
            MapArrayList<string, MapAppointmentItem> alT = SyncController.ISync.GetAppointments(null, StartDate, EndDate, this.SyncEngineMode != CydeDor.SyncEngineMode.Normal);
            if (alT != null && alT.Count > 0)
            {
                if (string.IsNullOrEmpty(this.entryIDFilter))
                {
                    this.AppointmentList.AddRange(alT);
                }
                else
                {
                    foreach (MapItem<string, MapAppointmentItem> mai in alT)
                    {
                        // StartsWith makes the filter a prefix match, so an appointment ID that
                        // merely contains the filter elsewhere is excluded.
                        if (mai.Key.StartsWith(this.entryIDFilter))
                        {
                            this.AppointmentList.Add(mai);
                        }
                    }
                }
                foreach (MapItem<string, MapAppointmentItem> mi in this.AppointmentList)
                {
                    mi.Value.IsPropertyValueChanged = false;
                }
                // Bind's BinarySearch on entry ID relies on the order this Sort produces.
                this.AppointmentList.Sort();
            }
        }

        /// <summary>
        /// Matches each future status to its appointment by entry ID, copies the server keys onto
        /// the appointment, and decides its Sync, precedence and changed flags. Unmatched statuses
        /// go to UnboundFSList. Matched ones may remove their appointment from the run altogether.
        /// </summary>
        private void BindAppointmentsWithFutureStatuses()
        {
            // Clearing here keeps statuses unbound in an earlier run from being deleted again.
            this.UnboundFSList.Clear();

            int pos;
            bool propertyValueChangedT;
            foreach (CydeDor.FutureStatusItem fsItem in this.FSList)
            {
                // A status without an entry ID is neither bound nor unbound, so this sync never
                // deletes it.
                if (!string.IsNullOrEmpty(fsItem.OutlookEntryID))
                {
                    pos = this.AppointmentList.BinarySearch(fsItem.OutlookEntryID);
                    if (pos >= 0)
                    {
                        // When the server-side status has precedence, AutomaticSync, or Event mode
                        // without ribbon edits, drops the appointment from the list. The sync
                        // phase then never touches it, and the status is not added to
                        // UnboundFSList either.
                        if (fsItem.HasHigherPrecedence && ((this.SyncEngineMode == CydeDor.SyncEngineMode.AutomaticSync) || (this.SyncEngineMode == CydeDor.SyncEngineMode.Event && RibbonData != null && !RibbonData.IsChanged)))
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("[SyncEngine: {0}]: skip syncing appointment '{1}', future status item is changed outside the auto sync. StartDate: {2}, Id: {3}.", this.SyncEngineMode.ToString(), this.AppointmentList[pos].Value.Subject, this.AppointmentList[pos].Value.OccurenceDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.AppointmentList[pos].Key));
                            this.AppointmentList.RemoveAt(pos);
                            continue;
                        }
                        // A stored status means the appointment was synced before, so Normal and
                        // Event modes mark it for sync. AutomaticSync keeps the Sync value set by
                        // the defaults.
                        if (this.SyncEngineMode == CydeDor.SyncEngineMode.Normal || this.SyncEngineMode == CydeDor.SyncEngineMode.Event)
                        {
                            this.AppointmentList[pos].Value.Sync = true;
                        }

                        // The server's status and return settings fill in only when the
                        // appointment has no status of its own.
                        if (this.AppointmentList[pos].Value.StatusSys <= 0)
                        {
                            this.AppointmentList[pos].Value.StatusSys = fsItem.StatusSys;
                            if (CydeDor.DataAccess.DACompanySettings.Settings.AllowAutoFutureStatusUpdate)
                            {
                                this.AppointmentList[pos].Value.AutoReturn = fsItem.AutoReturnStatus;
                                this.AppointmentList[pos].Value.ReturnStatusSys = fsItem.ReturnStatusSys;
                            }
                            else
                            {
                                this.AppointmentList[pos].Value.AutoReturn = false;
                            }
                        }
                        // Whatever these assignments do to IsPropertyValueChanged is undone in
                        // finally by restoring the saved value, so copying server keys never
                        // counts as an edit.
                        propertyValueChangedT = this.AppointmentList[pos].Value.IsPropertyValueChanged;
                        try
                        {
                            this.AppointmentList[pos].Value.FutureStatusSys = fsItem.FutureStatusSys;
                            this.AppointmentList[pos].Value.AccountSys = fsItem.AccountSys;
                            this.AppointmentList[pos].Value.LocationSys = fsItem.LocationSys;
                            this.AppointmentList[pos].Value.CompanyCalendar = fsItem.CompanyCalendar;
                            this.AppointmentList[pos].Value.DateCreated = fsItem.DateAdded;
                            this.AppointmentList[pos].Value.DateModified = fsItem.DateUpdated;
                        }
                        finally
                        {
                            this.AppointmentList[pos].Value.IsPropertyValueChanged = propertyValueChangedT;
                        }

                        // In Normal mode the precedence flag is set with the changed flag
                        // preserved. In Event mode with ribbon edits, it is set only when the
                        // ribbon differs from the stored status.
                        if (this.SyncEngineMode == CydeDor.SyncEngineMode.Normal)
                        {
                            propertyValueChangedT = this.AppointmentList[pos].Value.IsPropertyValueChanged;
                            try
                            {
                                this.AppointmentList[pos].Value.FSHasHigherPrecedence = true;
                            }
                            finally
                            {
                                this.AppointmentList[pos].Value.IsPropertyValueChanged = propertyValueChangedT;
                            }
                        }
                        else if (this.SyncEngineMode == CydeDor.SyncEngineMode.Event && this.RibbonData != null && RibbonData.IsChanged)
                        {
                            if (!RibbonData.IsSync || fsItem.StatusSys != RibbonData.Status || fsItem.AutoReturnStatus != RibbonData.IsAutoReturn || fsItem.ReturnStatusSys != RibbonData.ReturnStatus)
                            {
                                this.AppointmentList[pos].Value.FSHasHigherPrecedence = true;
                            }
                        }

                        // The flag is cleared before the comparison below, so in these modes only
                        // a real difference from the stored status marks the appointment changed.
                        if (this.SyncEngineMode == CydeDor.SyncEngineMode.Normal || this.SyncEngineMode == CydeDor.SyncEngineMode.Event)
                        {
                            this.AppointmentList[pos].Value.IsPropertyValueChanged = false;
                        }

                        // Any difference in status, return settings, start, return date or comment
                        // text, or an edited status, marks the appointment for resend. For
                        // example, a status starting 09:00 against an occurrence at 10:00 sets the
                        // flag.
                        if (fsItem.IsPropertyValueChanged || fsItem.StatusSys != this.AppointmentList[pos].Value.StatusSys || fsItem.AutoReturnStatus != this.AppointmentList[pos].Value.AutoReturn || fsItem.ReturnStatusSys != this.AppointmentList[pos].Value.ReturnStatusSys || fsItem.StartDate != this.AppointmentList[pos].Value.OccurenceDate || fsItem.DateReturning != this.AppointmentList[pos].Value.ModifiedEndDate || fsItem.Comment != this.AppointmentList[pos].Value.GetSubject())
                        {
                            this.AppointmentList[pos].Value.IsPropertyValueChanged = true;
                        }
                    }
                    else
                    {
                        this.unboundFSList.Add(fsItem);
                    }
                }
            }
            // This pass covers every remaining appointment, matched or not.
            foreach (MapItem<string, MapAppointmentItem> mi in this.AppointmentList)
            {
                // An appointment without a stored status (ID 0 or below) is always flagged, so the
                // sync phase creates its status instead of skipping it.
                if (!mi.Value.IsPropertyValueChanged && mi.Value.FutureStatusSys <= 0)
                {
                    mi.Value.IsPropertyValueChanged = true;
                }
                // Normal mode also gives these new appointments precedence, with the changed flag
                // preserved.
                if (this.SyncEngineMode == CydeDor.SyncEngineMode.Normal && mi.Value.FutureStatusSys <= 0)
                {
                    propertyValueChangedT = mi.Value.IsPropertyValueChanged;
                    try
                    {
                        mi.Value.FSHasHigherPrecedence = true;
                    }
                    finally
                    {
                        mi.Value.IsPropertyValueChanged = propertyValueChangedT;
                    }
                }
            }
        }
        /// <summary>
        /// AutomaticSync only: for Busy, OutOfOffice, Free and Tentative appointments, sets Sync,
        /// AutoReturn and statuses from the user's per-status settings and clears the changed flag.
        /// Appointments with any other busy status keep their values.
        /// </summary>
        private void ApplyDefaultSyncSettings()
        {
            foreach (MapItem<string, MapAppointmentItem> mi in this.AppointmentList)
            {
                if (mi.Value.BusyStatus == EBBusyStatus.Busy)
                {
                    if (EIOBoardData.DASettings.AutoBusySync)
                    {
                        mi.Value.Sync = true;
                        mi.Value.AutoReturn = EIOBoardData.DASettings.AutoBusyReturn;
                        // -1 means "keep the current status". For example, AutoBusySyncStatus -1
                        // leaves StatusSys unchanged while Sync and AutoReturn are still applied.
                        if (EIOBoardData.DASettings.AutoBusySyncStatus != -1)
                        {
                            mi.Value.StatusSys = EIOBoardData.DASettings.AutoBusySyncStatus;
                        }
                        if (EIOBoardData.DASettings.AutoBusyReturnStatus != -1)
                        {
                            mi.Value.ReturnStatusSys = EIOBoardData.DASettings.AutoBusyReturnStatus;
                        }
                    }
                    else
                    {
                        mi.Value.Sync = false;
                    }
                    // Clearing the flag leaves the decision to Bind, which compares these values
                    // with the stored status and sets the flag again on any difference.
                    mi.Value.IsPropertyValueChanged = false;
                }
                else if (mi.Value.BusyStatus == EBBusyStatus.OutOfOffice)
                {
                    if (EIOBoardData.DASettings.AutoOutOfOfficeSync)
                    {
                        mi.Value.Sync = true;
                        mi.Value.AutoReturn = EIOBoardData.DASettings.AutoOutOfOfficeReturn;
                        if (EIOBoardData.DASettings.AutoOutOfOfficeSyncStatus != -1)
                        {
                            mi.Value.StatusSys = EIOBoardData.DASettings.AutoOutOfOfficeSyncStatus;
                        }
                        if (EIOBoardData.DASettings.AutoOutOfOfficeReturnStatus != -1)
                        {
                            mi.Value.ReturnStatusSys = EIOBoardData.DASettings.AutoOutOfOfficeReturnStatus;
                        }
                    }
                    else
                    {
                        mi.Value.Sync = false;
                    }
                    mi.Value.IsPropertyValueChanged = false;
                }
                else if (mi.Value.BusyStatus == EBBusyStatus.Free)
                {
                    if (EIOBoardData.DASettings.AutoFreeSync)
                    {
                        mi.Value.Sync = true;
                        mi.Value.AutoReturn = EIOBoardData.DASettings.AutoFreeReturn;
                        if (EIOBoardData.DASettings.AutoFreeSyncStatus != -1)
                        {
                            mi.Value.StatusSys = EIOBoardData.DASettings.AutoFreeSyncStatus;
                        }
                        if (EIOBoardData.DASettings.AutoFreeReturnStatus != -1)
                        {
                            mi.Value.ReturnStatusSys = EIOBoardData.DASettings.AutoFreeReturnStatus;
                        }
                    }
                    else
                    {
                        mi.Value.Sync = false;
                    }
                    mi.Value.IsPropertyValueChanged = false;
                }
                else if (mi.Value.BusyStatus == EBBusyStatus.Tentative)
                {
                    if (EIOBoardData.DASettings.AutoTentativeSync)
                    {
                        mi.Value.Sync = true;
                        mi.Value.AutoReturn = EIOBoardData.DASettings.AutoTentativeReturn;
                        if (EIOBoardData.DASettings.AutoTentativeSyncStatus != -1)
                        {
                            mi.Value.StatusSys = EIOBoardData.DASettings.AutoTentativeSyncStatus;
                        }
                        if (EIOBoardData.DASettings.AutoTentativeReturnStatus != -1)
                        {
                            mi.Value.ReturnStatusSys = EIOBoardData.DASettings.AutoTentativeReturnStatus;
                        }
                    }
                    else
                    {
                        mi.Value.Sync = false;
                    }
                    mi.Value.IsPropertyValueChanged = false;
                }
            }

        }
        /// <summary>
        /// Event mode only: when the ribbon was edited, every appointment in the list takes the
        /// ribbon's sync flag, status and return settings. Without edits, nothing changes.
        /// </summary>
        private void ApplyRibbonData()
        {
            if (this.RibbonData == null)
            {
                return;
            }
            foreach (MapItem<string, MapAppointmentItem> mi in this.AppointmentList)
            {
                if (this.RibbonData.IsChanged)
                {
                    mi.Value.Sync = this.RibbonData.IsSync;
                    mi.Value.StatusSys = this.RibbonData.Status;
                    mi.Value.AutoReturn = this.RibbonData.IsAutoReturn;
                    mi.Value.ReturnStatusSys = this.RibbonData.ReturnStatus;
                    // A synced appointment gets precedence when it is a newly added event or has
                    // no stored status yet.
                    if (mi.Value.Sync && (this.RibbonData.IsEventAdd || mi.Value.FutureStatusSys <= 0))
                    {
                        mi.Value.FSHasHigherPrecedence = true;
                    }
                }
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Requests cancellation if a run is active, disposes the worker, and empties all three
        /// lists. RunWorkerCompleted calls it for non-Normal instances.
        /// </summary>
        public void Dispose()
        {
            if (this.bWorker.IsBusy)
            {
                this.bWorker.CancelAsync();
            }
            this.bWorker.Dispose();

            this.FSList.Clear();
            this.AppointmentList.Clear();
            this.UnboundFSList.Clear();
        }

        #endregion
    }
}
