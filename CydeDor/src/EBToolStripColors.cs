/*
 * Supplies a ProfessionalColorTable whose overridden colors all come from the same hex string,
 * except the drop-down background, which is transparent. When the table is passed to a
 * ToolStripProfessionalRenderer, the begin, middle and end stops of each overridden gradient are
 * equal, so strips, menu bars and button highlights render as flat fills of one color. Members
 * that are not overridden keep the base table's values.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CydeDor
{
    /// <summary>
    /// Each getter parses its hex string on every read instead of caching a Color, so every call
    /// returns a new but equal value.
    /// </summary>
    public class EBToolStripColors : ProfessionalColorTable
    {
        public override Color ToolStripBorder
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color MenuBorder
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color MenuItemBorder
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        /// <summary>
        /// Dark and light separator lines share one color, so a separator shows as a single-tone
        /// line rather than a two-tone pair.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        /// <summary>
        /// The only override that does not return the shared hex color; it returns the fully
        /// transparent Color.Transparent.
        /// </summary>
        public override Color ToolStripDropDownBackground
        {
            get
            {
                return Color.Transparent;
            }
        }

        public override Color ToolStripGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ToolStripGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        /// <summary>
        /// Pressed menu items use the same color as the menu strip gradient, so pressing a
        /// top-level item leaves its fill color unchanged.
        /// </summary>
        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonPressedGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonPressedGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        /// <summary>
        /// Pressed and selected button highlights and gradients equal the toolstrip gradient color,
        /// so the fill of a hovered or pressed button matches the strip around it.
        /// </summary>
        public override Color ButtonPressedHighlight
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }

        public override Color ButtonSelectedHighlight
        {
            get
            {
                return ColorTranslator.FromHtml("#02407a");
            }
        }
    }
}
