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
