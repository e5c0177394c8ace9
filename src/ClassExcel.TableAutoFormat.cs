/*
 * Checks whether a cell range in an Excel workbook has the table format that a rule row asks for,
 * and returns the rule's score if it does or zero if it does not. Biaoge_AutoForamt first calls
 * getruler with the row, then reads the class fields strStar, strEnd, strSheet, strOld and fltScor
 * for the range corners, the sheet, the expected format name and the score. Format names that map
 * to built-in table styles are compared with the style of the ListObject under the range. The
 * other names check colour indexes cell by cell over a header row and the body rows below it, plus
 * the font of the range's first column. Each failing path, including any exception, calls
 * WriteError with strBackError and strError and then returns zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using ExcelApp = Microsoft.Office.Interop.Excel.Application;
using PPT = Microsoft.Office.Interop.PowerPoint;//PPT的命名空间
using Word = Microsoft.Office.Interop.Word;//Word的命名空间

namespace GalneRa
{
    partial class ClassExcel
    {
        /// <summary>
        /// excel表格自动判断
        /// 时间：2015-09-27
        /// </summary>
        private float Biaoge_AutoForamt(Excel.Workbook book, DataRow r)
        {
            // strStarColumn and strEndColumn start as the column letters of the two corners. They
            // are then rewritten as numeric strings, and finally become a start offset of "1" and
            // a column count, which bound the colour loops.
            String strStarColumn = "";
            String strEndColumn = "";
            // intFalseCount is a flag, not a counter. Any failed check sets it to 1, and a single
            // failure is enough for a zero score.
            int intFalseCount = 0;
            // s and i are shared by every case of the switch below. s is the column offset added
            // to the start column, and i is the body row counter. Each loop sets its own start
            // value, so no earlier value carries into a later loop.
            int s = 0;
            int i = 0;

            // Without a rule row there is nothing to score, so the error is logged and zero is
            // returned before getruler runs.
            if (null == r)
            {
                // Every failing path passes the class fields strBackError and strError to
                // WriteError, so each zero score in this method is logged the same way.
                WriteError(strBackError, strError);//记录错误信息
                return 0;
            }
            // getruler must run before any read of strStar, strEnd, strSheet, strOld or fltScor
            // below, so this call has to stay ahead of the try block.
            getruler(r);

            try
            {
                // Both corner addresses, such as "B2" and "F10", are needed to build the ranges.
                // If either is empty, the rule is logged as failed and scores zero.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);//记录错误信息
                    return 0;
                }
                string strStarChr = "";
                string strStarInt = "";
                string strEndChr = "";
                string strEndInt = "";

                // GetXpoint is given each corner address and two strings by reference. The two
                // tests after it require all four of those strings to be non-empty. Otherwise the
                // rule scores zero.
                GetXpoint(strStar, ref strStarChr, ref strStarInt);
                GetXpoint(strEnd, ref strEndChr, ref strEndInt);
                if (strStarChr.Length < 1 || strStarInt.Length < 1)
                {
                    WriteError(strBackError, strError);//记录错误信息
                    return 0;
                }
                if (strEndChr.Length < 1 || strEndInt.Length < 1)
                {
                    WriteError(strBackError, strError);//记录错误信息
                    return 0;
                }
                // iSheet holds the worksheet position that is passed to book.Worksheets below.
                int iSheet = 0;
                // An empty sheet field gives index 1, the first sheet, as Excel's Worksheets
                // collection counts from 1. A sheet field that is not numeric throws, in
                // Convert.ToInt32, and the catch turns it into a zero score.
                if (strSheet.Trim().Length < 1)
                {
                    iSheet = 1;
                }
                else
                {
                    iSheet =Convert.ToInt32(  strSheet);
                }

                // An index below 1 or above the number of sheets makes the Worksheets lookup
                // throw. The catch at the end then logs the error and scores zero.
                Microsoft.Office.Interop.Excel.Worksheet sh = (Excel.Worksheet)book.Worksheets[iSheet];

                //获取字体
                Microsoft.Office.Interop.Excel.Range range1 = sh.get_Range(strStar, strStar.Substring(0, 1) + strEnd.Substring(1, strEnd.Length - 1));//首行
                // The corner strings are assumed to be one column letter followed by the row
                // number, since every address here is cut with Substring(0, 1) and Substring(1).
                Microsoft.Office.Interop.Excel.Range range2 = sh.get_Range(strEnd.Substring(0, 1) + strStar.Substring(1, strStar.Length - 1), strEnd);//末行
                // range1 joins the start column letter with the end row number, so for B2 and F10
                // it is B2:B10, the first column of the block. Every font size and bold check
                // below reads range1. range3 is the whole block, B2:F10, and its ListObject gives
                // the table whose style is checked.
                Microsoft.Office.Interop.Excel.Range range3 = sh.get_Range(strStar, strEnd);//整体
                //文字转数字
                strStarColumn = strStar.Substring(0, 1);
                // As with the start corner, only the first character of the end address is read as
                // its column.
                strEndColumn = strEnd.Substring(0, 1);
                // The two parallel arrays map the letters A through Z to the numbers 1 through 26.
                // The loops below replace each column letter with its number in text: for example,
                // "B" becomes "2" and "F" becomes "6". Each loop stops at the first match.
                string[] strColumnLetter = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                float[] fltColumnNo = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26 };
                for (int si = 0; si < 40; si++)
                {
                    // Both sides are trimmed before comparing, and the test is case-sensitive. On
                    // a match, the float column number is stored back as text, with no decimal
                    // part for whole numbers.
                    if (strColumnLetter[si].Trim() == strStarColumn.Trim())
                    {
                        strStarColumn = fltColumnNo[si].ToString();
                        break;
                    }
                }
                // This is the same lookup as above, applied to the end column letter.
                for (int si = 0; si < 40; si++)
                {
                    if (strColumnLetter[si].Trim() == strEndColumn.Trim())
                    {
                        strEndColumn = fltColumnNo[si].ToString();
                        break;
                    }
                }
                // The end column is capped at 5, column E. The colour loops build column letters
                // by reading the start letter as a base-16 digit (A is 10, B is 11), adding the
                // offset s and printing the sum in hex. With the cap, the largest sum reached is
                // 14, which prints as "E", so every built address keeps a single valid letter.
                if (Convert.ToInt16(strEndColumn) > 5)
                {
                    strEndColumn = "5";
                }
                // The loops below add s to the start column, so both values become offsets from it.
                strEndColumn = (Convert.ToInt16(strEndColumn) - Convert.ToInt16(strStarColumn) + 1).ToString();
                // Worked example for B2:F10. The start column is 2 and the end column 6 is capped
                // to 5. strEndColumn becomes "4" and strStarColumn becomes "1", so the loops run s
                // from 0 to 3 and read columns B, C, D and E. If the start column is F or later,
                // the count is zero or negative, and none of the column loops run.
                strStarColumn = "1";

                // This null check only covers range1. If the range is not part of a table,
                // range3.ListObject returns null, and the next test sends it to the checks below.
                if (null == range1)//判断是否有表格
                {
                    // If the range were null, nothing could be checked, so the rule is logged as
                    // failed and scores zero.
                    WriteError(strBackError, strError);//记录错误信息
                    return 0;
                }

                //20170301修改
                if (range3.ListObject == null || range3.ListObject.TableStyle.ToString() != "" || range3.ListObject.Name.ToString() != "")
                {
                    // strOld picks the check. The light, medium and dark names compare the table's
                    // style with a TableStyleLight, TableStyleMedium or TableStyleDark name. The
                    // remaining names check cell colour indexes and range1's font instead. A
                    // strOld that matches no case leaves intFalseCount at 0, so the rule passes
                    // with its full score.
                    switch (strOld)
                    {
                        #region
                        // In each style case, a range that is not inside a table has a null
                        // ListObject. Reading its TableStyle then throws, and the catch scores
                        // zero. A table with any style other than the expected one sets the flag.
                        case "浅色1":
                            {
                                // The style is compared by its string form, which must equal the
                                // built-in style name exactly.
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight1")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色2":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight2")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色3":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight3")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色4":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight4")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色5":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight5")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色6":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight6")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色7":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight7")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色8":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight8")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色9":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight9")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // The 浅色 names map in order to TableStyleLight1 through TableStyleLight21.
                        // Each name is checked the same way.
                        case "浅色10":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight10")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色11":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight11")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色12":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight12")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色13":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight13")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色14":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight14")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色15":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight15")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色16":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight16")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色17":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight17")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色18":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight18")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色19":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight19")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色20":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight20")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "浅色21":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleLight21")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // The 深浅 names map in order to TableStyleMedium1 through
                        // TableStyleMedium28. They follow the same rule as the light styles: the
                        // exact name must match, and a missing table throws into the catch.
                        case "深浅1":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium1")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅2":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium2")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅3":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium3")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅4":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium4")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅5":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium5")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅6":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium6")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅7":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium7")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅8":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium8")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅9":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium9")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅10":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium10")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅11":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium11")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅12":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium12")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅13":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium13")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅14":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium14")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅15":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium15")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅16":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium16")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅17":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium17")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅18":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium18")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅19":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium19")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅20":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium20")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅21":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium21")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅22":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium22")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅23":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium23")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅24":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium24")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅25":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium25")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅26":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium26")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅27":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium27")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深浅28":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleMedium28")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // The 深色 names map in order to TableStyleDark1 through TableStyleDark11,
                        // compared in the same way.
                        case "深色1":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark1")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色2":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark2")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色3":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark3")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色4":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark4")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色5":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark5")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色6":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark6")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色7":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark7")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色8":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark8")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色9":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark9")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色10":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark10")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        case "深色11":
                            {
                                if (range3.ListObject.TableStyle.ToString() != "TableStyleDark11")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 古典2 checks the header row's fill colour index and range1's font size
                        // only. It reads neither the table style nor any body row.
                        case "古典2":
                            {
                                //灰色-50%，1
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    // The cell address is built from the base-16 value of the
                                    // start letter plus s, printed in hex, followed by the start
                                    // row. For B2:F10 the loop reads B2, C2, D2 and E2, one cell
                                    // at a time, because both ends of get_Range are the same
                                    // address. Each cell's fill colour index must read "13".
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "13")
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                // Convert.ToInt16 rounds the point size to a whole number before
                                // the test, so a fractional size close to 12 also passes. range1
                                // covers the whole first column of the block, header cell
                                // included.
                                if (Convert.ToInt16(range1.Font.Size) != 12)
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 古典3 has two passes. Header cells need font colour index 2 and fill 11,
                        // and every body cell needs font colour index 11 and fill 15. range1 must
                        // also be size 12 and bold.
                        case "古典3":
                            {
                                //灰色-25%，8白色，1
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    // The same header cell is built twice, once for the font
                                    // colour and once for the fill, and either mismatch sets the
                                    // flag.
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "2"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "11")
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                //黑色，文字1，白色，背景1，深蓝，文字2，白色，背景2，水绿色，强调文字颜色3，3，白色，背景1
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                    for (i = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); i < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); i++)
                                    {
                                        // Body rows run from the row after the start row to the
                                        // end row. For B2:F10, i goes from 2 to 9, and i + 1 reads
                                        // rows 3 to 10, across the same columns B to E as the
                                        // header pass. If the row part of either corner is not a
                                        // whole number, Convert.ToInt16 throws and the catch
                                        // scores zero.
                                        if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Font.ColorIndex.ToString() != "11"
                                            || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Interior.ColorIndex.ToString() != "15"
                                            )
                                        {
                                            intFalseCount = 1;
                                        }
                                    }
                                // Bold is compared by its string form, so only a "False" result
                                // fails this test. Together with the size check, it covers the
                                // first column from header to last row.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 会计1 checks the header row only. Each header cell needs font colour index
                        // 16 and fill -4142, Excel's xlColorIndexNone, so the header cells must
                        // have no fill colour. Body rows are not read.
                        case "会计1":
                            {
                                //灰色-50%，1
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    // The fill is compared as text, so the expected value here is
                                    // the string "-4142".
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "16"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "-4142"
                                        )
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                // The first column must be 12 point and bold, the same font rule
                                // as the other multi-check cases.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 彩色1 requires header cells with font colour index 2 and fill 1, and body
                        // cells with font colour index 2 and fill 14.
                        case "彩色1":
                            {
                                //灰色-50%，1
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "2"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "1"
                                        )
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                    for (i = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); i < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); i++)
                                    {
                                        // Each body cell from the row after the header to the end
                                        // row is read twice, once for font and once for fill. This
                                        // follows the same row and column ranges as in 古典3.
                                        if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Font.ColorIndex.ToString() != "2"
                                            || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Interior.ColorIndex.ToString() != "14"
                                            )
                                        {
                                            intFalseCount = 1;
                                        }
                                    }
                                // range1 must be size 12 and bold, the same as in the other cases
                                // that check the font.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 彩色2 checks only the fill of the header cells, index 9, not their font
                        // colour. Body cells need font colour index 1 and fill 6.
                        case "彩色2":
                            {
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "9")
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                    for (i = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); i < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); i++)
                                    {
                                        // For B2:F10 this pass visits 4 columns by 8 rows, so 32
                                        // cells, and any one of them with another font colour or
                                        // fill fails the rule.
                                        if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Font.ColorIndex.ToString() != "1"
                                            || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Interior.ColorIndex.ToString() != "6"
                                            )
                                        {
                                            intFalseCount = 1;
                                        }
                                    }
                                // The same first-column font rule applies: size 12 and bold.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 序列1 checks the header only, with font colour index 9 and fill 15. Body
                        // rows are not read.
                        case "序列1":
                            {
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "9"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "15"
                                        )
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                // The font rule still applies to range1, which also includes the
                                // body rows of the first column.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 序列2 checks the header only, with font colour index 2 and fill 10.
                        case "序列2":
                            {
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "2"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "10"
                                        )
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                // range1 must be size 12 and bold here as well.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 三维效果1 requires header cells with font colour index 13 and fill 15, and
                        // body cells with font colour index 1 and fill 15.
                        case "三维效果1":
                            {
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "13"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "15"
                                        )
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                    for (i = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); i < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); i++)
                                    {
                                        // The body pass uses the same bounds as the other two-pass
                                        // cases: columns from the start letter up to E at most,
                                        // and rows from the one after the start row to the end
                                        // row.
                                        if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Font.ColorIndex.ToString() != "1"
                                            || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Interior.ColorIndex.ToString() != "15"
                                            )
                                        {
                                            intFalseCount = 1;
                                        }
                                    }
                                // The first column must be 12 point and bold.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        // 三维效果2 requires font colour index 1 and fill 15 in both the header and
                        // the body. It differs from 三维效果1 only in the header font colour.
                        case "三维效果2":
                            {
                                //白色，背景1
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                {
                                    if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "1"
                                        || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "15"
                                        )
                                    {
                                        intFalseCount = 1;
                                    }
                                }
                                s = 0;
                                //白色，背景色2，黑色，文字1，白色，背景1，白色，背景1，绿色，强调文字颜色3
                                for (s = Convert.ToInt16(strStarColumn) - 1; s < Convert.ToInt16(strEndColumn); s++)
                                    for (i = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); i < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); i++)
                                    {
                                        // This body check uses the same values as the header check
                                        // above it, so every cell of the checked block must carry
                                        // the same font colour and fill.
                                        if (sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Font.ColorIndex.ToString() != "1"
                                            || sh.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + s).ToString("X") + (i + 1)).Interior.ColorIndex.ToString() != "15"
                                            )
                                        {
                                            intFalseCount = 1;
                                        }
                                    }
                                // The same size-12 and bold rule on range1 closes this case, as in
                                // every case from 古典3 on.
                                if (Convert.ToInt16(range1.Font.Size) != 12 || range1.Font.Bold.ToString() == "False")
                                {
                                    intFalseCount = 1;
                                }
                                break;
                            }
                        #endregion
                    }
                }
                //20170301结束
                else
                {
                    // When the table has neither a style nor a name, no colour or font checks run,
                    // and the rule passes.
                    intFalseCount = 0;
                }

                // One failing check anywhere is enough to reach this branch, because the flag is
                // only ever set to 1. There is no partial credit.
                if (intFalseCount == 1)
                {
                    WriteError(strBackError, strError);//记录错误信息
                    return 0;
                }

                // When every check for strOld passes, or strOld matches no case, the rule's score
                // in fltScor is returned unchanged.
                return fltScor;

            }

            catch
            {
                // Any exception raised in the try block ends here. Examples are a non-numeric
                // sheet field, a sheet index out of range, a null ListObject in the style cases,
                // or a row part that is not a number. The error is logged the same way as the
                // other failures, and the rule scores zero.
                WriteError(strBackError, strError);//记录错误信息
                return 0;
            }

        }
    }
}
