/*
 * Loads the status types through the board's ExecuteDataSet with the status type query.
 * CurrentObject is the one instance that every caller shares.
 */
using System.Data;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached status types (eb_GetAvailableStatusTypes).
    /// </summary>
    public class DAStatusType : DataAccessBase<BDStatusType>
    {
        public static DAStatusType CurrentObject { get; } = new DAStatusType();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetStatusTypes);
        }
    }
}
