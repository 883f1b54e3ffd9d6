using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// One column of a multi-column sort: the latest clicked column sorts first.
    /// </summary>
    public class ColumnSorting
    {
        public string ColumnName { get; set; }

        public ListSortDirection Direction { get; set; }
    }

    /// <summary>
    /// A DataGridView with alternating row colours, a remembered multi-column sort, printing and
    /// export to CSV.
    /// </summary>
    public class AdvDataGridView : DataGridView
    {
        /// <summary>
        /// How Ctrl+C copies: the current cell's value alone, or the selected cells with headers.
        /// </summary>
        public class CopyDataGridViewCellClass
        {
            /// <summary>True to copy only the current cell's value as text.</summary>
            public bool CurrentCellOnly { get; set; } = true;
        }

        private readonly List<Color> rowsColors = new List<Color>();
        private List<ColumnSorting> columnSortingList = new List<ColumnSorting>();
        private PrintDocument printDocument;
        private int printRowIndex;
        private int printPage;
        private int printColumn;
        private bool rightClick;

        /// <summary>Raised when the grid meets an error it cannot show itself (e.g. a bad cell value).</summary>
        public event EventHandler<EventArgs<Exception>> Error;

        /// <summary>Row back colours used in turn (first row the first colour, and so on); empty for none.</summary>
        public List<Color> RowsColorsCollection { get { return rowsColors; } }

        /// <summary>Name of the column holding each row's id; the selection is kept by it across a RefreshSort.</summary>
        public string ColumnIDCaption { get; set; }

        public CopyDataGridViewCellClass CopyDataGridViewCell { get; set; }

        /// <summary>The sort columns, latest first; sorting by a column moves it to the front.</summary>
        public List<ColumnSorting> ColumnSortingList
        {
            get { return columnSortingList; }
            set { columnSortingList = value ?? new List<ColumnSorting>(); }
        }

        public bool FitToPageWidth { get; set; }

        public bool IsPrintFooter { get; set; }

        public PrintPageOrientation PageOrientation { get; set; }

        /// <summary>False to print only the selected rows.</summary>
        public bool PrintAllRows { get; set; } = true;

        public string PrintTitle { get; set; }

        /// <summary>True to print each row as high as it is shown, else one text line high.</summary>
        public bool PrintWithDisplayedRowHeight { get; set; }

        /// <summary>The document Print prints, for a print dialog to set up.</summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (printDocument == null)
                {
                    printDocument = new PrintDocument();
                    printDocument.BeginPrint += (s, e) => { printRowIndex = 0; printPage = 0; printColumn = 0; };
                    printDocument.PrintPage += PrintDocument_PrintPage;
                }
                return printDocument;
            }
        }

        public void ClearRows()
        {
            if (DataSource == null)
            {
                Rows.Clear();
            }
        }

        public void ClearColumns()
        {
            if (DataSource == null)
            {
                Columns.Clear();
            }
        }

        public void RemoveRow(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < Rows.Count && !Rows[rowIndex].IsNewRow)
            {
                Rows.RemoveAt(rowIndex);
            }
        }

        /// <summary>Sorts by the column (made the first sort column) and then by the earlier sort columns.</summary>
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            if (dataGridViewColumn == null)
            {
                return;
            }
            columnSortingList.RemoveAll(c => c.ColumnName == dataGridViewColumn.Name);
            columnSortingList.Insert(0, new ColumnSorting { ColumnName = dataGridViewColumn.Name, Direction = direction });
            if (DataSource != null || columnSortingList.Count == 1)
            {
                base.Sort(dataGridViewColumn, direction);
                return;
            }
            ApplySortList();
            dataGridViewColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        /// <summary>Sorts the rows again by ColumnSortingList, keeping the selected rows selected.</summary>
        public void RefreshSort()
        {
            if (columnSortingList.Count == 0)
            {
                return;
            }
            List<object> selectedIds = new List<object>();
            bool byId = !string.IsNullOrEmpty(ColumnIDCaption) && Columns.Contains(ColumnIDCaption);
            if (byId)
            {
                foreach (DataGridViewRow row in SelectedRows)
                {
                    selectedIds.Add(row.Cells[ColumnIDCaption].Value);
                }
            }
            if (DataSource != null)
            {
                DataGridViewColumn column = Columns.Contains(columnSortingList[0].ColumnName) ? Columns[columnSortingList[0].ColumnName] : null;
                if (column != null)
                {
                    base.Sort(column, columnSortingList[0].Direction);
                }
            }
            else
            {
                ApplySortList();
            }
            if (byId && selectedIds.Count > 0)
            {
                ClearSelection();
                foreach (DataGridViewRow row in Rows)
                {
                    row.Selected = selectedIds.Exists(id => AdvComboBox.AreEqual(id, row.Cells[ColumnIDCaption].Value));
                }
            }
        }

        private void ApplySortList()
        {
            List<ColumnSorting> keys = columnSortingList.FindAll(c => Columns.Contains(c.ColumnName));
            if (keys.Count == 0)
            {
                return;
            }
            base.Sort(new RowComparer(this, keys));
        }

        private class RowComparer : System.Collections.IComparer
        {
            private readonly AdvDataGridView grid;
            private readonly List<ColumnSorting> keys;

            public RowComparer(AdvDataGridView grid, List<ColumnSorting> keys)
            {
                this.grid = grid;
                this.keys = keys;
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow a = (DataGridViewRow)x;
                DataGridViewRow b = (DataGridViewRow)y;
                foreach (ColumnSorting key in keys)
                {
                    int index = grid.Columns[key.ColumnName].Index;
                    int result = CompareValues(a.Cells[index].Value, b.Cells[index].Value);
                    if (result != 0)
                    {
                        return key.Direction == ListSortDirection.Descending ? -result : result;
                    }
                }
                return a.Index.CompareTo(b.Index);
            }
        }

        /// <summary>Compares two cell values: nulls first, like types by their own order, else as text.</summary>
        public static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a is DBNull;
            bool bNull = b == null || b is DBNull;
            if (aNull || bNull)
            {
                return aNull == bNull ? 0 : (aNull ? -1 : 1);
            }
            if (a.GetType() == b.GetType() && a is IComparable comparable)
            {
                return comparable.CompareTo(b);
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (rowsColors.Count > 0 && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
            {
                DataGridViewRow row = Rows[e.RowIndex];
                Color color = rowsColors[e.RowIndex % rowsColors.Count];
                if (row.DefaultCellStyle.BackColor != color)
                {
                    row.DefaultCellStyle.BackColor = color;
                }
            }
            base.OnRowPrePaint(e);
        }

        /// <summary>Gives each cell a text colour that reads on its back colour (black on light, white on dark).</summary>
        public void AdjustTextForeColor()
        {
            foreach (DataGridViewRow row in Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    Color back = cell.HasStyle && !cell.Style.BackColor.IsEmpty ? cell.Style.BackColor :
                        !row.DefaultCellStyle.BackColor.IsEmpty ? row.DefaultCellStyle.BackColor : DefaultCellStyle.BackColor;
                    if (back.IsEmpty)
                    {
                        continue;
                    }
                    Color fore = back.GetBrightness() < 0.5f ? Color.White : Color.Black;
                    if (cell.Style.ForeColor != fore)
                    {
                        cell.Style.ForeColor = fore;
                    }
                }
            }
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (Error != null)
            {
                Error(this, new EventArgs<Exception>(e.Exception));
                e.ThrowException = false;
                return;
            }
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }

        /// <summary>
        /// A right press leaves the current cell and its editing alone, as a WinForms grid does; the
        /// Mono grid began editing the cell (a My check box's edit then failed as the board's row
        /// menu opened, and its error closed the menu).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// A right click clicks no cell content (a check box stays as it is), as in a WinForms grid.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            rightClick = e.Button == MouseButtons.Right;
            try
            {
                base.OnMouseClick(e);
            }
            finally
            {
                rightClick = false;
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            if (!rightClick)
            {
                base.OnCellContentClick(e);
            }
        }

        /// <summary>
        /// A right click on a row shows the row's context menu (else the grid's), as a WinForms grid
        /// does; the Mono grid shows only the grid's own.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x007B)
            {
                Point point = PointToClient(Cursor.Position);
                HitTestInfo hit = HitTest(point.X, point.Y);
                if (hit.RowIndex >= 0 && Rows[hit.RowIndex].ContextMenuStrip != null)
                {
                    Rows[hit.RowIndex].ContextMenuStrip.Show(this, point);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.C) && CopyDataGridViewCell != null && CopyDataGridViewCell.CurrentCellOnly && CurrentCell != null && !IsCurrentCellInEditMode)
            {
                object value = CurrentCell.FormattedValue;
                if (value != null && value.ToString().Length > 0)
                {
                    Clipboard.SetText(value.ToString());
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Asks for a file name (suggestedFileName + ".csv") and writes the shown columns and the rows
        /// to it as CSV, a header line first.
        /// </summary>
        public void ExportToCSVAndShowSaveFileDialog(string dialogTitle, string suggestedFileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = dialogTitle;
                dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                dialog.FileName = MakeFileName(suggestedFileName) + ".csv";
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    File.WriteAllText(dialog.FileName, ToCsv(), Encoding.UTF8);
                }
            }
        }

        private static string MakeFileName(string text)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                text = text.Replace(c, '_');
            }
            return text;
        }

        /// <summary>The shown columns (in display order) and all rows as CSV text.</summary>
        public string ToCsv()
        {
            List<DataGridViewColumn> columns = GetPrintedColumns();
            StringBuilder csv = new StringBuilder();
            csv.AppendLine(string.Join(",", columns.ConvertAll(c => CsvField(c.HeaderText)).ToArray()));
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                csv.AppendLine(string.Join(",", columns.ConvertAll(c => CsvField(Convert.ToString(row.Cells[c.Index].FormattedValue))).ToArray()));
            }
            return csv.ToString();
        }

        private static string CsvField(string text)
        {
            text = text ?? string.Empty;
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        private List<DataGridViewColumn> GetPrintedColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in Columns)
            {
                if (column.Visible && !(column is DataGridViewImageColumn))
                {
                    columns.Add(column);
                }
            }
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return columns;
        }

        public void Print(bool showPrintDialog, PrintPageOrientation orientation, string title)
        {
            Print(showPrintDialog, orientation, title, IsPrintFooter, PrintAllRows, FitToPageWidth, PrintWithDisplayedRowHeight);
        }

        /// <summary>
        /// Prints the grid: the title, the column headers and the rows (all or the selected ones), the
        /// columns scaled to the page width when fitToPageWidth, a footer with page number and date
        /// when isPrintFooter. With showPrintDialog the printer is chosen first.
        /// </summary>
        public void Print(bool showPrintDialog, PrintPageOrientation orientation, string title, bool isPrintFooter, bool printAllRows, bool fitToPageWidth, bool printWithDisplayedRowHeight)
        {
            PrintTitle = title;
            PageOrientation = orientation;
            IsPrintFooter = isPrintFooter;
            PrintAllRows = printAllRows;
            FitToPageWidth = fitToPageWidth;
            PrintWithDisplayedRowHeight = printWithDisplayedRowHeight;
            PrintDocument document = PrintDocument;
            if (orientation != PrintPageOrientation.Default)
            {
                document.DefaultPageSettings.Landscape = orientation == PrintPageOrientation.Landscape;
            }
            document.DocumentName = string.IsNullOrEmpty(title) ? Name : title;
            if (showPrintDialog)
            {
                using (PrintDialog dialog = new PrintDialog())
                {
                    dialog.Document = document;
                    if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            document.Print();
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // The page is drawn in points (a hundredth of an inch is 0.72 points): Mono's printer
            // Graphics places text in points whatever the page unit (lines in the page unit), so in
            // hundredths of an inch the cells' text fell outside their rectangles and was cut away.
            g.PageUnit = GraphicsUnit.Point;
            RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            float y = bounds.Top;
            Font gridFont = DefaultCellStyle.Font ?? Font;
            List<DataGridViewColumn> columns = GetPrintedColumns();
            // Not fitted to the page's width, the columns from printColumn that fit it are printed (at least one);
            // those past the page's edge print on further pages after all rows, as the sheet printer prints them.
            int endColumn = FitToPageWidth ? columns.Count : printColumn;
            for (float right = 0; endColumn < columns.Count && (endColumn == printColumn || right + columns[endColumn].Width * 0.72f <= bounds.Width); endColumn++)
            {
                right += columns[endColumn].Width * 0.72f;
            }
            bool moreColumns = endColumn < columns.Count;
            columns = columns.GetRange(printColumn, endColumn - printColumn);
            float total = 0;
            columns.ForEach(c => total += c.Width);
            float scale = FitToPageWidth && total > 0 ? bounds.Width / total : 0.72f;
            // The cells' and headers' text, in the fonts shown, is scaled as the columns are (never above its
            // size), so that a text that fits its column on screen fits it on paper: Mono's printer Graphics
            // prints a font as many points wide as the screen shows it pixels wide.
            float textScale = Math.Min(1, scale);
            Font shownHeaderFont = ColumnHeadersDefaultCellStyle.Font ?? gridFont;
            using (Font font = new Font(gridFont.FontFamily, gridFont.Size * textScale, gridFont.Style))
            using (Font titleFont = new Font(gridFont.FontFamily, gridFont.Size * 1.4f, FontStyle.Bold))
            using (Font headerFont = new Font(shownHeaderFont.FontFamily, shownHeaderFont.Size * textScale, shownHeaderFont.Style))
            {
                if (printPage == 0 && !string.IsNullOrEmpty(PrintTitle))
                {
                    // The title wraps within the page's width.
                    g.DrawString(PrintTitle, titleFont, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, bounds.Height));
                    y += g.MeasureString(PrintTitle, titleFont, new SizeF(bounds.Width, 0)).Height + titleFont.GetHeight(g) * 0.5f;
                }
                float lineHeight = font.GetHeight(g) + 4;

                // A text wider than its scaled column wraps in it, and its row grows to the text's height.
                float headerHeight = lineHeight;
                columns.ForEach(c => headerHeight = Math.Max(headerHeight, g.MeasureString(c.HeaderText, headerFont, new SizeF(c.Width * scale, 0)).Height + 4));
                float x = bounds.Left;
                foreach (DataGridViewColumn column in columns)
                {
                    RectangleF cell = new RectangleF(x, y, column.Width * scale, headerHeight);
                    g.DrawString(column.HeaderText, headerFont, Brushes.Black, cell);
                    x += cell.Width;
                }
                y += headerHeight;
                g.DrawLine(Pens.Black, bounds.Left, y, bounds.Left + Math.Min(bounds.Width, total * scale), y);

                float footer = IsPrintFooter ? lineHeight * 1.5f : 0;
                float top = y;
                while (printRowIndex < Rows.Count)
                {
                    DataGridViewRow row = Rows[printRowIndex];
                    if (row.IsNewRow || !row.Visible || (!PrintAllRows && !row.Selected))
                    {
                        printRowIndex++;
                        continue;
                    }
                    float height = PrintWithDisplayedRowHeight ? Math.Max(lineHeight, row.Height * 0.72f) : lineHeight;
                    columns.ForEach(c => height = Math.Max(height, g.MeasureString(Convert.ToString(row.Cells[c.Index].FormattedValue), font, new SizeF(c.Width * scale, 0)).Height + 4));
                    // A row higher than the page is printed alone on its page, cut at the page's foot.
                    if (y + height > bounds.Bottom - footer && y > top)
                    {
                        break;
                    }
                    x = bounds.Left;
                    foreach (DataGridViewColumn column in columns)
                    {
                        RectangleF cell = new RectangleF(x, y, column.Width * scale, height);
                        g.DrawString(Convert.ToString(row.Cells[column.Index].FormattedValue), font, Brushes.Black, cell);
                        x += cell.Width;
                    }
                    y += height;
                    printRowIndex++;
                }
                printPage++;
                if (IsPrintFooter)
                {
                    string text = string.Format("Page {0} - {1:g}", printPage, DateTime.Now);
                    g.DrawString(text, font, Brushes.Black, bounds.Left, bounds.Bottom - lineHeight);
                }
                if (printRowIndex >= Rows.Count && moreColumns)
                {
                    printRowIndex = 0;
                    printColumn = endColumn;
                }
                e.HasMorePages = printRowIndex < Rows.Count;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && printDocument != null)
            {
                printDocument.Dispose();
                printDocument = null;
            }
            base.Dispose(disposing);
        }
    }
}
