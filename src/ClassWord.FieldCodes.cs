/*
 * Scores a Word document against one rule row, returning the row's score fltScor when the document
 * passes and 0 after WriteError when it does not. Both methods reject a null row, call getruler,
 * and then compare the document with the shared fields strNew1, strNew2, strNew3, strOld, strStar
 * and strEnd. Yemian_Yemei_Yu switches to the header view and uses strNew2 to choose between a
 * page jump, a check of even-page header numbering, or a check of the first field code and
 * paragraph alignment in the selection. WenBen_Yu scans a numbered paragraph range for a paragraph
 * whose first field code contains strNew1. Each method catches any exception and scores it as a
 * failure. Both methods can overwrite shared fields (strOld, strEnd), so those fields may no
 * longer hold the row's values after a call.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using System.Data;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// 域内匹配
        /// </summary>
        private float Yemian_Yemei_Yu(Document doc, DataRow r)
        {
            // A null row goes through the same WriteError path and returns the same 0 as a failed
            // check, so the return value alone does not show which happened.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // getruler runs before any shared field is read, because every branch below
                // compares the document with strNew1, strNew2, strNew3, strOld or strEnd.
                getruler(r);//获取数据

                // Any exception from the Word calls in this block, such as indexing a field or
                // paragraph that does not exist, is caught below and scored as 0.
                try
                {
                    // The pane switches to the current page's header and then doc.Select() is
                    // called; the first and third branches read doc.ActiveWindow.Selection, so
                    // these two steps set what those branches inspect.
                    doc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                    doc.Select();

                    // strNew2 picks the mode: "跳转" for a page jump, "不定式" for the even-page header
                    // number format, and any other value for a field check on the selection.
                    if (strNew2 == "跳转")//如果时页面跳转
                    {
                        object unit1;
                        WdStatistic stat;
                        unit1 = null;
                        stat = WdStatistic.wdStatisticPages;
                        doc.ComputeStatistics(stat, ref unit1);

                        object nameOne = WdGoToItem.wdGoToPage;
                        object direction3 = WdGoToDirection.wdGoToNext;
                        object name3 = strEnd;

                        // The selection moves forward by page, with strEnd passed as GoTo's name
                        // argument and unit1, still null, as its count.
                        doc.ActiveWindow.Selection.GoTo(ref nameOne, ref direction3, ref unit1, ref name3);

                        // The jump passes only if the first paragraph of the new selection,
                        // trimmed and with carriage returns removed, contains the trimmed strNew1;
                        // for example "  第3页\r" becomes "第3页", which contains "3页".
                        if (!doc.ActiveWindow.Selection.Paragraphs[1].Range.Text.Trim().Replace("\r", "").Contains(strNew1.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strNew2 == "不定式")//转换格式
                    {
                        // str1 and str2 are parallel tables, so a label in strOld at position i is
                        // replaced by the string at the same position in str2; for example "abc"
                        // becomes "4" and "III" becomes "1".
                        string[] str1 = { "123", "粗123", "abc", "ABC", "iii", "III", "*", "甲乙丙", "子丑寅", "壹贰叁", "一二三", "①②③", "㈠㈡㈢" };
                        string[] str2 = { "0", "14", "4", "3", "2", "1", "10", "30", "31", "10", "39", "28", "29" };
                        for (int i = 0; i < 13; i++)
                        {
                            if (str1[i].Trim() == strOld.Trim())
                            {
                                // The loop stops at the first match, and an unmatched or empty
                                // strOld is left as it is. Because strOld is a shared field, the
                                // replacement stays in place after this call.
                                strOld = str2[i].ToString();
                                break;
                            }
                        }

                        object unit1;
                        WdStatistic stat;
                        unit1 = null;
                        stat = WdStatistic.wdStatisticPages;
                        doc.ComputeStatistics(stat, ref unit1);

                        // Word sections are 1-based, so the loop runs from 1 to Count inclusive
                        // and reads only the even-page header of each section.
                        int intHeaderCount = doc.Sections.Count;
                        for (int i = 1; i <= intHeaderCount; i++)
                        {
                            dynamic header1 = doc.Sections[i].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages];
                            // A section whose even-page header text lacks strNew1 is skipped
                            // without error, so if no section matches, this branch passes and
                            // fltScor is returned.
                            if (header1.Range.Text.ToString().Contains(strNew1))
                            {
                                // An empty strEnd or strOld skips that check; otherwise the
                                // header's starting page number and number style are compared, as
                                // strings, with strEnd and the mapped strOld.
                                if (strEnd != "")
                                {
                                    if (header1.PageNumbers.StartingNumber.ToString() != strEnd.ToString())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                if (strOld != "")
                                {
                                    if (header1.PageNumbers.NumberStyle.ToString() != strOld.ToString())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                // Alignment is checked only for the labels "文本左对齐" and "文本右对齐", by
                                // comparing the alignment's enum name; any other non-empty strNew3
                                // adds no check.
                                if (strNew3 != "")
                                {
                                    if (strNew3 == "文本左对齐")
                                    {
                                        // Alignment is read from the first paragraph of this
                                        // section's even-page header.
                                        if (doc.Sections[i].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                    }
                                    if (strNew3 == "文本右对齐")
                                    {
                                        if (doc.Sections[i].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty selection, after trimming and removing carriage returns, fails
                        // at once, before any field is indexed.
                        if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == "")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        // An index of 1 means only the selection's first field is examined; if the
                        // selection holds no field, Fields[1] throws and the catch scores 0.
                        int index = 1;
                        // strNew3 sets the alignment required of the selection's first paragraph:
                        // left, centre, right, or none for any other value. An strOld of "包含"
                        // switches the field-code test from exact match to contains.
                        if (strNew3 == "文本左对齐")
                        {
                            if (strOld == "包含")
                            {
                                // Both parts must hold: the alignment name must match, and the
                                // field code's first sentence, trimmed and with carriage returns
                                // removed, must contain the trimmed strNew1; for example " PAGE "
                                // contains "PAGE".
                                if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || !doc.ActiveWindow.Selection.Fields[index].Code.Sentences.First.Text.Trim()
                                    .Replace("\r", "").Contains(strNew1.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // Without "包含", the cleaned field code must equal strNew1 exactly,
                                // so a code carrying extra switches such as "PAGE \* MERGEFORMAT"
                                // fails against "PAGE".
                                if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Fields[index]
                                    .Code.Sentences.First.Text.Trim().Replace("\r", "") != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                        else if (strNew3 == "居中")
                        {
                            if (strOld == "包含")
                            {
                                if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || !doc.ActiveWindow.Selection.Fields[index]
                                    .Code.Sentences.First.Text.Trim().Replace("\r", "").Contains(strNew1.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Fields[index]
                                    .Code.Sentences.First.Text.Trim().Replace("\r", "") != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                        else if (strNew3 == "文本右对齐")
                        {
                            if (strOld == "包含")
                            {
                                if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || !doc.ActiveWindow.Selection
                                    .Fields[index].Code.Sentences.First.Text.Trim().Replace("\r", "").Contains(strNew1.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Fields
                                    [index].Code.Sentences.First.Text.Trim().Replace("\r", "") != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                        else
                        {
                            // No alignment is required here; only the field code is tested.
                            if (strOld == "包含")
                            {
                                if (!doc.ActiveWindow.Selection.Fields[index].Code.Sentences.First.Text.Trim().Replace("\r", "").Contains(strNew1.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (doc.ActiveWindow.Selection.Fields[index].Code.Sentences.First.Text.Trim().Replace("\r", "") != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    // Reached only when the chosen branch found no mismatch.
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
        /// 段落格式范围
        /// </summary>
        private float WenBen_Yu(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                getruler(r);//获取数据

                try
                {
                    bool b = false;
                    // A strEnd beyond the paragraph count is clamped, so "50" with 12 paragraphs
                    // becomes "12", and the clamp rewrites the shared field. A non-numeric strEnd
                    // or strStar throws, and the catch scores it 0.
                    if (Convert.ToInt32(strEnd) > doc.Paragraphs.Count)
                    {
                        strEnd = doc.Paragraphs.Count.ToString();
                    }
                    // Word paragraphs are 1-based and both bounds are inclusive. If strStar is
                    // greater than strEnd, the loop does not run, b stays false and the method
                    // scores 0.
                    for (int i = Convert.ToInt32(strStar); i <= Convert.ToInt32(strEnd); i++)
                    {
                        // With strOld set to "无定位", each paragraph in the range is searched by its
                        // text; any other strOld checks one fixed paragraph.
                        if (strOld == "无定位")
                        {
                            if (strNew3 == "NewTime")
                            {
                                // Today's date is formatted with the current culture's long date
                                // pattern, and a paragraph matches when its text, with spaces
                                // removed, contains that string.
                                string newtime = DateTime.Now.ToLongDateString().ToString();
                                if (doc.Paragraphs[i].Range.Text.Replace(" ", "").Contains(newtime))
                                {
                                    // Spaces are stripped from both the field code and strNew1
                                    // before the contains test, so "DATE \@" and "DATE\@" compare
                                    // equal.
                                    if (!doc.Paragraphs[i].Range.Fields[1].Code.Sentences.First.Text.Trim().Replace("\r", "")
                                        .Replace(" ", "").Contains(strNew1.Trim().Replace(" ", "")))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    b = true;
                                    // The first paragraph holding today's date decides the result,
                                    // and later paragraphs are not examined.
                                    break;
                                }
                                else
                                {
                                    // b is reset for each paragraph that does not match, but
                                    // because a match breaks out of the loop, b ends true only
                                    // when some paragraph matched and passed.
                                    b = false;
                                }
                            }
                            else
                            {
                                // In this branch b stays true once any paragraph in the range
                                // matches and passes. A failing field
                                // code on any paragraph whose text matches returns 0 at once.
                                if (doc.Paragraphs[i].Range.Text.Replace(" ", "").Contains(strNew2.Replace(" ", "")))
                                {
                                    if (!doc.Paragraphs[i].Range.Fields[1].Code.Sentences.First.Text.Trim().Replace("\r", "")
                                        .Replace(" ", "").Contains(strNew1.Trim().Replace(" ", "")))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    b = true;
                                }
                            }
                        }
                        else
                        {
                            // This branch reads paragraph strStar on every pass rather than
                            // paragraph i, so the loop repeats one check per index; for example,
                            // strStar 3 and strEnd 5 test paragraph 3 three times.
                            if (!doc.Paragraphs[Convert.ToInt32(strStar)].Range.Fields[1].Code.Sentences.First.Text.Trim().Replace("\r", "")
                                    .Replace(" ", "").Contains(strNew1.Trim().Replace(" ", "")))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            b = true;
                        }
                    }
                    // A pass needs at least one paragraph in the range to have been checked
                    // successfully.
                    if (b)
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
                    // Word errors and number-conversion errors alike end here and score 0.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }

        }
    }
}
