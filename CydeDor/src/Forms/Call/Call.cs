/*
 * Declares a transfer callback type that takes no arguments and returns nothing.
 */
using System.Windows.Forms;
using GlobalTAPI;
using System.ServiceModel;
using Microsoft.VisualBasic;
using Microsoft.Office.Interop.Outlook;
using HelperLibrary;

namespace CydeDor.Forms.Call
{
    public delegate void TransferDelegate();
}
