using System;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using HelperLibrary;
using Exception = System.Exception;

namespace EIOBoard_Outlook_Addin
{
    public partial class MonitorOutlookItems<TOutlookItem>
    {
        /// <summary>
        /// Opens the folder, keeps its Items (Outlook raises the events only while that object is
        /// held), subscribes ItemAdd, ItemChange and ItemRemove, and fills the cache on a
        /// background STA thread; IsInitialized is set once the cache is loaded.
        /// </summary>
        public void Initialize(Application application)
        {
            mapiFolder = application.GetNamespace("MAPI").GetDefaultFolder(folder);
            storeID = mapiFolder.StoreID;
            olItems = mapiFolder.Items;
            olItems.ItemAdd += Items_ItemAdd;
            olItems.ItemChange += Items_ItemChange;
            olItems.ItemRemove += Items_ItemRemove;

            Thread thr = new Thread(new ThreadStart(delegate
            {
                lock (syncRoot)
                {
                    Load();
                    IsInitialized = true;
                }
            }));
            thr.Name = "MonitorOutlookItems.Load";
            thr.IsBackground = true;
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
        }

        /// <summary>Stops watching the folder.</summary>
        public void Close()
        {
            if (olItems != null)
            {
                olItems.ItemAdd -= Items_ItemAdd;
                olItems.ItemChange -= Items_ItemChange;
                olItems.ItemRemove -= Items_ItemRemove;
            }
        }

        /// <summary>The item's entry id; a COMException when the item is gone from Outlook.</summary>
        protected string GetEntryID(TOutlookItem item)
        {
            return CydeDor.Sync.SyncOutlook.GetEntryID(item);
        }

        /// <summary>
        /// Whether the item, found by its entry id, is no longer in the watched folder (Outlook
        /// moves a deleted item to Deleted Items, where it can still be found).
        /// </summary>
        protected bool IsDeleted(TOutlookItem item)
        {
            object parent = null;
            if ((object)item is AppointmentItem)
                parent = ((AppointmentItem)(object)item).Parent;
            else if ((object)item is ContactItem)
                parent = ((ContactItem)(object)item).Parent;
            MAPIFolder parentFolder = parent as MAPIFolder;
            return parentFolder == null || parentFolder.EntryID != mapiFolder.EntryID;
        }
    }
}
