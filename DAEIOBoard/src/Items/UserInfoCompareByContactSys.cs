using System.Collections.Generic;

namespace CydeDor
{
    /// <summary>
    /// Orders people by ContactSys, to search a list sorted so.
    /// </summary>
    public class UserInfoCompareByContactSys : IComparer<UserInfo>
    {
        public int Compare(UserInfo x, UserInfo y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            return x.ContactSys.CompareTo(y.ContactSys);
        }
    }
}
