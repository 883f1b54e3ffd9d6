/*
 * Holds one fixed UI palette, each color parsed from a hex string when an instance is built and
 * exposed through a property whose setter discards its value. EBFlatTabControl reads its parent
 * and child tab colors from its own instance. InvertColor takes the complement of each RGB
 * channel. The InvertImage overloads recolor a bitmap in place to a single color while keeping
 * each pixel's alpha. The two-argument overloads pass black as the target color and hand off to
 * the three-argument overload with the same parameter type.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CydeDor
{
    /// <summary>
    /// Every member is per instance and nothing is static, so callers can create as many instances
    /// as they like without sharing state.
    /// </summary>
    public class EBColors
    {
        // General Color Scheme
        private Color defaultBackColor = ColorTranslator.FromHtml("#169aed");
        private Color defaultForeColor = ColorTranslator.FromHtml("#ffffff");
        /// <summary>
        /// The selection pair is the default pair swapped: selection back equals default fore, and
        /// selection fore equals default back.
        /// </summary>
        private Color selectionBackColor = ColorTranslator.FromHtml("#ffffff");
        private Color selectionForeColor = ColorTranslator.FromHtml("#169aed");
        private Color disabledForecolor = ColorTranslator.FromHtml("#8f8f8f");

        // FlexGrid Color Scheme
        private Color headerBackColor = ColorTranslator.FromHtml("#02407a");
        private Color bodyBackColor = ColorTranslator.FromHtml("#0055A5");
        private Color footerBackColor = ColorTranslator.FromHtml("#02407a");
        private Color headerForeColor = ColorTranslator.FromHtml("#02407a");
        private Color bodyForeColor = ColorTranslator.FromHtml("#0055A5");
        private Color footerForeColor = ColorTranslator.FromHtml("#02407a");

        // Tab Control Color Scheme
        // Parent Nav Tab Colors
        private Color parentTabBackground = ColorTranslator.FromHtml("#02407a");
        /// <summary>
        /// Same value as parentTabBackground, so in EBFlatTabControl the strip fill and the
        /// unselected parent tab fill are one color.
        /// </summary>
        private Color parentTabBackColor = ColorTranslator.FromHtml("#02407a");
        private Color parentTabSelectedBackColor = ColorTranslator.FromHtml("#169aed");
        private Color parentTabForeColor = ColorTranslator.FromHtml("#ffffff");
        private Color parentTabSelectedForeColor = ColorTranslator.FromHtml("#ffffff");

        // Child Tab Colors
        private Color childTabBackground = ColorTranslator.FromHtml("#169aed");
        private Color childTabBackColor = ColorTranslator.FromHtml("#169aed");
        /// <summary>
        /// As with the general scheme, the selected child pair is the unselected child pair
        /// reversed.
        /// </summary>
        private Color childTabSelectedBackColor = ColorTranslator.FromHtml("#ffffff");
        private Color childTabForeColor = ColorTranslator.FromHtml("#ffffff");
        private Color childTabSelectedForeColor = ColorTranslator.FromHtml("#169aed");

        /// <summary>
        /// Every property setter in this class has an empty body, so assignments compile but are
        /// discarded, and the getter keeps returning the field's initial value.
        /// </summary>
        public Color ParentTabBackground
        {
            get
            {
                return parentTabBackground;
            }
            set {}
        }

        public Color ChildTabBackground
        {
            get
            {
                return childTabBackground;
            }
            set {}
        }

        public Color ParentTabBackColor
        {
            get
            {
                return parentTabBackColor;
            }
            set {}
        }

        public Color ChildTabBackColor
        {
            get
            {
                return childTabBackColor;
            }
            set {}
        }

        public Color ParentTabSelectedBackColor
        {
            get
            {
                return parentTabSelectedBackColor;
            }
            set {}
        }

        public Color ChildTabSelectedBackColor
        {
            get
            {
                return childTabSelectedBackColor;
            }
            set {}
        }

        public Color ParentTabForeColor
        {
            get
            {
                return parentTabForeColor;
            }
            set {}
        }

        public Color ChildTabForeColor
        {
            get
            {
                return childTabForeColor;
            }
            set {}
        }

        public Color ParentTabSelectedForeColor
        {
            get
            {
                return parentTabSelectedForeColor;
            }
            set {}
        }

        public Color ChildTabSelectedForeColor
        {
            get
            {
                return childTabSelectedForeColor;
            }
            set {}
        }

        public Color DefaultForeColor
        {
            get
            {
                return defaultForeColor;
            }
            set{ }
        }

        public Color SelectionForeColor
        {
            get
            {
                return selectionForeColor;
            }
            set { }
        }

        public Color HeaderForeColor
        {
            get
            {
                return headerForeColor;
            }
            set { }
        }

        public Color BodyForeColor
        {
            get
            {
                return bodyForeColor;
            }
            set { }
        }

        public Color FooterForeColor
        {
            get
            {
                return footerForeColor;
            }
            set { }
        }

        public Color DisabledForecolor
        {
            get
            {
                return disabledForecolor;
            }
            set { }
        }

        public Color DefaultBackColor
        {
            get
            {
                return defaultBackColor;
            }
            set { }
        }

        public Color SelectionBackColor
        {
            get
            {
                return selectionBackColor;
            }
            set { }
        }

        public Color HeaderBackColor
        {
            get
            {
                return headerBackColor;
            }
            set { }
        }

        public Color BodyBackColor
        {
            get
            {
                return bodyBackColor;
            }
            set { }
        }

        public Color FooterBackColor
        {
            get
            {
                return footerBackColor;
            }
            set { }
        }

        /// <summary>
        /// Subtracts each channel from 255 and returns an opaque color, because the three-argument
        /// FromArgb sets alpha to 255 and the input's alpha is dropped; for example, (10, 200, 255)
        /// becomes (245, 55, 0).
        /// </summary>
        public Color InvertColor(Color originalColor)
        {
            return Color.FromArgb(255 - originalColor.R, 255 - originalColor.G, 255 - originalColor.B);
        }

        /// <summary>
        /// Recolors to black; a Bitmap argument binds to the Bitmap overload, so the result keeps
        /// the Bitmap type.
        /// </summary>
        public Bitmap InvertImage(Bitmap bmp, bool convert)
        {
            return InvertImage(bmp, convert, Color.Black);
        }

        public Image InvertImage(Image img, bool convert)
        {
            return InvertImage(img, convert, Color.Black);
        }

        /// <summary>
        /// No channel is inverted: every pixel takes toColor's RGB and keeps its own alpha, so a
        /// pixel with alpha 128 and black as toColor becomes (128, 0, 0, 0). The bitmap is changed
        /// in place and the same instance is returned; if convert is false or bmp is null, it comes
        /// back untouched.
        /// </summary>
        public Bitmap InvertImage(Bitmap bmp, bool convert, Color toColor)
        {
            if (convert == true && bmp != null)
            {
                // Visits every pixel row by row; y <= Height - 1 is the same bound as y < Height,
                // and a zero-sized bitmap runs no iterations.
                for (int y = 0; y <= bmp.Height - 1; y++)
                {
                    for (int x = 0; x <= bmp.Width - 1; x++)
                    {
                        Color oldPixel = bmp.GetPixel(x, y);
                        Color newPixel = Color.FromArgb(oldPixel.A, toColor.R, toColor.G, toColor.B);
                        bmp.SetPixel(x, y, newPixel);
                    }
                }
            }
            return bmp;
        }
        /// <summary>
        /// Same recoloring for an Image. The cast throws InvalidCastException when img is not a
        /// Bitmap, while a null img casts to null and is returned as is.
        /// </summary>
        public Image InvertImage(Image img, bool convert, Color toColor)
        {
            Bitmap bmp = (Bitmap)img;
            if (convert == true && bmp != null)
            {
                for (int y = 0; y <= bmp.Height - 1; y++)
                {
                    for (int x = 0; x <= bmp.Width - 1; x++)
                    {
                        Color oldPixel = bmp.GetPixel(x, y);
                        Color newPixel = Color.FromArgb(oldPixel.A, toColor.R, toColor.G, toColor.B);
                        bmp.SetPixel(x, y, newPixel);
                    }
                }
            }
            return bmp;
        }
    }
}
