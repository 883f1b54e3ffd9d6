using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace HelperLibrary
{
    /// <summary>
    /// Turns the rows of a table into objects: each column fills the public property or field of
    /// the same name (case-insensitive); DBNull leaves the member at its default.
    /// </summary>
    public static class DataSetEx
    {
        /// <summary>The rows of the data set's first table as objects; empty when there is none.</summary>
        public static List<T> ToList<T>(this DataSet dataSet) where T : new()
        {
            return ToList<T>(dataSet, false);
        }

        public static List<T> ToList<T>(this DataSet dataSet, bool strict) where T : new()
        {
            if (dataSet == null || dataSet.Tables.Count == 0)
            {
                return new List<T>();
            }
            return ToList<T>(dataSet.Tables[0], strict);
        }

        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            return ToList<T>(table, false);
        }

        /// <summary>
        /// The rows of the table as objects. With strict set, a column that has no writable member
        /// of that name, or a value that cannot be converted, throws; otherwise it is skipped.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table, bool strict) where T : new()
        {
            List<T> result = new List<T>();
            if (table == null)
            {
                return result;
            }
            Type type = typeof(T);
            MemberInfo[] members = new MemberInfo[table.Columns.Count];
            for (int c = 0; c < table.Columns.Count; c++)
            {
                string name = table.Columns[c].ColumnName;
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    members[c] = property;
                }
                else
                {
                    members[c] = type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                }
                if (members[c] == null && strict)
                {
                    throw new PException(string.Format("{0} has no member for the column '{1}'.", type.Name, name));
                }
            }
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                T item = new T();
                object boxed = item;
                for (int c = 0; c < members.Length; c++)
                {
                    if (members[c] == null || row.IsNull(c))
                    {
                        continue;
                    }
                    try
                    {
                        if (members[c] is PropertyInfo property)
                        {
                            property.SetValue(boxed, ConvertTo(row[c], property.PropertyType), null);
                        }
                        else
                        {
                            FieldInfo field = (FieldInfo)members[c];
                            field.SetValue(boxed, ConvertTo(row[c], field.FieldType));
                        }
                    }
                    catch (Exception ex) when (!strict && !(ex is OutOfMemoryException))
                    {
                        // A value of another type than the member's is left out.
                    }
                }
                result.Add((T)boxed);
            }
            return result;
        }

        /// <summary>Converts a cell value to the member type (nullable types and enums included).</summary>
        public static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
            }
            if (target == typeof(Guid))
            {
                return value is byte[] bytes ? new Guid(bytes) : new Guid(value.ToString());
            }
            if (target == typeof(bool) && value is string boolText)
            {
                return AdvConvert.ToBoolean(boolText);
            }
            if (target == typeof(System.Drawing.Color))
            {
                // Colours are kept as ARGB numbers.
                return System.Drawing.Color.FromArgb(Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
