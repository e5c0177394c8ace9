// The Office stand-in (stubs/Office): Word's enumerations that the graders name or compare by
// name. Office is not on these machines; see shared/office-stand-in.md. Members carry Office's
// documented numbers; a value read from a file that has no member here prints as its number.
namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3, wdAlignParagraphDistribute = 4 }
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineDouble = 3, wdUnderlineDotted = 4, wdUnderlineThick = 6, wdUnderlineWavy = 11, wdUnderlineDottedHeavy = 20, wdUnderlineWavyHeavy = 27, wdUnderlineWavyDouble = 43 }
    public enum WdColor
    {
        wdColorAutomatic = -16777216, wdColorBlack = 0, wdColorBlue = 16711680, wdColorBlueGray = 10053222, wdColorBrightGreen = 65280,
        wdColorBrown = 13209, wdColorDarkBlue = 8388608, wdColorDarkGreen = 13056, wdColorDarkRed = 128, wdColorDarkTeal = 6697728,
        wdColorDarkYellow = 32896, wdColorAqua = 13421619, wdColorGold = 52479, wdColorGreen = 32768, wdColorIndigo = 10040115,
        wdColorLavender = 16751052, wdColorLightBlue = 16737843, wdColorLightGreen = 13434828, wdColorLightOrange = 39423,
        wdColorLightTurquoise = 16777164, wdColorLightYellow = 10092543, wdColorOliveGreen = 13107, wdColorOrange = 26367,
        wdColorPaleBlue = 16764057, wdColorPink = 16711935, wdColorPlum = 6697881, wdColorRed = 255, wdColorRose = 13408767,
        wdColorSeaGreen = 6723891, wdColorSkyBlue = 16763904, wdColorTeal = 8421376, wdColorTurquoise = 16776960,
        wdColorViolet = 8388736, wdColorWhite = 16777215, wdColorYellow = 65535
    }
    public enum WdColorIndex
    {
        wdAuto = 0, wdBlack = 1, wdBlue = 2, wdTurquoise = 3, wdBrightGreen = 4, wdPink = 5, wdRed = 6, wdYellow = 7, wdWhite = 8,
        wdDarkBlue = 9, wdTeal = 10, wdGreen = 11, wdViolet = 12, wdDarkRed = 13, wdDarkYellow = 14, wdGray50 = 15, wdGray25 = 16
    }
    public enum WdLineStyle
    {
        wdLineStyleNone = 0, wdLineStyleSingle = 1, wdLineStyleDot = 2, wdLineStyleDashSmallGap = 3, wdLineStyleDashLargeGap = 4,
        wdLineStyleDashDot = 5, wdLineStyleDashDotDot = 6, wdLineStyleDouble = 7, wdLineStyleTriple = 8, wdLineStyleThinThickSmallGap = 9,
        wdLineStyleThickThinSmallGap = 10, wdLineStyleThinThickThinSmallGap = 11, wdLineStyleThinThickMedGap = 12,
        wdLineStyleThickThinMedGap = 13, wdLineStyleThinThickThinMedGap = 14, wdLineStyleThinThickLargeGap = 15,
        wdLineStyleThickThinLargeGap = 16, wdLineStyleThinThickThinLargeGap = 17, wdLineStyleSingleWavy = 18, wdLineStyleDoubleWavy = 19,
        wdLineStyleDashDotStroked = 20, wdLineStyleEmboss3D = 21, wdLineStyleEngrave3D = 22, wdLineStyleOutset = 23, wdLineStyleInset = 24
    }
    public enum WdLineWidth { wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth075pt = 6, wdLineWidth100pt = 8, wdLineWidth150pt = 12, wdLineWidth225pt = 18, wdLineWidth300pt = 24, wdLineWidth450pt = 36, wdLineWidth600pt = 48 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6, wdBorderDiagonalDown = -7, wdBorderDiagonalUp = -8 }
    public enum WdCellVerticalAlignment { wdCellAlignVerticalTop = 0, wdCellAlignVerticalCenter = 1, wdCellAlignVerticalBottom = 3 }
    public enum WdRowAlignment { wdAlignRowLeft = 0, wdAlignRowCenter = 1, wdAlignRowRight = 2 }
    public enum WdVerticalAlignment { wdAlignVerticalTop = 0, wdAlignVerticalCenter = 1, wdAlignVerticalJustify = 2, wdAlignVerticalBottom = 3 }
    public enum WdAnimation { wdAnimationNone = 0, wdAnimationLasVegasLights = 1, wdAnimationBlinkingBackground = 2, wdAnimationSparkleText = 3, wdAnimationMarchingBlackAnts = 4, wdAnimationMarchingRedAnts = 5, wdAnimationShimmer = 6 }
    public enum WdEmphasisMark { wdEmphasisMarkNone = 0, wdEmphasisMarkOverSolidCircle = 1, wdEmphasisMarkOverComma = 2, wdEmphasisMarkOverWhiteCircle = 3, wdEmphasisMarkUnderSolidCircle = 4 }
    public enum WdDropPosition { wdDropNone = 0, wdDropNormal = 1, wdDropMargin = 2 }
    public enum WdFootnoteLocation { wdBottomOfPage = 0, wdBeneathText = 1 }
    public enum WdEndnoteLocation { wdEndOfSection = 0, wdEndOfDocument = 1 }
    public enum WdNoteNumberStyle { wdNoteNumberStyleArabic = 0, wdNoteNumberStyleUppercaseRoman = 1, wdNoteNumberStyleLowercaseRoman = 2, wdNoteNumberStyleUppercaseLetter = 3, wdNoteNumberStyleLowercaseLetter = 4, wdNoteNumberStyleSymbol = 9, wdNoteNumberStyleArabicFullWidth = 14, wdNoteNumberStyleSimpChinNum2 = 38 }
    public enum WdPageNumberStyle { wdPageNumberStyleArabic = 0, wdPageNumberStyleUppercaseRoman = 1, wdPageNumberStyleLowercaseRoman = 2, wdPageNumberStyleUppercaseLetter = 3, wdPageNumberStyleLowercaseLetter = 4, wdPageNumberStyleArabicFullWidth = 14, wdPageNumberStyleSimpChinNum2 = 38, wdPageNumberStyleNumberInDash = 57 }
    public enum WdNumberingRule { wdRestartContinuous = 0, wdRestartSection = 1, wdRestartPage = 2 }
    public enum WdSectionStart { wdSectionContinuous = 0, wdSectionNewColumn = 1, wdSectionNewPage = 2, wdSectionEvenPage = 3, wdSectionOddPage = 4 }
    public enum WdGutterStyle { wdGutterPosLeft = 0, wdGutterPosTop = 1, wdGutterPosRight = 2 }
    public enum WdLayoutMode { wdLayoutModeDefault = 0, wdLayoutModeGrid = 1, wdLayoutModeLineGrid = 2, wdLayoutModeGenko = 3 }
    public enum WdLineSpacing { wdLineSpaceSingle = 0, wdLineSpace1pt5 = 1, wdLineSpaceDouble = 2, wdLineSpaceAtLeast = 3, wdLineSpaceExactly = 4, wdLineSpaceMultiple = 5 }
    public enum WdOutlineLevel { wdOutlineLevel1 = 1, wdOutlineLevel2 = 2, wdOutlineLevel3 = 3, wdOutlineLevel4 = 4, wdOutlineLevel5 = 5, wdOutlineLevel6 = 6, wdOutlineLevel7 = 7, wdOutlineLevel8 = 8, wdOutlineLevel9 = 9, wdOutlineLevelBodyText = 10 }
    public enum WdPaperSize { wdPaperLetter = 2, wdPaperLegal = 4, wdPaperExecutive = 5, wdPaperA3 = 6, wdPaperA4 = 7, wdPaperA5 = 9, wdPaperB4 = 10, wdPaperB5 = 11, wdPaperCustom = 41 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdTextOrientation { wdTextOrientationHorizontal = 0, wdTextOrientationVerticalFarEast = 1, wdTextOrientationUpward = 2, wdTextOrientationDownward = 3, wdTextOrientationHorizontalRotatedFarEast = 4 }
    public enum WdTextureIndex
    {
        wdTextureNone = 0, wdTextureSolid = 1000, wdTexture5Percent = 50, wdTexture10Percent = 100, wdTexture12Pt5Percent = 125,
        wdTexture15Percent = 150, wdTexture20Percent = 200, wdTexture25Percent = 250, wdTexture30Percent = 300, wdTexture35Percent = 350,
        wdTexture37Pt5Percent = 375, wdTexture40Percent = 400, wdTexture45Percent = 450, wdTexture50Percent = 500, wdTexture55Percent = 550,
        wdTexture60Percent = 600, wdTexture62Pt5Percent = 625, wdTexture65Percent = 650, wdTexture70Percent = 700, wdTexture75Percent = 750,
        wdTexture80Percent = 800, wdTexture85Percent = 850, wdTexture87Pt5Percent = 875, wdTexture90Percent = 900, wdTexture95Percent = 950,
        wdTextureDarkHorizontal = -1, wdTextureDarkVertical = -2, wdTextureDarkDiagonalDown = -3, wdTextureDarkDiagonalUp = -4,
        wdTextureDarkCross = -5, wdTextureDarkDiagonalCross = -6, wdTextureHorizontal = -7, wdTextureVertical = -8,
        wdTextureDiagonalDown = -9, wdTextureDiagonalUp = -10, wdTextureCross = -11, wdTextureDiagonalCross = -12
    }
    /// <summary>
    /// Only these field types have members here. The reader turns a field's keyword into a type by
    /// looking up the member named wdField plus that keyword, so a field such as TOC or HYPERLINK
    /// reads as wdFieldEmpty in this stub. Word reports such fields as wdFieldTOC or
    /// wdFieldHyperlink.
    /// </summary>
    public enum WdFieldType { wdFieldEmpty = -1, wdFieldAuthor = 17, wdFieldLastSavedBy = 20, wdFieldCreateDate = 21, wdFieldPrintDate = 23, wdFieldNumPages = 26, wdFieldFileName = 29, wdFieldDate = 31, wdFieldTime = 32, wdFieldPage = 33 }
    /// <summary>
    /// Word's WdListType also has wdListListNumOnly, wdListMixedNumbering and wdListPictureBullet,
    /// which have no member here. A list in this stub therefore reads only as none, bullet, simple
    /// or outline numbering.
    /// </summary>
    public enum WdListType { wdListNoNumbering = 0, wdListBullet = 2, wdListSimpleNumbering = 3, wdListOutlineNumbering = 4 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }
    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekCurrentPageHeader = 9, wdSeekCurrentPageFooter = 10 }
    /// <summary>
    /// Only the page count has a member. Word's other statistics (words, lines, characters,
    /// paragraphs) cannot be named through this enum.
    /// </summary>
    public enum WdStatistic { wdStatisticPages = 2 }
    public enum WdGoToItem { wdGoToPage = 1 }
    public enum WdGoToDirection { wdGoToNext = 2 }
    public enum WdPreferredWidthType { wdPreferredWidthAuto = 1, wdPreferredWidthPercent = 2, wdPreferredWidthPoints = 3 }
    public enum WdRelativeHorizontalPosition { wdRelativeHorizontalPositionMargin = 0, wdRelativeHorizontalPositionPage = 1, wdRelativeHorizontalPositionColumn = 2 }
    public enum WdRelativeVerticalPosition { wdRelativeVerticalPositionMargin = 0, wdRelativeVerticalPositionPage = 1, wdRelativeVerticalPositionParagraph = 2 }
    public enum WdTablePosition { wdTableTop = -999999, wdTableLeft = -999998, wdTableBottom = -999997, wdTableRight = -999996, wdTableCenter = -999995, wdTableInside = -999994, wdTableOutside = -999993 }
}
