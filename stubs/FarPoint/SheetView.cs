// Stand-in for the sheet model of FarPoint Spread for Windows Forms (FarPoint.Win.Spread:
// SheetView, its cells, rows, columns and headers). The sheet keeps the data; the FpSpread that
// holds it shows it in its DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// One sheet: rows, columns, cells with values, tags, types and formulas.
    /// </summary>
    public class SheetView : Component, ISupportInitialize
    {
        internal readonly List<Row> rowList = new List<Row>();
        internal readonly List<Column> columnList = new List<Column>();
        internal readonly HashSet<int> pageBreaks = new HashSet<int>();
        private OperationMode operationMode;
        private SelectionUnit selectionUnit;
        private SelectionPolicy selectionPolicy;

        public SheetView()
        {
            Reset();
        }

        /// <summary>
        /// The spread that shows this sheet.
        /// </summary>
        internal FpSpread Owner { get; set; }

        /// <summary>
        /// Puts the sheet back to an empty sheet with default settings.
        /// </summary>
        public void Reset()
        {
            rowList.Clear();
            columnList.Clear();
            pageBreaks.Clear();
            Cells = new Cells(this, false);
            Columns = new Columns(this, columnList);
            Rows = new Rows(this);
            ColumnHeader = new ColumnHeader(this);
            RowHeader = new RowHeader(this);
            DefaultStyle = new StyleInfo();
            PrintInfo = new PrintInfo();
            GroupInfos = new List<GroupInfo>();
            operationMode = OperationMode.Normal;
            selectionUnit = SelectionUnit.Cell;
            selectionPolicy = SelectionPolicy.MultiRange;
            ActiveRowIndex = 0;
            ActiveColumnIndex = 0;
            Changed();
        }

        public string SheetName { get; set; }

        public ReferenceStyle ReferenceStyle { get; set; }

        /// <summary>
        /// Whether columns are made from a data source; this sheet has none, so it only keeps the value.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }

        public Cells Cells { get; private set; }

        public Columns Columns { get; private set; }

        public Rows Rows { get; private set; }

        public ColumnHeader ColumnHeader { get; private set; }

        public RowHeader RowHeader { get; private set; }

        public StyleInfo DefaultStyle { get; private set; }

        public PrintInfo PrintInfo { get; private set; }

        public List<GroupInfo> GroupInfos { get; private set; }

        public int RowCount
        {
            get { return rowList.Count; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                while (rowList.Count < value)
                {
                    rowList.Add(new Row(this));
                }
                if (rowList.Count > value)
                {
                    rowList.RemoveRange(value, rowList.Count - value);
                }
                Changed();
            }
        }

        public int ColumnCount
        {
            get { return columnList.Count; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                while (columnList.Count < value)
                {
                    columnList.Add(new Column(this));
                }
                if (columnList.Count > value)
                {
                    columnList.RemoveRange(value, columnList.Count - value);
                }
                Changed();
            }
        }

        public OperationMode OperationMode
        {
            get { return operationMode; }
            set { operationMode = value; Changed(); }
        }

        public SelectionUnit SelectionUnit
        {
            get { return selectionUnit; }
            set { selectionUnit = value; Changed(); }
        }

        public SelectionPolicy SelectionPolicy
        {
            get { return selectionPolicy; }
            set { selectionPolicy = value; Changed(); }
        }

        /// <summary>
        /// The row of the active cell (kept in step with the grid's current cell).
        /// </summary>
        public int ActiveRowIndex { get; internal set; }

        public int ActiveColumnIndex { get; internal set; }

        /// <summary>
        /// The row of the active cell, or null when the sheet has no rows.
        /// </summary>
        public Row ActiveRow
        {
            get { return ActiveRowIndex >= 0 && ActiveRowIndex < rowList.Count ? rowList[ActiveRowIndex] : null; }
        }

        /// <summary>
        /// Makes a cell the active one and moves the grid's current cell there.
        /// </summary>
        public void SetActiveCell(int row, int column, bool clearSelection)
        {
            ActiveRowIndex = row;
            ActiveColumnIndex = column;
            Owner?.ShowActiveCell(this, clearSelection);
        }

        /// <summary>
        /// Adds a block of cells to the selection (whole rows when the selection unit is Row).
        /// </summary>
        public void AddSelection(int row, int column, int rowCount, int columnCount)
        {
            Owner?.Select(this, new CellRange(row, column, rowCount, columnCount));
        }

        /// <summary>
        /// Starts a new printed page at the row, or takes the break away.
        /// </summary>
        public void SetRowPageBreak(int row, bool value)
        {
            if (value)
            {
                pageBreaks.Add(row);
            }
            else
            {
                pageBreaks.Remove(row);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Changed();
        }

        /// <summary>
        /// Tells the spread that shows the sheet to show it anew.
        /// </summary>
        internal void Changed()
        {
            Owner?.SheetChanged(this);
        }

        internal Cell GetCell(int row, int column)
        {
            if (row < 0 || row >= rowList.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(row));
            }
            if (column < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(column));
            }
            return rowList[row].GetCell(column);
        }

        /// <summary>
        /// The cell type in force for a cell: its own, else its column's, else general.
        /// </summary>
        internal ICellType GetCellType(Cell cell)
        {
            return cell?.CellType ?? (cell != null && cell.ColumnIndex < columnList.Count ? columnList[cell.ColumnIndex].CellType : null) ?? GeneralType;
        }

        internal static readonly ICellType GeneralType = new GeneralCellType();

        /// <summary>
        /// Whether the user may edit the cell: only in Normal mode, and not in locked columns,
        /// locked sheets or read-only cell types.
        /// </summary>
        internal bool IsEditable(int row, int column)
        {
            if (operationMode != OperationMode.Normal || row >= rowList.Count || column >= columnList.Count)
            {
                return false;
            }
            Cell cell = rowList[row].FindCell(column);
            bool locked = columnList[column].LockedSetting ?? DefaultStyle.Locked;
            return !locked && !GetCellType(cell ?? new Cell(this, rowList[row], column)).IsReadOnly && string.IsNullOrEmpty(cell?.Formula);
        }

        /// <summary>
        /// The address of a cell in the sheet's reference style (A1 gives "C5", R1C1 gives "R5C3").
        /// </summary>
        internal string Address(int row, int column)
        {
            if (ReferenceStyle == ReferenceStyle.R1C1)
            {
                return string.Format(CultureInfo.InvariantCulture, "R{0}C{1}", row + 1, column + 1);
            }
            return ColumnLetters(column) + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        internal static string ColumnLetters(int column)
        {
            string letters = string.Empty;
            for (int n = column + 1; n > 0; n = (n - 1) / 26)
            {
                letters = (char)('A' + (n - 1) % 26) + letters;
            }
            return letters;
        }

        private static readonly Regex sumFormula = new Regex(@"^\s*=?\s*SUM\(\s*([A-Z0-9]+)\s*:\s*([A-Z0-9]+)\s*\)\s*(?:/\s*([0-9.]+))?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex a1Reference = new Regex(@"^([A-Z]+)([0-9]+)$", RegexOptions.IgnoreCase);
        private static readonly Regex r1c1Reference = new Regex(@"^R([0-9]+)C([0-9]+)$", RegexOptions.IgnoreCase);
        private int evaluationDepth;

        /// <summary>
        /// Works out a formula of the form SUM(ref:ref) or SUM(ref:ref)/number over the numbers in
        /// the range (either corner first). Anything else gives #NAME?.
        /// </summary>
        internal object Evaluate(string formula)
        {
            Match match = sumFormula.Match(formula);
            if (!match.Success || !TryParseReference(match.Groups[1].Value, out int row1, out int column1)
                || !TryParseReference(match.Groups[2].Value, out int row2, out int column2))
            {
                return "#NAME?";
            }
            if (evaluationDepth > 16)
            {
                return "#REF!";
            }
            evaluationDepth++;
            try
            {
                double sum = 0;
                for (int r = Math.Min(row1, row2); r <= Math.Max(row1, row2) && r < rowList.Count; r++)
                {
                    for (int c = Math.Min(column1, column2); c <= Math.Max(column1, column2); c++)
                    {
                        Cell cell = rowList[r].FindCell(c);
                        object value = cell?.Value;
                        if (value != null && !(value is string) && !(value is bool) && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out double number))
                        {
                            sum += number;
                        }
                        else if (value is string text && double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                        {
                            sum += number;
                        }
                    }
                }
                if (match.Groups[3].Success)
                {
                    sum /= double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                }
                return sum;
            }
            finally
            {
                evaluationDepth--;
            }
        }

        private static bool TryParseReference(string reference, out int row, out int column)
        {
            row = column = -1;
            Match match = r1c1Reference.Match(reference);
            if (match.Success)
            {
                row = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) - 1;
                column = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
                return row >= 0 && column >= 0;
            }
            match = a1Reference.Match(reference);
            if (!match.Success)
            {
                return false;
            }
            column = 0;
            foreach (char letter in match.Groups[1].Value.ToUpperInvariant())
            {
                column = column * 26 + (letter - 'A' + 1);
            }
            column--;
            row = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
            return row >= 0;
        }
    }

    /// <summary>
    /// The sheets of a spread.
    /// </summary>
    public class SheetViewCollection : Collection<SheetView>
    {
        private readonly FpSpread owner;

        internal SheetViewCollection(FpSpread owner)
        {
            this.owner = owner;
        }

        public void AddRange(SheetView[] sheets)
        {
            foreach (SheetView sheet in sheets)
            {
                Add(sheet);
            }
        }

        protected override void InsertItem(int index, SheetView item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            owner.SheetChanged(item);
        }
    }

    /// <summary>
    /// One cell of a sheet, or a header cell (whose value is its column's label).
    /// </summary>
    public class Cell
    {
        private readonly SheetView sheet;
        private readonly bool header;
        private object value;
        private ICellType cellType;
        private int columnSpan = 1;
        private Color backColor = Color.Empty;
        private string formula;

        internal Cell(SheetView sheet, Row row, int column, bool header = false)
        {
            this.sheet = sheet;
            OwnerRow = row;
            ColumnIndex = column;
            this.header = header;
        }

        internal Row OwnerRow { get; }

        internal int ColumnIndex { get; }

        public object Value
        {
            get
            {
                if (header)
                {
                    return sheet.Columns[ColumnIndex].Label;
                }
                return string.IsNullOrEmpty(formula) ? value : sheet.Evaluate(formula);
            }
            set
            {
                if (header)
                {
                    sheet.Columns[ColumnIndex].Label = Convert.ToString(value, CultureInfo.CurrentCulture);
                    return;
                }
                this.value = value;
                formula = null;
                sheet.Changed();
            }
        }

        /// <summary>
        /// The value as the cell type shows it; setting it stores the parsed value.
        /// </summary>
        public string Text
        {
            get { return header ? Convert.ToString(Value, CultureInfo.CurrentCulture) : sheet.GetCellType(this).Format(Value); }
            set { Value = header ? value : sheet.GetCellType(this).Parse(value); }
        }

        public object Tag { get; set; }

        public ICellType CellType
        {
            get { return cellType; }
            set { cellType = value; sheet.Changed(); }
        }

        /// <summary>
        /// How many columns the cell covers (its text runs over the following cells).
        /// </summary>
        public int ColumnSpan
        {
            get { return columnSpan; }
            set { columnSpan = Math.Max(1, value); sheet.Changed(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; sheet.Changed(); }
        }

        /// <summary>
        /// A formula whose result is the cell's value (see <see cref="SheetView"/> for the forms known).
        /// </summary>
        public string Formula
        {
            get { return formula; }
            set { formula = value; sheet.Changed(); }
        }

        /// <summary>
        /// The cell's address in the sheet's reference style, as formulas use it.
        /// </summary>
        public override string ToString()
        {
            return OwnerRow == null ? base.ToString() : sheet.Address(OwnerRow.Index, ColumnIndex);
        }
    }

    /// <summary>
    /// The cells of a sheet or of its column header, by row and column.
    /// </summary>
    public class Cells
    {
        private readonly SheetView sheet;
        private readonly bool header;

        internal Cells(SheetView sheet, bool header)
        {
            this.sheet = sheet;
            this.header = header;
        }

        public Cell this[int row, int column]
        {
            get { return Get(row, column); }
        }

        public Cell Get(int row, int column)
        {
            if (header)
            {
                if (column >= sheet.ColumnCount)
                {
                    sheet.ColumnCount = column + 1;
                }
                return new Cell(sheet, null, column, true);
            }
            return sheet.GetCell(row, column);
        }
    }

    /// <summary>
    /// One row of a sheet.
    /// </summary>
    public class Row
    {
        private readonly SheetView sheet;
        private readonly Dictionary<int, Cell> cells = new Dictionary<int, Cell>();
        private Color backColor = Color.Empty;
        private float height = -1;
        private Font font;

        internal Row(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public int Index => sheet == null ? -1 : sheet.rowList.IndexOf(this);

        public object Tag { get; set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; sheet?.Changed(); }
        }

        /// <summary>
        /// The row height in pixels; below zero means the grid's default.
        /// </summary>
        public float Height
        {
            get { return height; }
            set { height = value; sheet?.Changed(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; sheet?.Changed(); }
        }

        public bool TabStop { get; set; } = true;

        /// <summary>
        /// The height the row needs to show all its text, wrapped to the column widths.
        /// </summary>
        public float GetPreferredHeight()
        {
            Font rowFont = font ?? sheet?.Owner?.Font ?? Control.DefaultFont;
            int needed = rowFont.Height + 6;
            foreach (KeyValuePair<int, Cell> pair in cells)
            {
                if (pair.Key >= sheet.ColumnCount)
                {
                    continue;
                }
                int width = Math.Max(1, (int)sheet.Columns[pair.Key].Width - 4);
                Size size = TextRenderer.MeasureText(pair.Value.Text, rowFont, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
                needed = Math.Max(needed, size.Height + 6);
            }
            return needed;
        }

        internal Cell FindCell(int column)
        {
            cells.TryGetValue(column, out Cell cell);
            return cell;
        }

        internal Cell GetCell(int column)
        {
            if (!cells.TryGetValue(column, out Cell cell))
            {
                cell = new Cell(sheet, this, column);
                cells.Add(column, cell);
            }
            return cell;
        }
    }

    /// <summary>
    /// The rows of a sheet.
    /// </summary>
    public class Rows
    {
        private readonly SheetView sheet;

        internal Rows(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public Row this[int index] => sheet.rowList[index];

        public int Count
        {
            get { return sheet.RowCount; }
            set { sheet.RowCount = value; }
        }

        /// <summary>
        /// Settings for rows without their own.
        /// </summary>
        public Row Default { get; } = new Row(null);

        /// <summary>
        /// Inserts empty rows before the row at index; later rows move down.
        /// </summary>
        public void Add(int index, int count)
        {
            for (int i = 0; i < count; i++)
            {
                sheet.rowList.Insert(index, new Row(sheet));
            }
            sheet.Changed();
        }
    }

    /// <summary>
    /// One column of a sheet.
    /// </summary>
    public class Column
    {
        private readonly SheetView sheet;
        private string label;
        private float width = -1;
        private ICellType cellType;
        private CellHorizontalAlignment horizontalAlignment;
        private bool visible = true;

        internal Column(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public int Index => sheet == null ? -1 : sheet.columnList.IndexOf(this);

        /// <summary>
        /// The header text.
        /// </summary>
        public string Label
        {
            get { return label; }
            set { label = value; sheet?.Changed(); }
        }

        /// <summary>
        /// The width in pixels; columns without their own take the sheet's default width.
        /// </summary>
        public float Width
        {
            get { return width >= 0 || sheet == null ? width : Math.Max(sheet.Columns.Default.width, 60f); }
            set { width = value; sheet?.Changed(); }
        }

        public ICellType CellType
        {
            get { return cellType; }
            set { cellType = value; sheet?.Changed(); }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; sheet?.Changed(); }
        }

        public CellVerticalAlignment VerticalAlignment { get; set; }

        public bool Resizable { get; set; } = true;

        internal bool? LockedSetting { get; private set; }

        /// <summary>
        /// Whether the column's cells refuse editing.
        /// </summary>
        public bool Locked
        {
            get { return LockedSetting ?? sheet?.DefaultStyle.Locked ?? false; }
            set { LockedSetting = value; }
        }

        public bool TabStop { get; set; } = true;

        public object Tag { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; sheet?.Changed(); }
        }
    }

    /// <summary>
    /// The columns of a sheet (or of its row header).
    /// </summary>
    public class Columns : IEnumerable
    {
        private readonly SheetView sheet;
        private readonly List<Column> list;

        internal Columns(SheetView sheet, List<Column> list)
        {
            this.sheet = sheet;
            this.list = list;
        }

        public Column this[int index] => Get(index);

        public int Count => list.Count;

        /// <summary>
        /// Settings for columns without their own.
        /// </summary>
        public Column Default { get; } = new Column(null);

        /// <summary>
        /// The column at index; the sheet grows to hold it.
        /// </summary>
        public Column Get(int index)
        {
            if (sheet != null && index >= list.Count)
            {
                sheet.ColumnCount = index + 1;
            }
            return list[index];
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// The column header of a sheet.
    /// </summary>
    public class ColumnHeader
    {
        private readonly SheetView sheet;
        private HeaderAutoText autoText;

        internal ColumnHeader(SheetView sheet)
        {
            this.sheet = sheet;
            Cells = new Cells(sheet, true);
        }

        /// <summary>
        /// The header cells; row 0 holds the column labels.
        /// </summary>
        public Cells Cells { get; }

        public HeaderAutoText AutoText
        {
            get { return autoText; }
            set { autoText = value; sheet.Changed(); }
        }
    }

    /// <summary>
    /// The row header of a sheet.
    /// </summary>
    public class RowHeader
    {
        private readonly SheetView sheet;
        private bool visible = true;

        internal RowHeader(SheetView sheet)
        {
            this.sheet = sheet;
            Columns = new Columns(null, new List<Column>());
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; sheet.Changed(); }
        }

        public Columns Columns { get; }
    }
}
