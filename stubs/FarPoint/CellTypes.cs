// Stand-in for the cell types of FarPoint Spread for Windows Forms (FarPoint.Win.Spread.CellType):
// each one turns a cell value into its shown text and an entered text back into a value.
using System;
using System.Globalization;

namespace FarPoint.Win.Spread.CellType
{
    /// <summary>
    /// What every cell type does: format a value for display and parse an entered text.
    /// </summary>
    public interface ICellType
    {
        /// <summary>
        /// Whether cells of this type refuse editing.
        /// </summary>
        bool IsReadOnly { get; }

        string Format(object value);

        object Parse(string text);
    }

    /// <summary>
    /// Shows the value as text; entered text is kept as a string.
    /// </summary>
    public class GeneralCellType : ICellType
    {
        public virtual bool IsReadOnly => false;

        public virtual string Format(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public virtual object Parse(string text)
        {
            return text;
        }
    }

    /// <summary>
    /// A text cell.
    /// </summary>
    public class TextCellType : GeneralCellType
    {
        public bool ReadOnly { get; set; }

        /// <summary>
        /// A static cell shows its text and cannot be edited.
        /// </summary>
        public bool Static { get; set; }

        public bool Multiline { get; set; }

        public bool WordWrap { get; set; }

        public override bool IsReadOnly => ReadOnly || Static;
    }

    public enum LeadingZero
    {
        UseRegional,
        Yes
    }

    /// <summary>
    /// A number cell: shows its value with DecimalPlaces decimals and parses entered numbers.
    /// </summary>
    public class NumberCellType : ICellType
    {
        public int DecimalPlaces { get; set; } = 2;

        /// <summary>
        /// The smallest value an entry may have; smaller entries are raised to it.
        /// </summary>
        public double MinimumValue { get; set; } = double.MinValue;

        public bool ReadOnly { get; set; }

        public bool Static { get; set; }

        /// <summary>
        /// Yes shows a zero before the decimal point of values below one (0.50, not .50).
        /// </summary>
        public LeadingZero LeadingZero { get; set; }

        public bool IsReadOnly => ReadOnly || Static;

        public string Format(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (!double.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out double number))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            return number.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture);
        }

        public object Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            if (!double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double number))
            {
                return text;
            }
            return Math.Max(number, MinimumValue);
        }
    }

    /// <summary>
    /// A check box cell: its value is true or false.
    /// </summary>
    public class CheckBoxCellType : ICellType
    {
        public bool IsReadOnly => false;

        public string Format(object value)
        {
            return ToBoolean(value) ? "True" : "False";
        }

        public object Parse(string text)
        {
            return ToBoolean(text);
        }

        /// <summary>
        /// Reads a stored value as checked or not: true, 1, Y and Yes count as checked.
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (value is bool b)
            {
                return b;
            }
            string text = Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim() ?? string.Empty;
            return text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1"
                || text.Equals("Y", StringComparison.OrdinalIgnoreCase) || text.Equals("Yes", StringComparison.OrdinalIgnoreCase);
        }
    }
}
