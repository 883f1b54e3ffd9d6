using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached options of the organisation'\''s list columns (eb_GetCustomColumnOptions).
    /// </summary>
    public class DACustomColumnOptions : DataAccessBase<BDCustomColumnOptions>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DACustomColumnOptions CurrentObject { get; } = new DACustomColumnOptions();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetCustomColumnOptions, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>
        /// The options of <paramref name="customColumnOptions"/> (of one column when
        /// <paramref name="customColumnSys"/> is given) that an organisation filter takes: all when
        /// the filter is null or unknown, or takes every option of the column.
        /// </summary>
        public static List<BDCustomColumnOptions> FilterList(int? organizationFilterSys, int? customColumnSys, IEnumerable<BDCustomColumnOptions> customColumnOptions)
        {
            List<BDCustomColumnOptions> options = (customColumnOptions ?? CurrentObject.List)
                .Where(x => !customColumnSys.HasValue || x.CustomColumnSys == customColumnSys.Value).ToList();
            if (!organizationFilterSys.HasValue)
                return options;
            List<BDOrganizationFilterCustomColumn> columns = DAOrganizationFilterCustomColumn.CurrentObject.List
                .Where(x => x.OrganizationFilterSys == organizationFilterSys.Value).ToList();
            List<BDOrganizationFilterDetail> details = DAOrganizationFilterDetail.CurrentObject.List;
            return options.Where(o =>
            {
                BDOrganizationFilterCustomColumn column = columns.FirstOrDefault(x => x.CustomColumnSys == o.CustomColumnSys);
                return column == null || column.AllCustomColumnOptions
                    || DAOrganizationFilterDetail.FilterDataSys(organizationFilterSys.Value, FilterDataTypes.CustomColumnOptions, o.CustomColumnSys, details)
                        .Contains(o.CustomColumnOptionSys);
            }).ToList();
        }
    }
}
