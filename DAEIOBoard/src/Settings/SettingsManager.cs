using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using CydeDor.BasicData;
using GlobalLibrary;
using HelperLibrary;
using Microsoft.Win32;

namespace CydeDor
{
    /// <summary>
    /// Where a setting is kept.
    /// </summary>
    public enum SettingStore
    {
        /// <summary>Not kept: worked out each time.</summary>
        None,
        /// <summary>Per user in the database (UserSetting), with the organisation's value beside it.</summary>
        Database,
        /// <summary>In the registry under the program's key, for what is needed before login.</summary>
        Registry,
        /// <summary>The LoadBehavior value of an Outlook add-in's registry key.</summary>
        OutlookAddin
    }

    /// <summary>
    /// Holds every setting of the current user as an <see cref="ISettingItem"/> keyed by
    /// <see cref="SettingTypes"/>: the login settings in the registry, the rest in the database
    /// (eb_GetAllUserSettings / eb_UpdateUserSettings) with the organisation's value and lock.
    /// </summary>
    public static partial class SettingsManager
    {
        private static readonly object syncRoot = new object();
        private static readonly MapArrayList<SettingTypes, ISettingItem> userSettings = new MapArrayList<SettingTypes, ISettingItem>();
        private static readonly IDASettings settings = new DASettingsValues();
        private static string rootRegistryKey;
        private static string rootMachineRegistryKey;
        private static DABoard daBoard;

        /// <summary>Raised after SaveUserSettings stored the changed settings.</summary>
        public static event EventHandler UserSettingsSaved;

        /// <summary>Raised when the organisation's values or locks were read again.</summary>
        public static event EventHandler DACompanyUserSettingsChanged;

        /// <summary>Raised when the value that applies to the user changed.</summary>
        public static event EventHandler<EventArgs<ISettingItem>> UserSettingValueChanged;

        /// <summary>The current user's settings as typed properties.</summary>
        public static IDASettings Settings
        {
            get { return settings; }
        }

        /// <summary>Every setting, sorted by key.</summary>
        public static MapArrayList<SettingTypes, ISettingItem> UserSettings
        {
            get
            {
                EnsureDefined();
                return userSettings;
            }
        }

        /// <summary>The registry key (under HKEY_CURRENT_USER) the login settings are kept in.</summary>
        public static string RootRegistryKey
        {
            get { return rootRegistryKey ?? DefaultRootRegistryKey; }
        }

        /// <summary>The registry key (under HKEY_LOCAL_MACHINE) an installation's defaults are read from.</summary>
        public static string RootMachineRegistryKey
        {
            get { return rootMachineRegistryKey ?? DefaultRootRegistryKey; }
        }

        private const string DefaultRootRegistryKey = "Software\\Sytaria\\Workplace";

        /// <summary>
        /// The session object; the user's database settings are read after each login and written
        /// before each logout.
        /// </summary>
        public static DABoard DABoard
        {
            get { return daBoard; }
            set
            {
                if (daBoard == value)
                    return;
                if (daBoard != null)
                    Detach(daBoard);
                daBoard = value;
                if (daBoard != null)
                    Attach(daBoard);
            }
        }

        /// <summary>
        /// Defines every setting and reads the registry settings from the given keys (HKEY_CURRENT_USER
        /// and HKEY_LOCAL_MACHINE paths).
        /// </summary>
        public static void Init(string rootRegistryKey, string rootMachineRegistryKey)
        {
            lock (syncRoot)
            {
                SettingsManager.rootRegistryKey = string.IsNullOrEmpty(rootRegistryKey) ? null : rootRegistryKey;
                SettingsManager.rootMachineRegistryKey = string.IsNullOrEmpty(rootMachineRegistryKey) ? null : rootMachineRegistryKey;
                userSettings.Clear();
                DefineAll();
                if (!exitHooked)
                {
                    // What is still unsaved when the program ends is stored then.
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => SaveAtExit();
                    exitHooked = true;
                }
                foreach (MapItem<SettingTypes, ISettingItem> item in userSettings)
                {
                    SettingItemRegistry registryItem = item.Value as SettingItemRegistry;
                    if (registryItem != null)
                        registryItem.Load();
                }
            }
        }

