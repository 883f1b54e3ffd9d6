using System.Windows.Forms;
using GlobalTAPI;
using System.ServiceModel;
using Microsoft.VisualBasic;
using Microsoft.Office.Interop.Outlook;

namespace CydeDor
{
    /// <summary>
    /// Response type code
    /// </summary>
    public enum TAPIResponseType
    {
        /// <summary>
        /// None is 0. AddressStatusChanged through CallState take 1 to 4 in declaration order.
        /// </summary>
        None,
        /// <summary>Status changed </summary>
        AddressStatusChanged,
        /// <summary>New call</summary>
        NewCall,
        /// <summary>Call state changed</summary>
        CallStateChanged,
        /// <summary>Call state</summary>
        CallState
    }
}
