using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached custom column values of the organisation'\''s people (eb_GetContactColumnValues).
    /// </summary>
    public class DAContactColumnValues : DataAccessBase<BDContactColumnValues>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DAContactColumnValues CurrentObject { get; } = new DAContactColumnValues();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetContactColumnValues, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>
        /// Reads the list again, from <paramref name="ds"/> when given.
        /// </summary>
        public void Reload(DABoard daBoard, DataSet ds)
        {
            if (ds != null)
                this.Fill(ds);
            else
                this.Reload(daBoard);
        }

        /// <summary>
        /// The values of one person: with <paramref name="statusColumns"/> those of the columns
        /// beneath the Status categories (kept with the person's current status), otherwise those
        /// of the other columns.
        /// </summary>
        public List<BDContactColumnValues> FindByContactSys(int contactSys, bool statusColumns)
        {
            HashSet<int> status = new HashSet<int>(DACustomColumns.GetColumnsRecursiveBeneathCategory(DAColumnCategories.CurrentObject.List,
                DACustomColumns.CurrentObject.List, ColumnCategorySystems.Status).Select(x => x.CustomColumnSys));
            return this.List.Where(x => x.ContactSys == contactSys && status.Contains(x.CustomColumnSys) == statusColumns).ToList();
        }
    }
}
