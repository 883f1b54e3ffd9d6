// Stand-in for the enums and small setting classes of FarPoint Spread for Windows Forms
// (FarPoint.Win and FarPoint.Win.Spread), with the values the product's timecard screens use.
using System.Drawing;

namespace FarPoint.Win
{
    /// <summary>
    /// A line border on the chosen sides; kept as a setting of a group header.
    /// </summary>
    public class LineBorder
    {
        public LineBorder(Color color, int thickness, bool left, bool top, bool right, bool bottom)
        {
            Color = color;
            Thickness = thickness;
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public Color Color { get; }
        public int Thickness { get; }
        public bool Left { get; }
        public bool Top { get; }
        public bool Right { get; }
        public bool Bottom { get; }
    }
}

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// How the user may work in a sheet. Normal lets unlocked cells be edited; the other modes
    /// keep the sheet read-only. RowMode and SingleSelect select whole rows.
    /// </summary>
    public enum OperationMode
    {
        Normal,
        ReadOnly,
        RowMode,
        SingleSelect
    }

    public enum ScrollBarPolicy
    {
        AsNeeded
    }

    public enum SplitBoxPolicy
    {
        Never
    }

    public enum SplitBoxAlignment
    {
        Leading
    }

    public enum CellHorizontalAlignment
    {
        General,
        Left,
        Center
    }

    public enum CellVerticalAlignment
    {
        General,
        Center
    }

    /// <summary>
    /// What a column header without a label shows: letters (Letters) or nothing (Blank).
    /// </summary>
    public enum HeaderAutoText
    {
        Letters,
        Blank
    }

    /// <summary>
    /// Whether printing includes the column or row headers.
    /// </summary>
    public enum PrintHeader
    {
        Show,
        Hide
    }

    /// <summary>
    /// Group settings of a sheet (the border drawn around a group).
    /// </summary>
    public class GroupInfo
    {
        public LineBorder Border { get; set; }
    }

    /// <summary>
    /// The default cell style of a sheet.
    /// </summary>
    public class StyleInfo
    {
        /// <summary>
        /// Whether cells without their own setting are locked against editing.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// The name of the style this one derives from.
        /// </summary>
        public string Parent { get; set; }

        public CellVerticalAlignment VerticalAlignment { get; set; }
    }

    /// <summary>
    /// Print settings of a sheet, read by <see cref="FpSpread.SafePrint(FpSpread, int)"/>.
    /// Header and Footer may carry font-size codes such as /fz"10".
    /// </summary>
    public class PrintInfo
    {
        public bool ShowPrintDialog { get; set; }
        public string AbortMessage { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public string PdfFileName { get; set; }
        public bool ShowBorder { get; set; } = true;
        public bool ShowColor { get; set; } = true;
        public PrintHeader ShowColumnHeader { get; set; } = PrintHeader.Show;
        public PrintHeader ShowRowHeader { get; set; } = PrintHeader.Hide;
        public bool ShowGrid { get; set; } = true;
        public bool ShowShadows { get; set; }
    }
}

namespace FarPoint.Win.Spread.Model
{
    public enum ReferenceStyle
    {
        A1,
        R1C1
    }

    public enum SelectionPolicy
    {
        MultiRange,
        Single
    }

    public enum SelectionUnit
    {
        Cell,
        Row
    }

    /// <summary>
    /// A block of cells: its first row and column and its size.
    /// </summary>
    public class CellRange
    {
        public CellRange(int row, int column, int rowCount, int columnCount)
        {
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int Row { get; }
        public int Column { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
    }
}
