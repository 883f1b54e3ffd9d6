using System.Data;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.BasicData
{
    /// <summary>
    /// The value of one custom column for one contact (a row of eb_GetContactColumnValues / eb_SearchContactColumnValues).
    /// </summary>
    public class BDContactColumnValues
    {
        public int ContactColumnValueSys { get; set; }
        public int ContactSys { get; set; }
        public int CustomColumnSys { get; set; }
        public string ColumnValue { get; set; }

        /// <summary>
        /// The values in the first table of <paramref name="ds"/>; empty for no data.
        /// </summary>
        public static ArrayList<BDContactColumnValues> Create(DataSet ds)
        {
            ArrayList<BDContactColumnValues> list = new ArrayList<BDContactColumnValues>();
            list.AddRange(DataAccessBase<BDContactColumnValues>.StaticListFromDataSet(ds));
            return list;
        }
    }
}
