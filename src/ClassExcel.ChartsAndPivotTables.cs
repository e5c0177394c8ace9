/*
 * Scores rule rows against an open Excel workbook. Each Biaoge_ method takes a Workbook and a
 * DataRow, calls getruler on the row, then reads the shared fields strSheet, strStar, strEnd,
 * strOld and strNew1 to strNew3 to locate a sheet, range, chart or sparkline group and compare its
 * state with expected values. A passed check returns fltScor. A null row, a missing field, a
 * mismatch or any exception from Excel calls WriteError(strBackError, strError) and returns 0.
 * Every chart check except Biaoge_ChartsQushiXian finds its chart through GetfirtChart, which
 * counts through the sheet's ChartObjects to the n-th one; CreatPivotTable runs the same walk over
 * PivotTables. The fields are shared instance state, so getruler must run on a row before that
 * row's checks, and Biaoge_xilie rewrites strNew1 in place.
 */
using Microsoft.Office.Interop.Excel;

#region 回到OFFICE文件类
namespace GalneRa
{
    partial class ClassExcel
    {
        //新建表格
        private float Biaoge_Xinj(Workbook book, System.Data.DataRow r)
        {
            // A null row cannot be passed to getruler, so the check fails at once without touching
            // the workbook.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strStar, strEnd, strSheet, fltScor and the other fields read below are the ones in
            // place after this call, so it must come before any of them is read.
            getruler(r);
            try
            {
                // Both corners of the range are required; an empty start or end address fails
                // before any Excel call is made.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    string tmm = "";
                    string tmm1 = "";
                    string tnn = "";
                    string tnn1 = "";
                    // GetXpoint runs on each corner address and must fill both of its out strings;
                    // an empty result for either corner fails the check.
                    GetXpoint(strStar, ref tmm, ref tmm1);
                    GetXpoint(strEnd, ref tnn, ref tnn1);

                    if (tmm.Length < 1 || tmm1.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    if (tnn.Length < 1 || tnn1.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // A blank sheet field gives index 1, the first sheet, as Excel sheet collections
                    // count from 1. A failed lookup ends in the catch with 0 points.
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    // The range spans the two corner addresses, so the border test below looks at
                    // the outer edges of the whole block, not at each cell inside it.
                    Range NowRange1 = st1.get_Range(strStar, strEnd);
                    // LineStyle comes back as a boxed number, so it is printed and compared with
                    // the printed value of xlLineStyleNone. The check passes only when none of the
                    // four outer edges carries a line; a line on any single edge gives 0.
                    if (NowRange1.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].LineStyle.ToString() != ((int)Microsoft.Office.Interop.Excel.XlLineStyle.xlLineStyleNone).ToString() ||
                        NowRange1.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle.ToString() != ((int)Microsoft.Office.Interop.Excel.XlLineStyle.xlLineStyleNone).ToString() ||
                        NowRange1.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].LineStyle.ToString() != ((int)Microsoft.Office.Interop.Excel.XlLineStyle.xlLineStyleNone).ToString() ||
                        NowRange1.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle.ToString() != ((int)Microsoft.Office.Interop.Excel.XlLineStyle.xlLineStyleNone).ToString())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // All tests have passed, so the row's score is returned.
                    return fltScor;
                }
            }
            catch
            {
                // Any COM or conversion error, such as a non-numeric sheet field or an address
                // Excel rejects, ends here with 0 instead of stopping the scoring run.
                WriteError(strBackError, strError);
                return 0;
            }
        }
    

        //统计表
        private float Biaoge_Tongji(Workbook book, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);

