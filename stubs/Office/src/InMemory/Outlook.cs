// Stands in for a running Outlook (the Outlook PIA's objects behind Application): a namespace with
// default folders of appointment and contact items kept in memory, whose Items raise ItemAdd,
// ItemChange and ItemRemove as Outlook does; explorers and inspectors (windows) with command bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Outlook;

namespace InMemoryOutlook
{
    /// <summary>Outlook 2007 (major version 12), as the VSTO 3.0 add-ins expect.</summary>
    public class OutlookApplication : Application
    {
        private readonly OutlookNameSpace session;
        private readonly OutlookExplorers explorers = new OutlookExplorers();
        private readonly OutlookInspectors inspectors;
        private readonly OutlookCOMAddIns comAddIns = new OutlookCOMAddIns();

        public OutlookApplication()
        {
            session = new OutlookNameSpace(this);
            inspectors = new OutlookInspectors();
            explorers.Add(new OutlookExplorer(session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar)));
        }

        public string Name { get { return "Outlook"; } }
        public string Version { get { return "12.0.6423.1000"; } }
        public NameSpace Session { get { return session; } }
        public Explorers Explorers { get { return explorers; } }
        public Inspectors Inspectors { get { return inspectors; } }
        public Microsoft.Office.Core.COMAddIns COMAddIns { get { return comAddIns; } }

        public NameSpace GetNamespace(string Type)
        {
            if (Type != "MAPI")
                throw new COMException("Unknown namespace " + Type);
            return session;
        }

        /// <summary>A new, unsaved item; Save puts it in its default folder.</summary>
        public object CreateItem(OlItemType ItemType)
        {
            switch (ItemType)
            {
                case OlItemType.olAppointmentItem:
                    return new OutlookAppointmentItem(session);
                case OlItemType.olContactItem:
                    return new OutlookContactItem(session);
                default:
                    // Only appointment and contact items can be made here; Outlook also creates
                    // mail, task, note and the other items named by OlItemType.
                    throw new COMException("The in-memory Outlook holds appointments and contacts only.");
            }
        }

        public Explorer ActiveExplorer()
        {
            return explorers.Count > 0 ? explorers.First : null;
        }

