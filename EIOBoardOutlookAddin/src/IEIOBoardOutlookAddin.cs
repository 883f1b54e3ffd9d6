/*
 * Declares the dual COM interface, under a fixed GUID, through which COM clients call the add-in
 * for message display, per-appointment ribbon data, status queries and add-in readiness.
 */
using System.Data;
using System.Runtime.InteropServices;
using CydeDor;
using HelperLibrary;

namespace EIOBoard_Outlook_Addin
{
    [ComVisible(true)]
    [Guid("4F7E439E-27FC-43be-A856-6FA19A7261DD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEIOBoardOutlookAddin
    {
        void Show(System.Exception Ex, string Title, AdvMessageBoxIcon Icon);
        void Show(string Message, string Title, AdvMessageBoxIcon Icon);
        void SetEBRibbonData(string EntryID, int recState, System.DateTime start,
            bool IsSync, bool IsAutoReturn, int Status, int ReturnStatus);
        /// <summary>
        /// Takes the same first three arguments as SetEBRibbonData and returns the other four
        /// through out parameters instead of receiving them.
        /// </summary>
        void GetEBRibbonData(string EntryID, int recState, System.DateTime start,
            out bool IsSync, out bool IsAutoReturn, out int Status, out int ReturnStatus);
        void AppointmentSaved(string entryID);
        void GetStatus(out DataSet result);
        int AddinReady();
        bool IsLoggedIn();
        int GetInStatusSys();
        int GetOutStatusSys();
        bool EnableAppointmentRibbon();
        bool AllowAutoFutureStatusUpdate();
        int GetNextSyncDateDay();
    }
}
