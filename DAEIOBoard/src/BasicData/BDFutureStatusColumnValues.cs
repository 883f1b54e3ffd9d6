using System.Data;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.BasicData
{
    /// <summary>
    /// The value of one custom column for one future status (a row of eb_GetFutureStatusColumnValues / eb_SearchFutureStatusColumnValues).
    /// </summary>
    public class BDFutureStatusColumnValues
    {
        public int FutureStatusColumnValueSys { get; set; }
        public int FutureStatusSys { get; set; }
        public int CustomColumnSys { get; set; }
        public string ColumnValue { get; set; }

        /// <summary>
        /// The values in the first table of <paramref name="ds"/>; empty for no data.
        /// </summary>
        public static ArrayList<BDFutureStatusColumnValues> Create(DataSet ds)
        {
            ArrayList<BDFutureStatusColumnValues> list = new ArrayList<BDFutureStatusColumnValues>();
            list.AddRange(DataAccessBase<BDFutureStatusColumnValues>.StaticListFromDataSet(ds));
            return list;
        }
    }
}
