/*
 * Tracks the Outlook items of one type in a folder by keeping a cache of their entry IDs and
 * raising events when items are added, changed or removed. Load fills the cache from a
 * date-restricted query on the folder. The add and change handlers each do their work on a new
 * background STA thread: the add handler puts the new entry ID in the cache, and the change
 * handler probes the changed item's entry ID. A removal runs RemoveDeletedItems, which re-resolves
 * every cached ID, drops those that are gone and reports them through ItemsRemoved. cacheLock
 * guards the cache, while syncRoot and isRemoving let only one removal thread run at a time.
 */
using System;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using HelperLibrary;
using CydeDor;
using Exception = System.Exception;

namespace EIOBoard_Outlook_Addin
{
    public partial class MonitorOutlookItems<TOutlookItem>
    {
        public event EventHandler<HelperLibrary.EventArgs<TOutlookItem>> ItemAdded;
        public event EventHandler<HelperLibrary.EventArgs<TOutlookItem>> ItemChanged;
        public event EventHandler<HelperLibrary.EventArgs<ArrayList<string>>> ItemsRemoved;

        OlDefaultFolders folder;
        Items olItems;
        MAPIFolder mapiFolder;

        #region EntryID Related

        /// <summary>
        /// Store ID passed with each cached entry ID to Session.GetItemFromID when items are
        /// re-resolved.
        /// </summary>
        string storeID;
        /// <summary>
        /// Entry IDs of the items last seen. Load fills it, Internal_ItemAdd grows it and
        /// RemoveDeletedItems shrinks it, each under cacheLock.
        /// </summary>
        ArrayList<string> cachedEntryID = new ArrayList<string>();

        string delEntryID;

        #endregion

        #region Control Members
        /// <summary>
        /// Specifies if one thread of RemoveDeletedItems functionality is currently running.
        /// </summary>
        bool isRemoving = false;
        /// <summary>
        /// Specifies if one thread was waiting while an initializaion thread is running for this itme.
        /// </summary>
        bool isWaiting2RemoveAgain = false;
        /// <summary>
        /// Specifies if the Initialize method was invoked and the items are populated in a thread.
        /// </summary>
        bool isInitialized = false;
        /// <summary>Returns the current status of <see cref="Load"/> method.</summary>
        public bool IsInitialized
        {
            get
            {
                return isInitialized;
            }

            protected set
            {
                isInitialized = value;
            }
        }

        /// <summary>Check Current count with cachedEntryID count</summary>
        public bool ItemsDeleted
        { get { return olItems != null && olItems.Count != cachedEntryID.Count; } }

