using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached work item statuses and their colours (eb_GetWorkItemStatusTypes).
    /// </summary>
    public class DAWorkItemStatus : DataAccessBase<BDWorkItemStatus>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAWorkItemStatus CurrentObject { get; } = new DAWorkItemStatus();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetWorkItemStatusTypes, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
