using System.Collections;
using System.Data;
using CydeDor.DataAccess;
using GlobalLibrary;

namespace CydeDor
{
    /// <summary>
    /// Adding and changing people (users, contacts, patients).
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// Adds a person (no ContactSys) or changes one, with a login when a UserName is given
        /// (eb_InsertUpdateUser); returns ContactSys and UserSys. The board is read again.
        /// </summary>
        public DataSet InsertUpdateUser(IList parameters)
        {
            DataSet ds = this.ExecuteDataSet(Global.DBInsertUpdateUser, ToItems(parameters));
            if (this.CurrentUser != null)
                DACurrentStatus.CurrentObject.Reload(this);
            return ds;
        }

        /// <summary>
        /// An administrator adding or changing a person with all their details (eb_InsertUpdateUser).
        /// </summary>
        public DataSet AdminInsertUpdateUser(IList parameters)
        {
            return this.InsertUpdateUser(parameters);
        }
    }
}
