/*
 * Scores the formatting of a table in a Word document against one rule row. Each Biaoge_ method
 * calls getruler on the row before reading the shared rule fields. It then reads the property
 * through the Word interop objects and returns fltScor when it matches, or calls
 * WriteError(strBackError, strError) and returns 0. The table number is strStar with every 't'
 * removed. Most methods turn a Chinese name in strNew1 into a Word enum member name and store it
 * back in strNew1, and two of them also rewrite strNew2, so those fields hold converted values
 * after a call. Biaoge_Paixu uses the two getnotemptycell overloads to walk one column and check
 * that the non-empty cells are in the required order.
 */
using System;
using System.Data;
using Microsoft.Office.Interop.Word;

namespace GalneRa
{
    #region class ClassWord 类WORD定义
    partial class ClassWord
    {
        /// <summary>
        /// 标格标题边框颜色改变评分点
        /// </summary>
        private float Biaoge_Biaotibkys(Document doc, DataRow r)
        {
            // A missing rule row fails at once, before getruler runs, so none of the rule fields
            // are read or changed.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every rule field used below (strStar, strNew1, strOld, fltScor and the rest) is read
            // only after this call.
            getruler(r);
            // With no tables there is nothing to inspect, so the check fails without touching
            // Tables[...].
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // old and news are parallel arrays: old[j] is the WdColor member name for the colour
            // named in news[j]. Both hold 34 entries, which matches the loop bound below, so an
            // entry added to one array must be added to the other at the same index, and the bound
            // must change too.
            string[] old = { "wdColorBlack"         , "wdColorBlue"            , "wdColorBlueGray"         ,
                               "wdColorBrightGreen"     , "wdColorBrown"           , "wdColorDarkBlue"         ,
                               "wdColorDarkGreen"       , "wdColorDarkRed"         , "wdColorDarkTeal"         ,
                               "wdColorDarkYellow"      , "wdColorAqua"            , "wdColorGold"             ,
                               "wdColorGreen"           , "wdColorIndigo"          , "wdColorLavender"         ,
                               "wdColorLightBlue"       , "wdColorLightGreen"      , "wdColorLightOrange"      ,
                               "wdColorLightTurquoise"  , "wdColorLightYellow"     , "wdColorOliveGreen"       ,
                               "wdColorOrange"          , "wdColorPaleBlue"        , "wdColorPink"             ,
                               "wdColorPlum"            , "wdColorRed"             , "wdColorRose"             ,
                               "wdColorSeaGreen"        , "wdColorSkyBlue"         , "wdColorTeal"             ,
                               "wdColorTurquoise"       , "wdColorViolet"          , "wdColorWhite"            ,
                               "wdColorYellow"   };
            string[] news = { "黑色"    ,"蓝色"  ,"蓝-灰"  ,
                              "鲜绿色"  ,"褐色"  ,"深蓝"  ,
                              "深绿"    ,"深红"  ,"深灰蓝",
                              "深黄"    ,"水绿色","金色"  ,
                              "绿色"    ,"靛青"  ,"淡紫"  ,
                              "浅蓝"    ,"浅绿"  ,"浅桔黄",
                              "浅青绿"  ,"浅黄"  ,"橄榄绿",
                              "桔黄色"  ,"淡蓝色","粉红色",
                              "梅红"    ,"红色"  ,"玫瑰红",
                              "海绿"    ,"天蓝"  ,"青色"  ,
                              "青绿色"  ,"紫色"  ,"白色"  ,
                              "黄色"    };

            //---------------------------------------------------------
            int j = 0;
            for (; j < 34; j++)
            {
                // Only the first match counts. A name that is not in the list leaves strNew1
                // unchanged, and it is then compared as given.
                if (news[j] == strNew1.Trim())
                {
                    strNew1 = old[j];
                    break;
                }
            }
            //---------------------------------------------------------
            try
            {
                // Removing every 't' gives the table number, so "t2" becomes "2" and is later
                // passed to Convert.ToInt32 as the 1-based table index.
                string strtemp = strStar.Replace("t", "");
                if (strtemp.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Convert.ToString on a WdColor gives the member name when the value is a named
                // constant, such as "wdColorRed", so it can be compared with the mapped name. Row
                // 1 is the table's first row because Word collections start at 1, and all four of
                // its borders must match. A table number past Tables.Count, or one that is not
                // numeric, throws and ends in the catch.
                if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderLeft].Color) == strNew1 &&
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderRight].Color) == strNew1 &&
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderTop].Color) == strNew1 &&
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderBottom].Color) == strNew1)
                {
                    // All four sides of the first row carry the expected colour, so the full score
                    // for this rule is given.
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                // Any COM or conversion failure while reading the table scores 0 rather than
                // stopping the grading.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 标格标题边框线型改变评分点
        /// </summary>
        private float Biaoge_Biaotibkxx(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);

            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // This table pairs Chinese line-style names with WdLineStyle member names by index, 25
            // of each to match the loop bound. The same pair of arrays appears again in
            // Biaoge_Waibiankuangxx, so a change must be made in both places.
            string[] news = {"无边框",    "单实线",   "细单虚线",     
                               "中单虚线",  "大单虚线", "单点虚线",
                               "双点虚线",  "双实线",   "三实线",
                               "细上阴影线","细下阴影线","细中间阴影线",
                               "粗上阴影线","粗下阴影线","粗中间阴影线",
                               "上宽下细双实线",          "上细下宽双实线",
                               "上下细中宽三实线",        "单波浪线",
                               "双波浪线",  "花纹线",      "凹宽内影线",
                               "凹宽外影线","凸下影线",    "凸上影线"};
            string[] old = {  "wdLineStyleNone",
                              "wdLineStyleSingle",
                              "wdLineStyleDot",
                              "wdLineStyleDashSmallGap",
                              "wdLineStyleDashLargeGap",
                              "wdLineStyleDashDot",
                              "wdLineStyleDashDotDot",
                              "wdLineStyleDouble",
                              "wdLineStyleTriple",
                              "wdLineStyleThinThickSmallGap",
                              "wdLineStyleThickThinSmallGap",
                              "wdLineStyleThinThickThinSmallGap",
                              "wdLineStyleThinThickMedGap",
                              "wdLineStyleThickThinMedGap",
                              "wdLineStyleThinThickThinMedGap",
                              "wdLineStyleThinThickLargeGap",
                              "wdLineStyleThickThinLargeGap",
                              "wdLineStyleThinThickThinLargeGap",
                              "wdLineStyleSingleWavy" ,
                              "wdLineStyleDoubleWavy",
                              "wdLineStyleDashDotStroked",
                              "wdLineStyleEmboss3D",
                              "wdLineStyleEngrave3D",
                              "wdLineStyleInset",
                              "wdLineStyleOutset"};
            //---------------------------------------------------------
            int j = 0;
            // The first matching name wins. A name that is not in the table is left in strNew1 as
            // given and compared as is.
            for (; j < 25; j++)
            {
                if (news[j] == strNew1.Trim())
                {
                    strNew1 = old[j];
                    break;
                }
            }
            //---------------------------------------------------------
            try
            {
                string strtemp = strStar.Replace("t", "");
                if (strtemp.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Convert.ToString on the LineStyle enum gives its member name, such as
                // "wdLineStyleSingle". The test is on the borders of the first row only, not on
                // the outer borders of the whole table.
                if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderLeft].LineStyle) == strNew1 &&
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderRight].LineStyle) == strNew1 &&
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderTop].LineStyle) == strNew1 &&
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows[1].Borders[WdBorderType.wdBorderBottom].LineStyle) == strNew1)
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
        /// 表格排序评分点
        /// </summary>
        private float Biaoge_Paixu(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // The strStar value must contain at least one 't'. For "t3" the lengths are 1 and 2,
            // so the check goes on with table 3. For a bare "3" nothing is removed, the lengths
            // are equal, and the rule fails.
            string strtemp = strStar.Replace("t", "");
            if (strtemp.Trim().Length == strStar.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                // A non-numeric table number, or one past Tables.Count, throws here and is scored
                // 0 by the catch.
                int tableindex = Convert.ToInt32(strtemp);  //表格编号
                int colCount = doc.Tables[tableindex].Columns.Count;//列总数
                int rowCount = doc.Tables[tableindex].Rows.Count;//行总数
                // A table with fewer than three rows is given the full score without any order
                // check.
                if (rowCount < 3) return fltScor;
                int colindex = 0;   //开始列编号
                // strEnd names the header row. The sort column is the first one whose header cell,
                // with the "\r\a" end-of-cell marker removed and trimmed, equals strOld exactly.
                for (int i = 1; i <= colCount; i++)
                {
                    if (doc.Tables[tableindex].Cell(Convert.ToInt16(strEnd), i).Range.Text.Replace("\r\a", "").Trim() == strOld)
                    {
                        colindex = i;
                        break;
                    }
                }

                // A colindex of 0 means no header cell matched, because Word columns start at 1.
                if (colindex == 0) //没找到设定列
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                string strbegin = "";
                // The value overload reads the first non-empty cell at or below the row after the
                // header. If the header is the last row it returns "empty", and the loop below
                // then never runs, so the result is the full score.
                string strnext = getnotemptycell(doc, tableindex, Convert.ToInt16(strEnd) + 1, colindex);
                double strbeginvalue = 0;
                double strnextvalue = 0;
                // Both this loop and getnotemptycell run through rowCount, so the last row of the
                // table is compared too.
                for (int i = Convert.ToInt16(strEnd) + 2; i <= rowCount; i++)
                {
                    // strbegin takes the previous value of strnext, so each pass compares one cell
                    // with the next non-empty cell below it.
                    strbegin = strnext.Replace("\r\a", "");
                    if (i > rowCount) return fltScor;
                    int rowtemp = i;
                    // rowtemp is a fresh copy of i, and whatever the ref overload does to it is
                    // discarded, so i still steps by one. Empty cells are skipped, which means the
                    // same cell can be read twice. With 10 in row 2, row 3 empty and 5 in row 4,
                    // the pass for i=3 compares 10 with 5, and the pass for i=4 compares 5 with 5.
                    strnext = getnotemptycell(doc, tableindex, ref rowtemp, colindex);
                    // strNew1 selects how the cells are compared: "数字" as numbers and "日期" as
                    // dates, both through the check after the switch, and "笔划" and "拼音" as strings
                    // inside the switch. Any other value checks nothing and lets the loop go on.
                    switch (strNew1)
                    {
                        case "数字":
                            // A cell that is not a number, including an empty string returned when
                            // only blank cells remain, throws, and the catch scores it 0.
                            strbeginvalue = Convert.ToDouble(strbegin);
                            strnextvalue = Convert.ToDouble(strnext.Replace("\r\a", ""));
                            break;
                        case "日期":
                            // Dates are reduced to Ticks so they can share the numeric check
                            // below. For example, 2 Jan is greater than 1 Jan, so that pair passes
                            // an ascending check.
                            strbeginvalue = Convert.ToDateTime(strbegin).Ticks;
                            strnextvalue = Convert.ToDateTime(strnext.Replace("\r\a", "")).Ticks;
                            break;
                        case "笔划":
                            if (strNew2 == "递增")
                            {
                                // string.CompareTo uses culture-sensitive comparison under the
                                // current culture. Equal neighbours pass in both directions, and a
                                // strNew2 other than "递增" or "递减" accepts any order.
                                if (strbegin.CompareTo(strnext) > 0)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                                if (strNew2 == "递减")
                                {
                                    if (strbegin.CompareTo(strnext) < 0)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            break;
                        case "拼音":
                            if (strNew2 == "递增")
                            {
                                if (strbegin.CompareTo(strnext) > 0)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                                if (strNew2 == "递减")
                                {
                                    if (strbegin.CompareTo(strnext) < 0)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            break;
                    }
                    // Numbers and dates use the values parsed in the switch. Only a strict step
                    // against the required direction fails, so equal values pass: 10, 20, 15
                    // ascending fails on the 20 to 15 step.
                    if (strNew1 == "数字" || strNew1 == "日期")
                    {
                        if (strNew2 == "递增")
                        {
                            if (strnextvalue < strbeginvalue)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                            if (strNew2 == "递减")
                            {
                                if (strnextvalue > strbeginvalue)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                    }

                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // Every adjacent pair down the column met the required order, so the full score is
            // given.
            return fltScor;
        }
        /// <summary>
        /// 获得某个指定单元格
        /// </summary>
        private string getnotemptycell(Document doc, int tableindex, ref int rowindex, int colindex)
        {
            // The counts are read first so that an out-of-range start gives "empty" instead of a
            // COM error from Cell.
            int colCount = doc.Tables[tableindex].Columns.Count;//列总数
            int rowCount = doc.Tables[tableindex].Rows.Count;//行总数
            string strnext = "";

            // A column past the last column, or a start row past the last row, returns the string
            // "empty" without reading any cell.
            if (colCount < colindex || rowCount < rowindex) return "empty";
            for (int i = rowindex; i <= rowCount; i++)
            {
                // The text is trimmed and then the end-of-cell characters '\r' and '\a' are
                // removed, so a cell holding only its marker reads as "".
                strnext = doc.Tables[tableindex].Cell(i, colindex).Range.Text.Trim().Replace("\r", "").Replace("\a", "");
                if (strnext != "")
                {
                    // rowindex moves to one past its starting value, not one past the row where
                    // text was found. It stays unchanged when it is already the last row.
                    if (rowindex < rowCount)
                    {
                        rowindex += 1;
                    }
                    break;
                }
            }
            // When every cell from rowindex down is blank, the result is the "" of the last cell
            // read. This overload has no try, so COM errors reach the caller.
            return strnext;
        }
        /// <summary>
        /// 获得某个指定单元格
        /// </summary>
        private string getnotemptycell(Document doc, int tableindex, int rowindex, int colindex)
        {
            // Unlike the ref overload, this one reports no row back. Its Columns.Count and
            // Rows.Count calls sit outside the try, so errors from them still reach the caller.
            int colCount = doc.Tables[tableindex].Columns.Count;//列总数
            int rowCount = doc.Tables[tableindex].Rows.Count;//行总数
            string strnext = "";
            // A failure while reading a cell is swallowed, and whatever text was read last, or "",
            // is returned.
            try
            {
                if (colCount < colindex || rowCount < rowindex) return "empty";
                for (int i = rowindex; i <= rowCount; i++)
                {
                    strnext = doc.Tables[tableindex].Cell(i, colindex).Range.Text.Trim().Replace("\r", "").Replace("\a", "");
                    if (strnext != "")
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
            // Like the ref overload, this returns "empty" for an out-of-range start, and the last
            // blank text when nothing below the start is filled.
            return strnext;
        }
        /// <summary>
        /// 表格对齐评分点
        /// </summary>
        private float Biaoge_DuiQifs(Document doc, DataRow r)
        {
            int flag = 0;
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);

            // Only these three Chinese names are mapped to WdRowAlignment member names. Any other
            // value of strNew1 is compared as given.
            if (strNew1.Trim() == "左对齐")
                strNew1 = "wdAlignRowLeft";
            if (strNew1.Trim() == "居中")
                strNew1 = "wdAlignRowCenter";
            if (strNew1.Trim() == "右对齐")
                strNew1 = "wdAlignRowRight";
            // Removing every 't' from strStar gives the table number used by both checks below.
            string strtemp = strStar.Replace("t", "");
            if (strtemp.Trim().Length == strNew1.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // In this method the table count is checked after the length test, so an empty
            // document can fail at either check.
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                // Only left alignment also requires a matching left indent. Centre and right
                // alignment are judged on Rows.Alignment alone.
                if (strNew1 == "wdAlignRowLeft")
                {
                    strNew2 = strNew2.Replace("厘米", "");
                    // LeftIndent is in points, and dividing by 28.35 points per centimetre gives
                    // centimetres. The "##0.##" format rounds this to at most two decimals before
                    // it is parsed back. For example, 56.7 pt gives "2", which matches a strNew2
                    // of "2厘米" once the "厘米" is removed. A strNew2 that is not numeric throws and
                    // is scored 0.
                    if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows.Alignment) == strNew1 &&
                        (Convert.ToSingle ((doc.Tables[Convert.ToInt32(strtemp)].Rows.LeftIndent / Convert.ToSingle (28.35)).ToString ("##0.##"))) == Convert.ToSingle(strNew2))
                    {
                        flag = 1;
                    }
                }
                else
                {
                    // Convert.ToString on Rows.Alignment gives the member name, such as
                    // "wdAlignRowCenter", which is compared with the mapped name.
                    if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Rows.Alignment) == strNew1)
                    {
                        flag = 1;
                    }
                }
                if (flag == 1)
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
        /// 表格外边框线型改变评分点
        /// </summary>
        private float Biaoge_Waibiankuangxx(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);
            //换算
            //----------------------------------------
            string strtemp = strStar.Replace("t", "");
            if (strtemp.Trim().Length == strNew1.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Convert.ToInt32 here is outside any try, so a table number that is not numeric
            // throws out of this method. A number past Tables.Count fails with a score of 0.
            if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(strtemp))
            {
                WriteError(strBackError, strError);
                return 0;
            }

            string[] news = {"无边框",    "单实线",   "细单虚线",     
                               "中单虚线",  "大单虚线", "单点虚线",
                               "双点虚线",  "双实线",   "三实线",
                               "细上阴影线","细下阴影线","细中间阴影线",
                               "粗上阴影线","粗下阴影线","粗中间阴影线",
                               "上宽下细双实线",          "上细下宽双实线",
                               "上下细中宽三实线",        "单波浪线",
                               "双波浪线",  "花纹线",      "凹宽内影线",
                               "凹宽外影线","凸下影线",    "凸上影线"};
            string[] old = {  "wdLineStyleNone",
                              "wdLineStyleSingle",
                              "wdLineStyleDot",
                              "wdLineStyleDashSmallGap",
                              "wdLineStyleDashLargeGap",
                              "wdLineStyleDashDot",
                              "wdLineStyleDashDotDot",
                              "wdLineStyleDouble",
                              "wdLineStyleTriple",
                              "wdLineStyleThinThickSmallGap",
                              "wdLineStyleThickThinSmallGap",
                              "wdLineStyleThinThickThinSmallGap",
                              "wdLineStyleThinThickMedGap",
                              "wdLineStyleThickThinMedGap",
                              "wdLineStyleThinThickThinMedGap",
                              "wdLineStyleThinThickLargeGap",
                              "wdLineStyleThickThinLargeGap",
                              "wdLineStyleThinThickThinLargeGap",
                              "wdLineStyleSingleWavy" ,
                              "wdLineStyleDoubleWavy",
                              "wdLineStyleDashDotStroked",
                              "wdLineStyleEmboss3D",
                              "wdLineStyleEngrave3D",
                              "wdLineStyleInset",
                              "wdLineStyleOutset"};
            //---------------------------------------------------------
            int j = 0;
            for (; j < 25; j++)
            {
                if (news[j] == strNew1.Trim())
                {
                    strNew1 = old[j];
                    break;
                }
            }
            //---------------------------------------------------------

            try
            {
                // This checks the outer borders of the whole table (Table.Borders), not those of a
                // row. A mismatch on any one of the four sides fails the rule.
                if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderLeft].LineStyle) != strNew1 ||
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderRight].LineStyle) != strNew1 ||
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderTop].LineStyle) != strNew1 ||
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderBottom].LineStyle) != strNew1)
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
            return fltScor;
        }
        /// <summary>
        /// 表格外边框颜色改变评分点
        /// </summary>
        private float Biaoge_Waibiankuangys(Document doc, DataRow r)
        {

            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            string strtemp = strStar.Replace("t", "");
            if (strtemp.Trim().Length == strNew1.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(strtemp))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            //---------------------------------------------------------
            string[] old = { "wdColorBlack"         , "wdColorBlue"            , "wdColorBlueGray"         ,
                               "wdColorBrightGreen"     , "wdColorBrown"           , "wdColorDarkBlue"         ,
                               "wdColorDarkGreen"       , "wdColorDarkRed"         , "wdColorDarkTeal"         ,
                               "wdColorDarkYellow"      , "wdColorAqua"            , "wdColorGold"             ,
                               "wdColorGreen"           , "wdColorIndigo"          , "wdColorLavender"         ,
                               "wdColorLightBlue"       , "wdColorLightGreen"      , "wdColorLightOrange"      ,
                               "wdColorLightTurquoise"  , "wdColorLightYellow"     , "wdColorOliveGreen"       ,
                               "wdColorOrange"          , "wdColorPaleBlue"        , "wdColorPink"             ,
                               "wdColorPlum"            , "wdColorRed"             , "wdColorRose"             ,
                               "wdColorSeaGreen"        , "wdColorSkyBlue"         , "wdColorTeal"             ,
                               "wdColorTurquoise"       , "wdColorViolet"          , "wdColorWhite"            ,
                               "wdColorYellow"   };
            string[] news = { "黑色"    ,"蓝色"  ,"蓝-灰"  ,
                              "鲜绿色"  ,"褐色"  ,"深蓝"  ,
                              "深绿"    ,"深红"  ,"深灰蓝",
                              "深黄"    ,"水绿色","金色"  ,
                              "绿色"    ,"靛青"  ,"淡紫"  ,
                              "浅蓝"    ,"浅绿"  ,"浅桔黄",
                              "浅青绿"  ,"浅黄"  ,"橄榄绿",
                              "桔黄色"  ,"淡蓝色","粉红色",
                              "梅红"    ,"红色"  ,"玫瑰红",
                              "海绿"    ,"天蓝"  ,"青色"  ,
                              "青绿色"  ,"紫色"  ,"白色"  ,
                              "黄色"    };

            //---------------------------------------------------------
            int j = 0;
            for (; j < 34; j++)
            {
                if (news[j] == strNew1.Trim())
                {
                    strNew1 = old[j];
                    break;
                }
            }
            //---------------------------------------------------------

            try
            {
                // The value "自定义" in strOld switches to a custom colour given in strNew2 as
                // numbers. Any other value uses the named-colour mapping above.
                if (strOld.Trim() == "自定义")
                {
                    strNew2 = Convert.ToString(Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 256 * 256);
                    // A colour with no named WdColor member converts to its number as text, so
                    // this matches the decimal string built above.
                    if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderLeft].Color) != strNew2 ||
                        Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderRight].Color) != strNew2 ||
                        Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderTop].Color) != strNew2 ||
                        Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderBottom].Color) != strNew2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    else
                    {
                        return fltScor;
                    }
                }
                else
                {
                    // For a named colour, each of the four outer borders must convert to the
                    // mapped WdColor member name.
                    if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderLeft].Color) != strNew1 ||
                        Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderRight].Color) != strNew1 ||
                        Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderTop].Color) != strNew1 ||
                        Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderBottom].Color) != strNew1)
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

            return fltScor;
        }
        /// <summary>
        /// 表格外边框宽度改变评分点
        /// </summary>
        private float Biaoge_Waibiankuangkd(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            //换算
            //----------------------------------------

            string strtemp = strStar.Replace("t", "");
            if (strtemp.Trim().Length == strNew1.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(strtemp))
            {
                WriteError(strBackError, strError);
                return 0;
            }



            // The nine widths are paired by index with WdLineWidth member names, such as "1.5磅"
            // with "wdLineWidth150pt".
            string[] news = { "0.25磅","0.5磅","0.75磅",
                                "1磅","1.5磅","2.25磅",
                                "3磅","4.5磅","6磅"};
            string[] old = {  "wdLineWidth025pt",
                              "wdLineWidth050pt",
                              "wdLineWidth075pt",
                              "wdLineWidth100pt",
                              "wdLineWidth150pt",
                              "wdLineWidth225pt",
                              "wdLineWidth300pt",
                              "wdLineWidth450pt",
                              "wdLineWidth600pt"};
            //---------------------------------------------------------
            int j = 0;
            // This loop has no break and does not trim strNew1, so the name must match exactly,
            // surrounding spaces included. Once it is replaced, the enum name matches no later
            // entry, so it is mapped at most once.
            for (; j < 9; j++)
            {
                if (news[j] == strNew1)
                    strNew1 = old[j];
            }
            //---------------------------------------------------------
            try
            {
                // Convert.ToString on LineWidth gives the WdLineWidth member name. All four outer
                // borders of the table must have that width.
                if (Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderLeft].LineWidth) != strNew1 ||
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderRight].LineWidth) != strNew1 ||
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderTop].LineWidth) != strNew1 ||
                    Convert.ToString(doc.Tables[Convert.ToInt32(strtemp)].Borders[WdBorderType.wdBorderBottom].LineWidth) != strNew1)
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
            return fltScor;
        }
    }

    #endregion 类WORD定义
}
