// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms editors): the editor
// settings ("repository items") that grid columns, tree list columns and stand-alone editors use.
// They hold settings, items and events; the grid stand-in edits cells through them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of one kind of editor, shared by every cell or control that edits with it.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int updateCount;

        /// <summary>Name of the item.</summary>
        public string Name { get; set; } = "";

        /// <summary>Whether the editor sizes its height to its font.</summary>
        public bool AutoHeight { get; set; } = true;

        /// <summary>Border of the editor.</summary>
        public BorderStyles BorderStyle { get; set; }

        /// <summary>Whether an empty value may be entered.</summary>
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        /// <summary>Whether the value can't be changed.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Format of the value when shown.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>Format of the value while edited.</summary>
        public FormatInfo EditFormat { get; } = new FormatInfo();

        /// <summary>Whether an update begun with <see cref="BeginUpdate"/> is under way.</summary>
        public bool IsUpdating
        {
            get { return updateCount > 0; }
        }

        /// <summary>Raised when an editor using this item changes its value.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised on a key press in an editor using this item.</summary>
        public event KeyEventHandler KeyDown;

        /// <summary>
        /// Starts a batch of changes to the item.
        /// </summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        /// <summary>
        /// Ends a batch of changes to the item.
        /// </summary>
        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
        }

        /// <inheritdoc/>
        public void BeginInit()
        {
        }

        /// <inheritdoc/>
        public void EndInit()
        {
        }

        /// <summary>
        /// The text an editor using this item shows for <paramref name="value"/>.
        /// </summary>
        public virtual string GetDisplayText(object value)
        {
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>
        /// Raises <see cref="EditValueChanged"/> for the editor <paramref name="editor"/>.
        /// </summary>
        public void RaiseEditValueChanged(object editor)
        {
            EditValueChanged?.Invoke(editor ?? this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises <see cref="KeyDown"/> for the editor <paramref name="editor"/>.
        /// </summary>
        public void RaiseKeyDown(object editor, KeyEventArgs e)
        {
            KeyDown?.Invoke(editor ?? this, e);
        }
    }

    /// <summary>
    /// The repository items a grid or tree list owns.
    /// </summary>
    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }

    /// <summary>
    /// Settings of a text box.
    /// </summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>Input mask.</summary>
        public MaskProperties Mask { get; } = new MaskProperties();

        /// <summary>Case the typed text is turned into.</summary>
        public CharacterCasing CharacterCasing { get; set; }

        /// <summary>Character shown in place of each typed one, or '\0'.</summary>
        public char PasswordChar { get; set; }

        /// <summary>Longest text allowed, 0 for no limit.</summary>
        public int MaxLength { get; set; }

        /// <inheritdoc/>
        public override string GetDisplayText(object value)
        {
            string text = base.GetDisplayText(value);
            return PasswordChar != '\0' ? new string(PasswordChar, text.Length) : text;
        }
    }

    /// <summary>
    /// Settings of a text box with buttons.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        /// <summary>The buttons.</summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        /// <summary>Whether the text part can be typed in.</summary>
        public TextEditStyles TextEditStyle { get; set; }

        /// <summary>Raised when a button is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>
        /// Raises <see cref="ButtonClick"/> for <paramref name="button"/> on the editor <paramref name="editor"/>.
        /// </summary>
        public void PerformClick(object editor, EditorButton button)
        {
            ButtonClick?.Invoke(editor ?? this, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>
    /// Settings of an editor with a drop-down part.
    /// </summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>Whether a click outside the popup closes it.</summary>
        public bool CloseOnOuterMouseClick { get; set; } = true;

        /// <summary>Whether the popup has a close button.</summary>
        public bool ShowPopupCloseButton { get; set; } = true;

        /// <summary>Raised before the popup opens; a handler may cancel it.</summary>
        public event CancelEventHandler QueryPopUp;

        /// <summary>
        /// Raises <see cref="QueryPopUp"/>; returns false when a handler cancelled it.
        /// </summary>
        public bool RaiseQueryPopUp(object editor)
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp?.Invoke(editor ?? this, e);
            return !e.Cancel;
        }
    }

    /// <summary>
    /// Settings of a combo box whose items are any objects.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        /// <summary>The items.</summary>
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>
    /// Settings of a combo box that keeps the most recently entered texts.
    /// </summary>
    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
    }

    /// <summary>
    /// Settings of a combo box of described values with images.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemPopupBase
    {
        /// <summary>The items.</summary>
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

        /// <summary>Images of the items (an ImageList).</summary>
        public object SmallImages { get; set; }

        /// <inheritdoc/>
        public override string GetDisplayText(object value)
        {
            ImageComboBoxItem item = Items.GetItem(value);
            return item != null ? item.Description : base.GetDisplayText(value);
        }
    }

    /// <summary>
    /// Settings of a combo box of check boxes; its value is the checked values joined by ", ".
    /// </summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        /// <summary>The items.</summary>
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

        /// <summary>Separator of the checked values in the editor's value.</summary>
        public char SeparatorChar { get; set; } = ',';

        /// <inheritdoc/>
        public override string GetDisplayText(object value)
        {
            IEnumerable<string> names = CheckedValues(value)
                .Select(v => Items.FirstOrDefault(i => IsValue(i, v))?.Description ?? v);
            return string.Join(SeparatorChar + " ", names);
        }

        /// <summary>
        /// The checked values of an editor value: the separated text, or of a map (items with Key
        /// and Value) the keys set to true.
        /// </summary>
        internal IEnumerable<string> CheckedValues(object value)
        {
            if (value is IEnumerable map && !(value is string))
                return map.Cast<object>().Where(i => true.Equals(i.GetType().GetProperty("Value")?.GetValue(i)))
                    .Select(i => Convert.ToString(i.GetType().GetProperty("Key")?.GetValue(i))).ToList();
            return Convert.ToString(value).Split(SeparatorChar).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        /// <summary>Whether the item has the value, by text or, for an enum value, by number.</summary>
        internal static bool IsValue(CheckedListBoxItem item, string value)
        {
            return Convert.ToString(item.Value) == value || (item.Value is Enum && Convert.ToInt64(item.Value).ToString() == value);
        }
    }

    /// <summary>
    /// Settings of a date editor.
    /// </summary>
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        /// <summary>Settings of the time part of the calendar.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

        /// <summary>Settings of the time part of the Vista-style calendar.</summary>
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();

        /// <summary>Earliest date allowed.</summary>
        public DateTime MinValue { get; set; } = DateTime.MinValue;

        /// <summary>Latest date allowed.</summary>
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;

        /// <summary>The edit mask (also in <see cref="RepositoryItemTextEdit.Mask"/>).</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }
    }

    /// <summary>
    /// Settings of a time editor.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        /// <summary>The edit mask (also in <see cref="RepositoryItemTextEdit.Mask"/>).</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }
    }

    /// <summary>
    /// Settings of a number editor with up/down buttons.
    /// </summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>Whether the number may have decimals.</summary>
        public bool IsFloatValue { get; set; } = true;

        /// <summary>Highest value allowed (0 with MinValue 0: no limit).</summary>
        public decimal MaxValue { get; set; }

        /// <summary>Lowest value allowed.</summary>
        public decimal MinValue { get; set; }
    }

    /// <summary>
    /// Settings of a look-up editor: a drop-down list of a data source's rows.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        /// <summary>Columns of the drop-down list.</summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>Rows to choose from.</summary>
        public object DataSource { get; set; }

        /// <summary>Field shown for a row.</summary>
        public string DisplayMember { get; set; } = "";

        /// <summary>Field stored as the value.</summary>
        public string ValueMember { get; set; } = "";

        /// <summary>Whether the list shows a footer.</summary>
        public bool ShowFooter { get; set; } = true;

        /// <summary>Whether the list shows column headers.</summary>
        public bool ShowHeader { get; set; } = true;
    }

    /// <summary>
    /// Settings of an editor that drops down a caller's control (a PopupContainerControl).
    /// </summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        /// <summary>The control dropped down.</summary>
        public PopupContainerControl PopupControl { get; set; }

        /// <summary>Raised to learn the text shown for the value.</summary>
        public event QueryDisplayTextEventHandler QueryDisplayText;

        /// <summary>Raised when the popup closes, to learn the new value.</summary>
        public event QueryResultValueEventHandler QueryResultValue;

        /// <inheritdoc/>
        public override string GetDisplayText(object value)
        {
            QueryDisplayTextEventArgs e = new QueryDisplayTextEventArgs(value, base.GetDisplayText(value));
            QueryDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        /// <summary>
        /// Raises <see cref="QueryResultValue"/> and returns the value the handler gave.
        /// </summary>
        public object RaiseQueryResultValue(object editor, object value)
        {
            QueryResultValueEventArgs e = new QueryResultValueEventArgs(value);
            QueryResultValue?.Invoke(editor ?? this, e);
            return e.Value;
        }
    }

    /// <summary>
    /// Settings of a group of radio buttons.
    /// </summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        /// <summary>The options.</summary>
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        /// <inheritdoc/>
        public override string GetDisplayText(object value)
        {
            RadioGroupItem item = Items.FirstOrDefault(i => Equals(i.Value, value) || Convert.ToString(i.Value) == Convert.ToString(value));
            return item != null ? item.Description : base.GetDisplayText(value);
        }
    }

    /// <summary>
    /// Settings of a text box showing a link.
    /// </summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        /// <summary>Raised when the user opens the link.</summary>
        public event OpenLinkEventHandler OpenLink;

        /// <summary>
        /// Raises <see cref="OpenLink"/> for <paramref name="link"/>, then opens the link unless a
        /// handler did.
        /// </summary>
        public void RaiseOpenLink(object editor, object link)
        {
            OpenLinkEventArgs e = new OpenLinkEventArgs(link);
            OpenLink?.Invoke(editor ?? this, e);
            string target = Convert.ToString(e.EditValue);
            if (!e.Handled && !string.IsNullOrEmpty(target))
                System.Diagnostics.Process.Start(target);
        }
    }

    /// <summary>Settings of a check box.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    /// <summary>Settings of a multi-line text box.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    /// <summary>Settings of a multi-line text box in a drop-down.</summary>
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
    }

    /// <summary>Settings of a picture box.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }

    /// <summary>Settings of a picture in a drop-down.</summary>
    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
    }

    /// <summary>Settings of a calculator drop-down.</summary>
    public class RepositoryItemCalcEdit : RepositoryItemPopupBase
    {
    }

    /// <summary>Settings of a colour drop-down.</summary>
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
    }

    /// <summary>Settings of a font drop-down.</summary>
    public class RepositoryItemFontEdit : RepositoryItemPopupBase
    {
    }

    /// <summary>Settings of a track bar.</summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
    }

    /// <summary>Settings of a track bar choosing a range.</summary>
    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
    }
}