        private static bool exitHooked;

        private static void SaveAtExit()
        {
            try
            {
                SaveUserSettings();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Saving the settings at exit failed: " + ex.Message);
            }
        }

        private static void EnsureDefined()
        {
            lock (syncRoot)
            {
                if (userSettings.Count == 0)
                    DefineAll();
            }
        }

        /// <summary>The setting of the key; null for a key that is not a setting.</summary>
        public static ISettingItem GetUserSettingItem(SettingTypes type)
        {
            EnsureDefined();
            ISettingItem item;
            lock (syncRoot)
            {
                int index = userSettings.BinarySearch(type);
                item = index >= 0 ? userSettings[index].Value : null;
            }
            SettingItemRegistry registryItem = item as SettingItemRegistry;
            if (registryItem != null && registryItem.ReadEachTime && !registryItem.UserValueChanged)
                registryItem.Load();
            return item;
        }

        /// <summary>The value that applies to the user, of the setting's type; null for an unknown key.</summary>
        public static object GetUserSettingValueEx(SettingTypes type)
        {
            ISettingItem item = GetUserSettingItem(type);
            return item != null ? item.UserSettingValueEx : null;
        }

        /// <summary>Whether the organisation locked the setting, so the user cannot change it.</summary>
        public static bool GetUserSettingValueLocked(SettingTypes type)
        {
            ISettingItem item = GetUserSettingItem(type);
            return item != null && item.Locked && item.OrganizationUserSettingValue != null;
        }

        /// <summary>
        /// Sets the user's own value; the value that applies already leaves the setting as it is,
        /// null removes the user's value. A setting the organisation locked keeps the organisation's
        /// value; an unknown key is ignored. UserSettingValueChanged is raised when the value that
        /// applies changed. SaveUserSettings stores it.
        /// </summary>
        public static void SetUserSettingValueEx(SettingTypes type, object value)
        {
            ISettingItem item = GetUserSettingItem(type);
            if (item == null || GetUserSettingValueLocked(type))
                return;
            string before = ValueOf(item);
            // Setting the value that applies already changes nothing, so a user without a value of
            // their own keeps following the organisation's value.
            if (value != null && item.ConvertValueToString(value) == (item.ConvertValueToString(item.UserSettingValueEx) ?? string.Empty))
                return;
            item.UserSettingValueEx = value;
            // The login settings are written at once, so they are there at the next start even
            // when the program does not end normally.
            ISettingItemRegistry registryItem = item as ISettingItemRegistry;
            if (registryItem != null)
                registryItem.Save(true);
            if (before != ValueOf(item))
                UserSettingValueChanged?.Invoke(null, new EventArgs<ISettingItem>(item));
        }

        private static string ValueOf(ISettingItem item)
        {
            SettingItem settingItem = item as SettingItem;
            return settingItem != null ? settingItem.EffectiveValue : item.UserSettingValue;
        }

        /// <summary>
        /// Checks a new value (e.Tag) before it is taken: it must read as the setting's type, and a
        /// user value may not replace a locked organisation value. Sets e.Cancel and returns false
        /// when it may not be taken; throws a PException naming the setting when the text is not of
        /// its type.
        /// </summary>
        public static bool ValidateSettingValue(ISettingItem item, CancelEventArgs<string> e, bool isOrgValue)
        {
            if (item == null || e == null)
                return true;
            if (!isOrgValue && item.Locked && item.OrganizationUserSettingValue != null && e.Tag != item.OrganizationUserSettingValue)
            {
                e.Cancel = true;
                return false;
            }
            try
            {
                item.ConvertToValueType(e.Tag);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                throw new PException(string.Format("'{0}' is not a valid value for {1}.", e.Tag, item.Description ?? item.SettingType.ToString()), ex);
            }
            return true;
        }

