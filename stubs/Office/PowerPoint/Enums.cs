// The Office stand-in (stubs/Office): PowerPoint's enumerations, with Office's documented numbers,
// holding the members that the graders name and those that PptReader reads from a file.
// Office is not on these machines; see shared/office-stand-in.md.
namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Holds only part of PowerPoint's entry effects; fly and appear effects, for instance, are not
    /// here. An effect number not listed still casts to this type, but it prints as its number
    /// rather than a name.
    /// </summary>
    public enum PpEntryEffect
    {
        ppEffectMixed = -2,
        ppEffectNone = 0,
        ppEffectCut = 257,
        ppEffectCutThroughBlack = 258,
        ppEffectRandom = 513,
        ppEffectBlindsHorizontal = 769,
        ppEffectBlindsVertical = 770,
        ppEffectCheckerboardAcross = 1025,
        ppEffectCheckerboardDown = 1026,
        ppEffectCoverLeft = 1281,
        ppEffectCoverUp = 1282,
        ppEffectCoverRight = 1283,
        ppEffectCoverDown = 1284,
        ppEffectCoverLeftUp = 1285,
        ppEffectCoverRightUp = 1286,
        ppEffectCoverLeftDown = 1287,
        ppEffectCoverRightDown = 1288,
        ppEffectDissolve = 1537,
        ppEffectFade = 1793,
        ppEffectUncoverLeft = 2049,
        ppEffectUncoverUp = 2050,
        ppEffectUncoverRight = 2051,
        ppEffectUncoverDown = 2052,
        ppEffectUncoverLeftUp = 2053,
        ppEffectUncoverRightUp = 2054,
        ppEffectUncoverLeftDown = 2055,
        ppEffectUncoverRightDown = 2056,
        ppEffectRandomBarsHorizontal = 2305,
        ppEffectRandomBarsVertical = 2306,
        ppEffectStripsLeftUp = 2565,
        ppEffectStripsRightUp = 2566,
        ppEffectStripsLeftDown = 2567,
        ppEffectStripsRightDown = 2568,
        ppEffectWipeLeft = 2817,
        ppEffectWipeUp = 2818,
        ppEffectWipeRight = 2819,
        ppEffectWipeDown = 2820,
        ppEffectBoxOut = 3073,
        ppEffectBoxIn = 3074,
        ppEffectSplitHorizontalOut = 3585,
        ppEffectSplitHorizontalIn = 3586,
        ppEffectSplitVerticalOut = 3587,
        ppEffectSplitVerticalIn = 3588,
        ppEffectCircleOut = 3845,
        ppEffectDiamondOut = 3846,
        ppEffectCombHorizontal = 3847,
        ppEffectCombVertical = 3848,
        ppEffectFadeSmoothly = 3849,
        ppEffectNewsflash = 3850,
        ppEffectPlusOut = 3851,
        ppEffectPushDown = 3852,
        ppEffectPushLeft = 3853,
        ppEffectPushRight = 3854,
        ppEffectPushUp = 3855,
        ppEffectWedge = 3856,
        ppEffectWheel1Spoke = 3857,
        ppEffectWheel2Spokes = 3858,
        ppEffectWheel3Spokes = 3859,
        ppEffectWheel4Spokes = 3860,
        ppEffectWheel8Spokes = 3861
    }

    public enum PpTransitionSpeed
    {
        ppTransitionSpeedMixed = -2,
        ppTransitionSpeedSlow = 1,
        ppTransitionSpeedMedium = 2,
        ppTransitionSpeedFast = 3
    }

    /// <summary>In the order of the file format's layout types (title, tx, twoColTx, ...).</summary>
    public enum PpSlideLayout
    {
        ppLayoutMixed = -2,
        ppLayoutTitle = 1,
        ppLayoutText = 2,
        ppLayoutTwoColumnText = 3,
        ppLayoutTable = 4,
        ppLayoutTextAndChart = 5,
        ppLayoutChartAndText = 6,
        ppLayoutOrgchart = 7,
        ppLayoutChart = 8,
        ppLayoutTextAndClipart = 9,
        ppLayoutClipartAndText = 10,
        ppLayoutTitleOnly = 11,
        ppLayoutBlank = 12,
        ppLayoutTextAndObject = 13,
        ppLayoutObjectAndText = 14,
        ppLayoutLargeObject = 15,
        ppLayoutObject = 16,
        ppLayoutTextAndMediaClip = 17,
        ppLayoutMediaClipAndText = 18,
        ppLayoutObjectOverText = 19,
        ppLayoutTextOverObject = 20,
        ppLayoutTextAndTwoObjects = 21,
        ppLayoutTwoObjectsAndText = 22,
        ppLayoutTwoObjectsOverText = 23,
        ppLayoutFourObjects = 24,
        ppLayoutVerticalText = 25,
        ppLayoutClipArtAndVerticalText = 26,
        ppLayoutVerticalTitleAndText = 27,
        ppLayoutVerticalTitleAndTextOverChart = 28,
        ppLayoutTwoObjects = 29,
        ppLayoutObjectAndTwoObjects = 30,
        ppLayoutTwoObjectsAndObject = 31,
        ppLayoutCustom = 32,
        ppLayoutSectionHeader = 33,
        ppLayoutComparison = 34,
        ppLayoutContentWithCaption = 35,
        ppLayoutPictureWithCaption = 36
    }

    public enum PpSlideShowType
    {
        ppShowTypeMixed = -2,
        ppShowTypeSpeaker = 1,
        ppShowTypeWindow = 2,
        ppShowTypeKiosk = 3
    }

    public enum PpParagraphAlignment
    {
        ppAlignmentMixed = -2,
        ppAlignLeft = 1,
        ppAlignCenter = 2,
        ppAlignRight = 3,
        ppAlignJustify = 4,
        ppAlignDistribute = 5,
        ppAlignThaiDistribute = 6,
        ppAlignJustifyLow = 7
    }

    public enum PpBaselineAlignment
    {
        ppBaselineAlignMixed = -2,
        ppBaselineAlignBaseline = 1,
        ppBaselineAlignTop = 2,
        ppBaselineAlignCenter = 3,
        ppBaselineAlignFarEast50 = 4,
        ppBaselineAlignAuto = 5
    }

    public enum PpMouseActivation
    {
        ppMouseClick = 1,
        ppMouseOver = 2
    }

    /// <summary>
    /// Unlike PowerPoint's enumeration, this one lacks ppActionMixed, ppActionLastSlideViewed, and
    /// the run-macro, run-program, named-slide-show, OLE-verb and play actions.
    /// </summary>
    public enum PpActionType
    {
        ppActionNone = 0,
        ppActionNextSlide = 1,
        ppActionPreviousSlide = 2,
        ppActionFirstSlide = 3,
        ppActionLastSlide = 4,
        ppActionEndShow = 6,
        ppActionHyperlink = 7
    }

    /// <summary>
    /// PowerPoint also names ppSchemeColorMixed and the scheme colours from ppBackground (1)
    /// upward; this stub keeps only ppNotSchemeColor.
    /// </summary>
    public enum PpColorSchemeIndex
    {
        ppNotSchemeColor = 0
    }
}
