using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using CydeDor.BasicData;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// Raised by a cached list after its data changed; <paramref name="type"/> is the list's type
    /// (e.g. typeof(DAStatus)).
    /// </summary>
    public delegate void DelegateBDChanged(Type type);

    /// <summary>
    /// A list of business-data rows cached from the database: one object (CurrentObject) per list,
    /// filled by Reload from the list's procedure, raising DataChanged after each fill. The rows are
    /// built from the result's first table: each column fills the property or field of the same name.
    /// </summary>
    /// <typeparam name="T">The business-data row type.</typeparam>
    public class DataAccessBase<T>
    {
        private List<T> list = new List<T>();

        /// <summary>Counts the fills of this list; a holder compares it with the one it saw last.</summary>
        public int updateVersion;

        /// <summary>Counts the fills that replaced the list with a different number of rows.</summary>
        public int updateMajorVersion;

        /// <summary>Raised after the list was filled again.</summary>
        public event DelegateBDChanged DataChanged;

        /// <summary>The rows of the last fill.</summary>
        public List<T> List
        {
            get { return list; }
            protected set { list = value ?? new List<T>(); }
        }

        /// <summary>The result the list was last filled from.</summary>
        public DataSet DataSet { get; protected set; }

        /// <summary>
        /// Runs the list's procedure for the logged-in user; null when there is nothing to load.
        /// </summary>
        protected virtual DataSet LoadDataSet(DABoard daBoard)
        {
            return null;
        }

        /// <summary>
        /// Reads the list again from the database and raises DataChanged; nothing while logged out.
        /// </summary>
        public virtual void Reload(DABoard daBoard)
        {
            if (daBoard == null || daBoard.CurrentUser == null)
                return;
            DataSet ds = this.LoadDataSet(daBoard);
            if (ds != null)
                this.Fill(ds);
        }

        /// <summary>
        /// Replaces the rows with those of the result and raises DataChanged.
        /// </summary>
        public virtual void Fill(DataSet ds)
        {
            List<T> newList = StaticListFromDataSet(ds);
            if (newList.Count != this.list.Count)
                updateMajorVersion++;
            this.DataSet = ds;
            this.List = newList;
            updateVersion++;
            this.InvokeDataChanged();
        }

        /// <summary>
        /// Empties the list (at logout) and raises DataChanged.
        /// </summary>
        public virtual void Clear()
        {
            this.DataSet = null;
            this.List = new List<T>();
            updateVersion++;
            updateMajorVersion++;
            this.InvokeDataChanged();
        }

        /// <summary>
        /// Raises DataChanged with this list's type.
        /// </summary>
        public void InvokeDataChanged()
        {
            DelegateBDChanged handler = this.DataChanged;
            if (handler != null)
                handler(this.GetType());
        }

        /// <summary>
        /// The row whose key (Sys) is <paramref name="sys"/>, or null.
        /// </summary>
        public virtual T ItemBySys(int sys)
        {
            foreach (T item in this.List)
            {
                if (SysOf(item) == sys)
                    return item;
            }
            return default(T);
        }

        /// <summary>
        /// The row whose name is <paramref name="name"/> (case ignored), or null.
        /// </summary>
        public virtual T ItemByName(string name)
        {
            foreach (T item in this.List)
            {
                IBasicData data = item as IBasicData;
                string itemName = data != null ? data.Name : Convert.ToString(item);
                if (string.Equals(itemName, name, StringComparison.CurrentCultureIgnoreCase))
                    return item;
            }
            return default(T);
        }

        /// <summary>
        /// The position of the row whose key is <paramref name="sys"/>, or -1.
        /// </summary>
        public virtual int IndexOf(int sys)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                if (SysOf(this.List[i]) == sys)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The name of the row whose key is <paramref name="sys"/>, or an empty string.
        /// </summary>
        public virtual string NameBySys(int sys)
        {
            T item = this.ItemBySys(sys);
            if (item == null)
                return string.Empty;
            IBasicData data = item as IBasicData;
            return data != null ? data.Name : Convert.ToString(item);
        }

        /// <summary>
        /// The key of a row: IBasicData.Sys, else its "Sys" property, else the first integer
        /// property whose name ends in "Sys".
        /// </summary>
        protected static int SysOf(T item)
        {
            if (item == null)
                return int.MinValue;
            IBasicData data = item as IBasicData;
            if (data != null)
                return data.Sys;

            PropertyInfo key = typeof(T).GetProperty("Sys", BindingFlags.Public | BindingFlags.Instance);
            if (key == null)
            {
                foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (p.Name.EndsWith("Sys") && (p.PropertyType == typeof(int) || p.PropertyType == typeof(int?)))
                    {
                        key = p;
                        break;
                    }
                }
            }
            object value = key != null ? key.GetValue(item, null) : null;
            return value == null ? int.MinValue : Convert.ToInt32(value);
        }

        /// <summary>
        /// The rows of the result's first table; an empty list when there is none.
        /// </summary>
        public static List<T> StaticListFromDataSet(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return new List<T>();
            return StaticListFromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// The rows of the table, each column filling the member of the same name.
        /// </summary>
        public static List<T> StaticListFromDataTable(DataTable table)
        {
            List<T> result = new List<T>();
            if (table == null)
                return result;
            foreach (DataRow row in table.Rows)
                result.Add(FromDataRow(row));
            return result;
        }

        /// <summary>
        /// Builds one row: through a constructor taking the DataRow when T has one, else by filling
        /// each public property or field that has a column of the same name (case ignored).
        /// </summary>
        public static T FromDataRow(DataRow row)
        {
            ConstructorInfo rowConstructor = typeof(T).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                null, new Type[] { typeof(DataRow) }, null);
            if (rowConstructor != null)
                return (T)rowConstructor.Invoke(new object[] { row });

            T item = (T)Activator.CreateInstance(typeof(T), true);
            foreach (DataColumn column in row.Table.Columns)
            {
                object value = row[column];
                PropertyInfo property = typeof(T).GetProperty(column.ColumnName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(item, ConvertValue(value, property.PropertyType), null);
                    continue;
                }
                FieldInfo field = typeof(T).GetField(column.ColumnName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (field != null && !field.IsInitOnly)
                    field.SetValue(item, ConvertValue(value, field.FieldType));
            }
            return item;
        }

        /// <summary>
        /// A database value as the member's type: NULL as null or the type's default, numbers as
        /// enums and booleans, ARGB numbers and "#RRGGBB"/named text as colours.
        /// </summary>
        public static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, Convert.ToInt64(value));
            if (target == typeof(Color))
            {
                string text = Convert.ToString(value).Trim();
                int argb;
                if (!(value is string))
                    return Color.FromArgb(Convert.ToInt32(value));
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out argb))
                    return Color.FromArgb(argb);
                return ColorTranslator.FromHtml(text);
            }
            if (target == typeof(bool))
                return value is string ? ((string)value == "1" || bool.Parse((string)value)) : Convert.ToBoolean(value);
            if (target == typeof(TimeSpan))
                return value is DateTime ? ((DateTime)value).TimeOfDay : TimeSpan.Parse(Convert.ToString(value), CultureInfo.InvariantCulture);
            if (target == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            MethodInfo implicitFrom = target.GetMethod("op_Implicit", BindingFlags.Public | BindingFlags.Static, null, new Type[] { value.GetType() }, null);
            if (implicitFrom != null && implicitFrom.ReturnType == target)
                return implicitFrom.Invoke(null, new object[] { value });
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
