// Stand-in for the printing of FarPoint Spread for Windows Forms (FpSpread.PrintSheet and
// PrintInfo): lays a sheet out on PrintDocument pages with its header, grid and footer.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// Prints one sheet as PrintInfo asks: header text, column headers, cells with grid lines and
    /// colours, page breaks, and footer text with the page number; the columns that do not fit the
    /// page's width print on further pages.
    /// </summary>
    internal static class SheetPrinter
    {
        private static readonly Regex fontSizeCode = new Regex("/fz\"([0-9.]+)\"");

        internal static void Print(FpSpread spread, SheetView sheet)
        {
            PrintInfo info = sheet.PrintInfo;
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = sheet.SheetName ?? spread.Name;
                if (info.ShowPrintDialog)
                {
                    using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                    {
                        if (dialog.ShowDialog(spread.FindForm()) != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                int nextRow = 0;
                int firstColumn = 0;
                int page = 0;
                document.PrintPage += (sender, e) =>
                {
                    page++;
                    int endColumn;
                    nextRow = PrintPage(e, spread, sheet, nextRow, firstColumn, page, out endColumn);
                    if (nextRow >= sheet.RowCount && endColumn < sheet.ColumnCount)
                    {
                        // The columns that did not fit the page's width print on further pages.
                        nextRow = 0;
                        firstColumn = endColumn;
                    }
                    e.HasMorePages = nextRow < sheet.RowCount;
                };
                document.Print();
            }
        }

        private static int PrintPage(PrintPageEventArgs e, FpSpread spread, SheetView sheet, int firstRow, int firstColumn, int page, out int endColumn)
        {
            PrintInfo info = sheet.PrintInfo;
            Graphics g = e.Graphics;
            // The page is drawn in points (a hundredth of an inch or a pixel of the sheet is 0.72
            // points), as the grid's print is: Mono's printer Graphics places text in points
            // whatever the page unit, so in hundredths of an inch the text fell outside its cells.
            g.PageUnit = GraphicsUnit.Point;
            RectangleF area = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            float y = area.Top;
            y += DrawBand(g, info.Header, spread.Font, area, y, 0);
            // The visible columns from firstColumn that fit the page's width, at least one.
            endColumn = firstColumn;
            for (float right = area.Left; endColumn < sheet.ColumnCount && (right == area.Left || !sheet.Columns[endColumn].Visible || right + sheet.Columns[endColumn].Width * 0.72f <= area.Right); endColumn++)
            {
                right += sheet.Columns[endColumn].Visible ? sheet.Columns[endColumn].Width * 0.72f : 0;
            }

            using (Pen gridPen = new Pen(Color.Gray))
            {
                if (info.ShowColumnHeader == PrintHeader.Show)
                {
                    float x = area.Left;
                    float height = spread.Font.GetHeight(g) + 6;
                    for (int c = firstColumn; c < endColumn; c++)
                    {
                        Column column = sheet.Columns[c];
                        if (!column.Visible)
                        {
                            continue;
                        }
                        RectangleF cellBounds = new RectangleF(x, y, column.Width * 0.72f, height);
                        if (info.ShowColor)
                        {
                            g.FillRectangle(SystemBrushes.Control, cellBounds);
                        }
                        g.DrawString(column.Label ?? string.Empty, spread.Font, Brushes.Black, cellBounds, Centered);
                        g.DrawRectangle(gridPen, x, y, cellBounds.Width, height);
                        x += cellBounds.Width;
                    }
                    y += height;
                }

                int row = firstRow;
                float footerSpace = string.IsNullOrEmpty(info.Footer) ? 0 : spread.Font.GetHeight(g) * 2;
                for (; row < sheet.RowCount; row++)
                {
                    Row sheetRow = sheet.Rows[row];
                    Font font = sheetRow.Font ?? spread.Font;
                    float height = Math.Max(sheetRow.Height > 0 ? sheetRow.Height * 0.72f : 0, font.GetHeight(g) + 6);
                    // The row grows to its cells' text, wrapped within the cells' widths.
                    for (int c = firstColumn; c < endColumn; c++)
                    {
                        Cell cell = sheetRow.FindCell(c);
                        if (sheet.Columns[c].Visible && cell != null)
                        {
                            height = Math.Max(height, g.MeasureString(cell.Text, font, new SizeF(CellWidth(sheet, cell, c, endColumn), 0), LeftAligned).Height + 6);
                            c += cell.ColumnSpan - 1;
                        }
                    }
                    if ((row > firstRow && sheet.pageBreaks.Contains(row)) || (row > firstRow && y + height > area.Bottom - footerSpace))
                    {
                        break;
                    }
                    float x = area.Left;
                    for (int c = firstColumn; c < endColumn; c++)
                    {
                        Column column = sheet.Columns[c];
                        if (!column.Visible)
                        {
                            continue;
                        }
                        Cell cell = sheetRow.FindCell(c);
                        float width = CellWidth(sheet, cell, c, endColumn);
                        RectangleF cellBounds = new RectangleF(x, y, width, height);
                        Color back = cell != null && !cell.BackColor.IsEmpty ? cell.BackColor : sheetRow.BackColor;
                        if (info.ShowColor && !back.IsEmpty)
                        {
                            using (Brush brush = new SolidBrush(back))
                            {
                                g.FillRectangle(brush, cellBounds);
                            }
                        }
                        if (cell != null)
                        {
                            StringFormat format = column.HorizontalAlignment == CellHorizontalAlignment.Center ? Centered : LeftAligned;
                            g.DrawString(cell.Text, font, Brushes.Black, cellBounds, format);
                        }
                        if (info.ShowGrid)
                        {
                            g.DrawRectangle(gridPen, x, y, width, height);
                        }
                        x += width;
                        c += cell == null ? 0 : cell.ColumnSpan - 1;
                    }
                    y += height;
                }
                DrawBand(g, info.Footer, spread.Font, area, area.Bottom - footerSpace, page);
                return row;
            }
        }

        /// <summary>
        /// The width of a cell of column c, with the columns its span covers before endColumn.
        /// </summary>
        private static float CellWidth(SheetView sheet, Cell cell, int c, int endColumn)
        {
            float width = sheet.Columns[c].Width * 0.72f;
            for (int s = 1; cell != null && s < cell.ColumnSpan && c + s < endColumn; s++)
            {
                width += sheet.Columns[c + s].Width * 0.72f;
            }
            return width;
        }

        /// <summary>
        /// Draws a header or footer text (its /fz"n" code sets the font size), with the page number when
        /// page is above zero, and gives its height.
        /// </summary>
        private static float DrawBand(Graphics g, string text, Font baseFont, RectangleF area, float y, int page)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            float size = baseFont.Size;
            Match match = fontSizeCode.Match(text);
            if (match.Success)
            {
                size = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            string shown = fontSizeCode.Replace(text, string.Empty).Trim();
            using (Font font = new Font(baseFont.FontFamily, size))
            {
                float height = font.GetHeight(g) * 1.5f;
                g.DrawString(shown, font, Brushes.Black, new RectangleF(area.Left, y, area.Width, height), LeftAligned);
                if (page > 0)
                {
                    g.DrawString(page.ToString(CultureInfo.CurrentCulture), font, Brushes.Black, new RectangleF(area.Left, y, area.Width, height), RightAligned);
                }
                return height;
            }
        }

        private static readonly StringFormat Centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
        private static readonly StringFormat LeftAligned = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
        private static readonly StringFormat RightAligned = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
    }
}
