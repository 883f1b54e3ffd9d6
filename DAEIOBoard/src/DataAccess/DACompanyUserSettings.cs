using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached organisation user settings (eb_GetOrganizationUserSettings); a change of its version counters makes the settings be read again.
    /// </summary>
    public class DACompanyUserSettings : DataAccessBase<BDCompanyUserSetting>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DACompanyUserSettings CurrentObject { get; } = new DACompanyUserSettings();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBProcGetOrganizationUserSettings, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
