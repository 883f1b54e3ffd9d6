using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached custom columns of the organisation (eb_GetCustomColumns).
    /// </summary>
    public partial class DACustomColumns : DataAccessBase<BDCustomColumns>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DACustomColumns CurrentObject { get; } = new DACustomColumns();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetCustomColumns, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>
        /// The first column that shows <paramref name="mappedColumn"/>, or null.
        /// </summary>
        public BDCustomColumns FindByMappedColumn(CustomColumnMappedColumn mappedColumn)
        {
            return this.List.FirstOrDefault(x => x.MappedColumn == mappedColumn);
        }
    }
}
