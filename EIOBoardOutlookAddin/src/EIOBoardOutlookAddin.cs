using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;

namespace EIOBoard_Outlook_Addin
{
    /// <summary>
    /// The board as the Ext add-in's ribbon sees it (IEIOBoardOutlookAddin). The ribbon's choices
    /// are kept per appointment (EbRibbonData): by entry id, by entry id and start for an occurrence,
    /// and by start for an appointment not saved yet, whose choices move to its entry id when the
    /// calendar reports it added. A saved appointment is synchronized with the board at once (Event
    /// mode); one added without ribbon choices follows the user's automatic sync settings.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class EIOBoardOutlookAddin : IEIOBoardOutlookAddin
    {
        private readonly Dictionary<string, EbRibbonData> ribbonData = new Dictionary<string, EbRibbonData>();

        /// <summary>The key of an appointment's ribbon choices.</summary>
        private static string RibbonKey(string entryID, int recState, DateTime start)
        {
            if (string.IsNullOrEmpty(entryID))
                return "new|" + start.Ticks;
            if (recState == (int)OlRecurrenceState.olApptOccurrence || recState == (int)OlRecurrenceState.olApptException)
                return entryID + "|" + start.Ticks;
            return entryID;
        }

        #region IEIOBoardOutlookAddin

        public void Show(Exception Ex, string Title, AdvMessageBoxIcon Icon)
        {
            AdvMessageBoxExt.Show(Ex, Title, Icon);
        }

        public void Show(string Message, string Title, AdvMessageBoxIcon Icon)
        {
            AdvMessageBoxExt.Show(Message, Title, Icon);
        }

        public void SetEBRibbonData(string EntryID, int recState, DateTime start, bool IsSync, bool IsAutoReturn, int Status, int ReturnStatus)
        {
            lock (ribbonData)
            {
                string key = RibbonKey(EntryID, recState, start);
                EbRibbonData data;
                if (!ribbonData.TryGetValue(key, out data))
                    ribbonData.Add(key, data = new EbRibbonData());
                data.RecState = (OlRecurrenceState)recState;
                data.Start = start;
                data.IsSync = IsSync;
                data.IsAutoReturn = IsAutoReturn;
                data.Status = Status;
                data.ReturnStatus = ReturnStatus;
            }
        }

        /// <summary>
        /// The stored choices; for an appointment without any, no sync, the out status (0) and
        /// "the in status" (-1) as the return status.
        /// </summary>
        public void GetEBRibbonData(string EntryID, int recState, DateTime start, out bool IsSync, out bool IsAutoReturn, out int Status, out int ReturnStatus)
        {
            EbRibbonData data;
            lock (ribbonData)
            {
                ribbonData.TryGetValue(RibbonKey(EntryID, recState, start), out data);
            }
            IsSync = data != null && data.IsSync;
            IsAutoReturn = data != null && data.IsAutoReturn;
            Status = data != null ? data.Status : 0;
            ReturnStatus = data != null ? data.ReturnStatus : -1;
        }

        /// <summary>
        /// A saved appointment's choices go to the board. A new appointment has no entry id yet:
        /// the calendar's ItemAdd brings it (AppointmentAdded).
        /// </summary>
        public void AppointmentSaved(string entryID)
        {
            if (string.IsNullOrEmpty(entryID) || !EIOBoardData.IsLoggedIn())
                return;
            AppointmentItem item = FindAppointment(entryID);
            if (item == null)
                return;
            EbRibbonData data;
            lock (ribbonData)
            {
                ribbonData.TryGetValue(RibbonKey(entryID, (int)item.RecurrenceState, item.Start), out data);
            }
            if (data != null && data.IsChanged)
                Synchronize(item, SyncEngineMode.Event, data);
        }

        /// <summary>The statuses (Status, StatusSys, ColorCode as "RRGGBB"), for the drop-downs.</summary>
        public void GetStatus(out DataSet result)
        {
            DataTable table = new DataTable("Statuses");
            table.Columns.Add("Status", typeof(string));
            table.Columns.Add("StatusSys", typeof(int));
            table.Columns.Add("ColorCode", typeof(string));
            List<BDStatus> statuses = EIOBoardData.IsLoggedIn() ? DAStatus.FilterList() : null;
            if (statuses != null)
            {
                foreach (BDStatus status in statuses)
                {
                    Color c = status.ColorCode;
                    table.Rows.Add(status.Status, status.StatusSys, string.Format("{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B));
                }
            }
            result = new DataSet();
            result.Tables.Add(table);
        }

        /// <summary>1 once the board is logged in, 0 before.</summary>
        public int AddinReady()
        {
            return EIOBoardData.IsLoggedIn() ? 1 : 0;
        }

        public bool IsLoggedIn()
        {
            return EIOBoardData.IsLoggedIn();
        }

        public int GetInStatusSys()
        {
            return EIOBoardData.DABoard.InStatusSys;
        }

        public int GetOutStatusSys()
        {
            return EIOBoardData.DABoard.OutStatusSys;
        }

        public bool EnableAppointmentRibbon()
        {
            return EIOBoardData.DASettings.EnableAppointmentRibbon;
        }

        public bool AllowAutoFutureStatusUpdate()
        {
            return DACompanySettings.Settings.AllowAutoFutureStatusUpdate;
        }

        public int GetNextSyncDateDay()
        {
            return EIOBoardData.DASettings.NextSyncDateDay;
        }

        #endregion

        #region The calendar's events (MonitorOutlookItems)

        /// <summary>
        /// A new appointment: the choices made on its ribbon while it was new become its own and
        /// go to the board as an added event; without any, the automatic sync settings apply.
        /// </summary>
        public void AppointmentAdded(AppointmentItem item)
        {
            if (!EIOBoardData.IsLoggedIn())
                return;
            EbRibbonData data;
            lock (ribbonData)
            {
                string newKey = RibbonKey(null, (int)item.RecurrenceState, item.Start);
                if (ribbonData.TryGetValue(newKey, out data))
                {
                    ribbonData.Remove(newKey);
                    ribbonData[RibbonKey(item.EntryID, (int)item.RecurrenceState, item.Start)] = data;
                    data.IsEventAdd = true;
                    data.IsChanged = true;
                }
            }
            if (data != null)
                Synchronize(item, SyncEngineMode.Event, data);
            else if (EIOBoardData.DASettings.AutoSync)
                Synchronize(item, SyncEngineMode.AutomaticSync, null);
        }

        /// <summary>A changed appointment (moved, re-timed): its future status follows.</summary>
        public void AppointmentChanged(AppointmentItem item)
        {
            if (!EIOBoardData.IsLoggedIn())
                return;
            EbRibbonData data;
            lock (ribbonData)
            {
                ribbonData.TryGetValue(RibbonKey(item.EntryID, (int)item.RecurrenceState, item.Start), out data);
            }
            Synchronize(item, SyncEngineMode.Event, data);
        }

        /// <summary>Deleted appointments: their choices go, and a sync removes their future statuses.</summary>
        public void AppointmentsRemoved(ArrayList<string> entryIDs)
        {
            lock (ribbonData)
            {
                foreach (string entryID in entryIDs)
                    ribbonData.Remove(entryID);
            }
            if (EIOBoardData.IsLoggedIn())
            {
                SyncAppointments sync = new SyncAppointments(SyncEngineMode.Event, DateTime.Today.AddMonths(-18), DateTime.Today.AddMonths(24));
                sync.RunWorkerAsync(SyncEngineWorkerMode.LoadAndSync);
            }
        }

        #endregion

        /// <summary>Runs the board's sync for this one appointment, over its days.</summary>
        private static void Synchronize(AppointmentItem item, SyncEngineMode mode, EbRibbonData data)
        {
            try
            {
                SyncAppointments sync = new SyncAppointments(mode, item.Start.Date, item.End.Date.AddDays(1).AddSeconds(-1), item.EntryID);
                sync.RibbonData = data;
                // A single appointment is handed in (a series' occurrences are read from Outlook), so
                // that its stored future status is found on any day it was moved from.
                if (item.RecurrenceState == OlRecurrenceState.olApptNotRecurring)
                    sync.AppointmentList.Add(item.EntryID, new MapAppointmentItem(item));
                sync.RunWorkerAsync(SyncEngineWorkerMode.LoadAndSync);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        private static AppointmentItem FindAppointment(string entryID)
        {
            try
            {
                return EIOBoardData.Actions.OutlookApplication.Session.GetItemFromID(entryID, Type.Missing) as AppointmentItem;
            }
            catch (COMException)
            {
                return null;
            }
        }
    }
}
