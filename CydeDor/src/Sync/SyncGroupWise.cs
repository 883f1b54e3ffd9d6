using System;
using Microsoft.Win32;

namespace CydeDor.Sync
{
    /// <summary>
    /// GroupWise, the other calendar store the board knows.
    /// </summary>
    public static class SyncGroupWise
    {
        /// <summary>
        /// Whether GroupWise's object model is registered (HKEY_CLASSES_ROOT\NovellGroupWareSession).
        /// </summary>
        public static bool IsGWInstalled
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("NovellGroupWareSession"))
                    {
                        return key != null;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
