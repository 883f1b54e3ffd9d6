using System;
using System.Data;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached current statuses of the logged-in user's organisation (eb_GetUserStatuses). A
    /// reload also refreshes the contacts (DAUser) and the user's own status in DABoard.
    /// </summary>
    public class DACurrentStatus : DataAccessBase<UserInfo>
    {
        public static DACurrentStatus CurrentObject { get; } = new DACurrentStatus();

        /// <summary>Raised when a reload or a status change found the logged-in user's status changed.</summary>
        public static event EventHandler CurrentUserStatusChanged;

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetUserStatuses, "OrganizationSys", daBoard.CurrentUser.OrganizationSys,
                "UserContactSys", daBoard.CurrentUser.ContactSys);
        }

        public override void Reload(DABoard daBoard)
        {
            if (daBoard == null || daBoard.CurrentUser == null)
                return;
            DataSet ds = this.LoadDataSet(daBoard);
            DAUser.CurrentObject.Fill(ds);

            bool changed = false;
            UserInfo me = DAUser.CurrentObject.FindByContactSys(daBoard.CurrentUser.ContactSys);
            if (me != null)
            {
                daBoard.CurrentUser.GroupSysList = new System.Collections.Generic.List<int>(me.GroupSysList);
                changed = daBoard.UpdateCurrentStatus(me);
            }
            this.Fill(ds);
            if (changed)
                OnCurrentUserStatusChanged(daBoard);
        }

        internal static void OnCurrentUserStatusChanged(DABoard daBoard)
        {
            EventHandler handler = CurrentUserStatusChanged;
            if (handler != null)
                handler(daBoard, EventArgs.Empty);
        }
    }
}
