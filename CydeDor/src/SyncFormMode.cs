using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using System.ServiceModel;

namespace CydeDor
{
    /// <summary>
    /// Syncronization options
    /// </summary>
    [Flags()]
    public enum SyncFormMode : uint
    {
        /// <summary> None</summary> 
        None = 0x0,
        /// <summary> Calendar</summary> 
        Calendar = (1 << 0),
        /// <summary> Contacts</summary> 
        Contacts = (1 << 1),
        /// <summary> All</summary> 
        All = Calendar | Contacts
    }
}
