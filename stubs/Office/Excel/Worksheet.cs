// The Office stand-in (stubs/Office): Excel worksheets and what hangs on them (tab, page setup,
// AutoFilter, tables, query tables, chart and pivot-table objects).
// Office is not on these machines; see shared/office-stand-in.md and README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Workbook
    {
        internal List<XStyle> Styles = new List<XStyle>();
    }

    public partial class _Worksheet
    {
        public string Name { get; set; }
        public Tab Tab { get; set; }
        public PageSetup PageSetup { get; set; }
        /// <summary>The sheet's AutoFilter, or null when it has none.</summary>
        public AutoFilter AutoFilter { get; set; }
        public ListObjects ListObjects { get; } = new ListObjects();
        public QueryTables QueryTables { get; } = new QueryTables();

        internal Workbook Book;
        internal readonly Dictionary<long, XCell> Data = new Dictionary<long, XCell>();
        internal readonly Dictionary<int, double> Heights = new Dictionary<int, double>();
        internal readonly Dictionary<int, int> Widths = new Dictionary<int, int>();
        internal readonly Dictionary<int, int> RowStyles = new Dictionary<int, int>(), ColStyles = new Dictionary<int, int>();
        internal readonly List<int[]> Merges = new List<int[]>();
        internal readonly List<Tuple<int[], int>> Conditions = new List<Tuple<int[], int>>();
        internal readonly List<ChartObject> Charts = new List<ChartObject>();
        // A new sheet's row height in points and column width in pixels (8.43 characters).
        internal double DefaultHeight = 15;
        internal int DefaultWidth = 64;

        /// <summary>Every cell of the sheet.</summary>
        public Range Cells { get { return new Range(this, new[] { 1, 1, 1048576, 16384 }); } }

        /// <summary>The range spanning both arguments: addresses such as "B2", "A1:C4", "A:A" or "3:5", or ranges.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            List<int[]> areas = Cell1 is Range ? ((Range)Cell1).Parts.ToList()
                : ((string)Cell1).Split(',').Select(ParseArea).ToList();
            if (Cell2 == null || Cell2 == System.Reflection.Missing.Value)
                return new Range(this, areas.ToArray());
            int[] b = Cell2 is Range ? ((Range)Cell2).Area : ParseArea((string)Cell2);
            int[] a = areas[0];
            return new Range(this, new[] { Math.Min(a[0], b[0]), Math.Min(a[1], b[1]), Math.Max(a[2], b[2]), Math.Max(a[3], b[3]) });
        }

        /// <summary>The Index-th embedded chart, counting from 1.</summary>
        public ChartObject ChartObjects(object Index)
        {
            return Charts[Convert.ToInt32(Index) - 1];
        }

        /// <summary>Pivot tables are not read from the file, so there is none to return.</summary>
        public object PivotTables(object Index)
        {
            throw new ArgumentOutOfRangeException("Index", "the Office stand-in reads no pivot tables");
        }

        internal static long Key(int row, int col) { return (long)row * 16384 + col; }

        internal XStyle StyleAt(int row, int col)
        {
            XCell c;
            int s;
            if (Data.TryGetValue(Key(row, col), out c)) s = c.Style;
            else if (!RowStyles.TryGetValue(row, out s) && !ColStyles.TryGetValue(col, out s)) s = 0;
            return s < Book.Styles.Count ? Book.Styles[s] : Book.Styles[0];
        }

        internal double HeightOf(int row)
        {
            double h;
            return Heights.TryGetValue(row, out h) ? h : DefaultHeight;
        }

        internal int WidthOf(int col)
        {
            int w;
            return Widths.TryGetValue(col, out w) ? w : DefaultWidth;
        }

        /// <summary>Splits "B12" (with or without $) into row 12 and column 2; a missing part is 0.</summary>
        internal static void ParseCell(string cell, out int row, out int col)
        {
            row = 0;
            col = 0;
            foreach (char ch in cell.Trim().ToUpper())
            {
                if (ch >= 'A' && ch <= 'Z') col = col * 26 + ch - 'A' + 1;
                else if (ch >= '0' && ch <= '9') row = row * 10 + ch - '0';
                else if (ch != '$') throw new ArgumentException("not a cell address: " + cell);
            }
        }

        /// <summary>An address as {first row, first column, last row, last column}; whole columns and rows run to the sheet's edge.</summary>
        internal static int[] ParseArea(string address)
        {
            string[] parts = address.Split(':');
            int r1, c1, r2, c2;
            ParseCell(parts[0], out r1, out c1);
            ParseCell(parts[parts.Length - 1], out r2, out c2);
            if (parts.Length > 2 || (r1 == 0) != (r2 == 0) || (c1 == 0) != (c2 == 0) || (r1 == 0 && c1 == 0)) throw new ArgumentException("not a range address: " + address);
            if (r1 == 0) { r1 = 1; r2 = 1048576; }
            if (c1 == 0) { c1 = 1; c2 = 16384; }
            return new[] { Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2) };
        }
    }

    public partial class Worksheet : _Worksheet
    {
    }

    public partial class Tab
    {
        internal Tab(int colorIndex) { ColorIndex = colorIndex; }
        /// <summary>The palette index of the tab colour, xlColorIndexNone (-4142) when there is none.</summary>
        public object ColorIndex { get; set; }
        /// <summary>The tab colour as RGB (red in the low byte), or false when there is none.</summary>
        public object Color
        {
            get { return (int)ColorIndex < 1 ? (object)false : Reader.Rgb((int)ColorIndex); }
        }
    }

    public partial class PageSetup
    {
        public XlPageOrientation Orientation { get; set; }
        public XlPaperSize PaperSize { get; set; }
        public bool CenterHorizontally { get; set; }
        public bool CenterVertically { get; set; }
        /// <summary>Pages wide when fitting to pages, false when the width is left free.</summary>
        public object FitToPagesWide { get; set; }
        /// <summary>Pages tall when fitting to pages, false when the height is left free.</summary>
        public object FitToPagesTall { get; set; }
    }

    public partial class AutoFilter
    {
        internal AutoFilter(X.AutoFilter filter)
        {
            int[] columns = Worksheet.ParseArea(filter.Reference.Value);
            Filters = new Filters(columns[3] - columns[1] + 1);
            foreach (X.FilterColumn fc in filter.Elements<X.FilterColumn>())
            {
                Filter f = Filters.Items[(int)fc.ColumnId.Value];
                X.CustomFilters custom = fc.GetFirstChild<X.CustomFilters>();
                X.Filters values = fc.GetFirstChild<X.Filters>();
                X.Top10 top = fc.GetFirstChild<X.Top10>();
                if (custom != null)
                {
                    string[] signs = custom.Elements<X.CustomFilter>().Select(c => Sign(c.Operator?.InnerText) + c.Val.Value).ToArray();
                    f.Criteria1 = signs.ElementAtOrDefault(0);
                    f.Criteria2 = signs.ElementAtOrDefault(1);
                    if (signs.Length > 1) f.Operator = custom.And?.Value == true ? XlAutoFilterOperator.xlAnd : XlAutoFilterOperator.xlOr;
                }
                else if (values != null)
                {
                    string[] list = values.Elements<X.Filter>().Select(v => "=" + v.Val.Value).ToArray();
                    f.Criteria1 = list.ElementAtOrDefault(0);
                    f.Criteria2 = list.ElementAtOrDefault(1);
                    if (list.Length == 2) f.Operator = XlAutoFilterOperator.xlOr;
                    if (list.Length > 2) f.Operator = XlAutoFilterOperator.xlFilterValues;
                }
                else if (top != null)
                {
                    f.Criteria1 = top.Val.Value.ToString();
                    bool percent = top.Percent?.Value == true;
                    f.Operator = top.Top?.Value == false ? (percent ? XlAutoFilterOperator.xlBottom10Percent : XlAutoFilterOperator.xlBottom10Items)
                        : (percent ? XlAutoFilterOperator.xlTop10Percent : XlAutoFilterOperator.xlTop10Items);
                }
            }
        }

        static string Sign(string op)
        {
            switch (op)
            {
                case "notEqual": return "<>";
                case "greaterThan": return ">";
                case "greaterThanOrEqual": return ">=";
                case "lessThan": return "<";
                case "lessThanOrEqual": return "<=";
            }
            return "=";
        }

        public Filters Filters { get; }
    }

    /// <summary>One Filter per column of the AutoFilter range, counting from 1.</summary>
    public partial class Filters
    {
        internal readonly List<Filter> Items = new List<Filter>();
        internal Filters(int count) { for (int i = 0; i < count; i++) Items.Add(new Filter()); }
        public Filter this[int Index] { get { return Items[Index - 1]; } }
    }

    public partial class Filter
    {
        /// <summary>The first criterion with its sign, such as ">=60"; null when the column is not filtered.</summary>
        public object Criteria1 { get; set; }
        public object Criteria2 { get; set; }
        public XlAutoFilterOperator Operator { get; set; } = XlAutoFilterOperator.xlAnd;
    }

    public partial class ListObjects
    {
        internal readonly List<ListObject> Items = new List<ListObject>();
        public ListObject this[object Index] { get { return Items[Convert.ToInt32(Index) - 1]; } }
    }

    public partial class ListObject
    {
        public string Name { get; set; }
        /// <summary>The table style's name, such as "TableStyleMedium2".</summary>
        public object TableStyle { get; set; }
        internal int[] Area;
    }

    public partial class QueryTables
    {
        internal readonly List<QueryTable> Items = new List<QueryTable>();
        public int Count { get { return Items.Count; } }
        public QueryTable this[object Index] { get { return Items[Convert.ToInt32(Index) - 1]; } }
    }

    public partial class QueryTable
    {
        public string Name { get; set; }
    }

    public partial class PivotTable
    {
        public Range RowRange { get; set; }
        public Range ColumnRange { get; set; }
        public Range DataBodyRange { get; set; }
        public Range TableRange2 { get; set; }
        public object SourceData { get; set; }
    }

    public partial class PivotField
    {
        public object Name { get; set; }
        public object SourceName { get; set; }
    }
}