        /// <summary>
        /// Serializes Items_ItemRemove, so that checking isRemoving and starting a removal thread
        /// happen as one step.
        /// </summary>
        object syncRoot = new object();
        /// <summary>Guards every read-modify access to <see cref="cachedEntryID"/>.</summary>
        object cacheLock = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an object of MonitorOutlookItems.
        /// </summary>
        /// <param name="folder">Specifies the default outlook folder from which Items should be retured.</param>
        public MonitorOutlookItems(OlDefaultFolders folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// The finalizer clears the cache and releases the folder and Items COM wrappers. Any
        /// exception is traced rather than rethrown, because an exception escaping a finalizer
        /// would end the process.
        /// </summary>
        ~MonitorOutlookItems()
        {
            try
            {
                cachedEntryID.Clear(); cachedEntryID = null;
                if (olItems != null && System.Runtime.InteropServices.Marshal.IsComObject(olItems))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(olItems);
                    olItems = null;
                }
                if (mapiFolder != null && System.Runtime.InteropServices.Marshal.IsComObject(mapiFolder))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(mapiFolder);
                    mapiFolder = null;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Unhandled Exception]:" + AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Rebuilds the cache from scratch. The cache is cleared first, so an exception during the
        /// query leaves it empty, and the error is only traced.
        /// </summary>
        protected void Load()
        {
            try
            {
                ArrayList<string> result = new ArrayList<string>();
                object obj = null; Items itemsEntry = null; lock (cacheLock) { cachedEntryID.Clear(); }
                try
                {                    
                    itemsEntry = mapiFolder.Items;
                    System.Collections.IEnumerator items;
                    // Only items dated from 18 months before today to 24 months after today are
                    // read. Items outside that window are not put in the cache by Load, although
                    // Internal_ItemAdd caches added items without a date check.
                    string query = CydeDor.Sync.SyncOutlook.FormQuery(DateTime.Today.AddMonths(-18), DateTime.Today.AddMonths(24));
                    System.Diagnostics.Trace.WriteLine(string.Format("[MonitorOutlookItems Query]: {0}", query));
                    items = itemsEntry.Restrict(query).GetEnumerator();
                    while (items.MoveNext())
                    {
                        // Enumeration stops early when the add-in is closing. The IDs collected up
                        // to that point are still merged into the cache below.
                        if (EIOBoardData.IsClosing) { break;}
                        try
                        {
                            obj = items.Current;
                            if ((obj != null) && (obj is TOutlookItem))
                            {
                                result.Add(CydeDor.Sync.SyncOutlook.GetEntryID((TOutlookItem)obj));
                            }
                        }
                        finally
                        {                            
                            // Every enumerated object is released right after its entry ID is
                            // read, including objects of other types that were skipped, so
                            // wrappers do not accumulate across a large folder.
                            if (obj != null && System.Runtime.InteropServices.Marshal.IsComObject(obj))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);                            
                                obj = null;
                            }
                        }
                    }
                }
                finally
                {
                    if (itemsEntry != null && System.Runtime.InteropServices.Marshal.IsComObject(itemsEntry))
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(itemsEntry);                                                
                        itemsEntry = null;
                    }
                }
                // The lock covers only the if statement below, so the trace line after it reads
                // Count outside the lock. An empty result leaves the cache as it was cleared
                // above. Otherwise each ID goes in through BinaryAdd, and RemoveDuplicate then
                // runs once over the whole list.
                lock (cacheLock)
                if (result.Count > 0)
                {
                    foreach (string entryID in result)
                    {
                        cachedEntryID.BinaryAdd(entryID);
                    }
                    cachedEntryID.RemoveDuplicate();
                }
                System.Diagnostics.Trace.WriteLine(string.
                    Format("[MonitorOutlookItems]: Number of items found= {0}", cachedEntryID.Count));
                // Runs pending finalizers and then forces a full collection, after the many item
                // wrappers released in the loop.
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Process item removing from outlook.
        /// </summary>
        private void Items_ItemRemove()
        {
            try
            {
                try
                {
                    // Holding syncRoot, this either starts the one removal thread or, if a removal
                    // thread is already running, sets isWaiting2RemoveAgain so that thread makes
                    // another pass instead of a second thread starting.
                    System.Threading.Monitor.Enter(syncRoot);
                    if (isRemoving)
                    {
                        isWaiting2RemoveAgain = true;
                        return;
                    }
                    Thread thr = new Thread(new ThreadStart(Internal_ItemRemove));
                    thr.Name = "MonitorOutlookItems.ItemRemove";
                    // A background thread does not keep the process alive. The apartment state has
                    // to be set before Start.
                    thr.IsBackground = true; thr.Priority = ThreadPriority.BelowNormal;
                    thr.SetApartmentState(System.Threading.ApartmentState.STA);
                    // The flag is set before Start, so a removal event that arrives right away
                    // already finds a thread marked as running.
                    isRemoving = true;
                    thr.Start();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }     
            }
            finally
            {
                // Runs on every path, including the early return above, and releases the lock
                // taken at the top.
                System.Threading.Monitor.Exit(syncRoot);
            }
        }

