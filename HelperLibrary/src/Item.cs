using System;
using System.Drawing;

namespace HelperLibrary
{
    /// <summary>
    /// A pair of a shown value and the data behind it: a combo-box entry (Value shown, Tag selected)
    /// or a stored-procedure parameter (Value the parameter name, Tag its value).
    /// </summary>
    /// <typeparam name="T1">Type of the value (name, text).</typeparam>
    /// <typeparam name="T2">Type of the tag (payload).</typeparam>
    [Serializable]
    public class Item<T1, T2>
    {
        public Item() { }

        public Item(T1 value, T2 tag)
        {
            Value = value;
            Tag = tag;
        }

        public Item(T1 value, T2 tag, Color backColor) : this(value, tag)
        {
            BackColor = backColor;
        }

        /// <summary>The name or text of the entry.</summary>
        public T1 Value { get; set; }

        /// <summary>The data carried by the entry.</summary>
        public T2 Tag { get; set; }

        /// <summary>Colour the entry is drawn with in an owner-drawn list; Color.Empty for the default.</summary>
        public Color BackColor { get; set; } = Color.Empty;

        /// <summary>Returns the value as text, which is what a list control shows.</summary>
        public override string ToString()
        {
            return Value == null ? string.Empty : Convert.ToString(Value);
        }
    }

    /// <summary>
    /// An untyped name/value pair: <c>new Item("ContactSys", 42)</c> has Value "ContactSys" and Tag 42.
    /// </summary>
    [Serializable]
    public class Item : Item<object, object>
    {
        public Item() { }

        public Item(object value, object tag) : base(value, tag) { }

        public Item(object value, object tag, Color backColor) : base(value, tag, backColor) { }
    }
}
