// The Office stand-in (stubs/Office): Word's text model (ranges, fonts, paragraph formats,
// borders, fields) for the Word graders. Office is not on these machines; see
// shared/office-stand-in.md. A property over parts that differ reads as Word's "undefined"
// (9999999, or "" for a font name).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>One story (the body, a header or footer, a note, a text box): its text and each character's font.</summary>
    internal class Story
    {
        internal Document Doc;
        internal StringBuilder T = new StringBuilder();
        internal List<Font> F = new List<Font>();
        internal List<Paragraph> Paras = new List<Paragraph>();
        internal List<Field> Fields = new List<Field>();
        internal List<Cell> Cells = new List<Cell>();
        internal List<Shape> Shapes = new List<Shape>();
        internal List<InlineShape> Inlines = new List<InlineShape>();
        internal Story Next;
        internal HeaderFooter HF;
        internal void Add(string s, Font f) { T.Append(s); foreach (char c in s) F.Add(f); }
    }

    internal static class Mix
    {
        internal const int Undefined = 9999999;

        /// <summary>Each settable property: the common value of the parts, or Word's undefined value.</summary>
        internal static T Merge<T>(IList<T> parts) where T : new()
        {
            T m = new T();
            if (parts.Count == 0) return m;
            foreach (PropertyInfo p in typeof(T).GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                object[] v = parts.Select(x => p.GetValue(x)).ToArray();
                if (p.PropertyType == typeof(Borders)) p.SetValue(m, Borders.Merge(v.Cast<Borders>().ToList()));
                else if (p.PropertyType == typeof(Shading)) p.SetValue(m, Merge(v.Cast<Shading>().ToList()));
                else p.SetValue(m, v.All(x => Equals(x, v[0])) ? v[0] : Undef(p.PropertyType));
            }
            return m;
        }

        static object Undef(Type t) => t == typeof(string) ? "" : t.IsEnum ? Enum.ToObject(t, Undefined) : t == typeof(float) ? (object)(float)Undefined : t == typeof(int) ? (object)Undefined : null;

        internal static bool EastAsian(char c) => c >= 0x2E80 && c <= 0x9FFF || c >= 0xF900 && c <= 0xFAFF || c >= 0xFF00 && c <= 0xFFEF;
    }

    public partial class Range
    {
        internal Story S; internal int A, B;
        internal Range(Story s, int a, int b) { S = s; A = Math.Max(0, Math.Min(a, s.T.Length)); B = Math.Max(A, Math.Min(b, s.T.Length)); }

        public int Start => A;
        public int End => B;
        public string Text => S.T.ToString(A, B - A);

        /// <summary>The characters' fonts, paragraph marks left out unless the range holds nothing else.</summary>
        public Font Font
        {
            // The Font returned is a new object built from the characters. Setting one of its
            // properties leaves the text unchanged in this stub, whereas setting a property of
            // Word's Range.Font formats the range.
            get
            {
                var parts = new List<(Font F, bool EA)>();
                for (int i = A; i < B; i++)
                    if (S.T[i] != '\r' && S.T[i] != '\a') parts.Add((S.F[i], Mix.EastAsian(S.T[i])));
                if (parts.Count == 0 && S.T.Length > 0) parts.Add((S.F[Math.Min(A, S.T.Length - 1)], false));
                parts = parts.Distinct().ToList();
                if (parts.Count == 0) return new Font();
                Font f = Mix.Merge(parts.Select(p => p.F).Distinct().ToList());
                // One font per script reads as that font; text in both scripts reads as the first character's.
                var ea = parts.Where(p => p.EA).Select(p => p.F.NameFarEast).Distinct().ToList();
                var latin = parts.Where(p => !p.EA).Select(p => p.F.NameAscii).Distinct().ToList();
                f.Name = ea.Count > 1 || latin.Count > 1 ? "" : ea.Count == 0 ? latin[0] : latin.Count == 0 || parts[0].EA ? ea[0] : latin[0];
                return f;
            }
        }

        internal List<Paragraph> ParaList => S.Paras.Where(p => p.A < B && p.B > A || p.A == A).ToList();
        /// <summary>
        /// Mix.Merge builds a new ParagraphFormat even for a single paragraph. Setting its
        /// properties changes no paragraph here, unlike Word, where setting Range.ParagraphFormat
        /// formats the paragraphs.
        /// </summary>
        public ParagraphFormat ParagraphFormat => Mix.Merge(ParaList.Select(p => p.F).ToList());
        public Paragraphs Paragraphs => new Paragraphs(ParaList);
        public Characters Characters => new Characters(this);
        public Sentences Sentences => new Sentences(this);
        public Fields Fields => new Fields(S.Fields.Where(f => f.Pos >= A && f.Pos <= B).ToList());
        public Cells Cells => new Cells(S.Cells.Where(c => c.R.A < B && c.R.B > A).ToList());
        public ListFormat ListFormat => ParaList.Select(p => p.List).FirstOrDefault() ?? new ListFormat();
        /// <summary>
        /// Only a range in the main story is matched to its section. A range in any other story,
        /// such as a header of a later section, reads the first section's page setup here. In Word
        /// it reads the setup of the section that the story belongs to.
        /// </summary>
        public PageSetup PageSetup => (S.Doc.Secs.FirstOrDefault(s => S == S.Doc.Main && s.B > A) ?? S.Doc.Secs[0]).PageSetup;
        public WdTextOrientation Orientation => ParaList.Select(p => p.Orient).FirstOrDefault();
        public Range NextStoryRange => S.Next == null ? null : new Range(S.Next, 0, S.Next.T.Length);
        /// <summary>Word's flat-OPC of a range carries the document's parts; the stand-in gives the whole package.</summary>
        public string WordOpenXML => S.Doc.WordOpenXML;

        /// <summary>A cell's borders; whole paragraphs' borders; otherwise the characters' borders.</summary>
        public Borders Borders
        {
            get
            {
                Cell c = S.Cells.FirstOrDefault(x => x.R.A == A && x.R.B == B);
                if (c != null) return c.Borders;
                var ps = ParaList;
                if (ps.Count > 0 && ps[0].A == A && ps.Last().B == B) return Borders.Merge(ps.Select(p => p.F.Borders).ToList());
                return Borders.Merge(Enumerable.Range(A, B - A).Select(i => S.F[i].Borders).Distinct().ToList());
            }
        }
    }

    public partial class Font
    {
        public string Name { get; set; } = "";
        public string NameAscii { get; set; } = "";
        public string NameFarEast { get; set; } = "";
        public float Size { get; set; }
        public int Bold { get; set; }
        public int Italic { get; set; }
        public WdUnderline Underline { get; set; }
        public WdColor Color { get; set; } = WdColor.wdColorAutomatic;
        public WdColorIndex ColorIndex { get; set; }
        public int StrikeThrough { get; set; }
        public int DoubleStrikeThrough { get; set; }
        public int Superscript { get; set; }
        public int Subscript { get; set; }
        public int Shadow { get; set; }
        public int Outline { get; set; }
        public int Emboss { get; set; }
        public int Engrave { get; set; }
        public int SmallCaps { get; set; }
        public int AllCaps { get; set; }
        public int Hidden { get; set; }
        /// <summary>Character spacing in points.</summary>
        public float Spacing { get; set; }
        public WdAnimation Animation { get; set; }
        public WdEmphasisMark EmphasisMark { get; set; }
        public Borders Borders { get; set; } = new Borders();
        public Shading Shading { get; set; } = new Shading();
    }

    public partial class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
        /// <summary>Indents in points and in character units.</summary>
        public float LeftIndent { get; set; }
        public float RightIndent { get; set; }
        public float FirstLineIndent { get; set; }
        public float CharacterUnitLeftIndent { get; set; }
        public float CharacterUnitRightIndent { get; set; }
        public float CharacterUnitFirstLineIndent { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        public float LineUnitBefore { get; set; }
        public float LineUnitAfter { get; set; }
        public float LineSpacing { get; set; } = 12;
        public WdLineSpacing LineSpacingRule { get; set; }
        public WdOutlineLevel OutlineLevel { get; set; } = WdOutlineLevel.wdOutlineLevelBodyText;
        public int KeepTogether { get; set; }
        public int KeepWithNext { get; set; }
        public int PageBreakBefore { get; set; }
        public int WidowControl { get; set; }
        public Borders Borders { get; set; } = new Borders();
    }

    public partial class Paragraph
    {
        internal Story S; internal int A, B;
        internal ParagraphFormat F = new ParagraphFormat();
        internal Shading Shd = new Shading();
        internal ListFormat List;
        internal DropCap Drop = new DropCap();
        internal int NoLine;
        internal WdTextOrientation Orient;
        public Range Range => new Range(S, A, B);
        public ParagraphFormat Format => F;
        public WdParagraphAlignment Alignment => F.Alignment;
        public WdOutlineLevel OutlineLevel => F.OutlineLevel;
        public Borders Borders => F.Borders;
        public Shading Shading => Shd;
        public DropCap DropCap => Drop;
        public int NoLineNumber => NoLine;
    }

    public partial class Paragraphs
    {
        readonly List<Paragraph> l;
        internal Paragraphs(List<Paragraph> list) { l = list; }
        public int Count => l.Count;
        public Paragraph this[int Index] => l[Index - 1];
    }

    public partial class Characters
    {
        readonly Range r;
        internal Characters(Range range) { r = range; }
        /// <summary>
        /// An index outside the range throws ArgumentOutOfRangeException in this stub. Word signals
        /// the same case with a COM error that says the requested member of the collection does not
        /// exist.
        /// </summary>
        public Range this[int Index] => Index < 1 || Index > r.B - r.A ? throw new ArgumentOutOfRangeException(nameof(Index)) : new Range(r.S, r.A + Index - 1, r.A + Index);
    }

    /// <summary>Sentences end after . ! ? 。！？ (and the spaces that follow) or at a paragraph mark.</summary>
    public partial class Sentences
    {
        readonly List<Range> l = new List<Range>();
        internal Sentences(Range r)
        {
            int a = r.A;
            for (int i = r.A; i < r.B; i++)
            {
                char c = r.S.T[i];
                bool end = c == '\r' || ".!?。！？".IndexOf(c) >= 0 && (i + 1 >= r.B || r.S.T[i + 1] == ' ' || r.S.T[i + 1] == '\r' || Mix.EastAsian(c));
                if (!end) continue;
                while (i + 1 < r.B && (r.S.T[i + 1] == ' ' || r.S.T[i + 1] == '\a' || c != '\r' && r.S.T[i + 1] == '\r')) i++;
                l.Add(new Range(r.S, a, i + 1)); a = i + 1;
            }
            if (a < r.B) l.Add(new Range(r.S, a, r.B));
        }
        public int Count => l.Count;
        public Range this[int Index] => l[Index - 1];
        public Range First => l[0];
        public Range Last => l[l.Count - 1];
    }

    public partial class Field
    {
        internal int Pos;
        public Range Code { get; internal set; }
        public WdFieldType Type { get; internal set; } = WdFieldType.wdFieldEmpty;
    }

    public partial class Fields
    {
        readonly List<Field> l;
        internal Fields(List<Field> list) { l = list; }
        public int Count => l.Count;
        public Field this[int Index] => l[Index - 1];
    }

    public partial class ListFormat
    {
        public string ListString { get; internal set; } = "";
        public WdListType ListType { get; internal set; }
    }

    public partial class DropCap
    {
        public WdDropPosition Position { get; internal set; }
        public int LinesToDrop { get; internal set; }
        /// <summary>In points.</summary>
        public float DistanceFromText { get; internal set; }
        public string FontName { get; internal set; } = "";
    }

    public partial class Border
    {
        public WdLineStyle LineStyle { get; set; }
        public WdLineWidth LineWidth { get; set; } = WdLineWidth.wdLineWidth050pt;
        public WdColor Color { get; set; } = WdColor.wdColorAutomatic;
    }

    public partial class Borders
    {
        /// <summary>Indexed by -WdBorderType - 1: top, left, bottom, right, horizontal, vertical, diagonals.</summary>
        internal Border[] B = Enumerable.Range(0, 8).Select(i => new Border()).ToArray();
        internal bool Shade;
        public Border this[WdBorderType Index] => B[-(int)Index - 1];
        public bool Shadow => Shade;
        public WdLineStyle OutsideLineStyle => Mix.Merge(B.Take(4).ToList()).LineStyle;
        public WdLineWidth OutsideLineWidth => Mix.Merge(B.Take(4).ToList()).LineWidth;

        internal static Borders Merge(IList<Borders> l)
        {
            if (l.Count == 1) return l[0];
            Borders m = new Borders { Shade = l.Count > 0 && l.All(x => x.Shade) };
            for (int i = 0; i < 8; i++) m.B[i] = Mix.Merge(l.Select(x => x.B[i]).ToList());
            return m;
        }
    }

    public partial class Shading
    {
        public WdColor BackgroundPatternColor { get; set; } = WdColor.wdColorAutomatic;
        public WdTextureIndex Texture { get; set; }
    }
}
