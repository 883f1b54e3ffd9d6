using System;

namespace HelperLibrary
{
    /// <summary>
    /// Lenient conversions of values read from grids, settings and the database.
    /// </summary>
    public static class AdvConvert
    {
        /// <summary>
        /// True for true, a non-zero number, or the text "true", "yes", "y", "on" or a non-zero
        /// number; false for anything else, null and DBNull included.
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            if (value == null || value is DBNull)
            {
                return false;
            }
            if (value is bool flag)
            {
                return flag;
            }
            if (value is string text)
            {
                text = text.Trim();
                if (bool.TryParse(text, out bool parsed))
                {
                    return parsed;
                }
                if (double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double number))
                {
                    return number != 0;
                }
                switch (text.ToLowerInvariant())
                {
                    case "yes":
                    case "y":
                    case "on":
                        return true;
                    default:
                        return false;
                }
            }
            if (value is IConvertible)
            {
                try
                {
                    return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) != 0;
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (InvalidCastException)
                {
                    return false;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Text for enum members.
    /// </summary>
    public static class EnumEx
    {
        /// <summary>
        /// Makes a member name readable: underscores become spaces and words are split where a
        /// lower-case letter or digit is followed by a capital, e.g. "MailingListEmailAddress" gives
        /// "Mailing List Email Address".
        /// </summary>
        public static string GetText(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            System.Text.StringBuilder text = new System.Text.StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_')
                {
                    if (text.Length > 0 && text[text.Length - 1] != ' ')
                    {
                        text.Append(' ');
                    }
                    continue;
                }
                if (i > 0 && char.IsUpper(c) && text.Length > 0 && text[text.Length - 1] != ' ')
                {
                    char previous = name[i - 1];
                    bool nextIsLower = i + 1 < name.Length && char.IsLower(name[i + 1]);
                    if (char.IsLower(previous) || char.IsDigit(previous) || (char.IsUpper(previous) && nextIsLower))
                    {
                        text.Append(' ');
                    }
                }
                text.Append(c);
            }
            return text.ToString().Trim();
        }
    }
}
