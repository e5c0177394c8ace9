/*
 * Scores a Word document against one grading rule per call, reading it through the Word interop
 * object model. Each method takes a DataRow, returns 0 at once if it is null, otherwise calls
 * getruler(r) and then reads the shared fields strOld, strStar, strEnd and strNew1 to strNew3 as
 * the expected values. The checks fall into two groups: paragraph checks (drop caps, text moved
 * into a paragraph, paragraphs merged together) and page-setup checks (margins, character grid,
 * text direction, header and footer options, vertical alignment, section start, gutter,
 * orientation). A match returns fltScor; a mismatch calls WriteError(strBackError, strError) and
 * returns 0, and any exception inside the check takes the same zero path through a catch-all. Enum
 * settings are compared by their enum names, and point values become centimetres by dividing by
 * 28.35 (by 28 to 28.5 for drop caps).
 */
using System;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Security;
using Microsoft.Office.Interop.PowerPoint;
namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// 检测段落首字下沉效果
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_Shouzixg(Word.Document doc, DataRow r)
        {
            // A missing rule row cannot be checked, so it is logged through WriteError and scores
            // 0, the same outcome as a failed check.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // getruler(r) must run before the try block, because every comparison below reads
                // strOld, strStar, strEnd and strNew1 to strNew3 after it.
                getruler(r);
                int star = 0, end = 0;
                try
                {
                    // When strOld is "任意", only the drop-cap position is checked for each
                    // paragraph ordinal from strStar to strEnd; otherwise the font, the lines
                    // dropped and the distance from text are checked as well.
                    if (strOld == "任意")
                    {
                        // strStar is required in both branches; an empty or non-numeric value
                        // makes Convert.ToInt32 throw, and the catch scores 0.
                        star = Convert.ToInt32(strStar.Trim());
                        end = 0;
                        // An empty strEnd extends the range to doc.Paragraphs.Count, which also
                        // counts blank paragraphs, so the range can reach past the last non-blank
                        // ordinal; a resulting index past the end throws and is scored 0.
                        if (strEnd.Trim().ToString() == "")
                        {
                            end = doc.Paragraphs.Count;
                        }
                        else
                        {
                            end = Convert.ToInt32(strEnd.Trim());
                        }
                        // Every ordinal in the range must pass, and the first failure returns 0 at
                        // once; a start greater than the end runs no iteration and returns
                        // fltScor.
                        for (int i = star; i <= end; i++)
                        {
                            int ii2 = 1;
                            // ia maps each raw paragraph position (index i2 - 1) to its 1-based
                            // ordinal among non-blank paragraphs, with 0 for skipped ones; it is
                            // rebuilt from the live document for each ordinal i.
                            int[] ia = new int[doc.Paragraphs.Count];
                            for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                            {
                                ia[i2 - 1] = 0;
                            }
                            for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                            {
                                // A paragraph gets an ordinal only if its trimmed text is
                                // non-empty and it is not a lone form feed; for paragraphs
                                // "Title", "", "Body" the map becomes [1, 0, 2], so ordinal 2
                                // resolves to paragraph 3.
                                if (doc.Paragraphs[i2].Range.Text.Trim() == ""
                                    || doc.Paragraphs[i2].Range.Text == "\f")
                                {
                                    continue;
                                }
                                else
                                {
                                    ia[i2 - 1] = ii2;
                                    ii2++;
                                }
                            }
                            // The ordinal i is resolved to the real 1-based paragraph index p. If no
                            // paragraph has that ordinal, p stays equal to i and is used directly as
                            // an index.
                            int p = i;
                            // Ordinals are assigned in increasing order, so at most one position
                            // holds the value i, and the scan stops there.
                            for (int i2 = 0; i2 < ia.Length; i2++)
                            {
                                if (ia[i2] == i)
                                {
                                    p = i2 + 1;
                                    break;
                                }
                            }

                            // Only a drop cap in the margin (wdDropMargin) passes. The comparison
                            // uses the enum name, so an in-text or absent drop cap fails.
                            if (doc.Paragraphs[p].DropCap.Position.ToString() != "wdDropMargin")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        // Reached only when every paragraph in the range has its drop cap in the
                        // margin.
                        return fltScor;
                    }
                    else
                    {
                        // In this branch both bounds must be numeric; an empty strEnd throws in
                        // Convert.ToInt32 and is scored 0 by the catch.
                        star = Convert.ToInt32(strStar.Trim());
                        end = Convert.ToInt32(strEnd.Trim());
                        // The range must fit within the raw paragraph count and run forward; these
                        // bounds use raw counts, while the loop below resolves ordinals among
                        // non-blank paragraphs.
                        if (doc.Paragraphs.Count < end)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        if (end < star)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        // The unit 厘米 is stripped from the expected distance so strNew3 parses as
                        // a number; the field itself is overwritten, so later reads of strNew3 see
                        // the bare value.
                        strNew3 = strNew3.Replace("厘米", "");
                        for (int i = star; i <= end; i++)
                        {
                            int ii2 = 1;
                            int[] ia = new int[doc.Paragraphs.Count];
                            for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                            {
                                ia[i2 - 1] = 0;
                            }
                            for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                            {
                                if (doc.Paragraphs[i2].Range.Text.Trim() == ""
                                    || doc.Paragraphs[i2].Range.Text == "\f")
                                {
                                    continue;
                                }
                                else
                                {
                                    ia[i2 - 1] = ii2;
                                    ii2++;
                                }
                            }
                            int p = i;
                            for (int i2 = 0; i2 < ia.Length; i2++)
                            {
                                if (ia[i2] == i)
                                {
                                    p = i2 + 1;
                                    break;
                                }
                            }

                            // All four must hold: a margin drop cap, a font name equal to the
                            // trimmed strNew1, LinesToDrop equal to strNew2, and DistanceFromText
                            // (in points) within a window of strNew3 centimetres. The window is 28
                            // × v to 28.5 × v points: for strNew3 "0.5" it is 14 to 14.25, so 14.2
                            // points passes (0.507 and 0.498) and 14.3 fails (0.502 exceeds 0.5 at
                            // 28.5).
                            if (doc.Paragraphs[p].DropCap.Position.ToString() != "wdDropMargin"
                                || doc.Paragraphs[p].DropCap.FontName != strNew1.Trim()
                                || doc.Paragraphs[p].DropCap.LinesToDrop != Convert.ToInt32(strNew2.Trim())
                                || (Convert.ToSingle(Convert.ToSingle(doc.Paragraphs[p].DropCap.DistanceFromText) / Convert.ToSingle(28)) < Convert.ToSingle(strNew3.Trim())
                                || Convert.ToSingle(Convert.ToSingle(doc.Paragraphs[p].DropCap.DistanceFromText) / Convert.ToSingle(28.5))
                                > Convert.ToSingle(strNew3.Trim())))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        // Returned only after every paragraph in the range matched all four
                        // properties.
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

        /// <summary>
        /// 检测段落移动效果
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_YiDong(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    // strNew2 is a raw 1-based paragraph number that counts blank paragraphs; a
                    // number beyond doc.Paragraphs.Count fails here, while an empty or non-numeric
                    // strNew2 throws in Convert.ToInt32 and is scored 0 before the length test
                    // below runs.
                    if (doc.Paragraphs.Count < Convert.ToInt32(strNew2.Trim()))
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // An empty strNew1 leaves no text to look for, so it fails outright.
                    if (strNew1.Length < 1 || strNew2.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // Passes when StringCount returns more than 0 for strNew1 in the trimmed text
                    // of paragraph strNew2; unlike the range checks, no ordinal mapping is applied
                    // here, so blank paragraphs shift the numbering.
                    if (StringCount(doc.Paragraphs[Convert.ToInt32(strNew2)].Range.Text.Trim(), strNew1) > 0)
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
        }

        /// <summary>
        /// 检测段落合并效果
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_heb(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    // strStar and strEnd are 1-based paragraph ordinals and both must be at least
                    // 1; the end is compared with the raw paragraph count, which includes blank
                    // paragraphs.
                    int star = Convert.ToInt32(strStar.Trim());
                    if (star < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    int end = Convert.ToInt32(strEnd.Trim());
                    if (end < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (doc.Paragraphs.Count < end)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // strNew1 holds the fragments that should now share one paragraph, separated
                    // by '~', for example "AB~CD"; fewer than two characters cannot hold two
                    // fragments.
                    if (strNew1.Length < 2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    string[] sa = strNew1.Split('~');
                    // A value without '~' splits into one piece and fails here. An empty piece, as
                    // in "AB~", passes this test but makes string.Replace throw below, which the
                    // catch scores as 0.
                    if (sa.Length < 2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    int i4 = 0;
                    // Unlike the drop-cap check, this loop succeeds on the first paragraph in the
                    // range that contains every fragment and fails only when none does; a start
                    // greater than the end skips the loop and fails.
                    for (int i = star; i <= end; i++)
                    {
                        int ii2 = 1;
                        // This is the same ordinal map as in Duanluo_Shouzixg: position i2 - 1
                        // holds the paragraph's ordinal among non-blank paragraphs, or 0 if it is
                        // blank or a lone form feed.
                        int[] ia = new int[doc.Paragraphs.Count];
                        for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                        {
                            ia[i2 - 1] = 0;
                        }
                        for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                        {
                            if (doc.Paragraphs[i2].Range.Text.Trim() == ""
                                || doc.Paragraphs[i2].Range.Text == "\f")
                            {
                                continue;
                            }
                            else
                            {
                                ia[i2 - 1] = ii2;
                                ii2++;
                            }
                        }
                        int p = i;
                        for (int i2 = 0; i2 < ia.Length; i2++)
                        {
                            if (ia[i2] == i)
                            {
                                p = i2 + 1;
                                break;
                            }
                        }
                        // i4 counts how many fragments occur in paragraph p and starts again from
                        // 0 for each paragraph.
                        i4 = 0;
                        for (int i3 = 0; i3 < sa.Length; i3++)
                        {
                            string str = doc.Paragraphs[p].Range.Text.Trim();
                            // A fragment is present when removing it shortens the text; in
                            // "xxABxxCD" both "AB" and "CD" shorten it, so i4 reaches 2.
                            string str2 = str.Replace(sa[i3], "");
                            if (str2.Length < str.Length) i4++;
                        }
                        // All fragments must sit in the same paragraph; finding them spread over
                        // two paragraphs does not count.
                        if (i4 == sa.Length)
                        {
                            return fltScor;
                        }

                    }
                    // Reached when no paragraph in the range contained all the fragments.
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

        /// <summary>
        /// 检测页面边距
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_bianju(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    // strNew1 names the margin to check and must be one of the four labels handled
                    // by both switches below, so the switches need no default case.
                    if (strNew1.Trim() != "页面左边距" && strNew1.Trim() != "页面右边距" && strNew1.Trim() != "页面上边距" && strNew1.Trim() != "页面下边距")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // bz will hold the expected margin in centimetres as text, and dw only marks
                    // that a recognized unit was found in strNew2; a value with neither unit
                    // leaves dw empty and fails.
                    string bz = "";
                    string dw = "";
                    // A centimetre value keeps its number unrounded: "3.17厘米" gives bz "3.17".
                    bz = strNew2.Trim().Replace("厘米", "");
                    if (bz.Trim().Length < strNew2.Trim().Length)
                    {
                        dw = "磅";
                    }
                    // The value is read as points only when no 厘米 was removed: "56.7磅" gives 56.7
                    // / 28.35 = 2, formatted as "2". The "###.##" format rounds to two decimals
                    // and produces an empty string for zero, so "0磅" leaves bz empty and fails.
                    if (bz == strNew2.Trim())
                    {
                        bz = strNew2.Replace("磅", "");
                        if (bz.Trim().Length < strNew2.Trim().Length)
                        {
                            Double dd = Convert.ToDouble(bz) / Convert.ToDouble(28.35);
                            bz = dd.ToString("###.##");
                            dw = "磅";
                        }
                    }
                    if (bz == "" || dw == "")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // A non-empty strNew3 is a raw paragraph number whose range PageSetup is read,
                    // so one section's margin can be checked; an empty strNew3 reads the
                    // document-wide PageSetup.
                    if (strNew3 != "")
                    {
                        switch (strNew1.Trim())
                        {
                            case "页面左边距":
                                // Each case converts the actual margin from points to centimetres,
                                // rounds it to two decimals with "###.##", and compares it to the
                                // expected value. A left margin of 90 points gives 3.1746,
                                // formatted "3.17", which matches "3.17厘米" but not "3.175厘米". A
                                // zero margin formats as an empty string, Convert.ToSingle throws,
                                // and the catch scores 0.
                                if (Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.LeftMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "页面右边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.RightMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "页面上边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.TopMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "页面下边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.BottomMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // This is the same comparison as above, made on the whole document's
                        // PageSetup.
                        switch (strNew1.Trim())
                        {
                            case "页面左边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.PageSetup.LeftMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "页面右边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.PageSetup.RightMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "页面上边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.PageSetup.TopMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "页面下边距":
                                if (Convert.ToSingle((Convert.ToDouble(doc.PageSetup.BottomMargin) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(bz))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                        }
                    }
                    // Reached when the named margin matched; only one margin is checked per rule.
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }

        /// <summary>
        /// 检测网格：对象“每行字数”
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_WordRowcle(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);
            try
            {
                // strOld and strNew1 are both compared with CharsLine, and strNew2 with LinesPage.
                // An empty field skips its check, so a rule with all three empty passes.
                if (strOld != "" && doc.PageSetup.CharsLine.ToString() != strOld)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // The comparisons are made on text, not numbers: a CharsLine of 39 prints as "39",
                // so an expected "39.0" fails.
                if (strNew1 != "" && doc.PageSetup.CharsLine.ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // LinesPage, the number of lines per page, is compared the same way.
                if (strNew2 != "" && doc.PageSetup.LinesPage.ToString() != strNew2)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
        }

        /// <summary>
        /// 检测版式文字方向
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_BanShiwzfx(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 must be one of the two direction labels; any other value fails before
                // the document is read.
                if (strNew1 != "横排" && strNew1 != "竖排")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // The text direction of doc.Content is compared by enum name: "横排" needs
                // wdTextOrientationHorizontal and "竖排" needs wdTextOrientationVerticalFarEast.
                if (strNew1 == "横排" && doc.Content.Orientation.ToString() != "wdTextOrientationHorizontal")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "竖排" && doc.Content.Orientation.ToString() != "wdTextOrientationVerticalFarEast")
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
        }

        /// <summary>
        /// 检测版式页眉和页脚的距边界
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_BanShiymyj(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 selects which header and footer option must be on; any other label
                // fails.
                if (strNew1 != "奇偶页不同" && strNew1 != "首页不同")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Word returns these header and footer flags as integers with true as -1, so only
                // a negative value counts as the option being on.
                if (strNew1 == "奇偶页不同" && doc.PageSetup.OddAndEvenPagesHeaderFooter >= 0)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "首页不同")
                {
                    // For the first-page option, either the document PageSetup or the PageSetup at
                    // the active window's selection may report it, and the empty block is the pass
                    // branch. The selection is read only when the document value is not negative,
                    // and any exception from it is scored 0 by the catch.
                    if (doc.PageSetup.DifferentFirstPageHeaderFooter < 0 ||
                        doc.ActiveWindow.Selection.PageSetup.DifferentFirstPageHeaderFooter < 0)
                    { }
                    else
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
        /// 检测版式页眉和页脚
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_WordFormat(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strNew1 != "奇偶页不同" && strNew1 != "首页不同")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // This is the same odd and even pages test as in Yemian_BanShiymyj.
                if (strNew1 == "奇偶页不同" && doc.PageSetup.OddAndEvenPagesHeaderFooter >= 0)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Unlike Yemian_BanShiymyj, the first-page option is read only from doc.PageSetup,
                // not from the active window's selection.
                if (strNew1 == "首页不同" && doc.PageSetup.DifferentFirstPageHeaderFooter >= 0)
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
        }

        /// <summary>
        /// 检测版式垂直对齐方式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_BanShidqfs(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 names one of three vertical alignments, each mapped below to one
                // WdVerticalAlignment name (top, center, justify); any other label fails.
                if (strNew1 != "顶端" && strNew1 != "居中" && strNew1 != "两端对齐")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Only the document-wide PageSetup is read, and its value is compared by enum
                // name.
                if (strNew1 == "顶端" && doc.PageSetup.VerticalAlignment.ToString() != "wdAlignVerticalTop")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "居中" && doc.PageSetup.VerticalAlignment.ToString() != "wdAlignVerticalCenter")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "两端对齐" && doc.PageSetup.VerticalAlignment.ToString() != "wdAlignVerticalJustify")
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
        }

        /// <summary>
        /// 检测版式节的起始位置
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_BanShijeqswz(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 must be one of five section-start labels, each mapped below to one
                // WdSectionStart name: continuous, new column, new page, even page or odd page.
                if (strNew1 != "接续本页" && strNew1 != "新建栏" && strNew1 != "新建页" && strNew1 != "偶数页" && strNew1 != "奇数页")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Only doc.PageSetup is read, so the setting is taken for the document as a whole
                // and not for one chosen section.
                if (strNew1 == "接续本页" && doc.PageSetup.SectionStart.ToString() != "wdSectionContinuous")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "新建栏" && doc.PageSetup.SectionStart.ToString() != "wdSectionNewColumn")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "新建页" && doc.PageSetup.SectionStart.ToString() != "wdSectionNewPage")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "偶数页" && doc.PageSetup.SectionStart.ToString() != "wdSectionEvenPage")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "奇数页" && doc.PageSetup.SectionStart.ToString() != "wdSectionOddPage")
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
        }

        /// <summary>
        /// 检测版式装订线位置
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_Zhuangdingxianwz(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strOld gives the expected gutter position, top or left; any other label fails
                // before the width is parsed.
                if (strOld != "顶端" && strOld != "左侧")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // str holds the actual gutter width as text, str2 the expected width in
                // centimetres, and str3 only marks that a unit was found.
                string str = "";
                string str2 = "";
                string str3 = "";
                // A centimetre value is read from strNew1: "1.5厘米" gives str2 "1.5".
                str2 = strNew1.Replace("厘米", "");
                if (str2.Trim().Length < strNew1.Trim().Length)
                {
                    str3 = "磅";
                }
                // If strNew1 has no 厘米, the expected width comes from strNew2 as points converted
                // to centimetres: "28.35磅" gives 1, formatted "1". The conversion runs even
                // without 磅, so a bare number still fails on the empty marker, a non-numeric
                // strNew2 throws into the catch, and "0磅" formats as empty and fails.
                if (str2 == strNew1)
                {
                    str2 = strNew2.Replace("磅", "");
                    if (str2.Trim().Length < strNew2.Trim().Length)
                    {
                        str3 = "磅";
                    }
                    Double dd = Convert.ToDouble(str2) / Convert.ToDouble(28.35);
                    str2 = dd.ToString("###.##");
                }
                if (str2 == "" || str3 == "")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // When the actual gutter position differs from the expected one, the check fails.
                if (("顶端" == strOld && doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                    || ("左侧" == strOld && doc.PageSetup.GutterPos.ToString() != "wdGutterPosLeft"))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Past the position check the actual position matches strOld, so exactly one of
                // this block and the next runs; both compare the width the same way.
                if ("顶端" == strOld && doc.PageSetup.GutterPos.ToString() == "wdGutterPosTop")
                {
                    // A gutter of 0 points divides to 0 and prints as "0". That case is compared
                    // as a number, because formatting 0 with "###.##" would give an empty string
                    // that Convert.ToSingle cannot parse.
                    str = Convert.ToString(Convert.ToSingle(doc.PageSetup.Gutter.ToString()) / Convert.ToSingle(28.35));
                    if (str == "0")
                    {
                        if (Convert.ToSingle(0) != Convert.ToSingle(str2))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        // Otherwise the width is converted to centimetres and rounded to two
                        // decimals as text: 36 points gives 1.2698..., formatted "1.27", which
                        // must equal the expected value exactly.
                        var jg = doc.PageSetup.Gutter;
                        jg = Convert.ToSingle(jg.ToString()) / Convert.ToSingle(28.35);
                        if (Convert.ToSingle(jg.ToString("###.##")) != Convert.ToSingle(str2))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                // This is the same zero-or-rounded comparison for a gutter on the left.
                if ("左侧" == strOld && doc.PageSetup.GutterPos.ToString() == "wdGutterPosLeft")
                {
                    str = Convert.ToString(Convert.ToSingle(doc.PageSetup.Gutter.ToString()) / Convert.ToSingle(28.35));
                    if (str == "0")
                    {
                        if (Convert.ToSingle(0) != Convert.ToSingle(str2))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        var jg = doc.PageSetup.Gutter;
                        jg = Convert.ToSingle(jg.ToString()) / Convert.ToSingle(28.35);
                        if (Convert.ToSingle(jg.ToString("###.##")) != Convert.ToSingle(str2))
                        {
                            WriteError(strBackError, strError);
                            return 0;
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
        }


        /// <summary>
        /// 检查页面指定页的方向
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private float Yemian_Zhixinfx(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 selects landscape or portrait; any other label fails.
                if (strNew1 != "横向" && strNew1 != "纵向")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strNew1 == "横向")
                {
                    // A non-empty strNew3 is a raw 1-based paragraph number, and the orientation
                    // is read from the PageSetup of that paragraph's range, so a single section
                    // can be checked; an out-of-range or non-numeric number throws and is scored
                    // 0.
                    if (strNew3 != "")
                    {
                        if (doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.Orientation.ToString() != "wdOrientLandscape")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        // Without strNew3, the orientation comes from the document-wide PageSetup.
                        if (doc.PageSetup.Orientation.ToString() != "wdOrientLandscape")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                }
                if (strNew1 == "纵向")
                {
                    if (strNew3 != "")
                    {
                        // This is the same per-paragraph read, expecting wdOrientPortrait.
                        if (doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.Orientation.ToString() != "wdOrientPortrait")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        if (doc.PageSetup.Orientation.ToString() != "wdOrientPortrait")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                // Reached when the chosen page setup has the expected orientation.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
    }
}
