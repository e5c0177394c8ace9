/*
 * Grades a Word document opened through Office Interop against one rule row at a time. Each
 * private method takes the document and a DataRow, calls getruler(r), and then reads the shared
 * rule fields (strOld, strNew1, strNew2, strNew3, strStar, strEnd, fltScor) to decide whether the
 * checked feature is present. The checks cover fields and cross-references, mail merge main
 * documents, their recipient filter and merged output, header contents and field types, and the
 * bullet characters of a paragraph range. A passing check returns fltScor and every other outcome
 * returns 0; most failure paths first call WriteError(strBackError, strError). Exceptions raised
 * inside each method's try block are scored 0 in the same way.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using System.Data;
using Word = Microsoft.Office.Interop.Word;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// 对正文表格或引用进行评估
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_JiaoChaYinYong(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // A missing rule row is a failed check; it is reported and scored 0 before getruler is
            // ever called.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // getruler(r) must run before any rule field is read, since every test below compares
            // the document against strOld, strNew1, strNew2, strNew3, strEnd and fltScor as they
            // stand after this call.
            getruler(r);
            try
            {
                // isok becomes 1 once any accepted condition below is met, and it alone decides
                // the score at the end.
                int isok = 0;
                //过滤非法定位
                #region 过滤非法定位
                if (Convert.ToInt32(strEnd) > doc.Paragraphs.Count)
                {
                    strEnd = doc.Paragraphs.Count.ToString();
                }
                // Zero is read as "to the end", so "0" also becomes the paragraph count. A
                // non-numeric strEnd makes Convert.ToInt32 throw, and the catch scores 0.
                if (Convert.ToInt32(strEnd) == 0)
                {
                    strEnd = doc.Paragraphs.Count.ToString();
                }
                #endregion

                //核心代码
                if (strOld == "无定位")
                {
                    // With strOld "无定位" the rule names no position. The mail merge fields are
                    // scanned in order, 1-based as Word collections are, and the first match stops
                    // the loop.
                    for (int i = 1; i <= doc.MailMerge.Fields.Count; i++)
                    {
                        // When both strNew1 and strNew3 are given, a field must match both;
                        // otherwise strNew1 alone is tested.
                        if (strNew3 != "" && strNew1 != "")
                        {
                            // Only the first and last sentence of each field's code text are
                            // inspected. strNew3 is compared with spaces and backslashes removed
                            // on both sides, so a rule text "\* MERGEFORMAT" matches
                            // "*MERGEFORMAT" in the code whatever its spacing.
                            if (
                            (
                            (doc.MailMerge.Fields[i].Code.Sentences.First.Text.ToString().Contains(strNew1) ||
                            doc.MailMerge.Fields[i].Code.Sentences.Last.Text.ToString().Contains(strNew1)) &&
                            (doc.MailMerge.Fields[i].Code.Sentences.First.Text.ToString().Replace(" ", "").Replace(@"\", "").Contains(strNew3.Replace(" ", "").Replace(@"\", "")) ||
                            doc.MailMerge.Fields[i].Code.Sentences.Last.Text.ToString().Replace(" ", "").Replace(@"\", "").Contains(strNew3.Replace(" ", "").Replace(@"\", "")))
                            )
                            )
                            {
                                isok = 1;
                                break;
                            }
                        }
                        else
                        {
                            // Without strNew3, a field passes if strNew1 occurs in the first or
                            // last sentence of its code.
                            if (doc.MailMerge.Fields[i].Code.Sentences.First.Text.ToString().Contains(strNew1) || doc.MailMerge.Fields[i].Code.Sentences.Last.Text.ToString().Contains(strNew1))
                            {
                                isok = 1;
                                break;
                            }
                        }
                    }
                    // strNew2, when present, is an expected field count. If it equals
                    // doc.MailMerge.Fields.Count it sets isok even when no text matched, e.g. "3"
                    // with three merge fields. A non-numeric value throws and scores 0.
                    if (strNew2 != "")
                    {
                        if (Convert.ToInt32(strNew2) == doc.MailMerge.Fields.Count) isok = 1;
                    }
                }
                else if (strOld == "引用")
                {
                    // This branch searches the whole WordOpenXML package text rather than single
                    // fields. The search only runs when the document has at least one field, as a
                    // cross-reference is; with none, isok stays 0.
                    for (int i = 1; i <= doc.Content.Fields.Count; i++)
                    {
                        // Both texts must appear somewhere in the package XML, not necessarily in
                        // the same field. The test does not use i, so the first pass already
                        // decides the result.
                        if (strNew3 != "" && strNew1 != "")
                        {
                            if (
                            (
                            doc.WordOpenXML.ToString().Contains(strNew1) &&
                            doc.WordOpenXML.ToString().Contains(strNew3)
                            )
                            )
                            {
                                isok = 1;
                                break;
                            }
                        }
                        else
                        {
                            // Without strNew3, only strNew1 has to occur in the XML.
                            if (doc.WordOpenXML.ToString().Contains(strNew1))
                            {
                                isok = 1;
                                break;
                            }
                        }
                    }
                }
                // Any strOld other than the two handled values leaves isok at 0 and fails here.
                if (isok > 0)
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
                // Any exception from the Word object model or from a numeric conversion above is
                // reported and scored 0, like a failed check.
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// 新建邮件合并：文档是邮件合并主文档（设置中有数据源），并插入了合并域strOld，strNew1、strNew2非空时也须插入
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float XinJian_MailMerge(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                string strCode = "";
                // The field codes of all merge fields are joined into one string, so each expected
                // name only has to occur in the code of some field.
                for (int i = 1; i <= doc.MailMerge.Fields.Count; i++)
                {
                    strCode += doc.MailMerge.Fields[i].Code.Text;
                }
                // 域代码形如 MERGEFIELD 姓名；主文档的数据源记在设置部件的<w:mailMerge>中
                if (doc.WordOpenXML.ToString().Contains("<w:mailMerge>") && doc.MailMerge.Fields.Count > 0 && strCode.Contains(strOld) && strCode.Contains(strNew1) && strCode.Contains(strNew2))
                {
                    // Reached only when all four conditions hold: the package XML carries a
                    // <w:mailMerge> element, the document has at least one merge field, and
                    // strOld, strNew1 and strNew2 each occur in the joined codes.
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
        /// 邮件合并筛选收件人：数据源查询带筛选条件（WHERE），条件中有字段strOld和值strNew1
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float XinJian_MailMergeSX(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // 查询形如 <w:query w:val="SELECT * FROM `Sheet1$` WHERE ((`性别` = '男'))"/>
                string strXML = doc.WordOpenXML.ToString();
                // Only the first <w:query element in the package is examined. Without one, the
                // rule fails.
                int a = strXML.IndexOf("<w:query ");
                if (a >= 0)
                {
                    // strQuery runs from "<w:query " up to, but not including, the next ">", which
                    // covers the whole query attribute.
                    string strQuery = strXML.Substring(a, strXML.IndexOf(">", a) - a);
                    // The keyword is searched in an upper-cased copy, so "where" in any case is
                    // found. Requiring b > 0 rejects a query with no WHERE.
                    int b = strQuery.ToUpper().IndexOf(" WHERE ");
                    // The field name and value are searched only from WHERE onward, in the
                    // original case. For the example above, strOld "性别" and strNew1 "男" both
                    // match, while a name that appears only before WHERE would not count.
                    if (b > 0 && strQuery.Substring(b).Contains(strOld) && strQuery.Substring(b).Contains(strNew1))
                    {
                        return fltScor;
                    }
                }
                // Also reached when the document has no query, so a main document without a
                // recipient filter fails.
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
        /// 邮件合并批量生成：文档是合并到新文档的结果，不再有合并域，每条记录一节共至少strNew1节（空则2节），正文含strOld、strNew2
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float MailMerge_PiLiangSC(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // A merged result is recognised by three facts at once: no merge fields remain,
                // there are enough sections, and both expected texts occur in the body. The
                // section minimum is strNew1 as a number, or 2 when it is empty; e.g. "5" needs
                // five or more sections. A non-numeric value throws and scores 0.
                if (doc.MailMerge.Fields.Count == 0 && doc.Sections.Count >= (strNew1 == "" ? 2 : Convert.ToInt32(strNew1)) && doc.Content.Text.Contains(strOld) && doc.Content.Text.Contains(strNew2))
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
        /// 页面页码页首页脚评估
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_Yemei(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strOld.Trim() == "制定内容" && strNew1.Trim() == "")//制定内容时PB是空的,就代表PB的奇数页页眉是空
                {
                    // This branch reads the selection as it stands, without moving to a header
                    // view, and needs it to be empty. It then compares section 2's even-page
                    // header text, with paragraph marks removed, for exact equality with trimmed
                    // strNew2. A document with fewer than two sections throws and scores 0.
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != "" ||
                        doc.Sections[2].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != strNew2.Trim())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld.Trim() == "制定内容" && strNew1.Trim() == "制定内容")
                {
                    // strNew2 "空" means the even-page header of section 2 must be empty; any other
                    // value must be contained in that header.
                    if (strNew2 == "空")
                    {
                        if (doc.Sections[2].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "") != "")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        if (!doc.Sections[2].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Range.Text.Replace("\r", "").Contains(strNew2.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        // For "居中" the alignment is read from the first paragraph of the range
                        // that NextStoryRange returns for the selection's range, not from the
                        // header text tested above.
                        if (strNew3 == "居中")
                        {
                            if (doc.ActiveWindow.Selection.Range.NextStoryRange.Paragraphs[1].Alignment.ToString() != "wdAlignParagraphCenter")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }

                }
                else
                {
                    // Every other rule moves the active pane to the header of the current page and
                    // then calls doc.Select(). This changes the window's view and selection as a
                    // side effect, and each later read of doc.ActiveWindow.Selection depends on
                    // this order.
                    doc.ActiveWindow.ActivePane.View.SeekView = Microsoft.Office.Interop.Word.WdSeekView.wdSeekCurrentPageHeader;
                    doc.Select();
                    // An empty header fails at once, before the content type is checked.
                    if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == "")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // Each named content type is checked only through the type of the first field
                    // in the selection, and a selection without fields throws and scores 0.
                    // Several names share a test: "第X页共Y页" accepts a page field, "文件名和路径" uses the
                    // same file-name test as "文件名", and each combined entry tests only one of its
                    // parts.
                    switch (strNew1)
                    {
                        case "页码":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "创建日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldCreateDate")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "第X页共Y页":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "机密、页码、日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldTime")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "上次保存者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldLastSavedBy")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "上次打印时间":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPrintDate")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "文件名":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "文件名和路径":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "作者":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "作者、页码、日期":
                            if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        // For custom text, strNew3 sets the alignment the first selected paragraph
                        // must have (left, centered, right, or none checked). strOld "包含" switches
                        // the text test from exact equality to containment, both after trimming
                        // and removing paragraph marks. E.g. with "包含" and strNew2 "机密", a header
                        // reading "公司机密" passes.
                        case "制定内容":
                            if (strNew3 == "文本左对齐")
                            {
                                if ((strOld == "包含") ? !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphLeft" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim())) : !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphLeft" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == strNew2.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else if (strNew3 == "居中")
                            {
                                if ((strOld == "包含") ? !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphCenter" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim())) : !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphCenter" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == strNew2.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else if (strNew3 == "文本右对齐")
                            {
                                if ((strOld == "包含") ? !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphRight" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim())) : !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphRight" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == strNew2.Trim()))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // No alignment named: only the text test applies.
                                if ((strOld == "包含") ? !doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) : doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        // A strNew1 not listed here gets no further test, so any non-empty header
                        // earns the score.
                        default:
                            break;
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
        /// 页面页码页首页脚评估,单双页码在不同页
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_YangShi(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Runs the same header test as the last branch of Yemian_Yemei, without the two
                // section-2 special cases. The pane is moved to the current page header, the
                // document is selected, and the selection must not be empty.
                doc.ActiveWindow.ActivePane.View.SeekView = Microsoft.Office.Interop.Word.WdSeekView.wdSeekCurrentPageHeader;
                doc.Select();
                if (doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == "")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // The first field's type decides each named case, with the same shared tests and
                // custom-text options as the matching switch in Yemian_Yemei.
                switch (strNew1)
                {
                    case "页码":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "创建日期":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldCreateDate")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "第X页共Y页":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPage")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "机密、页码、日期":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldTime")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "上次保存者":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldLastSavedBy")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "上次打印时间":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldPrintDate")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "文件名":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "文件名和路径":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldFileName")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "作者":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "作者、页码、日期":
                        if (doc.ActiveWindow.Selection.Fields[1].Type.ToString() != "wdFieldAuthor")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "制定内容":
                        if (strNew3 == "文本左对齐")
                        {
                            if ((strOld == "包含") ? !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphLeft" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim())) : !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphLeft" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == strNew2.Trim()))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew3 == "居中")
                        {
                            if ((strOld == "包含") ? !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphCenter" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim())) : !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphCenter" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == strNew2.Trim()))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew3 == "文本右对齐")
                        {
                            if ((strOld == "包含") ? !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphRight" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim())) : !(doc.ActiveWindow.Selection.Paragraphs[1].Alignment.ToString() == "wdAlignParagraphRight" && doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") == strNew2.Trim()))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            if ((strOld == "包含") ? !doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "").Contains(strNew2.Trim()) : doc.ActiveWindow.Selection.Text.Trim().Replace("\r", "") != strNew2.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        break;
                    // Unknown strNew1 values pass once the header is non-empty.
                    default:
                        break;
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
        /// 项目符号评估
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_xianmufh(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Unlike the other checks, a null row returns 0 without writing an error.
            if (r == null) return 0;
            getruler(r);
            //第一步：过滤非法数据
            int StopNum = Convert.ToInt32(strStar.Trim());
            int EndNum = Convert.ToInt32(strEnd.Trim());
            // The upper bound is compared with the raw paragraph count, which includes empty
            // paragraphs.
            if (doc.Paragraphs.Count < EndNum)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            bool blIsok = true;
            // A reversed range returns 0 without writing an error.
            if (EndNum < StopNum) return 0;
            //第二步核心
            string[] strNumber = { "0", "1", "2", "3", "4", "5", "6", "7" };
            string[] strName = { "无", "圆形", "方形", "棱形", "花形", "对勾", "箭头", "梅花形" };
            // strName and strNumber are parallel arrays: a style name in strNew1 is replaced by
            // its index, e.g. "方形" becomes "2". The shared field strNew1 itself is overwritten,
            // and a value already in "0".."7" is left as it is.
            for (int m = 0; m <= 7; m++)
            {
                if (strName[m] == strNew1) strNew1 = strNumber[m];
            }
            try
            {
                // i walks the requested ordinals. ord keeps the loop value because i is reused as
                // the real paragraph index and restored at the end of each pass.
                for (int i = StopNum; i <= EndNum; i++)
                {
                    int n = 1;
                    int ord = i;
                    // num maps each paragraph position to its ordinal among non-empty paragraphs,
                    // with 0 for blank ones and for a lone form-feed character. E.g. paragraphs
                    // "A", "", "B" give num = {1, 0, 2}, so ordinal 2 refers to paragraph 3. The
                    // array is rebuilt on every pass.
                    int[] num = new int[doc.Paragraphs.Count];
                    for (int m = 1; m <= doc.Paragraphs.Count; m++)
                    {
                        num[m - 1] = 0;
                    }
                    for (int m = 1; m <= doc.Paragraphs.Count; m++)
                    {
                        if (doc.Paragraphs[m].Range.Text.Trim() == "" || doc.Paragraphs[m].Range.Text == "\f") //去除所有空行
                        {

                        }
                        else
                            num[m - 1] = n++;
                    }

                    // The position whose ordinal equals i becomes the 1-based paragraph index. If
                    // none matches, indexing past the end of the array throws and the catch scores
                    // 0.
                    for (int m = 0; m <= num.Length; m++)
                    {
                        if (num[m] == i)
                        {
                            i = m + 1;
                            break;
                        }
                    }
                    // Each style compares the paragraph's list string with a fixed character code,
                    // and an empty list string means no bullet. Convert.ToChar needs a
                    // one-character string, so a numbered label such as "1." throws and scores 0.
                    switch (strNew1)
                    {
                        // Style 0 requires the paragraph to carry no list string at all.
                        case "0": //无编号
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "1":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61548))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "2":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61550))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "3":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61557))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "4":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61608))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "5":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61692))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "6":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61656))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "7":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                if (Convert.ToInt32(Convert.ToChar(doc.Paragraphs[i].Range.ListFormat.ListString.ToString())) != Convert.ToInt32(61618))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        // An unrecognised style is recorded in blIsok and reported after the loop,
                        // so the whole range is still walked.
                        default:
                            blIsok = false;
                            break;
                    }
                    // Restores the loop counter so the next pass continues from the next ordinal,
                    // not from the real paragraph index.
                    i = ord;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // The score is given only when every paragraph in the range passed and the style was
            // recognised.
            if (blIsok) return fltScor;
            else
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }


    }
}
