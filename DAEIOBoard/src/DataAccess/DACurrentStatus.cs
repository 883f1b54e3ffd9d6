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
            Items.LoginCheckItem user = daBoard == null ? null : daBoard.CurrentUser;
            if (user == null)
                return;
            DataSet ds = this.LoadDataSet(daBoard);
            DAUser.CurrentObject.Fill(ds);
            // Logout (at log-off, right after the log-off status is saved) may have cleared the
            // user meanwhile: the user's status and the statuses are then not filled again.
            if (daBoard.CurrentUser != user)
                return;

            bool changed = false;
            UserInfo me = DAUser.CurrentObject.FindByContactSys(user.ContactSys);
            if (me != null)
            {
                user.GroupSysList = new System.Collections.Generic.List<int>(me.GroupSysList);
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