        public Inspector ActiveInspector()
        {
            return inspectors.Last;
        }
    }

    public class OutlookNameSpace : NameSpace
    {
        /// <summary>The one store's id.</summary>
        public const string DefaultStoreID = "0000000038A1BB1005E5101AA1BB08002B2A56C20000";
        /// <summary>MAPI_E_NOT_FOUND, what Outlook throws for an unknown entry id.</summary>
        private const int NotFound = unchecked((int)0x8004010F);

        private readonly Dictionary<OlDefaultFolders, OutlookFolder> folders = new Dictionary<OlDefaultFolders, OutlookFolder>();

        public OutlookNameSpace(OutlookApplication application)
        {
            Application = application;
            Add(OlDefaultFolders.olFolderCalendar, "Calendar", OlItemType.olAppointmentItem);
            Add(OlDefaultFolders.olFolderContacts, "Contacts", OlItemType.olContactItem);
            Add(OlDefaultFolders.olFolderDeletedItems, "Deleted Items", OlItemType.olMailItem);
        }

        private void Add(OlDefaultFolders kind, string name, OlItemType itemType)
        {
            folders.Add(kind, new OutlookFolder(this, name, itemType));
        }

        public OutlookApplication Application { get; private set; }
        public string Type { get { return "MAPI"; } }
        public Folders Folders { get { return new OutlookFolders(new List<MAPIFolder>(folders.Values)); } }
        /// <summary>
        /// This is always an empty account list, where Outlook lists the accounts of the profile.
        /// </summary>
        public Accounts Accounts { get { return new OutlookAccounts(); } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            OutlookFolder folder;
            if (!folders.TryGetValue(FolderType, out folder))
                throw new COMException("The in-memory Outlook has no folder " + FolderType);
            return folder;
        }

        /// <summary>The item with this entry id in any folder; COMException when there is none.</summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore)
        {
            // EntryIDStore is ignored and every default folder is searched, where Outlook looks
            // the item up in the store that id names.
            foreach (OutlookFolder folder in folders.Values)
            {
                object item = folder.ItemsOf.Find(EntryIDItem);
                if (item != null)
                    return item;
            }
            throw new COMException("The operation failed. An object could not be found.", NotFound);
        }

        public MAPIFolder PickFolder()
        {
            // No dialog is shown and the Calendar is always returned; Outlook lets the user pick a
            // folder and gives null when the dialog is cancelled.
            return GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
        }

        internal OutlookFolder DefaultFolderFor(OutlookItem item)
        {
            return (OutlookFolder)GetDefaultFolder(item is OutlookContactItem ? OlDefaultFolders.olFolderContacts : OlDefaultFolders.olFolderCalendar);
        }

        internal OutlookFolder DeletedItems
        {
            get { return folders[OlDefaultFolders.olFolderDeletedItems]; }
        }
    }

    public class OutlookFolder : MAPIFolder
    {
        private readonly OutlookItems items;

        public OutlookFolder(OutlookNameSpace session, string name, OlItemType itemType)
        {
            Name = name;
            DefaultItemType = itemType;
            EntryID = OutlookItem.NewEntryID();
            items = new OutlookItems(session, new List<object>());
        }

        public OlItemType DefaultItemType { get; private set; }
        public string EntryID { get; private set; }
        public string Name { get; set; }
        public string StoreID { get { return OutlookNameSpace.DefaultStoreID; } }
        /// <summary>
        /// This is always an empty collection of subfolders, unlike an Outlook folder.
        /// </summary>
        public Folders Folders { get { return new OutlookFolders(new List<MAPIFolder>()); } }
        public Items Items { get { return items; } }

        internal OutlookItems ItemsOf { get { return items; } }
    }

    /// <summary>
    /// A folder's items (raising ItemAdd, ItemChange and ItemRemove) or a Restrict result (a copy
    /// that raises nothing).
    /// </summary>
    public class OutlookItems : Items
    {
        private static readonly Regex Condition = new Regex(@"\[(\w+)\]\s*(<=|>=|<>|<|>|=)\s*'([^']*)'");

        private readonly List<object> list;

        internal OutlookItems(NameSpace session, List<object> list)
        {
            Session = session;
            this.list = list;
        }

        public event ItemsEvents_ItemAddEventHandler ItemAdd;
        public event ItemsEvents_ItemChangeEventHandler ItemChange;
        public event ItemsEvents_ItemRemoveEventHandler ItemRemove;

        public NameSpace Session { get; private set; }
        /// <summary>
        /// Restrict copies this value, but nothing here reads it, so recurring appointments are not
        /// expanded into their occurrences as Outlook does when it is true.
        /// </summary>
        public bool IncludeRecurrences { get; set; }
        public int Count { get { lock (list) { return list.Count; } } }

        public object this[object Index]
        {
            get { lock (list) { return list[Convert.ToInt32(Index) - 1]; } }
        }

        /// <summary>A new item of the folder's kind, not yet saved.</summary>
        public object Add(object Type = null)
        {
            OutlookNameSpace session = (OutlookNameSpace)Session;
            // Any Type other than olContactItem, including none, gives an appointment, even in the
            // Contacts folder; Outlook makes the folder's default kind of item when Type is
            // omitted.
            return Type is OlItemType && (OlItemType)Type == OlItemType.olContactItem
                ? (object)new OutlookContactItem(session) : new OutlookAppointmentItem(session);
        }

        /// <summary>
        /// The items matching every "[Property] op 'value'" of the filter (joined by AND); dates in
        /// the filter are read in the invariant culture.
        /// </summary>
        public Items Restrict(string Filter)
        {
            // Only bracketed conditions with a quoted value are read, and any text between them is
            // skipped, so every condition must hold; the OR, NOT and @SQL filters that Outlook
            // accepts are not supported.
            MatchCollection conditions = Condition.Matches(Filter ?? string.Empty);
            if (conditions.Count == 0)
                throw new COMException("Cannot parse condition: " + Filter);
            List<object> result = new List<object>();
            lock (list)
            {
                foreach (object item in list)
                {
                    bool all = true;
                    foreach (Match c in conditions)
                        all &= Matches(item, c.Groups[1].Value, c.Groups[2].Value, c.Groups[3].Value);
                    if (all)
                        result.Add(item);
                }
            }
            return new OutlookItems(Session, result) { IncludeRecurrences = IncludeRecurrences };
        }

        private static bool Matches(object item, string property, string op, string text)
        {
            PropertyInfo info = item.GetType().GetProperty(property);
            if (info == null)
                return false;
            object value = info.GetValue(item, null);
            int order;
            if (value is DateTime)
                order = ((DateTime)value).CompareTo(DateTime.Parse(text, CultureInfo.InvariantCulture));
            else
                order = string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), text, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "<": return order < 0;
                case ">": return order > 0;
                case "<=": return order <= 0;
                case ">=": return order >= 0;
                case "<>": return order != 0;
                default: return order == 0;
            }
        }

        /// <summary>Orders the items by one "[Property]".</summary>
        public void Sort(string Property, object Descending)
        {
            string name = Property.Trim('[', ']', ' ');
            bool descending = Descending is bool && (bool)Descending;
            lock (list)
            {
                list.Sort((a, b) =>
                {
                    object x = a.GetType().GetProperty(name).GetValue(a, null), y = b.GetType().GetProperty(name).GetValue(b, null);
                    int order = Comparer.Default.Compare(x, y);
                    return descending ? -order : order;
                });
            }
        }

        public IEnumerator GetEnumerator()
        {
            lock (list) { return list.ToArray().GetEnumerator(); }
        }

        internal object Find(string entryID)
        {
            lock (list) { return list.Find(i => ((OutlookItem)i).EntryID == entryID); }
        }

        internal void Added(OutlookItem item)
        {
            lock (list) { list.Add(item); }
            if (ItemAdd != null)
                ItemAdd(item);
        }

        internal void Changed(OutlookItem item)
        {
            if (ItemChange != null)
                ItemChange(item);
        }

        internal void Removed(OutlookItem item)
        {
            bool removed;
            lock (list) { removed = list.Remove(item); }
            if (removed && ItemRemove != null)
                ItemRemove();
        }
    }

    public class OutlookFolders : Folders
    {
        private readonly List<MAPIFolder> folders;

        internal OutlookFolders(List<MAPIFolder> folders)
        {
            this.folders = folders;
        }

        public int Count { get { return folders.Count; } }

        public MAPIFolder this[object Index]
        {
            get { return Index is string ? folders.Find(f => f.Name == (string)Index) : folders[Convert.ToInt32(Index) - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return folders.GetEnumerator();
        }
    }

    public class OutlookAccounts : Accounts
    {
        public int Count { get { return 0; } }

        public IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
    }

    public class OutlookExplorer : Explorer
    {
        private readonly Microsoft.Office.Core.CommandBars commandBars = new CommandBarsImpl();

        public OutlookExplorer(MAPIFolder folder)
        {
            CurrentFolder = folder;
        }

        public Microsoft.Office.Core.CommandBars CommandBars { get { return commandBars; } }
        public MAPIFolder CurrentFolder { get; private set; }
    }

    public class OutlookExplorers : Explorers
    {
        private readonly List<Explorer> explorers = new List<Explorer>();

        public int Count { get { return explorers.Count; } }

        internal Explorer First { get { return explorers[0]; } }

        internal void Add(Explorer explorer)
        {
            explorers.Add(explorer);
        }

        public IEnumerator GetEnumerator()
        {
            return explorers.GetEnumerator();
        }
    }

    /// <summary>The open item windows; opening one raises NewInspector.</summary>
    public class OutlookInspectors : Inspectors
    {
        private readonly List<Inspector> inspectors = new List<Inspector>();

        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        public int Count { get { lock (inspectors) { return inspectors.Count; } } }

        internal Inspector Last
        {
            get { lock (inspectors) { return inspectors.Count > 0 ? inspectors[inspectors.Count - 1] : null; } }
        }

        /// <summary>The item's window, opened if it is not open yet.</summary>
        public Inspector Add(object Item)
        {
            OutlookInspector inspector;
            lock (inspectors)
            {
                inspector = (OutlookInspector)inspectors.Find(i => i.CurrentItem == Item);
                if (inspector != null)
                    return inspector;
                inspector = new OutlookInspector(Item, this);
                inspectors.Add(inspector);
            }
            if (NewInspector != null)
                NewInspector(inspector);
            return inspector;
        }

        internal void Closed(Inspector inspector)
        {
            lock (inspectors) { inspectors.Remove(inspector); }
        }

        public IEnumerator GetEnumerator()
        {
            lock (inspectors) { return inspectors.ToArray().GetEnumerator(); }
        }
    }

    /// <summary>The window that shows one item; Close(olSave) saves it, then raises Close.</summary>
    public class OutlookInspector : Inspector
    {
        private readonly Microsoft.Office.Core.CommandBars commandBars = new CommandBarsImpl();
        private readonly OutlookInspectors owner;
        private InspectorEvents_10_CloseEventHandler close;

        internal OutlookInspector(object item, OutlookInspectors owner)
        {
            CurrentItem = item;
            this.owner = owner;
        }

        public Microsoft.Office.Core.CommandBars CommandBars { get { return commandBars; } }
        public object CurrentItem { get; private set; }

        event InspectorEvents_10_CloseEventHandler InspectorEvents_10_Event.Close
        {
            add { close += value; }
            remove { close -= value; }
        }

        /// <summary>
        /// The body is empty, so no window is shown and a modal call returns at once, where Outlook
        /// displays the inspector.
        /// </summary>
        public void Display(object Modal = null)
        {
        }

        public void Close(OlInspectorClose SaveMode)
        {
            // Only olSave saves; olPromptForSave closes without asking or saving, where Outlook
            // asks the user first.
            if (SaveMode == OlInspectorClose.olSave)
                ((OutlookItem)CurrentItem).Save();
            owner.Closed(this);
            if (close != null)
                close();
        }
    }

    /// <summary>The loaded add-ins; the add-in host registers each one as it loads it.</summary>
    public class OutlookCOMAddIns : Microsoft.Office.Core.COMAddIns
    {
        private readonly List<OutlookCOMAddIn> addIns = new List<OutlookCOMAddIn>();

        public int Count { get { lock (addIns) { return addIns.Count; } } }

        public Microsoft.Office.Core.COMAddIn Item(ref object Index)
        {
            object index = Index;
            lock (addIns)
            {
                OutlookCOMAddIn addIn = index is string ? addIns.Find(a => a.ProgId == (string)index) : addIns[Convert.ToInt32(index) - 1];
                if (addIn == null)
                    throw new COMException("No add-in " + index);
                return addIn;
            }
        }

        /// <summary>The add-in of this ProgId, made known the first time.</summary>
        public Microsoft.Office.Core.COMAddIn Register(string progId)
        {
            lock (addIns)
            {
                OutlookCOMAddIn addIn = addIns.Find(a => a.ProgId == progId);
                if (addIn == null)
                    addIns.Add(addIn = new OutlookCOMAddIn(progId));
                return addIn;
            }
        }

        public IEnumerator GetEnumerator()
        {
            lock (addIns) { return addIns.ToArray().GetEnumerator(); }
        }
    }

    public class OutlookCOMAddIn : Microsoft.Office.Core.COMAddIn
    {
        internal OutlookCOMAddIn(string progId)
        {
            ProgId = progId;
        }

        public string ProgId { get; private set; }
        public bool Connect { get; set; }
        public object Object { get; set; }
    }
}
