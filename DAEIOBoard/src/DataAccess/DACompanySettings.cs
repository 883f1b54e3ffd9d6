using System.Collections.Generic;
using System.Data;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached settings of the logged-in user's organisation (eb_GetOrganizationSettings).
    /// </summary>
    public class DACompanySettings : DataAccessBase<BDCompanySettings>
    {
        private static readonly BDCompanySettings defaults = new BDCompanySettings();

        public static DACompanySettings CurrentObject { get; } = new DACompanySettings();

        /// <summary>The organisation's settings; all off until they were read.</summary>
        public static BDCompanySettings Settings
        {
            get
            {
                List<BDCompanySettings> list = CurrentObject.List;
                return list.Count > 0 ? list[0] : defaults;
            }
        }

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationSettings, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
