/*
 * Scores one spreadsheet check by testing whether a block of cells in an open Excel workbook
 * carries the table format named by strOld. The data row goes to getruler first, and only then are
 * the class fields strStar, strEnd, strSheet, strOld and fltScor read. Named table styles are
 * compared against the block's ListObject. The other formats are checked cell by cell through the
 * font and fill colour indexes of the top row and the rows below it, plus the font of the first
 * column. Any mismatch, bad input or exception calls WriteError and returns 0; a match returns
 * fltScor.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;             //引用Excel和Word的命名空间
using Excel = Microsoft.Office.Interop.Excel;

namespace GalneRa
{
    partial class ClassExcel
    {
        //表格自动套用格式_上下
        private float Biaoge_AutoForamt_SX(Excel.Workbook book, System.Data.DataRow r)
        {
            // BeginHang and EndHang start as the column letters of the two corners, then become
            // their column numbers, and finally become the 1-based first and last offsets of the
            // columns to check, counted from the start column.
            string BeginHang = "";
            string EndHang = "";
            // Judge is the pass flag: 0 means every check so far matched, and any mismatch sets it
            // to 1 without stopping the remaining checks.
            int Judge = 0;
            int i = 0;
            // In the cell-by-cell checks, i steps across columns and j steps down rows.
            int j = 0;
            // A missing row is scored zero at once, before getruler runs and before any field is
            // read.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // getruler runs outside the try block, so an exception it throws is not turned
                // into a zero score here but reaches the caller.
                getruler(r);
            }
            try
            {
                // Both corner addresses must be nonempty, because the ranges and the column and
                // row arithmetic below are built directly from these two strings.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string sStarHang = "";
                string sStarLie = "";
                string sEndHang = "";
                string sEndLie = "";
                // GetXpoint splits each address into two parts through its ref arguments. The
                // parts are only tested for being nonempty, and later steps cut strStar and strEnd
                // again themselves.
                GetXpoint(strStar, ref sStarHang, ref sStarLie);
                GetXpoint(strEnd, ref sEndHang, ref sEndLie);
                if (sStarHang.Length < 1 || sStarLie.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (sEndHang.Length < 1 || sEndLie.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // A blank sheet field selects the first sheet, index 1. A non-numeric strSheet throws
                // here, and the catch then scores zero.
                Int32 SheetNum = 0;
                if (strSheet.Trim().Length < 1)
                { SheetNum = 1; }
                else
                { SheetNum = Convert.ToInt32(strSheet) ; }
                // Worksheets is indexed from 1, so SheetNum 1 is the first sheet; a number past
                // the sheet count throws and the catch scores zero.
                Excel.Worksheet xSheetStar = book.Worksheets[SheetNum] as Excel.Worksheet;//选取Sheet
                // xRangeStar is the start column from the start row to the end row: for strStar
                // "B3" and strEnd "D8" it is B3:B8, and its font is what the size and bold checks
                // read.
                Excel.Range xRangeStar = xSheetStar.get_Range(strStar, strStar.Substring(0, 1) + strEnd.Substring(1, strEnd.Length - 1));//选取区域
                // xRangeEnd is the matching end column, D3:D8 in the same example.
                Excel.Range xRangeEnd = xSheetStar.get_Range(strEnd.Substring(0, 1) + strStar.Substring(1, strStar.Length - 1), strEnd);
                // xRangeAll is the whole block, B3:D8 in the example, and its ListObject supplies
                // the table style and name tested below.
                Excel.Range xRangeAll = xSheetStar.get_Range(strStar, strEnd);
                // Only the first character is taken as the column, so each address is read as one
                // letter followed by the row number.
                BeginHang = strStar.Substring(0, 1);
                EndHang = strEnd.Substring(0, 1);
                // strColumnLetter and fltColumnNo are parallel lists: the letter at index k maps to
                // the column number k+1, so "C" becomes "3".
                String[] strColumnLetter = new String[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                float[] fltColumnNo = new float[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26 };
                // The loop bound is larger than the list, so a letter outside A to Z walks past
                // the 26 entries and the index exception is caught below, scoring zero. The match
                // is case-sensitive, so a lower-case letter ends the same way. A found letter is
                // replaced by its number, so "B" becomes "2".
                for (i = 0; i < 40; i++)
                {
                    if (strColumnLetter[i].Trim() == BeginHang.Trim())
                    {
                        BeginHang = fltColumnNo[i].ToString();
                        break;
                    }
                }
                // Same lookup for the end column, with the same outcome for an unknown letter.
                for (i = 0; i < 40; i++)
                {
                    if (strColumnLetter[i].Trim() == EndHang.Trim())
                    {
                        EndHang = fltColumnNo[i].ToString();
                        break;
                    }
                }
                // An end column beyond E is cut to 5: with "B3" and "H8", EndHang drops from 8 to
                // 5, so only columns B to E are checked. If the start column is past E as well,
                // the count computed next is zero or less and the column loops run no iterations.
                if (Convert.ToInt16(EndHang) > 5) { EndHang = "5"; }
                // The loops add i to the start letter, so both bounds are made relative to the
                // start column.
                EndHang = (Convert.ToInt16(EndHang) - Convert.ToInt16(BeginHang) + 1).ToString();
                // Traced for "B3" and "D8": BeginHang 2 and EndHang 4 become EndHang 3 and
                // BeginHang 1, so the column loops run i = 0, 1, 2.
                BeginHang = "1";
                if (xRangeStar == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // The named-style and colour checks run only when this condition holds, which a
                // range without a table also meets. Otherwise Judge stays 0 and the full score is
                // returned.
                if (xRangeAll.ListObject == null || xRangeAll.ListObject.TableStyle.ToString() != "" || xRangeAll.ListObject.Name.ToString() != "")
                {
                    // strOld picks which format is expected; a name that matches no case falls to
                    // default, skips every check and leaves Judge at 0, so the full score is
                    // returned.
                    switch (strOld)
                    {
                        // The "浅色" labels 1 to 21 map in order to TableStyleLight1 to
                        // TableStyleLight21, and each case fails on any difference between that
                        // name and the text of the table's TableStyle.
                        case "浅色1":
                            // These named-style cases read ListObject directly, so when the block
                            // is not inside a table the property access throws and the catch
                            // scores zero.
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight1") { Judge = 1; }
                            break;
                        case "浅色2":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight2") { Judge = 1; }
                            break;
                        case "浅色3":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight3") { Judge = 1; }
                            break;
                        case "浅色4":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight4") { Judge = 1; }
                            break;
                        case "浅色5":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight5") { Judge = 1; }
                            break;
                        case "浅色6":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight6") { Judge = 1; }
                            break;
                        case "浅色7":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight7") { Judge = 1; }
                            break;
                        case "浅色8":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight8") { Judge = 1; }
                            break;
                        case "浅色9":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight9") { Judge = 1; }
                            break;
                        case "浅色10":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight10") { Judge = 1; }
                            break;
                        case "浅色11":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight11") { Judge = 1; }
                            break;
                        case "浅色12":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight12") { Judge = 1; }
                            break;
                        case "浅色13":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight13") { Judge = 1; }
                            break;
                        case "浅色14":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight14") { Judge = 1; }
                            break;
                        case "浅色15":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight15") { Judge = 1; }
                            break;
                        case "浅色16":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight16") { Judge = 1; }
                            break;
                        case "浅色17":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight17") { Judge = 1; }
                            break;
                        case "浅色18":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight18") { Judge = 1; }
                            break;
                        case "浅色19":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight19") { Judge = 1; }
                            break;
                        case "浅色20":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight20") { Judge = 1; }
                            break;
                        case "浅色21":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleLight21") { Judge = 1; }
                            break;
                        // The "深浅" labels 1 to 28 map in order to TableStyleMedium1 to
                        // TableStyleMedium28.
                        case "深浅1":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium1") { Judge = 1; }
                            break;
                        case "深浅2":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium2") { Judge = 1; }
                            break;
                        case "深浅3":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium3") { Judge = 1; }
                            break;
                        case "深浅4":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium4") { Judge = 1; }
                            break;
                        case "深浅5":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium5") { Judge = 1; }
                            break;
                        case "深浅6":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium6") { Judge = 1; }
                            break;
                        case "深浅7":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium7") { Judge = 1; }
                            break;
                        case "深浅8":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium8") { Judge = 1; }
                            break;
                        case "深浅9":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium9") { Judge = 1; }
                            break;
                        case "深浅10":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium10") { Judge = 1; }
                            break;
                        case "深浅11":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium11") { Judge = 1; }
                            break;
                        case "深浅12":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium12") { Judge = 1; }
                            break;
                        case "深浅13":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium13") { Judge = 1; }
                            break;
                        case "深浅14":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium14") { Judge = 1; }
                            break;
                        case "深浅15":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium15") { Judge = 1; }
                            break;
                        case "深浅16":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium16") { Judge = 1; }
                            break;
                        case "深浅17":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium17") { Judge = 1; }
                            break;
                        case "深浅18":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium18") { Judge = 1; }
                            break;
                        case "深浅19":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium19") { Judge = 1; }
                            break;
                        case "深浅20":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium20") { Judge = 1; }
                            break;
                        case "深浅21":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium21") { Judge = 1; }
                            break;
                        case "深浅22":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium22") { Judge = 1; }
                            break;
                        case "深浅23":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium23") { Judge = 1; }
                            break;
                        case "深浅24":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium24") { Judge = 1; }
                            break;
                        case "深浅25":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium25") { Judge = 1; }
                            break;
                        case "深浅26":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium26") { Judge = 1; }
                            break;
                        case "深浅27":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium27") { Judge = 1; }
                            break;
                        case "深浅28":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleMedium28") { Judge = 1; }
                            break;
                        // The "深色" labels 1 to 11 map in order to TableStyleDark1 to
                        // TableStyleDark11.
                        case "深色1":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark1") { Judge = 1; }
                            break;
                        case "深色2":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark2") { Judge = 1; }
                            break;
                        case "深色3":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark3") { Judge = 1; }
                            break;
                        case "深色4":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark4") { Judge = 1; }
                            break;
                        case "深色5":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark5") { Judge = 1; }
                            break;
                        case "深色6":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark6") { Judge = 1; }
                            break;
                        case "深色7":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark7") { Judge = 1; }
                            break;
                        case "深色8":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark8") { Judge = 1; }
                            break;
                        case "深色9":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark9") { Judge = 1; }
                            break;
                        case "深色10":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark10") { Judge = 1; }
                            break;
                        case "深色11":
                            if (xRangeAll.ListObject.TableStyle.ToString() != "TableStyleDark11") { Judge = 1; }
                            break;
                        
                        // From here on the cases do not look at ListObject. They check fill and
                        // font colour indexes cell by cell, comparing the text of each ColorIndex
                        // with a fixed number. "古典2" checks only the fill of the top row, plus a
                        // font size of 12 over xRangeStar.
                        case "古典2":

                            // Columns are stepped by reading the start letter as a hexadecimal
                            // digit, adding i and printing the sum back with "X". For strStar
                            // "B3", "B" parses as 11, and i = 0, 1, 2 gives 11, 12, 13, printed as
                            // B, C and D, so the cells read are B3, C3 and D3. This stays on
                            // letters only from A to F, because a start letter from G on is not a
                            // hexadecimal digit and the parse throws into the catch.
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                // The same address is passed as both corners, so each call reads a
                                // single cell; the row is the start row, taken from strStar.
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "13")
                                { Judge = 1; }
                            }
                            // Font.Size is read over the whole start column, B3:B8 in the example,
                            // and converted to a whole number before the compare, so a size such
                            // as 12.4 also passes.
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12)
                            { Judge = 1; }
                            break;
                       
                        // 古典3 expects top-row cells with font colour index 2 on fill 11, cells
                        // below with font 11 on fill 15, and a bold start column at size 12.
                        case "古典3":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != ("2") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("11"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                // j runs from the start row up to one less than the end row, and
                                // each test reads row j + 1, so the rows below the top row are
                                // checked down to the end row: "B3" to "D8" gives rows 4 to 8 in
                                // columns B to D.
                                for (j = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); j < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); j++)
                                {
                                    if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Font.ColorIndex.ToString() != "11" || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Interior.ColorIndex.ToString() != "15")
                                    {
                                        Judge = 1;
                                    }
                                }
                            }
                            // Bold fails only when its text is "False"; both this test and the
                            // size test cover the start column, its top cell included.
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                       
                        // 会计1 checks the top row alone: font colour index 16 and a fill index of
                        // -4142, the value Excel reports for no fill, followed by size 12 and
                        // bold.
                        case "会计1":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != "16" || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != "-4142")
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        // 彩色1 expects font 2 on fill 1 across the top row and font 2 on fill 14 in
                        // every row below, plus size 12 and bold.
                        case "彩色1":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != ("2") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("1"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                for (j = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); j < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); j++)
                                {
                                    if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Font.ColorIndex.ToString() != ("2") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Interior.ColorIndex.ToString() != ("14"))
                                    {
                                        Judge = 1;
                                    }
                                }
                            }
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        // 彩色2 checks only the fill of the top row, 9, but checks both font 1 and
                        // fill 6 below it, then size 12 and bold.
                        case "彩色2":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("9"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                for (j = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); j < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); j++)
                                {
                                    if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Font.ColorIndex.ToString() != ("1") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Interior.ColorIndex.ToString() != ("6"))
                                    {
                                        Judge = 1;
                                    }
                                }
                            }
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        // 序列1 checks the top row alone, font 9 on fill 15, then size 12 and bold.
                        case "序列1":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != ("9") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("15"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        // 序列2 makes the same top-row-only check with font 2 on fill 10.
                        case "序列2":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != ("2") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("10"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        // 三维效果1 expects font 13 on fill 15 in the top row and font 1 on fill 15 in
                        // the rows below.
                        case "三维效果1":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != ("13") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("15"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                for (j = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); j < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); j++)
                                {
                                    if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Font.ColorIndex.ToString() != ("1") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Interior.ColorIndex.ToString() != ("15"))
                                    {
                                        Judge = 1;
                                    }
                                }
                            }
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        // 三维效果2 uses fill 15 and font 1 in both the top row and the rows below, so
                        // only its header font differs from 三维效果1.
                        case "三维效果2":
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Font.ColorIndex.ToString() != ("1") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + strStar.Substring(1, strStar.Length - 1)).Interior.ColorIndex.ToString() != ("15"))
                                {
                                    Judge = 1;
                                }
                            }
                            i = 0;
                            for (i = (Convert.ToInt16(BeginHang) - 1); i < Convert.ToInt16(EndHang); i++)
                            {
                                for (j = Convert.ToInt16(strStar.Substring(1, strStar.Length - 1)); j < Convert.ToInt16(strEnd.Substring(1, strEnd.Length - 1)); j++)
                                {
                                    if (xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Font.ColorIndex.ToString() != ("1") || xSheetStar.get_Range((Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1), (Convert.ToInt16(strStar.Substring(0, 1), 16) + i).ToString("X") + (j + 1)).Interior.ColorIndex.ToString() != ("15"))
                                    {
                                        Judge = 1;
                                    }
                                }
                            }
                            if (Convert.ToInt16(xRangeStar.Font.Size) != 12 || xRangeStar.Font.Bold.ToString() == "False")
                            { Judge = 1; }
                            break;
                        default: break;
                    }
                }
                else
                {
                    // This branch is reached only when the block sits in a table whose style text
                    // and name are both empty; nothing is checked and the full score follows.
                    Judge = 0;
                }
                // Any single mismatch from the checks above costs the whole score, since there is
                // no partial credit.
                if (Judge == 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // fltScor is returned unchanged as the score for a passing check.
                return fltScor;
            }
            catch
            {
                // Every exception in the try block ends here. Causes include a non-numeric or
                // out-of-range sheet, an unknown column letter, a start letter that is not a
                // hexadecimal digit, an unparsable row, and a block outside any table in the
                // named-style cases. Each scores zero after the error is written.
                WriteError(strBackError, strError);
                return 0;
            }
        }
    }
}
