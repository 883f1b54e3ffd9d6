using System.Collections.Generic;
using System.Data;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached locations of the logged-in user's organisation (eb_GetOrganizationLocations).
    /// </summary>
    public class DALocation : DataAccessBase<BDLocation>
    {
        public static DALocation CurrentObject { get; } = new DALocation();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationLocations, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>All locations.</summary>
        public static List<BDLocation> FilterList()
        {
            return FilterList(null);
        }

        /// <summary>The locations the organisation filter lets through.</summary>
        public static List<BDLocation> FilterList(int? organizationFilterSys)
        {
            return OrganizationFilters.Apply(CurrentObject.List, organizationFilterSys, FilterDataTypes.Locations, f => f.AllLocations);
        }
    }
}
