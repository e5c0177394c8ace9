/*
 * Scores one rule row against an Excel workbook through the interop object model. Each method
 * takes the workbook and a DataRow, calls getruler(r), then reads rule fields such as strSheet,
 * strStar, strEnd, strOld and strNew1 to strNew3, and compares them with what Excel reports for
 * sparklines, charts, sheet names, merged cells, tables, alignment, fonts, fills, sizes, number
 * formats or hidden rows. A passing check returns fltScor. A null row, a failed comparison or an
 * exception thrown while checking calls WriteError(strBackError, strError) and returns 0. Parallel
 * arrays turn Chinese interface names into the strings or numbers Excel prints, and the later
 * checks share GetRuleRange and RangeRule, where strOld "非" inverts the test.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
namespace GalneRa
{
    partial class ClassExcel
    {
        /// <summary>
        /// 迷你折线图
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_MiniCharts(Excel.Workbook book, DataRow r)
        {
            // The null test comes before getruler(r), so no rule field is read from a missing row.
            // It sits outside the try, yet ends the same way as a failed check.
            if (r == null)  //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // getruler(r) has to run before any rule field is read. Every comparison below uses
            // the values it leaves in strSheet, strStar, strEnd, strOld, strNew1, strNew2 and
            // fltScor.
            getruler(r);
            try
            {
                int i = 0;   //初始化
                // Worksheets is indexed from 1, so a blank strSheet means the first sheet. A
                // strSheet that is not a number makes Convert.ToInt32 throw, and the catch turns
                // that into a score of 0.
                if (strSheet.Trim().Length < 1)  //如果strSheet去掉首尾空格后长度小于1则取1
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[i];  //取book的第i个工作表
                if (strOld != "")   //获取旧的值
                {
                    // strOld is read as two parts split at its first "^". The text after it is the
                    // position of one sparkline inside the first group, and the text before it is
                    // that sparkline's expected source. For example, "X^2" gives s1 = 2 and rsrc =
                    // "X". If there is no "^", the Substring on the next line gets a length of -1
                    // and throws, which scores 0.
                    int s1 = Convert.ToInt32(strOld.Substring(strOld.IndexOf("^") + 1, strOld.Length - strOld.IndexOf("^") - 1));
                    string rsrc = strOld.Substring(0, strOld.IndexOf("^"));

                    // SparklineGroups[1] is the first group that touches strStar:strEnd, and [s1]
                    // picks one sparkline in it. Its SourceData text must equal rsrc exactly, with
                    // no trimming.
                    System.Object o = sheet.get_Range(strStar,strEnd).SparklineGroups[1][s1].SourceData.ToString();
                    if (o.ToString() != rsrc)  //如果迷你图的SourceData不等于旧的值，写错误并返回0
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strNew1 != "")  //获取第1个新的值
                {
                    // All three case labels run the same test, on the type of the first group:
                    // Type.ToString() prints the XlSparkType member name. Any other non-blank
                    // strNew1 matches no case, so it skips the type test and does not fail the
                    // rule.
                    switch (strNew1)
                    {
                        //检查迷你图类型是否为xlSparkLine
                        case "迷你折线图":
                            if (sheet.get_Range(strStar, strEnd).SparklineGroups[1].Type.ToString() != "xlSparkLine")  //如果值不等于xlSparkLine则写错误并返回0
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "迷1":
                            if (sheet.get_Range(strStar, strEnd).SparklineGroups[1].Type.ToString() != "xlSparkLine")  //如果值不等于xlSparkLine则写错误并返回0
                            {
                                WriteError(strBackError,strError);
                                return 0;
                            }
                            break;
                        case "2":
                            if (sheet.get_Range(strStar, strEnd).SparklineGroups[1].Type.ToString() != "xlSparkLine")  //如果值不等于xlSparkLine则写错误并返回0
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                    }
                }
                if (strNew2 != "") //获取第2个新的值
                {
                    // This compares the whole group's SourceData, whereas the strOld test compares
                    // one sparkline. strNew2 must equal that text character for character.
                    if (sheet.get_Range(strStar, strEnd).SparklineGroups[1].SourceData.ToString() != strNew2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // Each of strOld, strNew1 and strNew2 adds a test only when it is non-blank. A
                // rule with all three blank scores as long as the worksheet index resolves.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        /// <summary>
        /// 柱形图+标准图
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_Yangs(Excel.Workbook book, DataRow r)   
        {
            // As in the sparkline check, the null row is rejected before any rule field is read.
            if (r == null)    //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // arr and arr1 are parallel. The Chinese chart name at index i is replaced by the
                // string at the same index of arr1, which is compared with the text that
                // ChartType.ToString() prints. Both arrays hold 73 entries, the bound of the loop
                // below.
                string[] arr = { "簇状柱形图", "三维簇状柱形图", "堆积柱形图", "三维堆积柱形图", "百分比堆积柱形图", 
                                   "三维百分比堆积柱形图", "三维柱形图", "簇状条形图", "三维簇状条形图", "堆积条形图"
                                  , "三维堆积条形图", "百分比堆积条形图", "三维百分比堆积条形图", "折线图", "带数据标记的折线图",
                                  "堆积折线图", "带数据标记的堆积折线图", "百分比堆积折线图", "带数据标记的百分比堆积折线图", 
                                  "三维折线图", "饼图", "分离型饼图", "三维饼图", "分离型三维饼图", "复合饼图", "复合柱饼图", "仅带数据标记的散点图",
                                  "平带滑线和数据标记的散点图", "带平滑线的散点图", "带直线和数据标记的散点图", "带直线的散点图", "气泡图",
                                  "三维气泡图", "面积图", "三维面积图", "堆积面积图", "三维堆积面积图", "百分比堆积面积图", "三维百分比堆积面积图", 
                                  "圆环图", "分离型圆环图", "雷达图", "数据点雷达图","填充雷达图","三维曲面图","曲面图","三维曲面图（框架图）",
                                  "曲面图（俯视框架图）", "盘高-盘低-收盘图", "成交量-盘高-盘低-收盘图","开盘-盘高-盘低-收盘图", 
                                  "成交量-开盘-盘高-盘低-收盘图","簇状圆柱图","簇状水平圆柱图","堆积圆柱图","堆积水平圆柱图","百分比堆积圆柱图",
                                  "百分比堆积水平圆锥图","三维圆柱图","柱形圆锥图","簇状水平圆锥图","堆积柱形圆锥图","堆积水平圆锥图",
                                  "百分比堆积柱形圆锥图","百分比堆积条形圆锥图","三维圆锥图","簇状圆锥图","簇状水平棱锥图","堆积棱锥图",
                                  "堆积水平棱锥图","百分比堆积棱锥图","百分比堆积水平棱锥图","三维棱锥图"};   //中文图表

                string[] arr1 = {"xlColumnClustered", "xl3DColumnClustered", "xlColumnStacked", 
                                   "xl3DColumnStacked", "xlColumnStacked100", 
                                   "xl3DColumnStacked100", "xl3DColumn", 
                                   "xlBarClustered", "xl3DBarClustered", "xlBarStacked",
                                   "xl3DBarStacked", "xlBarStacked100", 
                                   "xl3DBarStacked100", "xlLine", "xlLineMarkers", 
                                   "xlLineStacked", "xlLineMarkersStacked", 
                                   "xlLineStacked100", "xlLineMarkersStacked100", 
                                   "xl3DLine", "xlPie", "xlPieExploded", 
                                   "xl3DPie", "xl3DPieExploded", "xlPieOfPie", "xlBarOfPie", 
                                   "xlXYScatter", "xlXYScatterSmooth", 
                                   "xlXYScatterSmoothNoMarkers", "xlXYScatterLines", 
                                   "xlXYScatterLinesNoMarkers", "xlBubble", 
                                   "xlBubble3DEffect", "xlArea", "xl3DArea", 
                                   "xlAreaStacked", "xl3DAreaStacked", 
                                   "xlAreaStacked100", "xl3DAreaStacked100",
                                   "xlDoughnut", "xlDoughnutExploded", "xlRadar", 
                                   "xlRadarMarkers", "xlRadarFilled", "xlSurface", 
                                   "xlSurfaceTopView", "xlSurfaceWireframe", 
                                   "xlSurfaceTopViewWireframe", "xlStockHLC", 
                                   "xlStockVHLC", "xlStockOHLC", 
                                   "xlStockVOHLC", "xlCylinderColClustered", 
                                   "xlCylinderBarClustered", "xlCylinderColStacked", 
                                   "xlCylinderBarStacked", "xlCylinderColStacked100", 
                                   "xlCylinderBarStacked100", "xlCylinderCol", 
                                   "xlConeColClustered", "xlConeBarClustered", 
                                   "xlConeColStacked", "xlConeBarStacked", 
                                   "xlConeColStacked100", "xlConeBarStacked100", 
                                   "xlConeCol", "xlConeColClustered", 
                                   "xlPyramidBarClustered", "xlPyramidColStacked", 
                                   "xlPyramidBarStacked", "xlPyramidColStacked100", 
                                   "xlPyramidBarStacked100", "xlPyramidCol"};   //对应的图表类型名
                // An empty strStar fails the rule before the chart lookup. This holds even on the
                // "移动图表" path, which never uses strStar.
                if (strStar.Length < 1)   
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // The loop does not break, but a replaced value is an English enum name and cannot
                // match a later Chinese entry. A strNew2 that matches no name is left untrimmed
                // and compared as written, so a rule may give the enum name directly.
                for (int i = 0; i < 73; i++)   //枚举
                {
                    if (arr[i] == strNew2.Trim())
                        strNew2 = arr1[i];
                }
                int s = 0;
                if (strSheet.Trim().Length < 1)   //如果strSheet去掉首尾空格后长度小于1则取1
                    s = 1;
                else
                    s = Convert.ToInt32(strSheet);
                // On this path the target is a chart sheet, so strSheet is ignored. Every chart in
                // book.Charts is tested, and at least one of type strNew2 is enough to score.
                if (strOld == "移动图表")  //如果旧元素为移动图表
                {
                    int j = 0;
                    try
                    {
                        foreach (Excel.Chart chart in book.Charts)
                        {
                            if (chart.ChartType.ToString() == strNew2) j++;
                        }
                        // j counts matches only to tell zero from non-zero. With two matching
                        // chart sheets, j = 2 and the rule scores once.
                        if (j > 0) return fltScor;
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    catch
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }


                }
                // The sheet is resolved only for embedded charts, after the "移动图表" path has
                // already returned.
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[s];  //取book的第s个工作表
                try
                {
                    // Here strStar is not a cell address but the 1-based number of the embedded
                    // chart on the sheet, for example "1" for the first one. Text that is not a
                    // number, or a number beyond the chart count, throws and scores 0.
                    Excel.ChartObject mychart = sheet.ChartObjects(Convert.ToInt32(strStar.Trim()));   //嵌入图表，序号为strStar
                    if (mychart.Chart.ChartType.ToString() != strNew2) //如果图表的类型不等于strNew2则写错误并返回0
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                catch
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // This point is reached only when the embedded chart's type equals strNew2.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        /// <summary>
        /// 工作表名称
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Gongzuobiao_Mingc(Excel.Workbook book, DataRow r)
        {
            // Here the null test sits inside the try; the result for a null row is the same 0 as
            // in the other checks.
            try
            {
                if (r == null)  //验证是否为空引用
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                getruler(r);
                int s = 0;
                // Only the count being above zero matters, so one match among several is enough.
                if (strOld == "移动图表")  //如果strOld为移动图表，则统计工作簿中名称包含strNew1的图表数目
                {
                    foreach (Excel.Chart chart in book.Charts)
                    {
                        // Contains matches part of the name and is case sensitive. For example,
                        // strNew1 "Sales" matches a chart named "Sales 2024". An empty strNew1 is
                        // contained in every name, so any chart sheet satisfies it.
                        if (chart.Name.Trim().Contains(strNew1))
                            s++;
                    }
                }
                else  //否则统计工作簿中名称包含strNew1的工作表数目
                {
                    // book.Worksheets holds only worksheets, so chart sheets are not searched
                    // here. As above, a name only has to contain strNew1 after its own ends are
                    // trimmed.
                    foreach (Excel.Worksheet wordsheet in book.Worksheets)
                    {
                        if (wordsheet.Name.Trim().Contains(strNew1))
                            s++;
                    }
                }
                //如果匹配数目为0，写错误并返回0，否则返回分数
                if (s > 0)
                    return fltScor;
                // No sheet or chart name contained strNew1.
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        /// <summary>
        /// 单元格合并
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Danyuange_Heb(Excel.Workbook book, DataRow r)
        {
            // The null row is rejected before getruler(r) reads it.
            if (r == null)  //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Both corners are needed, because the range is built from strStar to strEnd.
                if (strStar.Length < 1 || strEnd.Length < 1)  //单独判断起始单元格和截止单元格的长度，如果小于1则写错误
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string strx1 = ""; //初始化
                string stry1 = "";
                string strx2 = "";
                string stry2 = "";
                // GetXpoint fills two parts for each address through its ref arguments. The two
                // tests below reject the rule when any part comes back empty, before Excel is
                // queried.
                GetXpoint(strStar, ref strx1, ref stry1);  //获取
                GetXpoint(strEnd, ref strx2, ref stry2);
                if (strx1.Length < 1 || stry1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strx2.Length < 1 || stry2.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                int i = 0;  //初始化
                // A blank strSheet selects sheet 1. A value that is not a number throws and scores
                // 0.
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);


                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[i];  //取book的第i个工作表
                // get_Range with two addresses spans the whole rectangle between them, so the
                // merge test covers every cell in that block.
                Excel.Range myrg = sheet.get_Range(strStar, strEnd);   //以对应的起始单元格和截止单元格取区域
                if (myrg == null)  //如果区域为空引用则写错误
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // MergeCells prints "True" only when the whole range is merged. A range that is
                // unmerged or only partly merged does not give "True" and scores 0.
                if (myrg.MergeCells.ToString() != "True")  //如果区域里单元格合并不等于True值，则写错误
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// （透视表+列表）
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_WangGeX(Excel.Workbook book, DataRow r)
        {
            // The null row is rejected before getruler(r) reads it.
            if (r == null)    //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                int i = 0;
                // A blank strSheet selects sheet 1.
                if (strSheet.Trim().Length < 1)   //如果strSheet去掉首尾空格后长度小于1则取1
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);
                Excel.Worksheet mysheet = (Excel.Worksheet)book.Worksheets[i];   //取book的第i个工作表
                Excel.Range myrg = mysheet.get_Range(strStar,strEnd);  //以对应的起始单元格和截止单元格取区域

                // ListObjects[1] is the first table on the sheet. Indexing it on a sheet with no
                // table throws, and the catch scores 0, so this test in effect requires at least
                // one table with a non-empty name.
                if (mysheet.ListObjects[1].Name.ToString() == "")   //如果该列表对象的名称为空
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (mysheet.ListObjects[1].Name.ToString() == "") //如果该列表对象的名称为空
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Only the sheet's first table is looked at. strStar, strEnd, strOld and the
                // strNew fields decide nothing here beyond building the range.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        /// <summary>
        /// 单元格格式->对齐
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Danyuange_Duiq(Excel.Workbook book, DataRow r)
        {
            // The null row is rejected before getruler(r) reads it.
            if (r == null)  //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Both corner addresses are required before anything else is tried.
                if (strStar.Length < 1 || strEnd.Length < 1)   //单独判断起始单元格和截止单元格的长度
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string strx1 = "";   //初始化
                string stry1 = "";
                string strx2 = "";
                string stry2 = "";
                // The two arrays are parallel with 11 entries each, the loop bound below. Both 居中
                // and 居中（水平） map to -4108, and the break keeps the first match. A strNew2 that
                // matches no name is kept, so a rule may give the number itself.
                string[] arr = {"靠上", "居中", "靠下", "两端对齐","分散对齐", "常规", "靠左(缩进)", "靠右",
                                   "填充", "跨列居中", "居中（水平）"};   //界面上的对齐名称
                string[] arr1 = {"-4160", "-4108", "-4107", "-4130", "-4117", "1", "-4131", "-4152",
                                   "5", "7", "-4108"}; //对应的对齐常量值
                int i = 0;
                // Example: strNew2 "靠下" is found at index 2 and becomes "-4107". Alignment values
                // print as these integers, so the later comparison is a plain string comparison.
                for (; i < 11; i++)  //枚举，挨个寻找并对应
                {
                    if (arr[i].Trim() == strNew2.Trim())
                    {
                        strNew2 = arr1[i];
                        break;
                    }
                }
                // The mapping runs before the addresses are checked, so it changes strNew2 even
                // when the rule then fails on a bad address.
                GetXpoint(strStar, ref strx1, ref stry1);  //获取
                GetXpoint(strEnd, ref strx2, ref stry2);
                if (strx1.Length < 1 || stry1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strx2.Length < 1 || stry2.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                int s = 0;   //继续初始化
                // A blank strSheet selects sheet 1.
                if (strSheet.Trim().Length < 1)
                    s = 1;
                else
                    s = Convert.ToInt32(strSheet);


                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[s];  //取book的第s个工作表
                Excel.Range myrg = sheet.get_Range(strStar, strEnd);  //以对应的起始单元格和截止单元格取区域

                if (myrg == null)    //如果区域为空引用则写错误
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // strNew1 chooses the property: 垂直对齐 for vertical, 水平对齐 for horizontal. Any other
                // strNew1 fails in both branches. Example: strNew1 "水平对齐" with strNew2 "居中" scores
                // when HorizontalAlignment prints -4108, or, with "非", when it prints anything
                // else.
                if (strOld == "非")   //如果strOld为非，则对齐值等于strNew2时写错误，否则不等于时写错误
                {
                    if (strNew1 == "垂直对齐")
                    {
                        if (myrg.VerticalAlignment.ToString() == strNew2)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strNew1 == "水平对齐")
                    {
                        if (myrg.HorizontalAlignment.ToString() == strNew2)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else
                {
                    // Without "非", the chosen alignment must equal the mapped strNew2.
                    if (strNew1 == "垂直对齐")
                    {
                        if (myrg.VerticalAlignment.ToString() != strNew2)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strNew1 == "水平对齐")
                    {
                        if (myrg.HorizontalAlignment.ToString() != strNew2)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        /// <summary>
        /// 单元格格式->字体
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Danyuange_wenziYans(Excel.Workbook book, DataRow r)
        {
            // The null row is rejected before getruler(r) reads it.
            if (r == null)  //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // The 40 colour names pair by position with the ColorIndex values in arr1, which
                // run 1 to 16 and then 33 to 56. For example, "红色" is at index 2 and becomes "3".
                string[] arr = {"黑色","白色","红色","鲜绿","蓝色","黄色","粉红","青绿",
                                "深红","绿色","深蓝","深黄","紫色","青色","灰度-25%",
                                "灰色-50%","天蓝","浅青绿","浅绿","浅黄","淡蓝",
                                "玫瑰红","淡紫","棕黄","浅蓝","宝石蓝","酸橙色","金色",
                                "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝","海绿","深绿"
                                ,"橄榄绿","褐色","梅红","靛蓝","灰色-80%"};   //界面上的颜色名称
                // The indexes are floats, but whole-number floats print without a decimal point,
                // so 3 becomes "3" and can equal the text Font.ColorIndex prints.
                float[] arr1 = {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,33,34,35,36,37,38,
                               39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56};//对应的颜色索引

                int i = 0;
                // A strNew1 that matches no name is kept as given, so a rule may give the index
                // number directly.
                for (; i < 40; i++)  //枚举
                {
                    if (arr[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = arr1[i].ToString();
                        break;
                    }
                }
                // The colour name is mapped before this test, so a bad address still fails after
                // strNew1 has been rewritten.
                if ( strStar.Length < 1 || strEnd.Length < 1)  //单独判断起始单元格和截止单元格的长度，如果小于1则写错误
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string strx1 = ""; //初始化
                string stry1 = "";
                string strx2 = "";
                string stry2 = "";
                GetXpoint(strStar, ref strx1, ref stry1);  //获取
                GetXpoint(strEnd, ref strx2, ref stry2);
                if (strx1.Length < 1 || stry1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strx2.Length < 1 || stry2.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;

                }

                int s = 0;  //继续初始化
                // A blank strSheet selects sheet 1.
                if (strSheet.Trim().Length < 1)
                    s = 1;
                else
                    s = Convert.ToInt32(strSheet);


                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[s];  //取book的第s个工作表
                Excel.Range myrg = sheet.get_Range(strStar, strEnd);  //以对应的起始单元格和截止单元格取区域
                // With "非", the range must not have the colour; otherwise it must have exactly
                // that index.
                if (strOld == "非")  //如果strOld为非，则颜色索引等于strNew1时写错误，否则不等于时写错误
                {
                    if (myrg == null)  //如果区域为空引用则写错误
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // ColorIndex is read for the whole range, so the test sees a single index only
                    // when every cell shares it.
                    if (myrg.Font.ColorIndex.ToString() == strNew1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else
                {
                    if (myrg == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (myrg.Font.ColorIndex.ToString() != strNew1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }

        /// <summary>
        /// 单元格格式->图案
        /// </summary>
        /// <param name="book"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Danyuange_diwenYans(Excel.Workbook book, DataRow r)
        {
            // iCount is set to 1 when the chosen test hits. In "非" mode a hit means a forbidden
            // value was found; otherwise it means a mismatch. Either way, 1 scores 0.
            int iCount = 0;  //初始化
            if (r == null)   //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 chooses what is checked: 颜色 uses strNew2 as a colour, 图案 uses strNew3 as
                // a fill pattern. Any other strNew1 runs neither test, leaves iCount at 0 and
                // scores once the range is found.
                if (strNew1 == "颜色")
                {
                    string[] arr = {"黑色","白色","红色","鲜绿","蓝色","黄色","粉红","青绿",
                                "深红","绿色","深蓝","深黄","紫色","青色","灰度-25%",
                                "灰色-50%","天蓝","浅青绿","浅绿","浅黄","淡蓝",
                                "玫瑰红","淡紫","棕黄","浅蓝","宝石蓝","酸橙色","金色",
                                "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝","海绿","深绿"
                                ,"橄榄绿","褐色","梅红","靛蓝","灰色-80%"};

                    //界面上的颜色名称
                    float[] arr1 = {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,33,34,35,36,37,38,
                               39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56};//对应的颜色索引
                    // This is the same 40-name colour table as the font check. For example, "黄色"
                    // becomes "6".
                    int i = 0;
                    for (; i < 40; i++)  //枚举
                    {
                        if (arr[i].Trim() == strNew2.Trim())  //名称与strNew2匹配则将strNew2换为对应的索引
                        {
                            strNew2 = arr1[i].ToString();
                            break;
                        }
                    }
                }
                if (strNew1 == "图案")
                {
                    string[] arr = {"原色","75%灰色","50%灰色","25%灰色","12.5%灰色","6.25%灰色",
                                "水平 条纹","垂直 条纹","逆对角线 条纹","对角线 条纹","对角线 剖面线",
                                "粗 对角线 剖面线","细 水平 条纹","细 垂直 条纹","细 逆对角线 条纹","细 对角线 条纹"
                                   ,"细 水平 剖面线", "细 对角线 剖面线"};  //界面上的图案名称


                    // The 18 pattern names pair by position with pattern constants. For example,
                    // "对角线 条纹" at index 9 becomes "-4162". Trim removes only outer spaces, so
                    // strNew3 must keep the single spaces inside the name.
                    string[] arr1 = {"1","-4126","-4125","-4124","17","18","-4128","-4166"
                                   ,"-4121","-4162","9","10","11","12","13","14","15","16"};  //对应的图案常量值

                    int i = 0;
                    for (; i < 18; i++)  //枚举
                    {
                        if (arr[i].Trim() == strNew3.Trim())  //名称与strNew3匹配则将strNew3换为对应的常量值
                        {
                            strNew3 = arr1[i].ToString();
                            break;
                        }
                    }
                }
                // Both corner addresses must be present before the range is built.
                if (strStar.Length < 1 || strEnd.Length < 1)   //单独判断起始单元格和截止单元格的长度
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string strx1 = "";  //初始化
                string stry1 = "";
                string strx2 = "";
                string stry2 = "";
                GetXpoint(strStar, ref strx1, ref stry1);  //获取
                GetXpoint(strEnd, ref strx2, ref stry2);
                if (strx1.Length < 1 || stry1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strx2.Length < 1 || stry2.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;

                }

                int s = 0;  //继续初始化
                // A blank strSheet selects sheet 1.
                if (strSheet.Trim().Length < 1)
                    s = 1;
                else
                    s = Convert.ToInt32(strSheet);


                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[s];  //取book的第s个工作表
                Excel.Range myrg = sheet.get_Range(strStar, strEnd);  //以对应的起始单元格和截止单元格取区域
                if (strOld == "非")  //如果strOld为非，则值等于strNew2（strNew3）时写错误，否则不等于时写错误
                {
                    if (myrg == null)  //如果区域为空引用则写错误
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (strNew1 == "颜色")
                    {
                        // In "非" mode a ColorIndex of -4142 also counts as a hit. So the range
                        // fails both when it has the named colour and when it reports -4142.
                        if (myrg.Interior.ColorIndex.ToString() == strNew2 || myrg.Interior.ColorIndex.ToString() == "-4142")
                        {
                            iCount = 1;
                        }
                    }
                    if (strNew1 == "图案")
                    {
                        if (myrg.Interior.Pattern.ToString() == strNew3)
                        {
                            iCount = 1;
                        }
                    }
                    // Colour and pattern can both set iCount only if strNew1 matched one of them;
                    // it cannot be both.
                    if (iCount == 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else
                {
                    if (myrg == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (strNew1 == "颜色")
                    {
                        // Without "非" there is no special case for -4142: the fill must print
                        // exactly strNew2.
                        if (myrg.Interior.ColorIndex.ToString() != strNew2)
                            iCount = 1;
                    }
                    if (strNew1 == "图案")
                    {
                        if (myrg.Interior.Pattern.ToString() != strNew3)
                            iCount = 1;
                    }
                    if (iCount == 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // This point is reached only when no test set iCount.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }


        #region 单元格格式->字体、行高列宽、数字、隐藏行
        /// <summary>
        /// The range strStar:strEnd on sheet strSheet, or null when either address is missing or
        /// does not split into column letters and a row number. In the checks below, "非" in strOld
        /// turns the test around, as in Danyuange_Duiq.
        /// </summary>
        private Excel.Range GetRuleRange(Excel.Workbook book)
        {
            // Returning null instead of writing an error lets RangeRule report every failure in
            // one place.
            if (strStar.Length < 1 || strEnd.Length < 1)  //单独判断起始单元格和截止单元格的长度
                return null;
            string strx1 = "";  //初始化
            string stry1 = "";
            string strx2 = "";
            string stry2 = "";
            GetXpoint(strStar, ref strx1, ref stry1);  //获取
            GetXpoint(strEnd, ref strx2, ref stry2);
            // All four parts from GetXpoint must be non-empty; one missing part rejects the range.
            if (strx1.Length < 1 || stry1.Length < 1 || strx2.Length < 1 || stry2.Length < 1)
                return null;
            int s = 0;  //继续初始化
            // A blank strSheet selects sheet 1. A strSheet that is not a number throws here, and
            // RangeRule's catch scores 0.
            if (strSheet.Trim().Length < 1)
                s = 1;
            else
                s = Convert.ToInt32(strSheet);
            Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[s];  //取book的第s个工作表
            // Like the earlier checks, the range runs from strStar to strEnd on the chosen sheet.
            return sheet.get_Range(strStar, strEnd);
        }
        /// <summary>
        /// The rule body of the checks below: reads the rule row, takes the range strStar:strEnd and
        /// scores fltScor when test holds on it, or with "非" in strOld when it does not. A missing
        /// row or range, a failed test or any exception logs the rule's error and scores 0.
        /// </summary>
        private float RangeRule(Excel.Workbook book, DataRow r, Func<Excel.Range, bool> test)
        {
            // The null row is rejected before getruler(r), because the test delegates read the
            // fields it fills.
            if (r == null)  //如果r是空引用的话则写错误并返回0
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // getruler(r) runs before the delegate is called, so the lambdas in the checks below
            // see this row's strNew1 and strOld.
            getruler(r);
            try
            {
                // GetRuleRange returns null for a missing or malformed address. The || below tests
                // that before test is called, so the delegate never receives null.
                Excel.Range myrg = GetRuleRange(book);  //以对应的起始单元格和截止单元格取区域
                // The equality flips the test. Without "非" the left side is false, so the rule
                // fails when test is false; with "非" it is true, so the rule fails when test is
                // true. Example: strOld "" and a matching font give false == true, which is false,
                // so the rule scores.
                if (myrg == null || (strOld == "非") == test(myrg))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                // An exception thrown inside test, such as a failed number conversion, also ends
                // here and scores 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 单元格格式->字体（字体名称）
        /// </summary>
        private float Danyuange_Zit(Excel.Workbook book, DataRow r)
        {
            // strNew1 is the font name. A range of mixed fonts reads as no name.
            return RangeRule(book, r, myrg => myrg.Font.Name.ToString() == strNew1);
        }
        /// <summary>
        /// 单元格格式->字体（字号）
        /// </summary>
        private float Danyuange_Zih(Excel.Workbook book, DataRow r)
        {
            // The lambda is built here but runs inside RangeRule, after getruler(r), so strNew1 is
            // the current row's value.
            return RangeRule(book, r, myrg =>
            {
                // Chinese size names map by position to points; a number is kept as given.
                string[] arr = {"初号", "小初", "一号", "小一", "二号", "小二", "三号", "小三",
                                "四号", "小四", "五号", "小五", "六号", "小六", "七号", "八号"};   //界面上的字号名称
                // The 16 size names pair by position with point sizes. For example, "小四" is at
                // index 9 and becomes 12, and "五号" becomes 10.5.
                string[] arr1 = {"42", "36", "26", "24", "22", "18", "16", "15",
                                 "14", "12", "10.5", "9", "7.5", "6.5", "5.5", "5"};   //对应的磅值
                // Array.IndexOf needs an exact match with no trimming. A number such as "11" gives
                // -1 and is parsed as given.
                int i = Array.IndexOf(arr, strNew1);
                // A range of mixed sizes cannot be converted to a number, so it throws and scores
                // zero.
                return Convert.ToDouble(myrg.Font.Size) == Convert.ToDouble(i >= 0 ? arr1[i] : strNew1);
            });
        }
        /// <summary>
        /// 单元格格式->字体（字形）
        /// </summary>
        private float Danyuange_Zix(Excel.Workbook book, DataRow r)
        {
            // The style is rebuilt from the Bold and Italic flags, because the font has no single
            // style value to compare.
            return RangeRule(book, r, myrg =>
            {
                // The order of arr makes the index work out: bold adds 2 and italic adds 1. Bold
                // with no italic gives 2, 加粗, and both give 3, 加粗倾斜.
                string[] arr = {"常规", "倾斜", "加粗", "加粗倾斜"};   //界面上的字形名称
                // A uniform Bold prints "True" or "False", because the boxed bool's ToString gives
                // those words.
                string bold = myrg.Font.Bold.ToString();
                string italic = myrg.Font.Italic.ToString();
                // A range of mixed bold or italic gives neither True nor False and has no style.
                string style = (bold == "True" || bold == "False") && (italic == "True" || italic == "False")
                    ? arr[(bold == "True" ? 2 : 0) + (italic == "True" ? 1 : 0)] : "";
                // strNew1 is 常规, 倾斜, 加粗 or 加粗 倾斜; spaces are ignored.
                return style == strNew1.Replace(" ", "");
            });
        }
        /// <summary>
        /// 单元格格式->字体（下划线）
        /// </summary>
        private float Danyuange_Xiahx(Excel.Workbook book, DataRow r)
        {
            // The underline name is turned into the number Excel reports before the comparison.
            return RangeRule(book, r, myrg =>
            {
                // The five names pair by position with arr1. For example, "双下划线" becomes "-4119"
                // and "无" becomes "-4142".
                string[] arr = {"无", "单下划线", "双下划线", "会计用单下划线", "会计用双下划线"};   //界面上的下划线名称
                string[] arr1 = {"-4142", "2", "-4119", "4", "5"};   //对应的下划线常量值
                // A name outside the list, or the number itself, is compared unchanged.
                int i = Array.IndexOf(arr, strNew1);
                // Underline.ToString() prints the XlUnderlineStyle number, so the name is converted
                // to it.
                return myrg.Font.Underline.ToString() == (i >= 0 ? arr1[i] : strNew1);
            });
        }
        /// <summary>
        /// 单元格格式->字体（上标）
        /// </summary>
        private float Danyuange_Shangb(Excel.Workbook book, DataRow r)
        {
            // Every cell must have superscript on; with "非" the range must not be all
            // superscript.
            return RangeRule(book, r, myrg => myrg.Font.Superscript.ToString() == "True");
        }
        /// <summary>
        /// 单元格格式->字体（下标）
        /// </summary>
        private float Danyuange_Xiab(Excel.Workbook book, DataRow r)
        {
            // Every cell must have subscript on; with "非" the range must not be all subscript.
            return RangeRule(book, r, myrg => myrg.Font.Subscript.ToString() == "True");
        }
        /// <summary>
        /// 单元格格式->字体（删除线）
        /// </summary>
        private float Danyuange_Shancx(Excel.Workbook book, DataRow r)
        {
            // Every cell must have strikethrough on; with "非" the range must not be all
            // strikethrough.
            return RangeRule(book, r, myrg => myrg.Font.Strikethrough.ToString() == "True");
        }
        /// <summary>
        /// 单元格格式->行高
        /// </summary>
        private float Danyuange_HG(Excel.Workbook book, DataRow r)
        {
            // strNew1 is the height in points. Rows of different heights give no number, so
            // the conversion throws and the row scores zero.
            return RangeRule(book, r, myrg => Convert.ToDouble(myrg.RowHeight) == Convert.ToDouble(strNew1));
        }
        /// <summary>
        /// 单元格格式->列宽
        /// </summary>
        private float Danyuange_LK(Excel.Workbook book, DataRow r)
        {
            // strNew1 is the width in characters. Widths are whole pixels, so a width within a
            // pixel (1/7 character) matches.
            return RangeRule(book, r, myrg => Math.Abs(Convert.ToDouble(myrg.ColumnWidth) - Convert.ToDouble(strNew1)) < 0.15);
        }
        /// <summary>
        /// 单元格格式->数字（数字格式）
        /// </summary>
        private float Danyuange_Shuzigs(Excel.Workbook book, DataRow r)
        {
            // The two category names are turned into format codes; any other strNew1 is taken as a
            // format code.
            return RangeRule(book, r, myrg =>
            {
                // Example: strNew1 "文本" is found at index 1 and becomes "@", so the range scores
                // when NumberFormat prints "@".
                string[] arr = {"常规", "文本"};   //界面上的分类名称
                string[] arr1 = {"General", "@"};   //对应的格式代码
                // The match is exact with no trimming, so "常规 " with a trailing space is treated
                // as a format code.
                int i = Array.IndexOf(arr, strNew1);
                // strNew1 is the format code, such as 0.00 or ¥#,##0.00; a range of mixed formats
                // has none.
                return myrg.NumberFormat.ToString() == (i >= 0 ? arr1[i] : strNew1);
            });
        }
        /// <summary>
        /// 表格->隐藏行
        /// </summary>
        private float Biaoge_YinChang_H(Excel.Workbook book, DataRow r)
        {
            // A hidden row has height 0, so the rows of the range are all hidden when its
            // height is 0.
            return RangeRule(book, r, myrg => Convert.ToDouble(myrg.Height) == 0);
        }
        #endregion
    }
}
