using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached detail rows of the organisation filters (eb_GetOrganizationFilterDetails).
    /// </summary>
    public class DAOrganizationFilterDetail : DataAccessBase<BDOrganizationFilterDetail>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAOrganizationFilterDetail CurrentObject { get; } = new DAOrganizationFilterDetail();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationFilterDetails, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>
        /// The keys of the items of one kind (of one column for column options) that the detail
        /// rows of a filter name.
        /// </summary>
        public static List<int> FilterDataSys(int organizationFilterSys, FilterDataTypes filterDataType, int? customColumnSys, List<BDOrganizationFilterDetail> details)
        {
            return (details ?? CurrentObject.List)
                .Where(x => x.OrganizationFilterSys == organizationFilterSys && x.FilterDataTypes == filterDataType
                    && (!customColumnSys.HasValue || x.CustomColumnSys == customColumnSys.Value))
                .Select(x => x.DataSys).ToList();
        }
    }
}
