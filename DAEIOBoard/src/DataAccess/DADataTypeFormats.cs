using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached display formats of custom column values (eb_GetDataTypeFormats).
    /// </summary>
    public class DADataTypeFormats : DataAccessBase<BDDataTypeFormats>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DADataTypeFormats CurrentObject { get; } = new DADataTypeFormats();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetDataTypeFormats);
        }
    }
}
