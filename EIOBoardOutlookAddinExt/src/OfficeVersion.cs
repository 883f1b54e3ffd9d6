using System;

namespace EIOBoard_Outlook_Addin_Ext
{
    /// <summary>The Office applications whose version can be asked.</summary>
    public enum EOfficeApp
    {
        msoApplicationOutlook
    }

    /// <summary>The version of the Office application the add-in runs in.</summary>
    public static class OfficeVersion
    {
        /// <summary>
        /// The major version ("12.0.6423.1000" gives 12: Outlook 2007). Throws when the add-in has
        /// not been started by Outlook.
        /// </summary>
        public static int GetApplicationVersionInt(EOfficeApp app)
        {
            switch (app)
            {
                case EOfficeApp.msoApplicationOutlook:
                    if (Globals.ThisAddIn == null || Globals.ThisAddIn.Application == null)
                        throw new InvalidOperationException("Outlook has not started the add-in.");
                    return Convert.ToInt32(Globals.ThisAddIn.Application.Version.Split('.')[0]);
                default:
                    throw new ArgumentOutOfRangeException("app");
            }
        }
    }
}
