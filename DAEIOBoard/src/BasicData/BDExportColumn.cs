using System;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A column of a time card export template (a row of eb_GetExportColumns): a custom column of
    /// the contact, a payroll type's hours or the hours total, at its place (Order) in the export.
    /// </summary>
    public class BDExportColumn : IComparable<BDExportColumn>
    {
        /// <summary>
        /// What an export column holds. The screens spell two of the kinds two ways.
        /// </summary>
        public enum BDExportColumnType
        {
            Normal = 1,
            CustomColumn = 1,
            PayRollType = 2,
            PayrollType = 2,
            Total = 3,
            HoursTotal = 3
        }

        public int ExportColumnSys { get; set; }
        public int TimeCardTemplateSys { get; set; }
        public string ExportColumnName { get; set; }
        public int ExportColumnTypeSys { get; set; }
        /// <summary>
        /// The custom column or payroll type the column shows; -1 for none.
        /// </summary>
        public int ExportColumnTargetSys { get; set; }
        public int Order { get; set; }
        public bool ExcludedFromTotal { get; set; }
        public string MappedColumnName { get; set; }
        public int SettingValueTypeSys { get; set; }
        public int DataTypeFormatSys { get; set; }
        public int PhoneNumberFormat { get; set; }
        public string DefaultValue { get; set; }

        public BDExportColumnType ExportColumnType
        {
            get { return (BDExportColumnType)this.ExportColumnTypeSys; }
        }

        /// <summary>
        /// Export columns sort by their place in the export.
        /// </summary>
        public int CompareTo(BDExportColumn other)
        {
            return other == null ? 1 : this.Order.CompareTo(other.Order);
        }
    }
}
