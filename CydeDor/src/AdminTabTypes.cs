/*
 * Names the tabs of an administration screen, from payroll types and export templates through
 * resources and customers to the marquee.
 */
using System.Windows.Forms;
using System.ServiceModel;
using Microsoft.Office.Interop.Outlook;
using GlobalTAPI;
using Microsoft.Identity.Client;
using DevExpress.XtraScheduler;
using DevExpress.XtraBars;
using ICSharpCode.SharpZipLib.Zip;

namespace CydeDor
{
    public enum AdminTabTypes
    {
        PayrollTypes,
        ExportTemplates,
        DefaultTab,
        Resources,
        MyCustomers,
        Marquee,
    }
}
