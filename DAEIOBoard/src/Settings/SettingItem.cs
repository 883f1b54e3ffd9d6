/*
 * Holds one setting's three layered values (user, organisation, default) as strings and turns them
 * into typed values and back. Setting the user or organisation value runs a cancellable Changing
 * event, then stores the text, sets the matching changed flag and raises Changed. The SetStored
 * methods load values from storage without events and clear those flags. EffectiveValue picks
 * which layer applies, and the Ex properties pass that text through ConvertToValueType, which maps
 * the SettingValueTypes member to a ValueKind with KindOf and, for enum lists, to an enum type
 * with EnumOf. ConvertValueToString is the reverse, and dictionary kinds round-trip through a
 * small flat JSON reader and writer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A setting held in memory: the user's, the organisation's and the default value as strings,
    /// converted to the setting's value type on reading the *Ex members. Changing a value raises
    /// the Changing event (which may cancel it) and then the Changed event.
    /// </summary>
    [Serializable]
    public class SettingItem : ISettingItem
    {
        /// <summary>The form dates and times are stored in.</summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>The form times of day are stored in.</summary>
        public const string TimeFormat = "HH:mm";

        /// <summary>
        /// Null means there is no value at this level, so EffectiveValue falls through to the next
        /// one; an empty string is a value and stops the fall-through.
        /// </summary>
        private string userSettingValue;
        /// <summary>
        /// The organisation's value; when Locked is true and this is not null, it overrides the
        /// user's value.
        /// </summary>
        private string organizationUserSettingValue;
        /// <summary>
        /// The last fallback for EffectiveValue and OrganizationUserSettingValueEx.
        /// </summary>
        private string defaultValue;

        /// <summary>
        /// Visible starts as true here, while the other constructor takes it from its argument; the
        /// remaining flags start false.
        /// </summary>
        public SettingItem()
        {
            Visible = true;
        }

        public SettingItem(SettingTypes settingType, SettingValueTypes settingValueType, string description, bool visible)
        {
            SettingType = settingType;
            SettingValueType = settingValueType;
            Description = description;
            Visible = visible;
        }

        #region Properties

        public virtual SettingTypes SettingType { get; set; }

        public virtual SettingValueTypes SettingValueType { get; set; }

        public virtual int SettingGroupSys { get; set; }

        /// <summary>
        /// Set by SetStoredOrganizationValue and read only by EffectiveValue in this class.
        /// </summary>
        public virtual bool Locked { get; set; }

        public virtual bool Visible { get; set; }

        public virtual bool Encrypted { get; set; }

        /// <summary>
        /// Set to true by the UserSettingValue setter once a change goes through, and cleared by
        /// SetStoredUserValue.
        /// </summary>
        public virtual bool UserValueChanged { get; set; }

        public virtual bool OrganizationValueChanged { get; set; }

        public virtual string Description { get; set; }

        public virtual int Position { get; set; }

        /// <summary>
        /// Left out of serialization, so Tag is null after a serialization round trip; Clone gives
        /// the copy the same object.
        /// </summary>
        [NonSerialized]
        private object tag;

        public virtual object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public virtual string UserSettingValue
        {
            get { return userSettingValue; }
            set
            {
                // String equality compares the text, so assigning the same text (or null over
                // null) returns before any event, and handlers and UserValueChanged see only real
                // changes.
                if (value == userSettingValue)
                    return;
                // The args carry the proposed text, and any Changing handler can set Cancel; the
                // field still holds the old value while the handlers run.
                CancelEventArgs<string> e = new CancelEventArgs<string>(value);
                UserSettingValueChanging?.Invoke(this, e);
                if (e.Cancel)
                    return;
                // The text is stored only when no handler cancelled, and the flag is set before
                // Changed fires so its handlers already see it.
                userSettingValue = value;
                UserValueChanged = true;
                UserSettingValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual string OrganizationUserSettingValue
        {
            get { return organizationUserSettingValue; }
            set
            {
                // Same order as the user setter: equal text is skipped, Changing may cancel, then
                // the text is stored, flagged and Changed is raised.
                if (value == organizationUserSettingValue)
                    return;
                CancelEventArgs<string> e = new CancelEventArgs<string>(value);
                OrganizationUserSettingValueChanging?.Invoke(this, e);
                if (e.Cancel)
                    return;
                organizationUserSettingValue = value;
                OrganizationValueChanged = true;
                OrganizationUserSettingValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike the two values above, the default raises no events and sets no changed flag.
        /// </summary>
        public virtual string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// The value that applies to the user: a locked organisation value, else the user's own,
        /// else the organisation's, else the default.
        /// </summary>
        public virtual string EffectiveValue
        {
            get
            {
                // A lock takes effect only when the organisation has a value; with Locked true and
                // no organisation value, the user's value still applies. Example: user "5",
                // organisation "3", default "1": locked gives "3", unlocked gives "5", and with
                // the user value null, unlocked gives "3".
                if (Locked && organizationUserSettingValue != null)
                    return organizationUserSettingValue;
                return userSettingValue ?? organizationUserSettingValue ?? defaultValue;
            }
        }

        public virtual object UserSettingValueEx
        {
            // Reads the effective value, not just the user's own, so it falls back through the
            // organisation and default values; the setter writes only the user level.
            get { return ConvertToValueType(EffectiveValue); }
            set { UserSettingValue = ConvertValueToString(value); }
        }

        public virtual object OrganizationUserSettingValueEx
        {
            // Falls back to the default when the organisation has no value, and ignores both the
            // user's value and the lock.
            get { return ConvertToValueType(organizationUserSettingValue ?? defaultValue); }
            set { OrganizationUserSettingValue = ConvertValueToString(value); }
        }

        public virtual object DefaultValueEx
        {
            get { return ConvertToValueType(defaultValue); }
            // The setter converts through the same type as the getters, so a Color default, for
            // example, is stored as its ARGB number.
            set { DefaultValue = ConvertValueToString(value); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Marking the backing field NonSerialized keeps handlers out of serialization, so a
        /// deserialized item has no subscribers.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<CancelEventArgs<string>> UserSettingValueChanging;

        [field: NonSerialized]
        public event EventHandler<CancelEventArgs<string>> OrganizationUserSettingValueChanging;

        [field: NonSerialized]
        public event EventHandler<EventArgs> UserSettingValueChanged;

        [field: NonSerialized]
        public event EventHandler<EventArgs> OrganizationUserSettingValueChanged;

        #endregion

        #region Conversion

        /// <summary>
        /// The stored text as a value of the setting's type: bool, int (an enum for a list of an
        /// enum's values or names), long, decimal, double, float, DateTime, TimeSpan, Color, a
        /// MapArrayList&lt;int, bool&gt; for the option lists, else the text. Null or empty text
        /// gives the type's empty value (false, 0, null). Text that does not read as the type
        /// throws a FormatException.
        /// </summary>
        public virtual object ConvertToValueType(string value)
        {
            return ConvertToValueType(SettingValueType, value);
        }

        /// <summary>The value as the text it is stored as; the reverse of ConvertToValueType.</summary>
        public virtual string ConvertValueToString(object value)
        {
            return ConvertValueToString(SettingValueType, value);
        }

        public static object ConvertToValueType(SettingValueTypes type, string value)
        {
            // All parsing uses the invariant culture, so stored text reads the same on every
            // machine; only the DateTime fallback below uses the current culture.
            CultureInfo invariant = CultureInfo.InvariantCulture;
            bool empty = string.IsNullOrEmpty(value);
            // KindOf folds the many SettingValueTypes members into a few kinds. A member it does
            // not list becomes Integer if its name ends in "_ID"; otherwise it becomes Text and
            // the string is returned as is.
            switch (KindOf(type))
            {
                case ValueKind.Boolean:
                    if (empty)
                        return false;
                    // Case and surrounding spaces are ignored, and "-1" counts as true as well as
                    // "1". Example: " Yes " becomes "yes" and gives true, while "maybe" throws.
                    string v = value.Trim().ToLowerInvariant();
                    if (v == "1" || v == "true" || v == "yes" || v == "y" || v == "-1")
                        return true;
                    if (v == "0" || v == "false" || v == "no" || v == "n")
                        return false;
                    throw new FormatException(string.Format("'{0}' is not a yes/no value.", value));
                case ValueKind.Integer:
                    // A list of an enum's values or names reads as that enum, from its number or its name.
                    Type list = EnumOf(type);
                    if (list != null)
                        return Enum.Parse(list, empty ? "0" : value.Trim());
                    // NumberStyles.Integer allows a leading sign and surrounding spaces but no
                    // thousands separators; a number outside the int range throws
                    // OverflowException rather than FormatException.
                    return empty ? 0 : int.Parse(value.Trim(), NumberStyles.Integer, invariant);
                case ValueKind.Long:
                    return empty ? 0L : long.Parse(value.Trim(), NumberStyles.Integer, invariant);
                case ValueKind.Decimal:
                    // NumberStyles.Number allows a decimal point and invariant thousands
                    // separators, so "1,234.5" reads as 1234.5; the Float style below also allows
                    // an exponent such as "1e3" but no separators.
                    return empty ? 0m : decimal.Parse(value.Trim(), NumberStyles.Number, invariant);
                case ValueKind.Double:
                    return empty ? 0d : double.Parse(value.Trim(), NumberStyles.Float, invariant);
                case ValueKind.Single:
                    return empty ? 0f : float.Parse(value.Trim(), NumberStyles.Float, invariant);
                case ValueKind.DateTime:
                    // Empty text gives null rather than DateTime.MinValue, so callers of the Ex
                    // getters must expect null for the date and time-of-day kinds.
                    if (empty)
                        return null;
                    DateTime date;
                    // The stored forms are tried first, exactly and in the invariant culture; a
                    // date with no time part matches "yyyy-MM-dd" and gives midnight.
                    if (DateTime.TryParseExact(value.Trim(), new[] { DateTimeFormat, "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss" }, invariant, DateTimeStyles.None, out date))
                        return date;
                    // A date typed into an editor is read in the user's own format.
                    return DateTime.Parse(value.Trim(), CultureInfo.CurrentCulture);
                case ValueKind.TimeOfDay:
                    if (empty)
                        return null;
                    // The text is parsed as a TimeSpan and added to today's date, so the date part
                    // depends on the day it is read; "07:30" gives today at 07:30.
                    return DateTime.Today.Add(TimeSpan.Parse(value.Trim(), invariant));
                case ValueKind.TimeSpan:
                    // Durations stay TimeSpan, and empty text gives TimeSpan.Zero, unlike the null
                    // of the date kinds.
                    return empty ? TimeSpan.Zero : TimeSpan.Parse(value.Trim(), invariant);
                case ValueKind.Color:
                    if (empty)
                        return Color.Empty;
                    // ColorRGB is kept as three comma-separated components; "255, 128, 0" gives
                    // red 255, green 128, blue 0 with full alpha. A component outside 0 to 255
                    // makes FromArgb throw ArgumentException.
                    if (type == SettingValueTypes.ColorRGB)
                    {
                        string[] rgb = value.Split(',');
                        if (rgb.Length != 3)
                            throw new FormatException(string.Format("'{0}' is not a red, green, blue colour.", value));
                        return Color.FromArgb(int.Parse(rgb[0].Trim(), invariant), int.Parse(rgb[1].Trim(), invariant), int.Parse(rgb[2].Trim(), invariant));
                    }
                    // A plain Color is one signed 32-bit ARGB number, the form that
                    // ConvertValueToString writes with ToArgb.
                    return Color.FromArgb(int.Parse(value.Trim(), NumberStyles.Integer, invariant));
                case ValueKind.OptionMap:
                    // A new map is returned even for empty text, never null, so callers can
                    // enumerate it directly.
                    MapArrayList<int, bool> map = new MapArrayList<int, bool>();
                    if (empty)
                        return map;
                    // The checked-combo editor gives the checked keys (numbers or tool bar item names) joined by ",".
                    if (value.IndexOf('=') < 0)
                    {
                        // Every listed key is stored as true. A key that is not a number is read
                        // as a member name of GlobalLibrary.ToolStripItemType and stored as that
                        // member's number. Example: "3,5" gives 3=true and 5=true.
                        foreach (string key in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            int number;
                            map.BinaryAdd(int.TryParse(key.Trim(), NumberStyles.Integer, invariant, out number) ? number : (int)Enum.Parse(typeof(GlobalLibrary.ToolStripItemType), key.Trim()), true);
                        }
                        return map;
                    }
                    // Otherwise the text is in the stored form that ConvertValueToString writes:
                    // pairs split on ";", each "key=flag", with the flag read as a Bool. Example:
                    // "3=1;5=0" gives 3 true and 5 false, while "3=1=2" throws.
                    foreach (string pair in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = pair.Split('=');
                        if (parts.Length != 2)
                            throw new FormatException(string.Format("'{0}' is not a list of key=value pairs.", value));
                        map.BinaryAdd(int.Parse(parts[0].Trim(), invariant), (bool)ConvertToValueType(SettingValueTypes.Bool, parts[1]));
                    }
                    return map;
                case ValueKind.Dictionary:
                    // Dictionary kinds hold a flat JSON object, and empty text gives null.
                    return empty ? null : ParseFlatJson(value);
                default:
                    // Text, and any kind without its own case, returns the stored string
                    // unchanged, including null.
                    return value;
            }
        }

        public static string ConvertValueToString(SettingValueTypes type, object value)
        {
            // Null and DBNull both become null, so the property setter stores "no value" and
            // EffectiveValue falls through to the next level.
            if (value == null || value is DBNull)
                return null;
            CultureInfo invariant = CultureInfo.InvariantCulture;
            if (value is string)
            {
                // Text is taken as typed, after checking that it reads as the setting's type.
                // A name picked from an enum's list is stored as its number.
                string text = (string)value;
                // Parsing here acts as a check: bad text throws before any setter stores it, and
                // the parsed result is kept only for enums. Example: for an enum list type, a
                // member's name comes back as its number in text, while "007" for an Int setting
                // is stored as "007".
                object read = ConvertToValueType(type, text);
                return read is Enum ? Convert.ToInt64(read, invariant).ToString(invariant) : text;
            }
            // Typed values are written in the invariant forms that ConvertToValueType reads back.
            switch (KindOf(type))
            {
                case ValueKind.Boolean:
                    // Written as "True" or "False", which the reader accepts because it
                    // lower-cases the text first.
                    return Convert.ToBoolean(value, invariant) ? "True" : "False";
                case ValueKind.DateTime:
                    // The full DateTimeFormat is used for every date kind, so the time part is
                    // kept even for date-only types.
                    return Convert.ToDateTime(value, invariant).ToString(DateTimeFormat, invariant);
                case ValueKind.TimeOfDay:
                    // A TimeSpan is added to today first, so both a TimeSpan and a DateTime are
                    // written as "HH:mm"; seconds are dropped, so 07:30:45 gives "07:30".
                    return (value is TimeSpan ? DateTime.Today.Add((TimeSpan)value) : Convert.ToDateTime(value, invariant)).ToString(TimeFormat, invariant);
                case ValueKind.TimeSpan:
                    // A DateTime gives its time of day, and the "c" format writes 90 minutes as
                    // "01:30:00". Any value that is neither DateTime nor TimeSpan fails the cast.
                    return (value is DateTime ? ((DateTime)value).TimeOfDay : (TimeSpan)value).ToString("c", invariant);
                case ValueKind.Color:
                    // The cast requires a Color. ColorRGB drops the alpha, while a plain Color
                    // keeps it inside the ARGB number.
                    Color color = (Color)value;
                    if (type == SettingValueTypes.ColorRGB)
                        return string.Format(invariant, "{0},{1},{2}", color.R, color.G, color.B);
                    return color.ToArgb().ToString(invariant);
                case ValueKind.OptionMap:
                    StringBuilder text = new StringBuilder();
                    // Always writes the key=flag form, so a map read from a checked-key list is
                    // stored in this form afterwards. An empty map gives empty text, which reads
                    // back as an empty map.
                    foreach (MapItem<int, bool> item in (MapArrayList<int, bool>)value)
                    {
                        if (text.Length > 0)
                            text.Append(';');
                        text.Append(item.Key.ToString(invariant)).Append('=').Append(item.Value ? "1" : "0");
                    }
                    return text.ToString();
                case ValueKind.Integer:
                case ValueKind.Long:
                    // Both integer kinds go through Int64, so an enum value from a list type is
                    // also written as its number.
                    return Convert.ToInt64(value, invariant).ToString(invariant);
                case ValueKind.Dictionary:
                    // The cast requires an IDictionary<string, object>, written in the form
                    // WriteFlatJson produces.
                    return WriteFlatJson((IDictionary<string, object>)value);
                default:
                    // Decimal, double and float end up here and are written with the invariant
                    // culture, so 1.5 is always "1.5".
                    return Convert.ToString(value, invariant);
            }
        }

        /// <summary>
        /// A JSON object of names and plain values ({"12":true,"15":"x"}) as a dictionary: true,
        /// false, null, numbers (as long or double) and strings.
        /// </summary>
        private static Dictionary<string, object> ParseFlatJson(string json)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // i is the read position shared by the skip and readString lambdas; each one leaves it
            // on the first character it did not consume.
            int i = 0;
            Func<string> error = () => string.Format("'{0}' is not a JSON object of plain values.", json);
            Action skip = () => { while (i < json.Length && char.IsWhiteSpace(json[i])) i++; };
            // readString expects i on an opening quote and leaves i just past the closing quote.
            // The escapes n, t, r and u are decoded, and any other escaped character is kept as
            // is, so an escaped quote or backslash gives that character.
            Func<string> readString = () =>
            {
                StringBuilder text = new StringBuilder();
                i++;
                while (i < json.Length && json[i] != '"')
                {
                    if (json[i] == '\\' && i + 1 < json.Length)
                    {
                        i++;
                        char c = json[i];
                        // For a u escape, the four hex digits after it become one char; for
                        // example 0041 appends 'A', and i then moves past the digits.
                        if (c == 'u' && i + 4 < json.Length)
                        {
                            text.Append((char)Convert.ToInt32(json.Substring(i + 1, 4), 16));
                            i += 4;
                        }
                        else
                            text.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c);
                    }
                    else
                        text.Append(json[i]);
                    i++;
                }
                // Reaching the end of the text without a closing quote throws.
                if (i >= json.Length)
                    throw new FormatException(error());
                i++;
                return text.ToString();
            };
            skip();
            // Leading whitespace is allowed, and then the text must start with '{'.
            if (i >= json.Length || json[i] != '{')
                throw new FormatException(error());
            i++;
            skip();
            // Each pass reads one quoted name, a colon and a value; the loop ends on '}' or at the
            // end of the text.
            while (i < json.Length && json[i] != '}')
            {
                if (json[i] != '"')
                    throw new FormatException(error());
                string name = readString();
                skip();
                if (i >= json.Length || json[i] != ':')
                    throw new FormatException(error());
                i++;
                skip();
                object value;
                // A quoted value is read as a string; anything else is read as a bare word up to a
                // comma, a brace or whitespace.
                if (i < json.Length && json[i] == '"')
                    value = readString();
                else
                {
                    int start = i;
                    while (i < json.Length && json[i] != ',' && json[i] != '}' && !char.IsWhiteSpace(json[i]))
                        i++;
                    string word = json.Substring(start, i - start);
                    long whole;
                    double number;
                    // Bare words become a bool, null, a long when they fit a whole number, or else
                    // a double. Example: "3" gives 3L, while "2.5" and "1e3" give doubles.
                    if (word == "true" || word == "false")
                        value = word == "true";
                    else if (word == "null")
                        value = null;
                    else if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                        value = whole;
                    else if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        value = number;
                    else
                        throw new FormatException(error());
                }
                // A repeated name keeps the last value instead of throwing.
                result[name] = value;
                skip();
                // A comma after the value is consumed, along with the whitespace that follows,
                // before the next name.
                if (i < json.Length && json[i] == ',')
                {
                    i++;
                    skip();
                }
            }
            // Running out of text before the closing brace throws.
            if (i >= json.Length)
                throw new FormatException(error());
            return result;
        }

        private static string WriteFlatJson(IDictionary<string, object> values)
        {
            // The builder starts with "{", so a length above 1 means a pair has already been
            // written and a comma is needed.
            StringBuilder json = new StringBuilder("{");
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (json.Length > 1)
                    json.Append(',');
                json.Append(Quote(pair.Key)).Append(':');
                if (pair.Value == null)
                    json.Append("null");
                else if (pair.Value is bool)
                    json.Append((bool)pair.Value ? "true" : "false");
                else if (pair.Value is string)
                    json.Append(Quote((string)pair.Value));
                else
                    json.Append(Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            return json.Append('}').ToString();
        }

        private static string Quote(string text)
        {
            // Backslashes are escaped before quotes, so the backslashes added for quotes are not
            // doubled. Example: a"b becomes "a\"b".
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>What a value type is kept as.</summary>
        protected enum ValueKind
        {
            /// <summary>
            /// KindOf falls back to Text for any type it does not map, and ConvertToValueType
            /// returns such text unchanged.
            /// </summary>
            Text,
            Boolean,
            Integer,
            Long,
            Decimal,
            Double,
            Single,
            DateTime,
            TimeOfDay,
            TimeSpan,
            Color,
            OptionMap,
            Dictionary
        }

        /// <summary>The enum whose values or names the setting's list offers, or null.</summary>
        protected static Type EnumOf(SettingValueTypes type)
        {
            // Only these types are read as enums; every other Integer kind, including the other
            // _ID types, stays a plain int.
            switch (type)
            {
                case SettingValueTypes.ButtonFormatType_ID:
                    return typeof(GlobalLibrary.ButtonFormatTypes);
                case SettingValueTypes.ScheduleViewType_ID:
                    return typeof(GlobalLibrary.ScheduleViewTypes);
                case SettingValueTypes.CalendarSyncInterface_ID:
                    return typeof(GlobalLibrary.SynchronizationInterface);
                case SettingValueTypes.LeftClickMouseFunction_ID:
                    return typeof(GlobalLibrary.LeftMouseClickFunctions);
                case SettingValueTypes.MiniViewBackgroundColorOptions_ID:
                    return typeof(GlobalLibrary.MiniViewBackgroundColorOptions);
                case SettingValueTypes.ExitButtonMode_ID:
                    return typeof(GlobalLibrary.ExitButtonOptions);
                case SettingValueTypes.GuestPopupNotificationMode:
                    return typeof(GuestPopupNotificationMode);
            }
            return null;
        }

        protected static ValueKind KindOf(SettingValueTypes type)
        {
            switch (type)
            {
                case SettingValueTypes.Bool:
                case SettingValueTypes.BOOL:
                case SettingValueTypes.BOOLEAN:
                case SettingValueTypes.Boolean:
                case SettingValueTypes.YesNo:
                case SettingValueTypes.CheckMark:
                case SettingValueTypes.NUM_BOOLEAN:
                    return ValueKind.Boolean;
                case SettingValueTypes.Int:
                case SettingValueTypes.INT:
                case SettingValueTypes.Int32:
                case SettingValueTypes.Integer:
                case SettingValueTypes.SbyteNumber:
                case SettingValueTypes.Byte:
                case SettingValueTypes.OpacityBoard:
                case SettingValueTypes.OpacityContainer:
                case SettingValueTypes.FilterScenarioIndex:
                case SettingValueTypes.FormWindowState:
                case SettingValueTypes.FontStyle:
                // Mapped to Integer so that EnumOf can turn it into its enum inside
                // ConvertToValueType.
                case SettingValueTypes.GuestPopupNotificationMode:
                case SettingValueTypes.BDStatus:
                case SettingValueTypes.BDGroup:
                case SettingValueTypes.BDLocation:
                case SettingValueTypes.BDCalendarHeaders:
                case SettingValueTypes.BDOrganizationFilter:
                case SettingValueTypes.UserType:
                case SettingValueTypes.WorkItemStatus:
                    return ValueKind.Integer;
                case SettingValueTypes.Int64:
                case SettingValueTypes.BIGINT:
                case SettingValueTypes.ExactNumber:
                    return ValueKind.Long;
                case SettingValueTypes.Decimal:
                case SettingValueTypes.DECIMAL:
                    return ValueKind.Decimal;
                case SettingValueTypes.Double:
                case SettingValueTypes.DOUBLE:
                case SettingValueTypes.DoubleFloat:
                    return ValueKind.Double;
                case SettingValueTypes.FontSize:
                    return ValueKind.Single;
                case SettingValueTypes.DateTime:
                case SettingValueTypes.DATETIME:
                case SettingValueTypes.Date:
                case SettingValueTypes.DATE:
                case SettingValueTypes.DateOnly:
                case SettingValueTypes.SMALLDATETIME:
                case SettingValueTypes.DateTimeYMD:
                case SettingValueTypes.DateTimeYMD_OBJ:
                case SettingValueTypes.DateTimeExtensible:
                    return ValueKind.DateTime;
                case SettingValueTypes.Time:
                case SettingValueTypes.TIME:
                case SettingValueTypes.TimeOnly:
                    return ValueKind.TimeOfDay;
                case SettingValueTypes.TimeHMins:
                case SettingValueTypes.TimeHMins_OBJ:
                    return ValueKind.TimeSpan;
                case SettingValueTypes.Color:
                case SettingValueTypes.ColorRGB:
                    return ValueKind.Color;
                case SettingValueTypes.CustomOptions:
                case SettingValueTypes.ToolbarButtons:
                case SettingValueTypes.ToolbarShowHideButtons:
                    return ValueKind.OptionMap;
                case SettingValueTypes.ComboValuesEx:
                case SettingValueTypes.ComboResource:
                case SettingValueTypes.ComboWorkItem:
                    return ValueKind.Dictionary;
            }
            // The *_ID types are keys of lists (statuses, groups, views…).
            if (type.ToString().EndsWith("_ID", StringComparison.Ordinal))
                return ValueKind.Integer;
            return ValueKind.Text;
        }

        #endregion

        /// <summary>Takes the user value as read from where it is kept: no events, not marked changed.</summary>
        protected internal void SetStoredUserValue(string value)
        {
            // Writes the field directly, so no Changing handler can cancel the value and no
            // Changed event fires, and the changed flag is cleared.
            userSettingValue = value;
            UserValueChanged = false;
        }

        /// <summary>Takes the organisation value and lock as read from the database: no events, not marked changed.</summary>
        protected internal void SetStoredOrganizationValue(string value, bool locked)
        {
            // The value and the lock are loaded together, so EffectiveValue sees them as a
            // matching pair.
            organizationUserSettingValue = value;
            Locked = locked;
            OrganizationValueChanged = false;
        }

        /// <summary>A copy without the event handlers of this item.</summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, so the copy starts with the same strings, flags
            // and Tag. Clearing the events stops handlers on this item from firing for changes
            // made to the copy.
            SettingItem copy = (SettingItem)MemberwiseClone();
            copy.UserSettingValueChanging = null;
            copy.OrganizationUserSettingValueChanging = null;
            copy.UserSettingValueChanged = null;
            copy.OrganizationUserSettingValueChanged = null;
            return copy;
        }

        public override string ToString()
        {
            // Uses Description when it is set, otherwise the SettingType member name.
            return Description ?? SettingType.ToString();
        }
    }
}
