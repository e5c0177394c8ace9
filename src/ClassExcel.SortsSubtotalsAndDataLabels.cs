/*
 * Scores spreadsheet tasks in an Excel workbook through the Interop API: sorted blocks, sorted
 * numeric or text columns, subtotal result cells and the data-label type of a chart. Every checker
 * takes a rule row r and calls getruler(r) before anything else. It then reads the shared fields
 * strStar, strEnd, strSheet, strOld, strNew1, strNew2 and strNew3, so that call must stay first. A
 * blank strSheet picks worksheet 1; otherwise its text is the 1-based sheet index. Each checker
 * returns fltScor when the check passes. On a null row, a failed check or any exception it calls
 * WriteError(strBackError, strError) and returns 0, so a throwing Interop or Convert call counts
 * as a wrong answer instead of escaping.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.Data.OleDb;

namespace GalneRa
{
    partial class ClassExcel
    {
        /// <summary>
        /// 检查表格排序是否正确。
        /// </summary>
        /// <returns></returns>
        private float Biaoge_Paix(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            // A null rule row cannot be scored, so the error is logged and the task gets 0 before
            // getruler is reached.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every field check below runs after this call and reads strStar, strEnd, strSheet and
            // the strNew fields, so nothing may move above it.
            getruler(r);
            #region
            try
            {
                // strStar and strEnd are the two corner cells of the block to check, and both must
                // be non-empty.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                string strTuD = "";
                string strTuX = "";
                // GetXpoint fills two out strings from each corner address. If any of the four
                // comes back empty, the task fails; strTuD is used again later to build the header
                // addresses.
                GetXpoint(strStar, ref strTuD, ref strTuX);
                string strBiaoD = "";
                string strBiaoX = "";
                GetXpoint(strEnd, ref strBiaoD, ref strBiaoX);
                if (strTuD.Length < 1 || strTuX.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strBiaoD.Length < 1 || strBiaoX.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                int i;
                // An empty sheet field means index 1. Otherwise the text must parse as an integer,
                // or the catch below scores the task as wrong.
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);
                Microsoft.Office.Interop.Excel.Worksheet wSheet;
                // An index past the number of sheets throws here, and the catch scores 0.
                wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                ChartObject co = GetfirtChart(wSheet, "1");

                Microsoft.Office.Interop.Excel.Range wRange, wRangeorg, wRangebo;
                wRange = wSheet.get_Range(strStar, strEnd);
                wRangeorg = wSheet.get_Range(strStar, strStar);
                int iTi1 = wRangeorg.Row;
                wRangebo = wSheet.get_Range(strEnd, strEnd);
                int iTi2 = wRangebo.Row;
                // wRangeA1 is the single cell in column A on the block's first row. The sorts
                // below are called on this cell, not on wRange, so Excel sorts the region around
                // it.
                Microsoft.Office.Interop.Excel.Range wRangeA1 = wSheet.get_Range("A" + iTi1.ToString(), "A" + iTi1.ToString());
             
                int j;
                wRange.Copy(System.Reflection.Missing.Value);
                Microsoft.Office.Interop.Excel.Range wRanges = null;
                Microsoft.Office.Interop.Excel.Range wRangeb = null;
                int k = 0;
                Microsoft.Office.Interop.Excel.Range wRangef = null;
                // Bounds come from the corner cells. For example, B3:D10 gives columns 2 to 4 and
                // rows 3 to 10.
                int iStartx = wRangeorg.Column, iEndx = wRangebo.Column;
                int iStarty = wRangeorg.Row, iEndy = wRangebo.Row;
                // Overwrites every row except the last (iEndy is excluded), across every column of
                // the block, with the text of the cell 50 columns to the right. For example, B3
                // (column 2) takes the value of AZ3 (column 52). A blank source cell has a null
                // Value2, so ToString throws and the catch scores 0.
                for (int iStartInRow = iStarty; iStartInRow < iEndy; iStartInRow++)
                {
                    for (int iStartInColumn = iStartx; iStartInColumn <= iEndx; iStartInColumn++)
                    {
                        k = iStartInColumn + 50;
                        wRanges = (Microsoft.Office.Interop.Excel.Range)wSheet.Cells[iStartInRow, iStartInColumn];
                        wRangeb = (Microsoft.Office.Interop.Excel.Range)wSheet.Cells[iStartInRow, k];
                        wRanges.Value2 = wRangeb.Value2.ToString();
                    }
                }
               
                string bj1 = "";
                string bj2 = "";
                string bj3 = "";
                string ordkey = "";
                string ordkey2 = "";
                string ordkey3 = "";
                Microsoft.Office.Interop.Excel.XlSortOrder xlsort = Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending;
                Microsoft.Office.Interop.Excel.XlSortOrder xlsort2 = Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending;
                Microsoft.Office.Interop.Excel.XlSortOrder xlsort3 = Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending;

                // Only blocks of at least two rows are checked; a single-row block fails.
                if (wRange.Rows.Count < 2)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // A key spec needs at least two characters after trimming. The last one is the
                // order flag: "D" is descending, "A" is ascending, and any other letter keeps the
                // descending default set above. The flag is cut off the field so the rest can be
                // matched against header text, e.g. "ScoreA" becomes "Score", ascending.
                if (strNew1.Trim().Length > 1)
                {
                    ordkey = strNew1.Substring(strNew1.Trim().Length - 1, 1);
                    strNew1 = strNew1.Substring(0, strNew1.Length - 1);
                    if (ordkey == "D") //末字母如果是D，则降序。
                        xlsort = Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending;
                    if (ordkey == "A")
                        xlsort = Microsoft.Office.Interop.Excel.XlSortOrder.xlAscending;
                }
                // The second key is parsed the same way, into xlsort2.
                if (strNew2.Trim().Length > 1)
                {
                    ordkey2 = strNew2.Substring(strNew2.Trim().Length - 1, 1);
                    strNew2 = strNew2.Substring(0, strNew2.Length - 1);
                    if (ordkey2 == "D") //末字母如果是D，则降序。
                        xlsort2 = Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending;
                    if (ordkey2 == "A")
                        xlsort2 = Microsoft.Office.Interop.Excel.XlSortOrder.xlAscending;
                }
                // The third key is parsed the same way, into xlsort3.
                if (strNew3.Trim().Length > 1)
                {
                    ordkey3 = strNew3.Substring(strNew3.Trim().Length - 1, 1);
                    strNew3 = strNew3.Substring(0, strNew3.Length - 1);
                    if (ordkey3 == "D") //末字母如果是D，则降序。
                        xlsort3 = Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending;
                    if (ordkey3 == "A")
                        xlsort3 = Microsoft.Office.Interop.Excel.XlSortOrder.xlAscending;
                }
                // Scans the header addresses formed from strTuD and each column number j of the
                // block. Where the text equals a key name, the key address is the row after the
                // match and j joined by a colon. For example, a match in row 3 with j = 2 gives
                // "4:2". A later column with the same text overwrites an earlier match.
                for (j = iStartx; j <= iEndx; j++)
                {
                    wRangef = wSheet.get_Range(strTuD + j.ToString(), strTuD + j.ToString());
                    int iset = wRangef.Row;
                    if (wRangef.Text.ToString() == strNew1)
                        bj1 = Convert.ToString(iset + 1) + ":" + j.ToString();
                    if (wRangef.Text.ToString() == strNew2)
                        bj2 = Convert.ToString(iset + 1) + ":" + j.ToString();
                    if (wRangef.Text.ToString() == strNew3)
                        bj3 = Convert.ToString(iset + 1) + ":" + j.ToString();
                }
                Microsoft.Office.Interop.Excel.Range Key1 = null;
                Microsoft.Office.Interop.Excel.Range Key2 = null;
                Microsoft.Office.Interop.Excel.Range Key3 = null;
                // A key whose name was not found in the header scan stays null.
                if (bj1 != "")
                    Key1 = wSheet.get_Range(bj1, bj1);
                if (bj2 != "")
                    Key2 = wSheet.get_Range(bj2, bj2);
                if (bj3 != "")
                    Key3 = wSheet.get_Range(bj3, bj3);

                // Only three key patterns sort: Key1 alone, Key1 with Key2, or all three. Any
                // other combination, such as no Key1, or Key3 without Key2, leaves the sheet
                // unsorted and goes straight to the comparison.
                if (Key1 != null & Key2 == null && Key3 == null)
                {
                    wRangeA1.Sort(Key1, //把整个单元格的数据以关键字Key1排序
                        xlsort, //第一关键字的排序类型
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                        Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending, // 第二关键字的排序类型
                        System.Reflection.Missing.Value,
                        Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending, //第三关键字的排序类型
                        Microsoft.Office.Interop.Excel.XlYesNoGuess.xlGuess, //是否有标题行
                        1, //自定义排序顺序
                        false,//是否区分大小写
                        XlSortOrientation.xlSortColumns, //排序方向
                        Microsoft.Office.Interop.Excel.XlSortMethod.xlStroke, //排序方法xlStroke或xlPinYin
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal, //设置为0时，区分大小写时以ASCII码从小到大（A-Z）排序，反之（不区分大小写），按A-B-C-..-Z-(按顺序)排序
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal, //同上，针对第二关键字，以下依此类推
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal);

                }
                // Two keys. Key2 uses its parsed order, and the third order argument stays at the
                // fixed descending value.
                if (Key1 != null & Key2 != null && Key3 == null)
                {
                    wRangeA1.Sort(Key1, //把整个单元格的数据以关键字Key1排序
                        xlsort, //第一关键字的排序类型
                        Key2, //第二关键字
                        System.Reflection.Missing.Value,
                        xlsort2, // 第二关键字的排序类型
                        System.Reflection.Missing.Value,
                        Microsoft.Office.Interop.Excel.XlSortOrder.xlDescending, //第三关键字的排序类型
                        Microsoft.Office.Interop.Excel.XlYesNoGuess.xlGuess, //是否有标题行
                        1, //自定义排序顺序
                        false,//是否区分大小写
                        XlSortOrientation.xlSortColumns, //排序方向
                        Microsoft.Office.Interop.Excel.XlSortMethod.xlStroke, //排序方法xlStroke或xlPinYin
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal, //设置为0时，区分大小写时以ASCII码从小到大（A-Z）排序，反之（不区分大小写），按A-B-C-..-Z-(按顺序)排序
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal, //同上，针对第二关键字，以下依此类推
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal);

                }
                // All three keys, each sorted with its own parsed order.
                if (Key1 != null & Key2 != null && Key3 != null)
                {
                    wRangeA1.Sort(Key1, //把整个单元格的数据以关键字Key1排序
                        xlsort, //第一关键字的排序类型
                        Key2, //第二关键字
                        System.Reflection.Missing.Value,
                        xlsort2, // 第二关键字的排序类型
                        Key3,
                        xlsort3, //第三关键字的排序类型
                        Microsoft.Office.Interop.Excel.XlYesNoGuess.xlGuess, //是否有标题行
                        1, //自定义排序顺序
                        false,//是否区分大小写
                        XlSortOrientation.xlSortColumns, //排序方向
                        Microsoft.Office.Interop.Excel.XlSortMethod.xlStroke, //排序方法xlStroke或xlPinYin
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal, //设置为0时，区分大小写时以ASCII码从小到大（A-Z）排序，反之（不区分大小写），按A-B-C-..-Z-(按顺序)排序
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal, //同上，针对第二关键字，以下依此类推
                        Microsoft.Office.Interop.Excel.XlSortDataOption.xlSortNormal);

                }
                string iv1 = "";
                string iv2 = "";
                // Walks the same rows and columns as the overwrite loop. The task passes only if,
                // after the sort, every cell still matches its partner 50 columns to the right as
                // trimmed text. The first mismatch fails the task, and a blank cell on either side
                // throws on ToString, which also scores 0.
                for (j = iStarty; j < iEndy; j++)
                {
                    for (int iStartInColumn = iStartx; iStartInColumn <= iEndx; iStartInColumn++)
                    {
                        k = iStartInColumn + 50;
                        iv1 = ((Microsoft.Office.Interop.Excel.Range)wSheet.Cells[j, iStartInColumn]).Value2.ToString();
                        iv2 = ((Microsoft.Office.Interop.Excel.Range)wSheet.Cells[j, k]).Value2.ToString();
                        if (iv1.Trim() != iv2.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }

                // Reached only when every pair matched.
                return fltScor;
            }
            catch
            {
                // Any Interop failure, a bad sheet index or a non-numeric strSheet lands here and
                // scores 0.
                WriteError(strBackError, strError);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 表格中的数值排序。
        /// </summary>
        private float Biaoge_PaixShuZhi(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            #region
            try
            {

                // Only strStar is required up front. strEnd is converted inside the loop, so when
                // strOld is set, a blank or non-numeric end row throws and scores 0.
                if (strStar.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                int i = 0;
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);

                int lr = 0;
                Microsoft.Office.Interop.Excel.Worksheet wSheet;
                wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                Microsoft.Office.Interop.Excel.Range wRangel = null;
                Microsoft.Office.Interop.Excel.Range wRanger = null;
                //strStar：起始行，strEnd：终止行。
                if (strOld.Trim() != "")
                {
                    // strOld names the column by its first character and the order by its last:
                    // "A" checks ascending, and anything else checks descending. A blank strOld
                    // skips the whole check, and the task passes.
                    lr = 0;
                    // strStar and strEnd are row numbers. Row l runs up to, but not including, the
                    // end row, because each visible row is compared with the next visible row
                    // below it.
                    for (int l = Convert.ToInt32(strStar.Trim()); l < Convert.ToInt32(strEnd.Trim()); l++)
                    {
                        wRangel = wSheet.get_Range(strOld.Trim().Substring(0, 1) + Convert.ToString(l), strOld.Trim().Substring(0, 1) + Convert.ToString(l));
                        // Hidden rows have zero height and are never used as the upper side of a
                        // comparison.
                        if( Convert.ToSingle(wRangel.Height) > 0)
                        {
                            lr = 0;
                            // Starts from the row just below l. The loop then steps past hidden
                            // rows, adding one to lr for each, and stops at the first visible row
                            // or after the end row. For example, with C4 hidden, C3 is compared
                            // with C5.
                            wRanger = wSheet.get_Range(strOld.Trim().Substring(0, 1) + Convert.ToString(l + 1),
                                strOld.Trim().Substring(0, 1) + Convert.ToString(l + 1));
                            for (int j = l + 1; j <= Convert.ToInt32(strEnd.Trim()); j++)
                            {
                                // The skip counter lr restarts for each row, so it counts only the
                                // hidden rows directly below l.
                                if (Convert.ToSingle(wRanger.Height) <= 0)
                                {
                                    lr = lr + 1;
                                    wRanger = wSheet.get_Range(strOld.Trim().Substring(0, 1)
                                        + Convert.ToString(l + 1 + lr), strOld.Trim().Substring(0, 1) + Convert.ToString(l + 1 + lr));
                                }
                                else
                                    break;
                            }
                            // A blank cell on either side ends the scan early, and the task passes
                            // on the rows checked so far.
                            if (wRangel.Text.ToString() == "" || wRanger.Text.ToString() == "")
                                break;
                            // The displayed text is parsed with Convert.ToSingle, so a cell that
                            // does not read as a number throws and scores 0. Ascending accepts
                            // equal neighbours, since only left greater than right fails.
                            if (strOld.Trim().Substring(strOld.Trim().Length - 1, 1) == "A")
                            {
                                if (Convert.ToSingle(wRangel.Text) <= Convert.ToSingle(wRanger.Text))
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }

                            }
                            else
                            {
                                // Descending fails only when the upper value is strictly smaller,
                                // so ties pass here too.
                                if (Convert.ToSingle(wRangel.Text) < Convert.ToSingle(wRanger.Text))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 表格中的文字排序。
        /// </summary>
        private float Biaoge_PaixWenShu(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            #region
            try
            {
                // i holds the sheet index first and is later reused for CompareTo results. l
                // counts how many passes stopped on a pair of blank cells, and m counts skipped
                // hidden rows.
                int i, l, m;
                if (strStar.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);

                l = 0;
                m = 0;
                Microsoft.Office.Interop.Excel.Worksheet wSheet;
                wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                Microsoft.Office.Interop.Excel.Range wRange1 = null;
                Microsoft.Office.Interop.Excel.Range wRange2 = null;
                //strOld不为空，则找出strOld列的所有内容。
                if (strOld.Trim() != "")
                {
                    // The strOld pass uses the same column, order flag, row range and hidden-row
                    // skipping as the numeric check, but compares text.
                    m = 0;
                    for (int k = Convert.ToInt32(strStar.Trim()); k < Convert.ToInt32(strEnd.Trim()); k++)
                    {
                        wRange1 = wSheet.get_Range(strOld.Trim().Substring(0, 1) + Convert.ToString(k), strOld.Trim().Substring(0, 1) + Convert.ToString(k));
                        if (Convert.ToSingle(wRange1.Height) > 0)
                        {
                            m = 0;
                            wRange2 = wSheet.get_Range(strOld.Trim().Substring(0, 1) + Convert.ToString(k + 1), strOld.Trim().Substring(0, 1) + Convert.ToString(k + 1));
                            // When strNew3 is "非空", a blank cell directly below a visible row
                            // fails the task at once, before any hidden rows are skipped.
                            if (strNew3 == "非空" && wRange2.Text.ToString() == "" && k + 1<=Convert.ToInt32(strEnd.Trim()))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            for (int j = k + 1; j <= Convert.ToInt32(strEnd.Trim()); j++)
                            {
                                if (Convert.ToSingle(wRange2.Height) <= 0)
                                {
                                    // As in the numeric check, the hidden-row counter m restarts
                                    // for each row.
                                    m = m + 1;
                                    wRange2 = wSheet.get_Range(strOld.Trim().Substring(0, 1) + Convert.ToString(k + 1 + m), strOld.Trim().Substring(0, 1) + Convert.ToString(k + 1 + m));
                                }
                                else
                                    break;
                            }
                            // Two blank cells add one to l, and any blank cell then ends this
                            // pass. Each pass breaks at its first blank, so it adds at most one to
                            // l.
                            if (wRange1.Text.ToString() == "" && wRange2.Text.ToString() == "")
                            {
                                l = l + 1;
                            }
                            if (wRange1.Text.ToString() == "" || wRange2.Text.ToString() == "")
                                break;
                            // A pair is not compared at all when the lower cell's trimmed text
                            // still contains a space.
                            if (wRange2.Text.ToString().Trim().IndexOf(" ") < 0)
                            {
                                // String.CompareTo orders by the current culture's rules. With "A"
                                // as the last character of strOld, a greater upper value fails.
                                // Otherwise a smaller upper value fails. Equal values pass either
                                // way.
                                i = wRange1.Text.ToString().Trim().CompareTo(wRange2.Text.ToString().Trim());
                                if (strOld.Trim().Substring(strOld.Trim().Length - 1, 1) == "A")
                                {
                                    if (i < 0)
                                    {
                                    }
                                    else if (i > 0)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (i < 0)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    else if (i > 0)
                                    {
                                    }
                                    else
                                    {
                                    }
                                }
                            }
                        }
                    }
                }

                // A second, independent pass over the column named by strNew1's first character,
                // with its order flag in the last character. Unlike the strOld pass, it runs
                // through the end row itself, so the cell below strEnd is read and can be
                // compared. Pairs containing spaces are compared as well.
                if (strNew1.Trim() != "")
                {
                    m = 0;
                    for (int k = Convert.ToInt32(strStar.Trim()); k <= Convert.ToInt32(strEnd.Trim()); k++)
                    {
                        wRange1 = wSheet.get_Range(strNew1.Trim().Substring(0, 1) + Convert.ToString(k), strNew1.Trim().Substring(0, 1) + Convert.ToString(k));
                        if (Convert.ToSingle(wRange1.Height) > 0)
                        {
                            wRange2 = wSheet.get_Range(strNew1.Trim().Substring(0, 1) + Convert.ToString(k + 1), strNew1.Trim().Substring(0, 1) + Convert.ToString(k + 1));
                            for (int j = k + 1; j <= Convert.ToInt32(strEnd.Trim()); j++)
                            {
                                if (Convert.ToSingle(wRange2.Height) <= 0)
                                {
                                    m = m + 1;
                                    wRange2 = wSheet.get_Range(strNew1.Trim().Substring(0, 1) + Convert.ToString(k + 1 + m), strNew1.Trim().Substring(0, 1) + Convert.ToString(k + 1 + m));
                                }
                                else
                                    break;
                            }
                            if (wRange1.Text.ToString() == "" && wRange2.Text.ToString() == "")
                            {
                                l = l + 1;
                            }
                            if (wRange1.Text.ToString() == "" || wRange2.Text.ToString() == "")
                                break;
                            i = wRange1.Text.ToString().Trim().CompareTo(wRange2.Text.ToString().Trim());
                            if (strNew1.Trim().Substring(strNew1.Trim().Length - 1, 1) == "A")
                            {
                                if (i < 0)
                                {
                                }
                                else if (i > 0)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (i < 0)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                else if (i > 0)
                                {
                                }
                                else
                                {
                                }
                            }
                        }
                    }
                }
                // l is 0, 1 or 2 here. The task fails when exactly one pass stopped on two blank
                // cells, for example when the strOld pass hit a blank pair but the strNew1 pass
                // ended on a single blank or at strEnd. Zero or two such stops pass.
                if (l == 1)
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
            #endregion
        }

        /// <summary>
        /// 表格中的汉字排序。
        /// </summary>
        /// <returns></returns>
        private float Biaoge_PaixZhongWen(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            #region
            try
            {
                if (strStar.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string strD = "", strX = "";
                // strStar must yield two non-empty parts from GetXpoint, or the task fails.
                GetXpoint(strStar, ref strD, ref strX);
                if (strD.Length < 1 || strX.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                int i;
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);

                int j = 0;
                Microsoft.Office.Interop.Excel.Worksheet wSheet;
                wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                Microsoft.Office.Interop.Excel.Range wRange1 = null;
                Microsoft.Office.Interop.Excel.Range wRange2 = null;
                // Here strOld and strNew1 are the first and last row numbers, strNew2 is the whole
                // column text (e.g. "C"), and strNew3 is the order: exactly "A" means ascending,
                // and anything else means descending. Row k is compared with row k + 1, so the
                // last comparison reads one row past strNew1. Hidden rows are not skipped.
                for (int k = Convert.ToInt32(strOld.Trim()); k <= Convert.ToInt32(strNew1.Trim()); k++)
                {

                    wRange1 = wSheet.get_Range(strNew2.Trim() + Convert.ToString(k), strNew2.Trim() + Convert.ToString(k));
                    wRange2 = wSheet.get_Range(strNew2.Trim() + Convert.ToString(k + 1), strNew2.Trim() + Convert.ToString(k + 1));
                    // A blank cell on either side stops the scan, and the check passes.
                    if (wRange1.Text.ToString() == "" || wRange2.Text.ToString() == "")
                        break;
                    // The space test runs on the untrimmed lower cell, so a trailing space also
                    // skips that pair.
                    if (wRange2.Text.ToString().IndexOf(" ") < 0)
                    {
                        j = wRange1.Text.ToString().Trim().CompareTo(wRange2.Text.ToString().Trim());
                        // Same outcome rules as the text sort: ties pass, and only an out-of-order
                        // pair fails.
                        if (strNew3.Trim() == "A")
                        {
                            if (j < 0)
                            {
                            }
                            else if (j > 0)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            if (j < 0)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else if (j > 0)
                            {
                            }
                            else
                            {
                            }
                        }
                    }
                }

                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 表格分类汇总
        /// </summary>
        private float Biaoge_Fenleihz(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            #region
            try
            {
                if (strStar.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string strD = "", strX = "";
                // strStar must give two non-empty parts from GetXpoint before any cell is read.
                GetXpoint(strStar, ref strD, ref strX);
                if (strD.Length < 1 || strX.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                int i;
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);

                Microsoft.Office.Interop.Excel.Worksheet wSheet;
                wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                // strStar and strEnd are two result cells. Their displayed text must equal strNew1
                // and strNew2.
                Microsoft.Office.Interop.Excel.Range wRange1 = wSheet.get_Range(strStar, strStar);
                Microsoft.Office.Interop.Excel.Range wRange2 = wSheet.get_Range(strEnd, strEnd);
                // When the second cell shows a currency sign "¥" and the expected text has none,
                // the cell's first character is dropped before comparing. For example, "¥1,200.00"
                // is compared as "1,200.00". The first cell is always compared as trimmed text.
                if (wRange2.Text.ToString().Trim().Contains("¥") && !strNew2.Contains("¥"))
                {
                    if (wRange1.Text.ToString().Trim() != strNew1.Trim() || wRange2.Text.ToString().Substring(1, wRange2.Text.ToString().Length - 1).Trim() != strNew2.Trim())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else
                {
                    // Without that sign case, both cells are compared as trimmed text, and any
                    // difference fails.
                    if (wRange1.Text.ToString().Trim() != strNew1.Trim() || wRange2.Text.ToString().Trim() != strNew2.Trim())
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
            #endregion
        }

        /// <summary>
        /// 图表图表标志添加。
        /// </summary>
        /// <returns></returns>
        private float Biaoge_BiaoZhi(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            #region
            try
            {
                // strStar identifies the chart handed to GetfirtChart, and strNew1 is the expected
                // label setting; both are required.
                if (strStar.Length < 1 || strNew1.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                int i = 0;
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);
                // The inner catch covers the chart lookup. Any exception while reading the chart,
                // its first series or that series' first data label scores 0.
                try
                {
                    Microsoft.Office.Interop.Excel.Worksheet wSheet;
                    wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                    ChartObject wchart = GetfirtChart(wSheet, strStar);
                    // Only the first series and its first data label are inspected; other series
                    // and points are not checked.
                    Microsoft.Office.Interop.Excel.Series wSeries = (Microsoft.Office.Interop.Excel.Series)wchart.Chart.SeriesCollection(1);
                    DataLabel wDataLabel = (DataLabel)wSeries.DataLabels(1);
                    // Names not listed in the switch pass without a label check.
                    if (strNew1.Length > 0)
                    {
                        // Type is compared as text. "无" is matched against xlDataLabelsShowNone
                        // written as its integer text, and every other listed name is matched
                        // against the literal code in its case.
                        switch (strNew1.Trim())
                        {
                            case "无":
                                if (wDataLabel.Type.ToString() != ((int)XlDataLabelsType.xlDataLabelsShowNone).ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示值":
                                if (wDataLabel.Type.ToString() != "2")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示百分比":
                                if (wDataLabel.Type.ToString() != "3")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示数据标志":
                                if (wDataLabel.Type.ToString() != "4")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示百分比及数据标志":
                                if (wDataLabel.Type.ToString() != "5")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示汽泡大小":
                                if (wDataLabel.Type.ToString() != "6")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;

                        }
                    }
                    // Pass score once the label type matched its expected code.
                    return fltScor;//检查通过
                }
                catch
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // The outer catch handles a bad sheet index or a strSheet that is not a number.
                WriteError(strBackError, strError);
                return 0;
            }
            #endregion

        }

        /// <summary>
        /// 图表图表标志添加
        /// </summary>
        /// <returns></returns>
        private float Biaoge_shujy(Microsoft.Office.Interop.Excel.Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            #region
            try
            {
                // The only difference from Biaoge_BiaoZhi is that strNew2 must also be non-empty
                // for the check to proceed.
                if (strStar.Length < 1 || strNew1.Length < 1 || strNew2.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                int i = 0;
                if (strSheet.Trim().Length < 1)
                    i = 1;
                else
                    i = Convert.ToInt32(strSheet);
                try
                {
                    Microsoft.Office.Interop.Excel.Worksheet wSheet;
                    wSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i];
                    // Chart lookup and label reading follow Biaoge_BiaoZhi: series 1, data label
                    // 1, with Type compared as text against each case.
                    ChartObject wchart = GetfirtChart(wSheet, strStar);
                    Microsoft.Office.Interop.Excel.Series wSeries = (Microsoft.Office.Interop.Excel.Series)wchart.Chart.SeriesCollection(1);
                    DataLabel wDataLabel = (DataLabel)wSeries.DataLabels(1);
                    // As above, an unlisted name passes without checking the chart.
                    if (strNew1.Length > 0)
                    {
                        switch (strNew1.Trim())
                        {
                            case "无":
                                if (wDataLabel.Type.ToString() != ((int)XlDataLabelsType.xlDataLabelsShowNone).ToString())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示值":
                                if (wDataLabel.Type.ToString() != "2")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示百分比":
                                if (wDataLabel.Type.ToString() != "3")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示数据标志":
                                if (wDataLabel.Type.ToString() != "4")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示百分比及数据标志":
                                if (wDataLabel.Type.ToString() != "5")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "显示汽泡大小":
                                if (wDataLabel.Type.ToString() != "6")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;

                        }
                    }
                    // Pass score once the label type matched its expected code.
                    return fltScor;//检查通过
                }
                catch
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                // A bad sheet index or a non-numeric strSheet scores 0 here.
                return 0;
            }
            #endregion

        }

    }
}
