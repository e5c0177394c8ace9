// The Office stand-in (stubs/Office): the Excel enumerations the graders name, with Office's
// documented numbers (only the members that the graders or the file reader use).
// Office is not on these machines; see shared/office-stand-in.md and README.md.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlBordersIndex { xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }

    /// <summary>Excel's general constants (only xlNone, which a display unit reads when there is none).</summary>
    public enum Constants { xlNone = -4142 }

    public enum XlAxisType { xlCategory = 1, xlValue = 2, xlSeries = 3 }

    public enum XlAxisGroup { xlPrimary = 1 }

    public enum XlCategoryType { xlCategoryScale = 2, xlTimeScale = 3, xlAutomaticScale = -4105 }

    public enum XlLegendPosition
    {
        xlLegendPositionBottom = -4107, xlLegendPositionCorner = 2, xlLegendPositionLeft = -4131,
        xlLegendPositionRight = -4152, xlLegendPositionTop = -4160
    }

    public enum XlLineStyle { xlLineStyleNone = -4142 }

    public enum XlTrendlineType { xlLinear = -4132 }

    public enum XlSortOrder { xlAscending = 1, xlDescending = 2 }

    public enum XlSortDataOption { xlSortNormal = 0 }

    public enum XlSortMethod { xlStroke = 2 }

    public enum XlSortOrientation { xlSortColumns = 1 }

    public enum XlYesNoGuess { xlGuess = 0 }

    public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }

    public enum XlPaperSize { xlPaperLetter = 1, xlPaperLegal = 5, xlPaperA3 = 8, xlPaperA4 = 9, xlPaperA5 = 11, xlPaperB4 = 12, xlPaperB5 = 13 }

    public enum XlAutoFilterOperator
    {
        xlAnd = 1, xlOr = 2, xlTop10Items = 3, xlBottom10Items = 4, xlTop10Percent = 5, xlBottom10Percent = 6, xlFilterValues = 7
    }

    public enum XlDataLabelsType { xlDataLabelsShowNone = -4142 }

    public enum XlRowCol { xlRows = 1, xlColumns = 2 }

    public enum XlSparkType { xlSparkLine = 1, xlSparkColumn = 2, xlSparkColumnStacked100 = 3 }

    public enum XlChartType
    {
        xlArea = 1, xlLine = 4, xlPie = 5, xlBubble = 15, xlColumnClustered = 51, xlColumnStacked = 52, xlColumnStacked100 = 53,
        xl3DColumnClustered = 54, xl3DColumnStacked = 55, xl3DColumnStacked100 = 56, xlBarClustered = 57, xlBarStacked = 58,
        xlBarStacked100 = 59, xl3DBarClustered = 60, xl3DBarStacked = 61, xl3DBarStacked100 = 62, xlLineStacked = 63,
        xlLineStacked100 = 64, xlLineMarkers = 65, xlLineMarkersStacked = 66, xlLineMarkersStacked100 = 67, xlAreaStacked = 76,
        xlAreaStacked100 = 77, xl3DAreaStacked = 78, xl3DAreaStacked100 = 79, xl3DArea = -4098, xl3DColumn = -4100,
        xl3DLine = -4101, xl3DPie = -4102, xlDoughnut = -4120, xlRadar = -4151, xlXYScatter = -4169
    }
}
