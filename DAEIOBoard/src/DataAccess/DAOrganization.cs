using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached organisations the user sees (eb_GetOrganizations).
    /// </summary>
    public class DAOrganization : DataAccessBase<BDOrganization>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAOrganization CurrentObject { get; } = new DAOrganization();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizations, "UserSys", daBoard.CurrentUser.UserSys);
        }
    }
}
