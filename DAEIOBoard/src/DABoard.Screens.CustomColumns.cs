using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using CydeDor.BasicData;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Custom columns, their categories, options, values, extended properties and files.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// The column categories, custom columns and column options of an organisation, in that
        /// order.
        /// </summary>
        public DataSet[] GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(int organizationSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBGetColumnCategories, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetCustomColumns, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetCustomColumnOptions, "OrganizationSys", organizationSys)
            };
        }

        /// <summary>
        /// Adds a category (null key) or changes one; the result holds its ColumnCategorySys.
        /// </summary>
        public DataSet InsertUpdateColumnCategories(int? columnCategorySys, string columnCategoryName, string description, int? parentColumnCategorySys,
            bool currentValue, int organizationSys, bool isSystem, bool isVisible, string systemName, int? position)
        {
            return this.Run(Global.DBInsertUpdateColumnCategories, "ColumnCategorySys", columnCategorySys, "ColumnCategoryName", columnCategoryName,
                "Description", description, "ParentColumnCategorySys", parentColumnCategorySys, "CurrentValue", currentValue,
                "OrganizationSys", organizationSys, "IsSystem", isSystem, "IsVisible", isVisible, "SystemName", systemName, "Position", position);
        }

        /// <summary>
        /// Adds a custom column (null key) or changes one; the result holds its CustomColumnSys.
        /// </summary>
        public DataSet InsertUpdateCustomColumns(int? customColumnSys, string columnName, string description, bool currentValue, int settingValueTypeSys,
            int columnCategorySys, int? dataTypeFormatSys, bool required, int organizationSys, bool isSystem, string mappedColumnName, string mappedTableName,
            bool isVisible, int? length, string defaultValue, string defaultText, bool uniqueValue, bool allowSelectMultiple, bool allowMultiline,
            bool isVirtual, bool autoAccountForTimezone, bool showOptionAsButton, int? position, int? phoneNumberFormat)
        {
            return this.Run(Global.DBInsertUpdateCustomColumns, "CustomColumnSys", customColumnSys, "ColumnName", columnName, "Description", description,
                "CurrentValue", currentValue, "SettingValueTypeSys", settingValueTypeSys, "ColumnCategorySys", columnCategorySys,
                "DataTypeFormatSys", dataTypeFormatSys, "Required", required, "OrganizationSys", organizationSys, "IsSystem", isSystem,
                "MappedColumnName", mappedColumnName, "MappedTableName", mappedTableName, "IsVisible", isVisible, "Length", length,
                "DefaultValue", defaultValue, "DefaultText", defaultText, "UniqueValue", uniqueValue, "AllowSelectMultiple", allowSelectMultiple,
                "AllowMultiline", allowMultiline, "IsVirtual", isVirtual, "AutoAccountForTimezone", autoAccountForTimezone,
                "ShowOptionAsButton", showOptionAsButton, "Position", position, "PhoneNumberFormatSys", phoneNumberFormat);
        }

        /// <summary>
        /// Deletes a category with its sub-categories and their columns.
        /// </summary>
        public void DeleteColumnCategories(int columnCategorySys)
        {
            this.Run(Global.DBDeleteColumnCategories, "ColumnCategorySys", columnCategorySys);
        }

        /// <summary>
        /// Deletes a custom column with its options and values.
        /// </summary>
        public void DeleteCustomColumns(int customColumnSys)
        {
            this.Run(Global.DBDeleteCustomColumns, "CustomColumnSys", customColumnSys);
        }

        /// <summary>
        /// Stores the parent and place of each category; the lists run in parallel.
        /// </summary>
        public void UpdateColumnCategoryPosition(int organizationSys, List<int> columnCategorySys, List<int?> parentColumnCategorySys, List<int> positions)
        {
            for (int i = 0; i < columnCategorySys.Count; i++)
                this.Run(Global.DBUpdateColumnCategoryPosition, "OrganizationSys", organizationSys, "ColumnCategorySys", columnCategorySys[i],
                    "ParentColumnCategorySys", parentColumnCategorySys[i], "Position", positions[i]);
        }

        /// <summary>
        /// Stores the category and place of each custom column; the lists run in parallel.
        /// </summary>
        public void UpdateCustomColumnPosition(int organizationSys, List<int> customColumnSys, List<int> columnCategorySys, List<int> positions)
        {
            for (int i = 0; i < customColumnSys.Count; i++)
                this.Run(Global.DBUpdateCustomColumnPosition, "OrganizationSys", organizationSys, "CustomColumnSys", customColumnSys[i],
                    "ColumnCategorySys", columnCategorySys[i], "Position", positions[i]);
        }

        /// <summary>
        /// The contact column values matching every given criterion; <paramref name="isContact"/>
        /// true keeps the columns of people, false those of work-item controllers.
        /// </summary>
        public DataSet SearchContactColumnValues(int? contactColumnValueSys, int? contactSys, int? customColumnSys, string columnValue, bool? isContact)
        {
            return this.Run(Global.DBSearchContactColumnValues, "ContactColumnValueSys", contactColumnValueSys, "ContactSys", contactSys,
                "CustomColumnSys", customColumnSys, "ColumnValue", columnValue, "IsContact", isContact);
        }

        /// <summary>
        /// The future status column values matching every given criterion.
        /// </summary>
        public DataSet SearchFutureStatusColumnValues(int? futureStatusColumnValueSys, int? futureStatusSys, int? customColumnSys, string columnValue,
            int? contactSys, DateTime? fromDate, DateTime? toDate)
        {
            return this.Run(Global.DBSearchFutureStatusColumnValues, "FutureStatusColumnValueSys", futureStatusColumnValueSys,
                "FutureStatusSys", futureStatusSys, "CustomColumnSys", customColumnSys, "ColumnValue", columnValue, "ContactSys", contactSys,
                "FromDate", fromDate, "ToDate", toDate);
        }

        /// <summary>
        /// The status history column values matching every given criterion.
        /// </summary>
        public DataSet SearchStatusHistoryColumnValues(int? statusHistoryColumnValueSys, int? statusHistorySys, int? customColumnSys, string columnValue,
            int? contactSys, DateTime? fromDate, DateTime? toDate)
        {
            return this.Run(Global.DBSearchStatusHistoryColumnValues, "StatusHistoryColumnValueSys", statusHistoryColumnValueSys,
                "StatusHistorySys", statusHistorySys, "CustomColumnSys", customColumnSys, "ColumnValue", columnValue, "ContactSys", contactSys,
                "FromDate", fromDate, "ToDate", toDate);
        }

        /// <summary>
        /// The work item column values matching every given criterion.
        /// </summary>
        public DataSet SearchWorkItemColumnValues(int? workItemColumnValueSys, int? workItemSys, int? customColumnSys, string columnValue,
            int? organizationSys, int? contactSys)
        {
            return this.Run(Global.DBSearchWorkItemColumnValues, "WorkItemColumnValueSys", workItemColumnValueSys, "WorkItemSys", workItemSys,
                "CustomColumnSys", customColumnSys, "ColumnValue", columnValue, "OrganizationSys", organizationSys, "ContactSys", contactSys);
        }

        /// <summary>
        /// Saves a contact's column values (the lists run in parallel; a null key adds the value).
        /// </summary>
        public void InsertUpdateContactColumnValues(ArrayList<int?> contactColumnValueSys, int contactSys, ArrayList<int> customColumnSys,
            ArrayList<string> columnValues, bool isWorkItemController, bool refresh)
        {
            for (int i = 0; i < customColumnSys.Count; i++)
                this.Run(Global.DBInsertUpdateContactColumnValues, "ContactColumnValueSys", contactColumnValueSys[i], "ContactSys", contactSys,
                    "CustomColumnSys", customColumnSys[i], "ColumnValue", columnValues[i], "IsWorkItemController", isWorkItemController);
        }

        /// <summary>
        /// Saves a future status's column values (the lists run in parallel).
        /// </summary>
        public void InsertUpdateFutureStatusColumnValues(ArrayList<int?> futureStatusColumnValueSys, int futureStatusSys, ArrayList<int> customColumnSys,
            ArrayList<string> columnValues)
        {
            for (int i = 0; i < customColumnSys.Count; i++)
                this.Run(Global.DBInsertUpdateFutureStatusColumnValues, "FutureStatusColumnValueSys", futureStatusColumnValueSys[i],
                    "FutureStatusSys", futureStatusSys, "CustomColumnSys", customColumnSys[i], "ColumnValue", columnValues[i]);
        }

        /// <summary>
        /// Saves a status history entry's column values (the lists run in parallel).
        /// </summary>
        public void InsertUpdateStatusHistoryColumnValues(ArrayList<int?> statusHistoryColumnValueSys, int statusHistorySys, ArrayList<int> customColumnSys,
            ArrayList<string> columnValues)
        {
            for (int i = 0; i < customColumnSys.Count; i++)
                this.Run(Global.DBInsertUpdateStatusHistoryColumnValues, "StatusHistoryColumnValueSys", statusHistoryColumnValueSys[i],
                    "StatusHistorySys", statusHistorySys, "CustomColumnSys", customColumnSys[i], "ColumnValue", columnValues[i]);
        }

        /// <summary>
        /// Saves a work item's column values (the lists run in parallel), as changed by a contact.
        /// </summary>
        public void InsertUpdateWorkItemColumnValues(ArrayList<int?> workItemColumnValueSys, int workItemSys, ArrayList<int> customColumnSys,
            ArrayList<string> columnValues, int contactSys)
        {
            for (int i = 0; i < customColumnSys.Count; i++)
                this.Run(Global.DBInsertUpdateWorkItemColumnValues, "WorkItemColumnValueSys", workItemColumnValueSys[i], "WorkItemSys", workItemSys,
                    "CustomColumnSys", customColumnSys[i], "ColumnValue", columnValues[i], "ContactSys", contactSys);
        }

        /// <summary>
        /// A column value as it is stored: text in the invariant culture, dates as
        /// "yyyy-MM-dd HH:mm:ss" (in UTC when the column accounts for time zones), times as
        /// "hh:mm:ss", yes/no as "1"/"0"; null for no value.
        /// </summary>
        public string ConvertCustomColumnValueToDBType(SettingValueTypes settingValueType, object value, bool autoAccountForTimezone)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                if (autoAccountForTimezone)
                    date = date.ToUniversalTime();
                return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is TimeSpan)
                return ((TimeSpan)value).ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? "1" : "0";
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return text.Length == 0 ? null : text;
        }

        /// <summary>
        /// The extended properties of a custom column; all of them when
        /// <paramref name="propertyName"/> is null.
        /// </summary>
        public List<BDCustomColumnExtendedProperty> GetCustomColumnExtendedPropertiesEx(int organizationSys, int customColumnSys, string propertyName)
        {
            return DataAccess.DataAccessBase<BDCustomColumnExtendedProperty>.StaticListFromDataSet(
                this.Run(Global.DBGetCustomColumnExtendedProperties, "OrganizationSys", organizationSys, "CustomColumnSys", customColumnSys,
                    "PropertyName", propertyName));
        }

        /// <summary>
        /// The location tags of the organisation; only the tags in use when
        /// <paramref name="currentOnly"/>.
        /// </summary>
        public DataSet AdminGetTagList(bool currentOnly)
        {
            return this.Run(Global.DBGetTagList, "OrganizationSys", this.CurrentUser.OrganizationSys, "CurrentValue", currentOnly);
        }

        /// <summary>
        /// The work item status types with their colours.
        /// </summary>
        public DataSet GetWorkItemStatusTypes()
        {
            return this.Run(Global.DBGetWorkItemStatusTypes, "OrganizationSys", this.CurrentUser.OrganizationSys);
        }

        /// <summary>
        /// A stored file's record; its data too unless <paramref name="fileDataNull"/>.
        /// </summary>
        public DataSet GetFiles(int fileSys, bool currentValue, bool fileDataNull)
        {
            return this.Run(Global.DBGetFiles, "FileSys", fileSys, "CurrentValue", currentValue, "FileDataNull", fileDataNull);
        }

        /// <summary>
        /// The data of a stored file; null when there is none.
        /// </summary>
        public byte[] DownloadFile(int fileSys)
        {
            DataSet ds = this.GetFiles(fileSys, true, false);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || !ds.Tables[0].Columns.Contains("FileData"))
                return null;
            object data = ds.Tables[0].Rows[0]["FileData"];
            return data == DBNull.Value ? null : (byte[])data;
        }

        /// <summary>
        /// Stores a file for a custom column (replacing <paramref name="fileSys"/> when given) and
        /// links it to the column; the result holds the FileSys.
        /// </summary>
        public DataSet UpdateCustomColumnFile(int customColumnSys, string originalFileName, byte[] fileData, int? fileSys, bool currentValue)
        {
            DataSet file = this.Run(Global.DBInsertUpdateFiles, "FileSys", fileSys, "OriginalFileName", originalFileName, "FileData", fileData,
                "CurrentValue", currentValue);
            object newFileSys = FirstValue(file);
            if (newFileSys == null)
                return file;
            return this.Run(Global.DBUpdateCustomColumnFile, "CustomColumnSys", customColumnSys, "FileSys", Convert.ToInt32(newFileSys));
        }

        /// <summary>
        /// Deletes a stored file.
        /// </summary>
        public void DeleteFile(int fileSys)
        {
            this.Run(Global.DBDeleteFiles, "FileSys", fileSys);
        }

        /// <summary>
        /// Unlinks a custom column from its file.
        /// </summary>
        public void DeleteCustomColumnFile(int customColumnSys)
        {
            this.Run(Global.DBUpdateCustomColumnFile, "CustomColumnSys", customColumnSys, "FileSys", null);
        }
    }
}
