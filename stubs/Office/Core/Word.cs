// The Office stand-in (stubs/Office): Office-core types that Word's stand-in needs besides
// Core.cs. Office is not on these machines; see shared/office-stand-in.md.
namespace Microsoft.Office.Core
{
    /// <summary>Fill types, with Office's documented numbers (a Word background's fill).</summary>
    public enum MsoFillType { msoFillSolid = 1, msoFillPatterned = 2, msoFillGradient = 3, msoFillTextured = 4, msoFillBackground = 5, msoFillPicture = 6 }
}
