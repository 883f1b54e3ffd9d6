/*
 * Compares UserInfo objects by their GetFullName strings under current-culture, case-insensitive
 * rules, ordering null before any non-null value and two nulls as equal.
 */
using System;
using System.Collections.Generic;

namespace CydeDor
{
    /// <summary>
    /// Orders people by full name, ignoring case.
    /// </summary>
    public class UserInfoCompareByFullName : IComparer<UserInfo>
    {
        public int Compare(UserInfo x, UserInfo y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            return string.Compare(x.GetFullName(), y.GetFullName(), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
