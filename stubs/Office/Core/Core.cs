// The Office stand-in (stubs/Office): Office-core types that the graders name.
// Office is not on these machines; see shared/office-stand-in.md and README.md.
namespace Microsoft.Office.Core
{
    /// <summary>Office's tri-state, with its documented numbers.</summary>
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1,
        msoTriStateToggle = -3,
        msoTriStateMixed = -2
    }

    /// <summary>Shape types, with Office's documented numbers.</summary>
    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2,
        msoAutoShape = 1,
        msoCallout = 2,
        msoChart = 3,
        msoComment = 4,
        msoFreeform = 5,
        msoGroup = 6,
        msoEmbeddedOLEObject = 7,
        msoFormControl = 8,
        msoLine = 9,
        msoLinkedOLEObject = 10,
        msoLinkedPicture = 11,
        msoOLEControlObject = 12,
        msoPicture = 13,
        msoPlaceholder = 14,
        msoTextEffect = 15,
        msoMedia = 16,
        msoTextBox = 17,
        msoScriptAnchor = 18,
        msoTable = 19,
        msoCanvas = 20,
        msoDiagram = 21,
        msoInk = 22,
        msoInkComment = 23,
        msoSmartArt = 24
    }
}

namespace Microsoft.Office.Core
{
    // Fill and freeform enumerations that PowerPoint's shapes expose; the PowerPoint stand-in keeps
    // fills and freeform nodes at their defaults, so only those members are here.
    public enum MsoPatternType { msoPatternMixed = -2 }
    public enum MsoPresetTexture { msoPresetTextureMixed = -2 }
    public enum MsoPresetGradientType { msoPresetGradientMixed = -2 }
    public enum MsoGradientStyle { msoGradientMixed = -2 }
    public enum MsoSegmentType { msoSegmentLine = 0, msoSegmentCurve = 1 }

    /// <summary>Chart types that the graders name, with Office's documented numbers.</summary>
    public enum XlChartType
    {
        xlLine = 4,
        xlPie = 5,
        xlColumnClustered = 51,
        xlLineStacked = 63
    }

    /// <summary>A SmartArt diagram's nodes, layout and style (not read by the PowerPoint stand-in).</summary>
    public partial class SmartArt
    {
        public SmartArtNodes Nodes { get; } = new SmartArtNodes();
        public SmartArtLayout Layout { get; } = new SmartArtLayout();
        public SmartArtQuickStyle QuickStyle { get; } = new SmartArtQuickStyle();
    }

    public partial class SmartArtNodes
    {
        internal readonly System.Collections.Generic.List<SmartArtNode> Items = new System.Collections.Generic.List<SmartArtNode>();
        public SmartArtNode this[object index] => Items[System.Convert.ToInt32(index) - 1];
    }

    public partial class SmartArtNode
    {
        public TextFrame2 TextFrame2 { get; } = new TextFrame2();
    }

    public partial class SmartArtLayout
    {
        public string Name { get; set; } = "";
    }

    public partial class SmartArtQuickStyle
    {
        public string Name { get; set; } = "";
    }

    public partial class TextFrame2
    {
        public TextRange2 TextRange { get; } = new TextRange2();
    }

    public partial class TextRange2
    {
        public string Text { get; set; } = "";
    }
}
