/*
 * A rectangle held as four integer edges, left, top, right and bottom, with no width or height
 * fields.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using System.ServiceModel;

namespace CydeDor
{
    /// <summary>
    /// Summary description for EBRECT.
    /// </summary>
    public struct EBRECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
