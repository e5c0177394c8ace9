/*
 * Scores the formatting of tables in a Word document against an expected setting taken from a
 * DataRow. It covers inner border line style, colour and width, row and column counts, and cell
 * heights, widths and paddings. Each method calls getruler(r) first and only then reads shared
 * members such as strStar, strEnd, strOld, strNew1, strNew2 and fltScor, so that call must come
 * before any of them is used. strStar names the table either as a number once its 't' characters
 * are removed, or, for the per-cell checks, as a table-row-column triple whose upper bound is
 * strEnd. A match returns fltScor, while every failure path a method handles calls
 * WriteError(strBackError, strError) and returns 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using word = Microsoft.Office.Interop.Word;
namespace GalneRa
{
    partial class ClassWord
    {
        #region 表格设置
        /// <summary>
        /// 表格设置-内线线型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_Neixianxx(word.Document doc, DataRow r)
        {
            #region 
            // Checks that the table numbered by strStar has the line style named in strNew1 on
            // both its vertical and horizontal inside borders. A null row is scored 0 before
            // getruler is reached.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            // Removing every 't' leaves the table number, e.g. "t2" becomes "2"; Word's Tables
            // collection counts from 1.
            string strok = strStar.Replace("t", "");
            if (strok.Trim().Length == strNew1.Trim().Length) //比较数据格式
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Convert.ToInt32 sits outside the try here, so a non-numeric table number throws to
            // the caller instead of scoring 0. An index of 0 passes this test and fails later
            // inside the try, where Tables[0] throws.
            if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(strok))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            #endregion
            // aa and bb are paired by position: the label at aa[i] stands for the WdLineStyle
            // member name at bb[i], so both arrays must keep the same order and their length of
            // 25.
            string[] aa = new string[25] { "无边框",
            "单实线",
            "细单虚线",
            "中单虚线",
            "大单虚线",
            "单点虚线",
            "双点虚线",
            "双实线",
            "三实线",
            "细上阴影线",
            "细下阴影线",
            "细中间阴影线",
            "粗上阴影线",
            "粗下阴影线",
            "粗中间阴影线",
            "上宽下细双实线",
            "上细下宽双实线",
            "上下细中宽三实线",
            "单波浪线",
            "双波浪线",
            "花纹线",
            "凹宽内影线",
            "凹宽外影线",
            "凸下影线",
            "凸上影线" };
            string[] bb = new string[25] {  "wdLineStyleNone",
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
                                            "wdLineStyleSingleWavy",
                                            "wdLineStyleDoubleWavy",


                                            "wdLineStyleDashDotStroked",
                                            "wdLineStyleEmboss3D",
                                            "wdLineStyleEngrave3D",
                                            "wdLineStyleInset",
                                            "wdLineStyleOutset"};
            // Maps the trimmed label to its enum name and stops at the first match. strNew1 is
            // overwritten in place; text not found in aa, such as an enum name given directly, is
            // left as it was.
            for (int i = 0; i < 25; i++)
            {
                if (aa[i] == strNew1.Trim())
                {
                    strNew1 = bb[i];
                    break;
                }
            }
           
            try
            {
                // LineStyle.ToString() yields the WdLineStyle member name, e.g.
                // "wdLineStyleSingle", so it compares directly with the mapped strNew1. Both
                // inside-border directions must match for the table to score.
                if (doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderVertical].LineStyle.ToString() != strNew1 || doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderHorizontal].LineStyle.ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // A failing Word call, such as an index past the last table or an index of 0,
                // lands here and scores 0.
                WriteError(strBackError, strError);
                return 0;
            }
            return fltScor;
        }
        /// <summary>
        /// 表格设置-内线颜色
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_Neixianys(word.Document doc, DataRow r)
        {
            // Checks the colour of the inner vertical and horizontal borders of table strStar.
            // When strOld is "自定义" it compares against an RGB value packed from strNew2; otherwise
            // it compares against a named colour in strNew1.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Unlike the line-style check, the table number is parsed inside the try here, so
                // a non-numeric value scores 0 instead of throwing.
                string strok = strStar.Replace("t", "");
                if (strok.Trim().Length == strNew1.Trim().Length) //比较数据的格式
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(strok))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // The roles are reversed from the line-style arrays: aa holds the WdColor member
                // names and bb the labels, paired by position across 34 entries.
                string[] aa = new string[34] { "wdColorBlack",
            "wdColorBlue",
            "wdColorBlueGray",
            "wdColorBrightGreen",
            "wdColorBrown",
            "wdColorDarkBlue",
            "wdColorDarkGreen",
            "wdColorDarkRed",
            "wdColorDarkTeal",
            "wdColorDarkYellow",
            "wdColorAqua",
            "wdColorGold",
            "wdColorGreen",
            "wdColorIndigo",
            "wdColorLavender",
            "wdColorLightBlue",
            "wdColorLightGreen",
            "wdColorLightOrange",
            "wdColorLightTurquoise",
            "wdColorLightYellow",
            "wdColorOliveGreen",
            "wdColorOrange",
            "wdColorPaleBlue",
            "wdColorPink",
            "wdColorPlum",
            "wdColorRed",
            "wdColorRose",
            "wdColorSeaGreen",
            "wdColorSkyBlue",
            "wdColorTeal",
            "wdColorTurquoise",
            "wdColorViolet",
            "wdColorWhite",
            "wdColorYellow"};
                string[] bb = new string[34] {  "黑色",
                "蓝色",
                "蓝-灰" ,
                "鲜绿色" ,
                "褐色" ,
                "深蓝",
                "深绿",
                "深红",
                "深灰蓝",
                "深黄",


                "水绿色",
                "金色" ,
                "绿色" ,
                "靛青",

                "淡紫",
                "浅蓝",
                "浅绿",
                "浅桔黄",
                "浅青绿",
                "浅黄",


                "橄榄绿",
                "桔黄色" ,
                "淡蓝色",
                "粉红色",
                "梅红",
                
                
                "红色",
                "玫瑰红",
                "海绿",
                "天蓝",
                "青色",

                
                "青绿色",
                "紫色",
                "白色" ,
                "黄色" };
                // Looks up the trimmed label in bb and replaces strNew1 with the matching WdColor
                // name. Unmatched text stays unchanged.
                for (int i = 0; i < 34; i++)
                {
                    if (bb[i] == strNew1.Trim())
                    {
                        strNew1 = aa[i];
                        break;
                    }
                }
                // The custom branch ignores strNew1 and returns from inside, so the named-colour
                // comparison below runs only for other strOld values.
                if (strOld.Trim() == "自定义")
                {
                    // Reads characters 4–6, 7–9 and 10–12 of strNew2 as three numbers and packs
                    // them as first + second×256 + third×65536. E.g. fields 255, 000 and 128 give
                    // 255 + 0 + 8388608 = 8388863. A string shorter than 13 characters throws and
                    // is caught. strNew2 is overwritten with the packed number.
                    strNew2 = Convert.ToString(Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 256 * 256);
                    // Color.ToString() gives the member name for a defined WdColor value and the
                    // plain number otherwise. That is why a packed custom value is compared as a
                    // decimal string.
                    if (doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderVertical].Color.ToString() != strNew2 || doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderHorizontal].Color.ToString() != strNew2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    return fltScor;
                }
                
                // Both inner directions must carry the named colour.
                if (doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderVertical].Color.ToString() != strNew1 || doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderHorizontal].Color.ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                // Catches failures from parsing, from the substring reads and from the Word calls,
                // and scores them all 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 表格设置-内线粗细
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_Neixiankd(word.Document doc, DataRow r)
        {
            // Checks the inner border width of table strStar against a point label in strNew1,
            // mapped to its WdLineWidth member name.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            
            string strok = strStar.Replace("t", "");
            // The strok computation and this length test run before the try, so only the
            // table-count check and the steps after it are protected.
            if (strok.Trim().Length == strNew1.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                if (doc.Tables.Count < 1 || doc.Tables.Count < Convert.ToInt32(strok))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // aa (WdLineWidth member names) and bb (point labels) are paired by position; e.g.
                // "2.25磅" at bb[5] maps to "wdLineWidth225pt" at aa[5].
                string[] aa = new string[9] { "wdLineWidth025pt", "wdLineWidth050pt", "wdLineWidth075pt", "wdLineWidth100pt", "wdLineWidth150pt", "wdLineWidth225pt", "wdLineWidth300pt", "wdLineWidth450pt", "wdLineWidth600pt" };
                string[] bb = new string[9] { "0.25磅", "0.5磅", "0.75磅", "1磅", "1.5磅", "2.25磅", "3磅", "4.5磅", "6磅" };
                // There is no break, but once strNew1 becomes an enum name it matches no later
                // label, so the result equals a first-match search. strNew1 is not trimmed here,
                // so surrounding spaces leave the label unmapped and the check fails.
                for (int i = 0; i < 9; i++)
                    if (bb[i] == strNew1)
                        strNew1 = aa[i];

                // LineWidth.ToString() returns the WdLineWidth member name, and both inner
                // directions must equal the mapped strNew1.
                if (doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderVertical].LineWidth.ToString() != strNew1 || doc.Tables[Convert.ToInt32(strok)].Borders[word.WdBorderType.wdBorderHorizontal].LineWidth.ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                // Catches a non-numeric table number and any failing Word call.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 表格设置-行数
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_hangshu(word.Document doc, DataRow r)
        {
            // Scores the row count of table strStar against the whole number in strNew1.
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
            try
            {
                string strok = strStar.Replace("t", "");
                // Zero or negative table numbers are rejected here. A number beyond Tables.Count
                // is not checked first; it throws on the indexer and reaches the catch.
                if (Convert.ToInt32(strok.Trim()) <= 0)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // A non-numeric strNew1 throws in Convert.ToInt32 and is scored 0 by the catch.
                // E.g. table 2 with 5 rows and strNew1 "5" returns fltScor.
                if (doc.Tables[Convert.ToInt32(strok)].Rows.Count == Convert.ToInt32(strNew1))
                    return fltScor;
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
        /// Performs the same row-count comparison as Biaoge_hangshu, step for step, and returns
        /// fltScor only when table strStar has exactly strNew1 rows.
        /// </summary>
        private float Biaoge_BuJian(word.Document doc, DataRow r)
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
            try
            {
                string strok = strStar.Replace("t", "");
                if (Convert.ToInt32(strok.Trim()) <= 0)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Compares Rows.Count, the same property Biaoge_hangshu reads; a missing table or
                // a non-numeric strNew1 ends in the catch.
                if (doc.Tables[Convert.ToInt32(strok)].Rows.Count == Convert.ToInt32(strNew1))
                    return fltScor;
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
        /// Follows the row-count pattern but compares the table's Columns.Count with strNew1.
        /// </summary>
        private float Biaoge_LieShu(word.Document doc, DataRow r)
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
            try
            {
                string strok = strStar.Replace("t", "");
                if (Convert.ToInt32(strok.Trim()) <= 0)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // E.g. table 1 with 4 columns and strNew1 "4" scores fltScor; any other count
                // scores 0.
                if (doc.Tables[Convert.ToInt32(strok)].Columns.Count == Convert.ToInt32(strNew1))
                    return fltScor;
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
        /// Checks the height in centimetres of every cell in a range of tables, rows and columns
        /// against strNew1. strOld chooses between an at-least, a strictly-greater and an equal
        /// comparison.
        /// </summary>
        private float Biaoge_Hanggao(word.Document doc, DataRow r)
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
            // strStar and strEnd each hold "table-row-column"; e.g. "1-1-1" to "1-3-2" covers rows
            // 1 to 3 and columns 1 to 2 of table 1.
            string[] strGo = strStar.Split('-');
            string[] strEn = strEnd.Split('-');
            if (strGo.Length != 3 || strEn.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            bool bl = true;
            // Each end component must be at least its start, so the range always holds at least
            // one cell. These Convert calls are outside the try, so non-numeric parts throw to the
            // caller.
            if (Convert.ToInt32(strEn[0]) < Convert.ToInt32(strGo[0]) || Convert.ToInt32(strEn[1]) < Convert.ToInt32(strGo[1]) || Convert.ToInt32(strEn[2]) < Convert.ToInt32(strGo[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                // Strips the "厘米" suffix so the remainder parses as a number, e.g. "0.8厘米" becomes
                // "0.8".
                string strxx = strNew1.Replace("厘米", "");
                #region 查找表格
                // The ranges form a box: every column in range is visited in every row of every
                // table in range. A cell missing from that box, such as one removed by merging,
                // makes Cell throw, and the catch scores 0.
                for (int i = Convert.ToInt32(strGo[0]); i <= Convert.ToInt32(strEn[0]); i++)//表值
                {
                    for (int j = Convert.ToInt32(strGo[1]); j <= Convert.ToInt32(strEn[1]); j++)//行值
                    {
                        for (int k = Convert.ToInt32(strGo[2]); k <= Convert.ToInt32(strEn[2]); k++)//列值
                        {
                            // strOld is compared without trimming, and any value other than the
                            // two listed falls through to the exact-equality branch.
                            if (strOld == "大于或等于")
                            {
                                // Height is in points. Dividing by 28.35 points per centimetre and
                                // formatting with "###.##" rounds to two decimals, e.g. 22.68 pt
                                // gives 0.8 cm, formatted ".8" and parsed back as 0.8. A height
                                // under 0.005 cm formats as an empty string, which
                                // Convert.ToSingle rejects, so the catch scores 0.
                                float ff = doc.Tables[i].Cell(j, k).Height;
                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.35);
                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strxx))
                                {
                                    bl = false;
                                    // break leaves only the column loop, so later rows and tables
                                    // still run. bl never returns to true, so a single failing
                                    // cell fails the whole range.
                                    break;
                                }
                            }
                            else if (strOld == "大于")
                            {
                                // Strictly greater: a height that rounds to the target itself
                                // fails.
                                float ff = doc.Tables[i].Cell(j, k).Height;
                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.35);
                                if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strxx))
                                {
                                    bl = false;
                                    break;
                                }
                            }
                            else
                            {
                                float ff = doc.Tables[i].Cell(j, k).Height;
                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.35);
                                // Exact match after rounding to two decimals: a target of 0.8
                                // passes for a height of 22.68 pt but fails for 22.40 pt, which
                                // gives 0.79.
                                if (Convert.ToSingle(ff.ToString("###.##")) != Convert.ToSingle(strxx))
                                {
                                    bl = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                
                if (bl)
                    return fltScor;
                else
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                #endregion
            }
            catch
            {
                // Catches missing tables or cells, a non-numeric target and the empty-string case
                // from near-zero heights.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Checks cell widths over the same table-row-column range as Biaoge_Hanggao. A cell passes
        /// when its width in centimetres falls within a band around strNew1 rather than matching it
        /// exactly.
        /// </summary>
        private float Biaoge_Liekuan(word.Document doc, DataRow r)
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
            string[] strGo = strStar.Split('-');
            string[] strEn = strEnd.Split('-');
            if (strGo.Length != 3 || strEn.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            bool bl = true;
            if (Convert.ToInt32(strEn[0]) < Convert.ToInt32(strGo[0]) || Convert.ToInt32(strEn[1]) < Convert.ToInt32(strGo[1]) || Convert.ToInt32(strEn[2]) < Convert.ToInt32(strGo[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Strips the "厘米" suffix; the numeric parse of the remainder happens later, inside the
            // try.
            string strxx = strNew1.Replace("厘米", "");
            try
            {
                for (int i = Convert.ToInt32(strGo[0]); i <= Convert.ToInt32(strEn[0]); i++)//表值
                {
                    for (int j = Convert.ToInt32(strGo[1]); j <= Convert.ToInt32(strEn[1]); j++)//行值
                    {
                        for (int k = Convert.ToInt32(strGo[2]); k <= Convert.ToInt32(strEn[2]); k++)//列值
                        {
                            // Width/28 after rounding must not be below the target, and Width/28.5
                            // after rounding must not be above it. E.g. for a target of 2 and a
                            // width of 56.7 pt: 56.7/28 = 2.025 → 2.03 ≥ 2, and 56.7/28.5 = 1.989
                            // → 1.99 ≤ 2, so the cell passes.
                            float ff = doc.Tables[i].Cell(j, k).Width;
                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28);
                            if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strxx))
                            {
                                bl = false;
                                // Exits only the column loop; bl stays false for the rest of the
                                // range.
                                break;
                            }
                            ff = doc.Tables[i].Cell(j, k).Width;
                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.5);
                            // The second bound rejects a width too large for the target, e.g. 58
                            // pt for a target of 2 gives 58/28.5 = 2.04 > 2.
                            if (Convert.ToSingle(ff.ToString("###.##")) > Convert.ToSingle(strxx))
                            {
                                bl = false;
                                break;
                            }
                        }
                    }
                }
                
                if (bl)
                    return fltScor;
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
        /// Checks one padding of each cell in a table-row-column range against the number in
        /// strNew2. strOld chooses the side and strNew1 chooses the unit.
        /// </summary>
        private float Biaoge_CellMargins(word.Document doc, DataRow r)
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
            string[] strGo = strStar.Split('-');
            string[] strEn = strEnd.Split('-');
            if (strGo.Length != 3 || strEn.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            bool bl = true;
            if (Convert.ToInt32(strEn[0]) < Convert.ToInt32(strGo[0]) || Convert.ToInt32(strEn[1]) < Convert.ToInt32(strGo[1]) || Convert.ToInt32(strEn[2]) < Convert.ToInt32(strGo[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                #region 查找表格
                for (int i = Convert.ToInt32(strGo[0]); i <= Convert.ToInt32(strEn[0]); i++)//表值
                {
                    for (int j = Convert.ToInt32(strGo[1]); j <= Convert.ToInt32(strEn[1]); j++)//行值
                    {
                        for (int k = Convert.ToInt32(strGo[2]); k <= Convert.ToInt32(strEn[2]); k++)//列值
                        {
                            // When strNew1 is "厘米", the padding in points is divided by 28.5 and
                            // by 28; otherwise by 10.5 and by 10. In both cases a cell passes when
                            // padding/larger ≤ strNew2 ≤ padding/smaller after rounding to two
                            // decimals.
                            if (strNew1 == "厘米")
                            {
                                // A strOld that matches none of the cases leaves bl untouched, so
                                // every cell counts as passing.
                                switch (strOld)
                                {
                                    case "左边距":
                                        {
                                            // E.g. for strNew2 "0.5", a left padding of 14.2 pt
                                            // gives 14.2/28.5 = 0.498 → 0.5 ≤ 0.5, and 14.2/28 =
                                            // 0.507 → 0.51, not below 0.5, so bl stays true. A
                                            // padding of 14.5 pt gives 0.51 > 0.5 and fails.
                                            float ff = doc.Tables[i].Cell(j, k).LeftPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).LeftPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    // Padding too small for the target.
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                // Padding too large for the target.
                                                bl = false;
                                            }
                                        }
                                        break;
                                    case "右边距":
                                        {
                                            // Same bounds as the left case, applied to
                                            // RightPadding.
                                            float ff = doc.Tables[i].Cell(j, k).RightPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).RightPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                    // These labels read TopPadding.
                                    case "上边距":
                                    case "上左边距":
                                        {
                                            float ff = doc.Tables[i].Cell(j, k).TopPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).TopPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                    case "下边距":
                                        {
                                            // Same bounds, applied to BottomPadding.
                                            float ff = doc.Tables[i].Cell(j, k).BottomPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).BottomPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(28);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // Non-centimetre branch: the same sides and structure with
                                // divisors 10.5 and 10, so a target of 1 accepts paddings from
                                // about 10 to 10.5 pt.
                                switch (strOld)
                                {
                                    case "左边距":
                                        {
                                            float ff = doc.Tables[i].Cell(j, k).LeftPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10.5);
                                            // E.g. for a target of 1 and a padding of 10.3 pt:
                                            // 10.3/10.5 = 0.981 → 0.98 ≤ 1, and 10.3/10 = 1.03 is
                                            // not below 1, so the cell passes.
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).LeftPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                    case "右边距":
                                        {
                                            float ff = doc.Tables[i].Cell(j, k).RightPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).RightPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                    case "上边距":
                                    case "上左边距":
                                        {
                                            float ff = doc.Tables[i].Cell(j, k).TopPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).TopPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                    case "下边距":
                                        {
                                            float ff = doc.Tables[i].Cell(j, k).BottomPadding;
                                            ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10.5);
                                            if (Convert.ToSingle(ff.ToString("###.##")) <= Convert.ToSingle(strNew2.Trim()))
                                            {
                                                ff = doc.Tables[i].Cell(j, k).BottomPadding;
                                                ff = Convert.ToSingle(ff.ToString()) / Convert.ToSingle(10);
                                                if (Convert.ToSingle(ff.ToString("###.##")) < Convert.ToSingle(strNew2.Trim()))
                                                {
                                                    bl = false;
                                                }
                                            }
                                            else
                                            {
                                                bl = false;
                                            }
                                        }
                                        break;
                                }
                            }
                           
                        }
                    }
                }
                // Unlike the height and width checks, a failure never breaks the loops, so every
                // cell in range is read before scoring. Any single failure still leaves bl false.
                if (bl)
                    return fltScor;
                else
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                #endregion
            }
            catch
            {
                // Catches Cell calls on missing cells, a non-numeric strNew2, and empty formatted
                // values from near-zero padding.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion
    }
}
