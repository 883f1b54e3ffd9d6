using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached note options of the organisation (eb_GetOrganizationNotesOptions).
    /// </summary>
    public class DANoteOption : DataAccessBase<BDNoteOption>
    {
        /// <summary>
        /// The list of the logged-in user's organisation.
        /// </summary>
        public static DANoteOption CurrentObject { get; } = new DANoteOption();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetOrganizationNotesOptions, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
        }
    }
}
