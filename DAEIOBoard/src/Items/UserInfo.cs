using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A person on the board (user, guest, patient or customer) with the status the board shows:
    /// one row of eb_GetUserStatuses (and of the other procedures that list contacts).
    /// </summary>
    public class UserInfo
    {
        /// <summary>The text shown for a value that is not set.</summary>
        public const string Unspecified = "Unspecified";

        private static Image emptyImage16;

        /// <summary>A blank 16×16 image for image cells without a picture.</summary>
        public static Image EmptyImage16
        {
            get
            {
                if (emptyImage16 == null)
                    emptyImage16 = new Bitmap(16, 16);
                return emptyImage16;
            }
        }

        public int ContactSys { get; set; }
        public int UserSys { get; set; }
        public int OrganizationSys { get; set; }
        public string OrganizationName { get; set; }
        public int? OrganizationLocationSys { get; set; }
        public string OrganizationLocationName { get; set; }
        public string LocationName { get; set; }
        public int UserTypeSys { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Position { get; set; }
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public string Ext { get; set; }
        public string Cell { get; set; }
        public string Pager { get; set; }
        public string Fax { get; set; }
        public string HomeAddress { get; set; }
        public string HomeCity { get; set; }
        public string HomeState { get; set; }
        public string HomeZip { get; set; }
        public string HomePhone { get; set; }
        public string HomeFax { get; set; }
        public string HomeEMail { get; set; }
        public bool ShowHomeInfo { get; set; }
        public string StaticComment { get; set; }
        public int SignatureSys { get; set; }
        public bool Invisible { get; set; }
        public string UserName { get; set; }

        /// <summary>A new password typed for the user; never read from the database.</summary>
        public string Password { get; set; }
        public string UserNameSys { get; set; }
        public string UserID { get; set; }
        public string UserPIN { get; set; }
        public int MobileCarrierSys { get; set; }
        public string AIMAccountName { get; set; }
        public string MSNAccountName { get; set; }
        public string SkypeUserName { get; set; }
        public string IMEI { get; set; }
        public DateTime? DOB { get; set; }
        public string Age { get; set; }
        public string MedicalRecordNumber { get; set; }
        public string GovernmentID { get; set; }
        public string WatchlistComment { get; set; }

        /// <summary>Set on the search result that matches the searched values best.</summary>
        public bool IsBestMatch { get; set; }

        /// <summary>The search results' group of the user: the best matches, then the others.</summary>
        public string BestMatchStr
        {
            get { return IsBestMatch ? "Best Match" : "Possible Matches"; }
        }
        public string CustomerAccountName { get; set; }
        public string ContactPictureLocation { get; set; }
        public Image Image { get; set; }
        public Image ImageSafe { get; set; }
        public bool CurrentValue { get; set; } = true;

        public int StatusSys { get; set; }
        public string Status { get; set; }
        public int StatusTypeSys { get; set; }
        public Color? ColorCode { get; set; }
        public string Comment { get; set; }
        public string OriginalComment { get; set; }
        public DateTime? DateReturning { get; set; }
        public DateTime? DateUpdated { get; set; }
        public string UpdatedByName { get; set; }
        public bool? PhoneStatus { get; set; }
        public bool Idle { get; set; }
        public int? Counter { get; set; }
        public bool ChatOnline { get; set; }
        public bool MyFriend { get; set; }

        public string GroupList { get; set; }
        public int? GroupSys { get; set; }
        public ArrayList<int> GroupSysList { get; set; } = new ArrayList<int>();

        public int? TagSys { get; set; }
        public string TagID { get; set; }
        public string AutoLocationName { get; set; }
        public string PreviousAutoLocationName { get; set; }
        public DateTime? AutoLocationUpdated { get; set; }
        public bool MotionDetected { get; set; }
        public DateTime? LastMotionDetected { get; set; }
        public bool PanicDetected { get; set; }
        public DateTime? LastPanicDetected { get; set; }
        public DateTime? WorkingTimeStart { get; set; }
        public DateTime? WorkingTimeEnd { get; set; }
        public DateTime? SignInTime { get; set; }
        public DateTime? WaitTimeStartDate { get; set; }
        public DateTime? WaitTimeEndDate { get; set; }

        public RollCallStatusTypes? PresentStatusType { get; set; }
        public DateTime? RollCallTimestamp { get; set; }
        public string RollCallDetailSys { get; set; }

        /// <summary>The colour of the roll-call state (present, not present), or the status colour.</summary>
        public Color RollCallStatusColor
        {
            get
            {
                return PresentStatusType.HasValue ? Global.GetRollCallStatusColor(PresentStatusType) : (ColorCode ?? Color.Empty);
            }
        }

        /// <summary>The user's type (staff, visitor, patient…).</summary>
        public UserTypes UserType
        {
            get { return (UserTypes)UserTypeSys; }
            set { UserTypeSys = (int)value; }
        }

        /// <summary>Formats of the board's date columns, set by the board before it draws.</summary>
        public BDDataTypeFormats dtfReturningDateTime { get; set; }
        public BDDataTypeFormats dtfLastUpdated { get; set; }

        /// <summary>Anything the board attaches to the row.</summary>
        public object Tag { get; set; }

        /// <summary>"First Last".</summary>
        public string GetFullName()
        {
            return string.Format("{0} {1}", FirstName, LastName).Trim();
        }

        /// <summary>"Last, First" (or the one that is set).</summary>
        public string GetLastNameFirstName()
        {
            if (string.IsNullOrEmpty(LastName))
                return FirstName ?? string.Empty;
            if (string.IsNullOrEmpty(FirstName))
                return LastName;
            return LastName + ", " + FirstName;
        }

        /// <summary>The name shown on the board, in the organisation's name order.</summary>
        public string GetDisplayName()
        {
            return DACompanySettings.Settings != null && DACompanySettings.Settings.SortOrder == 1 ? GetLastNameFirstName() : GetFullName();
        }

        /// <summary>The name chat shows: the full name, else the user name.</summary>
        public string GetChatName()
        {
            string name = GetFullName();
            return string.IsNullOrEmpty(name) ? UserName : name;
        }

        /// <summary>The status comment, an empty string when there is none.</summary>
        public string GetComment()
        {
            return Comment ?? string.Empty;
        }

        /// <summary>"Present" or "Not present", empty when no roll call was taken.</summary>
        public string GetPresentStatus()
        {
            if (!PresentStatusType.HasValue)
                return string.Empty;
            return PresentStatusType.Value == RollCallStatusTypes.Present ? "Present" : "Not present";
        }

        /// <summary>Name, status, comment and return time, one per line.</summary>
        public string GetToolTipText()
        {
            StringBuilder sb = new StringBuilder(GetFullName());
            if (!string.IsNullOrEmpty(Status))
                sb.Append(Environment.NewLine).Append(Status);
            if (!string.IsNullOrEmpty(Comment))
                sb.Append(Environment.NewLine).Append(Comment);
            if (DateReturning.HasValue)
                sb.Append(Environment.NewLine).Append("Returning: ").Append(GetReturningDateTime());
            return sb.ToString();
        }

        /// <summary>The time in the current status as h:mm, for a status that counts time.</summary>
        public string GetCounterString(BDCustomColumns column)
        {
            if (!DateUpdated.HasValue)
                return string.Empty;
            DABoard board = DABoard.CurrentObject;
            TimeSpan span = (board != null ? board.ServerDateTime : DateTime.Now) - DateUpdated.Value;
            if (span < TimeSpan.Zero)
                span = TimeSpan.Zero;
            return string.Format("{0}:{1:00}", (int)span.TotalHours, span.Minutes);
        }

        /// <summary>When the status was last changed, in the board's format.</summary>
        public string GetLastUpdateDateTime()
        {
            if (!DateUpdated.HasValue)
                return string.Empty;
            return DateUpdated.Value.ToString(dtfLastUpdated != null && !string.IsNullOrEmpty(dtfLastUpdated.Format) ? dtfLastUpdated.Format : "g");
        }

        /// <summary>The return date and time, or Unspecified.</summary>
        public string GetReturningDateTime()
        {
            if (!DateReturning.HasValue)
                return Unspecified;
            return DateReturning.Value.ToString(dtfReturningDateTime != null && !string.IsNullOrEmpty(dtfReturningDateTime.Format) ? dtfReturningDateTime.Format : "g");
        }

        /// <summary>The return date in the format (short date by default), or Unspecified.</summary>
        public string GetReturningDate(string format)
        {
            return DateReturning.HasValue ? GetDate(DateReturning.Value, format) : Unspecified;
        }

        /// <summary>The return time in the format (short time by default), or Unspecified.</summary>
        public string GetReturningTime(string format)
        {
            return DateReturning.HasValue ? GetTime(DateReturning.Value, format) : Unspecified;
        }

        public static string GetDate(DateTime value, string format)
        {
            return value.ToString(string.IsNullOrEmpty(format) ? "d" : format);
        }

        public static string GetTime(DateTime value, string format)
        {
            return value.ToString(string.IsNullOrEmpty(format) ? "t" : format);
        }

        public override string ToString()
        {
            return GetFullName();
        }

        /// <summary>A chat participant: its chat user id, name ("First Last") and contact.</summary>
        public static UserInfo Create(string userNameSys, string chatName, int contactSys)
        {
            UserInfo user = new UserInfo();
            user.UserNameSys = userNameSys;
            user.ContactSys = contactSys;
            string name = (chatName ?? string.Empty).Trim();
            int space = name.IndexOf(' ');
            user.FirstName = space < 0 ? name : name.Substring(0, space);
            user.LastName = space < 0 ? string.Empty : name.Substring(space + 1);
            return user;
        }

        /// <summary>The logged-in user as a board row; the status from the cached board when there.</summary>
        public static UserInfo Create(CydeDor.Items.LoginCheckItem login)
        {
            UserInfo cached = DAUser.CurrentObject.FindByContactSys(login.ContactSys);
            if (cached != null)
                return cached;
            UserInfo user = new UserInfo();
            user.ContactSys = login.ContactSys;
            user.UserSys = login.UserSys;
            user.OrganizationSys = login.OrganizationSys;
            user.OrganizationName = login.OrgName;
            user.OrganizationLocationSys = login.OrganizationLocationSys;
            user.FirstName = login.FirstName;
            user.LastName = login.LastName;
            user.UserName = login.UserName;
            user.EmailAddress = login.EmailAddress;
            user.Phone = login.Phone;
            user.Ext = login.Ext;
            user.GroupSysList = new ArrayList<int>(login.GroupSysList);
            return user;
        }

        /// <summary>The contacts of the result's first table.</summary>
        public static UserInfo[] UserInfoFactory(DataSet ds)
        {
            return ds == null || ds.Tables.Count == 0 ? new UserInfo[0] : UserInfoFactory(ds.Tables[0]);
        }

        /// <summary>The contacts of the table: each column fills the property of the same name.</summary>
        public static UserInfo[] UserInfoFactory(DataTable table)
        {
            List<UserInfo> users = new List<UserInfo>();
            if (table == null)
                return users.ToArray();
            foreach (DataRow row in table.Rows)
                users.Add(new UserInfo(row));
            return users.ToArray();
        }

        public UserInfo() { }

        /// <summary>A contact from a result row.</summary>
        public UserInfo(DataRow row)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                object value = row[column];
                if (column.ColumnName.Equals("GroupSysList", StringComparison.OrdinalIgnoreCase))
                {
                    GroupSysList = new ArrayList<int>();
                    if (value != DBNull.Value)
                        foreach (string part in Convert.ToString(value).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            GroupSysList.Add(int.Parse(part.Trim(), CultureInfo.InvariantCulture));
                    GroupSysList.Sort();
                    continue;
                }
                System.Reflection.PropertyInfo property = typeof(UserInfo).GetProperty(column.ColumnName,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite)
                    property.SetValue(this, DataAccessBase<UserInfo>.ConvertValue(value, property.PropertyType), null);
            }
            OriginalComment = Comment;
        }
    }
}