        private void Internal_ItemRemove()
        {
            try
            {
                // Each pass that finds isWaiting2RemoveAgain set clears it and loops once more,
                // and a pass with no request ends the loop. A null or empty result returns at once
                // and ends the thread, after the finally has cleared any pending request.
                bool repeat = true;
                do
                {
                    try
                    {
                        ArrayList<string> deletedEntryID = RemoveDeletedItems();                        
                        if (deletedEntryID == null || deletedEntryID.Count == 0) { return; }
                        // Subscribers run on this background thread and receive the removed IDs
                        // already sorted by RemoveDeletedItems.
                        if (ItemsRemoved != null) { ItemsRemoved(this, EventArgs<ArrayList<string>>.Create(deletedEntryID)); }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                    }
                    finally
                    {
                        // If one thread was waited for this functionality, so just run it once and if is required after that
                        // should serviced by another thread.
                        if (isWaiting2RemoveAgain) { isWaiting2RemoveAgain = false; }
                        // If none, then abandon the functionality
                        else { repeat = false; }
                    }
                }
                while (repeat);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            finally
            {
                // Cleared on every exit, so the next removal event starts a new thread.
                isRemoving = false;
            }
        }

        /// <summary>
        /// Process item changed from outlook.
        /// </summary>
        /// <param name="Item">Specifies outlook item.</param>
        private void Items_ItemChange(object Item)
        {
            // Each change event gets its own background STA thread, so several changes can be
            // processed at the same time and finish in any order.
            Thread thr = new Thread(new ParameterizedThreadStart(Internal_ItemChange));
            thr.Name = "MonitorOutlookItems.ItemChange";
            thr.IsBackground = true;
            thr.SetApartmentState(System.Threading.ApartmentState.STA);
            thr.Start(Item);
        }

        private void Internal_ItemChange(object Item)
        {
            try
            {
                if (Item is TOutlookItem)
                {
                    try
                    {
                        // The returned ID is not used. The call only has to succeed before
                        // ItemChanged is raised.
                        GetEntryID((TOutlookItem)Item);
                        if (ItemChanged != null) { ItemChanged(this, EventArgs<TOutlookItem>.Create((TOutlookItem)Item)); }
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        System.Diagnostics.Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                        // The problem will be raised while Item doesn't exist in Outlook database. In addition to that `GetEntryID` method will cause a
                        // `COMException`, therefore we call the removing procedure.
                        Items_ItemRemove();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            finally
            {
                // The item is fully released after the handlers return, so ItemChanged subscribers
                // must be finished with the object when their handler ends.
                if (Item != null)
                {
                    try
                    { if (System.Runtime.InteropServices.Marshal.IsComObject(Item)) System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Item); }
                    catch (Exception ex) {
                        System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex)); }
                    Item = null;
                }
            }
        }

        private void Internal_ItemAdd(object Item)
        {
            try
            {
                if (Item is TOutlookItem)
                {
                    try
                    {
                        TOutlookItem outlookItem = (TOutlookItem)Item;
                        string entryID = GetEntryID(outlookItem);
                        // The ID is cached before ItemAdded fires. If GetEntryID throws, neither
                        // happens and the error is only traced.
                        lock (cacheLock) { cachedEntryID.BinaryAdd(entryID); }
                        if (ItemAdded != null) { ItemAdded(this, EventArgs<TOutlookItem>.Create(outlookItem)); }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            finally
            {
                // As in Internal_ItemChange, the item wrapper is fully released after ItemAdded
                // returns, so subscribers must not keep it.
                if (Item != null)
                {
                    try { if (System.Runtime.InteropServices.Marshal.IsComObject(Item)) System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Item); }
                    catch (Exception ex) {
                        System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex)); }
                    Item = null;
                }
            }
        }

        /// <summary>
        /// Process item adding into outlook.
        /// </summary>
        /// <param name="Item">Specifies outlook item.</param>
        private void Items_ItemAdd(object Item)
        {
            try
            {
                // One thread is started per add event. Only failures to create or start that
                // thread are caught here.
                Thread thr = new Thread(new ParameterizedThreadStart(Internal_ItemAdd));
                thr.Name = "MonitorOutlookItems.ItemAdd";
                thr.IsBackground = true;
                thr.SetApartmentState(System.Threading.ApartmentState.STA);
                thr.Start(Item);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Iterate existing items to remove the non existing ones.
        /// </summary>
        public ArrayList<string> RemoveDeletedItems()
        {
            // Walks the cache backwards, so RemoveAt(i) only shifts entries already visited. An ID
            // is removed and returned when IsDeleted reports its item deleted or when resolving it
            // throws for any reason. Objects that are not TOutlookItem stay cached. Example: for a
            // cache of A, B, C where B's lookup throws, the result is B and the cache becomes A,
            // C. The result is sorted and is empty, never null, when nothing was removed.
            object objTmp;
            ArrayList<string> result = new ArrayList<string>();
            System.Diagnostics.Trace.WriteLine(string.Format("[Checking Deleted Items]: Cache count= {0}", cachedEntryID.Count));
            lock (cacheLock)
            for (int i = cachedEntryID.Count - 1; i >= 0; i--)
            {
                try
                {
                    objTmp = olItems.Session.GetItemFromID(cachedEntryID[i], storeID);
                    if (objTmp is TOutlookItem)
                    {
                        TOutlookItem objTmpTyped = ((TOutlookItem)objTmp);
                        if (IsDeleted(objTmpTyped))
                        {
                            result.Add(cachedEntryID[i]);
                            cachedEntryID.RemoveAt(i);
                        }
                        // The typed reference is the same wrapper as objTmp, so the final release
                        // below drops whatever reference count remains.
                        if (System.Runtime.InteropServices.Marshal.IsComObject(objTmpTyped)) System.Runtime.InteropServices.Marshal.ReleaseComObject(objTmpTyped);
                    }
                    if (System.Runtime.InteropServices.Marshal.IsComObject(objTmp)) System.Runtime.InteropServices.Marshal.FinalReleaseComObject(objTmp);
                    objTmp = null;
                }
                catch
                {
                    // The removal itself is guarded, so a failure here is traced and the loop goes
                    // on with the next index.
                    try
                    {
                        result.Add(cachedEntryID[i]);
                        cachedEntryID.RemoveAt(i);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                    }
                }
            }
            result.Sort();
            System.Diagnostics.Trace.WriteLine(string.Format("[Checking Deleted Items]: Result count= {0}", result.Count));
            return result;
        }

        #endregion
    }
}
