using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached resources of the organisation (eb_GetResourceList).
    /// </summary>
    public class DAResource : DataAccessBase<BDResource>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAResource CurrentObject { get; } = new DAResource();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetResourceList, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
