/*
 * Grades a Word document against one rule row: each method checks a table's text wrapping,
 * position, distances from text, count, size or header-row borders, or a page's header/footer
 * distance, page-number alignment or page-number format. Each method starts by calling getruler(r)
 * and then reads the shared fields strStar, strOld, strNew1, strNew2, strNew3 and fltScor, so
 * getruler must run before any of them is read. A match returns fltScor; any mismatch or exception
 * calls WriteError(strBackError, strError) and returns 0. Lengths are compared in centimetres by
 * dividing Word's point values by 28.35.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using MSO = Microsoft.Office.Core;

using System.Data;

namespace GalneRa
{
    internal partial class ClassWord
    {
        /// <summary>
        /// Checks whether text wraps around a table. strStar names the table as in
        /// Biaoge_WenZihrDQ ("t1"), and strNew1 is "环绕" (the table floats with text around it) or "无".
        /// </summary>
        private float Biaoge_WenZihr(Word.Document doc, DataRow r)
        {
            // A missing rule row counts as a failure: the error is logged and no score is given,
            // before getruler is ever reached.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            // getruler(r) must run first, because strStar, strNew1 and fltScor are read from the
            // shared fields afterwards.
            getruler(r);
            try
            {
                // strStar holds the table as "t" plus a 1-based index, so "t3" becomes "3" and
                // addresses doc.Tables[3]; an index past the table count throws and lands in the
                // catch below.
                string strStar2 = strStar.Replace("t", "");
                // Word reports WrapAroundText as -1 for on and 0 for off.
                int intWrap = doc.Tables[Convert.ToInt32(strStar2)].Rows.WrapAroundText;
                // Only the two labels are accepted: "环绕" passes for any non-zero WrapAroundText,
                // "无" only for 0, and any other strNew1 falls through to the failure path.
                if ((strNew1 == "环绕" && intWrap != 0) || (strNew1 == "无" && intWrap == 0))
                {
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
        }

        /// <summary>
        /// Checks a floating table's position. strOld gives the horizontal position and strNew1
        /// what it is measured from; strNew2 gives the vertical position and strNew3 what it is
        /// measured from. Checks pass by default and each listed label adds one test.
        /// </summary>
        private float Biaoge_WenZihrDQ(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            // For "t2" this yields "2"; the next check rejects strStar when no "t" was removed,
            // because then the trimmed lengths stay equal.
            string strStar2 = strStar.Replace("t", "");

            if (strStar2.Trim().Length == strStar.Trim().Length)
            {
                WriteError(strBackError, strError);
                return 0f;
            }

            // This bounds check and its Convert.ToInt32 run before the try block, so a non-numeric
            // index throws out of this method instead of being scored as 0.
            if (doc.Tables.Count < Convert.ToInt32(strStar2))
            {
                WriteError(strBackError, strError);
                return 0f;
            }

            try
            {
                // The horizontal checks run only when strOld has more than one character, which
                // every listed label has. The relative-horizontal check on strNew1 sits inside
                // this block, so it is skipped whenever strOld is empty.
                if (strOld.Trim().Length > 1)
                {
                    // A label not listed here leaves the horizontal position unchecked. Each other
                    // label compares HorizontalPosition with the numeric value of the matching
                    // WdTablePosition member.
                    switch (strOld.Trim())
                    {
                        case "左侧":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.HorizontalPosition.ToString() != "499999.9")
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "右侧":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.HorizontalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableRight))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "居中":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.HorizontalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableCenter))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "内侧":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.HorizontalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableInside))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "外侧":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.HorizontalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableOutside))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                    }
                    // strNew1 picks the reference for the horizontal position: margin, page or
                    // column. Any other text adds no test.
                    if (strNew1.Trim().Length >= 1)
                    {
                        switch (strNew1.Trim())
                        {
                            case "页边距":
                                if (doc.Tables[Convert.ToInt32(strStar2)].Rows.RelativeHorizontalPosition != Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionMargin)
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                                break;
                            case "页面":
                                if (!doc.Tables[Convert.ToInt32(strStar2)].Rows.RelativeHorizontalPosition.Equals(Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage))
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                                break;
                            case "栏":
                                if (!doc.Tables[Convert.ToInt32(strStar2)].Rows.RelativeHorizontalPosition.Equals(Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn))
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                                break;
                        }
                    }
                }
                // The vertical block mirrors the horizontal one. strNew2 picks the position, and
                // strNew3 is only tested inside this block, so an empty strNew2 skips both.
                if (strNew2.Trim().Length > 1)
                {
                    switch (strNew2.Trim())
                    {
                        case "顶端":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.VerticalPosition.ToString() != "499999.9")
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "底端":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.VerticalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableBottom))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "居中":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.VerticalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableCenter))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "内侧":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.VerticalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableInside))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "外侧":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.VerticalPosition != Convert.ToDouble(Word.WdTablePosition.wdTableOutside))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                    }

                    // strNew3 picks the vertical reference: margin, page or paragraph. Any other
                    // text adds no test.
                    switch (strNew3.Trim())
                    {
                        case "页边距":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.RelativeVerticalPosition != Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionMargin)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "页面":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.RelativeVerticalPosition != Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionPage)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                        case "段落":
                            if (doc.Tables[Convert.ToInt32(strStar2)].Rows.RelativeVerticalPosition != Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            break;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            // Reached only when every requested test passed or was skipped, so a rule whose labels
            // are all empty or unlisted still earns the score.
            return fltScor;
        }

        /// <summary>
        /// Checks the header or footer distance from the page edge. strNew1 chooses "页眉" (header)
        /// or "页脚" (footer), and strNew2 holds the expected distance with a "厘米" suffix, such as
        /// "1.5厘米".
        /// </summary>
        private float Yemian_Jubianjie(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            String strStar2 = "";
            Double dblOld = 0;
            // "1.5厘米" becomes "1.5". The comparisons below parse this text again with
            // Convert.ToSingle.
            strStar2 = strNew2.Replace("厘米", "");
            if (strStar2.Trim().Length < strNew2.Trim().Length)
            {
                dblOld = Convert.ToDouble(strStar2) * 28.35;
            }
            try
            {
                if (strNew1.Trim() == "页眉")
                {
                    // The distance is rounded to two decimals through text: 42.5 pt / 28.35 =
                    // 1.4991…, which formats as "1.5" and equals the expected 1.5. A distance of 0
                    // formats as an empty string under "###.##", so Convert.ToSingle throws and
                    // the catch scores 0.
                    if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.HeaderDistance) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(strStar2))
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                }
                // The footer check is the same as the header check but reads FooterDistance.
                if (strNew1.Trim() == "页脚")
                {
                    if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.FooterDistance) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(strStar2))
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            // If strNew1 is neither "页眉" nor "页脚", neither check runs and the score is given.
            return fltScor;
        }

        /// <summary>
        /// Checks page-number placement. strNew2 is first turned from a style label into an
        /// alignment name. Then one of two paths runs: for "奇偶页不同" (different odd and even pages),
        /// fixed headers or footers are compared; otherwise, the paragraph holding the page number
        /// is found and compared, and the first-page setting is checked.
        /// </summary>
        private float Yemian_Yema(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            // The two arrays are parallel. Labels 1, 2 and 3 map to left, center and right
            // alignment, both in the plain and in the bold set. For example, "加粗显示的数字2" becomes
            // "wdAlignParagraphCenter", which is the text Alignment.ToString() gives for that enum
            // member.
            string[] strGet ={"普通数字1", "普通数字2",
                              "普通数字3","加粗显示的数字1",
                              "加粗显示的数字2","加粗显示的数字3"};
            string[] strSet ={"wdAlignParagraphLeft","wdAlignParagraphCenter",
                              "wdAlignParagraphRight","wdAlignParagraphLeft",
                              "wdAlignParagraphCenter","wdAlignParagraphRight"};

            // Only the first match is replaced. An unlisted strNew2 is kept as it is, so it can
            // still be "页眉" or an alignment name in the branches below.
            for (int i = 0; i < 6; i++)
            {
                if (strGet[i].Trim() == strNew2.Trim())
                {
                    strNew2 = strSet[i].ToString();
                    break;
                }
            }
            try
            {
                Word.Paragraph wordpara = null;

                // In this branch strNew2 chooses the header ("页眉") or otherwise the footer.
                // strNew3 "1" chooses section 1 and any other value section 2. strNew1 "靠左"
                // requires left alignment, and anything else requires right alignment. Only the
                // first paragraph of the chosen story is read.
                if (strOld.Trim() == "奇偶页不同")
                {
                    // For headers, section 1 reads the even-pages header while section 2 reads the
                    // primary header. Both footer cases read the primary footer.
                    if (strNew2.ToString() == "页眉")
                    {
                        if (strNew3.ToString() == "1")
                        {
                            if (strNew1 == "靠左")
                            {
                                if (doc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                            else
                            {
                                if (doc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                        }
                        else
                        {
                            if (strNew1 == "靠左")
                            {
                                if (doc.Sections[2].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                            else
                            {
                                if (doc.Sections[2].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (strNew3.ToString() == "1")
                        {
                            if (strNew1 == "靠左")
                            {
                                if (doc.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                            else
                            {
                                if (doc.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                        }
                        else
                        {
                            if (strNew1 == "靠左")
                            {
                                if (doc.Sections[2].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                            else
                            {
                                if (doc.Sections[2].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight")
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // "页面顶端" (top of page) looks for a page number in section 1's even-pages
                    // header. Any other value looks in a primary footer, in section strOld when
                    // strOld is set and otherwise in section 1. A story without a PageNumbers
                    // entry fails at once.
                    if (strNew1 == "页面顶端")
                    {
                        if (doc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].PageNumbers.Count < 1)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                        else
                        {
                            wordpara = doc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Paragraphs[1];
                        }
                    }
                    else
                    {
                        if (strOld != "")
                        {
                            // strOld is parsed as a 1-based section index here. A non-numeric or
                            // out-of-range value throws and is caught as a failure.
                            if (doc.Sections[Convert.ToInt32(strOld)].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Count < 1)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            else
                            {
                                wordpara = doc.Sections[Convert.ToInt32(strOld)].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1];
                            }
                        }
                        else
                        {
                            if (doc.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Count < 1)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                            else
                            {
                                wordpara = doc.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs[1];
                            }
                        }
                    }
                    // wordpara is always set by the branches above unless they returned early.
                    // This check keeps the alignment comparison from reading a null paragraph.
                    if (wordpara == null)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    else
                    {
                        // strNew2 now holds the alignment name mapped from the label, so "普通数字3"
                        // requires "wdAlignParagraphRight" here.
                        if (wordpara.Alignment.ToString() != strNew2)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    // strNew3 "是" passes only when DifferentFirstPageHeaderFooter is 0, and "否"
                    // only when it is non-zero. Any other strNew3 skips the first-page check.
                    if (strNew3 == "是")
                    {
                        if (doc.PageSetup.DifferentFirstPageHeaderFooter != 0)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    if (strNew3 == "否")
                    {
                        if (doc.PageSetup.DifferentFirstPageHeaderFooter == 0)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            return fltScor;
        }

        /// <summary>
        /// Checks the footer page-number format. strNew1 names the number style by a sample label,
        /// and strNew2 is either "续前节" (continue from the previous section) or a starting number.
        /// strOld or strStar pick which extra checks apply. The footer is reached by moving the
        /// window's view, so this method changes the document window's state.
        /// </summary>
        private float Yemian_Yejiaoymgs(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            bool blnpagenumberStyleOK = false;
            int iStart = 0;

            // This conversion runs before the try block, so a strNew2 that is neither "续前节" nor an
            // integer throws out of this method.
            if (strNew2 == "续前节") iStart = 0; else iStart = Convert.ToInt32(strNew2);
            // The 14 labels map in order to the 14 entries of strSet. Each entry must equal
            // exactly what PageNumbers.NumberStyle.ToString() returns for that style, whether that
            // text is an enum member name or a plain number.
            string[] strGet ={"123", "粗123",
                              "abc","ABC",
                              "iiiiii","IIIIII",
                              "*","甲乙丙",
                              "子丑寅","壹贰叁",
                              "一二三","①②③",
                              "㈠㈡㈢","111"};
            string[] strSet ={"wdPageNumberStyleArabic","wdPageNumberStyleArabicFullWidth",
                              "wdPageNumberStyleLowercaseLetter","wdPageNumberStyleUppercaseLetter",
                              "wdPageNumberStyleLowercaseRoman","wdPageNumberStyleUppercaseRoman",
                              "30","31",
                              "wdPageNumberStyleSimpChinNum2","39",
                              "28","29",
                              "29","wdPageNumberStyleNumberInDash"};

            // The loop stops at the first match. An unlisted label stays as it is and can only
            // match if it already equals the style's ToString text.
            for (int i = 0; i < 14; i++)
            {
                if (strGet[i].Trim() == strNew1.Trim())
                {
                    strNew1 = strSet[i].ToString();
                    break;
                }
            }
            try
            {
                string strStar2 = strStar.Replace("t", "");

                if (strStar2.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // Switching SeekView to the current page footer moves the selection into that
                // footer, and the sel.HeaderFooter reads below depend on this happening first.
                doc.ActiveWindow.ActivePane.View.SeekView =
                    Microsoft.Office.Interop.Word.WdSeekView.wdSeekCurrentPageFooter;
                Word.Selection sel = doc.ActiveWindow.Selection;
                // The style result is kept in a flag because only some branches below require it.
                // The strOld branch never checks the style.
                if (sel.HeaderFooter.PageNumbers.NumberStyle.ToString() == strNew1)
                    blnpagenumberStyleOK = true;
                // "续前节" passes only when the footer does not restart numbering at its section and
                // the style matched.
                if (strNew2 == "续前节")
                {
                    if ((sel.HeaderFooter.PageNumbers.RestartNumberingAtSection) || (!blnpagenumberStyleOK))
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                }
                else
                {
                    // With strOld set, the selection jumps to the page named by strOld, and that
                    // page's section must have the expected starting number in its primary footer.
                    if (strOld != "")
                    {
                        // GoTo takes What, Which, Count and Name by reference. Count stays null
                        // and strOld is passed as Name.
                        object itemp1 = Word.WdGoToItem.wdGoToPage;
                        object itemp2 = Word.WdGoToDirection.wdGoToNext;
                        object iobjNull = strOld;
                        object iobjNull2 = null;
                        doc.ActiveWindow.Selection.GoTo(ref itemp1, ref itemp2,
                            ref iobjNull2, ref iobjNull);
                        if (doc.ActiveWindow.Selection.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.StartingNumber.ToString() != strNew2)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else
                    {
                        // strStar chooses how the text next to the page number is checked. "1"
                        // looks at the next story range and "2" at the one after it, and either
                        // must contain strNew3. Any other non-empty strStar adds no check and
                        // passes.
                        if (strStar != "")
                        {
                            if (strStar == "1")
                            {
                                // With strStar "1" and strNew3 empty, only the starting number is
                                // compared; the style flag is not used here.
                                if (strNew3 == "")
                                {
                                    if (sel.HeaderFooter.PageNumbers.StartingNumber.ToString() != strNew2)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0f;

                                    }
                                }
                                else
                                {
                                    // The text check and the starting-number check must both pass;
                                    // either one failing scores 0.
                                    if (!(sel.HeaderFooter.Range.NextStoryRange.Text.ToString().Contains(strNew3)) ||
                                        sel.HeaderFooter.PageNumbers.StartingNumber.ToString() != strNew2)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0f;
                                    }
                                }
                            }
                            else if (strStar == "2")
                            {
                                // For "2" the story two ranges away must contain strNew3, the
                                // style must match and the starting number must equal strNew2.
                                if (!(sel.HeaderFooter.Range.NextStoryRange.NextStoryRange.Text.ToString().Contains(strNew3)) ||
                                    !(blnpagenumberStyleOK) ||
                                    sel.HeaderFooter.PageNumbers.StartingNumber.ToString() != strNew2)
                                {
                                    WriteError(strBackError, strError);
                                    return 0f;
                                }
                            }
                        }
                        else
                        {
                            // With neither strOld nor strStar set, the footer must restart
                            // numbering at its section, use the expected style and start at
                            // strNew2.
                            if (!(sel.HeaderFooter.PageNumbers.RestartNumberingAtSection) || !(blnpagenumberStyleOK) ||
                                 sel.HeaderFooter.PageNumbers.StartingNumber.ToString() != strNew2)
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            return fltScor;
        }

        /// <summary>
        /// Checks the header page-number format with the same label-to-style mapping as the footer
        /// check. There is no "111" entry and no strOld or strStar branches: only continuation,
        /// restart, style and starting number are compared.
        /// </summary>
        private float Yemian_Yemeiymgs(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            bool blnpagenumberStyleOK = false;
            int iStart = 0;

            // This conversion runs outside the try block, so a strNew2 that is neither "续前节" nor
            // an integer throws out of this method.
            if (strNew2 == "续前节") iStart = 0; else iStart = Convert.ToInt32(strNew2);
            string[] strGet ={"123", "粗123",
                              "abc","ABC",
                              "iiiiii","IIIIII",
                              "*","甲乙丙",
                              "子丑寅","壹贰叁",
                              "一二三","①②③",
                              "㈠㈡㈢"};
            // The 13 entries line up with the 13 labels above. Each must equal
            // NumberStyle.ToString() for the expected style.
            string[] strSet ={"wdPageNumberStyleArabic","wdPageNumberStyleArabicFullWidth",
                              "wdPageNumberStyleLowercaseLetter","wdPageNumberStyleUppercaseLetter",
                              "wdPageNumberStyleLowercaseRoman","wdPageNumberStyleUppercaseRoman",
                              "30","31",
                              "wdPageNumberStyleSimpChinNum2","39",
                              "28","29",
                              "29"};

            for (int i = 0; i < 13; i++)
            {
                if (strGet[i].Trim() == strNew1.Trim())
                {
                    strNew1 = strSet[i].ToString();
                    break;
                }
            }
            try
            {
                string strStar2 = strStar.Replace("t", "");

                if (strStar2.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // Moving the view into the current page header makes Selection.HeaderFooter refer
                // to that header for every read below.
                doc.ActiveWindow.ActivePane.View.SeekView =
                    Microsoft.Office.Interop.Word.WdSeekView.wdSeekCurrentPageHeader;
                if (doc.ActiveWindow.Selection.HeaderFooter.PageNumbers.NumberStyle.ToString() == strNew1)
                    blnpagenumberStyleOK = true;

                if (strNew2 == "续前节")
                {
                    if ((doc.ActiveWindow.Selection.HeaderFooter.PageNumbers.RestartNumberingAtSection) ||
                        (!blnpagenumberStyleOK))
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                }
                else
                {
                    // A numeric strNew2 needs all three to hold: numbering restarts at the
                    // section, the style matched, and StartingNumber prints the same text, for
                    // example "5".
                    if (!(doc.ActiveWindow.Selection.HeaderFooter.PageNumbers.RestartNumberingAtSection) ||
                        !(blnpagenumberStyleOK) ||
                       doc.ActiveWindow.Selection.HeaderFooter.PageNumbers.StartingNumber.ToString() != strNew2)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            return fltScor;
        }

        /// <summary>
        /// Checks a floating table's distance from surrounding text. strNew1 holds the top and
        /// bottom values as "上0.5厘米~下1厘米", and strNew2 holds the left and right values as "左…~右…".
        /// A part without its marker character is skipped.
        /// </summary>
        private float Biaoge_WenZihrJLXX(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);
            // A document with no tables fails before any rule text is parsed.
            int iAllTable = doc.Tables.Count;

            if (iAllTable < 1)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            char[] charSet = new char[] { '~' };
            String strSet = "";
            try
            {
                String strStar2 = strStar.Replace("t", "");

                if (strStar2.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // Text of one character or less skips the top/bottom checks entirely and counts as
                // passing.
                if (strNew1.Length > 1)
                {
                    string[] strGet = strNew1.Split(charSet);
                    if (strGet.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    // Removing the marker shows whether it was there: "上0.5厘米" becomes "0.5厘米",
                    // which is shorter, so the check runs on "0.5".
                    strSet = strGet[0].Replace("上", "");
                    if (strSet.Length < strGet[0].Length)
                    {
                        string strAllTableStar2 = strSet.Replace("厘米", "");
                        // The distance in points is converted to centimetres and rounded to two
                        // decimals through "###.##" before comparing. A distance of 0 formats as
                        // an empty string, makes Convert.ToSingle throw and is scored 0 by the
                        // catch.
                        if (Convert.ToSingle((doc.Tables[Convert.ToInt32(strStar2)].Rows.DistanceTop / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(strAllTableStar2))
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    // The bottom value is optional: without a "~" only the top value is checked.
                    if (strGet.Length > 1)
                    {
                        strSet = strGet[1].Replace("下", "");
                        if (strSet.Length < strGet[1].Length)
                        {
                            string strAllTableStar2 = strSet.Replace("厘米", "");
                            if (Convert.ToSingle((doc.Tables[Convert.ToInt32(strStar2)].Rows.DistanceBottom / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(strAllTableStar2))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                    }
                }
                // The left/right pair is parsed the same way as top/bottom, with "左" and "右" as
                // markers.
                if (strNew2.Length > 1)
                {
                    string[] strGet = strNew2.Split(charSet);
                    if (strGet.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    strSet = strGet[0].Replace("左", "");
                    if (strSet.Length < strGet[0].Length)
                    {
                        string strAllTableStar2 = strSet.Replace("厘米", "");
                        if (Convert.ToSingle((doc.Tables[Convert.ToInt32(strStar2)].Rows.DistanceLeft / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(strAllTableStar2))
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    if (strGet.Length > 1)
                    {
                        strSet = strGet[1].Replace("右", "");
                        if (strSet.Length < strGet[1].Length)
                        {
                            string strAllTableStar2 = strSet.Replace("厘米", "");
                            if (Convert.ToSingle((doc.Tables[Convert.ToInt32(strStar2)].Rows.DistanceRight / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(strAllTableStar2))
                            {
                                WriteError(strBackError, strError);
                                return 0f;
                            }
                        }
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            return fltScor;
        }


        /// <summary>
        /// Passes when the document's table count, printed as text, equals strNew1 exactly. For
        /// example, two tables need strNew1 "2", and a value with spaces such as " 2" fails.
        /// </summary>
        private float Biaoge_Chaifen(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            string strStar2 = strStar.Replace("t", "");
            if (doc.Tables.Count.ToString() == strNew1)
            {
                return fltScor;
            }
            else
            {
                WriteError(strBackError, strError);
                return 0f;
            }
        }

        /// <summary>
        /// Requires a single table whose row and column counts print as strNew1 and strNew2.
        /// Because exactly one table must exist, strStar must resolve to index 1, or the lookup
        /// throws and is caught.
        /// </summary>
        private float Biaoge_Hebing(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);

            // This count check runs before the try block and already rejects zero or several
            // tables.
            if (doc.Tables.Count != 1)
            {
                WriteError(strBackError, strError);
                return 0f;
            }

            try
            {
                String strStar2 = strStar.Replace("t", "");

                if (doc.Tables.Count > 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // For example, a 3-row, 4-column table passes only with strNew1 "3" and strNew2
                // "4".
                if (doc.Tables[Convert.ToInt32(strStar2)].Rows.Count.ToString() == strNew1)
                {
                    if (doc.Tables[Convert.ToInt32(strStar2)].Columns.Count.ToString() == strNew2)
                        return fltScor;
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
        }

        /// <summary>
        /// Checks that the first row of the table named by strStar has the same line width on its
        /// top, bottom, left and right borders, with the width given in points ("磅"), such as
        /// "1.5磅".
        /// </summary>
        private float Biaoge_Biaotibkkd(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            getruler(r);
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0f;
            }

            // strGet holds WdLineWidth member names and strSet their point labels at the same
            // positions, so "1.5磅" becomes "wdLineWidth150pt".
            string[] strGet ={"wdLineWidth025pt","wdLineWidth050pt",
                              "wdLineWidth075pt","wdLineWidth100pt",
                              "wdLineWidth150pt","wdLineWidth225pt",
                              "wdLineWidth300pt","wdLineWidth450pt",
                              "wdLineWidth600pt"};
            string[] strSet ={"0.25磅","0.5磅",
                              "0.75磅","1磅",
                              "1.5磅","2.25磅",
                              "3磅","4.5磅",
                              "6磅"};

            // There is no break, but a mapped name never equals a later label, so at most one
            // replacement happens. An unlisted label stays as it is and matches only if it already
            // is an enum name.
            for (int i = 0; i < 9; i++)
            {
                if (strSet[i] == strNew1) strNew1 = strGet[i];
            }
            try
            {
                String strStar2 = strStar.Replace("t", "");

                if (strStar2.Trim().Length == strNew1.Trim().Length)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // Rows[1] is the first row of the table, because Word collections start at 1. A
                // table index past the count throws into the catch.
                Word.Borders brds =
                           doc.Tables[Convert.ToInt32(strStar2)].Rows[1].Borders;

                // All four outer borders must have the same width; inner borders are not read.
                if (brds[Word.WdBorderType.wdBorderTop].LineWidth.ToString() == strNew1 &&
                                brds[Word.WdBorderType.wdBorderBottom].LineWidth.ToString() == strNew1 &&
                                brds[Word.WdBorderType.wdBorderLeft].LineWidth.ToString() == strNew1 &&
                                brds[Word.WdBorderType.wdBorderRight].LineWidth.ToString() == strNew1) return fltScor;
                else
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0f;
            }
        }
    }
}
