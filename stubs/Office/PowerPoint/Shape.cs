// The Office stand-in (stubs/Office): shapes on a slide and their text, as read from the .pptx by
// PptReader. Office is not on these machines; see shared/office-stand-in.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>A slide's shapes in z-order, 1-based.</summary>
    public partial class Shapes : IEnumerable
    {
        internal readonly List<Shape> Items = new List<Shape>();
        public int Count => Items.Count;
        public Shape this[int index] => Items[index - 1];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>The shapes inside a group, 1-based.</summary>
    public partial class GroupShapes
    {
        internal readonly List<Shape> Items = new List<Shape>();
        public int Count => Items.Count;
        public Shape this[int index] => Items[index - 1];
    }

    public partial class Shape
    {
        internal TextFrame Frame;
        public string Name { get; set; } = "";
        public MsoShapeType Type { get; set; } = MsoShapeType.msoAutoShape;
        public string AlternativeText { get; set; } = "";
        /// <summary>Degrees, and position and size in points, as the shape's own transform states them.</summary>
        public float Rotation { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public MsoTriState HasTextFrame => Frame != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        /// <summary>As in Office, a shape without a text frame (a picture, a table) has none to give.</summary>
        public TextFrame TextFrame => Frame ?? throw new InvalidOperationException("This type of shape has no text frame.");
        public GroupShapes GroupItems { get; } = new GroupShapes();
        /// <summary>Set for placeholders only.</summary>
        public PlaceholderFormat PlaceholderFormat { get; set; }
        public ActionSettings ActionSettings { get; } = new ActionSettings();
        // Kept at their defaults: fill, animation, freeform nodes, WordArt, SmartArt and charts.
        public FillFormat Fill { get; } = new FillFormat();
        public AnimationSettings AnimationSettings { get; } = new AnimationSettings();
        public ShapeNodes Nodes { get; } = new ShapeNodes();
        public TextEffectFormat TextEffect { get; } = new TextEffectFormat();
        public MsoTriState HasSmartArt { get; set; } = MsoTriState.msoFalse;
        public SmartArt SmartArt { get; set; }
        public MsoTriState HasChart { get; set; } = MsoTriState.msoFalse;
        public Chart Chart { get; set; }
    }

    public partial class PlaceholderFormat
    {
        /// <summary>What the placeholder holds: msoPicture for a picture, msoAutoShape for text.</summary>
        public MsoShapeType ContainedType { get; set; } = MsoShapeType.msoAutoShape;
    }

    /// <summary>A background: its fill is kept at its defaults.</summary>
    public partial class ShapeRange
    {
        public FillFormat Fill { get; } = new FillFormat();
    }

    public partial class TextFrame
    {
        internal readonly List<TextParagraph> Paragraphs = new List<TextParagraph>();
        public MsoTriState HasText => Paragraphs.Any(p => p.Text.Length > 0) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextRange TextRange => new TextRange(this, 0, Paragraphs.Count);
    }

    /// <summary>One paragraph as read: its runs with their formatting, and its own format.</summary>
    internal class TextParagraph
    {
        internal readonly List<TextRun> Runs = new List<TextRun>();
        internal TextRun End;           // the paragraph mark's formatting, for empty paragraphs
        internal PpParagraphAlignment Alignment = PpParagraphAlignment.ppAlignLeft;
        internal PpBaselineAlignment BaseLineAlignment = PpBaselineAlignment.ppBaselineAlignAuto;
        internal float SpaceAfter;
        internal bool Bullet;
        internal int IndentLevel = 1;
        internal string Text => string.Concat(Runs.Select(x => x.Text));
    }

    /// <summary>A run of text with its effective formatting.</summary>
    internal class TextRun
    {
        internal string Text = "";
        internal string Name = "", NameFarEast = "";
        internal float Size = 18;
        internal bool Bold, Italic, Underline, Shadow;
        internal float BaselineOffset;
        internal int RGB;
        internal ActionSetting Click;
    }

    /// <summary>
    /// A range of whole paragraphs of one text frame. Where the paragraphs or runs differ, a
    /// property reads as Office's mixed value.
    /// </summary>
    public partial class TextRange
    {
        private readonly TextFrame frame;
        private readonly int first, count;
        internal TextRange(TextFrame frame, int first, int count)
        {
            this.frame = frame;
            this.first = Math.Max(0, Math.Min(first, frame.Paragraphs.Count));
            this.count = Math.Max(0, Math.Min(count, frame.Paragraphs.Count - this.first));
        }
        private IEnumerable<TextParagraph> Paras => frame.Paragraphs.Skip(first).Take(count);
        private IEnumerable<TextRun> Runs
        {
            get
            {
                List<TextRun> runs = Paras.SelectMany(p => p.Runs).Where(x => x.Text.Length > 0).ToList();
                return runs.Count > 0 ? runs : Paras.Take(1).Select(p => p.End);
            }
        }

        /// <summary>Paragraphs end in "\r"; the last paragraph of the frame has none.</summary>
        public string Text => string.Join("\r", Paras.Select(p => p.Text)) + (count > 0 && first + count < frame.Paragraphs.Count ? "\r" : "");

        /// <summary>Start is 1-based; Length counts paragraphs, all of the rest when left out.</summary>
        public TextRange Paragraphs(int Start = -1, int Length = -1)
        {
            if (Start < 0) return new TextRange(frame, first, count);
            return new TextRange(frame, first + Start - 1, Length < 0 ? 1 : Math.Min(Length, count - Start + 1));
        }

        /// <summary>No layout here: a paragraph is one line.</summary>
        public TextRange Lines(int Start = -1, int Length = -1) => Paragraphs(Start, Length);

        /// <summary>The paragraphs in the range, which are also its lines here (Lines().Count).</summary>
        public int Count => count;

        public int IndentLevel => Same(Paras.Select(p => p.IndentLevel), Mixed.Number);

        public Font Font
        {
            get
            {
                List<TextRun> runs = Runs.ToList();
                return new Font
                {
                    Name = Same(runs.Select(x => x.Name), ""),
                    NameAscii = Same(runs.Select(x => x.Name), ""),
                    NameFarEast = Same(runs.Select(x => x.NameFarEast), ""),
                    Size = Same(runs.Select(x => x.Size), Mixed.Number),
                    Bold = Tri(runs.Select(x => x.Bold)),
                    Italic = Tri(runs.Select(x => x.Italic)),
                    Underline = Tri(runs.Select(x => x.Underline)),
                    Shadow = Tri(runs.Select(x => x.Shadow)),
                    Superscript = Tri(runs.Select(x => x.BaselineOffset > 0)),
                    Subscript = Tri(runs.Select(x => x.BaselineOffset < 0)),
                    BaselineOffset = Same(runs.Select(x => x.BaselineOffset), Mixed.Number),
                    Color = new ColorFormat { RGB = Same(runs.Select(x => x.RGB), Mixed.Number) }
                };
            }
        }

        public ParagraphFormat ParagraphFormat => new ParagraphFormat
        {
            Alignment = Same(Paras.Select(p => p.Alignment), PpParagraphAlignment.ppAlignmentMixed),
            BaseLineAlignment = Same(Paras.Select(p => p.BaseLineAlignment), PpBaselineAlignment.ppBaselineAlignMixed),
            SpaceAfter = Same(Paras.Select(p => p.SpaceAfter), Mixed.Number),
            Bullet = new BulletFormat { Visible = Tri(Paras.Select(p => p.Bullet)) }
        };

        /// <summary>The click action of the first linked run in the range.</summary>
        public ActionSettings ActionSettings
        {
            get
            {
                ActionSettings a = new ActionSettings();
                a.Items[0] = Runs.Select(x => x.Click).FirstOrDefault(x => x != null) ?? a.Items[0];
                return a;
            }
        }

        private static T Same<T>(IEnumerable<T> values, T mixed)
        {
            List<T> v = values.Distinct().ToList();
            return v.Count == 1 ? v[0] : mixed;
        }

        private static MsoTriState Tri(IEnumerable<bool> values) =>
            Same(values.Select(b => b ? MsoTriState.msoTrue : MsoTriState.msoFalse), MsoTriState.msoTriStateMixed);
    }

    /// <summary>Office's "undefined" value for numbers that differ across a range.</summary>
    internal static class Mixed
    {
        internal const int Number = 9999999;
    }

    public partial class Font
    {
        public string Name { get; set; } = "";
        public string NameAscii { get; set; } = "";
        public string NameFarEast { get; set; } = "";
        public float Size { get; set; } = 18;
        public MsoTriState Bold { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Italic { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Underline { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Shadow { get; set; } = MsoTriState.msoFalse;
        /// <summary>Emboss has no place in the file format: always off.</summary>
        public MsoTriState Emboss { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Superscript { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Subscript { get; set; } = MsoTriState.msoFalse;
        /// <summary>A fraction of the font size: 0.3 is 30% up, -0.25 is 25% down.</summary>
        public float BaselineOffset { get; set; }
        public ColorFormat Color { get; set; } = new ColorFormat();
    }

    public partial class ColorFormat
    {
        /// <summary>Office's RGB: red + green * 256 + blue * 65536.</summary>
        public int RGB { get; set; }
        /// <summary>Kept at its default: theme colours are not mapped to the old scheme.</summary>
        public PpColorSchemeIndex SchemeColor { get; set; } = PpColorSchemeIndex.ppNotSchemeColor;
    }

    public partial class ParagraphFormat
    {
        public PpParagraphAlignment Alignment { get; set; } = PpParagraphAlignment.ppAlignLeft;
        public PpBaselineAlignment BaseLineAlignment { get; set; } = PpBaselineAlignment.ppBaselineAlignAuto;
        /// <summary>Points.</summary>
        public float SpaceAfter { get; set; }
        public BulletFormat Bullet { get; set; } = new BulletFormat();
    }

    public partial class BulletFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
    }

    /// <summary>Indexed by PpMouseActivation: the click and the mouse-over actions.</summary>
    public partial class ActionSettings
    {
        internal readonly ActionSetting[] Items = { new ActionSetting(), new ActionSetting() };
        public ActionSetting this[PpMouseActivation index] => Items[(int)index - 1];
    }

    public partial class ActionSetting
    {
        public PpActionType Action { get; set; } = PpActionType.ppActionNone;
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    public partial class Hyperlink
    {
        public string Address { get; set; } = "";
        /// <summary>A jump to a slide reads "slide id,slide number,slide title".</summary>
        public string SubAddress { get; set; } = "";
        public string TextToDisplay { get; set; } = "";
    }

    /// <summary>Kept at its defaults.</summary>
    public partial class FillFormat
    {
        public float Transparency { get; set; }
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public MsoPatternType Pattern { get; set; } = MsoPatternType.msoPatternMixed;
        public MsoPresetTexture PresetTexture { get; set; } = MsoPresetTexture.msoPresetTextureMixed;
        public MsoPresetGradientType PresetGradientType { get; set; } = MsoPresetGradientType.msoPresetGradientMixed;
        public MsoGradientStyle GradientStyle { get; set; } = MsoGradientStyle.msoGradientMixed;
        public int GradientVariant { get; set; }
    }

    /// <summary>Kept at its defaults: no animation.</summary>
    public partial class AnimationSettings
    {
        public MsoTriState Animate { get; set; } = MsoTriState.msoFalse;
        public PpEntryEffect EntryEffect { get; set; } = PpEntryEffect.ppEffectNone;
        public PlaySettings PlaySettings { get; } = new PlaySettings();
    }

    public partial class PlaySettings
    {
        public MsoTriState PlayOnEntry { get; set; } = MsoTriState.msoFalse;
        public MsoTriState HideWhileNotPlaying { get; set; } = MsoTriState.msoFalse;
        public MsoTriState RewindMovie { get; set; } = MsoTriState.msoFalse;
        public MsoTriState LoopUntilStopped { get; set; } = MsoTriState.msoFalse;
        public MsoTriState PauseAnimation { get; set; } = MsoTriState.msoFalse;
        public int StopAfterSlides { get; set; } = 1;
    }

    /// <summary>A freeform's nodes: kept empty.</summary>
    public partial class ShapeNodes
    {
        internal readonly List<ShapeNode> Items = new List<ShapeNode>();
        public int Count => Items.Count;
        public ShapeNode this[int index] => Items[index - 1];
    }

    public partial class ShapeNode
    {
        public MsoSegmentType SegmentType { get; set; } = MsoSegmentType.msoSegmentLine;
    }

    /// <summary>WordArt text: kept empty.</summary>
    public partial class TextEffectFormat
    {
        public string Text { get; set; } = "";
    }

    /// <summary>A chart's type: not read (HasChart stays false).</summary>
    public partial class Chart
    {
        public XlChartType ChartType { get; set; } = XlChartType.xlColumnClustered;
    }
}
