using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using System.ServiceModel;

namespace CydeDor
{
    /// <summary>
    /// Writing mode of a chat participant
    /// </summary>
    public enum WritingMode
    {
        /// <summary>NotWriting</summary>
        NotWriting = 0x0000,
        /// <summary>Writing</summary>
        Writing = 0x0001,
    } // WritingMode
}
