/*
 * Builds DevExpress scheduler appointments from a FutureStatusItem, one method for a status period
 * and one for an event. Each returns null for a null item. Otherwise it asks the storage for a new
 * Normal appointment, fills its times, subject and description from the item, and returns it
 * without adding it to the storage.
 */
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.XtraScheduler;

namespace CydeDor
{
    public static class FutureStatusItemEx
    {
        /// <summary>
        /// This method will create a new future status appointment and return it.
        /// isGlobal selects whether the global or the user description is used.
        /// If the future status is null, a null will be returned.
        /// </summary>  
        public static Appointment CreateFutureStatusAppointment(this FutureStatusItem fs, bool isGlobal, SchedulerStorage storage)
        {
            if (fs == null)
            {
                return null;
            }

            Appointment app = storage.CreateAppointment(AppointmentType.Normal);

            string status;
            string rest;
            string locationAbbr;
            app.Start = fs.StartDate;
            app.End = fs.DateReturning;
            // Only the parsed subject is used here; status and rest are ignored. The location
            // abbreviation is appended only when the company setting is on, so a parsed subject of
            // Out with abbreviation NYC becomes Out (NYC).
            app.Subject = BDStatus.ParseFormatedComment(fs.Comment, out status, out rest, out locationAbbr);
            if (DACompanySettings.Settings.ShowLocationWithStatus && !string.IsNullOrEmpty(locationAbbr))
            {
                app.Subject += string.Format(" ({0})", locationAbbr);
            }
            // An empty subject, from a blank comment or nothing parsed, is replaced with a single
            // space.
            if (string.IsNullOrEmpty(app.Subject))
            {
                app.Subject = " ";
            }
            app.Description = fs.GetFutureStatusAppointmentDescription(isGlobal);

            // Links the appointment to the resource whose id is the item's StatusSys.
            app.ResourceId = fs.StatusSys;

            return app;
        }

        public static Appointment CreateEventAppointment(this FutureStatusItem fs, SchedulerStorage storage)
        {
            if (fs == null)
            {
                return null;
            }

            Appointment app = storage.CreateAppointment(AppointmentType.Normal);

            // Events take StartDateTime and EndDateTime instead of StartDate and DateReturning,
            // and get no resource id.
            app.Start = fs.StartDateTime;
            app.End = fs.EndDateTime;
            app.Subject = fs.EventName;
            app.Description = fs.GetEventAppointmentDescription();

            return app;
        }
    }
}
