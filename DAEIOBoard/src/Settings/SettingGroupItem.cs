/*
 * Builds the settings tree's groups from the rows of a DataSet's first table, with fallbacks for
 * null columns, and orders them by SettingGroupSys alone so sorted lists can be searched by key.
 */
using System;
using System.Data;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A group of the settings tree (a row of eb_GetSettingGroups); ordered by its key so a sorted
    /// list can be searched with BinarySearch(new SettingGroupItem(sys)).
    /// </summary>
    public class SettingGroupItem : IComparable<SettingGroupItem>, IComparable
    {
        public SettingGroupItem()
        {
            // Visible starts true, the same fallback Create uses when the Visible column is null.
            Visible = true;
        }

        public SettingGroupItem(int settingGroupSys)
            : this()
        {
            SettingGroupSys = settingGroupSys;
        }

        public int SettingGroupSys { get; set; }

        /// <summary>The enclosing group; 0 for a top group.</summary>
        public int ParentSettingGroupSys { get; set; }

        public string SettingGroupName { get; set; }

        public SettingGroupTypes SettingGroupType { get; set; }

        public int Position { get; set; }

        public bool Visible { get; set; }

        /// <summary>The groups of the first table of eb_GetSettingGroups; null when there is none.</summary>
        public static ArrayList<SettingGroupItem> Create(DataSet ds)
        {
            // An empty first table still gives an empty list, not null.
            if (ds == null || ds.Tables.Count == 0)
                return null;
            ArrayList<SettingGroupItem> list = new ArrayList<SettingGroupItem>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SettingGroupItem item = new SettingGroupItem(Convert.ToInt32(row["SettingGroupSys"]));
                // A null parent becomes 0, which marks a top group.
                item.ParentSettingGroupSys = row.IsNull("ParentSettingGroupSys") ? 0 : Convert.ToInt32(row["ParentSettingGroupSys"]);
                item.SettingGroupName = row.IsNull("SettingGroupName") ? null : Convert.ToString(row["SettingGroupName"]);
                item.SettingGroupType = row.IsNull("SettingGroupType") ? SettingGroupTypes.None : (SettingGroupTypes)Convert.ToInt32(row["SettingGroupType"]);
                item.Position = row.IsNull("Position") ? 0 : Convert.ToInt32(row["Position"]);
                // A null Visible gives true without any conversion; otherwise a stored 0 or false
                // hides the group.
                item.Visible = row.IsNull("Visible") || Convert.ToBoolean(row["Visible"]);
                list.Add(item);
            }
            return list;
        }

        public int CompareTo(SettingGroupItem other)
        {
            // Null sorts first: group 5 compared with null returns 1; groups with equal keys
            // compare as 0 whatever their names.
            return other == null ? 1 : SettingGroupSys.CompareTo(other.SettingGroupSys);
        }

        int IComparable.CompareTo(object obj)
        {
            // Any object that is not a group becomes null through as, so it compares like null
            // instead of throwing.
            return CompareTo(obj as SettingGroupItem);
        }

        public override string ToString()
        {
            // Without a name, the key shows as text.
            return SettingGroupName ?? SettingGroupSys.ToString();
        }
    }
}
