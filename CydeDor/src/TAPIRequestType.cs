using System.Windows.Forms;
using GlobalTAPI;
using System.ServiceModel;
using Microsoft.VisualBasic;
using Microsoft.Office.Interop.Outlook;

namespace CydeDor
{
    /// <summary>
    /// Request type code
    /// </summary>
    public enum TAPIRequestType
    {
        /// <summary>
        /// None is 0. Dial through CallStatus take 1 to 8 in declaration order, so reordering
        /// members changes the codes.
        /// </summary>
        None, 
        /// <summary>Dial </summary>
        Dial,
        /// <summary> Transfer</summary>
        Transfer,
        /// <summary> Drop</summary>
        Drop,
        /// <summary> Hold</summary>
        Hold,
        /// <summary> Unhold</summary>
        Unhold,
        /// <summary> Accept</summary>
        Accept,
        /// <summary> Answer</summary>
        Answer,
        /// <summary> CallStatus</summary>
        CallStatus,
    }
}
