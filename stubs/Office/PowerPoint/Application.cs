// The Office stand-in (stubs/Office): PowerPoint's application and its open presentations.
// Office is not on these machines; Presentations.Open reads the .pptx with DocumentFormat.OpenXml
// (see PptReader.cs). See shared/office-stand-in.md and README.md.
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class Application
    {
        public Presentations Presentations { get; } = new Presentations();
    }

    /// <summary>Creatable without Office: it only holds what Presentations.Open reads.</summary>
    public partial class ApplicationClass : Application
    {
    }

    public partial class Presentations
    {
        private readonly List<Presentation> items = new List<Presentation>();

        public int Count => items.Count;

        /// <summary>Reads the whole presentation at once; the flags do not matter without a window.</summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse,
            MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation p = PptReader.Read(FileName);
            items.Add(p);
            return p;
        }
    }
}
