/*
 * Holds three independent helpers for showing and sorting objects in data-bound controls.
 * PropertyExpander stands in front of a target object as its type descriptor and lists the
 * target's properties. Each property is wrapped in a read-only ExpandedPropertyDescriptor that
 * makes object-valued properties expandable, and the target is named as their owner so values are
 * read from it. PropertyInfoComparer orders reflected properties by name, and BindingListEx
 * implements the sort hooks of BindingList<T> with a stable, in-place reorder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace HelperLibrary
{
    /// <summary>
    /// Orders properties by name, for a listing that reads the same on every run.
    /// </summary>
    public class PropertyInfoComparer : IComparer<PropertyInfo>, IComparer
    {
        public int Compare(PropertyInfo x, PropertyInfo y)
        {
            // The comparison is ordinal and case-sensitive, so "Zeta" sorts before "alpha". A null
            // PropertyInfo gives a null name, which sorts before any name.
            return string.CompareOrdinal(x?.Name, y?.Name);
        }

        int IComparer.Compare(object x, object y)
        {
            // Arguments that are not PropertyInfo become null and compare equal to one another.
            return Compare(x as PropertyInfo, y as PropertyInfo);
        }
    }

    /// <summary>
    /// Shows an object in a PropertyGrid with every property that holds an object of its own
    /// (not a string or number) expandable, so nested structures can be browsed.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PropertyExpander : ICustomTypeDescriptor
    {
        public PropertyExpander(object target)
        {
            Target = target;
        }

        /// <summary>The object shown.</summary>
        public object Target { get; private set; }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (Target == null)
            {
                return PropertyDescriptorCollection.Empty;
            }
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            // Lists the target's properties, not the expander's. GetPropertyOwner returns the
            // target, so the descriptors are handed the target to read from.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(Target, attributes))
            {
                list.Add(new ExpandedPropertyDescriptor(property));
            }
            return new PropertyDescriptorCollection(list.ToArray(), true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public object GetPropertyOwner(PropertyDescriptor pd) { return Target; }
        /// <summary>
        /// Reads the expander's own attributes, including its ExpandableObjectConverter. The true
        /// argument skips this class's custom descriptor so that the call does not come back here.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return Target == null ? null : TypeDescriptor.GetClassName(Target); }
        public string GetComponentName() { return Target == null ? null : TypeDescriptor.GetComponentName(Target); }
        public TypeConverter GetConverter() { return new ExpandableObjectConverter(); }
        public EventDescriptor GetDefaultEvent() { return null; }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return null; }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
        public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }

        public override string ToString()
        {
            return Target == null ? string.Empty : Target.ToString();
        }

        /// <summary>A property whose object value is shown expandable and read-only.</summary>
        private class ExpandedPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;

            public ExpandedPropertyDescriptor(PropertyDescriptor inner) : base(inner)
            {
                this.inner = inner;
            }

            public override TypeConverter Converter
            {
                get
                {
                    Type type = inner.PropertyType;
                    // Simple values keep their own converter and show as text. Every other type,
                    // including any nested object, gets an expandable converter and opens in the
                    // grid with its own properties.
                    return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                        ? inner.Converter : new ExpandableObjectConverter();
                }
            }

            public override Type ComponentType { get { return inner.ComponentType; } }
            /// <summary>
            /// The property is read-only, and SetValue and ResetValue do nothing, so the grid
            /// cannot change the target.
            /// </summary>
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return inner.PropertyType; } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return inner.GetValue(component); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            /// <summary>
            /// Returning false also stops a PropertyGrid from showing values in bold as changed
            /// from their default.
            /// </summary>
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    /// <summary>
    /// A BindingList that a DataGridView can sort by clicking a column header.
    /// </summary>
    public class BindingListEx<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public BindingListEx() { }

        public BindingListEx(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return sortDirection; } }

        /// <summary>Sorts the items by the property; nulls come first in ascending order.</summary>
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // Works on a copy because Items is rewritten below while the comparison still reads
            // items by their old positions.
            List<T> items = new List<T>(Items);
            List<int> order = new List<int>();
            for (int i = 0; i < items.Count; i++)
            {
                order.Add(i);
            }
            order.Sort((a, b) =>
            {
                // Comparer.Default orders null before any value and throws ArgumentException when
                // the values do not implement IComparable.
                int result = Comparer.Default.Compare(property.GetValue(items[a]), property.GetValue(items[b]));
                if (direction == ListSortDirection.Descending)
                {
                    result = -result;
                }
                // Equal values fall back to their old index, which makes the sort stable. Example:
                // values B, A, B at indexes 0, 1, 2 give the order 1, 0, 2.
                return result != 0 ? result : a.CompareTo(b);
            });
            for (int i = 0; i < order.Count; i++)
            {
                // Writes to the underlying list directly, which raises no ListChanged for each
                // item. The single Reset afterwards tells bound controls to reload.
                Items[i] = items[order[i]];
            }
            sortProperty = property;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The items keep their sorted order; only the reported sort state is cleared.
            isSorted = false;
            sortProperty = null;
        }
    }
}
