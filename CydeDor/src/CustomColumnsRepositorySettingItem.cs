/*
 * Presents a column-list setting as one combined string while storing it in two places. Columns
 * tied to a standard column go to the base setting as a comma-separated list of StandardColumns
 * names. The rest go to a second setting item as a map from CustomColumnSys to true. The
 * constructor indexes the supplied custom columns by CustomColumnSys; GetValueEx merges both
 * stored parts into one ', '-joined list of sys values, and SetValueEx splits such a list back.
 * Every value property reads through GetValueEx and writes through SetValueEx, so both parts stay
 * in step.
 */
using System;
using System.Collections.Generic;

using HelperLibrary;

using GlobalLibrary;

using CydeDor;
using CydeDor.DataAccess;

using DevExpress.XtraEditors.Repository;


namespace CydeDor
{
    #region CustomColumnsRepositorySettingItem

    public class CustomColumnsRepositorySettingItem : RepositorySettingItem
    {
        #region Data Members

        /// <summary>
        /// Second setting that holds the selection of columns with no standard counterpart; it may
        /// be null, and every member below checks for that before touching it.
        /// </summary>
        private ISettingItem customColumnsSettingItem;

        #endregion

        #region Properties

        public ISettingItem CustomColumnsSettingItem
        {
            get { return customColumnsSettingItem; }
            protected set { customColumnsSettingItem = value; }
        }

        /// <summary>
        /// Each read builds a new wrapper that shares this item's editor and groups but is bound to
        /// the standard setting only, so callers can handle that half on its own.
        /// </summary>
        public RepositorySettingItem BaseRepositoryItem
        {
            get { return new RepositorySettingItem(RepositoryItem, SettingItem, SettingsGroups); }
        }

        /// <summary>
        /// Same as BaseRepositoryItem but bound to the custom-columns setting; when that setting is
        /// null, the wrapper gets a null setting.
        /// </summary>
        public RepositorySettingItem CustomColumnsRepositoryItem
        {
            get { return new RepositorySettingItem(RepositoryItem, CustomColumnsSettingItem, SettingsGroups); }
        }

        public MapArrayList<int, CydeDor.BasicData.BDCustomColumns> CustomColumnsList
        {
            get { return customColumnsList; }
            protected set { customColumnsList = value; }
        }
        /// <summary>
        /// Custom columns keyed by CustomColumnSys, filled with BinaryAdd by the constructor;
        /// SetValueEx looks a sys up with BinarySearch and then reads the entry at the returned
        /// index.
        /// </summary>
        private MapArrayList<int, CydeDor.BasicData.BDCustomColumns> customColumnsList = new MapArrayList<int,CydeDor.BasicData.BDCustomColumns>();
        #endregion

        #region Constructors

        public CustomColumnsRepositorySettingItem(RepositoryItem repositoryItem, ISettingItem settingItem, ArrayList<SettingGroupItem> settingsGroups,
            ISettingItem customColumnsSettingItem, List<CydeDor.BasicData.BDCustomColumns> customColumns)
            : base(repositoryItem, settingItem, settingsGroups)
        {
            // The columns are indexed before the custom-columns setting is stored, so lookups by
            // sys work from the start.
            foreach (var customColumn in customColumns)
            {
                CustomColumnsList.BinaryAdd(customColumn.CustomColumnSys, customColumn);
            }
            CustomColumnsSettingItem = customColumnsSettingItem;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Merges both stored parts into a list of sys values. Example: standard part "B, A" with
        /// columns 12 mapped to A and 3 mapped to C, and custom map {7: true, 9: false}, gives sys
        /// 12 from the standard part and 7 from the map, joined with ", ".
        /// </summary>
        protected string GetValueEx(string standardValueEx, MapArrayList<int, bool> customValueEx)
        {
            ArrayList<int> columns = new ArrayList<int>();
            if (standardValueEx != null)
            {
                // Spaces are removed before splitting on commas, so "A, B" and "A,B" both give A
                // and B; the sort is required because BinarySearch below expects an ordered list.
                ArrayList<string> standardColumns = new ArrayList<string>(standardValueEx.Replace(" ", string.Empty).Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries));
                standardColumns.Sort();
                // Standard columns come out in CustomColumnsList order, not in the order they
                // appear in the stored string.
                foreach (var mapItem in CustomColumnsList)
                {
                    if (mapItem.Value.StandardColumn != null)
                    {
                        if (standardColumns.BinarySearch(mapItem.Value.StandardColumn.ToString()) >= 0)
                        {
                            columns.Add(mapItem.Value.CustomColumnSys);
                        }
                    }
                }
            }
            if (customValueEx != null)
            {
                foreach (var item in customValueEx)
                {
                    // Only entries flagged true count; an entry set to false is left out of the
                    // result.
                    if (item.Value == true)
                    {
                        columns.Add(item.Key);
                    }
                }
            }
            // The ?? turns a null result from List2String into an empty string.
            return DABoard.List2String(columns, ", ") ?? string.Empty;
        }

