// The Office stand-in (stubs/Office): a presentation, its slides and their settings, as read from
// the .pptx by PptReader. Office is not on these machines; see shared/office-stand-in.md.
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class _Presentation
    {
        public Slides Slides { get; } = new Slides();
        public Master SlideMaster { get; set; } = new Master();
        /// <summary>Files from PowerPoint 2007 on have no title master: kept at a new one's defaults.</summary>
        public Master TitleMaster { get; set; } = new Master();
        public SlideShowSettings SlideShowSettings { get; } = new SlideShowSettings();
        /// <summary>The name of the first master's theme.</summary>
        public string TemplateName { get; set; } = "";
        public SectionProperties SectionProperties { get; } = new SectionProperties();
    }

    public partial class Presentation : _Presentation
    {
    }

    /// <summary>The slides in order, 1-based.</summary>
    public partial class Slides : IEnumerable
    {
        internal readonly List<Slide> Items = new List<Slide>();
        public int Count => Items.Count;
        public Slide this[int index] => Items[index - 1];
        /// <summary>A one-slide range reads as that slide.</summary>
        public Slide Range(int index) => this[index];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>A slide range: here a notes page, 1-based.</summary>
    public partial class SlideRange
    {
        internal readonly List<Slide> Items = new List<Slide>();
        public int Count => Items.Count;
        public Slide this[int index] => Items[index - 1];
    }

    public partial class _Slide
    {
        public Shapes Shapes { get; } = new Shapes();
        /// <summary>Background fill: kept at its defaults.</summary>
        public ShapeRange Background { get; } = new ShapeRange();
        public SlideShowTransition SlideShowTransition { get; } = new SlideShowTransition();
        public SlideRange NotesPage { get; } = new SlideRange();
        public MsoTriState DisplayMasterShapes { get; set; } = MsoTriState.msoTrue;
        public PpSlideLayout Layout { get; set; } = PpSlideLayout.ppLayoutCustom;
        public CustomLayout CustomLayout { get; } = new CustomLayout();
        public int SlideIndex { get; set; }
        public Design Design { get; } = new Design();
    }

    public partial class Slide : _Slide
    {
    }

    public partial class CustomLayout
    {
        public string Name { get; set; } = "";
    }

    public partial class Design
    {
        public string Name { get; set; } = "";
    }

    public partial class Master
    {
        public ShapeRange Background { get; } = new ShapeRange();
        public HeadersFooters HeadersFooters { get; } = new HeadersFooters();
    }

    public partial class HeadersFooters
    {
        public HeaderFooter SlideNumber { get; } = new HeaderFooter();
    }

    public partial class HeaderFooter
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
    }

    /// <summary>From the presentation properties' show settings.</summary>
    public partial class SlideShowSettings
    {
        public PpSlideShowType ShowType { get; set; } = PpSlideShowType.ppShowTypeSpeaker;
        public MsoTriState LoopUntilStopped { get; set; } = MsoTriState.msoFalse;
        public MsoTriState ShowWithNarration { get; set; } = MsoTriState.msoTrue;
        public MsoTriState ShowWithAnimation { get; set; } = MsoTriState.msoTrue;
    }

    /// <summary>From the slide's transition element.</summary>
    public partial class SlideShowTransition
    {
        public PpEntryEffect EntryEffect { get; set; } = PpEntryEffect.ppEffectNone;
        public PpTransitionSpeed Speed { get; set; } = PpTransitionSpeed.ppTransitionSpeedFast;
        public MsoTriState AdvanceOnClick { get; set; } = MsoTriState.msoTrue;
        public SoundEffect SoundEffect { get; } = new SoundEffect();
    }

    public partial class SoundEffect
    {
        public string Name { get; set; } = "";
    }

    /// <summary>The presentation's sections, 1-based.</summary>
    public partial class SectionProperties
    {
        internal readonly List<(string Name, int FirstSlide, int SlidesCount)> Items = new List<(string, int, int)>();
        public string Name(int sectionIndex) => Items[sectionIndex - 1].Name;
        public int FirstSlide(int sectionIndex) => Items[sectionIndex - 1].FirstSlide;
        public int SlidesCount(int sectionIndex) => Items[sectionIndex - 1].SlidesCount;
    }
}
