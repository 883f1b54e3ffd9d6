using System;
using CydeDor;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A display format of custom column values (a row of eb_GetDataTypeFormats): the value type it
    /// applies to and a .NET format string, for text values the kind of text.
    /// </summary>
    public class BDDataTypeFormats : IBasicData
    {
        public int DataTypeFormatSys { get; set; }
        public string DataTypeFormatName { get; set; }
        public int SettingValueTypeSys { get; set; }
        public string Format { get; set; }
        public int StringDataFormatSys { get; set; }
        public bool CurrentValue { get; set; } = true;

        public int Sys { get { return DataTypeFormatSys; } }
        public string Name { get { return DataTypeFormatName; } }

        /// <summary>
        /// The value type the format applies to.
        /// </summary>
        public SettingValueTypes SettingValueType
        {
            get { return (SettingValueTypes)this.SettingValueTypeSys; }
        }

        /// <summary>
        /// The kind of text for a text format.
        /// </summary>
        public StringDataFormats StringDataFormat
        {
            get { return (StringDataFormats)this.StringDataFormatSys; }
        }

        /// <summary>
        /// Splits a custom date-time format such as "MM/dd/yyyy hh:mm tt" at its first time
        /// specifier into the date part ("MM/dd/yyyy") and the time part ("hh:mm tt"), for a date
        /// picker and a time picker. When <paramref name="splitTime"/> is false the date format is
        /// the whole format. A standard one-letter format ("d", "M", "Y") is not split: false.
        /// </summary>
        public bool TrySplitDateTimeFormatForDateTimeControls(bool splitTime, out string dateFormat, out string timeFormat)
        {
            dateFormat = null;
            timeFormat = null;
            string format = this.Format;
            if (string.IsNullOrWhiteSpace(format) || format.Trim().Length < 2)
                return false;

            int timeIndex = -1;
            bool quoted = false;
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if (c == '\'' || c == '"')
                    quoted = !quoted;
                else if (!quoted && "Hhmstf".IndexOf(c) >= 0)
                {
                    timeIndex = i;
                    break;
                }
            }

            if (timeIndex < 0)
            {
                dateFormat = format.Trim();
                return true;
            }

            timeFormat = format.Substring(timeIndex).Trim();
            dateFormat = splitTime ? format.Substring(0, timeIndex).Trim() : format.Trim();
            return true;
        }

        public override string ToString()
        {
            return this.DataTypeFormatName;
        }
    }
}
