// Stand-in for the DevExpress.XtraEditors controls the screens place (SimpleButton,
// LabelControl, DateEdit, LookUpEdit, RadioGroup, PopupContainerControl), each over the nearest
// WinForms control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A push button.
    /// </summary>
    public class SimpleButton : Button, ISupportLookAndFeel
    {
        private ImageLocation imageLocation;

        /// <summary>The button's skin settings.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Where the image sits beside the text.</summary>
        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.MiddleLeft:
                        ImageAlign = ContentAlignment.MiddleLeft;
                        TextImageRelation = TextImageRelation.ImageBeforeText;
                        break;
                    case ImageLocation.MiddleRight:
                        ImageAlign = ContentAlignment.MiddleRight;
                        TextImageRelation = TextImageRelation.TextBeforeImage;
                        break;
                    case ImageLocation.TopCenter:
                        ImageAlign = ContentAlignment.TopCenter;
                        TextImageRelation = TextImageRelation.ImageAboveText;
                        break;
                    default:
                        ImageAlign = ContentAlignment.MiddleCenter;
                        TextImageRelation = TextImageRelation.Overlay;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A text label.
    /// </summary>
    public class LabelControl : Label
    {
        /// <summary>
        /// A label sized to its text.
        /// </summary>
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    /// <summary>
    /// A date picker whose value is <see cref="EditValue"/>.
    /// </summary>
    public class DateEdit : DateTimePicker
    {
        /// <summary>
        /// A date picker showing the short date.
        /// </summary>
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            ValueChanged += (s, e) => OnEditValueChanged();
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        /// <summary>The bar manager whose menus the editor uses.</summary>
        public object MenuManager { get; set; }

        /// <summary>The date (a DateTime); null leaves the shown date as it is.</summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime date)
                    Value = Clamp(date);
            }
        }

        /// <summary>The date shown.</summary>
        public DateTime DateTime
        {
            get { return Value; }
            set { Value = Clamp(value); }
        }

        /// <summary>Raised when the date changes.</summary>
        public event EventHandler EditValueChanged;

        private DateTime Clamp(DateTime date)
        {
            DateTime min = Properties.MinValue > MinDate ? Properties.MinValue : MinDate;
            DateTime max = Properties.MaxValue < MaxDate ? Properties.MaxValue : MaxDate;
            return date < min ? min : date > max ? max : date;
        }

        private void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        /// <inheritdoc/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Properties.RaiseKeyDown(this, e);
        }
    }

    /// <summary>
    /// A drop-down list of the rows of <see cref="RepositoryItemLookUpEdit.DataSource"/>, whose
    /// value is the chosen row's ValueMember field.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        private object editValue;
        private object boundSource;

        /// <summary>
        /// An empty look-up list.
        /// </summary>
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>The editor's settings, data source and columns.</summary>
        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        /// <summary>The bar manager whose menus the editor uses.</summary>
        public object MenuManager { get; set; }

        /// <summary>The chosen value.</summary>
        public object EditValue
        {
            get
            {
                Bind();
                return DataSource != null && SelectedValue != null ? SelectedValue : editValue;
            }
            set
            {
                editValue = value;
                Bind();
                if (DataSource != null && value != null)
                    SelectedValue = value;
            }
        }

        /// <summary>Raised when the chosen value changes.</summary>
        public event EventHandler EditValueChanged;

        /// <inheritdoc/>
        protected override void OnDropDown(EventArgs e)
        {
            Bind();
            base.OnDropDown(e);
        }

        /// <inheritdoc/>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0 && DataSource != null)
                editValue = SelectedValue;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        private void Bind()
        {
            if (Properties.DataSource == null || ReferenceEquals(Properties.DataSource, boundSource))
                return;
            boundSource = Properties.DataSource;
            string display = Properties.DisplayMember;
            if (string.IsNullOrEmpty(display))
                display = Properties.Columns.Where(c => c.Visible).Select(c => c.FieldName).FirstOrDefault() ?? "";
            DisplayMember = display;
            ValueMember = string.IsNullOrEmpty(Properties.ValueMember) ? display : Properties.ValueMember;
            DataSource = Properties.DataSource;
            if (editValue != null)
                SelectedValue = editValue;
        }
    }

    /// <summary>
    /// A row of radio buttons, one per item of <see cref="RepositoryItemRadioGroup.Items"/>.
    /// </summary>
    public class RadioGroup : Panel
    {
        private object editValue;
        private int builtCount = -1;
        private bool setting;

        /// <summary>The options and settings.</summary>
        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        /// <summary>The bar manager whose menus the editor uses.</summary>
        public object MenuManager { get; set; }

        /// <summary>The value of the chosen option.</summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                Build();
                Check();
                OnEditValueChanged();
            }
        }

        /// <summary>Index of the chosen option, or -1.</summary>
        public int SelectedIndex
        {
            get { return Properties.Items.FindIndex(i => Equals(i.Value, editValue)); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        /// <summary>Raised when the chosen value changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised when the chosen option changes.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <inheritdoc/>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            Build();
            base.OnLayout(levent);
        }

        private void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        private void Build()
        {
            if (builtCount == Properties.Items.Count)
                return;
            builtCount = Properties.Items.Count;
            Controls.Clear();
            int width = builtCount == 0 ? Width : Math.Max(1, Width / builtCount);
            for (int i = 0; i < builtCount; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton button = new RadioButton { Text = item.Description, Tag = item, AutoSize = false, Left = i * width, Top = 0, Width = width, Height = Height };
                button.CheckedChanged += (s, e) =>
                {
                    RadioButton b = (RadioButton)s;
                    if (!setting && b.Checked && !Equals(editValue, ((RadioGroupItem)b.Tag).Value))
                    {
                        editValue = ((RadioGroupItem)b.Tag).Value;
                        OnEditValueChanged();
                    }
                };
                Controls.Add(button);
            }
            Check();
        }

        private void Check()
        {
            setting = true;
            foreach (RadioButton button in Controls.OfType<RadioButton>())
                button.Checked = Equals(((RadioGroupItem)button.Tag).Value, editValue);
            setting = false;
        }
    }

    /// <summary>
    /// A panel of controls that a popup editor drops down. It is hidden until dropped down.
    /// </summary>
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// A hidden panel with a border.
        /// </summary>
        public PopupContainerControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Visible = false;
        }

        /// <inheritdoc/>
        public void BeginInit()
        {
        }

        /// <inheritdoc/>
        public void EndInit()
        {
        }
    }
}
