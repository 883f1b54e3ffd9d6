using System;
using System.Collections;
using System.Data;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The board's data calls for the screens beyond the board itself. Each call runs its
    /// Global.DB* procedure through the data layer's executor with named parameters.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// Runs <paramref name="command"/> with the parameters given as name, value, name, value…
        /// and returns its result sets.
        /// </summary>
        private DataSet Run(string command, params object[] namesAndValues)
        {
            return this.ExecuteDataSet(command, namesAndValues);
        }

        /// <summary>
        /// Runs <paramref name="command"/> with the name/value items a screen built.
        /// </summary>
        private DataSet Run(string command, IList items)
        {
            ArrayList<Item> list = items as ArrayList<Item>;
            if (list == null)
            {
                list = new ArrayList<Item>();
                if (items != null)
                    foreach (Item item in items)
                        list.Add(item);
            }
            return this.ExecuteDataSet(command, list);
        }

        /// <summary>
        /// The value of the first column of the first row, or null when there is none.
        /// </summary>
        private static object FirstValue(DataSet ds)
        {
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Count > 0
                && ds.Tables[0].Rows[0][0] != DBNull.Value ? ds.Tables[0].Rows[0][0] : null;
        }
    }
}
