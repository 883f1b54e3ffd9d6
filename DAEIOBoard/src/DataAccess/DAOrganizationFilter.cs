using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached organisation filters (eb_GetOrganizationFilters).
    /// </summary>
    public class DAOrganizationFilter : DataAccessBase<BDOrganizationFilter>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAOrganizationFilter CurrentObject { get; } = new DAOrganizationFilter();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationFilters, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
