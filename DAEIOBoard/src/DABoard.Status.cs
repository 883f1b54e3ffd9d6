using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The logged-in user's status and the cached lists the board reads.
    /// </summary>
    public partial class DABoard
    {
        private readonly object statusLock = new object();

        #region Current status

        /// <summary>The user's current status; null when unknown.</summary>
        public int? StatusSys { get; private set; }

        /// <summary>The current status's name.</summary>
        public string Status { get; private set; }

        /// <summary>The current status's type (see StatusType).</summary>
        public int? StatusTypeSys { get; private set; }

        /// <summary>The current status's comment.</summary>
        public string Comment { get; private set; }

        /// <summary>When the user said to be back.</summary>
        public DateTime? DateReturning { get; private set; }

        /// <summary>Whether the current status counts the time spent in it.</summary>
        public bool? UseCounter { get; private set; }

        /// <summary>The status before the current one.</summary>
        public int? PrevStatusSys { get; private set; }
        public string PrevStatus { get; private set; }
        public DateTime? PreviousDateReturning { get; private set; }
        public bool? PreviousUseCounter { get; private set; }

        /// <summary>The status, comment and return time telephony sets once a call ends.</summary>
        public int? NextStatusSysForTAPI { get; set; }
        public string NextCommentForTAPI { get; set; }
        public DateTime? NextDateReturningForTAPI { get; set; }

        /// <summary>
        /// Whether the server itself sets the user's status on call events, so that the board
        /// leaves the server's call events alone; no server of this copy does.
        /// </summary>
        public bool UpdateTAPIFromServer { get; private set; }

        /// <summary>Whether the user may change status now: logged in, with a session.</summary>
        public bool IsChangingStatusAllowed
        {
            get { return this.CurrentUser != null && this.SessionSys.HasValue; }
        }

        /// <summary>The organisation's first status of type In (0 when there is none).</summary>
        public int InStatusSys
        {
            get { return FirstStatusOfType(GlobalLibrary.StatusTypes.In); }
        }

        /// <summary>The organisation's first status of type Out (0 when there is none).</summary>
        public int OutStatusSys
        {
            get { return FirstStatusOfType(GlobalLibrary.StatusTypes.Out); }
        }

        /// <summary>The organisation's first status of type Unavailable (0 when there is none).</summary>
        public int UnavailableStatusSys
        {
            get { return FirstStatusOfType(GlobalLibrary.StatusTypes.Unavailable); }
        }

        private static int FirstStatusOfType(GlobalLibrary.StatusTypes type)
        {
            BDStatus status = DAStatus.CurrentObject.List.FirstOrDefault(s => s.StatusTypeSys == (int)type);
            return status != null ? status.StatusSys : 0;
        }

        /// <summary>
        /// Takes the logged-in user's row of the board as the current status; the one before
        /// becomes the previous status. Returns whether the status changed.
        /// </summary>
        internal bool UpdateCurrentStatus(UserInfo row)
        {
            lock (statusLock)
            {
                if (row == null || row.StatusSys == 0)
                    return false;
                bool changed = this.StatusSys != row.StatusSys || this.Comment != row.Comment || this.DateReturning != row.DateReturning;
                if (!changed)
                    return false;

                if (this.StatusSys.HasValue && this.StatusSys != row.StatusSys)
                {
                    this.PrevStatusSys = this.StatusSys;
                    this.PrevStatus = this.Status;
                    this.PreviousDateReturning = this.DateReturning;
                    this.PreviousUseCounter = this.UseCounter;
                }
                BDStatus status = DAStatus.CurrentObject.ItemBySys(row.StatusSys);
                this.StatusSys = row.StatusSys;
                this.Status = status != null ? status.Status : row.Status;
                this.StatusTypeSys = status != null ? status.StatusTypeSys : row.StatusTypeSys;
                this.UseCounter = status != null ? status.Counter : (bool?)null;
                this.Comment = row.Comment;
                this.DateReturning = row.DateReturning;
                return true;
            }
        }

        /// <summary>
        /// Sets a contact's status (eb_SetStatus: ContactSys, StatusSys, ReturningDate,
        /// ReturningTime, Comment, UserSys, SessionSys, LocationSys…); with
        /// <paramref name="reloadCurrentStatuses"/> the board's statuses are read again.
        /// </summary>
        public void SetStatus(ArrayList<Item> parameters, bool reloadCurrentStatuses)
        {
            if (!this.IsChangingStatusAllowed)
                throw new PException("The status can't be changed while logged out.");

            DataSet ds = this.ExecuteDataSet(Global.DBSetStatus, parameters);
            // A log-off saves its status on another thread and logs out at once: when Logout has
            // cleared the user meanwhile, the status is stored and there is nothing to read again.
            Items.LoginCheckItem user = this.CurrentUser;
            if (user == null)
                return;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 &&
                Convert.ToInt32(ds.Tables[0].Rows[0]["ContactSys"]) == user.ContactSys)
            {
                UserInfo row = new UserInfo(ds.Tables[0].Rows[0]);
                if (this.UpdateCurrentStatus(row))
                    DACurrentStatus.OnCurrentUserStatusChanged(this);
            }
            if (reloadCurrentStatuses)
                DACurrentStatus.CurrentObject.Reload(this);
        }

        /// <summary>Sets a contact's status and reads the board's statuses again.</summary>
        public void SetStatus(ArrayList<Item> parameters)
        {
            this.SetStatus(parameters, true);
        }

        /// <summary>Tells whether the contact is on the telephone (eb_UpdatePhoneStatus).</summary>
        public void UpdatePhoneStatus(int contactSys, bool phoneStatus)
        {
            this.ExecuteDataSet(Global.DBUpdatePhoneStatus, "ContactSys", contactSys, "PhoneStatus", phoneStatus);
            if (this.CurrentUser != null && this.CurrentUser.ContactSys == contactSys)
                this.CurrentUser.PhoneStatus = phoneStatus;
        }

        /// <summary>Sets the status comment telephony shows during a call (eb_SetCommentForTAPI: ContactSys, Comment).</summary>
        public void SetUserCommentForTAPI(System.Collections.IList parameters)
        {
            this.ExecuteDataSet(Global.DBProcSetCommentForTAPI, ToItems(parameters));
        }

        #endregion

        #region Board

        /// <summary>The organisation's people (eb_GetContactList: OrganizationSys, Guest, UserTypeSys, ContactSys).</summary>
        public DataSet GetContactList(System.Collections.IList parameters)
        {
            return this.ExecuteDataSet(Global.DBGetContactList, ToItems(parameters));
        }

        /// <summary>One contact as the board shows it (eb_GetContactInformation: ContactSys, or -1 and UserSys).</summary>
        public DataSet GetContactInformation(System.Collections.IList parameters)
        {
            return this.ExecuteDataSet(Global.DBGetContactInformation, ToItems(parameters));
        }

        /// <summary>Sets the receptionist's comment of a contact (eb_InsertUpdateStaticComment) and reads the board again.</summary>
        public void InsertUpdateStaticComment(System.Collections.IList parameters)
        {
            this.ExecuteDataSet(Global.DBInsertUpdateStaticComment, ToItems(parameters));
            if (this.CurrentUser != null)
                DACurrentStatus.CurrentObject.Reload(this);
        }

        private static ArrayList<Item> ToItems(System.Collections.IList parameters)
        {
            ArrayList<Item> items = parameters as ArrayList<Item>;
            if (items != null)
                return items;
            items = new ArrayList<Item>();
            if (parameters != null)
                foreach (Item item in parameters)
                    items.Add(item);
            return items;
        }

        /// <summary>Name/value items from name, value, name, value…</summary>
        public static ArrayList<Item> GetParameters(params object[] namesAndValues)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                items.Add(new Item(namesAndValues[i], namesAndValues[i + 1]));
            return items;
        }

        /// <summary>The organisation's public id for the web API.</summary>
        public string GetAPIPublicID()
        {
            DataSet ds = this.CurrentUser != null ? this.CurrentUser.DataSet : null;
            return ds != null && ds.Tables[0].Columns.Contains("APIPublicID") ? Convert.ToString(ds.Tables[0].Rows[0]["APIPublicID"]) : null;
        }

        /// <summary>Marks the contact as the user's friend on the board, in the background.</summary>
        public void MyFriendsAddAsync(int friendContactSys)
        {
            this.RunInBackground(Global.DBMyFriendsAdd, friendContactSys);
        }

        /// <summary>Takes the contact off the user's friends, in the background.</summary>
        public void MyFriendsRemoveAsync(int friendContactSys)
        {
            this.RunInBackground(Global.DBMyFriendsRemove, friendContactSys);
        }

        private void RunInBackground(string command, int friendContactSys)
        {
            int contactSys = this.CurrentUser.ContactSys;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    this.ExecuteDataSet(command, "ContactSys", contactSys, "FriendContactSys", friendContactSys);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("[MyFriends]: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// The contacts and their statuses (eb_GetUserStatuses) for the named parameters
        /// (OrganizationSys defaults to the user's).
        /// </summary>
        public DataSet GetUserStatuses(ArrayList<Item> parameters)
        {
            ArrayList<Item> items = new ArrayList<Item>(parameters);
            if (!items.Any(i => string.Equals(Convert.ToString(i.Value), "OrganizationSys", StringComparison.OrdinalIgnoreCase)))
                items.Add(new Item("OrganizationSys", this.CurrentUser.OrganizationSys));
            if (!items.Any(i => string.Equals(Convert.ToString(i.Value), "UserContactSys", StringComparison.OrdinalIgnoreCase)))
                items.Add(new Item("UserContactSys", this.CurrentUser.ContactSys));
            return this.ExecuteDataSet(Global.DBGetUserStatuses, items);
        }

        /// <summary>
        /// The board's rows: the organisation's contacts in the group (-1 all), of the status,
        /// status type, location and user type (-1 or 0 all), with their contact column values.
        /// </summary>
        public void GetUserStatuses(int? organizationSys, int? groupSys, bool myFriends, int? statusSys, int? statusTypeSys,
            int? locationSys, int? userTypeSys, out UserInfo[] users, out List<BDContactColumnValues> contactColumnValues)
        {
            DataSet ds = this.ExecuteDataSet(Global.DBGetUserStatuses,
                "OrganizationSys", organizationSys.HasValue && organizationSys.Value > 0 ? organizationSys : this.CurrentUser.OrganizationSys,
                "GroupSys", groupSys, "MyFriends", myFriends, "StatusSys", statusSys, "StatusTypeSys", statusTypeSys,
                "LocationSys", locationSys, "UserTypeSys", userTypeSys, "UserContactSys", this.CurrentUser.ContactSys);
            users = UserInfo.UserInfoFactory(ds);
            HashSet<int> contacts = new HashSet<int>(users.Select(u => u.ContactSys));
            contactColumnValues = DAContactColumnValues.CurrentObject.List.Where(v => contacts.Contains(v.ContactSys)).ToList();
        }

        /// <summary>
        /// Reads the organisation's settings and the cached lists again (statuses, status types,
        /// locations, groups, users and their current statuses, and the lists of the other screens).
        /// </summary>
        public void RefreshCache()
        {
            if (this.CurrentUser == null)
                return;
            DACompanySettings.CurrentObject.Reload(this);
            DAStatusType.CurrentObject.Reload(this);
            DAStatus.CurrentObject.Reload(this);
            DALocation.CurrentObject.Reload(this);
            DAGroup.CurrentObject.Reload(this);
            DACurrentStatus.CurrentObject.Reload(this);

            // The other screens' lists: one that fails is left as it was.
            Action[] others = new Action[]
            {
                () => DAOrganization.CurrentObject.Reload(this),
                () => DAOrganizationFilter.CurrentObject.Reload(this),
                () => DAOrganizationFilterDetail.CurrentObject.Reload(this),
                () => DAOrganizationFilterCustomColumn.CurrentObject.Reload(this),
                () => DAColumnCategories.CurrentObject.Reload(this),
                () => DACustomColumns.CurrentObject.Reload(this),
                () => DACustomColumnOptions.CurrentObject.Reload(this),
                () => DAContactColumnValues.CurrentObject.Reload(this),
                () => DADataTypeFormats.CurrentObject.Reload(this),
                () => DAMobileCarrier.CurrentObject.Reload(this),
                () => DAPagers.CurrentObject.Reload(this),
                () => DAResource.CurrentObject.Reload(this),
                () => DANoteOption.CurrentObject.Reload(this),
                () => DAAccount.CurrentObject.Reload(this),
                () => DACalendarHeaders.CurrentObject.Reload(this),
                () => DAWorkItemStatus.CurrentObject.Reload(this),
                () => DACompanyUserSettings.CurrentObject.Reload(this),
            };
            foreach (Action reload in others)
            {
                try
                {
                    reload();
                }
                catch (Exception ex)
                {
                    if (this.IsConnectionLostException(ex))
                        throw;
                    System.Diagnostics.Trace.WriteLine("[RefreshCache]: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Asks the background loader (BDBoard) to read the cached lists again now; reads them on a
        /// pool thread when the loader is not running.
        /// </summary>
        public void RefreshCacheAsync()
        {
            if (BDBoard.State == ThreadTimerState.Started)
            {
                BDBoard.RequestRefresh();
                return;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    this.RefreshCache();
                    BDBoard.OnDBCacheRefreshed();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("[RefreshCacheAsync]: " + ex);
                }
            });
        }

        #endregion
    }
}
