// The Office stand-in (stubs/Office): Word's application, documents, window and selection, for
// the Word graders. Office is not on these machines; see shared/office-stand-in.md.
// Documents.Open reads the .docx with DocumentFormat.OpenXml (Reader.cs); nothing is laid out,
// so page counts and positions on the page keep their defaults.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        public Documents Documents { get; } = new Documents();
    }

    public partial class ApplicationClass : Application { }

    public partial class Documents
    {
        internal readonly List<Document> L = new List<Document>();
        public int Count => L.Count;

        /// <summary>Reads the file; the flags are taken as the callers pass them (nothing is written back).</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly)
        {
            Document d = WordReader.Read(Convert.ToString(FileName));
            L.Add(d);
            return d;
        }
    }

    public partial class Document
    {
        internal Story Main;
        internal List<Section> Secs = new List<Section>();
        internal List<Table> TableList = new List<Table>();
        internal List<string> Authors = new List<string>();
        internal List<Shape> HFShapes = new List<Shape>();
        internal List<Style> StyleList = new List<Style>();

        public Document() { Main = new Story { Doc = this }; ActiveWindow = new Window(this); }

        /// <summary>The package's XML parts, as Word's flat-OPC package holds them.</summary>
        public string WordOpenXML { get; internal set; } = "";
        public Range Content => new Range(Main, 0, Main.T.Length);
        public Paragraphs Paragraphs => new Paragraphs(Main.Paras);
        public Sentences Sentences => Content.Sentences;
        public Tables Tables => new Tables(TableList);
        public Sections Sections => new Sections(Secs);
        public PageSetup PageSetup => Secs[0].PageSetup;
        public InlineShapes InlineShapes => new InlineShapes(Main.Inlines);
        public Shapes Shapes => new Shapes(Main.Shapes);
        public Footnotes Footnotes { get; internal set; } = new Footnotes();
        public Endnotes Endnotes { get; internal set; } = new Endnotes();
        public Shape Background { get; internal set; } = new Shape();
        public MailMerge MailMerge => new MailMerge(Main);
        public Window ActiveWindow { get; }
        public Styles Styles => new Styles(StyleList);

        public Range Range(ref object Start, ref object End) => Range(Start, End);
        public Range Range(object Start = null, object End = null)
        {
            int a = Start == null || Start is System.Reflection.Missing ? 0 : Convert.ToInt32(Start);
            int b = End == null || End is System.Reflection.Missing ? Main.T.Length : Convert.ToInt32(End);
            return new Range(Main, a, b);
        }

        /// <summary>No layout: the page count keeps its default of one page.</summary>
        public int ComputeStatistics(WdStatistic Statistic, ref object IncludeFootnotesAndEndnotes) => 1;

        /// <summary>Selects the whole story that the view shows (the body, or the header/footer it seeks).</summary>
        public void Select() { Story s = ActiveWindow.View.Story(); ActiveWindow.Selection.R = new Range(s, 0, s.T.Length); }
    }

    public partial class Styles
    {
        readonly List<Style> l;
        internal Styles(List<Style> list) { l = list; }
        // The names Chinese Word shows for the built-in styles a rule sheet can name, and the names the file stores.
        static readonly Dictionary<string, string> BuiltinNames = new[] { "正文|Normal", "标题|Title", "副标题|Subtitle" }
            .Concat(Enumerable.Range(1, 9).Select(i => "标题 " + i + "|heading " + i)).ToDictionary(p => p.Split('|')[0], p => p.Split('|')[1]);
        /// <summary>By the style's name in any letter case (a built-in one also by its Chinese name), or by its id.</summary>
        public Style this[object Index]
        {
            get
            {
                string name = Convert.ToString(Index);
                string stored = BuiltinNames.TryGetValue(name, out string builtin) ? builtin : name;
                return l.FirstOrDefault(s => string.Equals(s.Name, stored, StringComparison.OrdinalIgnoreCase)) ?? l.FirstOrDefault(s => s.Id == name) ?? throw new ArgumentException("No such style: " + Index);
            }
        }
    }

    /// <summary>A style's formats, resolved through the styles it is based on and the document defaults.</summary>
    public partial class Style
    {
        internal string Id, Name;
        public Font Font { get; internal set; }
        public ParagraphFormat ParagraphFormat { get; internal set; }
    }

    public partial class Window
    {
        internal Window(Document d) { View = new View(d, this); ActivePane = new Pane { View = View }; Selection = new Selection(d) { R = new Range(d.Main, 0, 0) }; }
        public Pane ActivePane { get; }
        public View View { get; }
        public Selection Selection { get; }
    }

    public partial class Pane
    {
        public View View { get; internal set; }
    }

    public partial class View
    {
        readonly Document d; readonly Window w; WdSeekView seek;
        internal View(Document doc, Window win) { d = doc; w = win; }
        public Reviewers Reviewers => new Reviewers { Count = d.Authors.Count };

        /// <summary>Seeking a header or footer puts the insertion point at the start of the first page's one.</summary>
        public WdSeekView SeekView { get => seek; set { seek = value; w.Selection.R = new Range(Story(), 0, 0); } }

        internal Story Story()
        {
            if (seek != WdSeekView.wdSeekCurrentPageHeader && seek != WdSeekView.wdSeekCurrentPageFooter) return d.Main;
            Section s = d.Secs[0];
            WdHeaderFooterIndex i = s.PageSetup.DifferentFirstPageHeaderFooter != 0 ? WdHeaderFooterIndex.wdHeaderFooterFirstPage : WdHeaderFooterIndex.wdHeaderFooterPrimary;
            return (seek == WdSeekView.wdSeekCurrentPageHeader ? s.Headers : s.Footers)[i].S;
        }
    }

    public partial class Reviewers
    {
        public int Count { get; internal set; }
    }

    public partial class Selection
    {
        readonly Document d;
        internal Range R;
        internal Selection(Document doc) { d = doc; }
        public Range Range => R;
        /// <summary>A collapsed selection reads as the character after the insertion point, as in Word.</summary>
        public string Text => R.A < R.B ? R.Text : new Range(R.S, R.A, Math.Min(R.A + 1, R.S.T.Length)).Text;
        public Paragraphs Paragraphs => R.Paragraphs;
        public Fields Fields => R.Fields;
        public PageSetup PageSetup => R.PageSetup;
        public HeaderFooter HeaderFooter => R.S.HF;
        /// <summary>The body's sections that the selection touches; in a header or footer, the first section that shows it.</summary>
        public Sections Sections => new Sections(R.S == d.Main
            ? d.Secs.Where(s => s.B > R.A && s.A <= Math.Max(R.A, R.B - 1)).DefaultIfEmpty(d.Secs[d.Secs.Count - 1]).ToList()
            : d.Secs.Where(s => s.Headers.D.Values.Concat(s.Footers.D.Values).Any(h => h.S == R.S)).Take(1).ToList());
        /// <summary>No layout: going to a page leaves the selection where it is.</summary>
        public Range GoTo(ref object What, ref object Which, ref object Count, ref object Name) => R;
    }
}
