using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached custom column categories of the organisation (eb_GetColumnCategories).
    /// </summary>
    public class DAColumnCategories : DataAccessBase<BDColumnCategories>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAColumnCategories CurrentObject { get; } = new DAColumnCategories();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetColumnCategories, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
