using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached paging systems of the organisation (eb_GetPagers).
    /// </summary>
    public class DAPagers : DataAccessBase<BDPager>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAPagers CurrentObject { get; } = new DAPagers();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetPagers, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