        /// <summary>
        /// Inverse of GetValueEx: each token is either a numeric CustomColumnSys or a
        /// StandardColumns name. Tokens resolving to a column with a StandardColumn go to
        /// standardValueEx by enum name. Numeric tokens for columns without one go to customValueEx
        /// as sys to true, but only when the custom-columns setting exists. Unknown tokens are
        /// dropped. Example: "12, 7", where 12 maps to standard column A and 7 has none, gives "A"
        /// and {7: true}.
        /// </summary>
        protected void SetValueEx(string sysOrNameList, out string standardValueEx, out MapArrayList<int, bool> customValueEx)
        {
            // The separator must be exactly ", " as GetValueEx writes it; "12,7" stays one token
            // and fails to parse.
            var splits = Convert.ToString(sysOrNameList).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            ArrayList<string> standardColumns = new ArrayList<string>();
            customValueEx = new MapArrayList<int,bool>();
            foreach(var item in splits)
            {
                int columnSys;
                int index = -1;
                if (int.TryParse(item, out columnSys))
                {
                    index = CustomColumnsList.BinarySearch(columnSys);
                }
                else if (Enum.IsDefined(typeof(StandardColumns), item))
                {
                    StandardColumns standardColumn = (StandardColumns)Enum.Parse(typeof(StandardColumns), item);
                    foreach (var mapItem in CustomColumnsList)
                    {
                        if (mapItem.Value.StandardColumn != null)
                        {
                            if (mapItem.Value.StandardColumn.Value == standardColumn)
                            {
                                index = CustomColumnsList.BinarySearch(mapItem.Key);
                            }
                        }
                    }
                }
                // The index stays -1 when the sys is unknown or no column maps to the name, so the
                // token is skipped.
                if (index >= 0)
                {
                    if (CustomColumnsList[index].Value.StandardColumn != null)
                    {
                        standardColumns.Add(CustomColumnsList[index].Value.StandardColumn.Value.ToString());
                    }
                    else if (CustomColumnsSettingItem != null)
                    {
                        customValueEx.BinaryAdd(columnSys, true);
                    }
                }
            }
            standardValueEx = DABoard.List2String(standardColumns, ", ");
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The organization value is computed from both settings; the setter accepts only the value
        /// already returned and throws PException for anything else, so the value cannot be changed
        /// here.
        /// </summary>
        public override string OrganizationUserSettingValue
        {
            // The stored strings are passed through each setting's ConvertToValueType and cast, so
            // the standard part must yield a string and the custom part a MapArrayList of int to
            // bool.
            get { return GetValueEx((string)ConvertToValueType(Convert.ToString(base.OrganizationUserSettingValue)),
                (CustomColumnsSettingItem != null) ? (MapArrayList<int, bool>)CustomColumnsSettingItem.ConvertToValueType(Convert.ToString(CustomColumnsSettingItem.OrganizationUserSettingValue)): null); }
            set
            {
                if (value == OrganizationUserSettingValue)
                {
                    return;
                }
                throw new PException("Failed to set the setting value.");
            }
        }

        public override object OrganizationUserSettingValueEx
        {
            get { return GetValueEx(Convert.ToString(base.OrganizationUserSettingValueEx),
                (CustomColumnsSettingItem != null)? (MapArrayList<int, bool>)CustomColumnsSettingItem.OrganizationUserSettingValueEx: null); }
            // The standard part is written to the base setting first, then the custom part; with
            // no custom-columns setting, the computed custom part is discarded.
            set
            {
                string standardValueEx;
                MapArrayList<int, bool> customValueEx;
                SetValueEx(Convert.ToString(value), out standardValueEx, out customValueEx);
                base.OrganizationUserSettingValueEx = standardValueEx;
                if (CustomColumnsSettingItem != null)
                {
                    CustomColumnsSettingItem.OrganizationUserSettingValueEx = customValueEx;
                }
            }
        }

        public override object UserSettingValueEx
        {
            get { return GetValueEx(Convert.ToString(base.UserSettingValueEx),
                (CustomColumnsSettingItem != null) ? (MapArrayList<int, bool>)CustomColumnsSettingItem.UserSettingValueEx : null); }
            set
            {
                string standardValueEx;
                MapArrayList<int, bool> customValueEx;
                SetValueEx(Convert.ToString(value), out standardValueEx, out customValueEx);
                base.UserSettingValueEx = standardValueEx;
                if (CustomColumnsSettingItem != null)
                {
                    CustomColumnsSettingItem.UserSettingValueEx = customValueEx;
                }
            }
        }

        public override object DefaultValueEx
        {
            get { return GetValueEx(Convert.ToString(base.DefaultValueEx),
                (CustomColumnsSettingItem != null) ? (MapArrayList<int, bool>)CustomColumnsSettingItem.DefaultValueEx : null); }
            set
            {
                string standardValueEx;
                MapArrayList<int, bool> customValueEx;
                SetValueEx(Convert.ToString(value), out standardValueEx, out customValueEx);
                base.DefaultValueEx = standardValueEx;
                if (CustomColumnsSettingItem != null)
                {
                    CustomColumnsSettingItem.DefaultValueEx = customValueEx;
                }
            }
        }

        /// <summary>
        /// Writes both halves directly without SetValueEx, so the arguments must already be in each
        /// setting's stored form.
        /// </summary>
        public void SetUserSettingValueEx(object standardValueEx, object customValueEx)
        {
            base.UserSettingValueEx = standardValueEx;
            if (CustomColumnsSettingItem != null)
            {
                CustomColumnsSettingItem.UserSettingValueEx = customValueEx;
            }
        }

        #endregion
    }
    #endregion
}
