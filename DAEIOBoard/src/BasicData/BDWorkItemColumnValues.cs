using System.Data;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.BasicData
{
    /// <summary>
    /// The value of one custom column for one work item (a row of eb_SearchWorkItemColumnValues).
    /// </summary>
    public class BDWorkItemColumnValues
    {
        public int WorkItemColumnValueSys { get; set; }
        public int WorkItemSys { get; set; }
        public int CustomColumnSys { get; set; }
        public string ColumnValue { get; set; }

        /// <summary>
        /// The values in the first table of <paramref name="ds"/>; empty for no data.
        /// </summary>
        public static ArrayList<BDWorkItemColumnValues> Create(DataSet ds)
        {
            ArrayList<BDWorkItemColumnValues> list = new ArrayList<BDWorkItemColumnValues>();
            list.AddRange(DataAccessBase<BDWorkItemColumnValues>.StaticListFromDataSet(ds));
            return list;
        }
    }
}
