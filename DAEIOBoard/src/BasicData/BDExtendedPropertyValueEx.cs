using System;
using System.Collections.Generic;
using System.Linq;
using CydeDor;

namespace CydeDor.BasicData
{
    /// <summary>
    /// Reads typed values out of a custom column's extended properties.
    /// </summary>
    public static class BDExtendedPropertyValueEx
    {
        /// <summary>
        /// The value of <paramref name="property"/> converted to T (an enum from its name or number,
        /// nullable types by their underlying type); <paramref name="defaultValue"/> when the
        /// property is missing, empty or does not convert.
        /// </summary>
        public static T GetValue<T>(IEnumerable<BDCustomColumnExtendedProperty> properties, ExtendedProperties property, T defaultValue)
        {
            BDCustomColumnExtendedProperty found = properties == null ? null
                : properties.FirstOrDefault(x => string.Equals(x.PropertyName, property.ToString(), StringComparison.OrdinalIgnoreCase));
            if (found == null || string.IsNullOrEmpty(found.PropertyValue))
                return defaultValue;

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                object value = type.IsEnum ? Enum.Parse(type, found.PropertyValue, true) : Convert.ChangeType(found.PropertyValue, type);
                return (T)value;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
