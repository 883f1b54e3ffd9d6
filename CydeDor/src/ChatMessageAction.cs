using System.Windows.Forms;
using System.ServiceModel;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using DevExpress.XtraScheduler;
using DevExpress.XtraBars;

namespace CydeDor
{
    /// <summary>
    /// Defines actions for a chat message
    /// </summary>
    public enum ChatMessageAction
    {
        /// <summary>None</summary>
        None,
        /// <summary>Accepted</summary>
        Accepted,
        /// <summary>Refused</summary>
        Refused,
        /// <summary>Delivered</summary>
        Delivered,
        /// <summary>Writing</summary> 
        Writing,
        /// <summary>Not Writing</summary> 
        NotWriting,
        /// <summary>Broadcasting</summary>
        Broadcasting,
        /// <summary>Recipient Offline</summary>
        RecipientOffline,
        /// <summary>Nudge</summary>
        Nudge
    }
}
