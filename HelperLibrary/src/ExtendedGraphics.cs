using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace HelperLibrary
{
    /// <summary>
    /// Drawing and colour helpers.
    /// </summary>
    public static class ExtendedGraphics
    {
        /// <summary>Fills a rectangle whose corners are rounded with the radius given.</summary>
        public static void FillRoundRectangle(Graphics graphics, Brush brush, float x, float y, float width, float height, int radius)
        {
            float diameter = Math.Min(radius * 2f, Math.Min(width, height));
            if (diameter <= 0)
            {
                graphics.FillRectangle(brush, x, y, width, height);
                return;
            }
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(x, y, diameter, diameter, 180, 90);
                path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
                path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
                path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
                path.CloseFigure();
                graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// The colour of a hex text "RRGGBB" or "AARRGGBB", with or without a leading '#';
        /// Color.Empty when the text is not one.
        /// </summary>
        public static Color GetColorFromHex(string hex)
        {
            if (string.IsNullOrWhiteSpace(hex))
            {
                return Color.Empty;
            }
            hex = hex.Trim().TrimStart('#');
            if ((hex.Length != 6 && hex.Length != 8) || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int argb))
            {
                return Color.Empty;
            }
            return hex.Length == 6 ? Color.FromArgb(255, Color.FromArgb(argb)) : Color.FromArgb(argb);
        }

        /// <summary>The colour with each of red, green and blue inverted; alpha is kept.</summary>
        public static Color InvertColor(Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }
    }

    /// <summary>
    /// A picture and the file it was loaded from.
    /// </summary>
    public class NamedBitmap
    {
        private Bitmap bitmap16;

        public Bitmap Bitmap { get; set; }

        public string FullFilePath { get; set; }

        /// <summary>The file's name without its folder.</summary>
        public string FileName
        {
            get { return string.IsNullOrEmpty(FullFilePath) ? FullFilePath : System.IO.Path.GetFileName(FullFilePath); }
        }

        /// <summary>The picture scaled to 16 pixels high (keeping its proportions), for a cell.</summary>
        public Bitmap Bitmap16
        {
            get
            {
                if (bitmap16 == null && Bitmap != null)
                {
                    int width = Math.Max(1, Bitmap.Height == 0 ? 16 : Bitmap.Width * 16 / Bitmap.Height);
                    bitmap16 = new Bitmap(Bitmap, new Size(Math.Min(width, 64), 16));
                }
                return bitmap16;
            }
        }

        public override string ToString()
        {
            return FileName ?? string.Empty;
        }
    }

    /// <summary>
    /// Text colours of a rich text box.
    /// </summary>
    public enum RtfColor
    {
        Black,
        Maroon,
        Green,
        Olive,
        Navy,
        Purple,
        Teal,
        Gray,
        Silver,
        Red,
        Lime,
        Yellow,
        Blue,
        Fuchsia,
        Aqua,
        White,
    }

    /// <summary>
    /// The page orientation of a printout; Default keeps the printer's own.
    /// </summary>
    public enum PrintPageOrientation
    {
        Default,
        Portrait,
        Landscape,
    }
}
