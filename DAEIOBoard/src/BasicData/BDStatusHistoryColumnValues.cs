using System.Data;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.BasicData
{
    /// <summary>
    /// The value of one custom column for one status history entry (a row of eb_GetStatusHistoryColumnValues / eb_SearchStatusHistoryColumnValues).
    /// </summary>
    public class BDStatusHistoryColumnValues
    {
        public int StatusHistoryColumnValueSys { get; set; }
        public int StatusHistorySys { get; set; }
        public int CustomColumnSys { get; set; }
        public string ColumnValue { get; set; }

        /// <summary>
        /// The values in the first table of <paramref name="ds"/>; empty for no data.
        /// </summary>
        public static ArrayList<BDStatusHistoryColumnValues> Create(DataSet ds)
        {
            ArrayList<BDStatusHistoryColumnValues> list = new ArrayList<BDStatusHistoryColumnValues>();
            list.AddRange(DataAccessBase<BDStatusHistoryColumnValues>.StaticListFromDataSet(ds));
            return list;
        }
    }
}
