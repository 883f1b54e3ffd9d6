/*
 * Provides a fixed set of fonts for toolstrip buttons, tab strips and search panels, all in one
 * family named by a static string and sized at 9 or 10 points. Each instance builds its own Font
 * objects in field initializers, and every setter is empty, so assignments are discarded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CydeDor
{
    public class EBFonts
    {
        private static String defaultFont = "Microsoft Sans Serif";

        /// <summary>
        /// Font objects are created per instance, so two EBFonts instances never share a Font.
        /// </summary>
        private Font toolStripBtnFont = new Font(defaultFont, 9, FontStyle.Regular);
        private Font parentTabCtrlFont = new Font(defaultFont, 10, FontStyle.Bold);
        private Font childTabCtrlFont = new Font(defaultFont, 9, FontStyle.Bold);
        private Font searchPanelHeaderFont = new Font(defaultFont, 10, FontStyle.Bold);
        private Font searchPanelBodyFont = new Font(defaultFont, 9, FontStyle.Regular);

        public Font ToolStripBtnFont
        {
            get
            {
                return toolStripBtnFont;
            }
            set { }
        }

        public Font ParentTabCtrlFont
        {
            get
            {
                return parentTabCtrlFont;
            }
            set { }
        }

        public Font ChildTabCtrlFont
        {
            get
            {
                return childTabCtrlFont;
            }
            set { }
        }

        public Font SearchPanelHeaderFont
        {
            get
            {
                return searchPanelHeaderFont;
            }
            set { }
        }

        public Font SearchPanelBodyFont
        {
            get
            {
                return searchPanelBodyFont;
            }
            set { }
        }
    }
}
