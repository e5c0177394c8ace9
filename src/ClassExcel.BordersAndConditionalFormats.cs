/*
 * Grades an Excel workbook against one rule row per call. Each method takes the workbook and a
 * DataRow, runs getruler, resolves a cell range on a worksheet, and inspects that range's border
 * styles, its conditional formats or the table it belongs to. The rule fields read after getruler
 * (strStar, strEnd, strSheet, strOld and strNew1 to strNew3) decide which check runs. All methods
 * share one result convention: fltScor when the check holds, otherwise WriteError(strBackError,
 * strError) and 0f. Exceptions from parsing or from the Excel interop calls are caught inside each
 * method and scored like a failed check.
 */
namespace GalneRa
{
    using Excel = Microsoft.Office.Interop.Excel;
    using System;
    using System.Data;
    using System.Text.RegularExpressions;

    internal partial class ClassExcel
    {
        #region 边框颜色
        /// <summary>
        /// 单元格边框颜色
        /// </summary>
        private float Biankuang_Yangs(Excel.Workbook book, DataRow r)
        {
            // LineStyle and Weight hold the expected values as text, because the checks below
            // compare them with the ToString form of the border properties rather than with
            // numbers.
            string LineStyle = "";
            string Weight = "";
            // A missing row is reported and scored zero before getruler is called, so no rule
            // field is read for it.
            if (r == null)
            {
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
            // getruler runs before any rule field is read, and every check below reads those
            // fields after this call.
            this.getruler(r);
            try
            {
                // strNew1 selects the expected pair from a fixed table keyed "无" and "1" to "13".
                // For example, "6" expects LineStyle text "1" and Weight text "2". A key outside
                // the table leaves both expectations empty.
                switch (this.strNew1)
                {
                    case "无":
                        LineStyle = "-4142";
                        Weight = "2";
                        break;
                    case "1":
                        LineStyle = "1";
                        Weight = "1";
                        break;
                    case "2":
                        LineStyle = "-4118";
                        Weight = "2";
                        break;
                    case "3":
                        LineStyle = "5";
                        Weight = "2";
                        break;
                    case "4":
                        LineStyle = "4";
                        Weight = "2";
                        break;
                    case "5":
                        LineStyle = "-4115";
                        Weight = "2";
                        break;
                    case "6":
                        LineStyle = "1";
                        Weight = "2";
                        break;
                    case "7":
                        LineStyle = "5";
                        Weight = "-4138";
                        break;
                    case "8":
                        LineStyle = "13";
                        Weight = "-4138";
                        break;
                    case "9":
                        LineStyle = "4";
                        Weight = "-4138";
                        break;
                    case "10":
                        LineStyle = "-4115";
                        Weight = "-4138";
                        break;
                    case "11":
                        LineStyle = "1";
                        Weight = "-4138";
                        break;
                    case "12":
                        LineStyle = "1";
                        Weight = "4";
                        break;
                    case "13":
                        LineStyle = "-4119";
                        Weight = "4";
                        break;
                }
                // Both corner addresses must be present before the workbook is touched.
                if ((this.strStar.Length < 1) || (this.strEnd.Length < 1))
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                string XStar = "";
                string YStar = "";
                string XEnd = "";
                string YEnd = "";
                // GetXpoint splits each address into two parts through its ref arguments, and an
                // empty part in either address makes it unusable.
                this.GetXpoint(this.strStar, ref XStar, ref YStar);
                this.GetXpoint(this.strEnd, ref XEnd, ref YEnd);
                if ((XStar.Length < 1) || (YStar.Length < 1))
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                if ((XEnd.Length < 1) || (YEnd.Length < 1))
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                int Sheet = 0;
                if (this.strSheet.Trim().Length < 1)
                {
                    Sheet = 1;
                }
                else
                {
                    Sheet = Convert.ToInt32(this.strSheet);
                }
                // A blank sheet field selects the first worksheet, and any other value must parse as an
                // integer. A non-numeric value throws, and the catch below records the error.
                Excel.Worksheet excel = (Excel.Worksheet)book.Worksheets[Sheet];
                // The range spans from the start corner to the end corner on the selected sheet.
                Excel.Range range = excel.get_Range(this.strStar, this.strEnd);
                if (range == null)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                // All four outer edges must carry the expected line style, and a mismatch on any
                // one edge fails the whole range. Inner borders and diagonals are not examined.
                if (((range.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle.ToString() != LineStyle)) || ((range.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle.ToString() != LineStyle)))
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                // Weight is checked only after every edge has passed the style check, and it uses
                // the same all-four-edges rule.
                if (((range.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight.ToString() != Weight) || (range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight.ToString() != Weight)) || ((range.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight.ToString() != Weight) || (range.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight.ToString() != Weight)))
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                // This is reached only when both checks held for every outer edge.
                return this.fltScor;
            }
            catch
            {
                // Exceptions are recorded here and then fall through to the zero return. For
                // example, a non-numeric sheet field or an address Excel rejects both end up here.
                this.WriteError(this.strBackError, this.strError);
            }
            return 0f;
        }

        /// <summary>
        /// 单条边框
        /// </summary>
        private float DanBiankuang_Yangs(Excel.Workbook book, DataRow r)
        {
            // Grades a single border of the range, chosen by strOld: top, bottom, left, right, or
            // one of the two diagonals. strNew1 gives the expected style, as in Biankuang_Yangs.
            string LineStyle = "";
            string Weight = "";
            // Mark becomes 1 when the selected border fails its test. It stays 0 when strOld names
            // none of the six borders, and in that case the score is returned without any border
            // being inspected.
            int Mark = 0;
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);
            try
            {
                // This uses the same table as Biankuang_Yangs plus "任意". That key loads the same
                // pair as "无" so that the border test below can use it as a negative condition.
                switch (strNew1)
                {
                    case "无":
                        LineStyle = "-4142";
                        Weight = "2";
                        break;
                    case "1":
                        LineStyle = "1";
                        Weight = "1";
                        break;
                    case "2":
                        LineStyle = "-4118";
                        Weight = "2";
                        break;
                    case "3":
                        LineStyle = "5";
                        Weight = "2";
                        break;
                    case "4":
                        LineStyle = "4";
                        Weight = "2";
                        break;
                    case "5":
                        LineStyle = "-4115";
                        Weight = "2";
                        break;
                    case "6":
                        LineStyle = "1";
                        Weight = "2";
                        break;
                    case "7":
                        LineStyle = "5";
                        Weight = "-4138";
                        break;
                    case "8":
                        LineStyle = "13";
                        Weight = "-4138";
                        break;
                    case "9":
                        LineStyle = "4";
                        Weight = "-4138";
                        break;
                    case "10":
                        LineStyle = "-4115";
                        Weight = "-4138";
                        break;
                    case "11":
                        LineStyle = "1";
                        Weight = "-4138";
                        break;
                    case "12":
                        LineStyle = "1";
                        Weight = "4";
                        break;
                    case "13":
                        LineStyle = "-4119";
                        Weight = "4";
                        break;
                    case "任意":
                        LineStyle = "-4142";
                        Weight = "2";
                        break;
                }
                // Both corner addresses are needed before the range can be built.
                if ((strStar.Length < 1) || (strEnd.Length < 1))
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                string XStar = "";
                string YStar = "";
                string XEnd = "";
                string YEnd = "";
                // Each address must split into two non-empty parts through GetXpoint, or the row
                // is scored zero.
                GetXpoint(this.strStar, ref XStar, ref YStar);
                GetXpoint(this.strEnd, ref XEnd, ref YEnd);
                if ((XStar.Length < 1) || (YStar.Length < 1))
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                if ((XEnd.Length < 1) || (YEnd.Length < 1))
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                int Sheet = 0;
                if (this.strSheet.Trim().Length < 1)
                {
                    Sheet = 1;
                }
                else
                {
                    Sheet = Convert.ToInt32(this.strSheet);
                }
                Excel.Worksheet excel = (Excel.Worksheet)book.Worksheets[Sheet];
                // The chosen border is read from this whole range, not from a single cell.
                Excel.Range range = excel.get_Range(this.strStar, this.strEnd);
                if (range == null)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // For a specific style, the border fails when either its line style or its weight
                // differs from the expected pair. For "任意" the test is inverted: the border fails
                // only when both values match the "无" pair, so any other drawn style passes. For
                // example, strOld "左边框" with strNew1 "3" passes only when the left edge reads "5"
                // and "2".
                switch (this.strOld)
                {
                    case "上边框":
                        if (strNew1 == "任意")
                        {
                            if ((range.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle.ToString() == LineStyle) && (range.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight.ToString() == Weight))
                            {
                                Mark = 1;
                            }
                        }
                        else if ((range.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight.ToString() != Weight))
                        {
                            Mark = 1;
                        }
                        break;

                    case "下边框":
                        if (strNew1 == "任意")
                        {
                            if ((range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle.ToString() == LineStyle) && (range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight.ToString() == Weight))
                            {
                                Mark = 1;
                            }
                        }
                        else if ((range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight.ToString() != Weight))
                        {
                            Mark = 1;
                        }
                        break;

                    case "左边框":
                        if (strNew1 == "任意")
                        {
                            if ((range.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle.ToString() == LineStyle) && (range.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight.ToString() == Weight))
                            {
                                Mark = 1;
                            }
                        }
                        else if ((range.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight.ToString() != Weight))
                        {
                            Mark = 1;
                        }
                        break;

                    case "右边框":
                        if (strNew1 == "任意")
                        {
                            if ((range.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle.ToString() == LineStyle) && (range.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight.ToString() == Weight))
                            {
                                Mark = 1;
                            }
                        }
                        else if ((range.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight.ToString() != Weight))
                        {
                            Mark = 1;
                        }
                        break;

                    // Diagonals are read from the range's Borders collection in the same way as
                    // the outer edges.
                    case "向下对角线":
                        if (strNew1 == "任意")
                        {
                            if ((range.Borders[Excel.XlBordersIndex.xlDiagonalDown].LineStyle.ToString() == LineStyle) && (range.Borders[Excel.XlBordersIndex.xlDiagonalDown].Weight.ToString() == Weight))
                            {
                                Mark = 1;
                            }
                        }
                        else if ((range.Borders[Excel.XlBordersIndex.xlDiagonalDown].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlDiagonalDown].Weight.ToString() != Weight))
                        {
                            Mark = 1;
                        }
                        break;

                    case "向上对角线":
                        if (strNew1 == "任意")
                        {
                            if ((range.Borders[Excel.XlBordersIndex.xlDiagonalUp].LineStyle.ToString() == LineStyle) && (range.Borders[Excel.XlBordersIndex.xlDiagonalUp].Weight.ToString() == Weight))
                            {
                                Mark = 1;
                            }
                        }
                        else if ((range.Borders[Excel.XlBordersIndex.xlDiagonalUp].LineStyle.ToString() != LineStyle) || (range.Borders[Excel.XlBordersIndex.xlDiagonalUp].Weight.ToString() != Weight))
                        {
                            Mark = 1;
                        }
                        break;
                }
                // Each call checks exactly one border, so Mark reflects only the border named by
                // strOld.
                if (Mark == 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
            }
            return 0f;
        }
        #endregion


