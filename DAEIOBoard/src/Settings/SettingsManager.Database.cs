using System;
using System.Collections.Generic;
using System.Data;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    public static partial class SettingsManager
    {
        private static void Attach(DABoard board)
        {
            board.AfterLogin += DABoard_AfterLogin;
            board.BeforeLogout += DABoard_BeforeLogout;
            DACompanyUserSettings.CurrentObject.DataChanged += DACompanyUserSettings_DataChanged;
        }

        private static void Detach(DABoard board)
        {
            board.AfterLogin -= DABoard_AfterLogin;
            board.BeforeLogout -= DABoard_BeforeLogout;
            DACompanyUserSettings.CurrentObject.DataChanged -= DACompanyUserSettings_DataChanged;
        }

        /// <summary>
        /// The organisation's settings changed on the server: read the values and locks again; the
        /// user's values not yet stored stay.
        /// </summary>
        private static void DACompanyUserSettings_DataChanged(Type type)
        {
            ReadDatabaseSettings(true);
        }

        private static void DABoard_AfterLogin(object sender, EventArgs e)
        {
            ReadDatabaseSettings(false);
        }

        private static void ReadDatabaseSettings(bool keepUnsavedUserValues)
        {
            try
            {
                LoadDatabaseSettings(keepUnsavedUserValues);
            }
            catch (Exception ex)
            {
                // The login stands; the settings keep the values they had until the next login.
                System.Diagnostics.Trace.WriteLine("Reading the user's settings failed: " + ex.Message);
            }
        }

        private static void DABoard_BeforeLogout(object sender, EventArgs e)
        {
            SaveUserSettings();
        }

        /// <summary>
        /// Reads the logged-in user's settings with the organisation's values and locks
        /// (eb_GetAllUserSettings). The stored values replace whatever was set before the login
        /// (the screens set their defaults while starting), unless <paramref name="keepUnsavedUserValues"/>
        /// keeps the user's values not yet stored. Raises DACompanyUserSettingsChanged.
        /// </summary>
        public static void LoadDatabaseSettings(bool keepUnsavedUserValues = false)
        {
            DABoard board = daBoard;
            if (board == null || board.CurrentUser == null)
                return;
            DataSet ds = board.ExecuteDataSet(Global.DBProcGetUserSettings,
                "ContactSys", board.CurrentUser.ContactSys, "OrganizationSys", board.CurrentUser.OrganizationSys);
            EnsureDefined();
            lock (syncRoot)
            {
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        SettingTypes type = (SettingTypes)Convert.ToInt32(row["SettingType"]);
                        int index = userSettings.BinarySearch(type);
                        SettingItemDB item = index >= 0 ? userSettings[index].Value as SettingItemDB : null;
                        if (index >= 0 && item == null)
                            continue;
                        if (item == null)
                        {
                            item = new SettingItemDB();
                            userSettings.BinaryAdd(type, item);
                        }
                        string codeDefault = item.DefaultValue;
                        bool keep = keepUnsavedUserValues && item.UserValueChanged;
                        string unsaved = item.UserSettingValue;
                        item.Fill(row);
                        if (keep)
                            item.UserSettingValue = unsaved;
                        if (item.DefaultValue == null)
                            item.DefaultValue = codeDefault;
                    }
                }
            }
            DACompanyUserSettingsChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Stores the user's values of the given settings (eb_UpdateUserSettings); none clears the
        /// user's value. Nothing is stored while no user is logged in.
        /// </summary>
        private static void SaveDatabaseSettings(List<ISettingItemDB> items)
        {
            DABoard board = daBoard;
            if (board == null || board.CurrentUser == null)
                return;
            foreach (ISettingItemDB item in items)
            {
                board.ExecuteDataSet(Global.DBProcUpdateUserSettings, "ContactSys", board.CurrentUser.ContactSys,
                    "SettingType", (int)item.SettingType, "SettingValue", item.Encrypted ? SettingCipher.Encrypt(item.UserSettingValue) : item.UserSettingValue);
                item.UserValueChanged = false;
            }
        }
    }
}
