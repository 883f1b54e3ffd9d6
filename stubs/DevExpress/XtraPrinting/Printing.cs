// Stand-in for DevExpress XtraPrinting (DevExpress.XtraPrinting: PrintingSystem,
// PrintableComponentLink, PageHeaderFooter and the small layout types reports use): a link lays
// its component out on pages (a grid's rows and columns, or any other control as it looks), with
// the page header and footer texts and their [Date Printed], [Time Printed] and
// [Page # of Pages #] fields filled in. The pages are previewed as images (this needs no
// printer) and printed from the preview through a PrintDocument.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum TextAlignment
    {
        TopLeft,
        MiddleLeft
    }

    /// <summary>
    /// Inner spacing of a report element, in units of dpi (100: hundredths of an inch).
    /// </summary>
    public class PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
        public float Dpi { get; }
    }

    /// <summary>
    /// The texts of the page header: left, centre and right.
    /// </summary>
    public class PageHeaderArea
    {
        public StringCollection Content { get; } = new StringCollection();
    }

    /// <summary>
    /// The texts of the page footer: left, centre and right.
    /// </summary>
    public class PageFooterArea
    {
        public StringCollection Content { get; } = new StringCollection();
    }

    public class PageHeaderFooter
    {
        public PageHeaderArea Header { get; } = new PageHeaderArea();

        public PageFooterArea Footer { get; } = new PageFooterArea();
    }

    /// <summary>
    /// Holds the pages being printed; here it only groups links.
    /// </summary>
    public class PrintingSystem : Component
    {
    }

    /// <summary>
    /// Prints a component: a DataGridView's visible columns and rows as a table, any other
    /// control as it looks on screen.
    /// </summary>
    public class PrintableComponentLink : Component
    {
        private List<int[]> pageRows;

        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystem PrintingSystem { get; }

        public object Component { get; set; }

        public bool Landscape { get; set; }

        public object PageHeaderFooter { get; set; } = new PageHeaderFooter();

        /// <summary>
        /// The title printed above the table on the first page.
        /// </summary>
        public string RtfReportHeader { get; set; }

        /// <summary>
        /// Shows the pages in a preview window, from which they can be printed.
        /// </summary>
        public void ShowPreviewDialog()
        {
            pageRows = null;
            PrintPreview.Show(RtfReportHeader ?? "Print Preview", Landscape, RenderPage, (Component as Control)?.FindForm());
        }

        /// <summary>
        /// Draws one page inside area; gives whether more pages follow.
        /// </summary>
        private bool RenderPage(Graphics g, Rectangle area, int page)
        {
            Font font = (Component as Control)?.Font ?? Control.DefaultFont;
            float line = font.GetHeight(g) + 6;
            PageHeaderFooter headerFooter = PageHeaderFooter as PageHeaderFooter;
            DataGridView grid = Component as DataGridView;
            List<DataGridViewColumn> columns = grid?.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            float total = columns?.Sum(c => (float)c.Width) ?? 0;
            // The columns fill the page's width, as DevExpress's print (OptionsPrint.AutoWidth, on by default) makes them.
            float columnScale = total > 0 ? area.Width / total : 1f;
            // A cell's text wraps within its column, and its row (as the headers' row) grows to the text's height.
            Func<Font, Func<DataGridViewColumn, string>, float> height = (cellFont, text) => Math.Max(line, columns.Max(c => (float?)g.MeasureString(text(c), cellFont, new SizeF(c.Width * columnScale, 0), CellFormat).Height + 6) ?? 0);
            float headerHeight;
            using (Font bold = new Font(font, FontStyle.Bold))
            {
                headerHeight = grid != null ? height(bold, c => c.HeaderText) : line;
            }
            if (pageRows == null)
            {
                pageRows = Paginate(grid, area.Height - line * 4 - headerHeight, row => height(font, c => CellText(grid, row, c)));
            }
            float y = area.Top;
            DrawSlots(g, headerFooter?.Header.Content, font, area, y, page);
            y += line;
            if (page == 0 && !string.IsNullOrEmpty(RtfReportHeader))
            {
                using (Font title = new Font(font.FontFamily, font.Size * 1.4f, FontStyle.Bold))
                {
                    g.DrawString(RtfReportHeader, title, Brushes.Black, area.Left, y);
                    y += title.GetHeight(g) * 1.5f;
                }
            }
            if (grid != null)
            {
                float x = area.Left;
                using (Font bold = new Font(font, FontStyle.Bold))
                {
                    foreach (DataGridViewColumn column in columns)
                    {
                        RectangleF cell = new RectangleF(x, y, column.Width * columnScale, headerHeight);
                        g.FillRectangle(Brushes.Gainsboro, cell);
                        g.DrawString(column.HeaderText, bold, Brushes.Black, cell, CellFormat);
                        g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                        x += cell.Width;
                    }
                }
                y += headerHeight;
                foreach (int row in pageRows[page])
                {
                    x = area.Left;
                    float rowHeight = height(font, c => CellText(grid, row, c));
                    foreach (DataGridViewColumn column in columns)
                    {
                        RectangleF cell = new RectangleF(x, y, column.Width * columnScale, rowHeight);
                        g.DrawString(CellText(grid, row, column), font, Brushes.Black, cell, CellFormat);
                        g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                        x += cell.Width;
                    }
                    y += rowHeight;
                }
            }
            else if (Component is Control control && control.Width > 0 && control.Height > 0)
            {
                using (Bitmap image = new Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
                    float scale = Math.Min(1f, Math.Min(area.Width / (float)image.Width, (area.Bottom - y - line) / image.Height));
                    g.DrawImage(image, area.Left, y, image.Width * scale, image.Height * scale);
                }
            }
            DrawSlots(g, headerFooter?.Footer.Content, font, area, area.Bottom - line, page);
            return page + 1 < pageRows.Count;
        }

        /// <summary>
        /// Splits the grid's rows into pages of as many rows as fit in room, each as high as rowHeight
        /// gives (at least one a page).
        /// </summary>
        private List<int[]> Paginate(DataGridView grid, float room, Func<int, float> rowHeight)
        {
            List<int[]> pages = new List<int[]>();
            if (grid == null)
            {
                pages.Add(new int[0]);
                return pages;
            }
            int[] rows = Enumerable.Range(0, grid.Rows.Count).Where(r => grid.Rows[r].Visible && !grid.Rows[r].IsNewRow).ToArray();
            List<int> rowsOfPage = new List<int>();
            float filled = 0;
            foreach (int row in rows)
            {
                float height = rowHeight(row);
                if (rowsOfPage.Count > 0 && filled + height > room)
                {
                    pages.Add(rowsOfPage.ToArray());
                    rowsOfPage.Clear();
                    filled = 0;
                }
                rowsOfPage.Add(row);
                filled += height;
            }
            pages.Add(rowsOfPage.ToArray());
            return pages;
        }

        private static string CellText(DataGridView grid, int row, DataGridViewColumn column)
        {
            return Convert.ToString(grid.Rows[row].Cells[column.Index].FormattedValue, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Draws up to three texts left, centred and right, with their fields filled in.
        /// </summary>
        private void DrawSlots(Graphics g, StringCollection slots, Font font, Rectangle area, float y, int page)
        {
            if (slots == null)
            {
                return;
            }
            StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < slots.Count && i < alignments.Length; i++)
            {
                string text = slots[i]
                    .Replace("[Date Printed]", DateTime.Now.ToShortDateString())
                    .Replace("[Time Printed]", DateTime.Now.ToShortTimeString())
                    .Replace("[Page # of Pages #]", string.Format(CultureInfo.CurrentCulture, "Page {0} of {1}", page + 1, pageRows.Count));
                using (StringFormat format = new StringFormat { Alignment = alignments[i] })
                {
                    g.DrawString(text, font, Brushes.Black, new RectangleF(area.Left, y, area.Width, font.GetHeight(g) + 4), format);
                }
            }
        }

        private static readonly StringFormat CellFormat = new StringFormat { LineAlignment = StringAlignment.Center };
    }

    /// <summary>
    /// Draws a page inside the margins; gives whether more pages follow.
    /// </summary>
    internal delegate bool PageRenderer(Graphics graphics, Rectangle marginBounds, int page);

    /// <summary>
    /// A preview of pages drawn as images of letter-size paper at 100 dots per inch (so one unit
    /// is a hundredth of an inch, as on a printer), with a button that prints them.
    /// </summary>
    internal static class PrintPreview
    {
        internal static void Show(string title, bool landscape, PageRenderer render, IWin32Window owner)
        {
            List<Bitmap> pages = new List<Bitmap>();
            Size paper = landscape ? new Size(1100, 850) : new Size(850, 1100);
            Rectangle margins = new Rectangle(50, 50, paper.Width - 100, paper.Height - 100);
            bool more = true;
            for (int page = 0; more && page < 500; page++)
            {
                Bitmap image = new Bitmap(paper.Width, paper.Height);
                image.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    more = render(g, margins, page);
                }
                pages.Add(image);
            }
            using (Form form = new Form { Text = title, Width = 960, Height = 760, StartPosition = FormStartPosition.CenterScreen })
            {
                FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
                foreach (Bitmap image in pages)
                {
                    list.Controls.Add(new PictureBox { Image = image, Size = new Size(image.Width * 8 / 10, image.Height * 8 / 10), SizeMode = PictureBoxSizeMode.Zoom, Margin = new Padding(10) });
                }
                ToolStrip tools = new ToolStrip { Dock = DockStyle.Top };
                tools.Items.Add("&Print...", null, (s, e) => Print(pages, landscape, form));
                tools.Items.Add("&Close", null, (s, e) => form.Close());
                form.Controls.Add(list);
                form.Controls.Add(tools);
                form.ShowDialog(owner);
            }
            pages.ForEach(page => page.Dispose());
        }

        /// <summary>
        /// Prints the page images on the printer chosen in the print dialog.
        /// </summary>
        private static void Print(List<Bitmap> pages, bool landscape, Form owner)
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                {
                    document.DefaultPageSettings.Landscape = landscape;
                    if (dialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        return;
                    }
                    int index = 0;
                    document.PrintPage += (s, e) =>
                    {
                        // Mono gives a landscape page's bounds as the sheet stands in portrait: the image fills the sheet as it is printed.
                        e.Graphics.DrawImage(pages[index], landscape == e.PageBounds.Width > e.PageBounds.Height ? e.PageBounds : new Rectangle(e.PageBounds.Y, e.PageBounds.X, e.PageBounds.Height, e.PageBounds.Width));
                        index++;
                        e.HasMorePages = index < pages.Count;
                    };
                    document.Print();
                }
            }
            catch (Exception ex) when (ex is InvalidPrinterException || ex is Win32Exception)
            {
                MessageBox.Show(owner, ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
