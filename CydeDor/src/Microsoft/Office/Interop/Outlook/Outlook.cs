using Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// An embedded COM interface. ComImport with TypeIdentifier lets the runtime treat it as the
    /// interop Attachments type that has this Guid, so the Guid must not change. DefaultMember
    /// marks Item as the default member, and IEnumerable allows foreach. C# callers may leave out
    /// the Optional arguments of Add, and the compiler then passes missing values.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("0006303C-0000-0000-C000-000000000046")]
    // [global::System.Runtime.InteropServices.TypeIdentifier] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    [global::System.Reflection.DefaultMember("Item")]
    public interface Attachments : global::System.Collections.IEnumerable
    {
        //
        // Summary:
        //     Creates a new Attachment object and adds it to the Attachments collection. Returns
        //     an Attachment object that represents the new attachment.
        //
        // Returns:
        //     An object representing the new attachment.
        [global::System.Runtime.InteropServices.DispId(101)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Attachment Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Source, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Position, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayName);
    }

    /// <summary>
    /// Type equivalence rests on the Guid. Each DispId must match the Outlook type library, because
    /// late-bound calls look up members by that id. BStr results are marshalled to string. Name is
    /// the only writable member here.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("00063006-0000-0000-C000-000000000046")]
    // [global::System.Runtime.InteropServices.TypeIdentifier] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    public interface MAPIFolder
    {
        //
        // Summary:
        //     Gets an OlItemType value specifying the type of Outlook item for which the Folder
        //     object is dedicated.
        //
        // Returns:
        //     An OlItemType constant that specifies the item type allowed within a given Folder.
        //     Read-only.
        [global::System.Runtime.InteropServices.DispId(12550)]
        OlItemType DefaultItemType { [global::System.Runtime.InteropServices.DispId(12550)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        //
        // Summary:
        //     Gets a unique identifier for the Folder object. Read-only.
        [global::System.Runtime.InteropServices.DispId(61470)]
        string EntryID { [global::System.Runtime.InteropServices.DispId(61470)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; }
        /// <summary>
        /// Uses the same DispId, 8451, as _NameSpace.Folders, and both return a Folders collection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8451)]
        Folders Folders { [global::System.Runtime.InteropServices.DispId(8451)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
        /// <summary>
        /// The collection that Restrict, Sort and IncludeRecurrences on _Items act on.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12544)]
        Items Items { [global::System.Runtime.InteropServices.DispId(12544)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
        //
        // Summary:
        //     Gets or sets a display name for Folder object. Read/Write.
        [global::System.Runtime.InteropServices.DispId(12289)]
        string Name { [global::System.Runtime.InteropServices.DispId(12289)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;[global::System.Runtime.InteropServices.DispId(12289)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; }
        //
        // Summary:
        //     Gets a unique identifier for the Store object that represents the message store
        //     in which the Folder object exists. Read-only.
        [global::System.Runtime.InteropServices.DispId(12552)]
        string StoreID { [global::System.Runtime.InteropServices.DispId(12552)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; }
    }

    /// <summary>
    /// The scope Guid and the full name in TypeIdentifier make the runtime treat this as the
    /// interop OlBusyStatus, so neither may change. EBBusyStatus mirrors 0 to 3 but has no member
    /// for olWorkingElsewhere (4), so casting 4 gives an undefined value.
    /// </summary>
    // [global::System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlBusyStatus")] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    public enum OlBusyStatus
    {
        /// <summary>Free.</summary>
        olFree = 0,
        /// <summary>Tentative.</summary>
        olTentative = 1,
        /// <summary>Busy.</summary>
        olBusy = 2,
        /// <summary>Out of office.</summary>
        olOutOfOffice = 3,
        /// <summary>Working elsewhere.</summary>
        olWorkingElsewhere = 4
    }

    /// <summary>
    /// Values skip 8 to 10, with olMobileItemSMS as 11 and olMobileItemMMS as 12, so a range check
    /// from 0 to 12 also admits undefined values. DefaultItemType returns this type.
    /// </summary>
    // [global::System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    public enum OlItemType
    {
        /// <summary>Mail item.</summary>
        olMailItem = 0,
        /// <summary>Appointment item.</summary>
        olAppointmentItem = 1,
        /// <summary>Contact item.</summary>
        olContactItem = 2,
        /// <summary>Task item.</summary>
        olTaskItem = 3,
        /// <summary>Journal item.</summary>
        olJournalItem = 4,
        /// <summary>Note item.</summary>
        olNoteItem = 5,
        /// <summary>Post item.</summary>
        olPostItem = 6,
        /// <summary>Distribution list item.</summary>
        olDistributionListItem = 7,
        /// <summary>SMS item.</summary>
        olMobileItemSMS = 11,
        /// <summary>MMS item.</summary>
        olMobileItemMMS = 12
    }

    /// <summary>
    /// Equivalence is keyed on scope and name, as with the other enums. The numbers must stay as
    /// the type library defines them.
    /// </summary>
    // [global::System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlRecurrenceState")] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    public enum OlRecurrenceState
    {
        /// <summary>Item is not recurring.</summary>
        olApptNotRecurring = 0,
        /// <summary>Item is the master item for a recurring series.</summary>
        olApptMaster = 1,
        /// <summary>Item is an occurrence of a recurring series.</summary>
        olApptOccurrence = 2,
        /// <summary>Item is an exception to a recurring series.</summary>
        olApptException = 3
    }

    /// <summary>
    /// Same numbers as EBSensitivity, 0 Normal to 3 Confidential, so a cast between the two maps
    /// member to member.
    /// </summary>
    // [global::System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlSensitivity")] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    public enum OlSensitivity
    {
        /// <summary>Normal.</summary>
        olNormal = 0,
        /// <summary>Personal.</summary>
        olPersonal = 1,
        /// <summary>Private.</summary>
        olPrivate = 2,
        /// <summary>Confidential.</summary>
        olConfidential = 3
    }
  
    /// <summary>
    /// Restrict returns a new collection and leaves this one unchanged. In Outlook,
    /// IncludeRecurrences takes effect only when the collection is sorted by [Start] ascending, so
    /// Sort and IncludeRecurrences come before Restrict if occurrences are wanted.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("00063041-0000-0000-C000-000000000046")]
    // [global::System.Runtime.InteropServices.TypeIdentifier] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    [global::System.Reflection.DefaultMember("Item")]
    public interface _Items : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns the NameSpace that owns this collection, which gives access to the other root
        /// folders from here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61451)]
        NameSpace Session { [global::System.Runtime.InteropServices.DispId(61451)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
        //
        // Summary:
        //     Set or retrieve a value that indicates whether to include recurrences in the
        //     returned set.
        [global::System.Runtime.InteropServices.DispId(206)]
        bool IncludeRecurrences { [global::System.Runtime.InteropServices.DispId(206)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;[global::System.Runtime.InteropServices.DispId(206)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }
        //
        // Summary:
        //     Returns a new collection that includes a subset of the original Items collection.
        //
        // Parameters:
        //   Filter:
        //     A string made up of field/value pairs.
        //
        // Returns:
        //     An Items object.
        [global::System.Runtime.InteropServices.DispId(100)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Items Restrict([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Filter);
        //
        // Summary:
        //     Sorts the items collection based on a property or field of interest to you.
        //
        // Parameters:
        //   Property:
        //     The field by which to sort the collection of items.
        //
        //   Descending:
        //     Indicates whether the collection should be in descending order. False (default)
        //     will sort the items in ascending order. True sorts the items in descending order.
        [global::System.Runtime.InteropServices.DispId(97)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Sort([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Property, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Descending);
    }

    /// <summary>
    /// Entry point to the store hierarchy. GetItemFromID returns a late-bound object that the
    /// caller casts to the expected item interface. Its optional EntryIDStore can be a folder's
    /// StoreID. PickFolder returns null when no folder is chosen.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("00063002-0000-0000-C000-000000000046")]
    // [global::System.Runtime.InteropServices.TypeIdentifier] (built once in stubs/Office: an embedded-interop mark would hide the type from the assemblies that use it)
    public interface _NameSpace
    {
        //
        // Summary:
        //     Collection of all the first-level folders. Read-only.
        //
        // Returns:
        //     Folders collection.
        [global::System.Runtime.InteropServices.DispId(8451)]
        Folders Folders { [global::System.Runtime.InteropServices.DispId(8451)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
        //
        // Summary:
        //     Returns the default folder of the specified type.
        //
        // Parameters:
        //   FolderType:
        //     Folder type.
        //
        // Returns:
        //     Returns a MAPIFolder object representing folder of the specified type.
        [global::System.Runtime.InteropServices.DispId(8459)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MAPIFolder GetDefaultFolder([global::System.Runtime.InteropServices.In] OlDefaultFolders FolderType);
        //
        // Summary:
        //     Returns an Object corresponding to the item with the specified entry ID.
        //
        // Parameters:
        //   EntryIDItem:
        //     The entry id for a specific item.
        //
        // Returns:
        //     An Object corresponding to the item with the specified entry ID.
        [global::System.Runtime.InteropServices.DispId(8457)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetItemFromID([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string EntryIDItem, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object EntryIDStore);
        //
        // Summary:
        //     Opens the Select Folder dialog box allowing the user to select a folder.
        //
        // Returns:
        //     Returns a MAPIFolder or Nothing.
        [global::System.Runtime.InteropServices.DispId(8462)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MAPIFolder PickFolder();
        //
        // Summary:
        //     Returns a collection of Account objects in the current profile.
        //
        // Returns:
        //     Accounts collection.
        [global::System.Runtime.InteropServices.DispId(64208)]
        Accounts Accounts { [global::System.Runtime.InteropServices.DispId(64208)][global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
    }
}
