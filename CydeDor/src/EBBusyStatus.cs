using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using System.ServiceModel;
using DevExpress.XtraScheduler;

namespace CydeDor
{
    /// <summary>
    /// Summary description for EBBusyStatus.
    /// </summary>
    public enum EBBusyStatus
    {
        /// <summary>Status free</summary>
        Free = 0,
        /// <summary>Status tentative</summary>
        Tentative = 1,
        /// <summary>Status busy</summary>
        Busy = 2,
        /// <summary>Buty Status out of office</summary>
        OutOfOffice = 3,
    } // EBBusyStatus
}