            try
            {
                // strStar and strEnd are required even though the checked cell comes from strNew2,
                // because the formula mode below uses them as its two regular expressions.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    string tmm = "";
                    string tmm1 = "";
                    // The mode must be one of the two keywords; any other value fails before the
                    // workbook is read.
                    if (strNew1 != "公式" && strNew1 != "内容")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // Only the start address goes through GetXpoint here; strEnd is never parsed
                    // as a cell.
                    GetXpoint(strStar, ref tmm, ref tmm1);
                    if (tmm.Length < 1 || tmm1.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    // Both corners are strNew2, so exactly one cell is read.
                    Range NowRange1 = st1.get_Range(strNew2, strNew2);
                    string ss1 = "";
                    string ss2 = "";
                    if (strNew1.Trim().ToString() == "内容")
                    {
                        // When the displayed text carries either the full-width or the half-width
                        // yen sign, the first and last characters are dropped from both sides
                        // before comparing. Example: "¥ 1,200.00" loses its space to become
                        // "¥1,200.00", and Substring(1, 9 - 2) gives "1,200.0"; strNew3
                        // "¥1,200.00" trimmed the same way also gives "1,200.0", so they match.
                        if (NowRange1.Text.ToString().Trim().Contains("￥") || NowRange1.Text.ToString().Trim().Contains("¥"))
                        {
                            // A value shorter than two characters, either here or in strNew3,
                            // makes Substring throw, which lands in the catch with 0.
                            ss1 = NowRange1.Text.ToString().Trim().Replace(" ", "").Substring(1, NowRange1.Text.ToString().Trim().Replace(" ", "").Length - 2);
                            ss2 = strNew3.Trim().Substring(1, strNew3.Trim().Length - 2);
                        }
                        else
                        {
                            // Without a yen sign, the trimmed display text must equal the trimmed
                            // strNew3 exactly, so the number format of the cell counts.
                            ss1 = NowRange1.Text.ToString().Trim();
                            ss2 = strNew3.Trim();

                        }
                        if (ss1 != ss2)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strNew1.Trim().ToString() == "公式")
                    {
                        // strStar and strEnd serve as regular expression patterns here. The same
                        // strStar must therefore pass GetXpoint above and also parse as a pattern;
                        // a pattern Regex rejects throws into the catch.
                        System.Text.RegularExpressions.Regex sa1 = new System.Text.RegularExpressions.Regex(strStar.Trim().ToString());
                        System.Text.RegularExpressions.Regex SA2 = new System.Text.RegularExpressions.Regex(strEnd.Trim().ToString());
                        // Both patterns are tried on the cell's formula text, and each must find a
                        // match somewhere in it.
                        System.Text.RegularExpressions.Match Sm1 = sa1.Match(NowRange1.Formula.ToString() ?? "");
                        System.Text.RegularExpressions.Match Sm2 = SA2.Match(NowRange1.Formula.ToString() ?? "");
                        // The displayed value is compared by the same yen-aware rule as the
                        // content mode, so formula mode needs both a matching formula and a
                        // matching value.
                        if (NowRange1.Text.ToString().Trim().Contains("￥") || NowRange1.Text.ToString().Trim().Contains("¥"))
                        {
                            ss1 = NowRange1.Text.ToString().Trim().Replace(" ", "").Substring(1, NowRange1.Text.ToString().Trim().Replace(" ", "").Length - 2);
                            ss2 = strNew3.Trim().Substring(1, strNew3.Trim().Length - 2);
                        }
                        else
                        {
                            ss1 = NowRange1.Text.ToString().Trim();
                            ss2 = strNew3.Trim();

                        }
                        // A pattern without a match, or a value mismatch, gives 0.
                        if (!Sm1.Success || !Sm2.Success || ss1 != ss2)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        //公式
        private float Biaoge_FormsFormula(Workbook book, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    string tmm = "";
                    string tmm1 = "";
                    // Here strOld picks the mode, unlike Biaoge_Tongji, which reads it from
                    // strNew1. strNew1 then holds either the 去格式 flag or the formula pattern, and
                    // strNew2 holds the expected value.
                    if (strOld != "公式" && strOld != "内容")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    GetXpoint(strStar, ref tmm, ref tmm1);
                    if (tmm.Length < 1 || tmm1.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    // The whole strStar:strEnd range is read, and its Text is what the comparisons
                    // below use.
                    Range NowRange1 = st1.get_Range(strStar, strEnd);
                    string ss1;
                    if (strOld.ToString() == "内容")
                    {
                        // With 去格式, spaces and both yen signs are stripped from the display text
                        // and from strNew2 before an exact compare. Example: "¥ 3,500" and "3,500"
                        // both become "3,500" and pass.
                        if (strNew1.ToString().Trim() == "去格式")
                        {
                            if (NowRange1.Text.ToString().Trim().Replace(" ", "").Replace("¥","").Replace("￥","") != strNew2.Replace(" ", "").Replace("¥","").Replace("￥",""))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            // Otherwise, the separators that strNew2 contains decide which
                            // separators are stripped from the display text before a containment
                            // test.
                            ss1 = NowRange1.Text.ToString().Trim();
                            if (!strNew2.Contains(",") && !strNew2.Contains("."))
                            {
                                // When strNew2 has neither a comma nor a dot, spaces, commas and
                                // dots are all removed from the text, which must then contain
                                // strNew2 without spaces. Example: "1,234.50" becomes "123450",
                                // which contains "12345".
                                if (!ss1.Replace(" ", "").Replace(",", "").Replace(".", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else if (!strNew2.Contains(",") && strNew2.Contains("."))
                            {
                                // When strNew2 has only a dot, commas and spaces go but the dot
                                // stays. Example: "1,234.50" becomes "1234.50", which contains
                                // "1234.5".
                                if (!ss1.Replace(" ", "").Replace(",", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else if (strNew2.Contains(",") && !strNew2.Contains("."))
                            {
                                // When strNew2 has only a comma, dots and spaces go but commas
                                // stay. Example: "1,234.50" becomes "1,23450", which contains
                                // "1,234" but not "1,234.5".
                                if (!ss1.Replace(" ", "").Replace(".", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                {
                                    // When strNew2 has both a comma and a dot, containment is not
                                    // used: the text without spaces must equal strNew2 without
                                    // spaces.
                                    if (ss1.Replace(" ", "") != strNew2.Replace(" ", ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                    else if (strOld.ToString() == "公式")
                    {
                        // The pattern and the formula are both lowercased, so letter case in
                        // function names does not matter; a pattern Regex cannot parse throws into
                        // the catch.
                        System.Text.RegularExpressions.Regex sa1 = new System.Text.RegularExpressions.Regex(strNew1.ToLower().ToString());
                        // Match.Index is 0 when nothing matches, so every test below that needs
                        // Sm.Index > 0 demands a match that also starts after the first character
                        // of the formula. A match at position 0 fails just like no match.
                        System.Text.RegularExpressions.Match Sm = sa1.Match(NowRange1.Formula.ToString().ToLower() ?? "");
                        // When the expected value has no half-width yen sign, that sign is also
                        // removed from the display text before the same four separator cases. Each
                        // case returns, so control never leaves this block by falling through.
                        if (!strNew2.Replace(" ", "").Contains("¥"))
                        {
                            // Only the half-width yen sign is removed here, so a full-width one
                            // stays in ss1.
                            ss1 = NowRange1.Text.ToString().Trim().Replace(" ", "").Replace("¥", "");
                            if (!strNew2.Contains(",") && !strNew2.Contains("."))
                            {
                                // Example: formula "=SUM(A1:A3)" with pattern "sum" matches at
                                // index 1, and display "1,200.00" stripped to "120000" contains an
                                // expected "1200", so fltScor is returned.
                                if (Sm.Index > 0 && ss1.Trim().Replace(" ", "").Replace(",", "").Replace(".", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    {
                                        return fltScor;
                                    }
                                }

                            WriteError(strBackError, strError);
                            return 0;
                            }
                            else if (!strNew2.Contains(",") && strNew2.Contains("."))
                            {
                                if (Sm.Index > 0 && ss1.Trim().Replace(" ", "").Replace(",", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    {
                                        return fltScor;
                                    }
                                }
                            WriteError(strBackError, strError);
                            return 0;
                            }
                            else if (strNew2.Contains(",") && !strNew2.Contains("."))
                            {
                                if (Sm.Index > 0 && ss1.Trim().Replace(" ", "").Replace(".", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    {
                                        return fltScor;
                                    }
                                }
                            WriteError(strBackError, strError);
                            return 0;
                            }
                            else
                            {
                                if (Sm.Index > 0 && ss1.Trim().Replace(" ", "") == strNew2.Replace(" ", ""))
                                {
                                    {
                                        return fltScor;
                                    }
                                }
                            WriteError(strBackError, strError);
                            return 0;
                            }
                        }
                        // Reached only when strNew2 contains the half-width yen sign, so the
                        // display text keeps it. Example: an expected "¥1200" is found in
                        // "¥1,200.00" once commas and dots are stripped to "¥120000".
                        ss1 = NowRange1.Text.ToString().Trim();
                        if (!strNew2.Contains(",") && !strNew2.Contains("."))
                        {
                            if (Sm.Index >0 && ss1.Trim().Replace(" ", "").Replace(",", "").Replace(".", "").Contains(strNew2.Replace(" ", "")))
                            {
                                {
                                    return fltScor;
                                }
                            }

                            WriteError(strBackError, strError);
                            return 0;
                        }
                        else if (!strNew2.Contains(",") && strNew2.Contains("."))
                        {
                            // As in the content mode, with only a dot in strNew2 the dot is kept
                            // and the commas are dropped, and the formula must also match past its
                            // first character.
                            if (Sm.Index > 0 && ss1.Trim().Replace(" ", "").Replace(",", "").Contains(strNew2.Replace(" ", "")))
                            {
                                {
                                    return fltScor;
                                }
                            }
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        else if (strNew2.Contains(",") && !strNew2.Contains("."))
                        {
                            if (Sm.Index > 0 && ss1.Trim().Replace(" ", "").Replace(".", "").Contains(strNew2.Replace(" ", "")))
                            {
                                {
                                    return fltScor;
                                }
                            }
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        else
                        {
                            // With both separators in strNew2, the display text must equal it
                            // exactly once spaces are removed, and the formula must still match.
                            if (Sm.Index>0 && ss1.Trim().Replace(" ", "") == strNew2.Replace(" ", ""))
                            {
                                {
                                    return fltScor;
                                }
                            }


                        WriteError(strBackError, strError);
                        return 0;
                        }
                    }
                    // Every path through the 公式 branch returns before this point, so only a
                    // passing 内容 check reaches it.
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// Returns the chart object at a 1-based position given as text, or null when the text is
        /// not an integer or no chart is found at that position within the first 29 slots.
        /// </summary>
        private Microsoft.Office.Interop.Excel.ChartObject GetfirtChart(Worksheet st, string ChartIndex)
        {
            // nIndex1 counts the charts found so far and starts at 1, so it can be compared
            // directly with the requested position.
            int nIndex1 = 1;
            int nIndex2 = 0;
            try
            {
                // An empty or non-numeric position gives null, which every caller turns into a
                // failed check.
                nIndex2 = System.Convert.ToInt32(ChartIndex.Trim());
            }
            catch
            {
                return null;
            }

            Microsoft.Office.Interop.Excel.ChartObject chartObj = null;
            // Only indexes 1 to 29 are probed. Positions of 30 or more, and zero or negative ones,
            // never match and return null.
            for (int i = 1; i < 30; i++)
            {
                try
                {
                    // An index beyond the sheet's count throws; the empty catch swallows it and
                    // the loop moves on without advancing the counter. Example: with two charts
                    // and ChartIndex "2", i=1 finds a chart and the counter goes from 1 to 2, then
                    // i=2 finds the second chart and returns it.
                    chartObj = (Microsoft.Office.Interop.Excel.ChartObject)(st.ChartObjects(i));
                    if (chartObj == null)
                        continue;
                    if (nIndex1 == nIndex2)
                        return chartObj;
                    nIndex1 = nIndex1 + 1;
                }
                catch
                {

                }
            }
            return null;
        }

        /// <summary>
        /// Looks up, and does not create, the pivot table at a 1-based position given as text,
        /// using the same probe-and-count walk as GetfirtChart over PivotTables.
        /// </summary>
        private Microsoft.Office.Interop.Excel.PivotTable CreatPivotTable(Worksheet st, string ChartIndex)
        {
            int nIndex1 = 1;
            int nIndex2 = 0;
            try
            {
                // A position that does not convert to an integer returns null before any pivot
                // table is read.
                nIndex2 = System.Convert.ToInt32(ChartIndex.Trim());
            }
            catch
            {
                return null;
            }
            Microsoft.Office.Interop.Excel.PivotTable pivotTab = null;
            for (int i = 1; i < 30; i++)
            {
                try
                {
                    // A missing index throws and is swallowed, so asking for more pivot tables
                    // than the sheet holds ends in null after the 29 probes.
                    pivotTab = (Microsoft.Office.Interop.Excel.PivotTable)(st.PivotTables(i));
                    if (pivotTab == null)
                        continue;
                    if (nIndex1 == nIndex2)
                        return pivotTab;
                    nIndex1 = nIndex1 + 1;
                }
                catch
                {

                }
            }
            return null;
        }

        //图例位置
        private float Biaoge_TLWei(Workbook book, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);

            try
            {
                // strStar is the chart position and strNew1 is the expected legend setting; both
                // must be non-empty.
                if (strStar.Length < 1 || strNew1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    // strStar is read as a 1-based chart position on the chosen sheet, not as a
                    // cell address.
                    Microsoft.Office.Interop.Excel.ChartObject chartObj = GetfirtChart(st1, strStar);
                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // strOld toggles a check on the legend's Shadow property: 显示图例 fails when
                    // Shadow is on, 无 fails when it is off, and any other value skips the check.
                    if (strOld == "显示图例")
                    {
                        // Shadow is printed and lowercased, so the Boolean is compared as the text
                        // "true" or "false".
                        if (chartObj.Chart.Legend.Shadow.ToString().ToLower() == "true")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "无")
                    {
                        if (chartObj.Chart.Legend.Shadow.ToString().ToLower() == "false")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    // A one-character strNew1 passes the empty test above but skips the position
                    // check. Text that matches none of the cases also leaves the position
                    // unchecked and the method passes.
                    if (strNew1.Length > 1)
                    {
                        string str1 = strNew1.Trim();
                        switch (str1)
                        {
                            case "底部":
                                // Position is compared by enum name, so only the exact named
                                // position passes.
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionBottom.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "右上角":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionCorner.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "靠上":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionTop.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "靠右":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionRight.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "靠左":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionLeft.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "清除":
                                // Passes only when the chart has no legend.
                                if (chartObj.Chart.HasLegend)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                        }
                    }
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //图例位置
        private float Biaoge_TLWeiZhi(Workbook book, System.Data.DataRow r)
        {
            // The body repeats Biaoge_TLWei line for line, so a change to one of them must be made
            // in the other to keep the two checks alike.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);

            try
            {
                if (strStar.Length < 1 || strNew1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    Microsoft.Office.Interop.Excel.ChartObject chartObj = GetfirtChart(st1, strStar);
                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // The same Shadow toggle as in Biaoge_TLWei; any error reading the legend ends
                    // in the catch with 0.
                    if (strOld == "显示图例")
                    {
                        if (chartObj.Chart.Legend.Shadow.ToString().ToLower() == "true")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "无")
                    {
                        if (chartObj.Chart.Legend.Shadow.ToString().ToLower() == "false")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    if (strNew1.Length > 1)
                    {
                        string str1 = strNew1.Trim();
                        switch (str1)
                        {
                            case "底部":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionBottom.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "右上角":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionCorner.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "靠上":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionTop.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "靠右":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionRight.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "靠左":
                                if (chartObj.Chart.Legend.Position.ToString() != Microsoft.Office.Interop.Excel.XlLegendPosition.xlLegendPositionLeft.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "清除":
                                // Passes only when the chart has no legend.
                                if (chartObj.Chart.HasLegend)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                        }
                    }
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //图表轴
        private float Biaoge_Zhou(Workbook book, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Only the chart position is required. strNew1, strNew2 and strNew3 each enable
                // their own axis check only when longer than one character.
                if (strStar.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    Microsoft.Office.Interop.Excel.ChartObject chartObj = GetfirtChart(st1, strStar);
                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (strNew1.Length > 1)
                    {
                        // The primary category axis is read before the switch, except for the
                        // "无分类" case, which only asks whether that axis exists.
                        Microsoft.Office.Interop.Excel.Axis axis1 = strNew1.Trim() == "无分类" ? null : (Microsoft.Office.Interop.Excel.Axis)chartObj.Chart.Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
                        string str1 = strNew1.Trim();
                        switch (str1)
                        {

                            case "自动":
                                // CategoryType is compared by enum name. These three cases need
                                // the category axis fetched above, and any error reading it ends
                                // in the catch.
                                if (axis1.CategoryType.ToString() != Microsoft.Office.Interop.Excel.XlCategoryType.xlAutomaticScale.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "分类":
                                if (axis1.CategoryType.ToString() != Microsoft.Office.Interop.Excel.XlCategoryType.xlCategoryScale.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "时间刻度":
                                if (axis1.CategoryType.ToString() != Microsoft.Office.Interop.Excel.XlCategoryType.xlTimeScale.ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "无分类":
                                // get_HasAxis returns an object, which is printed and lowercased
                                // for the compare; the check passes only when the primary category
                                // axis is absent.
                                if (chartObj.Chart.get_HasAxis(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary).ToString().ToLower() == "true")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                        }
                    }
                    // strNew2 is trimmed only for the length test. The equality tests use the
                    // stored value, so surrounding spaces make neither keyword match and the value
                    // axis goes unchecked.
                    if (strNew2.Trim().Length > 1)
                    {
                        if (strNew2 == "有数值")
                        {
                            // 有数值 requires the primary value axis to be present; 无数值 below
                            // requires it to be absent.
                            if (chartObj.Chart.get_HasAxis(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary).ToString().ToLower() != "true")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2 == "无数值")
                        {
                            if (chartObj.Chart.get_HasAxis(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary).ToString().ToLower() != "false")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    if (strNew3.Trim().Length > 1)
                    {
                        // The same present-or-absent pair for the primary series axis, driven by
                        // strNew3.
                        if (strNew3 == "有系列")
                        {
                            if (chartObj.Chart.get_HasAxis(Microsoft.Office.Interop.Excel.XlAxisType.xlSeries, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary).ToString().ToLower() != "true")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew3 == "无系列")
                        {
                            if (chartObj.Chart.get_HasAxis(Microsoft.Office.Interop.Excel.XlAxisType.xlSeries, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary).ToString().ToLower() != "false")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //图表系列
        private float Biaoge_xilie(Workbook book, System.Data.DataRow r)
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
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    Microsoft.Office.Interop.Excel.ChartObject chartObj = GetfirtChart(st1, strStar);
                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // The two keywords are rewritten to the enum names that PlotBy prints. strNew1
                    // is a shared field, so the rewritten value stays in it after this method
                    // returns.
                    if (strNew1.Trim().ToString() == "行")
                    {
                        strNew1 = "xlRows";
                    }
                    if (strNew1.Trim().ToString() == "列")
                    {
                        strNew1 = "xlColumns";
                    }
                    // PlotBy is compared as text with strNew1, so a row may also give the enum
                    // name directly. A PlotBy that prints as "2042" passes whatever strNew1 holds.
                    if (chartObj.Chart.PlotBy.ToString() == strNew1 || chartObj.Chart.PlotBy.ToString() == "2042")
                    {
                        return fltScor;
                    }

                    // Any other PlotBy value fails the check.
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
        

        //图表名称
        private float Biaoge_Mingc(Workbook book, System.Data.DataRow r)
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
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                {
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    Microsoft.Office.Interop.Excel.ChartObject chartObj = GetfirtChart(st1, strStar);
                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // The title is trimmed but strNew1 is not, so spaces around the expected name
                    // make the compare fail; a title that cannot be read ends in the catch.
                    if (chartObj.Chart.ChartTitle.Text.Trim() != strNew1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //显示迷你图
        private float Biaoge_MiniChartsShow(Workbook book, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                {
                    // No field is checked up front here; an empty or bad address simply makes
                    // get_Range fail into the catch.
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    // strOld picks between two groups of flags: 高低 checks the high, low and
                    // negative points, and any other value checks the first point, last point and
                    // markers. Each flag is tested only when its field holds the keyword, so a row
                    // with none of them passes without reading the sparklines.
                    if (strOld == "高低")
                    {
                        if (strNew1 == "高点")
                        {
                            // SparklineGroups[1] is the first sparkline group in the range; a
                            // range without sparklines throws into the catch.
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Highpoint.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2 == "低点")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Lowpoint.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew3 == "负点")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Negative.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // The first-point, last-point and marker checks fetch the range and its
                        // first group again for each flag, the same way as the 高低 group above.
                        if (strNew1 == "首点")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Firstpoint.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2 == "尾点")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Lastpoint.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew3 == "标记")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Markers.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //趋势线
        private float Biaoge_ChartsQushiXian(Workbook book, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                {
                    int nIndex1 = 0;
                    if (strSheet.Trim().Length < 1)
                        nIndex1 = 1;
                    else
                        nIndex1 = System.Convert.ToInt32(strSheet);
                    Worksheet st1 = (Worksheet)book.Worksheets[nIndex1];
                    // The chart is taken straight from ChartObjects by the integer in strStar, not
                    // through GetfirtChart. This runs on every path, so strStar must parse and
                    // name an existing chart even when only the sparkline checks below are used.
                    Microsoft.Office.Interop.Excel.ChartObject chartObj = (Microsoft.Office.Interop.Excel.ChartObject)st1.ChartObjects(System.Convert.ToInt32(strStar.Trim()));
                    // 类型 checks the first trendline of the first series, and each of the three
                    // flags adds its own condition; a chart without a series or trendline throws
                    // into the catch.
                    if (strOld == "类型")
                    {
                        if (strNew1 == "线性")
                        {
                            // When 线性 is asked for, the trendline type must be linear; with any
                            // other strNew1, the type is not tested.
                            if (((Microsoft.Office.Interop.Excel.Trendline)((Microsoft.Office.Interop.Excel.Series)chartObj.Chart.SeriesCollection(1)).Trendlines(1)).Type != Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2 == "显示公式")
                        {
                            // 显示公式 requires the trendline equation to be shown, and 显示R平方值 below
                            // requires the R-squared value to be shown.
                            if (((Microsoft.Office.Interop.Excel.Trendline)((Microsoft.Office.Interop.Excel.Series)chartObj.Chart.SeriesCollection(1)).Trendlines(1)).DisplayEquation == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew3 == "显示R平方值")
                        {
                            if (((Microsoft.Office.Interop.Excel.Trendline)((Microsoft.Office.Interop.Excel.Series)chartObj.Chart.SeriesCollection(1)).Trendlines(1)).DisplayRSquared == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // The else branch repeats the sparkline checks of Biaoge_MiniChartsShow
                        // over strStar:strEnd.
                        if (strNew1 == "首点")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Firstpoint.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2 == "尾点")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Lastpoint.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew3 == "标记")
                        {
                            if (st1.get_Range(strStar, strEnd).SparklineGroups[1].Points.Markers.Visible == false)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    // Reached when every requested trendline or sparkline flag holds, including
                    // when no flag field carried a keyword.
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

    }
}
#endregion
