using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// Reading, formatting and selecting custom column values.
    /// </summary>
    public partial class DACustomColumns
    {
        #region Value kinds

        private static bool IsText(SettingValueTypes type)
        {
            return type == SettingValueTypes.String || type == SettingValueTypes.Text || type == SettingValueTypes.StringEncrypted
                || type == SettingValueTypes.MultilineTextbox || type == SettingValueTypes.Password || type == SettingValueTypes.Url;
        }

        private static bool IsWholeNumber(SettingValueTypes type)
        {
            return type == SettingValueTypes.INT || type == SettingValueTypes.BIGINT || type == SettingValueTypes.Int || type == SettingValueTypes.Int32
                || type == SettingValueTypes.Int64 || type == SettingValueTypes.Integer || type == SettingValueTypes.ExactNumber;
        }

        private static bool IsNumber(SettingValueTypes type)
        {
            return type == SettingValueTypes.DECIMAL || type == SettingValueTypes.Decimal || type == SettingValueTypes.DOUBLE
                || type == SettingValueTypes.Double || type == SettingValueTypes.DoubleFloat;
        }

        private static bool IsDate(SettingValueTypes type)
        {
            return type == SettingValueTypes.DATETIME || type == SettingValueTypes.DATE || type == SettingValueTypes.SMALLDATETIME
                || type == SettingValueTypes.DateTime || type == SettingValueTypes.Date || type == SettingValueTypes.DateOnly;
        }

        private static bool IsTime(SettingValueTypes type)
        {
            return type == SettingValueTypes.TIME || type == SettingValueTypes.Time || type == SettingValueTypes.TimeOnly;
        }

        private static bool IsYesNo(SettingValueTypes type)
        {
            return type == SettingValueTypes.BOOLEAN || type == SettingValueTypes.BOOL || type == SettingValueTypes.Bool
                || type == SettingValueTypes.Boolean || type == SettingValueTypes.YesNo || type == SettingValueTypes.CheckMark;
        }

        #endregion

        /// <summary>
        /// A stored column value as a value of the column's type: long for whole numbers, decimal
        /// for numbers, DateTime for dates, TimeSpan for times, bool for yes/no, else the text.
        /// Null for an empty value or one that does not read as the type.
        /// </summary>
        public static object ParseColumnValue(SettingValueTypes settingValueType, string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            CultureInfo invariant = CultureInfo.InvariantCulture;
            if (IsWholeNumber(settingValueType))
            {
                long number;
                return long.TryParse(value, NumberStyles.Integer, invariant, out number) ? (object)number : null;
            }
            if (IsNumber(settingValueType))
            {
                decimal number;
                return decimal.TryParse(value, NumberStyles.Number, invariant, out number) ? (object)number : null;
            }
            if (IsDate(settingValueType))
            {
                DateTime date;
                return DateTime.TryParse(value, invariant, DateTimeStyles.None, out date) || DateTime.TryParse(value, out date) ? (object)date : null;
            }
            if (IsTime(settingValueType))
            {
                TimeSpan time;
                DateTime date;
                if (TimeSpan.TryParse(value, invariant, out time))
                    return time;
                return DateTime.TryParse(value, invariant, DateTimeStyles.None, out date) ? (object)date.TimeOfDay : null;
            }
            if (IsYesNo(settingValueType))
            {
                string v = value.Trim().ToLowerInvariant();
                if (v == "1" || v == "true" || v == "yes" || v == "y")
                    return true;
                if (v == "0" || v == "false" || v == "no" || v == "n")
                    return false;
                return null;
            }
            return value;
        }

        /// <summary>
        /// A column's value as the board shows it, by the column's type, format and phone format.
        /// </summary>
        public static string GetColumnValueFormatted(BDCustomColumns customColumn, object value)
        {
            return GetColumnValueFormatted(customColumn, customColumn.DataTypeFormat, value);
        }

        /// <summary>
        /// A column's value as the board shows it, in the given format.
        /// </summary>
        public static string GetColumnValueFormatted(BDCustomColumns customColumn, BDDataTypeFormats dataTypeFormat, object value)
        {
            // A date of a column that accounts for time zones is stored in UTC and shown in local time.
            if (customColumn.AutoAccountForTimezone && value is string && IsDate(customColumn.SettingValueType))
            {
                object date = ParseColumnValue(customColumn.SettingValueType, (string)value);
                if (date is DateTime)
                    value = DateTime.SpecifyKind((DateTime)date, DateTimeKind.Utc).ToLocalTime();
            }
            return GetColumnValueFormatted(customColumn.SettingValueType, dataTypeFormat, value, customColumn.PhoneNumberFormat);
        }

        /// <summary>
        /// A value of the given type as the board shows it in the given format.
        /// </summary>
        public static string GetColumnValueFormatted(SettingValueTypes settingValueType, BDDataTypeFormats dataTypeFormat, object value)
        {
            return GetColumnValueFormatted(settingValueType, dataTypeFormat, value, PhoneNumberFormats.Default);
        }

        /// <summary>
        /// A value of the given type as the board shows it: empty for no value; numbers, dates and
        /// times in the format's .NET format string (current culture); yes/no as "Yes"/"No"; text
        /// as its string format says (upper or lower case, phone numbers in
        /// <paramref name="phoneNumberFormat"/>, passwords masked). A value that does not read as
        /// its type is shown as it is.
        /// </summary>
        public static string GetColumnValueFormatted(SettingValueTypes settingValueType, BDDataTypeFormats dataTypeFormat, object value,
            PhoneNumberFormats phoneNumberFormat)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            string text = value as string;
            if (text != null && text.Length == 0)
                return string.Empty;

            string format = dataTypeFormat != null && !string.IsNullOrEmpty(dataTypeFormat.Format) ? dataTypeFormat.Format : null;
            object typed = text != null ? ParseColumnValue(settingValueType, text) : value;
            if (typed == null)
                return text ?? Convert.ToString(value, CultureInfo.CurrentCulture);

            if (IsYesNo(settingValueType))
                return Convert.ToBoolean(typed, CultureInfo.InvariantCulture) ? "Yes" : "No";

            if (typed is DateTime)
                return format == null ? ((DateTime)typed).ToString(CultureInfo.CurrentCulture) : ((DateTime)typed).ToString(format, CultureInfo.CurrentCulture);

            if (typed is TimeSpan)
            {
                TimeSpan time = (TimeSpan)typed;
                if (format == null)
                    return time.ToString();
                try
                {
                    return time.ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    // A date-time pattern such as "hh:mm tt" formats the time of day.
                    return DateTime.Today.Add(time).ToString(format, CultureInfo.CurrentCulture);
                }
            }

            if (typed is IFormattable && !(typed is string))
                return format == null ? ((IFormattable)typed).ToString(null, CultureInfo.CurrentCulture) : ((IFormattable)typed).ToString(format, CultureInfo.CurrentCulture);

            string s = Convert.ToString(typed, CultureInfo.CurrentCulture);
            if (dataTypeFormat == null)
                return s;
            switch (dataTypeFormat.StringDataFormat)
            {
                case StringDataFormats.TextUpperCase:
                    return s.ToUpper(CultureInfo.CurrentCulture);
                case StringDataFormats.TextLowerCase:
                    return s.ToLower(CultureInfo.CurrentCulture);
                case StringDataFormats.Password:
                case StringDataFormats.Masked:
                    return new string('*', 8);
                case StringDataFormats.PhoneNumber:
                case StringDataFormats.Phone:
                    return FormatPhoneNumber(s, phoneNumberFormat);
                default:
                    return s;
            }
        }

        /// <summary>
        /// A phone number without its formatting: its digits, with a leading "+" kept. Null or
        /// empty gives an empty string. For example "+1 (555) 555-0100" gives "+15555550100".
        /// </summary>
        public static string UnformatPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber))
                return string.Empty;
            StringBuilder digits = new StringBuilder(phoneNumber.Length);
            string trimmed = phoneNumber.Trim();
            if (trimmed.StartsWith("+"))
                digits.Append('+');
            foreach (char c in trimmed)
                if (c >= '0' && c <= '9')
                    digits.Append(c);
            return digits.ToString();
        }

        /// <summary>
        /// A North American number (ten digits, or eleven beginning with 1) in the given form:
        /// National "(555) 555-0100", International "+1 555-555-0100", E164 "+15555550100",
        /// RFC3966 "tel:+1-555-555-0100"; None and Default give the national form. Other numbers
        /// are shown as they are.
        /// </summary>
        private static string FormatPhoneNumber(string phoneNumber, PhoneNumberFormats phoneNumberFormat)
        {
            string digits = UnformatPhoneNumber(phoneNumber).TrimStart('+');
            if (digits.Length == 11 && digits[0] == '1')
                digits = digits.Substring(1);
            if (digits.Length != 10)
                return phoneNumber;
            string area = digits.Substring(0, 3), exchange = digits.Substring(3, 3), line = digits.Substring(6);
            switch (phoneNumberFormat)
            {
                case PhoneNumberFormats.International:
                    return string.Format("+1 {0}-{1}-{2}", area, exchange, line);
                case PhoneNumberFormats.E164:
                    return "+1" + digits;
                case PhoneNumberFormats.RFC3966:
                    return string.Format("tel:+1-{0}-{1}-{2}", area, exchange, line);
                default:
                    return string.Format("({0}) {1}-{2}", area, exchange, line);
            }
        }

        /// <summary>
        /// The columns of <paramref name="customColumns"/> beneath the categories of
        /// <paramref name="system"/> (those with that SystemName and all their sub-categories).
        /// </summary>
        public static List<BDCustomColumns> GetColumnsRecursiveBeneathCategory(IEnumerable<BDColumnCategories> columnCategories,
            IEnumerable<BDCustomColumns> customColumns, ColumnCategorySystems system)
        {
            List<BDColumnCategories> categories = columnCategories == null ? new List<BDColumnCategories>() : columnCategories.ToList();
            HashSet<int> beneath = new HashSet<int>(categories.Where(x => x.System == system).Select(x => x.ColumnCategorySys));
            bool added = beneath.Count > 0;
            while (added)
            {
                added = false;
                foreach (BDColumnCategories category in categories)
                    if (category.ParentColumnCategorySys.HasValue && beneath.Contains(category.ParentColumnCategorySys.Value)
                        && beneath.Add(category.ColumnCategorySys))
                        added = true;
            }
            return customColumns == null ? new List<BDCustomColumns>() : customColumns.Where(x => beneath.Contains(x.ColumnCategorySys)).ToList();
        }

        /// <summary>
        /// The columns of <paramref name="customColumns"/> shown for any of the user types in
        /// <paramref name="userTypeBitLegend"/> (all when it is 0).
        /// </summary>
        public static List<BDCustomColumns> FilterList(IEnumerable<BDCustomColumns> customColumns, UserTypeBitLegendModes userTypeBitLegend)
        {
            return FilterList(customColumns, null, userTypeBitLegend);
        }

        /// <summary>
        /// The columns of <paramref name="customColumns"/> an organisation filter takes (all when
        /// it is null or unknown).
        /// </summary>
        public static List<BDCustomColumns> FilterList(IEnumerable<BDCustomColumns> customColumns, int? organizationFilterSys)
        {
            return FilterList(customColumns, organizationFilterSys, (UserTypeBitLegendModes)0);
        }

        /// <summary>
        /// The columns of <paramref name="customColumns"/> an organisation filter takes and shown
        /// for any of the user types in <paramref name="userTypeBitLegend"/> (0 for all).
        /// </summary>
        public static List<BDCustomColumns> FilterList(IEnumerable<BDCustomColumns> customColumns, int? organizationFilterSys, UserTypeBitLegendModes userTypeBitLegend)
        {
            if (customColumns == null)
                return new List<BDCustomColumns>();
            int bits = (int)userTypeBitLegend;
            HashSet<int> allowed = FilterDataSys(organizationFilterSys, FilterDataTypes.CustomColumns);
            return customColumns.Where(x => (bits == 0 || (x.UserTypeBitLegend & bits) != 0) && (allowed == null || allowed.Contains(x.CustomColumnSys))).ToList();
        }

        /// <summary>
        /// The cached columns of the organisation shown for any of the given user types.
        /// </summary>
        public static List<BDCustomColumns> FilterList(UserTypeBitLegendModes userTypeBitLegend)
        {
            return FilterList(CurrentObject.List, null, userTypeBitLegend);
        }

        /// <summary>
        /// The cached columns the organisation filter takes and shown for any of the given user
        /// types.
        /// </summary>
        public static List<BDCustomColumns> FilterList(int? organizationSys = null, UserTypeBitLegendModes orColumnTypeSys = 0)
        {
            return FilterList(CurrentObject.List, organizationSys, orColumnTypeSys);
        }

        /// <summary>
        /// The cached columns of the status categories shown for the given user types.
        /// </summary>
        public static List<BDCustomColumns> GetStatusColumns(UserTypeBitLegendModes userTypeBitLegend)
        {
            return GetStatusColumns(null, userTypeBitLegend);
        }

        /// <summary>
        /// The cached columns of the status categories the organisation filter takes, shown for the
        /// given user types.
        /// </summary>
        public static List<BDCustomColumns> GetStatusColumns(int? organizationFilterSys, UserTypeBitLegendModes userTypeBitLegend)
        {
            List<BDCustomColumns> statusColumns = GetColumnsRecursiveBeneathCategory(DAColumnCategories.CurrentObject.List, CurrentObject.List, ColumnCategorySystems.Status);
            return FilterList(statusColumns, organizationFilterSys, userTypeBitLegend).OrderBy(x => x.Position).ToList();
        }

        /// <summary>
        /// The cached columns of the status categories shown for a user type (Staff, Visitor,
        /// Patient: the bits 1, 2, 4).
        /// </summary>
        public static List<BDCustomColumns> GetStatusColumns(UserTypes userType)
        {
            return GetStatusColumns(null, (UserTypeBitLegendModes)(1 << ((int)userType - 1)));
        }

        /// <summary>
        /// The keys of the items of one kind an organisation filter takes; null when the filter is
        /// not given or not known, or takes every item of the kind.
        /// </summary>
        private static HashSet<int> FilterDataSys(int? organizationFilterSys, FilterDataTypes filterDataType)
        {
            if (!organizationFilterSys.HasValue)
                return null;
            BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.List.FirstOrDefault(x => x.OrganizationFilterSys == organizationFilterSys.Value);
            if (filter == null || filter.AllCustomColumns)
                return null;
            return new HashSet<int>(DAOrganizationFilterDetail.FilterDataSys(filter.OrganizationFilterSys, filterDataType, null, DAOrganizationFilterDetail.CurrentObject.List));
        }
    }
}
