using System;
using System.Data;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A setting kept in the database: the user's value in UserSetting, the organisation's value
    /// and lock in OrganizationUserSetting, its description, group and default in SettingType.
    /// </summary>
    [Serializable]
    public class SettingItemDB : SettingItem, ISettingItemDB
    {
        public SettingItemDB()
        {
        }

        public SettingItemDB(SettingTypes settingType, SettingValueTypes settingValueType, string description, bool visible)
            : base(settingType, settingValueType, description, visible)
        {
        }

        public int SettingValueTypeSys
        {
            get { return (int)SettingValueType; }
            set { SettingValueType = (SettingValueTypes)value; }
        }

        /// <summary>
        /// The settings of a result of eb_GetOrganizationUserSettings or eb_GetAllUserSettings (first
        /// table): columns SettingType, SettingValueTypeSys, SettingGroupSys, Position, Visible,
        /// Encrypted, Description, DefaultValue, SettingValue (the organisation's), Locked and, for
        /// the user's settings, UserSettingValue. Null when there is no table.
        /// </summary>
        public static ArrayList<ISettingItemDB> Create(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return null;
            DataTable table = ds.Tables[0];
            ArrayList<ISettingItemDB> list = new ArrayList<ISettingItemDB>();
            foreach (DataRow row in table.Rows)
            {
                SettingItemDB item = new SettingItemDB();
                item.Fill(row);
                list.Add(item);
            }
            return list;
        }

        /// <summary>Takes the definition and the stored values from a row; nothing counts as changed.</summary>
        internal void Fill(DataRow row)
        {
            SettingType = (SettingTypes)Convert.ToInt32(Field(row, "SettingType") ?? 0);
            SettingValueTypeSys = Convert.ToInt32(Field(row, "SettingValueTypeSys") ?? 0);
            SettingGroupSys = Convert.ToInt32(Field(row, "SettingGroupSys") ?? 0);
            Position = Convert.ToInt32(Field(row, "Position") ?? 0);
            Visible = Convert.ToBoolean(Field(row, "Visible") ?? true);
            Encrypted = Convert.ToBoolean(Field(row, "Encrypted") ?? false);
            Description = Field(row, "Description") as string;
            DefaultValue = Field(row, "DefaultValue") as string;
            SetStoredOrganizationValue(Field(row, "SettingValue") as string, Convert.ToBoolean(Field(row, "Locked") ?? false));
            string userValue = Field(row, "UserSettingValue") as string;
            SetStoredUserValue(Encrypted ? SettingCipher.Decrypt(userValue) : userValue);
        }

        private static object Field(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row.IsNull(column))
                return null;
            return row[column];
        }
    }
}
