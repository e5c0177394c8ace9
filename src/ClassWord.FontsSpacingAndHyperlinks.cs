/*
 * Scores a Word document against one rule row per call: each checker takes a Word interop document
 * and a DataRow, calls getruler(r), then reads shared rule fields such as strStar, strEnd, strOld,
 * strNew1, strNew2, strNew3 and fltScor. A passing check returns fltScor, and most failures call
 * WriteError(strBackError, strError) and return 0. Any exception inside a checker's try block
 * becomes that same failure. Some checks read the document's flat Open XML as text (element order,
 * pictures, SmartArt, hyperlinks), while others walk doc.Paragraphs and compare font properties.
 * The paragraph-based checks map a rule's paragraph number to a Word paragraph by counting only
 * non-blank paragraphs, and they rebuild that map on every pass.
 */
using System;
using System.Data;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace GalneRa
    {
        partial class ClassWord
        {
            
            /// <summary>
            /// Word图片表格位置定位
            /// </summary>
            /// <param name="r"></param>
            /// <returns></returns>
            private float Wenben_PicTableWeiZhi(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                // A null row fails before getruler runs, so WriteError reports with whatever
                // strBackError and strError were left holding by earlier work.
                if (r == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // getruler(r) must run before strStar, strEnd, strOld or any strNew field is read;
                // every checker here keeps that order.
                getruler(r);
                //上页脚段号
                int ic_zd1 = Convert.ToInt32(strStar.Trim());
                //下页脚段号
                int ic_zd2 = Convert.ToInt32(strEnd.Trim());
                try
                {
                    // When strNew3 is non-empty, the ordering test below is skipped and the rule
                    // becomes a plain containment test for strOld; strNew1 and strNew2 are then
                    // ignored.
                    if (strNew3.ToString() != "")//加入信息
                    {
                        // The first section's XML has spaces, slashes and double quotes removed
                        // and is lowercased, so <w:jc w:val="center"/> becomes <w:jcw:val=center>;
                        // strOld is only lowercased, so it must already be written in that
                        // stripped form to match.
                        if ((doc.Sections.First.Range.WordOpenXML.ToString().Replace(" ", "").Replace("/", "").Replace("\"","").ToLower().Contains(strOld.ToString().ToLower())))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    // The markup is normalised the same way on both sides of each comparison, and
                    // the rule passes only if strOld appears before strNew1 and strNew1 before
                    // strNew2. IndexOf gives -1 for an absent item, so strOld must also be found.
                    if (-1 < doc.Sections.First.Range.WordOpenXML.ToString().Replace(" ", "").Replace("/", "").Replace("\"","").ToLower().IndexOf(strOld.ToString().ToLower())
                        && doc.Sections.First.Range.WordOpenXML.ToString().Replace(" ", "").Replace("/", "").Replace("\"","").ToLower().IndexOf(strOld.ToString().ToLower()) < doc.Sections.First.Range.WordOpenXML.ToString().Replace(" ", "").Replace("/", "").Replace("\"", "").ToLower().IndexOf(strNew1.ToString().ToLower())
                        && doc.Sections.First.Range.WordOpenXML.ToString().Replace(" ", "").Replace("/", "").Replace("\"", "").ToLower().IndexOf(strNew1.ToString().ToLower()) < doc.Sections.First.Range.WordOpenXML.ToString().Replace(" ", "").Replace("/", "").Replace("\"", "").ToLower().IndexOf(strNew2.ToString().ToLower()))
                    {
                        // Only first occurrences are compared: with strOld first at 100, strNew1
                        // at 250 and strNew2 at 400 the rule passes, but if strNew1 first appears
                        // at 50 it fails even if it appears again at 300.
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
                    // Any exception from the interop calls or the string handling lands here and
                    // counts as a failed rule instead of reaching the caller.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            /// <summary>
            /// Word图片表格：strOld为"表格"时文档须有至少strNew1个表格，否则须有至少strNew1张图片（strNew1空则1）
            /// </summary>
            private float Wenben_PicTable(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                if (r == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // The null check above runs before getruler, so a null row never reaches the rule
                // fields.
                getruler(r);
                try
                {
                    // An empty strNew1 means at least one item, and a non-numeric strNew1 throws
                    // and is scored 0 by the catch. Example: strOld "表格", strNew1 "3" and two
                    // tables in the document gives 2 >= 3, so the rule fails.
                    int intNum = strNew1 == "" ? 1 : Convert.ToInt32(strNew1);
                    // 图片按XML中的<pic:pic>计，嵌入型和浮动的都算
                    if ((strOld == "表格" ? doc.Tables.Count : StringCount(doc.WordOpenXML.ToString(), "<pic:pic")) >= intNum)
                        return fltScor;
                    // Reached when the count falls short, for example three pictures counted while
                    // four were required.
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
            /// Word SmartArt：文档中有SmartArt图形，其文字（不计空格）含strOld、strNew1、strNew2（空的不查）
            /// </summary>
            private float Wenben_SmartArt(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                if (r == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // strOld, strNew1 and strNew2 are read only after getruler(r), so they are the
                // terms of this row's rule.
                getruler(r);
                try
                {
                    // SmartArt的文字在其数据部件<dgm:dataModel>中，只看第一个SmartArt
                    string strXML = doc.WordOpenXML.ToString();
                    // a is the first opening tag and b the first closing tag in the whole package,
                    // so only the first SmartArt data model is searched; if either tag is missing,
                    // or the closing tag comes first, the rule fails.
                    int a = strXML.IndexOf("<dgm:dataModel");
                    int b = strXML.IndexOf("</dgm:dataModel>");
                    if (a >= 0 && b > a)
                    {
                        // The slice still holds raw markup, so a term can match tag or attribute
                        // text as well as shape text; spaces are removed from both sides so that
                        // spacing differences do not matter.
                        strXML = strXML.Substring(a, b - a).Replace(" ", "");
                        // string.Contains returns true for an empty argument, so an empty strOld,
                        // strNew1 or strNew2 never blocks a pass.
                        if (strXML.Contains(strOld.Replace(" ", "")) && strXML.Contains(strNew1.Replace(" ", "")) && strXML.Contains(strNew2.Replace(" ", "")))
                            return fltScor;
                    }
                    // Reached when there is no SmartArt data model or when one of the terms is
                    // missing from it.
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
            /// word正文字体
            /// </summary>
            /// <param name="r"></param>
            /// <returns></returns>
            private float Wenben_Zhiti(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                // str1 and str2 hold the two alternatives when strNew1 is written as "A^B";
                // "宋体^仿宋" gives "宋体" and "仿宋".
                string str1 = "", str2 = "";
                // Unlike most failures here, a null row returns 0 without calling WriteError.
                if (r == null)
                    return 0;
                getruler(r);
                try
                {
                    // strStar and strEnd are 1-based paragraph bounds; non-numeric text throws and
                    // the catch scores it as a failure.
                    int i_zd1 = Convert.ToInt32(strStar.Trim());
                    int i_zd2 = Convert.ToInt32(strEnd.Trim());
                    // This bound check runs before an end of 0 is widened, so an end of 0 always
                    // passes it.
                    if (doc.Paragraphs.Count < i_zd2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // blnTrue records whether a font test failed and boolPD whether a target
                    // paragraph was found, and both must be true to score. Only the two
                    // text-search modes change boolPD, so the positional mode is decided by
                    // blnTrue alone.
                    bool blnTrue = true;
                    bool boolPD = true;
                    // An end of 0 means through the last paragraph of the document.
                    if (i_zd2 == 0)
                    {
                        i_zd2 = doc.Paragraphs.Count;
                    }
                    // An inverted range returns 0 without writing an error.
                    if (i_zd2 < i_zd1)
                        return 0;
                    //无段落定位
                    if (strOld.Replace(" ", "") == "无定位段落")
                    {
                        if (i_zd2 == 0)
                        {
                            i_zd2 = doc.Paragraphs.Count;
                        }
                        for (int i = i_zd1; i <= i_zd2; i++)
                        {

                            // Paragraph text ends with the paragraph mark "\r", which is stripped
                            // here so a whole-paragraph comparison can succeed; strNew3 only has
                            // spaces removed and is lowercased.
                            if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "") == strNew3.ToLower().Replace(" ", ""))
                            {
                                // With no strNew2, only the East Asian font name is tested,
                                // against strNew1 or against either half of an A^B pair.
                                if (strNew2.Trim().Length == 0)
                                {

                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        str1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        str2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        // Either alternative is enough; the document's font name
                                        // is trimmed and compared exactly, with case.
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2))
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                        else
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                    }
                                    if (strNew2 == "英文字")
                                    {

                                        if (doc.Paragraphs[i].Range.Font.NameAscii.Trim().Replace(" ", "") != strNew1.Replace(" ", ""))
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                        else
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                    }
                                    // The comparison is exact and case-sensitive, and only the
                                    // document's font name is trimmed.
                                    if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != strNew1)
                                    {
                                        blnTrue = false;
                                        break;
                                    }
                                    else
                                    {
                                        boolPD = true;
                                        break;
                                    }
                                }
                                // With both values set, strNew1 names the East Asian font and
                                // strNew2 the ASCII font, unless strNew1 has no ^ and strNew2 is
                                // "英文字", in which case strNew1 names the ASCII font and the East
                                // Asian font is not tested.
                                if (strNew1.Trim().Length > 0 && strNew2.Trim().Length > 0)
                                {

                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        str1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        str2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        // & is the non-short-circuit AND, so both font names are
                                        // read; the pass needs one East Asian alternative plus an
                                        // exact, case-sensitive ASCII match with strNew2.
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2) & (doc.Paragraphs[i].Range.Font.NameAscii.Trim() == strNew2))
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                        else
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                    }
                                    if (strNew2 == "英文字")
                                    {
                                        if (doc.Paragraphs[i].Range.Font.NameAscii.Trim().Replace(" ", "") != strNew1.Replace(" ", ""))
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                        else
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                    }
                                    // Here the ASCII comparison ignores case and spaces, unlike
                                    // the A^B branch above.
                                    if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != strNew1 || doc.Paragraphs[i].Range.Font.NameAscii.Trim().ToLower().Replace(" ", "") != strNew2.ToLower().Replace(" ", ""))
                                    {
                                        blnTrue = false;
                                        break;
                                    }
                                    else
                                    {
                                        boolPD = true;
                                        break;
                                    }
                                }

                                // Reached when strNew1 is empty but strNew2 is not: finding the
                                // paragraph is then enough to pass.
                                boolPD = true;
                                break;

                            }
                            else
                            {
                                // A non-matching paragraph clears boolPD; if no paragraph in the
                                // range matches, boolPD stays false and the rule fails.
                                boolPD = false;
                            }
                        }
                    }
                    //无定位扫描
                    else if (strOld.Replace(" ", "") == "无定位")
                    {
                        if (i_zd2 == 0)
                        {
                            i_zd2 = doc.Paragraphs.Count;
                        }
                        // The font checks are the same as in exact-text mode, but the target is
                        // the first paragraph in the range whose lowercased, space-free text
                        // contains strNew3, so the paragraph mark needs no stripping.
                        for (int i = i_zd1; i <= i_zd2; i++)
                        {

                            // An empty strNew3 is contained in every paragraph, so the first
                            // paragraph of the range is the one checked.
                            if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")))
                            {
                                if (strNew2.Trim().Length == 0)
                                {

                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        str1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        str2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2))
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                        else
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                    }
                                    if (strNew2 == "英文字")
                                    {

                                        if (doc.Paragraphs[i].Range.Font.NameAscii.Trim().Replace(" ", "") != strNew1.Replace(" ", ""))
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                        else
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                    }
                                    if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != strNew1)
                                    {
                                        blnTrue = false;
                                        break;
                                    }
                                    else
                                    {
                                        boolPD = true;
                                        break;
                                    }
                                }
                                if (strNew1.Trim().Length > 0 && strNew2.Trim().Length > 0)
                                {

                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        str1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        str2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2) & (doc.Paragraphs[i].Range.Font.NameAscii.Trim() == strNew2))
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                        else
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                    }
                                    if (strNew2 == "英文字")
                                    {
                                        if (doc.Paragraphs[i].Range.Font.NameAscii.Trim().Replace(" ", "") != strNew1.Replace(" ", ""))
                                        {
                                            blnTrue = false;
                                            break;
                                        }
                                        else
                                        {
                                            boolPD = true;
                                            break;
                                        }
                                    }
                                    if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != strNew1 || doc.Paragraphs[i].Range.Font.NameAscii.Trim().ToLower().Replace(" ", "") != strNew2.ToLower().Replace(" ", ""))
                                    {
                                        blnTrue = false;
                                        break;
                                    }
                                    else
                                    {
                                        boolPD = true;
                                        break;
                                    }
                                }

                                boolPD = true;
                                break;

                            }
                            else
                            {
                                boolPD = false;
                            }
                        }
                    }
                    else
                    {
                        // Positional mode: every rule position from i_zd1 to i_zd2 must pass, and
                        // the loop stops at the first one that fails.
                        for (int i = i_zd1; i <= i_zd2; i++)
                        {
                            int iRule = i;
                            int j = 1;
                            // arrayBSO gives each Word paragraph its number among the non-blank
                            // paragraphs, or 0 if it is blank; it is rebuilt on every pass, so the
                            // work grows with the range length times the paragraph count.
                            int[] arrayBSO = new int[doc.Paragraphs.Count];

                            for (int k = 1; k <= doc.Paragraphs.Count; k++)
                            {
                                arrayBSO[k - 1] = 0;
                            }
                            for (int a = 1; a <= doc.Paragraphs.Count; a++)//bookmark_order
                            {
                                // Trim removes whitespace, including the paragraph mark, so an
                                // empty paragraph and a lone form feed both count as blank and get
                                // no number.
                                if (doc.Paragraphs[a].Range.Text.Trim() == "" || doc.Paragraphs[a].Range.Text == "\f")
                                {

                                }
                                else
                                {
                                    // Example: paragraph texts "Title", "" and "Body" give
                                    // arrayBSO = [1, 0, 2], so rule position 2 maps to Word
                                    // paragraph 3.
                                    arrayBSO[a - 1] = j;
                                    j++;
                                }
                            }
                            for (int y = 0; y < arrayBSO.Length; y++)//bookmark_order
                            {
                                // Blank paragraphs hold 0, so rule position 0 maps to the first
                                // blank paragraph when the document has one.
                                if (arrayBSO[y] == i)
                                {
                                    // This reassigns the loop variable for this pass; it is set
                                    // back to the rule position at the end of the pass. If no
                                    // non-blank paragraph has number i,
                                    // i stays unchanged and is used as a raw Word index.
                                    i = y + 1;
                                    break;
                                }
                            }

                            if (strNew2.Trim().Length == 0)
                            {

                                if (strNew1.IndexOf("^") >= 0)
                                {
                                    str1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    str2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    // strOld "非" inverts the test: the rule fails when the
                                    // paragraph has the named font instead of when it lacks it.
                                    if (strOld == "非")
                                    {
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2))
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                    else
                                    {
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2))
                                        {
                                        }
                                        else
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                }
                                else
                                {
                                    if (strOld == "非")
                                    {
                                        // Under "非" the document's trimmed East Asian font name
                                        // must differ from strNew1 exactly.
                                        if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == strNew1)
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                    else
                                    {
                                        if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != strNew1)
                                        {
                                            blnTrue = false;
                                            break;

                                        }

                                    }
                                }
                            }
                            if (strNew1.Trim().Length > 0 && strNew2.Trim().Length > 0)
                            {

                                if (strNew1.IndexOf("^") >= 0)
                                {
                                    str1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    str2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    if (strOld == "非")
                                    {
                                        // Under "非" with an A^B pair, the rule fails only when an
                                        // East Asian alternative and the ASCII font both match.
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2) & (doc.Paragraphs[i].Range.Font.NameAscii.Trim() == strNew2))
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                    else
                                    {
                                        if ((doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str1 || doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == str2) & (doc.Paragraphs[i].Range.Font.NameAscii.Trim() == strNew2))
                                        {
                                        }
                                        else
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                }
                                else
                                {
                                    if (strOld == "非")
                                    {
                                        // Without ^, "非" fails when either font matches, so the
                                        // negated pair form and the negated single form do not
                                        // treat the two fonts the same way.
                                        if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() == strNew1 || doc.Paragraphs[i].Range.Font.NameAscii.Trim() == strNew2)
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                    else
                                    {
                                        // The non-negated form needs both fonts to match exactly
                                        // and with case; only the document's values are trimmed.
                                        if (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != strNew1 || doc.Paragraphs[i].Range.Font.NameAscii.Trim() != strNew2)
                                        {
                                            blnTrue = false;
                                            break;

                                        }
                                    }
                                }
                            }
                            // Restores the rule position so the next pass maps position iRule + 1
                            // instead of continuing from the Word index.
                            i = iRule;
                        }
                    }
                    // boolPD is checked first, so a text-search mode that found no paragraph fails
                    // even though blnTrue is still true.
                    if (boolPD)
                    {
                        if (blnTrue)
                            return fltScor;
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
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
            /// Word文本字符间距
            /// </summary>
            /// <param name="r"></param>
            /// <returns></returns>
            private float Wenben_Wenzijianju(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                if (r == null)
                    return 0;
                getruler(r);
                try
                {
                    // The paragraph bounds follow the font check, except that an end of 0 is not
                    // widened here: a start of 1 and an end of 0 returns 0 at the inverted-range
                    // test.
                    int i_zd1 = Convert.ToInt32(strStar.Trim());
                    int i_zd2 = Convert.ToInt32(strEnd.Trim());
                    if (doc.Paragraphs.Count < i_zd2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    bool blnTrue = true;
                    if (i_zd2 < i_zd1)
                        return 0;
                    // A "紧缩" rule gives the amount without a sign and gets a leading minus, since
                    // condensed spacing is negative in Font.Spacing. The shared strNew2 field
                    // itself changes, so anything that reads it later sees the signed value.
                    if (strNew1 == "紧缩")
                        strNew2 = "-" + strNew2;
                    // Each rule position is mapped to a Word paragraph through arrayBSO, as in the
                    // positional font check.
                    for (int i = i_zd1; i <= i_zd2; i++)
                    {
                        int iRule = i;
                        int j = 1;
                        int[] arrayBSO = new int[doc.Paragraphs.Count];

                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            arrayBSO[k - 1] = 0;
                        }
                        for (int a = 1; a <= doc.Paragraphs.Count; a++)//bookmark_order
                        {
                            if (doc.Paragraphs[a].Range.Text.Trim() == "" || doc.Paragraphs[a].Range.Text == "\f")
                            {

                            }
                            else
                            {
                                arrayBSO[a - 1] = j;
                                j++;
                            }
                        }
                        for (int y = 0; y < arrayBSO.Length; y++)//bookmark_order
                        {
                            if (arrayBSO[y] == i)
                            {
                                i = y + 1;
                                break;
                            }
                        }

                        // Spacing is a float in points compared as text, so strNew2 must equal
                        // float.ToString() under the current culture: -1.5 gives "-1.5" and 2
                        // gives "2", so "2.0" never matches.
                        if (doc.Paragraphs[i].Range.Font.Spacing.ToString() != strNew2)
                        {
                            blnTrue = false;
                            break;
                        }

                        // Restores the rule position before the loop increments it, so the mapping
                        // is applied afresh to the next position.
                        i = iRule;
                    }

                    if (blnTrue)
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
            /// 文字上标
            /// </summary>
            /// <param name="r"></param>
            /// <returns></returns>
            private float Wenben_Wenzizt_ZD(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                // istar1 and iend1 bound the current strNew3 hit, itemp counts hits and ipare
                // accumulates the lengths of earlier paragraphs; all of them keep their values
                // across the paragraph loops below.
                int istar1 = 1;
                int itemp = 0;
                int iend1 = 0;
                int ipare = 0;
                if (r == null)
                    return 0;
                getruler(r);
                try
                {
                    int i_zd1 = Convert.ToInt32(strStar.Trim());
                    int i_zd2 = Convert.ToInt32(strEnd.Trim());
                    // strNew2 is the 1-based occurrence number of strNew3 and is parsed in every
                    // mode, so a non-numeric value fails even the animation check.
                    int i_wz = Convert.ToInt32(strNew2.Trim());

                    if (doc.Paragraphs.Count < i_zd2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    bool blnTrue = true;
                    if (i_zd2 < i_zd1)
                        return 0;


                    // Search mode scans the paragraph range for strNew3 and tests the East Asian
                    // font of its i_wz-th occurrence against strNew1.
                    if (strOld.Trim() == "无定位")
                    {
                        for (int i = i_zd1; i <= i_zd2; i++)
                        {
                            // This test ignores case, but IndexOf below is case-sensitive and runs
                            // on space-free text with strNew3 only trimmed, so a case difference
                            // or a space inside strNew3 leaves istar1 at -1 and the paragraph is
                            // not examined further.
                            if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")))
                            {
                                istar1 = doc.Paragraphs[i].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim());
                                iend1 = istar1 + strNew3.Trim().Length;

                                if (istar1 >= 0)
                                {
                                    // itemp is not reset for each paragraph, so hits in an earlier
                                    // paragraph count toward i_wz when the scan goes on past it.
                                    for (int j = 0; j <= i_wz; j++)
                                    {
                                        itemp++;
                                        if (itemp == i_wz)
                                        {
                                            // ipare turns the index within the paragraph into a
                                            // document offset by adding the Range.Text length of
                                            // each earlier paragraph, including its paragraph
                                            // mark.
                                            for (int k = 1; k < i; k++)
                                            {
                                                ipare += doc.Paragraphs[k].Range.Text.Length;
                                            }
                                            istar1 += ipare;
                                            iend1 += ipare;
                                            // Worked numbers: earlier paragraphs totalling 10
                                            // characters and a 4-character hit at index 3 give
                                            // istar1 13 and iend1 17, so range1 is Range(14, 17)
                                            // and range2 is Range(14, 18).
                                            object object1 = istar1 + 1;//i_zd1
                                            object object2 = iend1;
                                            object object3 = iend1 + 1;
                                            Microsoft.Office.Interop.Word.Range range1 = doc.Range(ref object1, ref object2);
                                            Microsoft.Office.Interop.Word.Range range2 = doc.Range(ref object1, ref object3);
                                            // range1's trimmed East Asian font name must equal
                                            // strNew1 exactly for this mode to pass.
                                            if (range1.Font.NameFarEast.Trim() == strNew1)
                                            {
                                                blnTrue = true;
                                            }
                                            else
                                            {
                                                blnTrue = false;
                                            }
                                            break;
                                        }
                                        // Each search starts one character after the previous
                                        // start index.
                                        istar1 = doc.Paragraphs[i].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim(), istar1 + 1);
                                        iend1 = istar1 + strNew3.Trim().Length;
                                        // When no further hit exists, the search ends with istar1
                                        // at -1, and the check after the paragraph loop turns that
                                        // into a fail.
                                        if (istar1 < 0)
                                            break;
                                    }
                                    // A true blnTrue stops the paragraph scan, including when this
                                    // paragraph ran out of hits before i_wz; the istar1 test below
                                    // then decides.
                                    if (blnTrue)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A paragraph without strNew3 marks a failure, but a later
                                // paragraph that reaches the i_wz-th hit overwrites blnTrue with
                                // its own font result.
                                blnTrue = false;
                            }
                        }
                        // istar1 holds the last search result, so a search that ran out of hits
                        // fails the rule even while blnTrue is true.
                        if (istar1 < 0)
                        {
                            blnTrue = false;
                        }
                        if (blnTrue)
                            return fltScor;
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    // Any strOld other than "无定位" and "非" compares the text animation of each
                    // mapped paragraph with strNew1.
                    if (strOld.Trim() != "非")
                    {
                        for (int i = i_zd1; i <= i_zd2; i++)//增  无指定文字
                        {
                            int iRule = i;
                            int j = 1;
                            int[] arrayBSO = new int[doc.Paragraphs.Count];

                            for (int k = 1; k <= doc.Paragraphs.Count; k++)
                            {
                                arrayBSO[k - 1] = 0;
                            }
                            for (int a = 1; a <= doc.Paragraphs.Count; a++)//bookmark_order
                            {
                                if (doc.Paragraphs[a].Range.Text.Trim() == "" || doc.Paragraphs[a].Range.Text == "\f")
                                {

                                }
                                else
                                {
                                    arrayBSO[a - 1] = j;
                                    j++;
                                }
                            }
                            for (int y = 0; y < arrayBSO.Length; y++)//bookmark_order
                            {
                                if (arrayBSO[y] == i)
                                {
                                    i = y + 1;
                                    break;
                                }
                            }
                            // WdAnimation.ToString() gives the member name, such as
                            // "wdAnimationNone", so strNew1 must spell that name exactly.
                            if (doc.Paragraphs[i].Range.Font.Animation.ToString() != strNew1)
                            {
                                blnTrue = false;
                                break;
                            }
                            // Restores the rule position so the next pass maps the next rule
                            // number, not the next Word index.
                            i = iRule;
                        }
                        if (blnTrue)
                            return fltScor;
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                    // The "非" mode finds the i_wz-th hit of strNew3 in each mapped paragraph and
                    // fails when the range next to it has the East Asian font strNew1.
                    for (int i = i_zd1; i <= i_zd2; i++)
                    {
                        int iRule = i;
                        int j = 1;
                        int[] arrayBSO = new int[doc.Paragraphs.Count];

                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            arrayBSO[k - 1] = 0;
                        }
                        for (int a = 1; a <= doc.Paragraphs.Count; a++)//bookmark_order
                        {
                            if (doc.Paragraphs[a].Range.Text.Trim() == "" || doc.Paragraphs[a].Range.Text == "\f")
                            {

                            }
                            else
                            {
                                arrayBSO[a - 1] = j;
                                j++;
                            }
                        }
                        for (int y = 0; y < arrayBSO.Length; y++)//bookmark_order
                        {
                            if (arrayBSO[y] == i)
                            {
                                i = y + 1;
                                break;
                            }
                        }
                        // The hit search restarts in each mapped paragraph, but itemp carries
                        // over, so the i_wz-th hit is counted across the positions scanned so far.
                        istar1 = doc.Paragraphs[i].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim());
                        iend1 = istar1 + strNew3.Trim().Length;
                        if (istar1 >= 0)
                        {

                            for (int n = 0; n <= i_wz; n++)
                            {

                                itemp++;
                                if (itemp == i_wz)
                                {
                                    for (int k = 1; k < i; k++)
                                    {
                                        ipare += doc.Paragraphs[k].Range.Text.Length;
                                    }
                                    istar1 += ipare;
                                    iend1 += ipare;
                                    object object1 = istar1 + 1;//i_zd1
                                    object object2 = iend1;
                                    object object3 = iend1 + 1;
                                    Microsoft.Office.Interop.Word.Range range1 = doc.Range(ref object1, ref object2);
                                    Microsoft.Office.Interop.Word.Range range2 = doc.Range(ref object1, ref object3);
                                    // This mode reads range2, which with the worked numbers above
                                    // is Range(14, 18), one character longer than range1.
                                    if (range2.Font.NameFarEast.Trim() == strNew1)
                                    {
                                        // Matching the font is the failing case in this negated
                                        // mode; a font that does not match leaves blnTrue
                                        // unchanged.
                                        blnTrue = false;
                                    }
                                    // This break leaves only the hit loop, so the remaining rule
                                    // positions are still scanned.
                                    break;
                                }
                                istar1 = doc.Paragraphs[i].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim(), istar1 + 1);
                                iend1 = istar1 + strNew3.Trim().Length;
                                if (istar1 < 0)
                                    break;
                            }
                        }
                        i = iRule;
                    }
                    // istar1 reflects the search in the last mapped paragraph, so a last position
                    // whose search ran out of hits fails the rule.
                    if (istar1 < 0)
                    {
                        blnTrue = false;
                    }

                    if (blnTrue)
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
            /// Word文字超链接：文字strOld设了超链接，strNew1非空时链接地址为strNew1
            /// </summary>
            private float Wenben_WenziInter(Microsoft.Office.Interop.Word.Document doc, DataRow r)
            {
                // A null row is reported through WriteError before getruler runs, as in the
                // XML-based checks above.
                if (r == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                getruler(r);
                try
                {
                    // The whole document package is serialised once here and then scanned as plain
                    // text.
                    string strXML = doc.WordOpenXML.ToString();
                    // 超链接是<w:hyperlink>，去掉其中的标记后即显示的文字；地址在关系部件的Target中
                    for (int a = strXML.IndexOf("<w:hyperlink"); a >= 0; a = strXML.IndexOf("<w:hyperlink", a + 1))
                    {
                        // The slice runs from this opening tag to the next closing tag, and
                        // removing every tag leaves the visible text, with entities such as &amp;
                        // still encoded. If no closing tag follows, IndexOf gives -1, Substring
                        // throws and the catch scores 0.
                        string strLink = System.Text.RegularExpressions.Regex.Replace(strXML.Substring(a, strXML.IndexOf("</w:hyperlink>", a) - a), "<[^>]+>", "");
                        // The address test looks for Target=" followed by strNew1 anywhere in the
                        // package, not only in this link's relationship, and matches it as a
                        // prefix, so strNew1 "abc" also accepts Target="abcd"; an empty strNew1
                        // skips the test.
                        if (strLink.Replace(" ", "").Contains(strOld.Replace(" ", "")) && (strNew1 == "" || strXML.Contains("Target=\"" + strNew1)))
                            return fltScor;
                    }
                    // Reached when no hyperlink passes, including when the document has no
                    // hyperlinks.
                    WriteError(strBackError, strError);
                    return 0;
                }
                catch
                {
                    // Malformed markup, a missing closing tag or an interop failure all end here
                    // as a failed rule.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }
    }
