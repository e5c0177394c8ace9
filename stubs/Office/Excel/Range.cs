// The Office stand-in (stubs/Office): Excel ranges, read from the cells, rows, columns and styles
// of the workbook file. A property over cells that differ reads as null (DBNull), as in Excel.
// Office is not on these machines; see shared/office-stand-in.md and README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Range
    {
        internal readonly _Worksheet Sheet;
        // Each area as {first row, first column, last row, last column}.
        internal readonly int[][] Parts;
        private bool rows;

        internal Range(_Worksheet sheet, params int[][] parts)
        {
            Sheet = sheet;
            Parts = parts;
        }

        internal int[] Area { get { return Parts[0]; } }

        public Worksheet Worksheet { get { return (Worksheet)Sheet; } }
        public int Row { get { return Area[0]; } }
        public int Column { get { return Area[1]; } }
        /// <summary>The cells, or for Rows the rows, of the range.</summary>
        public int Count { get { return Parts.Sum(a => (a[2] - a[0] + 1) * (rows ? 1 : a[3] - a[1] + 1)); } }
        public Range Rows { get { return new Range(Sheet, Parts) { rows = true }; } }
        public Areas Areas { get { return new Areas(Parts.Select(a => new Range(Sheet, a))); } }

        /// <summary>A cell counted from the range's first cell; the column may be a letter.</summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = Area[0] + Convert.ToInt32(RowIndex) - 1, c, ignored;
                if (ColumnIndex is string) _Worksheet.ParseCell((string)ColumnIndex, out ignored, out c);
                else c = Convert.ToInt32(ColumnIndex);
                c += Area[1] - 1;
                return new Range(Sheet, new[] { r, c, r, c });
            }
        }

        internal IEnumerable<int[]> EachCell()
        {
            foreach (int[] a in Parts)
                for (int r = a[0]; r <= a[2]; r++)
                    for (int c = a[1]; c <= a[3]; c++)
                        yield return new[] { r, c };
        }

        /// <summary>The value all cells share, or DBNull when they differ.</summary>
        internal object Common(Func<int, int, object> read)
        {
            object first = null;
            bool any = false;
            foreach (int[] cell in EachCell())
            {
                object v = read(cell[0], cell[1]);
                if (!any) { first = v; any = true; }
                else if (!Equals(first, v)) return DBNull.Value;
            }
            return first;
        }

        internal object CommonStyle(Func<XStyle, object> read)
        {
            return Common((r, c) => read(Sheet.StyleAt(r, c)));
        }

        /// <summary>One cell's value, or a 1-based array for several.</summary>
        private object Grid(Func<XCell, object> read)
        {
            Func<int, int, object> at = (r, c) => { XCell x; return read(Sheet.Data.TryGetValue(_Worksheet.Key(r, c), out x) ? x : null); };
            int[] a = Area;
            if (a[0] == a[2] && a[1] == a[3]) return at(a[0], a[1]);
            Array grid = Array.CreateInstance(typeof(object), new[] { a[2] - a[0] + 1, a[3] - a[1] + 1 }, new[] { 1, 1 });
            for (int r = a[0]; r <= a[2]; r++)
                for (int c = a[1]; c <= a[3]; c++)
                    grid.SetValue(at(r, c), r - a[0] + 1, c - a[1] + 1);
            return grid;
        }

        public object Value2
        {
            get { return Grid(x => x == null ? null : x.Value); }
            set
            {
                // Text that reads as a number is stored as the number, as Excel does on entry.
                double d;
                object v = value is string && double.TryParse((string)value, out d) ? d : value;
                foreach (int[] cell in EachCell())
                {
                    XCell x;
                    long key = _Worksheet.Key(cell[0], cell[1]);
                    if (!Sheet.Data.TryGetValue(key, out x)) Sheet.Data[key] = x = new XCell { Style = Sheet.Book.Styles.IndexOf(Sheet.StyleAt(cell[0], cell[1])) };
                    x.Value = v;
                    x.Formula = null;
                }
            }
        }

        /// <summary>The cell's formula, or its constant as text.</summary>
        public object Formula { get { return Grid(x => x == null ? "" : x.Formula ?? (x.Value is double ? ((double)x.Value).ToString(CultureInfo.InvariantCulture) : x.Value is bool ? ((bool)x.Value ? "TRUE" : "FALSE") : (x.Value ?? "").ToString())); } }
        public object FormulaLocal { get { return Formula; } }

        /// <summary>The value as the cell's number format shows it.</summary>
        public object Text
        {
            get { return Common((r, c) => { XCell x; return Format(Sheet.Data.TryGetValue(_Worksheet.Key(r, c), out x) ? x.Value : null, Sheet.StyleAt(r, c).NumberFormat); }); }
        }

        public object NumberFormat { get { return CommonStyle(s => s.NumberFormat); } }
        public object HorizontalAlignment { get { return CommonStyle(s => s.HAlign); } }
        public object VerticalAlignment { get { return CommonStyle(s => s.VAlign); } }
        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(CommonStyle(s => s.Fill), CommonStyle(s => s.Pattern), CommonStyle(s => s.PatternColor)); } }
        public Borders Borders { get { return new Borders(this); } }

        /// <summary>True when every cell lies in a merged area, false when none does.</summary>
        public object MergeCells
        {
            get { return Common((r, c) => Sheet.Merges.Any(m => m[0] <= r && r <= m[2] && m[1] <= c && c <= m[3])); }
        }

        /// <summary>Points; a hidden row counts 0.</summary>
        public object Height { get { double h = 0; for (int r = Area[0]; r <= Area[2]; r++) h += Sheet.HeightOf(r); return h; } }
        public object Width { get { double w = 0; for (int c = Area[1]; c <= Area[3]; c++) w += Sheet.WidthOf(c) * 0.75; return w; } }
        public object RowHeight { get { return Common((r, c) => Sheet.HeightOf(r)); } }

        /// <summary>Characters of the default font (7 pixels each, plus 5 pixels of margin).</summary>
        public object ColumnWidth
        {
            get { return Common((r, c) => Math.Round(Math.Max(0, Sheet.WidthOf(c) - 5) / 7.0, 2)); }
        }

        /// <summary>The table holding the range's first cell, or null.</summary>
        public ListObject ListObject
        {
            get { return Sheet.ListObjects.Items.FirstOrDefault(t => t.Area[0] <= Row && Row <= t.Area[2] && t.Area[1] <= Column && Column <= t.Area[3]); }
        }

        /// <summary>Pivot tables are not read, so no cell is in one.</summary>
        public PivotField PivotField { get { return null; } }

        public FormatConditions FormatConditions
        {
            get
            {
                return new FormatConditions(Sheet.Conditions.Where(f => Parts.Any(a => a[0] <= f.Item1[2] && f.Item1[0] <= a[2] && a[1] <= f.Item1[3] && f.Item1[1] <= a[3])).Sum(f => f.Item2));
            }
        }

        public SparklineGroups SparklineGroups { get { return new SparklineGroups(); } }

        /// <summary>The clipboard is not modelled, so copying leaves everything as it is.</summary>
        public object Copy(object Destination) { return true; }

        public object Sort(object Key1, XlSortOrder Order1, object Key2, object Type, XlSortOrder Order2, object Key3, XlSortOrder Order3,
            XlYesNoGuess Header, object OrderCustom, object MatchCase, XlSortOrientation Orientation, XlSortMethod SortMethod,
            XlSortDataOption DataOption1, XlSortDataOption DataOption2, XlSortDataOption DataOption3)
        {
            throw new NotSupportedException("the Office stand-in does not sort");
        }

        /// <summary>A value as a number format shows it (the first, negative or zero section).</summary>
        internal static string Format(object value, string format)
        {
            if (value == null) return "";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (!(value is double)) return value.ToString();
            double v = (double)value;
            string[] sections = format.Split(';');
            string f = sections[0];
            if (v < 0 && sections.Length > 1) { f = sections[1]; v = -v; }
            else if (v == 0 && sections.Length > 2) f = sections[2];
            // [$¥-804] names a currency sign; other brackets hold colours and conditions.
            f = Regex.Replace(f, @"\[\$([^\]-]*)[^\]]*\]", "\"$1\"");
            f = Regex.Replace(f, @"\[[^\]]*\]|\*.", "");
            f = Regex.Replace(f, @"_.", " ");
            if (f == "General" || f == "@" || f == "")
                return Math.Abs(v) >= 1e11 || (v != 0 && Math.Abs(v) < 1e-9) ? v.ToString("0.#####E+00", CultureInfo.InvariantCulture)
                    : v.ToString("0.#########", CultureInfo.InvariantCulture);
            if (!Regex.IsMatch(Regex.Replace(f, "\"[^\"]*\"|\\\\.", ""), "[yYmMdDhHsS]"))
                return v.ToString(f.Replace("?", "#"), CultureInfo.InvariantCulture);
            // A date: Excel's m is a month unless it follows h or comes before s.
            bool ampm = f.IndexOf("AM/PM", StringComparison.OrdinalIgnoreCase) >= 0;
            f = Regex.Replace(f, "AM/PM", "\u0001", RegexOptions.IgnoreCase);
            StringBuilder net = new StringBuilder();
            char last = ' ';
            foreach (Match t in Regex.Matches(f, "\"[^\"]*\"|\\\\.|([a-zA-Z])\\1*|."))
            {
                string s = t.Value;
                char k = char.ToLower(s[0]);
                if (k == 'm') s = last == 'h' || Regex.IsMatch(f.Substring(t.Index + s.Length), "^[^a-zA-Z]*[sS]") ? s.ToLower() : s.ToUpper();
                else if (k == 'h') s = ampm ? s.ToLower() : s.ToUpper();
                else if (k == 'y' || k == 'd' || k == 's') s = s.ToLower();
                else if (s == "\u0001") s = "tt";
                else if (s[0] != '"' && s[0] != '\\') s = "\\" + s;
                if (char.IsLetter(k)) last = k;
                net.Append(s);
            }
            return DateTime.FromOADate(v).ToString(net.ToString(), CultureInfo.InvariantCulture);
        }
    }

    public partial class Areas
    {
        internal readonly List<Range> Items;
        internal Areas(IEnumerable<Range> items) { Items = items.ToList(); }
        public int Count { get { return Items.Count; } }
        public Range this[int Index] { get { return Items[Index - 1]; } }
    }

    public partial class Font
    {
        private readonly Range range;
        internal Font(Range range) { this.range = range; }
        public object Name { get { return range.CommonStyle(s => s.FontName); } }
        public object Size { get { return range.CommonStyle(s => s.FontSize); } }
        public object Bold { get { return range.CommonStyle(s => s.Bold); } }
        public object Italic { get { return range.CommonStyle(s => s.Italic); } }
        /// <summary>XlUnderlineStyle: none -4142, single 2, double -4119, singleAccounting 4, doubleAccounting 5.</summary>
        public object Underline { get { return range.CommonStyle(s => s.Underline); } }
        public object Strikethrough { get { return range.CommonStyle(s => s.Strike); } }
        public object Superscript { get { return range.CommonStyle(s => s.Super); } }
        public object Subscript { get { return range.CommonStyle(s => s.Sub); } }
        public object ColorIndex { get { return range.CommonStyle(s => s.FontColor); } }
    }

    public partial class Interior
    {
        internal Interior(object colorIndex, object pattern, object patternColorIndex)
        {
            ColorIndex = colorIndex;
            Pattern = pattern;
            PatternColorIndex = patternColorIndex;
        }
        /// <summary>The fill's palette index, xlColorIndexNone (-4142) when unfilled.</summary>
        public object ColorIndex { get; }
        /// <summary>XlPattern, xlPatternNone (-4142) when unfilled and xlPatternSolid (1) for a plain fill.</summary>
        public object Pattern { get; }
        public object PatternColorIndex { get; }
    }

    public partial class Borders
    {
        private readonly Range range;
        internal Borders(Range range) { this.range = range; }

        /// <summary>
        /// One edge of the range: the top edge is the top line of its first row, and so on; a cell's
        /// edge also shows the facing line of its neighbour. The diagonals are each cell's own.
        /// </summary>
        public Border this[XlBordersIndex Index]
        {
            get
            {
                int edge = (int)Index, r1 = range.Area[0], c1 = range.Area[1], r2 = range.Area[2], c2 = range.Area[3];
                int dr = edge == 8 ? -1 : edge == 9 ? 1 : 0, dc = edge == 7 ? -1 : edge == 10 ? 1 : 0;
                int facing = edge == 7 ? 10 : edge == 10 ? 7 : edge == 8 ? 9 : edge == 9 ? 8 : edge;
                Range line = new Range(range.Sheet, new[] { edge == 9 ? r2 : r1, edge == 10 ? c2 : c1, edge == 8 ? r1 : r2, edge == 7 ? c1 : c2 });
                Func<Func<XStyle, int, int>, object> read = get => line.Common((r, c) =>
                {
                    XStyle own = range.Sheet.StyleAt(r, c);
                    if (own.Line[edge] != -4142 || facing == edge || r + dr < 1 || c + dc < 1) return get(own, edge);
                    return get(range.Sheet.StyleAt(r + dr, c + dc), facing);
                });
                return new Border(read((s, e) => s.Line[e]), read((s, e) => s.Weight[e]), read((s, e) => s.LineColor[e]));
            }
        }
    }

    public partial class Border
    {
        internal Border(object lineStyle, object weight, object colorIndex)
        {
            LineStyle = lineStyle;
            Weight = weight;
            ColorIndex = colorIndex;
        }
        /// <summary>XlLineStyle, xlLineStyleNone (-4142) when there is no line.</summary>
        public object LineStyle { get; }
        /// <summary>XlBorderWeight: hairline 1, thin 2, medium -4138, thick 4.</summary>
        public object Weight { get; }
        public object ColorIndex { get; }
    }

    public partial class FormatConditions
    {
        internal FormatConditions(int count) { Count = count; }
        public int Count { get; }
    }
}
