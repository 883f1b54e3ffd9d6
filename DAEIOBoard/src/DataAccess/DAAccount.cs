using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached customer accounts of the organisation (eb_GetAccounts).
    /// </summary>
    public class DAAccount : DataAccessBase<BDAccount>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAAccount CurrentObject { get; } = new DAAccount();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetAccounts, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>
        /// The accounts of the organisation.
        /// </summary>
        public static List<BDAccount> FilterList()
        {
            return FilterList(null);
        }

        /// <summary>
        /// The accounts (customers) the organisation filter lets through.
        /// </summary>
        public static List<BDAccount> FilterList(int? organizationFilterSys)
        {
            return OrganizationFilters.Apply(CurrentObject.List, organizationFilterSys, FilterDataTypes.Customers, f => f.AllCustomers);
        }
    }
}
