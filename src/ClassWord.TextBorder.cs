/*
 * Scores one rule row against a Word document by finding the noc-th occurrence of a search text
 * across a span of non-blank paragraphs and checking that a border line style, colour or width
 * covers exactly that text. Wenben_WenBorderSingle calls getruler on the row, then reads the class
 * fields strStar, strEnd, strOld, strNew1, strNew2, strNew3 and fltScor. Rule paragraph numbers
 * skip blank and form-feed paragraphs, so each one is mapped to a real paragraph index before the
 * search. The match becomes a document range, and its borders are compared with the same range
 * widened by one character on the right and on the left. Every failure, including any exception,
 * returns 0, and most failures call WriteError with strBackError and strError first.
 */
using System;
using System.Data;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Returns fltScor when the check passes and 0 otherwise. While it runs, strNew1, strNew2
        /// or strNew3 may be overwritten with the Word enum member name, so any code reading those
        /// fields later sees the converted text.
        /// </summary>
        private float Wenben_WenBorderSingle(Word.Document doc, DataRow r)
        {
            // i and m hold the start and exclusive end of the current match, j counts matches
            // across the whole paragraph span, and s holds the length of the text before the
            // matched paragraph.
            int i = 1, j = 0, m = 0, s = 0;
            // A null row returns 0 before getruler runs and writes no error.
            if (r == null) return 0;
            // All the rule fields below are read only after this call on r.
            getruler(r);
            try
            {
                
                // A non-numeric strStar, strEnd or final character of strNew3 makes Convert throw,
                // and the catch block scores 0.
                int star = Convert.ToInt32(strStar.Trim());
                int end = Convert.ToInt32(strEnd.Trim());
                // The occurrence number is the last character of strNew3, so it can only be a
                // single digit; for "1.5磅2" noc is 2.
                int noc = Convert.ToInt32(strNew3.Substring(strNew3.Length - 1, 1).Trim());
                // This compares the real paragraph count with the logical end number, so blank
                // paragraphs still count toward the limit here.
                if (doc.Paragraphs.Count < end)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                bool blPD = true;
                // An inverted span returns 0 without writing an error, unlike the count check
                // above.
                if (end < star) return 0;
                for (int i0 = star; i0 <= end; i0++)
                {
                    int j1 = 1;
                    // temp[k] receives the logical number of physical paragraph k+1, or 0 if that
                    // paragraph is blank; it is rebuilt for each i0.
                    int[] temp = new int[doc.Paragraphs.Count];
                    for (int i1 = 1; i1 <= doc.Paragraphs.Count; i1++)
                    {

                        temp[i1 - 1] = 0;
                    }
                    for (int i1 = 1; i1 <= doc.Paragraphs.Count; i1++)
                    {
                        // A paragraph counts as blank when its trimmed text is empty or its text
                        // is a lone form feed.
                        if (doc.Paragraphs[i1].Range.Text.Trim() == "" || doc.Paragraphs[i1].Range.Text == "\f")
                        {
                        }
                        else
                        {
                            temp[i1 - 1] = j1;
                            j1++;
                        }
                    }
                    // If no paragraph carries logical number i0, p0 keeps i0 and the physical
                    // paragraph of that number is searched.
                    int p0 = i0;
                    for (int i1 = 0; i1 < temp.Length; i1++)
                    {
                        if (temp[i1] == i0)
                        {
                            // Maps the logical number i0 to a physical 1-based paragraph number in
                            // p0. For example, with a blank paragraph first
                            // and text in the next two, temp is {0,1,2}, so logical 2 becomes
                            // physical paragraph 3.
                            p0 = i1 + 1;
                            break;
                        }
                    }
                    // The offset is relative to the start of this paragraph's text, and -1 means
                    // the paragraph has no match.
                    i = doc.Paragraphs[p0].Range.Text.IndexOf(strOld.Trim());

                    m = i + strOld.Trim().Length;
                    if (i >= 0)
                    {
                        // The loop walks matches in this paragraph and stops after noc+1 passes or
                        // when IndexOf returns -1.
                        for (int i1 = 0; i1 <= noc && i >= 0; i1++)
                        {
                            // j is not reset per paragraph, so noc counts matches from paragraph
                            // star onward, not inside one paragraph.
                            j++;
                            // Because j only grows, this branch runs for a single match across the
                            // whole span.
                            if (j == noc)
                            {
                                // The paragraph lengths before p0 are summed so that paragraph
                                // offsets become document positions for doc.Range. For example, if
                                // paragraph 1 is "Title\r" (6 characters) and the match starts at
                                // 2 in paragraph 2, the document start is 8.
                                for (int i2 = 1; i2 < p0; i2++)
                                {
                                    s += doc.Paragraphs[i2].Range.Text.Length;
                                }
                                i += s;
                                m += s;
                                // With i 8 and m 11, rng covers 8–11, rng2 covers 8–12 (one
                                // character more on the right), and rng3 covers 7–11 (one
                                // character more on the left).
                                object start = i, end1 = m, end2 = m + 1, start2 = i - 1;
                                // A match at position 0 has no character before it, so rng3 starts
                                // at i and equals rng.
                                if (Convert.ToInt16(i) <= 0)
                                {
                                    start2 = i;
                                }
                                Word.Range rng = doc.Range(ref start, ref end1);
                                Word.Range rng2 = doc.Range(ref start, ref end2);
                                Word.Range rng3 = doc.Range(ref start2, ref end1);

                                // For a match past the document start, both widened ranges are
                                // compared; for a match at the start, the else branch compares
                                // only rng2.
                                if (Convert.ToInt16(i) > 0)
                                {
                                    // Only the first non-empty property in the order style,
                                    // colour, width is checked, because each branch ends with
                                    // break.
                                    if (strNew1.Trim() != "")
                                    {
                                        string[] strOld1 = { "无内线", "单实线", "细单虚线", "中单虚线", "大单虚线", "单点虚线", "双点虚线", "双实线", "三实线", "细上阴影线", "细下阴影线", "细中间阴影线", "粗上阴影线", "粗下阴影线", "粗中间阴影线", "上宽下细双实线", "上细下宽双实线", "上下细中宽三实线", "单波浪线", "双波浪线", "花纹线", "凹宽内影线", "凹宽外影线", "凸下影线", "凸上影线" };
                                        string[] strNew4 = { "wdLineStyleNone", "wdLineStyleSingle", "wdLineStyleDot", "wdLineStyleDashSmallGap", "wdLineStyleDashLargeGap", "wdLineStyleDashDot", "wdLineStyleDashDotDot", "wdLineStyleDouble", "wdLineStyleTriple", "wdLineStyleThinThickSmallGap", "wdLineStyleThickThinSmallGap", "wdLineStyleThinThickThinSmallGap", "wdLineStyleThinThickMedGap", "wdLineStyleThickThinMedGap", "wdLineStyleThinThickThinMedGap", "wdLineStyleThinThickLargeGap", "wdLineStyleThickThinLargeGap", "wdLineStyleThinThickThinLargeGap", "wdLineStyleSingleWavy", "wdLineStyleDoubleWavy", "wdLineStyleDashDotStroked", "wdLineStyleEmboss3D", "wdLineStyleEngrave3D", "wdLineStyleInset", "wdLineStyleOutset" };
                                        // A name found in the list is replaced by its WdLineStyle
                                        // member name so it can match LineStyle.ToString(). A name
                                        // not in the list is kept and compared as given, so an
                                        // enum name can also be written directly.
                                        for (int i3 = 0; i3 < 25; i3++)
                                        {
                                            if (strOld1[i3] == strNew1.Trim())
                                            {
                                                strNew1 = strNew4[i3];
                                                break;
                                            }
                                        }
                                        // The check fails if any of the four borders of the exact
                                        // match differs from the expected value, or if any border
                                        // of a widened range reports it. A pass therefore needs
                                        // the border to sit on the matched text and not spread to
                                        // a neighbouring character.
                                        if (rng.Borders[Word.WdBorderType.wdBorderTop].LineStyle.ToString().Trim() != strNew1 || rng.Borders[Word.WdBorderType.wdBorderBottom].LineStyle.ToString().Trim() != strNew1 || rng.Borders[Word.WdBorderType.wdBorderLeft].LineStyle.ToString().Trim() != strNew1 || rng.Borders[Word.WdBorderType.wdBorderRight].LineStyle.ToString().Trim() != strNew1 || rng2.Borders[Word.WdBorderType.wdBorderTop].LineStyle.ToString().Trim() == strNew1 || rng2.Borders[Word.WdBorderType.wdBorderBottom].LineStyle.ToString().Trim() == strNew1 || rng2.Borders[Word.WdBorderType.wdBorderLeft].LineStyle.ToString().Trim() == strNew1 || rng2.Borders[Word.WdBorderType.wdBorderRight].LineStyle.ToString().Trim() == strNew1 || rng3.Borders[Word.WdBorderType.wdBorderTop].LineStyle.ToString().Trim() == strNew1 || rng3.Borders[Word.WdBorderType.wdBorderBottom].LineStyle.ToString().Trim() == strNew1 || rng3.Borders[Word.WdBorderType.wdBorderLeft].LineStyle.ToString().Trim() == strNew1 || rng3.Borders[Word.WdBorderType.wdBorderRight].LineStyle.ToString().Trim() == strNew1)
                                        {
                                            blPD = false;
                                        }
                                        // This break leaves the match loop and skips the offset
                                        // reset and re-search below; the outer loop goes on, but j
                                        // has passed noc, so no further check runs.
                                        break;
                                    }
                                    if (strNew2.Trim() != "")
                                    {
                                        string[] strOld2 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                                        string[] strNew5 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                                        // Turns the Chinese colour name into the WdColor member
                                        // name that Color.ToString() yields.
                                        for (int i3 = 0; i3 < 34; i3++)
                                        {
                                            if (strNew5[i3] == strNew2.Trim())
                                            {
                                                strNew2 = strOld2[i3];
                                                break;
                                            }
                                        }
                                        if (rng.Borders[Word.WdBorderType.wdBorderTop].Color.ToString().Trim() != strNew2 || rng.Borders[Word.WdBorderType.wdBorderBottom].Color.ToString().Trim() != strNew2 || rng.Borders[Word.WdBorderType.wdBorderLeft].Color.ToString().Trim() != strNew2 || rng.Borders[Word.WdBorderType.wdBorderRight].Color.ToString().Trim() != strNew2 || rng2.Borders[Word.WdBorderType.wdBorderTop].Color.ToString().Trim() == strNew2 || rng2.Borders[Word.WdBorderType.wdBorderBottom].Color.ToString().Trim() == strNew2 || rng2.Borders[Word.WdBorderType.wdBorderLeft].Color.ToString().Trim() == strNew2 || rng2.Borders[Word.WdBorderType.wdBorderRight].Color.ToString().Trim() == strNew2 || rng3.Borders[Word.WdBorderType.wdBorderTop].Color.ToString().Trim() == strNew2 || rng3.Borders[Word.WdBorderType.wdBorderBottom].Color.ToString().Trim() == strNew2 || rng3.Borders[Word.WdBorderType.wdBorderLeft].Color.ToString().Trim() == strNew2 || rng3.Borders[Word.WdBorderType.wdBorderRight].Color.ToString().Trim() == strNew2)
                                        {
                                            blPD = false;
                                        }
                                        break;
                                    }
                                    // strNew3 is read as a width text, then the character "磅",
                                    // then the occurrence digit. Without "磅" in that position no
                                    // width check runs, and if strNew3 is shorter than two
                                    // characters Substring throws into the catch block.
                                    if (strNew3.Substring(strNew3.Length - 2, 1).Trim() == "磅")
                                    {
                                        string[] StrNew6 = { "wdLineWidth025pt", "wdLineWidth050pt", "wdLineWidth075pt", "wdLineWidth100pt", "wdLineWidth150pt", "wdLineWidth225pt", "wdLineWidth300pt", "wdLineWidth450pt", "wdLineWidth600pt" };
                                        string[] StrNew7 = { "0.25磅", "0.5磅", "0.75磅", "1磅", "1.5磅", "2.25磅", "3磅", "4.5磅", "6磅" };
                                        for (int i3 = 0; i3 < 9; i3++)
                                        {
                                            // Dropping the last character removes the occurrence
                                            // digit; for "1.5磅2" the text "1.5磅" selects
                                            // "wdLineWidth150pt".
                                            if (StrNew7[i3] == strNew3.Substring(0, strNew3.Length - 1).Trim())
                                            {
                                                strNew3 = StrNew6[i3];
                                                break;
                                            }
                                        }
                                        // The comparison works like the style test, but on
                                        // LineWidth.ToString().
                                        if (rng.Borders[Word.WdBorderType.wdBorderTop].LineWidth.ToString().Trim() != strNew3 || rng.Borders[Word.WdBorderType.wdBorderBottom].LineWidth.ToString().Trim() != strNew3 || rng.Borders[Word.WdBorderType.wdBorderLeft].LineWidth.ToString().Trim() != strNew3 || rng.Borders[Word.WdBorderType.wdBorderRight].LineWidth.ToString().Trim() != strNew3 || rng2.Borders[Word.WdBorderType.wdBorderTop].LineWidth.ToString().Trim() == strNew3 || rng2.Borders[Word.WdBorderType.wdBorderBottom].LineWidth.ToString().Trim() == strNew3 || rng2.Borders[Word.WdBorderType.wdBorderLeft].LineWidth.ToString().Trim() == strNew3 || rng2.Borders[Word.WdBorderType.wdBorderRight].LineWidth.ToString().Trim() == strNew3 || rng3.Borders[Word.WdBorderType.wdBorderTop].LineWidth.ToString().Trim() == strNew3 || rng3.Borders[Word.WdBorderType.wdBorderBottom].LineWidth.ToString().Trim() == strNew3 || rng3.Borders[Word.WdBorderType.wdBorderLeft].LineWidth.ToString().Trim() == strNew3 || rng3.Borders[Word.WdBorderType.wdBorderRight].LineWidth.ToString().Trim() == strNew3)
                                        {
                                            blPD = false;
                                        }
                                        break;
                                    }
                                }
                                else
                                {

                                    // A match at the document start compares the exact range and
                                    // only the right-widened range, since rng3 would add nothing.
                                    if (strNew1.Trim() != "")
                                    {
                                        string[] strOld1 = { "无内线", "单实线", "细单虚线", "中单虚线", "大单虚线", "单点虚线", "双点虚线", "双实线", "三实线", "细上阴影线", "细下阴影线", "细中间阴影线", "粗上阴影线", "粗下阴影线", "粗中间阴影线", "上宽下细双实线", "上细下宽双实线", "上下细中宽三实线", "单波浪线", "双波浪线", "花纹线", "凹宽内影线", "凹宽外影线", "凸下影线", "凸上影线" };
                                        string[] strNew4 = { "wdLineStyleNone", "wdLineStyleSingle", "wdLineStyleDot", "wdLineStyleDashSmallGap", "wdLineStyleDashLargeGap", "wdLineStyleDashDot", "wdLineStyleDashDotDot", "wdLineStyleDouble", "wdLineStyleTriple", "wdLineStyleThinThickSmallGap", "wdLineStyleThickThinSmallGap", "wdLineStyleThinThickThinSmallGap", "wdLineStyleThinThickMedGap", "wdLineStyleThickThinMedGap", "wdLineStyleThinThickThinMedGap", "wdLineStyleThinThickLargeGap", "wdLineStyleThickThinLargeGap", "wdLineStyleThinThickThinLargeGap", "wdLineStyleSingleWavy", "wdLineStyleDoubleWavy", "wdLineStyleDashDotStroked", "wdLineStyleEmboss3D", "wdLineStyleEngrave3D", "wdLineStyleInset", "wdLineStyleOutset" };
                                        for (int i3 = 0; i3 < 25; i3++)
                                        {
                                            if (strOld1[i3] == strNew1.Trim())
                                            {
                                                strNew1 = strNew4[i3];
                                                break;
                                            }
                                        }
                                        // The same as the style test above, without the rng3
                                        // terms.
                                        if (rng.Borders[Word.WdBorderType.wdBorderTop].LineStyle.ToString().Trim() != strNew1 || rng.Borders[Word.WdBorderType.wdBorderBottom].LineStyle.ToString().Trim() != strNew1 || rng.Borders[Word.WdBorderType.wdBorderLeft].LineStyle.ToString().Trim() != strNew1 || rng.Borders[Word.WdBorderType.wdBorderRight].LineStyle.ToString().Trim() != strNew1 || rng2.Borders[Word.WdBorderType.wdBorderTop].LineStyle.ToString().Trim() == strNew1 || rng2.Borders[Word.WdBorderType.wdBorderBottom].LineStyle.ToString().Trim() == strNew1 || rng2.Borders[Word.WdBorderType.wdBorderLeft].LineStyle.ToString().Trim() == strNew1 || rng2.Borders[Word.WdBorderType.wdBorderRight].LineStyle.ToString().Trim() == strNew1)
                                        {
                                            blPD = false;
                                        }
                                        break;
                                    }
                                    if (strNew2.Trim() != "")
                                    {
                                        string[] strOld2 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                                        string[] strNew5 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                                        for (int i3 = 0; i3 < 34; i3++)
                                        {
                                            if (strNew5[i3] == strNew2.Trim())
                                            {
                                                strNew2 = strOld2[i3];
                                                break;
                                            }
                                        }
                                        // The same as the colour test above, without the rng3
                                        // terms.
                                        if (rng.Borders[Word.WdBorderType.wdBorderTop].Color.ToString().Trim() != strNew2 || rng.Borders[Word.WdBorderType.wdBorderBottom].Color.ToString().Trim() != strNew2 || rng.Borders[Word.WdBorderType.wdBorderLeft].Color.ToString().Trim() != strNew2 || rng.Borders[Word.WdBorderType.wdBorderRight].Color.ToString().Trim() != strNew2 || rng2.Borders[Word.WdBorderType.wdBorderTop].Color.ToString().Trim() == strNew2 || rng2.Borders[Word.WdBorderType.wdBorderBottom].Color.ToString().Trim() == strNew2 || rng2.Borders[Word.WdBorderType.wdBorderLeft].Color.ToString().Trim() == strNew2 || rng2.Borders[Word.WdBorderType.wdBorderRight].Color.ToString().Trim() == strNew2)
                                        {
                                            blPD = false;
                                        }
                                        break;
                                    }
                                    if (strNew3.Substring(strNew3.Length - 2, 1).Trim() == "磅")
                                    {
                                        string[] StrNew6 = { "wdLineWidth025pt", "wdLineWidth050pt", "wdLineWidth075pt", "wdLineWidth100pt", "wdLineWidth150pt", "wdLineWidth225pt", "wdLineWidth300pt", "wdLineWidth450pt", "wdLineWidth600pt" };
                                        string[] StrNew7 = { "0.25磅", "0.5磅", "0.75磅", "1磅", "1.5磅", "2.25磅", "3磅", "4.5磅", "6磅" };
                                        for (int i3 = 0; i3 < 9; i3++)
                                        {
                                            if (StrNew7[i3] == strNew3.Substring(0, strNew3.Length - 1).Trim())
                                            {
                                                strNew3 = StrNew6[i3];
                                                break;
                                            }
                                        }
                                        // The same as the width test above, without the rng3
                                        // terms.
                                        if (rng.Borders[Word.WdBorderType.wdBorderTop].LineWidth.ToString().Trim() != strNew3 || rng.Borders[Word.WdBorderType.wdBorderBottom].LineWidth.ToString().Trim() != strNew3 || rng.Borders[Word.WdBorderType.wdBorderLeft].LineWidth.ToString().Trim() != strNew3 || rng.Borders[Word.WdBorderType.wdBorderRight].LineWidth.ToString().Trim() != strNew3 || rng2.Borders[Word.WdBorderType.wdBorderTop].LineWidth.ToString().Trim() == strNew3 || rng2.Borders[Word.WdBorderType.wdBorderBottom].LineWidth.ToString().Trim() == strNew3 || rng2.Borders[Word.WdBorderType.wdBorderLeft].LineWidth.ToString().Trim() == strNew3 || rng2.Borders[Word.WdBorderType.wdBorderRight].LineWidth.ToString().Trim() == strNew3)
                                        {
                                            blPD = false;
                                        }
                                        break;
                                    }
                                }
                                // When no property branch left the loop, the scan goes on in this
                                // paragraph, so the match offset turns back into a paragraph offset.
                                i -= s;
                            }
                            // The next search starts at the end of the previous match, so
                            // overlapping matches are not counted.
                            i = doc.Paragraphs[p0].Range.Text.IndexOf(strOld.Trim(), i + strOld.Trim().Length);

                            // m is recomputed even when IndexOf returns -1; the loop condition
                            // then stops on i.
                            m = i + strOld.Trim().Length;
                        }
                    }

                }
                // Too few matches in the span fail the rule, even if no property check ran.
                if (j < noc)
                {
                    blPD = false;
                }
                // If no property branch applied, nothing was compared, so reaching noc matches is
                // enough to score.
                if (blPD) return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                // Parse errors, out-of-range Substring calls and Word COM errors all end here with
                // the same error and a score of 0.
                WriteError(strBackError, strError);
                return 0;
            }

        }
    }
}
