// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI: XtraReport, bands and report
// controls): a report is a list of bands whose controls draw themselves, at their location in
// hundredths of an inch, on pages shown in the XtraPrinting stand-in's preview (which prints
// them) or printed on the default printer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum PageBreak
    {
        None,
        AfterBand
    }

    /// <summary>
    /// Which of a control's own style settings win over its parent's.
    /// </summary>
    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
    }

    /// <summary>
    /// An element of a report band.
    /// </summary>
    public class XRControl : Component
    {
        public string Name { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public Font Font { get; set; }

        public virtual string Text { get; set; }

        public PaddingInfo Padding { get; set; }

        public StylePriority StylePriority { get; } = new StylePriority();

        internal RectangleF Bounds(PointF origin)
        {
            return new RectangleF(origin.X + Location.X, origin.Y + Location.Y, Size.Width, Size.Height);
        }

        /// <summary>
        /// Draws the control on a page; the band's top left corner is at origin.
        /// </summary>
        protected internal virtual void Print(Graphics graphics, PointF origin, ReportPage page)
        {
        }
    }

    /// <summary>
    /// A text on a report.
    /// </summary>
    public class XRLabel : XRControl
    {
        protected internal override void Print(Graphics graphics, PointF origin, ReportPage page)
        {
            RectangleF bounds = Bounds(origin);
            if (Padding != null)
            {
                bounds = new RectangleF(bounds.X + Padding.Left, bounds.Y + Padding.Top, bounds.Width - Padding.Left - Padding.Right, bounds.Height - Padding.Top - Padding.Bottom);
            }
            graphics.DrawString(Text ?? string.Empty, Font ?? Control.DefaultFont, Brushes.Black, bounds);
        }
    }

    public class XRControlCollection : List<XRControl>
    {
    }

    /// <summary>
    /// A horizontal strip of a report holding controls.
    /// </summary>
    public class Band : Component
    {
        public string Name { get; set; }

        public int Height { get; set; }

        public XRControlCollection Controls { get; } = new XRControlCollection();

        public PaddingInfo Padding { get; set; }

        public PageBreak PageBreak { get; set; }

        public TextAlignment TextAlignment { get; set; }
    }

    /// <summary>
    /// The band printed for each page of data.
    /// </summary>
    public class DetailBand : Band
    {
    }

    public class Bands : List<Band>
    {
    }

    /// <summary>
    /// What one printed page shows; reports with data put theirs in it.
    /// </summary>
    public class ReportPage
    {
        public int Index { get; internal set; }

        public int Count { get; internal set; }

        /// <summary>
        /// The report's own data for this page.
        /// </summary>
        public object Data { get; set; }
    }

    /// <summary>
    /// A report: its bands, printed page by page.
    /// </summary>
    public class XtraReport : Component, ISupportInitialize
    {
        public Bands Bands { get; } = new Bands();

        /// <summary>
        /// The version of the designer that made the report.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Shows the report's pages in a preview window, from which they can be printed.
        /// </summary>
        public void ShowPreviewDialog()
        {
            IList<ReportPage> pages = Pages();
            PrintPreview.Show(GetType().Name, false, (g, area, index) => RenderPage(g, area, pages, index), null);
        }

        /// <summary>
        /// Prints the report on the default printer.
        /// </summary>
        public void Print()
        {
            using (PrintDocument document = new PrintDocument())
            {
                IList<ReportPage> pages = Pages();
                int index = 0;
                document.PrintPage += (s, e) =>
                {
                    e.HasMorePages = RenderPage(e.Graphics, e.MarginBounds, pages, index);
                    index++;
                };
                document.Print();
            }
        }

        /// <summary>
        /// The pages of the report; a plain report has one.
        /// </summary>
        protected virtual IList<ReportPage> CreatePages()
        {
            return new List<ReportPage> { new ReportPage() };
        }

        private IList<ReportPage> Pages()
        {
            IList<ReportPage> pages = CreatePages();
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Index = i;
                pages[i].Count = pages.Count;
            }
            return pages;
        }

        /// <summary>
        /// Draws the bands of one page, one below the other; gives whether more pages follow.
        /// </summary>
        private bool RenderPage(Graphics graphics, Rectangle area, IList<ReportPage> pages, int index)
        {
            PointF origin = new PointF(area.Left, area.Top);
            foreach (Band band in Bands)
            {
                foreach (XRControl control in band.Controls)
                {
                    control.Print(graphics, origin, pages[index]);
                }
                origin.Y += band.Height;
            }
            return index + 1 < pages.Count;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
