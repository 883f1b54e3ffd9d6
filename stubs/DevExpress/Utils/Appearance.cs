// Stand-in for DevExpress.Utils appearance and format types (DevExpress WinForms utilities):
// plain settings objects that the stand-in controls read when they paint.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// A three-state flag: true, false, or whatever the owner's default is.
    /// </summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>
    /// Horizontal text alignment.
    /// </summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// How a value is formatted for display.
    /// </summary>
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>
    /// A format string and the kind of values it applies to.
    /// </summary>
    public class FormatInfo
    {
        /// <summary>The .NET format string, e.g. "d" or "N2".</summary>
        public string FormatString { get; set; } = "";

        /// <summary>Kind of value the format applies to.</summary>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Formats <paramref name="value"/> with <see cref="FormatString"/>, or returns its plain
        /// text when no format applies.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            // A time span under a date and time format (a time editor's "hh:mm tt") is that time of day.
            if (FormatType == FormatType.DateTime && value is TimeSpan span)
                value = DateTime.Today.Add(span);
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
                return f.ToString(FormatString, null);
            return value.ToString();
        }
    }

    /// <summary>
    /// Which of an appearance's settings are in force.
    /// </summary>
    public class AppearanceOptions
    {
        /// <summary>The back colour is in force.</summary>
        public bool UseBackColor { get; set; }

        /// <summary>The fore colour is in force.</summary>
        public bool UseForeColor { get; set; }

        /// <summary>The font is in force.</summary>
        public bool UseFont { get; set; }

        /// <summary>The text alignment is in force.</summary>
        public bool UseTextOptions { get; set; }
    }

    /// <summary>
    /// Colours and font used to paint one element (a cell, a row, a node).
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        /// <summary>Back colour; setting it marks it in force.</summary>
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = !value.IsEmpty; }
        }

        /// <summary>Fore colour; setting it marks it in force.</summary>
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = !value.IsEmpty; }
        }

        /// <summary>Font; setting it marks it in force.</summary>
        public Font Font
        {
            get { return font ?? Control.DefaultFont; }
            set { font = value; Options.UseFont = value != null; }
        }

        /// <summary>Horizontal text alignment.</summary>
        public HorzAlignment HAlignment { get; set; }

        /// <summary>Which settings are in force.</summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        /// <summary>
        /// Fills <paramref name="bounds"/> with the back colour (the window colour when none is set).
        /// </summary>
        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            using (Brush brush = new SolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor))
                cache.Graphics.FillRectangle(brush, bounds);
        }

        /// <summary>
        /// Draws <paramref name="text"/> in <paramref name="bounds"/> with this appearance's font.
        /// </summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush foreBrush, StringFormat format)
        {
            cache.Graphics.DrawString(text, Font, foreBrush, bounds, format);
        }

        /// <summary>
        /// A brush of the fore colour (the window text colour when none is set).
        /// </summary>
        public Brush GetTextureBrush()
        {
            return new SolidBrush(foreColor.IsEmpty ? SystemColors.WindowText : foreColor);
        }

        /// <summary>
        /// The text layout: one line, vertically centred, aligned as <see cref="HAlignment"/> says.
        /// </summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center
                : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            return format;
        }

        /// <summary>
        /// Copies the settings in force into a WinForms cell style.
        /// </summary>
        public void ApplyTo(DataGridViewCellStyle style)
        {
            if (Options.UseBackColor && !backColor.IsEmpty)
                style.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty)
                style.ForeColor = foreColor;
            if (Options.UseFont && font != null)
                style.Font = font;
        }
    }

    /// <summary>
    /// An appearance that can be stored with its owner's settings.
    /// </summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>
    /// A keyboard shortcut.
    /// </summary>
    public class KeyShortcut
    {
        /// <summary>
        /// The shortcut of <paramref name="key"/> (Keys.None for none).
        /// </summary>
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The keys.</summary>
        public Keys Key { get; }
    }

    /// <summary>
    /// Mouse arguments that a handler can mark as handled.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Copies <paramref name="e"/>.
        /// </summary>
        public DXMouseEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }

        /// <summary>Set by a handler that has dealt with the mouse action.</summary>
        public bool Handled { get; set; }
    }
}
