/*
 * Scores an Excel workbook against one rule row. Each private method takes the workbook and a
 * DataRow and calls getruler(r) first. It then reads the shared fields strSheet, strStar, strEnd,
 * strOld and strNew1 to strNew3 to pick a worksheet, and a chart or a cell on it. It compares an
 * axis title, gridline flag, axis setting, cell text, formula name or page setup property with the
 * expected text. A method returns fltScor only when every check it makes passes. A null row, a
 * failed comparison or any exception calls WriteError(strBackError, strError) and returns 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
namespace GalneRa
{
    partial class ClassExcel
    {
        //图表中质珍标标题
        private float Biaoge_ZhBZhBiaoti(Excel.Workbook book, DataRow r)
        {
            // A null row is reported and scored 0 before getruler runs, so no shared field is read
            // for it.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // getruler must run before the try block, because every later test reads the fields
            // that are present after this call.
            getruler(r);


            try
            {
                // strStar is handed to GetfirtChart below; an empty value fails here before any
                // sheet is opened.
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }

                // A blank sheet field gives index 1, the first sheet of Excel's 1-based Worksheets
                // collection. A non-numeric sheet field throws
                // FormatException and ends the same way.
                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                // A sheet number past the last worksheet makes the Worksheets indexer throw, and
                // the catch turns that into a score of 0.
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                Excel.ChartObject ChartO = GetfirtChart(sheet, strStar);
                // A null from GetfirtChart fails the rule before any axis is read.
                if (ChartO == null)
                { WriteError(strBackError, strError); return 0; }

                // Each non-empty expected title is checked on its own axis, and an empty strNew
                // field skips that axis. Only the expected text is trimmed, so " 月份 " in the rule
                // matches a title "月份", but a title that itself has outer spaces fails.
                if (strNew1.Trim() != "")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);

                    if (axis.AxisTitle.Text.ToString() != strNew1.Trim())
                    { WriteError(strBackError, strError); return 0; }

                }
                if (strNew2.Trim() != "")
                {
                    // strNew3 decides which axis strNew2 describes. With a third title, strNew2 is
                    // checked against the series axis and strNew3 against the value axis. With
                    // strNew3 empty, strNew2 is checked against the value axis instead. Example:
                    // "月份", "产品", "销量" checks the category, series and value titles in turn.
                    if (strNew3.Trim() != "")
                    {
                        Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlSeries, Excel.XlAxisGroup.xlPrimary);
                        if (axis.AxisTitle.Text.ToString() != strNew2.Trim())
                        { WriteError(strBackError, strError); return 0; }
                    }
                    else
                    {
                        Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                        if (axis.AxisTitle.Text.ToString() != strNew2.Trim())
                        { WriteError(strBackError, strError); return 0; }
                    }
                }
                if (strNew3.Trim() != "")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (axis.AxisTitle.Text.ToString() != strNew3.Trim())
                    { WriteError(strBackError, strError); return 0; }
                }

                // Reached only when every requested title matched exactly.
                return fltScor;
            }
            catch
            {
                // Conversion failures, bad sheet numbers and COM errors from the chart calls all
                // end here and score the same as a failed comparison.
                WriteError(strBackError, strError);
                return 0;
            }

        }
        //图表中添加网格线
        private float Biaoge_wanggx(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }

                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                Excel.ChartObject ChartO = GetfirtChart(sheet, strStar);
                if (ChartO == null)
                { WriteError(strBackError, strError); return 0; }

                // strNew1 selects the axis, and strNew2 and strNew3 name the gridline kinds that
                // must be present. A text other than "主要网格线" or "次要网格线" leaves that kind
                // unchecked. Example: "X轴", "主要网格线", "" requires only major gridlines on the
                // category axis.
                if (strNew1.Trim() == "X轴")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                }
                if (strNew1.Trim() == "Y轴")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                }
                if (strNew1.Trim() == "Z轴")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }

                }
                // With strOld "取消", the rule checks a removal on the primary value axis. For
                // strNew1 "网格线", it passes only when that axis has no major gridlines.
                if (strOld.Trim() == "取消")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew1.Trim() == "网格线")
                    {
                        if (axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew1.Trim() == "标题")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew1.Trim() == "标尺")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew1.Trim() == "编辑栏")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                }
                // A row whose strNew1 and strOld match no branch still returns the full score once
                // the chart is found.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }


        }
        //添加或删除数据标签的验证方法
        private float Biaoge_ShujuBiaoQian(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                // When strNew1 is exactly "颜色" (not trimmed), strNew2 is replaced by the number
                // found at the same position in the parallel array. Example: "红色" is at index 2,
                // so strNew2 becomes "3", and "天蓝" at index 16 becomes "33". A name not in the
                // table leaves strNew2 unchanged.
                if (strNew1 == "颜色")
                {
                    string[] EXECL_COLOR = { "黑色", "白色", "红色", "鲜绿", "蓝色", "黄色", "粉红", "青绿", "深红", "绿色", "深蓝", "深黄", "紫色", "青色", "灰度-25%", "灰色-50%", "天蓝", "浅青绿", "浅绿", "浅黄", "淡蓝", "玫瑰红", "淡紫", "棕黄", "浅蓝", "宝石蓝", "酸橙色", "金色", "浅桔黄", "桔黄", "蓝-灰", "灰度-50%", "深灰蓝", "海绿", "深绿", "橄榄绿", "褐色", "梅红", "靛蓝", "灰色-80%" };
                    float[] EXECL_COLOR_VALUE = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56 };
                    // The bound 40 equals the length of both arrays. Adding a color means
                    // extending both arrays and this bound together, or the new entry is never
                    // reached or the lookup runs out of range.
                    for (int i = 0; i < 40; i++)
                    {
                        if (EXECL_COLOR[i].Trim() == strNew2.Trim())
                        {
                            strNew2 = EXECL_COLOR_VALUE[i].ToString();
                            break;
                        }
                    }
                }

                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                Excel.ChartObject ChartO = GetfirtChart(sheet, strStar);
                if (ChartO == null)
                { WriteError(strBackError, strError); return 0; }

                // strOld picks the axis: "数据" reads the category axis, and "04年" and "05年" read
                // the primary value axis. strNew2 and strNew3 then name the required gridlines.
                // Any other strOld skips all checks and passes.
                if (strOld.Trim() == "数据")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }

                }
                if (strOld.Trim() == "04年")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }

                }
                if (strOld.Trim() == "05年")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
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
        //添加或删除数据系列的数据标签的验证方法
        private float Biaoge_ShujuXilie(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                // This method has its own copy of the color-name table. It maps strNew2 the same
                // way, by matching position, when strNew1 is exactly "颜色".
                if (strNew1 == "颜色")
                {
                    string[] EXECL_COLOR = { "黑色", "白色", "红色", "鲜绿", "蓝色", "黄色", "粉红", "青绿", "深红", "绿色", "深蓝", "深黄", "紫色", "青色", "灰度-25%", "灰色-50%", "天蓝", "浅青绿", "浅绿", "浅黄", "淡蓝", "玫瑰红", "淡紫", "棕黄", "浅蓝", "宝石蓝", "酸橙色", "金色", "浅桔黄", "桔黄", "蓝-灰", "灰度-50%", "深灰蓝", "海绿", "深绿", "橄榄绿", "褐色", "梅红", "靛蓝", "灰色-80%" };
                    float[] EXECL_COLOR_VALUE = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56 };
                    for (int i = 0; i < 40; i++)
                    {
                        if (EXECL_COLOR[i].Trim() == strNew2.Trim())
                        {
                            strNew2 = EXECL_COLOR_VALUE[i].ToString();
                            break;
                        }
                    }

                }

                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                Excel.ChartObject ChartO = GetfirtChart(sheet, strStar);
                if (ChartO == null)
                { WriteError(strBackError, strError); return 0; }

                // Axis selection by strOld and the gridline tests follow the same pattern as the
                // data label check. An unmatched strOld passes with the full score.
                if (strOld.Trim() == "数据")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                }
                if (strOld.Trim() == "04年")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }

                }
                if (strOld.Trim() == "05年")
                {
                    Excel.Axis axis = (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    if (strNew2.Trim() == "主要网格线")
                    {
                        if (!axis.HasMajorGridlines)
                        { WriteError(strBackError, strError); return 0; }
                    }
                    if (strNew3.Trim() == "次要网格线")
                    {
                        if (!axis.HasMinorGridlines)
                        { WriteError(strBackError, strError); return 0; }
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
        //图表中主坐标轴的显示或取消验证方法
        private float Biaoge_ZhuBiaoZhu(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                // An empty strStar fails before any sheet or chart is looked up.
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }

                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                Excel.ChartObject ChartO = GetfirtChart(sheet, strStar);
                if (ChartO == null)
                { WriteError(strBackError, strError); return 0; }

                // "无分类" only asks whether the category axis exists, so that axis is not fetched.
                Excel.Axis axis = strOld.Trim() == "无分类" ? null : (Excel.Axis)ChartO.Chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
                string AxisYN;

                // Only a strOld longer than one character enters the switch, and a text outside
                // the four cases adds no check. CategoryType.ToString() yields the XlCategoryType
                // member name, which is why the cases compare with names such as "xlTimeScale".
                if (strOld.Trim().Length > 1)
                {
                    switch (strOld.Trim())
                    {
                        case "自动":
                            // axis is non-null in the first three cases, since only "无分类" skips
                            // fetching it.
                            if (axis.CategoryType.ToString() != "xlAutomaticScale")
                            { WriteError(strBackError, strError); return 0; }
                            break;
                        case "分类":
                            if (axis.CategoryType.ToString() != "xlCategoryScale")
                            { WriteError(strBackError, strError); return 0; }
                            break;
                        case "时间刻度":
                            if (axis.CategoryType.ToString() != "xlTimeScale")
                            { WriteError(strBackError, strError); return 0; }
                            break;
                        case "无分类":
                            // get_HasAxis returns an object holding a bool, and its ToString gives
                            // "True" or "False", so the test is textual. This case passes only
                            // when the primary category axis is hidden.
                            if (ChartO.Chart.get_HasAxis(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary).ToString() != "False")
                            { WriteError(strBackError, strError); return 0; }
                            break;
                    }
                }

                AxisYN = ChartO.Chart.get_HasAxis(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary).ToString();

                // Each of strNew1 to strNew3 asks for one axis to be shown, and an empty or
                // different text skips that axis. Example: strNew1 "分类" and strNew3 "数值" require
                // the category and value axes but ignore the series axis.
                if (strNew1.Trim().ToString() == "分类")
                {
                    if (ChartO.Chart.get_HasAxis(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary).ToString() != "True")
                    { WriteError(strBackError, strError); return 0; }
                }
                if (strNew2.Trim().ToString() == "系列")
                {
                    if (ChartO.Chart.get_HasAxis(Excel.XlAxisType.xlSeries, Excel.XlAxisGroup.xlPrimary).ToString() != "True")
                    { WriteError(strBackError, strError); return 0; }
                }
                if (strNew3.Trim().ToString() == "数值")
                {
                    if (ChartO.Chart.get_HasAxis(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary).ToString() != "True")
                    { WriteError(strBackError, strError); return 0; }
                }

                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        //添加或删除公式的验证方法
        private float Biaoge_hanshu(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }
                string temp = "";
                string temch = "";

                // GetXpoint fills temp and temch from strStar. The rule fails if either comes back
                // empty, before any sheet is opened.
                GetXpoint(strStar, ref temp, ref temch);

                if (temp.Length < 1 || temch.Length < 1)
                { WriteError(strBackError, strError); return 0; }

                //流程名就是函数名
                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);

                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                // Passing strStar as both corners makes this a single-cell range.
                Excel.Range iRange = (Excel.Range)sheet.get_Range(strStar, strStar);

                // Both the cell's displayed text (strNew1) and its function name (strNew2) must
                // match. The name is the text between the leading "=" and the first "(". Example:
                // "=SUM(A1:A3)" has "(" at index 4, so Substring(1, 3) gives "SUM", and a nested
                // "=ROUND(SUM(...))" gives the outer "ROUND". A formula or constant with no "("
                // gives IndexOf -1 and a length of -2, which throws and scores 0. FormulaLocal
                // uses local function names, so strNew2 must be spelled as Excel shows it in that
                // locale.
                if (iRange.Text.ToString().Trim() != strNew1.Trim() || iRange.FormulaLocal.ToString().Trim().Substring(1, iRange.FormulaLocal.ToString().Trim().IndexOf("(") - 1) != strNew2.Trim())
                { WriteError(strBackError, strError); return 0; }

                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        //添加或删除文字的验证方法
        private float Biaoge_wenzi(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }
                string temp = "";
                string temch = "";
                // GetXpoint must yield both parts of strStar, or the rule fails before the sheet
                // is read.
                GetXpoint(strStar, ref temp, ref temch);
                if (temp.Length < 1 || temch.Length < 1)
                { WriteError(strBackError, strError); return 0; }
                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                Excel.Range iRange = (Excel.Range)sheet.get_Range(strStar, strStar);
                // strOld is compared without trimming. "删除" requires the cell not to show strNew1.
                // "删除重复" checks a column range for repeats. Any other value requires the cell to
                // show strNew1.
                if (strOld == "删除")
                {
                    if (iRange.Text.ToString().Trim() == strNew1.Trim())
                    { WriteError(strBackError, strError); return 0; }
                }
                else if (strOld == "删除重复")
                {
                    // strStar and strEnd are read as one column letter followed by a row number,
                    // and strEnd's letter is ignored. Every pair of rows i < y in strStar's column
                    // is compared. Example: "A2" to "A4" compares A2-A3, A2-A4 and A3-A4. Any two
                    // cells with the same trimmed text, including two empty cells, fail the rule.
                    // A longer column prefix makes the conversion throw and scores 0.
                    for (int i = Convert.ToInt32(strStar.Substring(1, strStar.Length - 1)); i <= Convert.ToInt32(strEnd.Substring(1, strEnd.Length - 1)); i++)
                    {
                        for (int y = i + 1; y <= Convert.ToInt32(strEnd.Substring(1, strEnd.Length - 1)); y++)
                        {
                            Excel.Range iRange1 = (Excel.Range)sheet.get_Range(strStar.Substring(0, 1) + Convert.ToString(i), strStar.Substring(0, 1) + Convert.ToString(i));
                            Excel.Range iRange2 = (Excel.Range)sheet.get_Range(strStar.Substring(0, 1) + Convert.ToString(y), strStar.Substring(0, 1) + Convert.ToString(y));
                            if (iRange1.Text.ToString().Trim() == iRange2.Text.ToString().Trim())
                            { WriteError(strBackError, strError); return 0; }
                        }
                    }
                }
                else
                {
                    // The default mode needs the cell's displayed text, trimmed, to equal the
                    // trimmed strNew1.
                    if (iRange.Text.ToString().Trim() != strNew1.Trim())
                    { WriteError(strBackError, strError); return 0; }
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        //打印页面设置纸张方向
        private float Biaoge_YeMian(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }
                // "A4" is the only name translated, to the XlPaperSize member name "xlPaperA4"
                // that PaperSize.ToString() returns. Any other strOld must already be spelled as
                // an enum member name to match.
                String[] EXECL_PAPERSIZE = { "A4" };
                String[] EXECL_PAPERSIZE_VALUE = { "xlPaperA4" };
                for (int i = 0; i < 1; i++)
                {
                    if (EXECL_PAPERSIZE[i].Trim() == strOld.Trim())
                    {
                        strOld = EXECL_PAPERSIZE_VALUE[i].ToString();
                        break;
                    }
                }
                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                // An empty strOld skips the paper check. strOld is not trimmed here, so a value of
                // only spaces is still compared and fails.
                if (strOld != "")
                    if (sheet.PageSetup.PaperSize.ToString() != strOld.ToString())
                    { WriteError(strBackError, strError); return 0; }

                // "横向" requires landscape; any other non-empty strNew1 requires portrait, and an
                // empty strNew1 skips the orientation check.
                if (strNew1 != "")
                {
                    if (strNew1 == "横向")
                    {
                        if (sheet.PageSetup.Orientation.ToString() != "xlLandscape")
                        { WriteError(strBackError, strError); return 0; }
                    }
                    else
                    {
                        if (sheet.PageSetup.Orientation.ToString() != "xlPortrait")
                        { WriteError(strBackError, strError); return 0; }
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
        //打印页面设置缩放
        private float Biaoge_YeMian_SF(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                if (strStar.Length < 1)
                { WriteError(strBackError, strError); return 0; }
                // This paper-size mapping runs, but only the fit-to-pages settings are compared below.
                String[] EXECL_PAPERSIZE = { "A4" };
                String[] EXECL_PAPERSIZE_VALUE = { "xlPaperA4" };
                for (int i = 0; i < 1; i++)
                {
                    if (EXECL_PAPERSIZE[i].Trim() == strOld.Trim())
                    {
                        strOld = EXECL_PAPERSIZE_VALUE[i].ToString();
                        break;
                    }
                }
                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                // strOld "宽度" checks FitToPagesWide. Any other value, including empty or
                // "xlPaperA4" after the mapping above, checks FitToPagesTall.
                if (strOld != "宽度")
                {
                    // FitToPagesTall is compared as text against strNew1. For example, "1" matches
                    // one page tall. When fitting is off, Excel returns False, which reads as
                    // "False".
                    if (sheet.PageSetup.FitToPagesTall.ToString() != strNew1.ToString())
                    { WriteError(strBackError, strError); return 0; }
                }
                else if (sheet.PageSetup.FitToPagesWide.ToString() != strNew1.ToString())
                { WriteError(strBackError, strError); return 0; }

                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
        //打印页面设置居中方式
        private float Biaoge_YeMian_DY(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);


            try
            {
                // This check uses only the sheet number and strNew1; strStar is neither tested nor
                // used.
                int x = 0; if (strSheet.Trim().Length < 1) x = 1; else
                    x = Convert.ToInt32(strSheet);
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[x];
                // "水平" requires horizontal centering, and every other strNew1, empty included,
                // requires vertical centering, so one row checks only one direction.
                // CenterHorizontally is a bool whose ToString gives "True".
                if (strNew1 == "水平")
                {
                    if (sheet.PageSetup.CenterHorizontally.ToString() != "True")
                    { WriteError(strBackError, strError); return 0; }
                }
                else if (sheet.PageSetup.CenterVertically.ToString() != "True")
                { WriteError(strBackError, strError); return 0; }


                return fltScor;
            }
            catch
            {
                // Bad sheet numbers or COM errors reading PageSetup score 0, the same as a failed
                // comparison.
                WriteError(strBackError, strError);
                return 0;
            }

        }

    }


}
