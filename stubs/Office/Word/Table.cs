// The Office stand-in (stubs/Office): Word's tables, for the Word graders. Office is not on
// these machines; see shared/office-stand-in.md. Sizes are in points as the file states them;
// nothing is laid out.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public partial class Tables
    {
        readonly List<Table> l;
        internal Tables(List<Table> list) { l = list; }
        public int Count => l.Count;
        public Table this[int Index] => l[Index - 1];
    }

    public partial class Table
    {
        internal Range R;
        internal List<List<Cell>> Grid = new List<List<Cell>>();
        internal List<Row> RowList = new List<Row>();
        internal int ColCount;
        public Range Range => new Range(R.S, R.A, R.B);
        public Borders Borders { get; internal set; } = new Borders();
        public Rows Rows { get; internal set; } = new Rows();
        public Columns Columns => new Columns { Count = ColCount };
        public Cell Cell(int Row, int Column) => Grid[Row - 1][Column - 1];
        /// <summary>False when the table's layout is fixed (w:tblLayout fixed).</summary>
        public bool AllowAutoFit { get; internal set; } = true;
        /// <summary>The kind of the table's preferred width (w:tblW type); auto when the file gives none.</summary>
        public WdPreferredWidthType PreferredWidthType { get; internal set; } = WdPreferredWidthType.wdPreferredWidthAuto;
    }

    public partial class Rows
    {
        internal List<Row> L = new List<Row>();
        public int Count => L.Count;
        public Row this[int Index] => L[Index - 1];
        public WdRowAlignment Alignment { get; internal set; }
        public float LeftIndent { get; internal set; }
        public float DistanceTop { get; internal set; }
        public float DistanceBottom { get; internal set; }
        public float DistanceLeft { get; internal set; }
        public float DistanceRight { get; internal set; }
        /// <summary>Points, or a WdTablePosition value.</summary>
        public float HorizontalPosition { get; internal set; }
        public float VerticalPosition { get; internal set; }
        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get; internal set; } = WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
        public WdRelativeVerticalPosition RelativeVerticalPosition { get; internal set; } = WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
        /// <summary>-1 when the table floats with text around it, else 0.</summary>
        public int WrapAroundText { get; internal set; }
    }

    public partial class Row
    {
        internal List<Cell> Cells = new List<Cell>();
        /// <summary>-1 when the row repeats as a heading row on each page, else 0.</summary>
        public int HeadingFormat { get; internal set; }
        /// <summary>The row's outer edges from its first and last cells; inside edges from the cells between.</summary>
        public Borders Borders
        {
            get
            {
                Borders b = new Borders { B = Borders.Merge(Cells.Select(c => c.Borders).ToList()).B.ToArray() };
                b.B[1] = Cells[0].Borders.B[1];
                b.B[3] = Cells[Cells.Count - 1].Borders.B[3];
                b.B[5] = Mix.Merge(Cells.Skip(1).Select(c => c.Borders.B[1]).ToList());
                return b;
            }
        }
    }

    public partial class Columns
    {
        public int Count { get; internal set; }
    }

    public partial class Cell
    {
        internal Range R;
        public Range Range => new Range(R.S, R.A, R.B);
        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public float Width { get; internal set; }
        public float Height { get; internal set; }
        public float TopPadding { get; internal set; }
        public float BottomPadding { get; internal set; }
        public float LeftPadding { get; internal set; } = 5.4f;
        public float RightPadding { get; internal set; } = 5.4f;
        public WdCellVerticalAlignment VerticalAlignment { get; internal set; }
        public Borders Borders { get; internal set; } = new Borders();
        public Shading Shading { get; internal set; } = new Shading();
    }

    public partial class Cells
    {
        readonly List<Cell> l;
        internal Cells(List<Cell> list) { l = list; }
        public int Count => l.Count;
        public Cell this[int Index] => l[Index - 1];
        public float Width => Mix.Merge(l).Width;
        public float Height => Mix.Merge(l).Height;
    }
}
