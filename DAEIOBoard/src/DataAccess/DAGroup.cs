using System.Collections.Generic;
using System.Data;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached groups of the logged-in user's organisation (eb_GetOrganizationGroups).
    /// </summary>
    public class DAGroup : DataAccessBase<BDGroup>
    {
        public static DAGroup CurrentObject { get; } = new DAGroup();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationGroups, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }

        /// <summary>The groups the organisation filter lets through.</summary>
        public static List<BDGroup> FilterList(int? organizationFilterSys)
        {
            return OrganizationFilters.Apply(CurrentObject.List, organizationFilterSys, FilterDataTypes.Groups, f => f.AllGroups);
        }
    }
}
