using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached calendars the user sees (eb_GetCalendarHeaders).
    /// </summary>
    public class DACalendarHeaders : DataAccessBase<BDCalendarHeaders>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DACalendarHeaders CurrentObject { get; } = new DACalendarHeaders();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetCalendarHeaders, "OrganizationSys", daBoard.CurrentUser.OrganizationSys, "ContactSys", daBoard.CurrentUser.ContactSys);
        }

        /// <summary>
        /// The organisation's global calendars, and the user's own when
        /// <paramref name="includeOwn"/>.
        /// </summary>
        public static List<BDCalendarHeaders> FilterList(bool includeOwn)
        {
            return CurrentObject.List.Where(x => x.IsGlobalCalendar || includeOwn).ToList();
        }
    }
}
