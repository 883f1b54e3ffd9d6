using System;
using CydeDor;
using CydeDor.DataAccess;
using GlobalLibrary;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A custom column of an organisation (a row of eb_GetCustomColumns): its name, category, value
    /// type and format, and for a system column the board column it shows (MappedColumnName).
    /// </summary>
    public class BDCustomColumns : IBasicData
    {
        public int CustomColumnSys { get; set; }
        public int OrganizationSys { get; set; }
        public string ColumnName { get; set; }
        public string Description { get; set; }
        public int ColumnCategorySys { get; set; }
        public int DataTypeFormatSys { get; set; }
        public int SettingValueTypeSys { get; set; }
        public bool Required { get; set; }
        public bool UniqueValue { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsSystem { get; set; }
        public bool IsVirtual { get; set; }
        public string MappedColumnName { get; set; }
        public string MappedTableName { get; set; }
        public string DefaultValue { get; set; }
        public string DefaultText { get; set; }
        public int Length { get; set; }
        public int Position { get; set; }
        public bool AllowMultiline { get; set; }
        public bool AllowSelectMultiple { get; set; }
        public bool AutoAccountForTimezone { get; set; }
        public bool ShowOptionAsButton { get; set; }
        public int UserTypeBitLegend { get; set; }
        public int FileSys { get; set; }
        public int PhoneNumberFormatSys { get; set; }
        public bool CurrentValue { get; set; } = true;

        /// <summary>
        /// The value type of the column.
        /// </summary>
        public SettingValueTypes SettingValueType
        {
            get { return (SettingValueTypes)this.SettingValueTypeSys; }
        }

        /// <summary>
        /// How phone numbers of the column are shown.
        /// </summary>
        public PhoneNumberFormats PhoneNumberFormat
        {
            get { return (PhoneNumberFormats)this.PhoneNumberFormatSys; }
        }

        /// <summary>
        /// The user types the column is shown for, as bits.
        /// </summary>
        public UserTypeBitLegendModes UserTypeBitLegendMode
        {
            get { return (UserTypeBitLegendModes)this.UserTypeBitLegend; }
        }

        /// <summary>
        /// The board column a system column shows, by MappedColumnName; None otherwise.
        /// </summary>
        public CustomColumnMappedColumn MappedColumn
        {
            get
            {
                CustomColumnMappedColumn mapped;
                return !string.IsNullOrEmpty(this.MappedColumnName) && Enum.TryParse(this.MappedColumnName, true, out mapped) ? mapped : CustomColumnMappedColumn.None;
            }
        }

        /// <summary>
        /// The standard board column a virtual system column stands for; null for other columns.
        /// </summary>
        public StandardColumns? StandardColumn
        {
            get
            {
                StandardColumns standard;
                if (this.IsSystem && this.IsVirtual && !string.IsNullOrEmpty(this.MappedColumnName) && Enum.TryParse(this.MappedColumnName, true, out standard))
                    return standard;
                return null;
            }
        }

        /// <summary>
        /// The column's display format from the cached formats; null when it has none.
        /// </summary>
        public BDDataTypeFormats DataTypeFormat
        {
            get { return this.DataTypeFormatSys > 0 ? DADataTypeFormats.CurrentObject.ItemBySys(this.DataTypeFormatSys) : null; }
        }

        /// <summary>
        /// Whether the column is offered in the settings form: visible, and a system column only
        /// when <paramref name="includeSystemColumns"/> or when it stands for a board column.
        /// </summary>
        public bool IsVisibleInSettingsForm(bool includeSystemColumns)
        {
            return this.IsVisible && (includeSystemColumns || !this.IsSystem || this.IsVirtual);
        }

        public override string ToString()
        {
            return this.ColumnName;
        }

        public int Sys
        {
            get { return this.CustomColumnSys; }
        }

        public string Name
        {
            get { return this.ColumnName; }
        }
    }
}
