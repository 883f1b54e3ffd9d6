using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached mobile carriers (eb_GetMobileCarriers).
    /// </summary>
    public class DAMobileCarrier : DataAccessBase<BDMobileCarrier>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAMobileCarrier CurrentObject { get; } = new DAMobileCarrier();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetMobileCarriers);
        }
    }
}
