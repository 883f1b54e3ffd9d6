using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using System.ServiceModel;

namespace CydeDor
{
    /// <summary>
    /// Summary description for EBSensitivity.
    /// </summary>
    public enum EBSensitivity
    {
        /// <summary>Normal</summary>
        Normal = 0,
        /// <summary>Personal</summary>
        Personal = 1,
        /// <summary>Private</summary>
        Private = 2,
        /// <summary>Confidential</summary>
        Confidential = 3
    } // EBSensitivity
}
