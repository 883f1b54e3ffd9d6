using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The state of a background timer thread.
    /// </summary>
    public enum ThreadTimerState
    {
        Stopped,
        Started,
        Stopping
    }

    /// <summary>
    /// Tells that the background loader has read the cached lists again.
    /// </summary>
    public class DBCacheRefreshedEventArgs : EventArgs
    {
        public DBCacheRefreshedEventArgs(bool fullRefresh)
        {
            FullRefresh = fullRefresh;
        }

        /// <summary>Whether every list was read, not only the current statuses.</summary>
        public bool FullRefresh { get; private set; }
    }

    /// <summary>
    /// The background loader of the cached lists: while started it reads the current statuses and
    /// the unread notes at once and then every RefreshInterval, and every list when asked
    /// (DABoard.RefreshCacheAsync), and raises DBCacheRefreshed after each pass.
    /// </summary>
    public static class BDBoard
    {
        private static readonly AutoResetEvent wake = new AutoResetEvent(false);
        private static Thread thread;
        private static volatile bool fullRefreshRequested;

        /// <summary>The data object the loader reads through.</summary>
        public static DABoard DaBoard { get; set; }

        /// <summary>Time between two passes; 30 seconds.</summary>
        public static TimeSpan RefreshInterval { get; set; } = TimeSpan.FromSeconds(30);

        public static ThreadTimerState State { get; private set; } = ThreadTimerState.Stopped;

        /// <summary>Set to abandon the pass that is running.</summary>
        public static bool CancelLoad { get; set; }

        /// <summary>The number of passes since the loader started.</summary>
        public static int CacheCounter { get; private set; }

        public static bool NoteUnread { get; private set; }
        public static int NoteUnreadCount { get; private set; }
        public static bool IncomingAlertsUnread { get; set; }
        public static int IncomingAlertsUnreadCount { get; set; }

        /// <summary>Raised during a full pass with the list being read and the percentage done.</summary>
        public static event EventHandler<EventArgs<string, int>> LoadingProgress;

        /// <summary>Raised after each pass.</summary>
        public static event EventHandler<DBCacheRefreshedEventArgs> DBCacheRefreshed;

        /// <summary>Starts the loader thread.</summary>
        public static void Start()
        {
            lock (wake)
            {
                if (State == ThreadTimerState.Started)
                    return;
                CancelLoad = false;
                CacheCounter = 0;
                State = ThreadTimerState.Started;
                thread = new Thread(Run) { IsBackground = true, Name = "BDBoard" };
                thread.Start();
                wake.Set();
            }
        }

        /// <summary>
        /// Stops the loader; with <paramref name="wait"/> until its pass has ended (at most 10
        /// seconds, so a pass waiting for the caller's thread can't hold it for ever).
        /// </summary>
        public static void Stop(bool wait)
        {
            Thread running;
            lock (wake)
            {
                if (State != ThreadTimerState.Started)
                    return;
                State = ThreadTimerState.Stopping;
                CancelLoad = true;
                running = thread;
                wake.Set();
            }
            if (wait && running != null && running != Thread.CurrentThread)
                running.Join(TimeSpan.FromSeconds(10));
        }

        /// <summary>Asks for a full pass now.</summary>
        internal static void RequestRefresh()
        {
            fullRefreshRequested = true;
            wake.Set();
        }

        /// <summary>Takes the unread notes (eb_GetContactNotesUnread) into NoteUnread and NoteUnreadCount.</summary>
        public static void Reload(DataSet notesUnread)
        {
            int count = 0;
            if (notesUnread != null && notesUnread.Tables.Count > 0)
                count = notesUnread.Tables[0].Rows.Count;
            NoteUnreadCount = count;
            NoteUnread = count > 0;
        }

        private static void Run()
        {
            try
            {
                while (State == ThreadTimerState.Started)
                {
                    wake.WaitOne(RefreshInterval);
                    if (State != ThreadTimerState.Started)
                        break;

                    DABoard board = DaBoard ?? DABoard.CurrentObject;
                    if (board == null || board.CurrentUser == null)
                        continue;

                    bool full = fullRefreshRequested;
                    fullRefreshRequested = false;
                    try
                    {
                        if (full)
                        {
                            OnLoadingProgress("Loading lists", 0);
                            board.RefreshCache();
                            OnLoadingProgress("Loading lists", 100);
                        }
                        else
                        {
                            DACurrentStatus.CurrentObject.Reload(board);
                        }
                        Reload(board.GetContactNotesUnRead());
                        CacheCounter++;
                        if (!CancelLoad)
                            OnDBCacheRefreshed(full);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("[BDBoard]: " + ex.Message);
                    }
                }
            }
            finally
            {
                lock (wake)
                {
                    State = ThreadTimerState.Stopped;
                    thread = null;
                }
            }
        }

        private static void OnLoadingProgress(string text, int percent)
        {
            EventHandler<EventArgs<string, int>> handler = LoadingProgress;
            if (handler != null)
                handler(null, new EventArgs<string, int>(text, percent));
        }

        internal static void OnDBCacheRefreshed()
        {
            OnDBCacheRefreshed(true);
        }

        private static void OnDBCacheRefreshed(bool full)
        {
            EventHandler<DBCacheRefreshedEventArgs> handler = DBCacheRefreshed;
            if (handler != null)
                handler(null, new DBCacheRefreshedEventArgs(full));
        }
    }
}
