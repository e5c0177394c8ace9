/*
 * Checks the state of a Word document's headers against one rule row and returns a score: the
 * class field fltScor when every check passes, or 0 after calling WriteError(strBackError,
 * strError) on the first failed check or on any exception. The three private methods below run the
 * same sequence of checks under different names. Each method first calls getruler(r), then
 * branches only on the class fields strOld, strNew1, strNew2 and strNew3, so getruler must run
 * before any of those fields is read. The general path also changes the active window's SeekView
 * and selection, so a call leaves Word showing the current page header.
 */
using System;
using Microsoft.Office.Interop.Word;
using GalneRa;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data;
namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Picks one of three checks from the rule fields. If strOld is "制定内容" and strNew1 is empty
        /// or also "制定内容", it reads the even-page header of section 2 directly. In every other case
        /// it moves into the current page header, selects, and checks the selected fields, or the
        /// selected text and its alignment. A score of 0 means either a failed check or a thrown
        /// COM error, and the caller cannot tell which happened.
        /// </summary>
        private float Yemian_Yemei_BianKuanXX(Microsoft.Office.Interop.Word.Document doc, DataRow r)//页眉页脚编辑框限制
        {
            // With no rule row nothing can be compared, so the error is recorded and the score is
            // 0 before getruler is reached.
            if (r == null) { WriteError(strBackError, strError); return 0; }
            // This must come before the try block reads strOld, strNew1, strNew2, strNew3 or
            // fltScor, because every branch below depends only on those fields.
            getruler(r);
            #region【代码区】
            // Any interop failure inside this block ends up in the catch and scores 0. Such
            // failures include a document with fewer than two sections, a selection without
            // fields, or an empty Paragraphs collection.
            try
            {
                // Both comparisons trim strOld and strNew1. A rule whose strNew1 is blank or only
                // whitespace lands here and never reaches the header-view path below.
                if (strOld.Trim() == "制定内容" && strNew1.Trim() == "")
                {
                    // Two conditions must both hold. The current selection must be empty once
                    // trimmed and stripped of carriage returns, and the even-page header of
                    // section 2 must equal trimmed strNew2. Only "\r" is removed from the header
                    // text, and the header itself is not trimmed. So a header "页眉\r" matches
                    // strNew2 " 页眉 ", but a header " 页眉\r" does not.
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != "" || doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != strNew2.Trim())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld.Trim() == "制定内容" && strNew1.Trim() == "制定内容")
                {
                    // The literal "空" stands for an empty header. It is compared with strNew2
                    // untrimmed, so "空 " falls through to the contains check instead.
                    if (strNew2 == "空")
                    {
                        // The header text loses only its carriage returns here and is not trimmed,
                        // so a header that holds a single space counts as non-empty and fails.
                        if (doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != "")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        // This is a substring test rather than equality, so extra header text
                        // around trimmed strNew2 still passes. An empty trimmed strNew2 always
                        // passes, because every string contains the empty string.
                        if (!doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "").Contains(strNew2.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        // Alignment is only checked when strNew3 is "居中"; any other strNew3 value
                        // leaves this branch with the contains test alone.
                        if (strNew3 == "居中")
                        {
                            // The check reads the first paragraph of the story that follows the
                            // selection's story, not of section 2's header. The enum value's name
                            // is compared as a string, so "wdAlignParagraphCenter" must match
                            // WdParagraphAlignment exactly.
                            if ((doc.ActiveWindow.Selection.Range.NextStoryRange.Paragraphs[1].Alignment).ToString() != "wdAlignParagraphCenter")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                }
                else
                {

                    // Moving the active pane into the current page's header puts the following
                    // Select and Selection reads in header context. This changes the window's view
                    // state, and the change is still in place after the method returns.
                    doc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                    // The selection that every check below reads is whatever this call leaves
                    // selected while the pane is in header view.
                    doc.Select();
                    // An empty selection, after trimming and removing carriage returns, fails
                    // before any field or text is examined. This holds whatever strNew1 asks for.
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == "") { WriteError(strBackError, strError); return 0; }
                    // strNew1 is matched untrimmed here. For example, "页码 " matches no case, goes
                    // to default, and passes with only the non-empty check above.
                    switch (strNew1)
                    {
                        case "页码":
                            // Only the first field in the selection is examined. A page field that
                            // is not first fails, and a selection with no fields throws on
                            // Fields[1] and is scored 0 by the catch.
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "创建日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldCreateDate") { WriteError(strBackError, strError); return 0; }
                            break;
                        // This label is accepted when the first field is a page field, the same
                        // test as "页码". Nothing checks for a second field.
                        case "第X页共Y页":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage") { WriteError(strBackError, strError); return 0; }
                            break;
                        // For this combined label, only a time field in first position is
                        // required.
                        case "机密、页码、日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldTime") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "上次保存者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldLastSavedBy") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "上次打印时间":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPrintDate") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "文件名":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "文件名和路径":
                            // This is the same field type test as "文件名", so the two labels cannot
                            // be told apart by this check.
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "作者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "作者、页码、日期":
                            // Only the leading author field is checked, as for "作者".
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "制定内容":
                            // For "制定内容", strNew3 selects the required alignment of the
                            // selection's first paragraph. strOld chooses between a containment
                            // test ("包含") and an exact match of the text.
                            if (strNew3 == "文本左对齐")
                            {
                                // strOld is compared untrimmed here, unlike the trimmed
                                // comparisons at the top, so "包含 " takes the exact-match path.
                                if (strOld == "包含")
                                {
                                    // Trim removes outer whitespace including carriage returns,
                                    // and Replace then drops the inner ones. A selection
                                    // "标题\r副标题\r" becomes "标题副标题", so a strNew2 of "副标题" passes
                                    // when the first paragraph is left aligned.
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    // For exact matching, the selection must collapse to the same
                                    // string as trimmed strNew2. With the example above, only
                                    // "标题副标题" passes; "标题" or "标题 副标题" fail.
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else if (strNew3 == "居中")
                            {
                                // This branch mirrors the left-aligned one, with the first
                                // paragraph required to be centered.
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else if (strNew3 == "文本右对齐")
                            {
                                // This branch mirrors the left-aligned one, with the first
                                // paragraph required to be right aligned.
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                // If strNew3 is none of the three alignments, alignment is ignored
                                // and only the selected text is compared.
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            break;
                        // Any other strNew1 adds no check. The method then passes, provided the
                        // header selection is not empty.
                        default:
                            break;
                    }
                }
                // This point is reached only if no check failed, and the full fltScor is returned;
                // there is no partial credit.
                return fltScor;
            }
            catch
            {
                // The exception is discarded and scored like a failed check, so a missing section
                // or field cannot be told apart from wrong content.
                WriteError(strBackError, strError); return 0;
            }
            #endregion
        }
        /// <summary>
        /// Runs the same rule interpretation as Yemian_Yemei_BianKuanXX and returns fltScor or 0 in
        /// the same cases. Changing the rules in one method leaves this one unchanged.
        /// </summary>
        private float Yemian_Yemei_BianKuanKD(Microsoft.Office.Interop.Word.Document doc, DataRow r)//页眉页脚编辑框限制
        {
            if (r == null) { WriteError(strBackError, strError); return 0; }
            // The rule fields used below are read only after this call. A null row has already
            // returned 0.
            getruler(r);
            #region【代码区】
            try
            {
                // A trimmed strNew1 of blank or whitespace with strOld "制定内容" takes the direct
                // section-2 header path.
                if (strOld.Trim() == "制定内容" && strNew1.Trim() == "")
                {
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != "" || doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != strNew2.Trim())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld.Trim() == "制定内容" && strNew1.Trim() == "制定内容")
                {
                    // "空" is an exact, untrimmed match on strNew2, and it means the header must
                    // hold nothing but carriage returns.
                    if (strNew2 == "空")
                    {
                        if (doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != "")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        // Section 2 is indexed directly, so a single-section document throws here
                        // and scores 0 through the catch.
                        if (!doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "").Contains(strNew2.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        if (strNew3 == "居中")
                        {
                            // The centering test reads NextStoryRange of the current selection,
                            // and the Alignment name is compared as text.
                            if ((doc.ActiveWindow.Selection.Range.NextStoryRange.Paragraphs[1].Alignment).ToString() != "wdAlignParagraphCenter")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                }
                else
                {
                    // The view switches to the current page header, which is left in place for
                    // later code, before the selection is taken.
                    doc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                    doc.Select();
                    // This rejects an empty header selection for every strNew1, including values
                    // that match no case below.
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == "") { WriteError(strBackError, strError); return 0; }
                    switch (strNew1)
                    {
                        case "页码":
                            // A selection whose first field is anything other than a page field
                            // fails, even if a page field appears later.
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "创建日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldCreateDate") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "第X页共Y页":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "机密、页码、日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldTime") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "上次保存者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldLastSavedBy") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "上次打印时间":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPrintDate") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "文件名":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "文件名和路径":
                            // The path label checks the same file-name field type as the plain
                            // file-name label.
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "作者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "作者、页码、日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor") { WriteError(strBackError, strError); return 0; }
                            break;
                        // The alignment of the first selected paragraph and the selected text are
                        // compared against strNew3, strNew2 and strOld, as in the first method.
                        case "制定内容":
                            if (strNew3 == "文本左对齐")
                            {
                                // With strOld "包含", "abc 123" contains "123" and passes when left
                                // aligned. With any other strOld, the text must equal trimmed
                                // strNew2 exactly.
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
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
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    // For an exact match with centering, both parts of the
                                    // condition must hold. A centered paragraph with extra text
                                    // fails, and so does the exact text when it is not centered.
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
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
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                // With no recognised alignment in strNew3, only the containment
                                // test or the exact-text test decides.
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            break;
                        default:
                            // An unrecognised strNew1 falls through here without failing.
                            break;
                    }
                }
                // The full score is returned only when every applicable check passed.
                return fltScor;
            }
            catch
            {
                // All exceptions become a 0 score, and the error is recorded with the same two
                // fields as a normal failure.
                WriteError(strBackError, strError); return 0;
            }
            #endregion
        }
        /// <summary>
        /// Applies the same checks as the two methods above to the same rule fields, with the same
        /// 0 or fltScor result. The only difference is the method name a caller uses.
        /// </summary>
        private float Yemian_Yemei_BianKuanYS(Microsoft.Office.Interop.Word.Document doc, DataRow r)//页眉页脚编辑框限制
        {
            if (r == null) { WriteError(strBackError, strError); return 0; }
            // getruler must precede the try block, because the branches test only the fields and
            // never the row itself.
            getruler(r);
            #region【代码区】
            try
            {
                // The first branch requires both an empty current selection and a section-2
                // even-page header equal to trimmed strNew2.
                if (strOld.Trim() == "制定内容" && strNew1.Trim() == "")
                {
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != "" || doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != strNew2.Trim())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld.Trim() == "制定内容" && strNew1.Trim() == "制定内容")
                {
                    if (strNew2 == "空")
                    {
                        // Carriage returns are removed but spaces are kept, so this passes only
                        // for a header made solely of "\r" characters.
                        if (doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != "")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        if (!doc.Sections[2].Headers[WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "").Contains(strNew2.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        if (strNew3 == "居中")
                        {
                            // This alignment check runs only after the contains test passed and
                            // strNew3 is "居中".
                            if ((doc.ActiveWindow.Selection.Range.NextStoryRange.Paragraphs[1].Alignment).ToString() != "wdAlignParagraphCenter")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                }
                else
                {
                    // Header view is entered before selecting, so the checks below read the
                    // header. The pane stays in that view afterwards.
                    doc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                    doc.Select();
                    // This guard comes first, so even the field cases require some visible
                    // selected text.
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == "") { WriteError(strBackError, strError); return 0; }
                    // Labels are matched exactly and untrimmed. A label with stray spaces skips
                    // every check except the non-empty test above.
                    switch (strNew1)
                    {
                        case "页码":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "创建日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldCreateDate") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "第X页共Y页":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "机密、页码、日期":
                            // The combined confidential, page and date label is satisfied by a
                            // leading time field alone.
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldTime") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "上次保存者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldLastSavedBy") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "上次打印时间":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPrintDate") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "文件名":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "文件名和路径":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "作者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "作者、页码、日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor") { WriteError(strBackError, strError); return 0; }
                            break;
                        case "制定内容":
                            // Alignment is read as the enum name of the first selected paragraph.
                            // Only the three listed strNew3 values enforce it.
                            if (strNew3 == "文本左对齐")
                            {
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    // With strOld other than "包含", the text must equal trimmed
                                    // strNew2 after carriage returns are removed, and the first
                                    // paragraph must be left aligned.
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphLeft" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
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
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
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
                                    // Right alignment combined with containment: a right-aligned
                                    // "第1页 页脚" passes for strNew2 "页脚".
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphRight" || doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                // With no alignment requirement, the verdict depends only on
                                // whether strOld is "包含".
                                if (strOld == "包含")
                                {
                                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) != true)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                            break;
                        default:
                            // No rule applies to other strNew1 values, and execution continues to
                            // the full score.
                            break;
                    }
                }
                // Reaching this point means every branch taken found the expected header content.
                return fltScor;
            }
            catch
            {
                // A COM exception from any step scores 0 and is recorded the same way as a content
                // mismatch.
                WriteError(strBackError, strError); return 0;
            }
            #endregion
        }
    }
}
