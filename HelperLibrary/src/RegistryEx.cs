using System;
using Microsoft.Win32;

namespace HelperLibrary
{
    /// <summary>
    /// Reads registry values from a chosen view (the process's own, or the 64-bit one).
    /// </summary>
    public static class RegistryEx
    {
        public enum RegistrySource
        {
            /// <summary>The view of the running process.</summary>
            Registry,
            /// <summary>The 64-bit view.</summary>
            Registry64,
            /// <summary>The 32-bit (WOW64) view.</summary>
            Registry32,
        }

        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        /// <summary>The value, or null when the key or value is missing or cannot be read.</summary>
        public static object GetValue(RegistryHive hive, string path, string name, RegistrySource source)
        {
            RegistryView view = source == RegistrySource.Registry64 ? RegistryView.Registry64 :
                source == RegistrySource.Registry32 ? RegistryView.Registry32 : RegistryView.Default;
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
                using (RegistryKey key = baseKey.OpenSubKey(path, false))
                {
                    return key == null ? null : key.GetValue(name);
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is System.IO.IOException || ex is PlatformNotSupportedException || ex is ArgumentException)
            {
                return null;
            }
        }
    }
}
