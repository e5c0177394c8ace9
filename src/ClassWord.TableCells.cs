/*
 * Scores table tasks in a Word document against the rule values this class holds. Each grader
 * calls getruler(r), then reads the shared fields strStar, strEnd, strOld, strNew1 to strNew3,
 * strBackError, strError and fltScor. It checks the tables through Word interop or through the
 * document's WordOpenXML string. On a pass it returns fltScor; on a fail it calls
 * WriteError(strBackError, strError) and returns 0, and a catch turns exceptions inside the try
 * into the same fail. Positions are written as "table-row-column" and are 1-based, and TableCells
 * walks such a range for Biaoge_DanYuanGecf and Biaoge_wenzi.
 */
using System;
using System.Data;
using System.Drawing;


using Microsoft.Office.Interop.Word;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Checks one cell position in a table after merging. strStar and strEnd must each split
        /// into three "table-row-column" parts, with no end part below its start part. Unless
        /// strNew2 equals the table's cell count, the cell at index strNew1 in the table's
        /// Range.Cells must sit at the start row and column. The cell at index strNew3 must sit one
        /// row lower, in the same column when strOld is "列" and one column to the right otherwise.
        /// </summary>
        private float Biaoge_DanYuanGehb(Document doc, System.Data.DataRow r)
        {
            // A null row returns 0 here without calling WriteError, unlike the later graders.
            if (r == null)
                return 0;
            getruler(r);

            char[] splitAr = { '-' };
            string[] sAr = strStar.Split(splitAr);
            string[] eAr = strEnd.Split(splitAr);
            // Splitting must give exactly three parts, so "1-2" or "1-2-3-4" fails.
            if (sAr.Length != 3 || eAr.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // This parsing sits outside the try, so a non-numeric part throws FormatException out
            // of the method instead of scoring 0. For example, "1-3-2" to "1-2-4" fails because
            // end row 2 is below start row 3.
            if (Convert.ToInt32(eAr[0]) < Convert.ToInt32(sAr[0]) || Convert.ToInt32(eAr[1]) < Convert.ToInt32(sAr[1]) || Convert.ToInt32(eAr[2]) < Convert.ToInt32(sAr[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Only the start parts are used from here on; eAr serves only the order check above.
            int table_NumBer = Convert.ToInt32(sAr[0]);
            int table_Hang = Convert.ToInt32(sAr[1]);
            int table_Lie = Convert.ToInt32(sAr[2]);

            int ibl = 0;
            try
            {
                // When strNew2 equals the table's cell count, this branch is empty and ibl stays
                // 0.
                if (Convert.ToInt32(strNew2) == doc.Tables[table_NumBer].Range.Cells.Count)
                {
                }
                else
                {
                    if (strOld == "列")
                    {
                        // Range.Cells is indexed 1-based in reading order across the whole table,
                        // so cell index strNew1 is compared with the row and column taken from
                        // strStar.
                        if (doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].RowIndex
                       == table_Hang && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].ColumnIndex == table_Lie && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].RowIndex == table_Hang + 1 && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].ColumnIndex == table_Lie)
                        {
                            ibl++;
                        }
                    }
                    else
                    {
                        if (doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].RowIndex
                       == table_Hang && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].ColumnIndex == table_Lie && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].RowIndex == table_Hang + 1 && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].ColumnIndex == table_Lie + 1)
                        {
                            ibl++;
                        }
                    }
                }

                // ibl can only be 0 or 1 here. For example, with strNew1 = "4" and strNew2 = "4",
                // the required count is 4 - 4 + 1 = 1, so the position check must have matched.
                if (ibl == (Convert.ToInt32(strNew2) - Convert.ToInt32(strNew1) + 1))
                {
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // A cell index outside Range.Cells or a non-numeric strNew value ends here.
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// 单元格拆分：strStar到strEnd（"表-行-列"）是拆分出的单元格，每个位置都须是一个单元格；strNew1非空时
        /// 表格的单元格总数须等于它（拆分后的个数，例如3行3列的表中一格拆成2列后为10）。
        /// </summary>
        private float Biaoge_DanYuanGecf(Document doc, System.Data.DataRow r)
        {
            if (r == null)
                return 0;
            getruler(r);
            try
            {
                // Only sAr[0], the table number, is used here; TableCells does the format and
                // range checks itself.
                string[] sAr = strStar.Split('-');
                // The test holds only when Cell(i, j) reports that same row and column, so every
                // position in the range must be its own cell. Because && short-circuits, the cell
                // count is compared only after the range passes, and it is skipped when strNew1 is
                // empty. If Cell throws for a position, the catch scores 0.
                if (TableCells(doc, (c, i, j) => c.RowIndex == i && c.ColumnIndex == j)
                    && (strNew1 == "" || doc.Tables[Convert.ToInt32(sAr[0])].Range.Cells.Count == Convert.ToInt32(strNew1)))
                {
                    return fltScor;
                }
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
        /// Same parsing and checks as Biaoge_DanYuanGehb, except that outside the "列" case the cell
        /// at index strNew3 must sit strNew2 rows below the start, in the same column. The method
        /// passes only when exactly one check matched.
        /// </summary>
        private float Biaoge_AdvancedMergeCells(Document doc, System.Data.DataRow r)
        {
            if (r == null)
                return 0;
            getruler(r);
            char[] splitAr = { '-' };
            string[] sAr = strStar.Split(splitAr);
            string[] eAr = strEnd.Split(splitAr);
            if (sAr.Length != 3 || eAr.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // This check is outside the try, so a non-numeric part throws out of the method.
            if (Convert.ToInt32(eAr[0]) < Convert.ToInt32(sAr[0]) || Convert.ToInt32(eAr[1]) < Convert.ToInt32(sAr[1]) || Convert.ToInt32(eAr[2]) < Convert.ToInt32(sAr[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            int table_NumBer = Convert.ToInt32(sAr[0]);
            int table_Hang = Convert.ToInt32(sAr[1]);
            int table_Lie = Convert.ToInt32(sAr[2]);

            int ibl = 0;
            try
            {
                // strNew2 plays two roles. It is the cell count that skips the check, and it is
                // the row offset in the else branch below.
                if (Convert.ToInt32(strNew2) == doc.Tables[table_NumBer].Range.Cells.Count)
                {
                }
                else
                {
                    if (strOld == "列")
                    {
                        if (doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].RowIndex
                       == table_Hang && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].ColumnIndex == table_Lie && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].RowIndex == table_Hang + 1 && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].ColumnIndex == table_Lie)
                        {
                            ibl++;
                        }
                    }
                    else
                    {
                        // For example, with start "1-2-1" and strNew2 = "3", cell index strNew3
                        // must report row 5, column 1.
                        if (doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].RowIndex
                       == table_Hang && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew1)].ColumnIndex == table_Lie && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].RowIndex == table_Hang + Convert.ToInt32(strNew2) && doc.Tables[table_NumBer].Range.Cells[Convert.ToInt32(strNew3)].ColumnIndex == table_Lie)
                        {
                            ibl++;
                        }
                    }
                }
                // When the count branch above is taken, ibl stays 0 and this fails.
                if (ibl == 1)
                {
                    return fltScor;
                }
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

        /// <summary>
        /// Checks the table-resizing choice named in strNew1 on the table numbered by strStar,
        /// where "t2" and "2" both mean table 2.
        /// </summary>
        private float Biaoge_ZhiDongTZBG(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            // Replace drops every "t" in the string, not only a leading one.
            string star = strStar.Replace("t", "");

            // Fails when the table number and strNew1 have the same trimmed length, for example
            // when both are empty.
            if (star.Trim().Length == strNew1.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Together with the next check, this lets only a table number from 1 to
            // doc.Tables.Count through. A non-numeric number
            // throws here, outside the try.
            if (strStar.Trim().Length < 1 || Convert.ToInt32(star) < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // A table number above the document's table count fails before any table is read.
            if (doc.Tables.Count < Convert.ToInt32(star))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                Microsoft.Office.Interop.Word.Table tb = doc.Tables[Convert.ToInt32(star)];
                // A strNew1 value that matches no case skips the switch and goes straight to the
                // loop below.
                switch (strNew1)
                {
                    case "根据内容调整表格":
                        // Column i runs from 1 to Columns.Count, and row j runs from 1 to
                        // Rows.Count - 1, comparing each cell's width with the cell below it. Any
                        // difference fails the "fit to content" answer.
                        for (int i = 1; i <= tb.Columns.Count; i++)
                        {
                            // With one row, the inner loop does not run and nothing is
                            // compared.
                            for (int j = 1; j < tb.Rows.Count; j++)
                            {
                                if (tb.Cell(j, i).Width != tb.Cell(j + 1, i).Width)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                        break;
                    case "根据窗口调整表格":
                        // Window fitting requires automatic resizing with a percentage preferred
                        // width.
                        if (!tb.AllowAutoFit || tb.PreferredWidthType != Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPercent)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "固定列宽":
                        // Fixed column widths require automatic resizing to be off.
                        if (tb.AllowAutoFit)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                }
                for (int i = 1; i <= tb.Range.Cells.Count; i++)
                {
                    if (tb.Range.Cells[i].Width != doc.Tables[Convert.ToInt32(star)].Range.Cells[i].Width || tb.Range.Cells[i].Height != doc.Tables[Convert.ToInt32(star)].Range.Cells[i].Height)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Reached only when the selected case and the cell loop found no mismatch.
            return fltScor;
        }

        /// <summary>
        /// Checks the line style, color and width of one border of the start cell given in strStar,
        /// for the border that strOld names. Each of strNew1, strNew2 and strNew3 adds its check
        /// only when it is non-empty.
        /// </summary>
        private float Biaoge_BorderSingle(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            // recordStrStar is never reassigned, so the check below fails whenever strNew1 is
            // empty or all whitespace.
            string recordStrStar = "";
            char[] splitAr = { '-' };
            string[] sAr = strStar.Split(splitAr);
            string[] eAr = strEnd.Split(splitAr);
            if (sAr.Length != 3 || eAr.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // These conversions run outside the try, so a non-numeric part throws out of the
            // method.
            if (Convert.ToInt32(eAr[0]) < Convert.ToInt32(sAr[0]) || Convert.ToInt32(eAr[1]) < Convert.ToInt32(sAr[1]) || Convert.ToInt32(eAr[2]) < Convert.ToInt32(sAr[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Gives the same value as sAr[0]; strEnd is used only for the order check, and only
            // the start cell is examined.
            int table_NumBer = Convert.ToInt32(strStar.Split(splitAr)[0]);
            int table_Hang = Convert.ToInt32(sAr[1]);
            int table_Lie = Convert.ToInt32(sAr[2]);

            try
            {
                if (recordStrStar.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // A table number above the document's table count fails.
                if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(table_NumBer))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 != "")
                {
                    // The two arrays are parallel: strArr1[i] is the Chinese name of the line
                    // style whose WdLineStyle member name is strArr2[i]. For example, "双实线" at
                    // index 7 becomes "wdLineStyleDouble".
                    string[] strArr1 = { "无内线", "单实线", "细单虚线", "中单虚线", "大单虚线", "单点虚线", "双点虚线", "双实线", "三实线", "细上阴影线", "细下阴影线", "细中间阴影线", "粗上阴影线", "粗下阴影线", "粗中间阴影线", "上宽下细双实线", "上细下宽双实线", "上下细中宽三实线", "单波浪线", "双波浪线", "花纹线", "凹宽内影线", "凹宽外影线", "凸下影线", "凸上影线" };
                    string[] strArr2 = { "wdLineStyleNone", "wdLineStyleSingle", "wdLineStyleDot", "wdLineStyleDashSmallGap", "wdLineStyleDashLargeGap", "wdLineStyleDashDot", "wdLineStyleDashDotDot", "wdLineStyleDouble", "wdLineStyleTriple", "wdLineStyleThinThickSmallGap", "wdLineStyleThickThinSmallGap", "wdLineStyleThinThickThinSmallGap", "wdLineStyleThinThickMedGap", "wdLineStyleThickThinMedGap", "wdLineStyleThinThickThinMedGap", "wdLineStyleThinThickLargeGap", "wdLineStyleThickThinLargeGap", "wdLineStyleThinThickThinLargeGap", "wdLineStyleSingleWavy", "wdLineStyleDoubleWavy", "wdLineStyleDashDotStroked", "wdLineStyleEmboss3D", "wdLineStyleEngrave3D", "wdLineStyleInset", "wdLineStyleOutset" };
                    for (int i = 0; i < 25; i++)
                    {
                        if (strArr1[i] == strNew1.Trim())
                        {
                            // This overwrites the shared field, so later reads of strNew1 see the
                            // enum name. A value with no Chinese match stays as given, so a member
                            // name such as "wdLineStyleDouble" also works.
                            strNew1 = strArr2[i];
                            break;
                        }
                    }
                    // strOld picks the top, bottom, left or right border or a diagonal. Any other
                    // value checks nothing here.
                    switch (strOld)
                    {
                        case "上边框":
                            // LineStyle.ToString() yields the WdLineStyle member name, which is
                            // compared with the mapped string.
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].LineStyle.ToString() != strNew1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "下边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineStyle.ToString() != strNew1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "左边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].LineStyle.ToString() != strNew1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "右边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].LineStyle.ToString() != strNew1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "向下对角线":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineStyle.ToString() != strNew1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "向上对角线":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].LineStyle.ToString() != strNew1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                    }
                }
                if (strNew2 != "")
                {
                    // 34 parallel pairs map a Chinese color name to a WdColor member name. For
                    // example, "红色" at index 25 becomes "wdColorRed".
                    string[] strArr2 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                    string[] strArr1 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                    for (int i = 0; i < 34; i++)
                    {
                        if (strArr1[i] == strNew2.Trim())
                        {
                            strNew2 = strArr2[i];
                            break;
                        }
                    }
                    switch (strOld)
                    {
                        case "上边框":
                            // Enum ToString gives a number when the color has no named WdColor
                            // member, so such a color matches only a numeric strNew2.
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].Color.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "下边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].Color.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "左边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Color.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "右边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Color.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "向下对角线":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].Color.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "向上对角线":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].Color.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                    }
                }
                if (strNew3 != "")
                {
                    // Nine parallel pairs map a width in points (磅) to a WdLineWidth member name.
                    // For example, "1.5磅" at index 4 becomes "wdLineWidth150pt".
                    string[] strArr2 = { "wdLineWidth025pt", "wdLineWidth050pt", "wdLineWidth075pt", "wdLineWidth100pt", "wdLineWidth150pt", "wdLineWidth225pt", "wdLineWidth300pt", "wdLineWidth450pt", "wdLineWidth600pt" };
                    string[] strArr1 = { "0.25磅", "0.5磅", "0.75磅", "1磅", "1.5磅", "2.25磅", "3磅", "4.5磅", "6磅" };
                    for (int i = 0; i < 9; i++)
                    {
                        if (strArr1[i] == strNew3.Trim())
                        {
                            strNew3 = strArr2[i];
                            break;
                        }
                    }
                    switch (strOld)
                    {
                        case "上边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].LineWidth.ToString() != strNew3)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "下边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineWidth.ToString() != strNew3)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "左边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].LineWidth.ToString() != strNew3)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "右边框":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].LineWidth.ToString() != strNew3)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "向下对角线":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineWidth.ToString() != strNew3)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "向上对角线":
                            if (doc.Tables[table_NumBer].Cell(table_Hang, table_Lie).Range.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].LineWidth.ToString() != strNew3)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every active style, color and width check matched the border that strOld selected.
            return fltScor;
        }

        /// <summary>
        /// 表格检查共用：strStar、strEnd为"表-行-列"，如"1-2-1"到"1-3-2"为表1第2至3行、第1至2列；
        /// 其中每个单元格都须满足test（参数为单元格及其行号、列号）。格式不对或范围颠倒时不通过。
        /// </summary>
        private bool TableCells(Document doc, Func<Cell, int, int, bool> test)
        {
            // A null strStar or strEnd throws here; every caller wraps this call in a try.
            string[] s1 = strStar.Split('-');
            string[] s2 = strEnd.Split('-');
            // The length checks come first, so s2[0] exists before it is converted. Only the end
            // table number is compared with the table count.
            if (s1.Length != 3 || s2.Length != 3 || doc.Tables.Count < Convert.ToInt32(s2[0]))
                return false;
            if (Convert.ToInt32(s2[0]) < Convert.ToInt32(s1[0]) || Convert.ToInt32(s2[1]) < Convert.ToInt32(s1[1]) || Convert.ToInt32(s2[2]) < Convert.ToInt32(s1[2]))
                return false;
            // The same row and column range applies in every table of the range. For example,
            // "2-1-1" to "2-2-3" tests six cells: rows 1 to 2, columns 1 to 3 of table 2.
            for (int i = Convert.ToInt32(s1[0]); i <= Convert.ToInt32(s2[0]); i++)
            {
                for (int j = Convert.ToInt32(s1[1]); j <= Convert.ToInt32(s2[1]); j++)
                {
                    for (int k = Convert.ToInt32(s1[2]); k <= Convert.ToInt32(s2[2]); k++)
                    {
                        // The first cell that fails stops the walk. The test receives the row j
                        // and column k it asked for, so it can compare them with what the cell
                        // reports.
                        if (!test(doc.Tables[i].Cell(j, k), j, k))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 表中文字：strStar到strEnd（"表-行-列"）的每个单元格文字（去掉单元格结束符和首尾空白），strOld为"包含"时须含
        /// strNew1，为"不包含"时须不含，否则须等于strNew1（不分大小写）。
        /// </summary>
        private float Biaoge_wenzi(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (TableCells(doc, (c, i, j) =>
                {
                    string s = c.Range.Text.Replace("\r", "").Replace("\a", "").Trim();
                    // "包含" and "不包含" use case-sensitive Contains, while the equality branch
                    // lowercases both sides. With empty strNew1, "包含" passes every cell, "不包含"
                    // fails every cell, and equality needs empty cells.
                    return strOld == "包含" ? s.Contains(strNew1) : strOld == "不包含" ? !s.Contains(strNew1) : s.ToLower() == strNew1.ToLower();
                }))
                {
                    return fltScor;
                }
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
        /// 标题行重复：strStar为表号（"t1"或"1"），该表前strNew1行（空则1行）都设为在各页顶端重复出现的标题行。
        /// </summary>
        private float Biaoge_BTHCF(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // A non-numeric number after the "t" is removed throws into the catch.
                Table tb = doc.Tables[Convert.ToInt32(strStar.Replace("t", ""))];
                // For example, strNew1 = "3" checks rows 1 to 3. A zero or negative value skips
                // the loop and passes.
                int n = strNew1 == "" ? 1 : Convert.ToInt32(strNew1);
                // Any nonzero HeadingFormat passes a row. A row index past the table's end that
                // makes Rows[i] throw ends in the catch.
                for (int i = 1; i <= n; i++)
                {
                    // Word以-1为是、0为否
                    if (tb.Rows[i].HeadingFormat == 0)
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
        /// 表格样式：文档中有表格套用样式strNew1，strNew1可为样式名（样式部件中的w:name）或样式ID（w:tblStyle的值），
        /// 不计空格和大小写。
        /// </summary>
        private float Biaoge_Tabelys(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Lowercasing and removing spaces turn `<w:name w:val="X"` into
                // `<w:namew:val="x"`, so matching ignores case and spacing.
                string xml = doc.WordOpenXML.ToString().ToLower().Replace(" ", "");
                string st = strNew1.ToLower().Replace(" ", "");
                // 样式名换成它的样式ID：<w:style w:type="table" w:styleId="ID"><w:name w:val="名"/>
                int n = xml.IndexOf("<w:namew:val=\"" + st + "\"");
                // n > 0 requires the name to be found. LastIndexOf searches backward from n for
                // the nearest styleId before that name.
                if (n > 0 && xml.LastIndexOf("w:styleid=\"", n) > 0)
                {
                    // 11 is the length of `w:styleid="`, so k points at the first character of the
                    // ID. For example, a style named "Table Grid" with styleId "TableGrid" turns
                    // st into "tablegrid".
                    int k = xml.LastIndexOf("w:styleid=\"", n) + 11;
                    st = xml.Substring(k, xml.IndexOf("\"", k) - k);
                }
                // When no style name matched, strNew1 itself is tried as a style ID. An empty st
                // fails.
                if (st != "" && xml.Contains("<w:tblstylew:val=\"" + st + "\""))
                {
                    return fltScor;
                }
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
        /// 表格自动套用格式：文档有表格，且strOld、strNew1、strNew2中非空的都是文档XML的片段，如
        /// &lt;w:tblStyle w:val="LightShading-Accent1"/&gt;、&lt;w:tblLook w:firstRow="1"；同Cover_NeiRong，
        /// 两边都转小写并去掉空格、引号和斜杠。
        /// </summary>
        private float Biaoge_AutoFormat(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Both sides drop quotes, slashes and spaces. For example, `<w:tblLook
                // w:firstRow="1"` becomes `<w:tbllookw:firstrow=1`.
                string xml = doc.WordOpenXML.ToString().ToLower().Replace("\"", "").Replace("/", "").Replace(" ", "");
                string[] strParts = { strOld, strNew1, strNew2 };
                // An empty part passes Contains because every string contains "". The
                // concatenation check therefore requires at least one non-empty part, and a
                // document without tables fails.
                if (doc.Tables.Count > 0 && strOld + strNew1 + strNew2 != ""
                    && Array.TrueForAll(strParts, p => xml.Contains(p.ToLower().Replace("\"", "").Replace("/", "").Replace(" ", ""))))
                {
                    return fltScor;
                }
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
        /// 表格链接：Excel表格以链接方式粘贴进文档，即有 LINK Excel.Sheet… 域；strNew1非空时域中还须有它（如源文件名）。
        /// 不计空格和大小写。
        /// </summary>
        private float Biaoge_TBLJ(Document doc, System.Data.DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                string xml = doc.WordOpenXML.ToString().ToLower().Replace(" ", "");
                // With spaces removed, a field code such as "LINK Excel.Sheet…" reads
                // "linkexcel.sheet…". Only the first occurrence is examined.
                int n = xml.IndexOf("linkexcel");
                // The examined text runs from the match to the next '<', which is the field text
                // up to the next tag. If no '<' follows, IndexOf gives -1 and the check fails. An
                // empty strNew1 passes once the field is present.
                if (n >= 0 && xml.IndexOf("<", n) > 0 && xml.Substring(n, xml.IndexOf("<", n) - n).Contains(strNew1.ToLower().Replace(" ", "")))
                {
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
    }
}
