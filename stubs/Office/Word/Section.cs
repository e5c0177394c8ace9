// The Office stand-in (stubs/Office): Word's sections, page setup, headers and footers, notes,
// shapes and mail-merge fields, for the Word graders. Office is not on these machines; see
// shared/office-stand-in.md. Nothing is laid out: positions and page counts keep defaults.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public partial class Sections
    {
        readonly List<Section> l;
        internal Sections(List<Section> list) { l = list; }
        public int Count => l.Count;
        public Section this[int Index] => l[Index - 1];
        public Section First => l[0];
    }

    public partial class Section
    {
        internal Story S; internal int A, B;
        public Range Range => new Range(S, A, B);
        /// <summary>
        /// Each section's page setup, headers and footers start as separate default objects and are
        /// never filled from a file here, so page size, margins and the other properties always
        /// read as the defaults set in PageSetup.
        /// </summary>
        public PageSetup PageSetup { get; internal set; } = new PageSetup();
        public HeadersFooters Headers { get; internal set; } = new HeadersFooters();
        public HeadersFooters Footers { get; internal set; } = new HeadersFooters();
    }

    /// <summary>Sizes in points. Defaults are those of a new A4 document.</summary>
    public partial class PageSetup
    {
        public float TopMargin { get; set; } = 72;
        public float BottomMargin { get; set; } = 72;
        public float LeftMargin { get; set; } = 90;
        public float RightMargin { get; set; } = 90;
        public float Gutter { get; set; }
        public float HeaderDistance { get; set; } = 42.55f;
        public float FooterDistance { get; set; } = 49.6f;
        public float PageWidth { get; set; } = 595.3f;
        public float PageHeight { get; set; } = 841.9f;
        public WdPaperSize PaperSize { get; set; } = WdPaperSize.wdPaperA4;
        public WdOrientation Orientation { get; set; }
        public WdGutterStyle GutterPos { get; set; }
        public int MirrorMargins { get; set; }
        public bool TwoPagesOnOne { get; set; }
        public bool BookFoldPrinting { get; set; }
        public bool BookFoldRevPrinting { get; set; }
        public int SuppressEndnotes { get; set; }
        public WdLayoutMode LayoutMode { get; set; }
        public float CharsLine { get; set; }
        public float LinesPage { get; set; }
        public WdSectionStart SectionStart { get; set; } = WdSectionStart.wdSectionNewPage;
        public WdVerticalAlignment VerticalAlignment { get; set; }
        public int DifferentFirstPageHeaderFooter { get; set; }
        public int OddAndEvenPagesHeaderFooter { get; set; }
        public TextColumns TextColumns { get; set; } = new TextColumns();
    }

    public partial class TextColumns
    {
        public int Count { get; set; } = 1;
        public float Spacing { get; set; }
        public float Width { get; set; }
        public int LineBetween { get; set; }
    }

    public partial class HeadersFooters
    {
        internal Dictionary<WdHeaderFooterIndex, HeaderFooter> D = new Dictionary<WdHeaderFooterIndex, HeaderFooter>();
        /// <summary>
        /// An index that was never put into the dictionary throws KeyNotFoundException in this
        /// stub, whereas Word returns a HeaderFooter for each of its three kinds in every section.
        /// </summary>
        public HeaderFooter this[WdHeaderFooterIndex Index] => D[Index];
    }

    public partial class HeaderFooter
    {
        internal Story S;
        public Range Range => new Range(S, 0, S.T.Length);
        public PageNumbers PageNumbers { get; internal set; } = new PageNumbers();
        /// <summary>As in Word: the floating shapes of all the document's headers and footers.</summary>
        public Shapes Shapes => new Shapes(S.Doc.HFShapes);
    }

    public partial class PageNumbers
    {
        /// <summary>The PAGE fields in the header or footer.</summary>
        public int Count { get; internal set; }
        public WdPageNumberStyle NumberStyle { get; internal set; }
        public int StartingNumber { get; internal set; }
        public bool RestartNumberingAtSection { get; internal set; }
    }

    public partial class Footnote
    {
        internal Story S;
        public Range Range => new Range(S, 0, S.T.Length);
    }

    public partial class Footnotes
    {
        internal List<Footnote> L = new List<Footnote>();
        public int Count => L.Count;
        public Footnote this[int Index] => L[Index - 1];
        public WdFootnoteLocation Location { get; internal set; }
        public WdNoteNumberStyle NumberStyle { get; internal set; }
        public WdNumberingRule NumberingRule { get; internal set; }
        public int StartingNumber { get; internal set; } = 1;
    }

    public partial class Endnotes
    {
        internal List<Footnote> L = new List<Footnote>();
        public WdEndnoteLocation Location { get; internal set; } = WdEndnoteLocation.wdEndOfDocument;
        public WdNoteNumberStyle NumberStyle { get; internal set; } = WdNoteNumberStyle.wdNoteNumberStyleLowercaseRoman;
        public WdNumberingRule NumberingRule { get; internal set; }
        public int StartingNumber { get; internal set; } = 1;
    }

    public partial class Shape
    {
        internal Story Text;
        public string Name { get; internal set; } = "";
        internal MsoShapeType Type = MsoShapeType.msoAutoShape;
        public FillFormat Fill { get; internal set; } = new FillFormat();
        /// <summary>A text box's text; an empty frame for other shapes.</summary>
        public TextFrame TextFrame => new TextFrame { TextRange = new Range(Text ?? new Story { Doc = new Document() }, 0, Text?.T.Length ?? 0) };
    }

    public partial class TextFrame
    {
        public Range TextRange { get; internal set; }
    }

    public partial class Shapes
    {
        readonly List<Shape> l;
        internal Shapes(List<Shape> list) { l = list; }
        public int Count => l.Count;
        public Shape this[int Index] => l[Index - 1];
        /// <summary>
        /// The index goes through Convert.ToInt32, so a shape name throws here, while Word's
        /// Shapes.Range also takes a shape's name or an array of indexes or names. Only the shape's
        /// type is copied into the ShapeRange.
        /// </summary>
        public ShapeRange Range(ref object Index) => new ShapeRange { Type = l[System.Convert.ToInt32(Index) - 1].Type };
    }

    public partial class ShapeRange
    {
        public MsoShapeType Type { get; internal set; }
    }

    public partial class FillFormat
    {
        public MsoFillType Type { get; internal set; } = MsoFillType.msoFillSolid;
        public string TextureName { get; internal set; } = "";
    }

    public partial class InlineShape
    {
        /// <summary>Null when the picture carries no link, as Word's would fail.</summary>
        public Hyperlink Hyperlink { get; internal set; }
    }

    public partial class InlineShapes
    {
        readonly List<InlineShape> l;
        internal InlineShapes(List<InlineShape> list) { l = list; }
        public int Count => l.Count;
        public InlineShape this[int Index] => l[Index - 1];
    }

    public partial class Hyperlink
    {
        public Shape Shape { get; internal set; }
    }

    public partial class MailMerge
    {
        internal MailMerge(Story main) { Fields = new MailMergeFields(main.Fields.Where(f => f.Code.Text.Trim().StartsWith("MERGEFIELD", System.StringComparison.OrdinalIgnoreCase)).Select(f => new MailMergeField { Code = f.Code }).ToList()); }
        public MailMergeFields Fields { get; }
    }

    public partial class MailMergeFields
    {
        readonly List<MailMergeField> l;
        internal MailMergeFields(List<MailMergeField> list) { l = list; }
        public int Count => l.Count;
        public MailMergeField this[int Index] => l[Index - 1];
    }

    public partial class MailMergeField
    {
        public Range Code { get; internal set; }
    }
}
