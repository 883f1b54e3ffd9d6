/*
 * Paints a TabControl's tab strip itself, using colors from an EBColors instance and choosing the
 * parent or child palette by TabType. Painting runs in two passes: OnPaintBackground fills the
 * strip and each tab's rectangle according to selection state, then OnPaint renders each caption
 * into a bitmap, rotated for side-aligned tabs, and draws it into the tab rectangle. Mouse moves
 * hit-test the native control to track the hovered tab, and a change of hover or TabType repaints.
 * WndProc rewrites two tab messages before the native control handles them, and font changes reach
 * the native control through WM_SETFONT.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CydeDor;

namespace CydeDor
{
    public class EBFlatTabControl : TabControl
    {
        const int WM_NULL = 0x0000;
        const int WM_SETFONT = 0x0030;
        const int WM_FONTCHANGE = 0x001D;
        const int WM_MOUSEDOWN = 0x0201;
        const int TCM_FIRST = 0x1300;
        const int TCM_HITTEST = TCM_FIRST + 13;
        const int TCM_SETPADDING = TCM_FIRST + 43;
        const int TCM_SETLPADDING = TCM_FIRST + 40;

        public enum tabType { parent, child };
        private tabType _tabType;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Overload for TCM_HITTEST: the struct is passed by reference, and the return value is the
        /// index of the tab under the point, or -1 when no tab is there.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, ref TCHITTESTINFO lParam);

        [Flags] private enum TCHITTESTFLAGS
        {
            TCHT_NOWHERE = 0x0001,
            TCHT_ONITEMICON = 0x0002,
            TCHT_ONITEMLABEL = 0x0004,
            TCHT_ONITEM = TCHT_ONITEMICON | TCHT_ONITEMLABEL
        }

        private struct TCHITTESTINFO
        {
            public Point pt;
            public TCHITTESTFLAGS flags;

            public TCHITTESTINFO(int x, int y)
            {
                pt = new Point(x, y);
                flags = TCHITTESTFLAGS.TCHT_NOWHERE;
            }
        }

        private CydeDor.EBColors ebColors = new CydeDor.EBColors();
        private int _hotTabIndex = -1;

        public EBFlatTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            // UserPaint together with AllPaintingInWmPaint sends all drawing through
            // OnPaintBackground and OnPaint below, and OptimizedDoubleBuffer composes both passes
            // in a buffer before they appear on screen.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The getter reports the base mode; the setter is empty, so assigning this property has no
        /// effect.
        /// </summary>
        [DefaultValue("OwnerDrawFixed")]
        public new TabDrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {

            }
        }

        /// <summary>
        /// -1 means no tab is hovered; only a real change triggers Invalidate, so repeated mouse
        /// moves over the same tab do not repaint.
        /// </summary>
        int HotTabIndex
        {
            get { return _hotTabIndex; }
            set
            {
                if (_hotTabIndex != value)
                {
                    _hotTabIndex = value;
                    Invalidate();
                }
            }
        }

        public tabType TabType
        {
            get
            {
                return _tabType;
            }
            set
            {
                if (_tabType != value)
                {
                    _tabType = value;
                    Invalidate();
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Once the handle exists, this replays OnFontChanged so the native control gets the
            // current font at startup, not only on later changes.
            if (!DesignMode)
            {
                OnFontChanged(EventArgs.Empty);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // ToHfont creates a GDI font handle for the native control; a nonzero lParam on
            // WM_SETFONT asks the control to redraw with the new font.
            IntPtr fontHandle = Font.ToHfont();
            SendMessage(Handle,  WM_SETFONT, fontHandle, new IntPtr(-1));
            SendMessage(Handle, WM_FONTCHANGE, IntPtr.Zero, IntPtr.Zero);
            UpdateStyles();
            base.OnFontChanged(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TCHITTESTINFO hitTest = new TCHITTESTINFO(e.X, e.Y);
            HotTabIndex = SendMessage(Handle, TCM_HITTEST, IntPtr.Zero, ref hitTest);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HotTabIndex = -1;
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            if (!DesignMode)
            {
                Rectangle r = new Rectangle();
                r.X = 0;
                r.Y = 0;
                r.Width = this.Width + 100;
                r.Height = this.Height;
                // Fills the whole strip first; tab fills painted afterwards sit on top, and the
                // hovered tab, which DrawTabBackground leaves unfilled, keeps this fill.
                pevent.Graphics.FillRectangle(new SolidBrush(_tabType == tabType.parent ? ebColors.ParentTabBackground : ebColors.ChildTabBackground), r);
                for (int i = 0; i < TabCount; i++)
                {
                    DrawTabBackground(pevent.Graphics, i);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!DesignMode)
            {
                for (int i = 0; i < TabCount; i++)
                {
                    DrawTabContent(e.Graphics, i);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (!DesignMode)
            {
                if (m.Msg == TCM_SETPADDING)
                {
                    // Halves the horizontal padding and packs both values: a Padding of (6, 3)
                    // gives lo 3 and hi 3, so lParam becomes 0x00030003.
                    m.LParam = MAKELPARAM(Padding.X / 2, Padding.Y);
                }
                else if (m.Msg == TCM_SETLPADDING)
                {
                    // Reads the rectangle the message points to, widens it by 7 on the left, right
                    // and bottom and by 2 at the top, and writes it back to the same memory before
                    // base.WndProc sees it.
                    EBRECT rc = (EBRECT)m.GetLParam(typeof(EBRECT));
                    rc.Left -= 7;
                    rc.Right += 7;
                    rc.Top -= 2;
                    rc.Bottom += 7;
                    Marshal.StructureToPtr(rc, m.LParam, true);
                }
            }
            
            base.WndProc(ref m);

        }

        private IntPtr MAKELPARAM(int lo, int hi)
        {
            // The low word is masked to 16 bits so a negative lo cannot spill into the high word;
            // lo 3 and hi 3 yield (3 << 16) | 3 = 196611.
            return new IntPtr((hi << 16) | (lo & 0xFFFF));
        }

        private void DrawTabBackground(Graphics graphics, int id)
        {
            Rectangle rect = GetTabRect(id);
            // Grows the rectangle up and left by 2 while keeping its right and bottom edges: (10,
            // 0, 80, 20) becomes (8, -2, 82, 22), with the right edge still at 90 and the bottom
            // still at 20.
            rect.X = rect.X - 2;
            rect.Y = rect.Y - 2;
            rect.Width = rect.Width + 2;
            rect.Height = rect.Height + 2;
            // The selected tab gets the selected back color and other tabs the normal one; the
            // hovered unselected tab is left unfilled.
            if (id == SelectedIndex)
            {
                graphics.FillRectangle(new SolidBrush(_tabType == tabType.parent ? ebColors.ParentTabSelectedBackColor : ebColors.ChildTabSelectedBackColor), rect);
            }
            else if (id != HotTabIndex)
            {
                graphics.FillRectangle(new SolidBrush(_tabType == tabType.parent? ebColors.ParentTabBackColor : ebColors.ChildTabBackColor), rect);
            }
        }

        private void DrawTabContent(Graphics graphics, int id)
        {
            // TabAlignment orders Top and Bottom before Left and Right, so >= Left picks the
            // side-aligned cases.
            bool vertical = Alignment >= TabAlignment.Left;
            Rectangle rect = GetTabRect(id);
            // For side tabs the text area swaps width and height, so the caption is laid out
            // horizontally and then rotated to fit the tall tab rectangle.
            Rectangle textRect = vertical
                ? new Rectangle(-1, -1, rect.Height, rect.Width)
                : new Rectangle(Point.Empty, rect.Size);

            using (Bitmap bmp = new Bitmap(textRect.Width, textRect.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Fore and back colors follow the same selection and TabType choice as
                    // DrawTabBackground, so for selected and unselected tabs the caption
                    // background matches the fill beneath it.
                    TextRenderer.DrawText(g, TabPages[id].Text, Font, textRect,
                        id == SelectedIndex ? (_tabType == tabType.parent ? ebColors.ParentTabSelectedForeColor : ebColors.ChildTabSelectedForeColor) : (_tabType == tabType.parent ? ebColors.ParentTabForeColor : ebColors.ChildTabForeColor),
                        id == SelectedIndex ? (_tabType == tabType.parent ? ebColors.ParentTabSelectedBackColor : ebColors.ChildTabSelectedBackColor) : (_tabType == tabType.parent ? ebColors.ParentTabBackColor : ebColors.ChildTabBackColor));
                }

                if (vertical)
                {
                    if (Alignment == TabAlignment.Left)
                    {
                        // Left-aligned captions turn 270 degrees and read bottom to top;
                        // right-aligned ones turn 90 degrees and read top to bottom.
                        bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }
                    else
                    {
                        bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                }

                graphics.DrawImage(bmp, rect);
            }
        }
    }
}
