/*
 * Orders pairs of a future-status record and its scheduler appointment by comparing only the
 * record held in Key, field by field, for sorting such pairs. The appointment half of each pair is
 * never read, so it has no effect on the order. Null pairs sort before any non-null pair.
 */
using CydeDor;
using System;
using System.Collections.Generic;

namespace CydeDor {
    public class FSAppointmentComparer : IComparer<HelperLibrary.MapItem<FutureStatusItem, DevExpress.XtraScheduler.Appointment>> {
        #region IComparer<MapItem<FutureStatusItem,Appointment>> Members

        public int Compare(HelperLibrary.MapItem<FutureStatusItem, DevExpress.XtraScheduler.Appointment> x, HelperLibrary.MapItem<FutureStatusItem, DevExpress.XtraScheduler.Appointment> y)
        {
            // Two nulls count as equal, and a null pair sorts before a non-null one, so Key is
            // only read once both pairs are known to be non-null.
            if (x == null) {
                if (y == null) {
                    return 0;
                }
                return -1;
            }

            if (y == null) {
                return 1;
            }

            // Fields are checked in a fixed priority and the first nonzero result wins, so later
            // fields only break ties; for example, equal FutureStatusSys with an earlier DateAdded
            // in x returns a negative value at the next check.
            int result = x.Key.FutureStatusSys.CompareTo(y.Key.FutureStatusSys);
            if (result != 0) {
                return result;
            }
            result = x.Key.DateAdded.CompareTo(y.Key.DateAdded);
            if (result != 0) {
                return result;
            }
            result = x.Key.DateUpdated.CompareTo(y.Key.DateUpdated);
            if (result != 0) {
                return result;
            }
            result = x.Key.StartDate.CompareTo(y.Key.StartDate);
            if (result != 0) {
                return result;
            }
            result = x.Key.DateReturning.CompareTo(y.Key.DateReturning);
            if (result != 0) {
                return result;
            }
            // string.Compare treats a null string as less than any other string, so a record with
            // no comment sorts before one that has a comment.
            result = string.Compare(x.Key.Comment, y.Key.Comment);
            if (result != 0) {
                return result;
            }
            result = string.Compare(x.Key.CreatorName, y.Key.CreatorName);
            if (result != 0) {
                return result;
            }
            result = x.Key.LocationSys.CompareTo(y.Key.LocationSys);
            if (result != 0) {
                return result;
            }
            result = x.Key.AccountSys.CompareTo(y.Key.AccountSys);
            if (result != 0) {
                return result;
            }
            result = x.Key.CompanyCalendar.CompareTo(y.Key.CompanyCalendar);
            if (result != 0) {
                return result;
            }
            result = x.Key.ReturnStatusSys.CompareTo(y.Key.ReturnStatusSys);
            if (result != 0) {
                return result;
            }
            result = x.Key.AutoReturnStatus.CompareTo(y.Key.AutoReturnStatus);
            if (result != 0) {
                return result;
            }
            // A zero here means the records match on every compared field, even if their
            // appointments differ.
            result = x.Key.StatusSys.CompareTo(y.Key.StatusSys);
            return result;
        }

        #endregion
    }
}