        /// <summary>
        /// Gives each status-valued setting the status it names as Tag, so an editor can show its
        /// name and colour; a stored status that no longer exists gives null.
        /// </summary>
        public static void PrepareSettingItemValues(List<BDStatus> statuses, ISettingItem[] items)
        {
            if (items == null)
                return;
            foreach (ISettingItem item in items)
            {
                if (item == null || !IsStatusValue(item.SettingValueType))
                    continue;
                item.Tag = null;
                if (statuses == null)
                    continue;
                object value;
                try
                {
                    value = item.UserSettingValueEx;
                }
                catch (FormatException)
                {
                    continue;
                }
                int sys = value is int ? (int)value : 0;
                foreach (BDStatus status in statuses)
                {
                    if (status != null && status.StatusSys == sys)
                    {
                        item.Tag = status;
                        break;
                    }
                }
            }
        }

        private static bool IsStatusValue(SettingValueTypes type)
        {
            return type == SettingValueTypes.BDStatus || type == SettingValueTypes.BDStatus_ID || type == SettingValueTypes.StatusWithAll_ID
                || type == SettingValueTypes.StatusWithPrev_ID || type == SettingValueTypes.StatusWithPrevAndCurrent_ID
                || type == SettingValueTypes.BDStatusNoAutoClockOut || type == SettingValueTypes.BDStatusOnlyPrimaryAssociatedUserDefault;
        }

        /// <summary>
        /// Stores every changed setting: registry settings at once, database settings when a user
        /// is logged in. Raises UserSettingsSaved.
        /// </summary>
        public static void SaveUserSettings()
        {
            EnsureDefined();
            List<ISettingItemDB> changed = new List<ISettingItemDB>();
            lock (syncRoot)
            {
                foreach (MapItem<SettingTypes, ISettingItem> item in userSettings)
                {
                    ISettingItemRegistry registryItem = item.Value as ISettingItemRegistry;
                    if (registryItem != null)
                    {
                        registryItem.Save(true);
                        continue;
                    }
                    ISettingItemDB dbItem = item.Value as ISettingItemDB;
                    if (dbItem != null && dbItem.UserValueChanged)
                        changed.Add(dbItem);
                }
            }
            if (changed.Count > 0)
                SaveDatabaseSettings(changed);
            UserSettingsSaved?.Invoke(null, EventArgs.Empty);
        }

        #region Typed access for DASettingsValues

        /// <summary>The value that applies to the user, as <typeparamref name="T"/> (an enum from its number).</summary>
        internal static T GetValue<T>(SettingTypes type)
        {
            ISettingItem item = GetUserSettingItem(type);
            if (item == null)
                return default(T);
            object value;
            try
            {
                value = item.UserSettingValueEx;
            }
            catch (FormatException)
            {
                // A stored value that does not read as the type counts as the default.
                value = item.DefaultValueEx;
            }
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target != typeof(T) && string.IsNullOrEmpty(ValueOf(item)))
                return default(T);
            if (value == null)
            {
                // Text the callers split or measure is never null; a date not yet chosen is today.
                if (typeof(T) == typeof(string))
                    return (T)(object)string.Empty;
                if (typeof(T) == typeof(DateTime))
                    return (T)(object)DateTime.Today;
                return default(T);
            }
            if (target == typeof(DateTime) && value is TimeSpan)
                return (T)(object)DateTime.Today.Add((TimeSpan)value);
            if (target.IsEnum)
                return (T)Enum.ToObject(target, Convert.ToInt64(value));
            if (target.IsInstanceOfType(value))
                return (T)value;
            return (T)Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the user's value; null clears it so the organisation's value or the default applies.</summary>
        internal static void SetValue(SettingTypes type, object value)
        {
            SetUserSettingValueEx(type, value);
        }

        #endregion
    }
}
