/*
 * Stores a column selection as a dictionary from CustomColumnSys text to true, and presents it
 * through the value properties as a ', '-joined list of those sys values. When the setting has no
 * default, the constructor builds one from the supplied columns by the setting's value type and
 * serialises it to JSON in DefaultValue. It then seeds missing user and organization values from
 * that default. GetValueEx and SetValueEx convert between the dictionary and the list form, and
 * the organization string value cannot be changed through this class.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

using HelperLibrary;

using GlobalLibrary;

using CydeDor;
using CydeDor.DataAccess;

using DevExpress.XtraEditors.Repository;


namespace CydeDor
{
    #region ViewColumnsRepositorySettingItem

    public class ViewColumnsRepositorySettingItem : RepositorySettingItem
    {
        /// <summary>
        /// Same list instance the caller passed in; the ComboValuesEx default path sorts it in
        /// place by Position, which then sets the order SetValueEx walks.
        /// </summary>
        private List<CydeDor.BasicData.BDCustomColumns> customColumns;

        public RepositorySettingItem BaseRepositoryItem
        {
            get { return new RepositorySettingItem(RepositoryItem, SettingItem, SettingsGroups); }
        }

        public MapArrayList<int, CydeDor.BasicData.BDCustomColumns> CustomColumnsList
        {
            get { return customColumnsList; }
            protected set { customColumnsList = value; }
        }
        private MapArrayList<int, CydeDor.BasicData.BDCustomColumns> customColumnsList = new MapArrayList<int, CydeDor.BasicData.BDCustomColumns>();

        public ViewColumnsRepositorySettingItem(RepositoryItem repositoryItem, CydeDor.ISettingItem settingItem, ArrayList<SettingGroupItem> settingsGroups,
            List<CydeDor.BasicData.BDCustomColumns> customColumns, DataTable dtQuestions = null)
            : base(repositoryItem, settingItem, settingsGroups)
        {
            foreach (var customColumn in customColumns)
            {
                CustomColumnsList.BinaryAdd(customColumn.CustomColumnSys, customColumn);
            }
            this.customColumns = customColumns;

            // A default is built only when none is set; each branch adds sys keys with the value
            // true.
            if (string.IsNullOrEmpty(DefaultValue))
            {
                Dictionary<string, object> dictCustValue = new Dictionary<string, object>();
                if (settingItem.SettingValueType == SettingValueTypes.ComboValuesEx)
                {
                    var categories = DAColumnCategories.CurrentObject.List;
                    // Columns beneath either of the two memory categories, merged with Union and
                    // ordered by ColumnName.
                    List<CydeDor.BasicData.BDCustomColumns> items = DACustomColumns.GetColumnsRecursiveBeneathCategory(categories, customColumns, ColumnCategorySystems.ItemGroupsMemories)
                        .Union(DACustomColumns.GetColumnsRecursiveBeneathCategory(categories, customColumns, ColumnCategorySystems.ItemMemories)).OrderBy(x => x.ColumnName).ToList();
                    customColumns.Sort(delegate(CydeDor.BasicData.BDCustomColumns p, CydeDor.BasicData.BDCustomColumns q)
                    {
                        return p.Position.CompareTo(q.Position);
                    });
                    // Mapped column names listed here are never preselected by the first rule.
                    string[] ignoreColumns = { "GroupList", "ImageSys", "LocationName", "LastNameFirstName", "PhoneStatus" };
                    foreach (var customCol in items)
                    {
                        // A column is preselected when bit value 2 of UserTypeBitLegend is set, it
                        // is both system and virtual, its mapped name is not ignored, and it does
                        // not start with "Resource" (case-sensitive here). Otherwise, if a
                        // questions table with a CustomColumnSys column is given, any column with
                        // a matching row is preselected.
                        if (((customCol.UserTypeBitLegend & 2) == 2)
                            && customCol.IsSystem && customCol.IsVirtual && Array.IndexOf(ignoreColumns, customCol.MappedColumnName) == -1 && !customCol.MappedColumnName.StartsWith("Resource"))
                        {
                            dictCustValue.Add(customCol.CustomColumnSys.ToString(), true);
                        }
                        else if (dtQuestions != null && dtQuestions.Columns.Contains("CustomColumnSys"))
                        {
                            if (dtQuestions.Select("CustomColumnSys = " + customCol.CustomColumnSys.ToString()).Length > 0)
                            {
                                dictCustValue.Add(customCol.CustomColumnSys.ToString(), true);
                            }
                        }
                    }
                }
                else if (settingItem.SettingValueType == SettingValueTypes.ComboResource)
                {
                    foreach (var customCol in customColumns)
                    {
                        // Resource default: system, virtual columns whose mapped name starts with
                        // "Resource" in any case.
                        if (customCol.IsSystem && customCol.IsVirtual && customCol.MappedColumnName.StartsWith("Resource", StringComparison.InvariantCultureIgnoreCase))
                        {
                            dictCustValue.Add(customCol.CustomColumnSys.ToString(), true);
                        }
                    }
                }
                else if (settingItem.SettingValueType == SettingValueTypes.ComboWorkItem)
                {
                    foreach (var customCol in customColumns)
                    {
                        // Work-item default: system columns on tables whose name starts with
                        // "WorkItem", virtual or not.
                        if (customCol.IsSystem && customCol.MappedTableName.StartsWith("WorkItem", StringComparison.InvariantCultureIgnoreCase))
                        {
                            dictCustValue.Add(customCol.CustomColumnSys.ToString(), true);
                        }
                    }
                }
                // For any other value type the dictionary stays empty and serialises to "{}".
                DefaultValue = JsonConvert.SerializeObject(dictCustValue);
            }
            // Missing user and organization values fall back to the default's stored form, read
            // straight from the base so no list conversion happens.
            if (base.UserSettingValueEx == null)
            {
                base.UserSettingValueEx = base.DefaultValueEx;
            }
            if (base.OrganizationUserSettingValueEx == null)
            {
                base.OrganizationUserSettingValueEx = base.DefaultValueEx;
            }
        }
        #region Methods

        /// <summary>
        /// Keeps keys whose value converts to true; for example {"12": true, "7": false} gives
        /// "12".
        /// </summary>
        protected string GetValueEx(Dictionary<string, object> customValueEx)
        {
            ArrayList<int> columns = new ArrayList<int>();
            if (customValueEx != null)
            {
                foreach (var item in customValueEx)
                {
                    if (Convert.ToBoolean(item.Value) == true)
                    {
                        ((System.Collections.ArrayList)columns).Add(item.Key);
                    }
                }
            }
            return DABoard.List2String(columns, ", ") ?? string.Empty;
        }

        protected Dictionary<string,object> SetValueEx(object sysOrNameList)
        {
            // Only sys values present in customColumns survive, and they come out in that list's
            // order, not the input order.
            var splits = Convert.ToString(sysOrNameList).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, object> retValues = new Dictionary<string,object>();
            foreach (var customColumn in customColumns)
            {
                if (Array.IndexOf<string>(splits, customColumn.CustomColumnSys.ToString()) > -1)
                {
                    retValues.Add(customColumn.CustomColumnSys.ToString(), true);
                }
            }
            return retValues;
        }
        

        #endregion

        public override string OrganizationUserSettingValue
        {
            get { return base.OrganizationUserSettingValue; }
            set
            {
                if (value == OrganizationUserSettingValue)
                {
                    return;
                }
                throw new PException("Failed to set the setting value.");
            }
        }

        /// <summary>
        /// Reads turn the stored dictionary into a list; writes go through SetValueEx, which drops
        /// unknown sys values.
        /// </summary>
        public override object OrganizationUserSettingValueEx
        {
            get { return GetValueEx((Dictionary<string, object>)base.OrganizationUserSettingValueEx); }
            set { base.OrganizationUserSettingValueEx = SetValueEx(value); }
        }

        public override object UserSettingValueEx
        {
            get { return GetValueEx((Dictionary<string, object>)base.UserSettingValueEx); }
            set { base.UserSettingValueEx = SetValueEx(value); }
        }

        public override object DefaultValueEx
        {
            get { return GetValueEx((Dictionary<string, object>)base.DefaultValueEx); }
            set { base.DefaultValueEx = SetValueEx(value); }
        }

        /// <summary>
        /// Bypasses SetValueEx, so the argument must already be the stored dictionary form.
        /// </summary>
        public void SetUserSettingValueEx(object standardValueEx)
        {
            base.UserSettingValueEx = standardValueEx;
        }
    }
    #endregion
}