        #region 条件格式
        /// <summary>
        /// 条件格式
        /// </summary>
        private float Biaoge_CondiFormat(Excel.Workbook book, DataRow r)
        {
            // jianyan holds the operator name and later its number. min and max hold the two
            // bounds, and yanse holds the text after the first '~', from which the bounds are
            // split.
            string jianyan = "";
            string min = "";
            string yanse = "";
            string max = "";
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);//获取检验点
            try
            {
                if (strStar.Length < 1 || strEnd.Length < 1)//判断选择区域是否存在
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }

                string XStar = "";//起始行
                string YStar = "";//起始列
                string XEnd = "";//结束行
                string YEnd = "";//结束列

                GetXpoint(this.strStar, ref XStar, ref YStar);//截取起始区域
                GetXpoint(this.strEnd, ref XEnd, ref YEnd);//截取结束区域
                if (XStar.Length < 1 || YStar.Length < 1)//判断截取的起始列是否存在
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                if (XEnd.Length < 1 || YEnd.Length < 1)//判断截取的结束列是否存在
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }

                int sheet = 0;
                if (this.strSheet.Trim().Length < 1)
                {
                    sheet = 1;
                }
                else
                {
                    sheet = Convert.ToInt32(this.strSheet);
                }

                Excel.Worksheet sheet1 = (Excel.Worksheet)book.Worksheets[sheet];
                Excel.Range range = sheet1.get_Range(this.strStar, this.strEnd);
                    Excel.Range range2 = sheet1.get_Range(this.strEnd, this.strEnd);
                    Excel.Range range3 = sheet1.get_Range("E16", "E16");
                    // A null range is reported before any conditional format is inspected.
                    if (range == null)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    // strOld selects the kind of rule. "单元格数值" parses up to three value rules from
                    // strNew1, strNew2 and strNew3, and "公式" only requires a conditional format.
                    // Any other value passes without the range being inspected.
                    if (this.strOld.Trim() == "单元格数值")
                    {
                        Regex regex;
                        Match match;
                        Regex regex2;
                        Match match2;
                        if (this.strNew1.Trim() != "")
                        {
                            // The rule text is one leading character, the operator name, '~', the
                            // lower bound, '~', the upper bound and one trailing character. For
                            // "(介于~1~10)", the first '~' is at index 3, so jianyan is "介于" and
                            // yanse is "1~10)". min is then "1" and max is "10", because the last
                            // character of yanse is dropped. Text without '~' gives Index 0, which
                            // makes the Substring length negative, and the catch scores the row
                            // zero.
                            regex = new Regex("~");
                            match = regex.Match(this.strNew1.Trim());
                            jianyan = this.strNew1.Trim().Substring(1, match.Index - 1);
                            yanse = this.strNew1.Trim().Substring(match.Index + 1, (this.strNew1.Length - match.Index) - 1);
                            regex2 = new Regex("~");
                            match2 = regex2.Match(yanse.Trim());
                            min = yanse.Trim().Substring(0, match2.Index);
                            max = yanse.Trim().Substring(match2.Index + 1, (yanse.Length - match2.Index) - 2);
                            // The two arrays are parallel, so the operator name at position i
                            // becomes the number at the same position. For example, "介于" becomes
                            // "1" and "小于或等于" becomes "8". A name not in the list is left as it
                            // is.
                            string[] strOperatorName = new string[] { "介于", "未介于", "等于", "不等于", "大于", "小于", "大于或等于", "小于或等于" };
                            string[] strOperatorNo = new string[] { "1", "2", "3", "4", "5", "6", "7", "8" };
                            for (int i = 0; i < 8; i++)
                            {
                                if (strOperatorName[i].Trim() == jianyan.Trim())
                                {
                                    jianyan = strOperatorNo[i].ToString();
                                    break;
                                }
                            }
                            // Whatever values were parsed, this branch passes only if the range
                            // has at least one conditional format.
                            if (range.FormatConditions.Count <= 0)
                            {

                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                        // strNew2 is parsed as a rule only when it is non-empty and is not one of
                        // the two preset fill names. Those two names are handled under strNew3
                        // "颜色" below.
                        if (((this.strNew2.Trim().ToString() != "浅红填充色深红色文本") && (this.strNew2.Trim().ToString() != "黄填充色深黄色文本")) && (this.strNew2.Trim() != ""))
                        {
                            // The variables are cleared so that nothing from the strNew1 parse
                            // carries into this one.
                            min = "";
                            jianyan = "";
                            yanse = "";
                            max = "";
                            Regex regex3 = new Regex("~");
                            Match match3 = regex3.Match(this.strNew2.Trim());
                            jianyan = this.strNew2.Trim().Substring(1, match3.Index - 1);
                            // Here the trailing character is removed while yanse is taken, so max
                            // runs to the end of yanse. For example, "(大于~5~8)" gives jianyan
                            // "大于", yanse "5~8", min "5" and max "8", and jianyan then becomes
                            // "5".
                            yanse = this.strNew2.Trim().Substring(match3.Index + 1, (this.strNew2.Length - match3.Index) - 2);
                            Regex regex4 = new Regex("~");
                            Match match4 = regex4.Match(yanse.Trim());
                            min = yanse.Trim().Substring(0, match4.Index);
                            max = yanse.Trim().Substring(match4.Index + 1, (yanse.Length - match4.Index) - 1);
                            string[] strOperatorName = new string[] { "介于", "未介于", "等于", "不等于", "大于", "小于", "大于或等于", "小于或等于" };
                            string[] strOperatorNo = new string[] { "1", "2", "3", "4", "5", "6", "7", "8" };
                            for (int j = 0; j < 8; j++)
                            {
                                if (strOperatorName[j].Trim() == jianyan.Trim())
                                {
                                    jianyan = strOperatorNo[j].ToString();
                                    break;
                                }
                            }
                            if (range.FormatConditions.Count <= 0)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                        // With strNew3 "颜色", strNew2 names a preset fill, and either preset
                        // requires at least one conditional format. Other strNew2 values add no
                        // check in this branch.
                        if (this.strNew3.Trim() == "颜色")
                        {
                            if (this.strNew2.Trim() == "浅红填充色深红色文本")
                            {

                                if (range.FormatConditions.Count <= 0)
                                {

                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                            else if (this.strNew2.Trim() == "黄填充色深黄色文本")
                            {

                                if (range.FormatConditions.Count <= 0)
                                {

                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                        }
                        else if ((this.strNew3.Trim() != "") & (this.strNew3.Trim() != "关联"))
                        {

                            min = "";
                            jianyan = "";
                            yanse = "";
                            max = "";
                            Regex regex5 = new Regex("~");
                            Match match5 = regex5.Match(this.strNew3.Trim());
                            jianyan = this.strNew3.Trim().Substring(1, match5.Index - 1);
                            // As in the strNew1 parse, yanse runs to the end of the text. Unlike
                            // that parse, max is then taken to the end of yanse.
                            yanse = this.strNew3.Trim().Substring(match5.Index + 1, (this.strNew3.Length - match5.Index) - 1);
                            Regex regex6 = new Regex("~");
                            Match match6 = regex6.Match(yanse.Trim());
                            min = yanse.Trim().Substring(0, match6.Index);
                            max = yanse.Trim().Substring(match6.Index + 1, (yanse.Length - match6.Index) - 1);
                            string[] strOperatorName = new string[] { "介于", "未介于", "等于", "不等于", "大于", "小于", "大于或等于", "小于或等于" };
                            string[] strOperatorNo = new string[] { "1", "2", "3", "4", "5", "6", "7", "8" };
                            for (int k = 0; k < 8; k++)
                            {
                                if (strOperatorName[k].Trim() == jianyan.Trim())
                                {
                                    jianyan = strOperatorNo[k].ToString();
                                    break;
                                }
                            }
                            // As with the other rules, passing depends only on the range having at
                            // least one conditional format.
                            if (range.FormatConditions.Count <= 0)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                    }
                    else if (this.strOld.Trim() == "公式")
                    {
                        // A formula rule only requires that a conditional format exists; the
                        // formula text itself is not read.
                        if (range.FormatConditions.Count <= 0)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    // This is reached when no branch rejected the range, including any strOld
                    // value that neither branch matches.
                    return this.fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
            }
            return 0f;


        }

        /// <summary>
        /// 条件格式颜色
        /// </summary>
        private float Biaoge_CondiFormatColor(Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);
            try
            {
                // Both corner addresses must be present, as in the other checks.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }

                string XStar = "";
                string YStar = "";
                string XEnd = "";
                string YEnd = "";

                // Each address must split into two non-empty parts, or the row is scored zero.
                GetXpoint(this.strStar, ref XStar, ref YStar);
                GetXpoint(this.strEnd, ref XEnd, ref YEnd);

                if (XStar.Length < 1 || YStar.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                if (XEnd.Length < 1 || YEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }

                int sheet = 0;
                if (this.strSheet.Trim().Length < 1)
                {
                    sheet = 1;
                }
                else
                {
                    // A blank sheet field means the first worksheet. Any other text must parse as
                    // an integer, or the catch scores the row zero.
                    sheet = Convert.ToInt32(this.strSheet);
                }

                Excel.Worksheet sheet1 = (Excel.Worksheet)book.Worksheets[sheet];
                Excel.Range range = sheet1.get_Range(this.strStar, this.strEnd);
                if (range == null)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                string[] strColorName;
                float[] fltColorIndex;

                // A check is reached only when strOld is "单元格数值" or "公式" and strNew1 is "颜色".
                // Every other combination returns the score once the range resolves.
                if (this.strOld.Trim() == "单元格数值")
                {
                    if (this.strNew1.Trim() == "颜色")
                    {
                        // strColorName and fltColorIndex are parallel, so the name at position i
                        // maps to the number at position i. The first 16 names map to 1 through 16
                        // and the other 24 map to 33 through 56. For example, "红色" becomes "3",
                        // and "天蓝", the 17th name, becomes "33".
                        strColorName = new string[]{"黑色","白色","红色","鲜绿","蓝色","黄色","粉红","青绿","深红","绿色","深蓝","深黄","紫色","青色","灰度-25%",
                "灰色-50%","天蓝","浅青绿","浅绿","浅黄","淡蓝","玫瑰红","淡紫","棕黄","浅蓝","宝石蓝","酸橙色","金色","浅桔黄","桔黄","蓝-灰",
                "灰度-50%","深灰蓝","海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                        fltColorIndex = new float[40]
                 {
                  1f, 2f, 3f, 4f,5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f,16f,
				33f, 34f, 35f, 36f, 37f, 38f, 39f, 40f, 41f, 42f, 43f, 44f, 45f, 46f, 47f, 48f,49f, 50f, 51f, 52f, 53f, 54f, 55f, 56f
				};

                        for (int i = 0; i < 40; ++i)
                        {
                            if (strColorName[i].Trim() == this.strNew2.Trim())
                            {
                                // strNew2 is overwritten with the number's text, so any later read
                                // of strNew2 sees the number rather than the name. A name not in
                                // the list stays unchanged.
                                this.strNew2 = fltColorIndex[i].ToString();
                                break;
                            }
                        }
                        // "非黑" is not in the list, so it survives the loop unchanged. Both this
                        // branch and the else branch require at least one conditional format on
                        // the range.
                        if (this.strNew2 == "非黑")
                        {
                            if (range.FormatConditions.Count <= 0)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                        else if (range.FormatConditions.Count <= 0)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                }
                else if (this.strOld.Trim() == "公式")
                {
                    if (this.strNew1.Trim() == "颜色")
                    {
                        strColorName = new string[]{"黑色","白色","红色","鲜绿","蓝色","黄色","粉红","青绿","深红","绿色","深蓝","深黄","紫色","青色","灰度-25%",
                "灰色-50%","天蓝","浅青绿","浅绿","浅黄","淡蓝","玫瑰红","淡紫","棕黄","浅蓝","宝石蓝","酸橙色","金色","浅桔黄","桔黄","蓝-灰","灰度-50%",
                "深灰蓝","海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                        fltColorIndex = new float[40]
                 {
                  1f, 2f, 3f, 4f,5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f,16f,
				33f, 34f, 35f, 36f, 37f, 38f, 39f, 40f, 41f, 42f, 43f, 44f, 45f, 46f, 47f, 48f,49f, 50f, 51f, 52f, 53f, 54f, 55f, 56f
				};
                        for (int i = 0; i < 40; i++)
                        {
                            if (strColorName[i].Trim() == this.strNew2.Trim())
                            {
                                // The same in-place replacement of strNew2 applies in the formula
                                // branch.
                                this.strNew2 = fltColorIndex[i].ToString();
                                break;
                            }
                        }
                        // Passing depends on the range having at least one conditional format,
                        // whatever color was named.
                        if (range.FormatConditions.Count <= 0)
                        {

                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
            }
            return 0f;
        }
        #endregion


        #region  表格套用格式
        /// <summary>
        /// 表格套用格式
        /// </summary>
        private float Biaoge_Theme(Excel.Workbook book, DataRow r)
        {
            // star1 and end1 start as the first characters of the two addresses, and the loops
            // below replace them with column numbers.
            string star1 = "";//起始单元格的列
            string end1 = "";//结束单元格的列
            // Mark becomes 1 when the table check below fails.
            int Mark = 0;
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);
            try
            {
                if (strStar.Length < 1 || strEnd.Length < 1)//判断开始与结束一项是否有值
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                string XStar = "";
                string YStar = "";
                string XEnd = "";
                string YEnd = "";
                GetXpoint(this.strStar, ref XStar, ref YStar);//截取开始中的列
                GetXpoint(this.strEnd, ref XEnd, ref YEnd);//截取结束中的列
                if ((XStar.Length < 1) || (YStar.Length < 1))
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                if ((XEnd.Length < 1) || (YEnd.Length < 1))
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                int Sheet = 0;
                if (this.strSheet.Trim().Length < 1)
                {
                    Sheet = 1;
                }
                else
                {
                    Sheet = Convert.ToInt32(this.strSheet);
                }
                Excel.Worksheet sheet1 = (Excel.Worksheet)book.Worksheets[Sheet];
                // range runs down the start column and range2 runs down the end column, both from
                // the start row to the end row. Both take the column as the first character of an
                // address, so they assume single-letter columns. For example, strStar "B3" with
                // strEnd "F9" gives range B3:B9 and range2 F3:F9.
                Excel.Range range = sheet1.get_Range(this.strStar, this.strStar.Substring(0, 1) + this.strEnd.Substring(1, this.strEnd.Length - 1));
                Excel.Range range2 = sheet1.get_Range(this.strEnd.Substring(0, 1) + this.strStar.Substring(1, this.strStar.Length - 1), this.strEnd);
                // range3 is the full rectangle, and it is the range whose table is checked below.
                Excel.Range range3 = sheet1.get_Range(this.strStar, this.strEnd);
                star1 = this.strStar.Substring(0, 1);//截取开始中的列
                end1 = this.strEnd.Substring(0, 1);//截取结束中的列
                // Parallel tables map a letter to its column number, from "A" to 1 through "Z" to
                // 26. The comparison is case-sensitive and stops at the first match.
                string[] strColumnLetter = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
                float[] fltColumnNo = new float[26]
                 {
                  1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f,16f,
				17f, 18f, 19f, 20f, 21f, 22f, 23f, 24f, 25f, 26f
				};
                for (int j = 0; j < 40; j++)
                {
                    if (strColumnLetter[j].Trim() == star1.Trim())
                    {
                        star1 = fltColumnNo[j].ToString();//转换为列表
                        break;
                    }
                }
                for (int k = 0; k < 40; k++)
                {
                    if (strColumnLetter[k].Trim() == end1.Trim())
                    {
                        end1 = fltColumnNo[k].ToString();//转换为列表
                        break;
                    }
                }
                // end1 is capped at 5. For strEnd "H12", end1 goes from "H" to "8" and then to
                // "5".
                if (Convert.ToInt16(end1) > 5)
                {
                    end1 = "5";
                }
                // A null range is reported before the table is read.
                if (range == null)
                {

                    WriteError(strBackError, strError);
                    return 0f;
                }

                // The range passes only when the table reached through range3.ListObject has both
                // a non-empty style text and a non-empty name. Any exception while these
                // properties are read is scored zero by the catch.
                if ((range3.ListObject.TableStyle.ToString() == "") || (range3.ListObject.Name.ToString() == ""))
                {
                    Mark = 1;
                }
                else
                {
                    Mark = 0;
                }

                if (Mark == 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // This is reached only when the table has both a style and a name.
                return this.fltScor;
            }
            catch
            {
                // Exceptions from address slicing, column conversion or the interop reads are
                // recorded here and end in the zero return.
                WriteError(strBackError, strError);
            }
            return 0f;

        }
        #endregion
    }

}
