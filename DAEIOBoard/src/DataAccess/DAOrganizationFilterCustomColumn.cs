using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached list-column settings of the organisation filters (eb_GetOrganizationFilterCustomColumns).
    /// </summary>
    public class DAOrganizationFilterCustomColumn : DataAccessBase<BDOrganizationFilterCustomColumn>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAOrganizationFilterCustomColumn CurrentObject { get; } = new DAOrganizationFilterCustomColumn();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationFilterCustomColumns, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
