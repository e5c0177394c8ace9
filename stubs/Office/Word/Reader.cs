// The Office stand-in (stubs/Office): reads a .docx with DocumentFormat.OpenXml into the Word
// model that the graders query. Office is not on these machines; see shared/office-stand-in.md.
// Each value comes from what the file states: direct formatting first, then the style it names
// (and that style's bases), then the document defaults; where the file says nothing, a new
// document's default stays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    internal class WordReader
    {
        readonly Document doc = new Document();
        readonly Dictionary<string, OpenXmlElement> styles = new Dictionary<string, OpenXmlElement>();
        readonly Dictionary<string, int?[]> counters = new Dictionary<string, int?[]>();
        readonly Dictionary<string, Story> hfStories = new Dictionary<string, Story>();
        readonly Dictionary<string, OpenXmlElement> footnotes = new Dictionary<string, OpenXmlElement>(), endnotes = new Dictionary<string, OpenXmlElement>();
        readonly Stack<Tuple<Field, Story>> open = new Stack<Tuple<Field, Story>>();
        OpenXmlElement defP, defR, numbering, settings;
        string defStyle;
        string[] theme = new string[4];   // major latin, major east asian, minor latin, minor east asian
        MainDocumentPart main;
        int secStart;

        internal static Document Read(string path)
        {
            using (WordprocessingDocument pkg = WordprocessingDocument.Open(path, false))
            {
                WordReader r = new WordReader();
                r.Load(pkg);
                return r.doc;
            }
        }

        void Load(WordprocessingDocument pkg)
        {
            main = pkg.MainDocumentPart;
            doc.WordOpenXML = FlatOpc(pkg);
            OpenXmlElement st = main.StyleDefinitionsPart?.Styles;
            foreach (OpenXmlElement s in Kids(st, "style"))
            {
                styles[Att(s, "styleId") ?? ""] = s;
                if (Att(s, "type") == "paragraph" && (Att(s, "default") == "1" || Att(s, "default") == "true")) defStyle = Att(s, "styleId");
            }
            OpenXmlElement dd = Kid(st, "docDefaults");
            defP = Kid(Kid(dd, "pPrDefault"), "pPr");
            defR = Kid(Kid(dd, "rPrDefault"), "rPr");
            foreach (OpenXmlElement s in Kids(st, "style"))
            {
                string id = Att(s, "styleId");
                List<OpenXmlElement> ps = Chain(id, "pPr"), rs = Chain(id, "rPr");
                ps.Add(defP);
                rs.Add(defR);
                doc.StyleList.Add(new Style { Id = id, Name = Att(Kid(s, "name"), "val"), Font = RFont(rs), ParagraphFormat = PFormat(ps) });
            }
            numbering = main.NumberingDefinitionsPart?.Numbering;
            settings = main.DocumentSettingsPart?.Settings;
            OpenXmlElement fs = main.ThemePart?.Theme?.Descendants().FirstOrDefault(e => e.LocalName == "fontScheme");
            foreach (OpenXmlElement f in (fs?.ChildElements ?? Enumerable.Empty<OpenXmlElement>()).Where(e => e.LocalName == "majorFont" || e.LocalName == "minorFont"))
            {
                int i = f.LocalName == "majorFont" ? 0 : 2;
                theme[i] = Att(Kid(f, "latin", null), "typeface");
                string ea = Att(Kid(f, "ea", null), "typeface");
                theme[i + 1] = string.IsNullOrEmpty(ea) ? Att(f.ChildElements.FirstOrDefault(e => Att(e, "script") == "Hans"), "typeface") : ea;
            }
            foreach (OpenXmlElement n in Kids(main.FootnotesPart?.Footnotes, "footnote")) footnotes[Att(n, "id")] = n;
            foreach (OpenXmlElement n in Kids(main.EndnotesPart?.Endnotes, "endnote")) endnotes[Att(n, "id")] = n;
            doc.Authors = main.Document.Descendants().Where(e => e.LocalName == "ins" || e.LocalName == "del")
                .Concat(Kids(main.WordprocessingCommentsPart?.Comments, "comment"))
                .Select(e => Att(e, "author")).Where(a => !string.IsNullOrEmpty(a)).Distinct().ToList();

            OpenXmlElement body = main.Document.Body;
            Blocks(body, doc.Main, true);
            if (doc.Secs.Count == 0 || secStart < doc.Main.T.Length || Kid(body, "sectPr") != null) EndSection(Kid(body, "sectPr"));
            Notes();
            Background(Kid(main.Document, "background"));
        }

        Story NewStory() => new Story { Doc = doc };

        // ---- blocks, paragraphs and runs ----

        void Blocks(OpenXmlElement parent, Story s, bool top)
        {
            foreach (OpenXmlElement e in parent?.ChildElements ?? Enumerable.Empty<OpenXmlElement>())
            {
                if (e.LocalName == "p") Para(e, s);
                else if (e.LocalName == "tbl") Tbl(e, s, top);
                else if (e.LocalName == "sdt") Blocks(Kid(e, "sdtContent"), s, top);
                else if (e.LocalName == "customXml") Blocks(e, s, top);
            }
        }

        void Para(OpenXmlElement p, Story s)
        {
            OpenXmlElement pPr = Kid(p, "pPr");
            string sid = Att(Kid(pPr, "pStyle"), "val") ?? defStyle;
            List<OpenXmlElement> src = new List<OpenXmlElement> { pPr };
            src.AddRange(Chain(sid, "pPr"));
            src.Add(defP);
            List<OpenXmlElement> rBase = Chain(sid, "rPr");
            rBase.Add(defR);
            Paragraph para = new Paragraph { S = s, A = s.T.Length, F = PFormat(src), Shd = Shd(Pick(src, "shd")), NoLine = On(Pick(src, "suppressLineNumbers")) ?? 0, List = List(src) };
            Runs(p, s, rBase);
            s.Add("\r", RFont(new[] { Kid(pPr, "rPr") }.Concat(rBase).ToList()));
            para.B = s.T.Length;
            s.Paras.Add(para);
            OpenXmlElement fr = Pick(src, "framePr");
            string dc = Att(fr, "dropCap");
            if (dc == "drop" || dc == "margin")
                para.Drop = new DropCap { Position = dc == "drop" ? WdDropPosition.wdDropNormal : WdDropPosition.wdDropMargin, LinesToDrop = Int(Att(fr, "lines")) ?? 1, DistanceFromText = Tw(Att(fr, "hSpace")) ?? 0, FontName = new Range(s, para.A, para.B).Font.Name };
            if (s == doc.Main && Kid(pPr, "sectPr") != null) EndSection(Kid(pPr, "sectPr"));
        }

        void Runs(OpenXmlElement parent, Story s, List<OpenXmlElement> rBase)
        {
            foreach (OpenXmlElement e in parent.ChildElements)
            {
                switch (e.LocalName)
                {
                    case "r":
                        OpenXmlElement rPr = Kid(e, "rPr");
                        List<OpenXmlElement> src = new List<OpenXmlElement> { rPr };
                        src.AddRange(Chain(Att(Kid(rPr, "rStyle"), "val"), "rPr"));
                        src.AddRange(rBase);
                        RunItems(e, s, RFont(src));
                        break;
                    case "fldSimple":
                        NewField(s).Add(Att(e, "instr") ?? "", RFont(rBase));
                        Finish();
                        open.Pop();
                        Runs(e, s, rBase);
                        break;
                    case "pPr": case "rPr": case "del": case "moveFrom": break;
                    case "AlternateContent": Runs(Kid(e, "Choice", null) ?? e, s, rBase); break;
                    default: Runs(e, s, rBase); break;
                }
            }
        }

        void RunItems(OpenXmlElement r, Story s, Font f)
        {
            foreach (OpenXmlElement c in r.ChildElements)
            {
                switch (c.LocalName)
                {
                    case "t": if (!InCode()) s.Add(c.InnerText, f); break;
                    case "tab": s.Add("\t", f); break;
                    case "br": s.Add(Att(c, "type") == "page" ? "\f" : Att(c, "type") == "column" ? "\u000e" : "\v", f); break;
                    case "cr": s.Add("\v", f); break;
                    case "sym": s.Add(((char)Convert.ToInt32(Att(c, "char") ?? "20", 16)).ToString(), f); break;
                    case "instrText": if (InCode()) open.Peek().Item2.Add(c.InnerText, f); break;
                    case "fldChar":
                        string t = Att(c, "fldCharType");
                        if (t == "begin") NewField(s);
                        else if (t == "separate" && InCode()) Finish();
                        else if (t == "end" && open.Count > 0) { if (InCode()) Finish(); open.Pop(); }
                        break;
                    case "footnoteReference": Note(footnotes, Att(c, "id"), doc.Footnotes.L); s.Add("\u0002", f); break;
                    case "endnoteReference": Note(endnotes, Att(c, "id"), doc.Endnotes.L); s.Add("\u0002", f); break;
                    case "drawing": Drawing(c, s, f); break;
                    case "pict": case "object": Pict(c, s, f); break;
                    case "AlternateContent": RunItems(Kid(c, "Choice", null) ?? c, s, f); break;
                }
            }
        }

        // A field's code goes to its own story; its result is read as text. Fields stay on the
        // stack until their end, and a field is in its code until its code is finished.
        bool InCode() => open.Count > 0 && open.Peek().Item1.Code == null;

        Story NewField(Story s)
        {
            Field f = new Field { Pos = s.T.Length };
            s.Fields.Add(f);
            open.Push(Tuple.Create(f, NewStory()));
            return open.Peek().Item2;
        }

        void Finish()
        {
            Field f = open.Peek().Item1;
            Story code = open.Peek().Item2;
            f.Code = new Range(code, 0, code.T.Length);
            string w = code.T.ToString().Trim().Split(' ')[0].ToUpperInvariant();
            // Each type's name is wdField and the field's keyword (wdFieldNumPages for NUMPAGES).
            f.Type = Enum.TryParse("wdField" + w, true, out WdFieldType type) ? type : WdFieldType.wdFieldEmpty;
        }

        void Note(Dictionary<string, OpenXmlElement> src, string id, List<Footnote> to)
        {
            Story n = NewStory();
            if (id != null && src.ContainsKey(id)) Blocks(src[id], n, false);
            to.Add(new Footnote { S = n });
        }

        // ---- shapes ----

        void Drawing(OpenXmlElement d, Story s, Font f)
        {
            OpenXmlElement docPr = d.Descendants().FirstOrDefault(e => e.LocalName == "docPr");
            string uri = Att(d.Descendants().FirstOrDefault(e => e.LocalName == "graphicData"), "uri") ?? "";
            OpenXmlElement txbx = d.Descendants().FirstOrDefault(e => e.LocalName == "txbxContent");
            MsoShapeType type = uri.EndsWith("/picture") ? MsoShapeType.msoPicture : uri.EndsWith("wordprocessingGroup") ? MsoShapeType.msoGroup
                : uri.EndsWith("wordprocessingCanvas") ? MsoShapeType.msoCanvas : uri.EndsWith("/chart") ? MsoShapeType.msoChart
                : uri.EndsWith("/diagram") ? MsoShapeType.msoSmartArt : txbx != null ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
            AddShape(s, f, Kid(d, "inline", null) != null, Att(docPr, "name"), type, txbx, docPr?.ChildElements.Any(e => e.LocalName == "hlinkClick") == true);
        }

        void Pict(OpenXmlElement p, Story s, Font f)
        {
            OpenXmlElement v = p.ChildElements.FirstOrDefault(e => e.NamespaceUri == "urn:schemas-microsoft-com:vml");
            if (v == null) return;
            OpenXmlElement txbx = v.Descendants().FirstOrDefault(e => e.LocalName == "txbxContent");
            MsoShapeType type = v.Descendants().Any(e => e.LocalName == "imagedata") ? MsoShapeType.msoPicture : txbx != null ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
            bool inline = !(Att(v, "style") ?? "").Replace(" ", "").Contains("position:absolute");
            AddShape(s, f, inline, Att(v, "alt") ?? Att(v, "id"), type, txbx, Att(v, "href") != null);
        }

        void AddShape(Story s, Font f, bool inline, string name, MsoShapeType type, OpenXmlElement txbx, bool link)
        {
            Shape sh = new Shape { Name = name ?? "", Type = type };
            if (txbx != null) { sh.Text = NewStory(); Blocks(txbx, sh.Text, false); }
            if (!inline) { s.Shapes.Add(sh); return; }
            s.Add("/", f);
            s.Inlines.Add(new InlineShape { Hyperlink = link ? new Hyperlink { Shape = sh } : null });
        }

        void Background(OpenXmlElement bg)
        {
            OpenXmlElement fill = bg?.Descendants().FirstOrDefault(e => e.LocalName == "fill");
            string t = Att(fill, "type") ?? "";
            doc.Background.Fill = new FillFormat
            {
                Type = t == "tile" ? MsoFillType.msoFillTextured : t == "frame" ? MsoFillType.msoFillPicture : t.StartsWith("gradient") ? MsoFillType.msoFillGradient : t == "pattern" ? MsoFillType.msoFillPatterned : MsoFillType.msoFillSolid,
                TextureName = t == "tile" ? Att(fill, "title") ?? "" : ""
            };
        }

        // ---- tables ----

        void Tbl(OpenXmlElement tbl, Story s, bool top)
        {
            Table t = new Table();
            int a = s.T.Length;
            OpenXmlElement tblPr = Kid(tbl, "tblPr");
            List<OpenXmlElement> src = new List<OpenXmlElement> { tblPr };
            src.AddRange(Chain(Att(Kid(tblPr, "tblStyle"), "val"), "tblPr"));
            OpenXmlElement tb = Pick(src, "tblBorders"), mar = Pick(src, "tblCellMar"), pos = Kid(tblPr, "tblpPr");
            t.Borders = Bdrs(n => Kid(tb, n), "top", "left|start", "bottom", "right|end", "insideH", "insideV");
            string jc = Att(Pick(src, "jc"), "val");
            t.Rows.Alignment = jc == "center" ? WdRowAlignment.wdAlignRowCenter : jc == "right" || jc == "end" ? WdRowAlignment.wdAlignRowRight : WdRowAlignment.wdAlignRowLeft;
            t.Rows.LeftIndent = Tw(Att(Pick(src, "tblInd"), "w")) ?? 0;
            t.AllowAutoFit = Att(Pick(src, "tblLayout"), "type") != "fixed";
            OpenXmlElement tblW = Pick(src, "tblW");
            string wt = tblW == null ? "auto" : Att(tblW, "type") ?? "dxa";
            t.PreferredWidthType = wt == "pct" ? WdPreferredWidthType.wdPreferredWidthPercent : wt == "dxa" ? WdPreferredWidthType.wdPreferredWidthPoints : WdPreferredWidthType.wdPreferredWidthAuto;
            t.Rows.DistanceTop = Tw(Att(pos, "topFromText")) ?? 0;
            t.Rows.DistanceBottom = Tw(Att(pos, "bottomFromText")) ?? 0;
            t.Rows.DistanceLeft = Tw(Att(pos, "leftFromText")) ?? 0;
            t.Rows.DistanceRight = Tw(Att(pos, "rightFromText")) ?? 0;
            t.Rows.HorizontalPosition = TablePos(Att(pos, "tblpXSpec"), Att(pos, "tblpX"));
            t.Rows.VerticalPosition = TablePos(Att(pos, "tblpYSpec"), Att(pos, "tblpY"));
            if (pos != null)
            {
                t.Rows.WrapAroundText = -1;
                t.Rows.RelativeHorizontalPosition = (WdRelativeHorizontalPosition)Array.IndexOf(new[] { "margin", "page", "text" }, Att(pos, "horzAnchor") ?? "text");
                t.Rows.RelativeVerticalPosition = (WdRelativeVerticalPosition)Array.IndexOf(new[] { "margin", "page", "text" }, Att(pos, "vertAnchor") ?? "text");
            }
            List<float> grid = Kids(Kid(tbl, "tblGrid"), "gridCol").Select(g => Tw(Att(g, "w")) ?? 0).ToList();
            t.ColCount = grid.Count;
            List<OpenXmlElement> trs = Kids(tbl, "tr").ToList();
            for (int ri = 0; ri < trs.Count; ri++)
            {
                Row row = new Row { HeadingFormat = On(Kid(Kid(trs[ri], "trPr"), "tblHeader")) ?? 0 };
                float? h = Tw(Att(Kid(Kid(trs[ri], "trPr"), "trHeight"), "val"));
                List<OpenXmlElement> tcs = Kids(trs[ri], "tc").ToList();
                int gp = 0;
                // Each tc element becomes a cell of its own, including one that only continues a
                // vertical merge (vMerge with no restart). Word folds such a cell into the merged
                // cell above it, so there it has no cell of its own.
                for (int ci = 0; ci < tcs.Count; ci++)
                {
                    OpenXmlElement tcPr = Kid(tcs[ci], "tcPr"), tcb = Kid(tcPr, "tcBorders"), tcm = Kid(tcPr, "tcMar");
                    int span = Int(Att(Kid(tcPr, "gridSpan"), "val")) ?? 1;
                    OpenXmlElement tcW = Kid(tcPr, "tcW");
                    Func<string, float, float> pad = (n, d) => Tw(Att(Side(tcm, n), "w") ?? Att(Side(mar, n), "w")) ?? d;
                    string va = Att(Kid(tcPr, "vAlign"), "val");
                    bool first = ri == 0, last = ri == trs.Count - 1, left = ci == 0, right = ci == tcs.Count - 1;
                    Cell c = new Cell
                    {
                        RowIndex = ri + 1, ColumnIndex = ci + 1,
                        Width = Att(tcW, "type") != "pct" && Att(tcW, "w") != null ? Tw(Att(tcW, "w")).Value : grid.Skip(gp).Take(span).Sum(),
                        Height = h ?? 0, Shading = Shd(Kid(tcPr, "shd")),
                        TopPadding = pad("top", 0), BottomPadding = pad("bottom", 0), LeftPadding = pad("left|start", 5.4f), RightPadding = pad("right|end", 5.4f),
                        VerticalAlignment = va == "center" ? WdCellVerticalAlignment.wdCellAlignVerticalCenter : va == "bottom" ? WdCellVerticalAlignment.wdCellAlignVerticalBottom : WdCellVerticalAlignment.wdCellAlignVerticalTop,
                        Borders = Bdrs(n => Side(tcb, n) ?? Side(tb, n == "top" ? (first ? "top" : "insideH") : n == "bottom" ? (last ? "bottom" : "insideH")
                            : n == "left|start" ? (left ? n : "insideV") : n == "right|end" ? (right ? n : "insideV") : n), "top", "left|start", "bottom", "right|end", "insideH", "insideV", "tl2br", "tr2bl")
                    };
                    gp += span;
                    int ca = s.T.Length, pa = s.Paras.Count;
                    Blocks(tcs[ci], s, false);
                    s.Add("\a", s.F.Count > 0 ? s.F[s.F.Count - 1] : new Font());
                    if (s.Paras.Count > pa) s.Paras[s.Paras.Count - 1].B = s.T.Length;
                    WdTextOrientation o = Orient(Att(Kid(tcPr, "textDirection"), "val"));
                    for (int i = pa; i < s.Paras.Count; i++) s.Paras[i].Orient = o;
                    c.R = new Range(s, ca, s.T.Length);
                    s.Cells.Add(c);
                    row.Cells.Add(c);
                }
                // No end-of-row mark is added, so a row's text is only its cells' text, each cell
                // ending in "\r\a". In Word each row also ends with its own end-of-row mark, which
                // adds one more "\r\a" per row to the table's text.
                t.Grid.Add(row.Cells);
                t.Rows.L.Add(row);
            }
            t.R = new Range(s, a, s.T.Length);
            if (top) doc.TableList.Add(t);
        }

        static float TablePos(string spec, string tw)
        {
            int i = Array.IndexOf(new[] { "top", "left", "bottom", "right", "center", "inside", "outside" }, spec);
            return i >= 0 ? -999999 + i : Tw(tw) ?? 0;
        }

        // ---- sections ----

        void EndSection(OpenXmlElement sp)
        {
            Section sec = new Section { S = doc.Main, A = secStart, B = doc.Main.T.Length };
            secStart = sec.B;
            PageSetup ps = sec.PageSetup;
            OpenXmlElement sz = Kid(sp, "pgSz"), mar = Kid(sp, "pgMar"), cols = Kid(sp, "cols"), grid = Kid(sp, "docGrid");
            ps.PageWidth = Tw(Att(sz, "w")) ?? ps.PageWidth;
            ps.PageHeight = Tw(Att(sz, "h")) ?? ps.PageHeight;
            ps.Orientation = Att(sz, "orient") == "landscape" ? WdOrientation.wdOrientLandscape : WdOrientation.wdOrientPortrait;
            ps.PaperSize = Paper(ps.PageWidth, ps.PageHeight);
            ps.TopMargin = Math.Abs(Tw(Att(mar, "top")) ?? ps.TopMargin);
            ps.BottomMargin = Math.Abs(Tw(Att(mar, "bottom")) ?? ps.BottomMargin);
            ps.LeftMargin = Tw(Att(mar, "left")) ?? ps.LeftMargin;
            ps.RightMargin = Tw(Att(mar, "right")) ?? ps.RightMargin;
            ps.HeaderDistance = Tw(Att(mar, "header")) ?? ps.HeaderDistance;
            ps.FooterDistance = Tw(Att(mar, "footer")) ?? ps.FooterDistance;
            ps.Gutter = Tw(Att(mar, "gutter")) ?? 0;
            ps.GutterPos = Kid(settings, "gutterAtTop") != null ? WdGutterStyle.wdGutterPosTop : Kid(sp, "rtlGutter") != null ? WdGutterStyle.wdGutterPosRight : WdGutterStyle.wdGutterPosLeft;
            ps.MirrorMargins = On(Kid(settings, "mirrorMargins")) ?? 0;
            ps.TwoPagesOnOne = On(Kid(settings, "printTwoOnOne")) == -1;
            ps.BookFoldPrinting = On(Kid(settings, "bookFoldPrinting")) == -1;
            ps.BookFoldRevPrinting = On(Kid(settings, "bookFoldRevPrinting")) == -1;
            ps.OddAndEvenPagesHeaderFooter = On(Kid(settings, "evenAndOddHeaders")) ?? 0;
            ps.SuppressEndnotes = On(Kid(sp, "noEndnote")) ?? 0;
            ps.DifferentFirstPageHeaderFooter = On(Kid(sp, "titlePg")) ?? 0;
            ps.LayoutMode = (WdLayoutMode)Math.Max(0, Array.IndexOf(new[] { "default", "linesAndChars", "lines", "snapToChars" }, Att(grid, "type") ?? "default"));
            float textW = ps.PageWidth - ps.LeftMargin - ps.RightMargin - (ps.GutterPos == WdGutterStyle.wdGutterPosTop ? 0 : ps.Gutter);
            float size = RFont(new List<OpenXmlElement>(Chain(defStyle, "rPr")) { defR }).Size;
            ps.LinesPage = (float)Math.Floor((ps.PageHeight - ps.TopMargin - ps.BottomMargin) / (Tw(Att(grid, "linePitch")) ?? 15.6f));
            ps.CharsLine = (float)Math.Floor(textW / (size + (Int(Att(grid, "charSpace")) ?? 0) / 4096f));
            string vt = Att(Kid(sp, "vAlign"), "val");
            ps.VerticalAlignment = vt == "center" ? WdVerticalAlignment.wdAlignVerticalCenter : vt == "both" ? WdVerticalAlignment.wdAlignVerticalJustify : vt == "bottom" ? WdVerticalAlignment.wdAlignVerticalBottom : WdVerticalAlignment.wdAlignVerticalTop;
            ps.SectionStart = (WdSectionStart)Math.Max(0, Array.IndexOf(new[] { "continuous", "nextColumn", "nextPage", "evenPage", "oddPage" }, Att(Kid(sp, "type"), "val") ?? "nextPage"));
            int n = Int(Att(cols, "num")) ?? 1;
            float space = Tw(Att(cols, "space")) ?? 36;
            ps.TextColumns = new TextColumns
            {
                Count = n, Spacing = n > 1 ? space : 0, LineBetween = Flag(Att(cols, "sep")),
                Width = Att(cols, "equalWidth") == "0" || Att(cols, "equalWidth") == "false" ? Tw(Att(Kid(cols, "col"), "w")) ?? textW : (textW - (n - 1) * space) / n
            };
            WdTextOrientation o = Orient(Att(Kid(sp, "textDirection"), "val"));
            foreach (Paragraph p in doc.Main.Paras.Where(p => p.A >= sec.A && p.Orient == WdTextOrientation.wdTextOrientationHorizontal)) p.Orient = o;

            OpenXmlElement pg = Kid(sp, "pgNumType");
            Section prev = doc.Secs.LastOrDefault();
            foreach (bool header in new[] { true, false })
                foreach (WdHeaderFooterIndex i in new[] { WdHeaderFooterIndex.wdHeaderFooterPrimary, WdHeaderFooterIndex.wdHeaderFooterFirstPage, WdHeaderFooterIndex.wdHeaderFooterEvenPages })
                {
                    string kind = (header ? "header" : "footer") + i;
                    string type = i == WdHeaderFooterIndex.wdHeaderFooterPrimary ? "default" : i == WdHeaderFooterIndex.wdHeaderFooterFirstPage ? "first" : "even";
                    OpenXmlElement rf = Kids(sp, header ? "headerReference" : "footerReference").FirstOrDefault(x => (Att(x, "type") ?? "default") == type);
                    Story st = rf != null ? HFStory(Att(rf, "id"), kind) : prev != null ? (header ? prev.Headers : prev.Footers)[i].S : HFStory(null, kind);
                    HeaderFooter hf = new HeaderFooter { S = st };
                    hf.PageNumbers = new PageNumbers
                    {
                        Count = st.Fields.Count(f => f.Type == WdFieldType.wdFieldPage),
                        NumberStyle = (WdPageNumberStyle)NumFmt(Att(pg, "fmt")), StartingNumber = Int(Att(pg, "start")) ?? 0, RestartNumberingAtSection = Att(pg, "start") != null
                    };
                    if (st.HF == null) st.HF = hf;
                    (header ? sec.Headers : sec.Footers).D[i] = hf;
                }
            doc.Secs.Add(sec);
        }

        readonly Dictionary<string, Story> lastOfKind = new Dictionary<string, Story>();

        Story HFStory(string id, string kind)
        {
            string key = id ?? "";
            if (!hfStories.TryGetValue(key, out Story st))
            {
                st = NewStory();
                if (id != null) Blocks(main.GetPartById(id).RootElement, st, false);
                hfStories[key] = st;
                doc.HFShapes.AddRange(st.Shapes);
            }
            if (lastOfKind.TryGetValue(kind, out Story last) && last != st && last.Next == null) last.Next = st;
            lastOfKind[kind] = st;
            return st;
        }

        void Notes()
        {
            OpenXmlElement fp = Kid(main.Document.Body.Descendants().FirstOrDefault(e => e.LocalName == "sectPr"), "footnotePr") ?? Kid(settings, "footnotePr");
            OpenXmlElement ep = Kid(settings, "endnotePr");
            Footnotes fn = doc.Footnotes; Endnotes en = doc.Endnotes;
            fn.Location = Att(Kid(fp, "pos"), "val") == "beneathText" ? WdFootnoteLocation.wdBeneathText : WdFootnoteLocation.wdBottomOfPage;
            fn.NumberStyle = (WdNoteNumberStyle)NumFmt(Att(Kid(fp, "numFmt"), "val"));
            fn.StartingNumber = Int(Att(Kid(fp, "numStart"), "val")) ?? 1;
            fn.NumberingRule = (WdNumberingRule)Math.Max(0, Array.IndexOf(new[] { "continuous", "eachSect", "eachPage" }, Att(Kid(fp, "numRestart"), "val") ?? "continuous"));
            en.Location = Att(Kid(ep, "pos"), "val") == "sectEnd" ? WdEndnoteLocation.wdEndOfSection : WdEndnoteLocation.wdEndOfDocument;
            en.NumberStyle = (WdNoteNumberStyle)NumFmt(Att(Kid(ep, "numFmt"), "val") ?? "lowerRoman");
            en.StartingNumber = Int(Att(Kid(ep, "numStart"), "val")) ?? 1;
            en.NumberingRule = (WdNumberingRule)Math.Max(0, Array.IndexOf(new[] { "continuous", "eachSect", "eachPage" }, Att(Kid(ep, "numRestart"), "val") ?? "continuous"));
        }

        static WdPaperSize Paper(float w, float h)
        {
            float a = Math.Min(w, h) * 20, b = Math.Max(w, h) * 20;
            int[][] sizes = { new[] { 2, 12240, 15840 }, new[] { 4, 12240, 20160 }, new[] { 5, 10440, 15120 }, new[] { 6, 16838, 23811 }, new[] { 7, 11906, 16838 }, new[] { 9, 8391, 11906 }, new[] { 10, 14570, 20636 }, new[] { 11, 10318, 14570 } };
            int[] m = sizes.FirstOrDefault(x => Math.Abs(x[1] - a) < 30 && Math.Abs(x[2] - b) < 30);
            return m == null ? WdPaperSize.wdPaperCustom : (WdPaperSize)m[0];
        }

        static WdTextOrientation Orient(string v) => v == "tbRl" ? WdTextOrientation.wdTextOrientationVerticalFarEast : v == "btLr" ? WdTextOrientation.wdTextOrientationUpward
            : v == "tbRlV" ? WdTextOrientation.wdTextOrientationDownward : v == "lrTbV" ? WdTextOrientation.wdTextOrientationHorizontalRotatedFarEast : WdTextOrientation.wdTextOrientationHorizontal;

        static int NumFmt(string f)
        {
            string[] n = { "decimal", "upperRoman", "lowerRoman", "upperLetter", "lowerLetter", "", "", "", "", "chicago", "", "", "", "", "decimalFullWidth" };
            int i = Array.IndexOf(n, f ?? "decimal");
            if (i >= 0 && f != "") return i;
            switch (f)
            {
                case "decimalEnclosedCircleChinese": return 28;
                case "ideographEnclosedCircle": return 29;
                case "ideographTraditional": return 30;
                case "ideographZodiac": return 31;
                case "chineseCountingThousand": return 37;
                case "chineseLegalSimplified": return 38;
                case "chineseCounting": return 39;
                case "numberInDash": return 57;
                default: return 0;
            }
        }

        // ---- formatting ----

        ParagraphFormat PFormat(List<OpenXmlElement> src)
        {
            ParagraphFormat f = new ParagraphFormat();
            string jc = Att(Pick(src, "jc"), "val");
            f.Alignment = jc == "center" ? WdParagraphAlignment.wdAlignParagraphCenter : jc == "right" || jc == "end" ? WdParagraphAlignment.wdAlignParagraphRight
                : jc == "both" ? WdParagraphAlignment.wdAlignParagraphJustify : jc == "distribute" ? WdParagraphAlignment.wdAlignParagraphDistribute : WdParagraphAlignment.wdAlignParagraphLeft;
            f.LeftIndent = Tw(PickA(src, "ind", "left", "start")) ?? 0;
            f.RightIndent = Tw(PickA(src, "ind", "right", "end")) ?? 0;
            OpenXmlElement fl = src.Select(x => Kid(x, "ind")).FirstOrDefault(x => Att(x, "firstLine") != null || Att(x, "hanging") != null);
            f.FirstLineIndent = Att(fl, "hanging") != null ? -Tw(Att(fl, "hanging")).Value : Tw(Att(fl, "firstLine")) ?? 0;
            f.CharacterUnitLeftIndent = (Int(PickA(src, "ind", "leftChars", "startChars")) ?? 0) / 100f;
            f.CharacterUnitRightIndent = (Int(PickA(src, "ind", "rightChars", "endChars")) ?? 0) / 100f;
            OpenXmlElement fc = src.Select(x => Kid(x, "ind")).FirstOrDefault(x => Att(x, "firstLineChars") != null || Att(x, "hangingChars") != null);
            f.CharacterUnitFirstLineIndent = Att(fc, "hangingChars") != null ? -Int(Att(fc, "hangingChars")).Value / 100f : (Int(Att(fc, "firstLineChars")) ?? 0) / 100f;
            f.SpaceBefore = Tw(PickA(src, "spacing", "before")) ?? 0;
            f.SpaceAfter = Tw(PickA(src, "spacing", "after")) ?? 0;
            f.LineUnitBefore = (Int(PickA(src, "spacing", "beforeLines")) ?? 0) / 100f;
            f.LineUnitAfter = (Int(PickA(src, "spacing", "afterLines")) ?? 0) / 100f;
            OpenXmlElement ls = src.Select(x => Kid(x, "spacing")).FirstOrDefault(x => Att(x, "line") != null);
            float line = Int(Att(ls, "line")) ?? 240;
            string rule = Att(ls, "lineRule") ?? "auto";
            f.LineSpacing = rule == "auto" ? line / 20f : line / 20f;
            f.LineSpacingRule = rule == "exact" ? WdLineSpacing.wdLineSpaceExactly : rule == "atLeast" ? WdLineSpacing.wdLineSpaceAtLeast
                : line == 240 ? WdLineSpacing.wdLineSpaceSingle : line == 360 ? WdLineSpacing.wdLineSpace1pt5 : line == 480 ? WdLineSpacing.wdLineSpaceDouble : WdLineSpacing.wdLineSpaceMultiple;
            if (rule == "auto") f.LineSpacing = line / 240f * 12;
            int lvl = Int(Att(Pick(src, "outlineLvl"), "val")) ?? 9;
            f.OutlineLevel = (WdOutlineLevel)(lvl >= 0 && lvl < 9 ? lvl + 1 : 10);
            f.KeepTogether = On(Pick(src, "keepLines")) ?? 0;
            f.KeepWithNext = On(Pick(src, "keepNext")) ?? 0;
            f.PageBreakBefore = On(Pick(src, "pageBreakBefore")) ?? 0;
            f.WidowControl = On(Pick(src, "widowControl")) ?? 0;
            OpenXmlElement pb = Pick(src, "pBdr");
            f.Borders = Bdrs(n => Side(pb, n), "top", "left|start", "bottom", "right|end", "between", "bar");
            return f;
        }

        Font RFont(List<OpenXmlElement> src)
        {
            Font f = new Font();
            f.NameAscii = FontName(src, "ascii", "asciiTheme") ?? "Times New Roman";
            f.NameFarEast = FontName(src, "eastAsia", "eastAsiaTheme") ?? "宋体";
            f.Name = f.NameAscii;
            f.Size = (Int(Att(Pick(src, "sz"), "val")) ?? 20) / 2f;
            f.Bold = On(Pick(src, "b")) ?? 0;
            f.Italic = On(Pick(src, "i")) ?? 0;
            f.StrikeThrough = On(Pick(src, "strike")) ?? 0;
            f.DoubleStrikeThrough = On(Pick(src, "dstrike")) ?? 0;
            f.AllCaps = On(Pick(src, "caps")) ?? 0;
            f.SmallCaps = On(Pick(src, "smallCaps")) ?? 0;
            f.Emboss = On(Pick(src, "emboss")) ?? 0;
            f.Engrave = On(Pick(src, "imprint")) ?? 0;
            f.Outline = On(Pick(src, "outline")) ?? 0;
            f.Shadow = On(Pick(src, "shadow")) ?? 0;
            f.Hidden = On(Pick(src, "vanish")) ?? 0;
            string va = Att(Pick(src, "vertAlign"), "val");
            f.Superscript = va == "superscript" ? -1 : 0;
            f.Subscript = va == "subscript" ? -1 : 0;
            f.Underline = (WdUnderline)Map(Att(Pick(src, "u"), "val"), "none:0 single:1 words:2 double:3 dotted:4 thick:6 dash:7 dotDash:9 dotDotDash:10 wave:11 dottedHeavy:20 dashedHeavy:23 dashDotHeavy:25 dashDotDotHeavy:26 wavyHeavy:27 dashLong:39 wavyDouble:43 dashLongHeavy:55");
            string c = Att(Pick(src, "color"), "val");
            f.Color = Clr(c);
            int ci = Array.IndexOf(new[] { "auto", "000000", "0000FF", "00FFFF", "00FF00", "FF00FF", "FF0000", "FFFF00", "FFFFFF", "000080", "008080", "008000", "800080", "800000", "808000", "808080", "C0C0C0" }, (c ?? "auto").ToUpperInvariant().Replace("AUTO", "auto"));
            f.ColorIndex = (WdColorIndex)(ci >= 0 ? ci : Mix.Undefined);
            f.Spacing = Tw(Att(Pick(src, "spacing"), "val")) ?? 0;
            f.Animation = (WdAnimation)Map(Att(Pick(src, "effect"), "val"), "lights:1 blinkBackground:2 sparkle:3 antsBlack:4 antsRed:5 shimmer:6");
            f.EmphasisMark = (WdEmphasisMark)Map(Att(Pick(src, "em"), "val"), "dot:1 comma:2 circle:3 underDot:4");
            OpenXmlElement bdr = Pick(src, "bdr");
            f.Borders = Bdrs(n => bdr, "top", "left", "bottom", "right");
            f.Shading = Shd(Pick(src, "shd"));
            return f;
        }

        string FontName(List<OpenXmlElement> src, string name, string themeName)
        {
            foreach (OpenXmlElement rf in src.Select(x => Kid(x, "rFonts")).Where(x => x != null))
            {
                string t = Att(rf, themeName);
                if (t != null) return theme[(t.StartsWith("major") ? 0 : 2) + (t.EndsWith("EastAsia") ? 1 : 0)];
                if (Att(rf, name) != null) return Att(rf, name);
            }
            return null;
        }

        static Borders Bdrs(Func<string, OpenXmlElement> side, params string[] names)
        {
            Borders b = new Borders();
            for (int i = 0; i < names.Length; i++)
            {
                OpenXmlElement e = side(names[i]);
                if (e == null) continue;
                int style = Map(Att(e, "val"), "single:1 dotted:2 dashSmallGap:3 dashed:4 dotDash:5 dotDotDash:6 double:7 triple:8 thinThickSmallGap:9 thickThinSmallGap:10 thinThickThinSmallGap:11 thinThickMediumGap:12 thickThinMediumGap:13 thinThickThinMediumGap:14 thinThickLargeGap:15 thickThinLargeGap:16 thinThickThinLargeGap:17 wave:18 doubleWave:19 dashDotStroked:20 threeDEmboss:21 threeDEngrave:22 outset:23 inset:24");
                b.B[i] = new Border { LineStyle = (WdLineStyle)style, LineWidth = style == 0 ? WdLineWidth.wdLineWidth050pt : (WdLineWidth)(Int(Att(e, "sz")) ?? 4), Color = Clr(Att(e, "color")) };
                if (Flag(Att(e, "shadow")) == -1) b.Shade = true;
            }
            return b;
        }

        static Shading Shd(OpenXmlElement e)
        {
            string v = Att(e, "val") ?? "clear";
            int pct = v.StartsWith("pct") ? Int(v.Substring(3)) ?? 0 : -1;
            return new Shading
            {
                BackgroundPatternColor = Clr(Att(e, "fill")),
                Texture = (WdTextureIndex)(pct >= 0 ? (pct == 12 || pct == 37 || pct == 62 || pct == 87 ? pct * 10 + 5 : pct * 10)
                    : Map(v, "solid:1000 horzStripe:-1 vertStripe:-2 reverseDiagStripe:-3 diagStripe:-4 horzCross:-5 diagCross:-6 thinHorzStripe:-7 thinVertStripe:-8 thinReverseDiagStripe:-9 thinDiagStripe:-10 thinHorzCross:-11 thinDiagCross:-12"))
            };
        }

        static WdColor Clr(string hex)
        {
            if (hex == null || hex.Length != 6 || !int.TryParse(hex, NumberStyles.HexNumber, null, out int rgb)) return WdColor.wdColorAutomatic;
            return (WdColor)((rgb & 0xFF) << 16 | rgb & 0xFF00 | rgb >> 16 & 0xFF);
        }

        // ---- numbering ----

        ListFormat List(List<OpenXmlElement> src)
        {
            string id = src.Select(x => Att(Kid(Kid(x, "numPr"), "numId"), "val")).FirstOrDefault(v => v != null);
            OpenXmlElement num = Kids(numbering, "num").FirstOrDefault(n => Att(n, "numId") == id);
            if (num == null || id == "0") return null;
            string absId = Att(Kid(num, "abstractNumId"), "val");
            OpenXmlElement abs = Kids(numbering, "abstractNum").FirstOrDefault(n => Att(n, "abstractNumId") == absId);
            int l = Int(src.Select(x => Att(Kid(Kid(x, "numPr"), "ilvl"), "val")).FirstOrDefault(v => v != null)) ?? 0;
            Func<int, OpenXmlElement> ov = k => Kids(num, "lvlOverride").FirstOrDefault(o => Att(o, "ilvl") == k.ToString());
            Func<int, OpenXmlElement> lvl = k => Kid(ov(k), "lvl") ?? Kids(abs, "lvl").FirstOrDefault(x => Att(x, "ilvl") == k.ToString());
            Func<int, int> start = k => Int(Att(Kid(ov(k), "startOverride"), "val")) ?? Int(Att(Kid(lvl(k), "start"), "val")) ?? 0;
            if (!counters.ContainsKey(id)) counters[id] = new int?[9];
            int?[] c = counters[id];
            c[l] = c[l] == null ? start(l) : c[l] + 1;
            for (int k = l + 1; k < 9; k++) c[k] = null;
            string fmt = Att(Kid(lvl(l), "numFmt"), "val") ?? "decimal";
            string text = Att(Kid(lvl(l), "lvlText"), "val") ?? "";
            if (fmt != "bullet")
                text = Regex.Replace(text, "%([1-9])", m => { int k = m.Groups[1].Value[0] - '1'; return Num(c[k] ?? start(k), Att(Kid(lvl(k), "numFmt"), "val")); });
            return new ListFormat
            {
                ListString = fmt == "none" ? "" : text,
                ListType = fmt == "bullet" ? WdListType.wdListBullet : Att(Kid(abs, "multiLevelType"), "val") == "multilevel" ? WdListType.wdListOutlineNumbering : WdListType.wdListSimpleNumbering
            };
        }

        static string Num(int n, string fmt)
        {
            switch (fmt)
            {
                case "upperLetter": case "lowerLetter":
                    string s = new string((char)('A' + (n - 1) % 26), (n - 1) / 26 + 1);
                    return fmt == "upperLetter" ? s : s.ToLowerInvariant();
                case "upperRoman": case "lowerRoman":
                    string r = "";
                    int[] v = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
                    string[] d = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
                    for (int i = 0; i < v.Length; i++) while (n >= v[i]) { r += d[i]; n -= v[i]; }
                    return fmt == "upperRoman" ? r : r.ToLowerInvariant();
                case "chineseCounting": case "chineseCountingThousand":
                    string u = "〇一二三四五六七八九";
                    // Numbers from 100 up come out as Arabic digits here. Word keeps writing them
                    // in Chinese numerals in these formats.
                    return n < 10 ? u[n].ToString() : n < 100 ? (n / 10 > 1 ? u[n / 10].ToString() : "") + "十" + (n % 10 > 0 ? u[n % 10].ToString() : "") : n.ToString();
                case "ideographTraditional": return "甲乙丙丁戊己庚辛壬癸"[(n + 9) % 10].ToString();
                case "decimalEnclosedCircle": case "decimalEnclosedCircleChinese": return n >= 1 && n <= 20 ? ((char)(0x245F + n)).ToString() : n.ToString();
                case "decimalFullWidth": return new string(n.ToString().Select(ch => (char)(ch - '0' + 0xFF10)).ToArray());
                case "decimalZero": return n.ToString("00");
                // Formats not listed above, such as ordinal or cardinalText, print as plain digits
                // here. Word writes them in their own form (1st, One).
                default: return n.ToString();
            }
        }

        // ---- the flat-OPC text ----

        static string FlatOpc(WordprocessingDocument pkg)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" standalone=\"yes\"?>\r\n<?mso-application progid=\"Word.Document\"?>\r\n<pkg:package xmlns:pkg=\"http://schemas.microsoft.com/office/2006/xmlPackage\">");
            Action<string, OpenXmlPartContainer> rels = (name, c) =>
            {
                string x = string.Concat(c.Parts.Select(p => $"<Relationship Id=\"{p.RelationshipId}\" Type=\"{p.OpenXmlPart.RelationshipType}\" Target=\"{p.OpenXmlPart.Uri}\"/>"))
                    + string.Concat(c.ExternalRelationships.Cast<ReferenceRelationship>().Concat(c.HyperlinkRelationships).Select(p => $"<Relationship Id=\"{p.Id}\" Type=\"{p.RelationshipType}\" Target=\"{p.Uri}\" TargetMode=\"External\"/>"));
                if (x.Length > 0) sb.Append($"<pkg:part pkg:name=\"{name}\" pkg:contentType=\"application/vnd.openxmlformats-package.relationships+xml\"><pkg:xmlData><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">{x}</Relationships></pkg:xmlData></pkg:part>");
            };
            rels("/_rels/.rels", pkg);
            foreach (OpenXmlPart p in pkg.GetAllParts())
            {
                string u = p.Uri.OriginalString;
                rels(u.Substring(0, u.LastIndexOf('/') + 1) + "_rels/" + u.Substring(u.LastIndexOf('/') + 1) + ".rels", p);
                // Parts whose content type is not XML, such as pictures, are left out of the
                // flat-OPC text here. Word's WordOpenXML carries them as base64 pkg:binaryData
                // parts.
                if (!p.ContentType.EndsWith("xml")) continue;
                string x;
                using (StreamReader r = new StreamReader(p.GetStream(FileMode.Open, FileAccess.Read))) x = r.ReadToEnd();
                x = Regex.Replace(x, @"^\uFEFF?\s*<\?xml[^>]*\?>\s*", "");
                // Word's flat-OPC writes a part's root attributes before its namespace declarations.
                x = Regex.Replace(x, @"^<[^>]*>", m =>
                {
                    string tag = m.Value, end = tag.EndsWith("/>") ? "/>" : ">";
                    var at = Regex.Matches(tag, "\\s+([^\\s=<]+)=\"[^\"]*\"").Cast<Match>().ToList();
                    return Regex.Match(tag, @"^<[^\s>/]+").Value + string.Concat(at.Where(a => !a.Groups[1].Value.StartsWith("xmlns")).Select(a => a.Value))
                        + string.Concat(at.Where(a => a.Groups[1].Value.StartsWith("xmlns")).Select(a => a.Value)) + end;
                });
                sb.Append($"<pkg:part pkg:name=\"{u}\" pkg:contentType=\"{p.ContentType}\"><pkg:xmlData>{x}</pkg:xmlData></pkg:part>");
            }
            return sb.Append("</pkg:package>").ToString();
        }

        // ---- small helpers over the XML ----

        const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        static OpenXmlElement Kid(OpenXmlElement e, string name, string ns = W) => e?.ChildElements.FirstOrDefault(c => c.LocalName == name && (ns == null || c.NamespaceUri == ns));
        static IEnumerable<OpenXmlElement> Kids(OpenXmlElement e, string name) => e?.ChildElements.Where(c => c.LocalName == name) ?? Enumerable.Empty<OpenXmlElement>();
        static OpenXmlElement Side(OpenXmlElement e, string names) => names.Split('|').Select(n => Kid(e, n)).FirstOrDefault(x => x != null);

        static string Att(OpenXmlElement e, string name)
        {
            if (e == null) return null;
            foreach (OpenXmlAttribute a in e.GetAttributes()) if (a.LocalName == name) return a.Value;
            return null;
        }

        /// <summary>Word's true (-1) or false (0) for an on/off element (or attribute); null when absent.</summary>
        static int? On(OpenXmlElement e, string att = "val")
        {
            if (e == null) return null;
            string v = Att(e, att);
            return v == "0" || v == "false" || v == "off" ? 0 : -1;
        }

        static int Flag(string v) => v == "1" || v == "true" || v == "on" ? -1 : 0;
        static int? Int(string s) => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : (int?)null;
        static float? Tw(string s) => Int(s) / 20f;
        static int Map(string v, string table) => table.Split(' ').Select(x => x.Split(':')).Where(x => x[0] == v).Select(x => int.Parse(x[1])).FirstOrDefault();

        static OpenXmlElement Pick(List<OpenXmlElement> src, string name) => src.Select(x => Kid(x, name)).FirstOrDefault(x => x != null);
        static string PickA(List<OpenXmlElement> src, string name, params string[] atts) =>
            src.Select(x => Kid(x, name)).Where(x => x != null).SelectMany(x => atts.Select(a => Att(x, a))).FirstOrDefault(v => v != null);

        /// <summary>The named part (pPr, rPr, tblPr) of a style and of the styles it is based on.</summary>
        List<OpenXmlElement> Chain(string id, string part)
        {
            List<OpenXmlElement> l = new List<OpenXmlElement>();
            for (int i = 0; id != null && i < 20 && styles.TryGetValue(id, out OpenXmlElement s); i++)
            {
                l.Add(Kid(s, part));
                id = Att(Kid(s, "basedOn"), "val");
            }
            return l;
        }
    }
}
