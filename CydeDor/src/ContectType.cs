using System;
using System.Windows.Forms;
using System.ServiceModel;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using DevExpress.XtraScheduler;
using DevExpress.XtraBars;

namespace CydeDor
{
    /// <summary>
    /// Enumerates the contect type for a chat message
    /// </summary>
    public enum ContectType
    {
        /// <summary>None</summary>
        None,
        /// <summary>Text</summary>
        Text,
        /// <summary>Object serialized</summary>
        Binary
    }
}
