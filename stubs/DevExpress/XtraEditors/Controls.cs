// Stand-in for DevExpress.XtraEditors.Controls (DevExpress WinForms editors): editor buttons,
// list items of the combo, radio and look-up editors, and the editors' event args.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Where an image sits on a button.
    /// </summary>
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Border of an editor.
    /// </summary>
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    /// <summary>
    /// The built-in kinds of editor button.
    /// </summary>
    public enum ButtonPredefines
    {
        Ellipsis,
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        OK,
        Plus,
        Minus,
        Redo,
        Undo,
        Delete,
        Search,
        Clear,
        Separator,
        SpinUp,
        SpinDown,
        SpinRight,
        SpinLeft,
        Combo,
        DropDown
    }

    /// <summary>
    /// Whether the text part of an editor can be typed in.
    /// </summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    /// <summary>
    /// A button on an editor (drop-down arrow, ellipsis, glyph…).
    /// </summary>
    public class EditorButton
    {
        /// <summary>
        /// An ellipsis button.
        /// </summary>
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        /// <summary>
        /// A button of the kind <paramref name="kind"/>.
        /// </summary>
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// A button with all its settings, as the designer writes them.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            ToolTip = toolTip;
            Tag = tag;
        }

        /// <summary>Kind of button.</summary>
        public ButtonPredefines Kind { get; set; }

        /// <summary>Text on the button.</summary>
        public string Caption { get; set; } = "";

        /// <summary>Image of a glyph button.</summary>
        public Image Image { get; set; }

        /// <summary>Width, or -1 for the default.</summary>
        public int Width { get; set; } = -1;

        /// <summary>Whether the button can be pressed.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>Whether the button shows.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Whether the button sits at the left edge.</summary>
        public bool IsLeft { get; set; }

        /// <summary>The button's tool tip.</summary>
        public string ToolTip { get; set; } = "";

        /// <summary>Caller's data.</summary>
        public object Tag { get; set; }
    }

    /// <summary>
    /// The buttons of an editor.
    /// </summary>
    public class EditorButtonCollection : List<EditorButton>
    {
    }

    /// <summary>
    /// An item of an image combo box: a description shown for a value.
    /// </summary>
    public class ImageComboBoxItem
    {
        /// <summary>
        /// An item showing <paramref name="description"/> for <paramref name="value"/>, with the
        /// image <paramref name="imageIndex"/> of the editor's image list.
        /// </summary>
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        /// <summary>
        /// An item showing <paramref name="description"/> for <paramref name="value"/>.
        /// </summary>
        public ImageComboBoxItem(string description, object value)
            : this(description, value, -1)
        {
        }

        /// <summary>Text shown.</summary>
        public string Description { get; set; }

        /// <summary>Value stored.</summary>
        public object Value { get; set; }

        /// <summary>Image index, or -1.</summary>
        public int ImageIndex { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// The items of an image combo box.
    /// </summary>
    public class ImageComboBoxItemCollection : List<ImageComboBoxItem>
    {
        /// <summary>
        /// The item whose value equals <paramref name="value"/>, or null.
        /// </summary>
        public ImageComboBoxItem GetItem(object value)
        {
            return Find(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString()));
        }
    }

    /// <summary>
    /// The items of a combo box: any objects, shown by their text.
    /// </summary>
    public class ComboBoxItemCollection : List<object>
    {
    }

    /// <summary>
    /// An item of a checked list: a value, its description and whether it is checked.
    /// </summary>
    public class CheckedListBoxItem
    {
        /// <summary>
        /// An unchecked item showing <paramref name="description"/> for <paramref name="value"/>.
        /// </summary>
        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        /// <summary>Value stored.</summary>
        public object Value { get; set; }

        /// <summary>Text shown.</summary>
        public string Description { get; set; }

        /// <summary>Whether the item is checked.</summary>
        public bool CheckState { get; set; }

        /// <summary>Whether the user can change the item.</summary>
        public bool Enabled { get; set; } = true;

        /// <inheritdoc/>
        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// The items of a checked list.
    /// </summary>
    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
        /// <summary>
        /// Adds an item showing <paramref name="description"/> for <paramref name="value"/> and
        /// returns its index.
        /// </summary>
        public int Add(object value, string description)
        {
            Add(new CheckedListBoxItem(value, description));
            return Count - 1;
        }
    }

    /// <summary>
    /// An option of a radio group.
    /// </summary>
    public class RadioGroupItem
    {
        /// <summary>
        /// An option showing <paramref name="description"/> for <paramref name="value"/>.
        /// </summary>
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        /// <summary>Value stored.</summary>
        public object Value { get; set; }

        /// <summary>Text shown.</summary>
        public string Description { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// The options of a radio group.
    /// </summary>
    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
    }

    /// <summary>
    /// A column of a look-up editor's drop-down list.
    /// </summary>
    public class LookUpColumnInfo
    {
        /// <summary>
        /// A column showing the field <paramref name="fieldName"/> under <paramref name="caption"/>.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
        }

        /// <summary>
        /// A column with its format, visibility and alignment.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        /// <summary>
        /// A column with its format, visibility, alignment and sort order.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
            SortOrder = sortOrder;
        }

        /// <summary>Name of the data field shown.</summary>
        public string FieldName { get; set; }

        /// <summary>Column header.</summary>
        public string Caption { get; set; }

        /// <summary>Column width.</summary>
        public int Width { get; set; }

        /// <summary>Kind of value formatted.</summary>
        public FormatType FormatType { get; set; }

        /// <summary>Format string.</summary>
        public string FormatString { get; set; } = "";

        /// <summary>Whether the column shows.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Text alignment.</summary>
        public HorzAlignment Alignment { get; set; }

        /// <summary>Sort order of the list by this column.</summary>
        public ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>
    /// The columns of a look-up editor.
    /// </summary>
    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
    }

    /// <summary>
    /// A range of days, from the start of one day to the end of another.
    /// </summary>
    public class DateRange
    {
        /// <summary>
        /// The single day of <paramref name="date"/>.
        /// </summary>
        public DateRange(DateTime date)
            : this(date.Date, date.Date.AddDays(1))
        {
        }

        /// <summary>
        /// The days from <paramref name="startDate"/> to <paramref name="endDate"/>.
        /// </summary>
        public DateRange(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>First moment of the range.</summary>
        public DateTime StartDate { get; set; }

        /// <summary>Moment after the range.</summary>
        public DateTime EndDate { get; set; }
    }

    /// <summary>
    /// Ranges of days.
    /// </summary>
    public class DateRangeCollection : List<DateRange>
    {
    }

    /// <summary>
    /// Arguments of an editor button press.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        /// <summary>
        /// The press of <paramref name="button"/>.
        /// </summary>
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        /// <summary>The button pressed.</summary>
        public EditorButton Button { get; }
    }

    /// <summary>Handler of an editor button press.</summary>
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// Lets a handler choose the text a popup editor shows for its value.
    /// </summary>
    public class QueryDisplayTextEventArgs : EventArgs
    {
        /// <summary>
        /// The question for <paramref name="editValue"/>, whose text so far is <paramref name="displayText"/>.
        /// </summary>
        public QueryDisplayTextEventArgs(object editValue, string displayText)
        {
            EditValue = editValue;
            DisplayText = displayText;
        }

        /// <summary>The editor's value.</summary>
        public object EditValue { get; }

        /// <summary>The text shown; a handler may change it.</summary>
        public string DisplayText { get; set; }
    }

    /// <summary>Handler of <see cref="QueryDisplayTextEventArgs"/>.</summary>
    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    /// <summary>
    /// Asks a handler for the value a popup editor takes when its popup closes.
    /// </summary>
    public class QueryResultValueEventArgs : EventArgs
    {
        /// <summary>
        /// The question, with <paramref name="value"/> as the value so far.
        /// </summary>
        public QueryResultValueEventArgs(object value)
        {
            Value = value;
        }

        /// <summary>The value taken; a handler sets it.</summary>
        public object Value { get; set; }
    }

    /// <summary>Handler of <see cref="QueryResultValueEventArgs"/>.</summary>
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    /// <summary>
    /// Arguments of a hyperlink editor opening its link.
    /// </summary>
    public class OpenLinkEventArgs : EventArgs
    {
        /// <summary>
        /// Opening the link <paramref name="editValue"/>.
        /// </summary>
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        /// <summary>The link; a handler may change it.</summary>
        public object EditValue { get; set; }

        /// <summary>Set by a handler that has opened the link itself.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Handler of <see cref="OpenLinkEventArgs"/>.</summary>
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Kind of input mask.
    /// </summary>
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom
    }

    /// <summary>
    /// An editor's input mask.
    /// </summary>
    public class MaskProperties
    {
        /// <summary>The mask, e.g. "N00" or "hh:mm tt".</summary>
        public string EditMask { get; set; } = "";

        /// <summary>Kind of mask.</summary>
        public MaskType MaskType { get; set; }

        /// <summary>Whether the mask also formats the value for display.</summary>
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
