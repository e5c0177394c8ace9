// The Office stand-in (stubs/Office): reads an .xlsx into the Excel model with DocumentFormat.OpenXml.
// Office is not on these machines; see shared/office-stand-in.md and README.md. Only what the
// file states is read; what it leaves out takes the value of a new workbook.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;
using C = DocumentFormat.OpenXml.Drawing.Charts;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>One cell format of the stylesheet, as the numbers Excel reports for it.</summary>
    internal class XStyle
    {
        public string FontName = "Calibri", NumberFormat = "General";
        public double FontSize = 11;
        public bool Bold, Italic, Strike, Super, Sub;
        public int Underline = -4142, FontColor = 1, Fill = -4142, Pattern = -4142, PatternColor = -4105, HAlign = 1, VAlign = -4107;
        // Border edges indexed by XlBordersIndex (5 to 10): line style, weight and colour index.
        public int[] Line = Enumerable.Repeat(-4142, 11).ToArray(), Weight = Enumerable.Repeat(2, 11).ToArray(), LineColor = Enumerable.Repeat(-4142, 11).ToArray();
    }

    internal class XCell
    {
        public object Value;
        public string Formula;
        public int Style;
    }

    internal static class Reader
    {
        // Excel's default 56-colour palette, RGB of ColorIndex 1 to 56.
        static readonly int[] Palette = {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333 };

        static readonly Dictionary<uint, string> BuiltinFormats = new Dictionary<uint, string> {
            { 0, "General" }, { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" }, { 9, "0%" },
            { 10, "0.00%" }, { 11, "0.00E+00" }, { 12, "# ?/?" }, { 13, "# ??/??" }, { 14, "m/d/yyyy" }, { 15, "d-mmm-yy" },
            { 16, "d-mmm" }, { 17, "mmm-yy" }, { 18, "h:mm AM/PM" }, { 19, "h:mm:ss AM/PM" }, { 20, "h:mm" }, { 21, "h:mm:ss" },
            { 22, "m/d/yyyy h:mm" }, { 37, "#,##0 ;(#,##0)" }, { 38, "#,##0 ;[Red](#,##0)" }, { 39, "#,##0.00;(#,##0.00)" },
            { 40, "#,##0.00;[Red](#,##0.00)" }, { 45, "mm:ss" }, { 46, "[h]:mm:ss" }, { 47, "mmss.0" }, { 48, "##0.0E+0" }, { 49, "@" } };

        static readonly string[] LineNames = { "none", "thin", "medium", "thick", "hair", "dashed", "dotted", "double",
            "dashDot", "dashDotDot", "mediumDashed", "mediumDashDot", "mediumDashDotDot", "slantDashDot" };
        // XlLineStyle and XlBorderWeight of each name above.
        static readonly int[,] LineValues = { { -4142, 2 }, { 1, 2 }, { 1, -4138 }, { 1, 4 }, { 1, 1 }, { -4115, 2 }, { -4118, 2 },
            { -4119, 4 }, { 4, 2 }, { 5, 2 }, { -4115, -4138 }, { 4, -4138 }, { 5, -4138 }, { 13, -4138 } };

        static readonly string[] PatternNames = { "none", "solid", "gray75", "gray50", "gray25", "gray125", "gray0625", "darkHorizontal",
            "darkVertical", "darkDown", "darkUp", "darkGrid", "darkTrellis", "lightHorizontal", "lightVertical", "lightDown",
            "lightUp", "lightGrid", "lightTrellis" };
        // XlPattern of each name above.
        static readonly int[] PatternValues = { -4142, 1, -4126, -4125, -4124, 17, 18, -4128, -4166, -4121, -4162, 9, 10, 11, 12, 13, 14, 15, 16 };

        public static Workbook Read(string file)
        {
            Workbook book = new Workbook();
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
            {
                WorkbookPart wp = doc.WorkbookPart;
                string[] theme = ThemeColors(wp);
                book.Styles = ReadStyles(wp, theme);
                string[] shared = wp.SharedStringTablePart == null ? new string[0] :
                    wp.SharedStringTablePart.SharedStringTable.Elements<X.SharedStringItem>().Select(Text).ToArray();
                foreach (X.Sheet s in wp.Workbook.Sheets.Elements<X.Sheet>())
                {
                    OpenXmlPart part = wp.GetPartById(s.Id);
                    if (part is WorksheetPart)
                        book.Worksheets.Items.Add(ReadSheet(book, (WorksheetPart)part, s.Name, shared, theme));
                    else if (part is ChartsheetPart && ((ChartsheetPart)part).DrawingsPart != null)
                    {
                        Chart chart = ReadChart(((ChartsheetPart)part).DrawingsPart.ChartParts.First());
                        chart.Name = s.Name;
                        chart.Tab = new Tab(ColorIndex(((ChartsheetPart)part).Chartsheet.ChartSheetProperties?.TabColor, theme, -4142));
                        book.Charts.Items.Add(chart);
                    }
                }
            }
            return book;
        }

        /// <summary>The text of a shared or inline string, without its phonetic runs.</summary>
        static string Text(OpenXmlElement item)
        {
            return string.Concat(item.Elements().Where(e => e is X.Text || e is X.Run).Select(e => e is X.Run ? ((X.Run)e).Text?.Text : e.InnerText));
        }

        /// <summary>RGB text of the theme colours, in the order cells index them (lt1, dk1, lt2, dk2, accents, links).</summary>
        static string[] ThemeColors(WorkbookPart wp)
        {
            var scheme = wp.ThemePart?.Theme?.ThemeElements?.ColorScheme;
            if (scheme == null) return new string[0];
            var colors = scheme.Elements().Select(e => e.Descendants<DocumentFormat.OpenXml.Drawing.RgbColorModelHex>().Select(c => c.Val?.Value)
                .Concat(e.Descendants<DocumentFormat.OpenXml.Drawing.SystemColor>().Select(c => c.LastColor?.Value)).FirstOrDefault()).ToList();
            if (colors.Count >= 4)
            {
                string t = colors[0]; colors[0] = colors[1]; colors[1] = t;
                t = colors[2]; colors[2] = colors[3]; colors[3] = t;
            }
            return colors.ToArray();
        }

        /// <summary>The palette index nearest to a colour (its tint is not applied), or none.</summary>
        internal static int ColorIndex(X.ColorType c, string[] theme, int none)
        {
            if (c == null) return none;
            if (c.Indexed != null) return c.Indexed.Value < 8 ? (int)c.Indexed.Value + 1 : c.Indexed.Value < 64 ? (int)c.Indexed.Value - 7 : none;
            string rgb = c.Rgb?.Value ?? (c.Theme != null && c.Theme.Value < theme.Length ? theme[c.Theme.Value] : null);
            if (rgb == null || rgb.Length < 6) return none;
            return Nearest(Convert.ToInt32(rgb.Substring(rgb.Length - 6), 16));
        }

        /// <summary>A palette colour as Excel's RGB number (red in the low byte).</summary>
        internal static int Rgb(int colorIndex)
        {
            int v = Palette[colorIndex - 1];
            return (v >> 16) + (v & 0xFF00) + ((v & 255) << 16);
        }

        internal static int Nearest(int rgb)
        {
            int best = 0;
            long bestDistance = long.MaxValue;
            for (int i = 0; i < Palette.Length; i++)
            {
                long d = 0;
                for (int shift = 0; shift < 24; shift += 8)
                {
                    long diff = ((rgb >> shift) & 255) - ((Palette[i] >> shift) & 255);
                    d += diff * diff;
                }
                if (d < bestDistance) { bestDistance = d; best = i; }
            }
            return best + 1;
        }

        static List<XStyle> ReadStyles(WorkbookPart wp, string[] theme)
        {
            List<XStyle> list = new List<XStyle>();
            X.Stylesheet ss = wp.WorkbookStylesPart?.Stylesheet;
            if (ss?.CellFormats == null) { list.Add(new XStyle()); return list; }
            var fonts = ss.Fonts?.Elements<X.Font>().ToList() ?? new List<X.Font>();
            var fills = ss.Fills?.Elements<X.Fill>().ToList() ?? new List<X.Fill>();
            var borders = ss.Borders?.Elements<X.Border>().ToList() ?? new List<X.Border>();
            var formats = ss.NumberingFormats?.Elements<X.NumberingFormat>().ToDictionary(f => f.NumberFormatId.Value, f => f.FormatCode.Value)
                ?? new Dictionary<uint, string>();
            foreach (X.CellFormat xf in ss.CellFormats.Elements<X.CellFormat>())
            {
                XStyle st = new XStyle();
                X.Font f = fonts.ElementAtOrDefault((int)(xf.FontId?.Value ?? 0));
                if (f != null)
                {
                    st.FontName = f.FontName?.Val?.Value ?? st.FontName;
                    st.FontSize = f.FontSize?.Val?.Value ?? st.FontSize;
                    st.Bold = f.Bold != null && (f.Bold.Val == null || f.Bold.Val.Value);
                    st.Italic = f.Italic != null && (f.Italic.Val == null || f.Italic.Val.Value);
                    st.Strike = f.Strike != null && (f.Strike.Val == null || f.Strike.Val.Value);
                    string va = f.VerticalTextAlignment?.Val?.InnerText;
                    st.Super = va == "superscript";
                    st.Sub = va == "subscript";
                    // XlUnderlineStyle: single 2, double -4119, singleAccounting 4, doubleAccounting 5.
                    if (f.Underline != null)
                        switch (f.Underline.Val?.InnerText ?? "single")
                        {
                            case "single": st.Underline = 2; break;
                            case "double": st.Underline = -4119; break;
                            case "singleAccounting": st.Underline = 4; break;
                            case "doubleAccounting": st.Underline = 5; break;
                        }
                    st.FontColor = ColorIndex(f.Color, theme, 1);
                }
                X.PatternFill pf = fills.ElementAtOrDefault((int)(xf.FillId?.Value ?? 0))?.PatternFill;
                int pattern = Array.IndexOf(PatternNames, pf?.PatternType?.InnerText ?? "none");
                if (pattern > 0)
                {
                    st.Pattern = PatternValues[pattern];
                    // A solid fill is drawn in its foreground colour; other patterns lie over the
                    // background colour and are drawn in the foreground colour.
                    if (pattern == 1) st.Fill = ColorIndex(pf.ForegroundColor, theme, 1);
                    else
                    {
                        st.Fill = ColorIndex(pf.BackgroundColor, theme, 2);
                        st.PatternColor = ColorIndex(pf.ForegroundColor, theme, -4105);
                    }
                }
                X.Border b = borders.ElementAtOrDefault((int)(xf.BorderId?.Value ?? 0));
                if (b != null)
                {
                    SetEdge(st, 7, b.LeftBorder, theme);
                    SetEdge(st, 8, b.TopBorder, theme);
                    SetEdge(st, 9, b.BottomBorder, theme);
                    SetEdge(st, 10, b.RightBorder, theme);
                    if (b.DiagonalDown?.Value == true) SetEdge(st, 5, b.DiagonalBorder, theme);
                    if (b.DiagonalUp?.Value == true) SetEdge(st, 6, b.DiagonalBorder, theme);
                }
                uint id = xf.NumberFormatId?.Value ?? 0;
                st.NumberFormat = formats.ContainsKey(id) ? formats[id] : BuiltinFormats.ContainsKey(id) ? BuiltinFormats[id] : "General";
                // XlHAlign and XlVAlign.
                switch (xf.Alignment?.Horizontal?.InnerText)
                {
                    case "left": st.HAlign = -4131; break;
                    case "center": st.HAlign = -4108; break;
                    case "right": st.HAlign = -4152; break;
                    case "fill": st.HAlign = 5; break;
                    case "justify": st.HAlign = -4130; break;
                    case "centerContinuous": st.HAlign = 7; break;
                    case "distributed": st.HAlign = -4117; break;
                }
                switch (xf.Alignment?.Vertical?.InnerText)
                {
                    case "top": st.VAlign = -4160; break;
                    case "center": st.VAlign = -4108; break;
                    case "justify": st.VAlign = -4130; break;
                    case "distributed": st.VAlign = -4117; break;
                }
                list.Add(st);
            }
            return list;
        }

        static void SetEdge(XStyle st, int edge, X.BorderPropertiesType p, string[] theme)
        {
            int i = Array.IndexOf(LineNames, p?.Style?.InnerText ?? "none");
            if (i <= 0) return;
            st.Line[edge] = LineValues[i, 0];
            st.Weight[edge] = LineValues[i, 1];
            st.LineColor[edge] = ColorIndex(p.Color, theme, -4105);
        }

        static Worksheet ReadSheet(Workbook book, WorksheetPart part, string name, string[] shared, string[] theme)
        {
            Worksheet ws = new Worksheet { Name = name, Book = book };
            X.Worksheet x = part.Worksheet;
            ws.Tab = new Tab(ColorIndex(x.SheetProperties?.TabColor, theme, -4142));
            X.SheetFormatProperties fmt = x.GetFirstChild<X.SheetFormatProperties>();
            if (fmt?.DefaultRowHeight != null) ws.DefaultHeight = fmt.DefaultRowHeight.Value;
            if (fmt?.DefaultColumnWidth != null) ws.DefaultWidth = (int)Math.Round(fmt.DefaultColumnWidth.Value * 7);
            foreach (X.Column col in x.Elements<X.Columns>().SelectMany(c => c.Elements<X.Column>()))
                for (uint c = col.Min.Value; c <= col.Max.Value && c <= 16384; c++)
                {
                    ws.Widths[(int)c] = col.Hidden?.Value == true ? 0 : col.Width == null ? ws.DefaultWidth : (int)Math.Round(col.Width.Value * 7);
                    if (col.Style != null) ws.ColStyles[(int)c] = (int)col.Style.Value;
                }
            foreach (X.Row row in x.Descendants<X.Row>())
            {
                int r = (int)row.RowIndex.Value, c = 0;
                if (row.Height != null) ws.Heights[r] = row.Height.Value;
                if (row.Hidden?.Value == true) ws.Heights[r] = 0;
                if (row.CustomFormat?.Value == true && row.StyleIndex != null) ws.RowStyles[r] = (int)row.StyleIndex.Value;
                foreach (X.Cell cell in row.Elements<X.Cell>())
                {
                    if (cell.CellReference == null) c++;
                    else Worksheet.ParseCell(cell.CellReference.Value, out r, out c);
                    XCell xc = new XCell { Style = (int)(cell.StyleIndex?.Value ?? 0) };
                    if (cell.CellFormula != null) xc.Formula = "=" + cell.CellFormula.Text;
                    string v = cell.CellValue?.Text;
                    switch (cell.DataType?.InnerText)
                    {
                        case "s": xc.Value = shared[int.Parse(v)]; break;
                        case "inlineStr": xc.Value = cell.InlineString == null ? "" : Text(cell.InlineString); break;
                        case "b": xc.Value = v == "1"; break;
                        case "str":
                        case "e": xc.Value = v; break;
                        default:
                            double d;
                            if (v != null) xc.Value = double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : v;
                            break;
                    }
                    ws.Data[Worksheet.Key(r, c)] = xc;
                }
            }
            foreach (X.MergeCell m in x.Descendants<X.MergeCell>())
                ws.Merges.Add(Worksheet.ParseArea(m.Reference.Value));
            foreach (X.ConditionalFormatting cf in x.Elements<X.ConditionalFormatting>())
                foreach (string area in cf.SequenceOfReferences.InnerText.Split(' '))
                    ws.Conditions.Add(Tuple.Create(Worksheet.ParseArea(area), cf.Elements<X.ConditionalFormattingRule>().Count()));
            X.AutoFilter filter = x.GetFirstChild<X.AutoFilter>();
            if (filter != null) ws.AutoFilter = new AutoFilter(filter);
            X.PageSetup ps = x.GetFirstChild<X.PageSetup>();
            X.PrintOptions po = x.GetFirstChild<X.PrintOptions>();
            ws.PageSetup = new PageSetup
            {
                Orientation = ps?.Orientation?.InnerText == "landscape" ? XlPageOrientation.xlLandscape : XlPageOrientation.xlPortrait,
                PaperSize = (XlPaperSize)(ps?.PaperSize?.Value ?? 1),
                CenterHorizontally = po?.HorizontalCentered?.Value == true,
                CenterVertically = po?.VerticalCentered?.Value == true,
                FitToPagesWide = ps?.FitToWidth?.Value == 0 ? (object)false : (int)(ps?.FitToWidth?.Value ?? 1),
                FitToPagesTall = ps?.FitToHeight?.Value == 0 ? (object)false : (int)(ps?.FitToHeight?.Value ?? 1)
            };
            foreach (TableDefinitionPart tp in part.TableDefinitionParts)
            {
                ws.ListObjects.Items.Add(new ListObject
                {
                    Name = tp.Table.DisplayName?.Value ?? tp.Table.Name?.Value,
                    TableStyle = tp.Table.TableStyleInfo?.Name?.Value ?? "",
                    Area = Worksheet.ParseArea(tp.Table.Reference.Value)
                });
                foreach (QueryTablePart qp in tp.QueryTableParts)
                    ws.QueryTables.Items.Add(new QueryTable { Name = qp.QueryTable.Name?.Value });
            }
            if (part.DrawingsPart != null)
                foreach (C.ChartReference cr in part.DrawingsPart.WorksheetDrawing.Descendants<C.ChartReference>())
                    ws.Charts.Add(new ChartObject { Chart = ReadChart((ChartPart)part.DrawingsPart.GetPartById(cr.Id)) });
            return ws;
        }

        /// <summary>The chart's type, title and legend, as the chart part states them.</summary>
        static Chart ReadChart(ChartPart part)
        {
            Chart chart = new Chart();
            C.Chart c = part.ChartSpace.GetFirstChild<C.Chart>();
            if (c?.Title != null)
                chart.ChartTitle = new ChartTitle { Text = string.Concat(c.Title.Descendants<DocumentFormat.OpenXml.Drawing.Text>().Select(t => t.Text)) };
            if (c?.Legend != null)
            {
                // XlLegendPosition.
                switch (c.Legend.LegendPosition?.Val?.InnerText ?? "r")
                {
                    case "b": chart.Legend = new Legend { Position = XlLegendPosition.xlLegendPositionBottom }; break;
                    case "t": chart.Legend = new Legend { Position = XlLegendPosition.xlLegendPositionTop }; break;
                    case "l": chart.Legend = new Legend { Position = XlLegendPosition.xlLegendPositionLeft }; break;
                    case "tr": chart.Legend = new Legend { Position = XlLegendPosition.xlLegendPositionCorner }; break;
                    default: chart.Legend = new Legend { Position = XlLegendPosition.xlLegendPositionRight }; break;
                }
            }
            OpenXmlElement plot = c?.PlotArea?.Elements().FirstOrDefault(e => e.LocalName.EndsWith("Chart"));
            if (plot != null) chart.ChartType = ChartType(plot);
            return chart;
        }

        /// <summary>XlChartType of the first chart group in the plot area.</summary>
        static XlChartType ChartType(OpenXmlElement plot)
        {
            string grouping = plot.Elements().FirstOrDefault(e => e.LocalName == "grouping")?.GetAttribute("val", "").Value ?? "standard";
            int g = grouping == "stacked" ? 1 : grouping == "percentStacked" ? 2 : 0;
            bool bar = plot.Elements().Any(e => e.LocalName == "barDir" && e.GetAttribute("val", "").Value == "bar");
            switch (plot.LocalName)
            {
                case "barChart": return (XlChartType)((bar ? 57 : 51) + g);
                case "bar3DChart": return grouping == "standard" && !bar ? XlChartType.xl3DColumn : (XlChartType)((bar ? 60 : 54) + g);
                case "lineChart":
                    // Lines have markers unless every series turns its marker off.
                    bool markers = plot.Elements<C.LineChartSeries>().Any(s => s.Marker?.Symbol?.Val?.InnerText != "none");
                    if (g == 0) return markers ? XlChartType.xlLineMarkers : XlChartType.xlLine;
                    return (XlChartType)((markers ? 65 : 62) + g);
                case "line3DChart": return XlChartType.xl3DLine;
                case "pieChart": return XlChartType.xlPie;
                case "pie3DChart": return XlChartType.xl3DPie;
                case "doughnutChart": return XlChartType.xlDoughnut;
                case "areaChart": return g == 0 ? XlChartType.xlArea : (XlChartType)(75 + g);
                case "area3DChart": return g == 0 ? XlChartType.xl3DArea : (XlChartType)(77 + g);
                case "radarChart": return XlChartType.xlRadar;
                case "bubbleChart": return XlChartType.xlBubble;
                case "scatterChart": return XlChartType.xlXYScatter;
            }
            return 0;
        }
    }
}
