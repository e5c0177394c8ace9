/*
 * Scores four kinds of Word paragraph formatting against one rule row: line spacing, outline
 * level, pagination flags and drop caps. Each method first calls getruler(r), then reads the
 * shared rule fields (strOld, strNew1 to strNew3, strStar, strEnd, fltScor). A paragraph is picked
 * in one of two ways: by searching its text, where only the first match in the range is judged, or
 * by a range of ordinals that count only non-blank paragraphs and are mapped back to Word's
 * 1-based indexes. The method returns fltScor when every check passes. A mismatch, a bad range or
 * any exception calls WriteError(strBackError, strError) and returns 0. Some methods overwrite
 * strNew1, strNew2 or strNew3 while they run, so those fields no longer hold the rule row's values
 * afterwards.
 */
using System;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// 段落-行距
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_hangjj(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            // A null row is rejected before getruler runs, so no rule fields are loaded for it.
            if (r == null)
            {
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
            // Must run first: everything below reads strOld, strNew1, strNew2, strNew3, strStar,
            // strEnd and fltScor without assigning them beforehand.
            getruler(r);//获取规则类
            // Any exception inside goes to the catch at the end and scores 0. That includes a
            // non-numeric or empty strStar/strEnd passed to Convert.ToInt32, or a paragraph index
            // Word rejects.
            try
            {
                // Parallel arrays: the label at index i in mya1 becomes the WdLineSpacing member
                // name at the same index in mya2. The checks below compare strNew1 with
                // LineSpacingRule.ToString(), which yields that enum name.
                string[] mya1 = new string[6] { "单倍行距", "1.5倍行距", "2倍行距", "最小值", "固定值", "多倍行距" },
                    mya2 = new string[6] { "wdLineSpaceSingle", "wdLineSpace1pt5", "wdLineSpaceDouble", 
                    "wdLineSpaceAtLeast", "wdLineSpaceExactly", "wdLineSpaceMultiple" };
                int i = 0;
                // If no label matches, strNew1 keeps its value, so a rule that already holds an
                // enum name such as wdLineSpaceExactly passes through unchanged.
                for (; i < 6; i++)
                {
                    if (mya1[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = mya2[i].ToString();
                        break;
                    }
                }
                // blz ends true when the text-search modes found a matching paragraph. The ordinal
                // mode never clears it.
                Boolean blz = true;
                int j = System.Convert.ToInt32(strStar.Trim()), k = System.Convert.ToInt32(strEnd.Trim());
                // Exact-text mode: the first paragraph in j..k whose whole text equals strNew3 is
                // the one checked. strOld is compared after removing its spaces.
                if (strOld.Replace(" ", "")=="无定位段落")
                {
                    // An end of 0 means "to the last paragraph".
                    if (k == 0) k = doc.Paragraphs.Count;
                    for (i = j; i <= k; i++)
                    {
                        // Paragraph text loses case, spaces and its trailing paragraph mark;
                        // strNew3 loses case and spaces. For example, "Hello World\r" and "hello
                        // world" both become "helloworld".
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "") == strNew3.ToLower().Replace(" ", ""))
                        {
                            // For every rule except multiple, only the spacing rule name has to
                            // match.
                            if (strNew1.Trim() != "wdLineSpaceMultiple")
                            {
                                if (doc.Paragraphs[i].Range.ParagraphFormat.LineSpacingRule.ToString() != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                            else
                            {
                                // For multiple spacing, Word stores LineSpacing in points, with 12
                                // points per line. strNew2 "1.5" becomes 18, and both sides are
                                // formatted with "###.#" before comparing, so 18 and 18.0 both
                                // give "18".
                                if (doc.Paragraphs[i].Range.ParagraphFormat.LineSpacingRule.ToString() != strNew1.Trim() || (doc.Paragraphs[i].Range.ParagraphFormat.LineSpacing).ToString("###.#") != (System.Convert.ToSingle(strNew2.Trim()) * 12).ToString("###.#"))
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                            // Only the first match is judged; later paragraphs in the range are
                            // not looked at.
                            blz = true;
                            break;
                        }
                        // A non-matching paragraph clears blz, so a loop that ends without a match
                        // fails below. If j is greater than k, the loop never runs and blz stays
                        // true.
                        blz = false;
                    }
                }
                else if (strOld.Replace(" ", "") == "无定位")
                {
                    if (k == 0) k = doc.Paragraphs.Count;
                    for (i = j; i <= k; i++)
                    {
                        // Contains mode: a paragraph passes the text test if its text contains
                        // strNew3, ignoring case and spaces. The trailing paragraph mark is left
                        // on, which does not stop a substring match.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")))
                        {
                            if (strNew1.Trim() != "wdLineSpaceMultiple")
                            {
                                if (doc.Paragraphs[i].Range.ParagraphFormat.LineSpacingRule.ToString() != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return 0;
                                }
                            }
                            else
                            {
                                if (doc.Paragraphs[i].Range.ParagraphFormat.LineSpacingRule.ToString() != strNew1.Trim() || (doc.Paragraphs[i].Range.ParagraphFormat.LineSpacing).ToString("###.#") != (System.Convert.ToSingle(strNew2.Trim()) * 12).ToString("###.#"))
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                            blz = true;
                            break;
                        }
                        blz = false;
                    }
                }
                else
                {
                    //align:右侧检查-判断段落数-始----
                    if (doc.Paragraphs.Count < k)
                    {
                        // The end bound cannot exceed the paragraph count. In this mode an end of
                        // 0 is not widened, so it fails the next test unless j is also 0.
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    if (k < j)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    //align:右侧检查-判断段落数-终----
                    for (int i1 = j; i1 <= k; i1++)
                    {
                        // rank keeps the loop's ordinal because i1 is reused as a physical index
                        // below; restoring it at the end of the body keeps the for loop stepping
                        // through ordinals.
                        int rank = i1;
                        int m = 1;
                        // pp[index-1] holds the paragraph's position among non-blank paragraphs,
                        // or 0 if it is blank. For "Title", blank, "Body" it is [1,0,2]. It is
                        // recomputed on each pass, though it does not depend on i1.
                        int[] pp = new int[doc.Paragraphs.Count];
                        //align:非空白段序计算-始----
                        for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                        {
                            pp[i2 - 1] = 0;
                        }
                        for (int i3 = 1; i3 <= doc.Paragraphs.Count; i3++)
                        {
                            // Blank means the text trims to nothing (only the paragraph mark) or
                            // is exactly a form feed. The non-short-circuit | evaluates both
                            // tests.
                            if ((doc.Paragraphs[i3].Range.Text.Trim() == "") | (doc.Paragraphs[i3].Range.Text == "\f"))
                            {
                                continue;
                            }
                            pp[i3 - 1] = m++;
                        }
                        //align:非空白段序计算-终----
                        //align:非空白段序校正-始----
                        for (int i4 = 0; i4 <= pp.Length; i4++)
                        {
                            // The first array slot holding the wanted ordinal gives the 1-based
                            // Word index. With pp [1,0,2], ordinal 2 sits at slot 2, so paragraph
                            // 3 is checked.
                            if (pp[i4] == i1)
                            {
                                i1 = i4 + 1;
                                break;
                            }
                        }
                        //align:非空白段序校正-终----
                        if (strNew1.Trim() != "wdLineSpaceMultiple")
                        {
                            // Exactly "非" (not trimmed) inverts the test: the paragraph fails if
                            // it does use the named spacing rule.
                            if (strOld == "非")
                            {
                                if (doc.Paragraphs[i1].Range.ParagraphFormat.LineSpacingRule.ToString() == strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                            else
                            {
                                if (doc.Paragraphs[i1].Range.ParagraphFormat.LineSpacingRule.ToString() != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                        }
                        else
                        {
                            if (strOld == "非")
                            {
                                // Inverted multiple test: it fails only when both rule and spacing
                                // match, so the same rule with a different multiple passes.
                                if (doc.Paragraphs[i1].Range.ParagraphFormat.LineSpacingRule.ToString() == strNew1.Trim() && (doc.Paragraphs[i1].Range.ParagraphFormat.LineSpacing).ToString("###.#") == (System.Convert.ToSingle(strNew2.Trim()) * 12).ToString("###.#"))
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                            else
                            {
                                if (doc.Paragraphs[i1].Range.ParagraphFormat.LineSpacingRule.ToString() != strNew1.Trim() || (doc.Paragraphs[i1].Range.ParagraphFormat.LineSpacing).ToString("###.#") != (System.Convert.ToSingle(strNew2.Trim()) * 12).ToString("###.#"))
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }

                        }
                        // Restores the ordinal so the loop's increment continues from the
                        // requested position, not from the physical index.
                        i1 = rank;
                    }
                }
                // Reached when no check returned early. For the text modes, blz decides whether a
                // matching paragraph was found at all.
                if (blz) return fltScor;
                else
                {
                    WriteError(strBackError, strError);    //初始化
                    return (float)0;
                }
            }
            catch
            {
                // Parse failures, COM errors and out-of-range lookups all end here and score 0.
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
        }
        /// <summary>
        /// 段落-大纲级别
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_DaGangjb(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            // A null row is rejected before getruler runs.
            if (r == null)
            {
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
            // Loads the rule fields read below; strNew1 holds the outline label and strNew3 the
            // search text.
            getruler(r);//获取规则类
            try
            {
                // Maps each label to the WdOutlineLevel member name at the same index, which
                // OutlineLevel.ToString() returns. Unmatched values pass through unchanged.
                string[] mya1 = new string[10] { "正文文字","1级","2级","3级","4级","5级","6级","7级","8级","9级" },
                    mya2 = new string[10] { "wdOutlineLevelBodyText","wdOutlineLevel1","wdOutlineLevel2","wdOutlineLevel3",
                    "wdOutlineLevel4","wdOutlineLevel5","wdOutlineLevel6","wdOutlineLevel7","wdOutlineLevel8","wdOutlineLevel9"};
                int i = 0;
                for (; i < 10; i++)
                {
                    if (mya1[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = mya2[i].ToString();
                        break;
                    }
                }
                int starti = 0;
                int endi = 0;
                // Both bounds must parse as integers; an empty string throws and is caught.
                starti = System.Convert.ToInt32(strStar.Trim());
                endi = System.Convert.ToInt32(strEnd.Trim());
                // This runs before an end of 0 is widened, so 0 always passes it.
                if (doc.Paragraphs.Count < endi)
                {
                    WriteError(strBackError, strError);    //初始化
                    return (float)0;
                }
                // An end of 0 means "to the last paragraph"; the order check that follows uses the
                // widened value.
                if (endi == 0) endi = doc.Paragraphs.Count;
                if (endi < starti)
                {
                    WriteError(strBackError, strError);    //初始化
                    return (float)0;
                }
                // mybz records that a matching paragraph was found, and txtbz that its outline
                // level was right. Both must be true for the score.
                Boolean txtbz = true;
                Boolean mybz = true;
                // Only "无定位" (spaces ignored) selects text search here, and it is a contains
                // match. Every other strOld, "非" included, uses the ordinal mode without
                // inversion.
                if (strOld.Replace(" ", "") == "无定位")
                {
                    for (i = starti; i <= endi; i++)
                    {
                        // Paragraph marks are removed from both sides before the contains test,
                        // unlike the line-spacing check.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "").Contains(strNew3.ToLower().Replace(" ", "").Replace("\r", "")))
                        {
                            // A wrong level on the first matching paragraph stops the search with
                            // txtbz false.
                            if (doc.Paragraphs[i].Range.ParagraphFormat.OutlineLevel.ToString() != strNew1)
                            {
                                txtbz = false;
                                break;
                            }
                            mybz = true;
                            break;
                        }
                        // If the loop ends without a match, mybz stays false and the method fails.
                        mybz = false;
                    }
                }
                else
                {
                    // Ordinal mode: every non-blank paragraph numbered starti..endi must have the
                    // level.
                    for (i = starti; i <= endi; i++)
                    {
                        int m = 1;
                        // Same blank-skipping map as in the line-spacing check: slot holds the
                        // 1-based non-blank ordinal, 0 for blanks.
                        int[] pp = new int[doc.Paragraphs.Count];
                        //align:非空白段序计算-始----
                        for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                        {
                            pp[i2 - 1] = 0;
                        }
                        for (int i3 = 1; i3 <= doc.Paragraphs.Count; i3++)
                        {
                            if ((doc.Paragraphs[i3].Range.Text.Trim() == "") | (doc.Paragraphs[i3].Range.Text == "\f"))
                            {
                                continue;
                            }
                            pp[i3 - 1] = m++;
                        }
                        //align:非空白段序计算-终----
                        //align:非空白段序校正-始----
                        int rank = i;
                        // Converts ordinal i to the physical index of the first slot holding it,
                        // after saving i in rank.
                        for (int i4 = 0; i4 <= pp.Length; i4++)
                        {
                            if (pp[i4] == i)
                            {
                                i = i4 + 1;
                                break;
                            }
                        }
                        //align:非空白段序校正-终----
                        if (doc.Paragraphs[i].Range.ParagraphFormat.OutlineLevel.ToString() != strNew1.Trim())
                        {
                            WriteError(strBackError, strError);    //初始化
                            return (float)0;
                        }
                        // Restores the ordinal so the for loop advances by non-blank position.
                        i = rank;
                    }
                }
                // A wrong level leaves txtbz false, and a missing match leaves mybz false; either
                // way the result is 0.
                if (mybz)
                {
                    if (txtbz) return fltScor;
                    else
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                }
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
            catch
            {
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
        }
        /// <summary>
        /// 段落-分页
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_FenYe(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            // A null row is rejected before getruler runs.
            if (r == null)
            {
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
            // Loads the rule fields; strNew1 lists the pagination options and strNew3 the search
            // text.
            getruler(r);//获取规则类
            try
            {
                // Flags for the four options in order: widow control, keep with next, keep
                // together, page break before. Any combination can be on at once.
                bool bl1 = false;
                bool bl2 = false;
                bool bl3 = false;
                bool bl4 = false;
                string str1 = "";
                // strNew2 is overwritten with strNew1 here, so whatever the rule put in strNew2 is
                // not used by this method.
                strNew2 = strNew1;
                Boolean mybz = true;
                // An option counts as requested when removing its keyword shortens the text.
                // "段中不分页段前分页" sets bl3 and bl4.
                str1 = strNew2.Replace("孤行控制", "");
                if (str1.Trim().Length < strNew1.Trim().Length)
                {
                    bl1 = true;
                    str1 = "";
                    strNew2 = strNew1;
                }
                str1 = strNew2.Replace("与下段同页", "");
                if (str1.Trim().Length < strNew1.Trim().Length)
                {
                    bl2 = true;
                    str1 = "";
                    strNew2 = strNew1;
                }
                str1 = strNew2.Replace("段中不分页", "");
                if (str1.Trim().Length < strNew1.Trim().Length)
                {
                    bl3 = true;
                    str1 = "";
                    strNew2 = strNew1;
                }
                str1 = strNew2.Replace("段前分页", "");
                if (str1.Trim().Length < strNew1.Trim().Length)
                {
                    bl4 = true;
                    str1 = "";
                }
                int starti = 0;
                int endi = 0;
                starti = System.Convert.ToInt32(strStar.Trim());
                endi = System.Convert.ToInt32(strEnd.Trim());
                // The end bound cannot exceed the paragraph count. An end of 0 passes here and
                // skips the order check below.
                if (doc.Paragraphs.Count < endi)
                {
                    WriteError(strBackError, strError);    //初始化
                    return (float)0;
                }
                if (endi != 0)
                {
                    if (endi < starti)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                }

                int i;
                // Exact-text mode. Here strOld is compared as is, without removing spaces, and the
                // first paragraph whose full text equals strNew3 is judged.
                if (strOld == "无定位段落")
                {
                    if (endi == 0) endi = doc.Paragraphs.Count;
                    for (i = starti; i <= endi; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "") == strNew3.ToLower().Replace(" ", ""))
                        {
                            // Word reports these switches as -1 for true, 0 for false and 9999999
                            // (wdUndefined) when mixed. Any value of 0 or more fails, so a
                            // requested option must be fully on.
                            if (bl1 == true && doc.Paragraphs[i].Range.ParagraphFormat.WidowControl >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            if (bl2 == true && doc.Paragraphs[i].Range.ParagraphFormat.KeepWithNext >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            if (bl3 == true && doc.Paragraphs[i].Range.ParagraphFormat.KeepTogether >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            if (bl4 == true && doc.Paragraphs[i].Range.ParagraphFormat.PageBreakBefore >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            // Only the first matching paragraph is judged.
                            mybz = true;
                            break;
                        }
                        // A non-match clears mybz, so a range without a match scores 0. An empty
                        // range leaves it true.
                        mybz = false;
                    }
                    if (mybz) return fltScor;
                    else
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                }
                // Contains mode: same checks on the first paragraph whose text contains strNew3,
                // ignoring case and spaces.
                if (strOld == "无定位")
                {
                    if (endi == 0) endi = doc.Paragraphs.Count;
                    for (i = starti; i <= endi; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")))
                        {
                            if (bl1 == true && doc.Paragraphs[i].Range.ParagraphFormat.WidowControl >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            if (bl2 == true && doc.Paragraphs[i].Range.ParagraphFormat.KeepWithNext >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            if (bl3 == true && doc.Paragraphs[i].Range.ParagraphFormat.KeepTogether >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            if (bl4 == true && doc.Paragraphs[i].Range.ParagraphFormat.PageBreakBefore >= 0)
                            {
                                WriteError(strBackError, strError);    //初始化
                                return (float)0;
                            }
                            mybz = true;
                            break;
                        }
                        mybz = false;
                    }
                    if (mybz) return fltScor;
                    else
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                }
                // Ordinal mode for any other strOld. An end of 0 is not widened here, so with
                // starti of 1 or more the loop runs zero times and the score is returned.
                for (i = starti; i <= endi; i++)
                {
                    int m = 1;
                    // Maps each paragraph slot to its non-blank ordinal, with 0 for blank or
                    // form-feed-only paragraphs.
                    int[] pp = new int[doc.Paragraphs.Count];
                    //align:非空白段序计算-始----
                    for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                    {
                        pp[i2 - 1] = 0;
                    }
                    for (int i3 = 1; i3 <= doc.Paragraphs.Count; i3++)
                    {
                        if ((doc.Paragraphs[i3].Range.Text.Trim() == "") | (doc.Paragraphs[i3].Range.Text == "\f"))
                        {
                            continue;
                        }
                        pp[i3 - 1] = m++;
                    }
                    //align:非空白段序计算-终----
                    //align:非空白段序校正-始----
                    int rank = i;
                    // Turns ordinal i into a physical paragraph index; rank holds the ordinal for
                    // the restore below.
                    for (int i4 = 0; i4 <= pp.Length; i4++)
                    {
                        if (pp[i4] == i)
                        {
                            i = i4 + 1;
                            break;
                        }
                    }
                    //align:非空白段序校正-终----
                    if (bl1 == true && doc.Paragraphs[i].Range.ParagraphFormat.WidowControl >= 0)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    if (bl2 == true && doc.Paragraphs[i].Range.ParagraphFormat.KeepWithNext >= 0)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    if (bl3 == true && doc.Paragraphs[i].Range.ParagraphFormat.KeepTogether >= 0)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    if (bl4 == true && doc.Paragraphs[i].Range.ParagraphFormat.PageBreakBefore >= 0)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    // Restores the ordinal so the loop steps through non-blank positions.
                    i = rank;
                }
                // Reached only when every paragraph in the range had all requested options set to
                // true.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
        }
        //段落-首字下沉-完整
        private float Duanluo_Shouzixch(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            // A null row is rejected before getruler runs.
            if (r == null)
            {
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
            // Loads the rule fields; strNew1 holds the font, strNew2 the lines to drop and strNew3
            // the distance from text.
            getruler(r);//获取规则类
            try
            {
                int i = 0;
                // "任意" mode only requires an in-text drop cap (wdDropNormal) on each paragraph;
                // font, lines and distance are not checked.
                if (strOld == "任意")
                {
                    int si = System.Convert.ToInt32(strStar.Trim());
                    int ei = 0;
                    // An empty end means every paragraph; this avoids passing an empty string to
                    // Convert.ToInt32. This branch has no count or order check, and if si exceeds
                    // ei the loop is skipped and the score returned.
                    if (strEnd.Trim().ToString() == "")
                    {
                        ei = doc.Paragraphs.Count;
                    }
                    else
                    {
                        ei = System.Convert.ToInt32(strEnd.Trim());
                    }
                    for (i = si; i <= ei; i++)
                    {
                        // rank keeps the ordinal while i is reused as the physical paragraph
                        // index.
                        int rank = i;
                        int m = 1;
                        int[] pp = new int[doc.Paragraphs.Count];
                        //align:非空白段序计算-始----
                        for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                        {
                            // Clears the map before numbering the non-blank paragraphs from 1.
                            pp[i2 - 1] = 0;
                        }
                        for (int i3 = 1; i3 <= doc.Paragraphs.Count; i3++)
                        {
                            if ((doc.Paragraphs[i3].Range.Text.Trim() == "") | (doc.Paragraphs[i3].Range.Text == "\f"))
                            {
                                continue;
                            }
                            pp[i3 - 1] = m++;
                        }
                        //align:非空白段序计算-终----
                        //align:非空白段序校正-始----
                        for (int i4 = 0; i4 <= pp.Length; i4++)
                        {
                            // The first slot holding ordinal i gives the Word index.
                            if (pp[i4] == i)
                            {
                                i = i4 + 1;
                                break;
                            }
                        }
                        //align:非空白段序校正-终----
                        if (doc.Paragraphs[i].DropCap.Position.ToString() != "wdDropNormal")
                        {
                            WriteError(strBackError, strError);    //初始化
                            return (float)0;
                        }
                        // Restores the ordinal so the for loop advances by non-blank position.
                        i = rank;
                    }
                    return fltScor;
                }
                else
                {
                    // Hold the two font names a "^"-separated strNew1 allows.
                    string mya1 = "";
                    string mya2 = "";
                    // Unlike the "任意" branch, an empty end string throws here and the catch scores
                    // 0.
                    int starti = System.Convert.ToInt32(strStar.Trim()), endi = System.Convert.ToInt32(strEnd.Trim());
                    // The end cannot exceed the paragraph count. An end of 0 fails the order check
                    // unless starti is also 0.
                    if (doc.Paragraphs.Count < endi)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    if (endi < starti)
                    {
                        WriteError(strBackError, strError);    //初始化
                        return (float)0;
                    }
                    // Removes the centimetre unit so values like "0.5厘米" parse as 0.5.
                    strNew3 = strNew3.Replace("厘米", "");
                    for (i = starti; i <= endi; i++)
                    {
                        // Saves the ordinal before it is replaced with a physical index.
                        int rank = i;
                        int m = 1;
                        int[] pp = new int[doc.Paragraphs.Count];
                        //align:非空白段序计算-始----
                        for (int i2 = 1; i2 <= doc.Paragraphs.Count; i2++)
                        {
                            pp[i2 - 1] = 0;
                        }
                        for (int i3 = 1; i3 <= doc.Paragraphs.Count; i3++)
                        {
                            if ((doc.Paragraphs[i3].Range.Text.Trim() == "") | (doc.Paragraphs[i3].Range.Text == "\f"))
                            {
                                continue;
                            }
                            // Only non-blank paragraphs receive ordinals 1, 2, 3 and so on.
                            pp[i3 - 1] = m++;
                        }
                        //align:非空白段序计算-终----
                        //align:非空白段序校正-始----
                        for (int i4 = 0; i4 <= pp.Length; i4++)
                        {
                            // Maps ordinal i to the 1-based index of the first slot holding it.
                            if (pp[i4] == i)
                            {
                                i = i4 + 1;
                                break;
                            }
                        }
                        //align:非空白段序校正-终----
                        if (strNew1.Trim() == "")
                        {
                            // No font given: only position, line count and optional distance are
                            // checked.
                            if (strNew3.Trim() == "")
                            {
                                // strNew2 must parse as an integer and equal LinesToDrop.
                                if (doc.Paragraphs[i].DropCap.Position.ToString() != "wdDropNormal" || doc.Paragraphs[i].DropCap.LinesToDrop != System.Convert.ToInt32(strNew2.Trim()))
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                            else
                            {
                                // DistanceFromText is in points, and one centimetre is about 28.35
                                // points. Dividing by 28 and by 28.5 gives estimates just above
                                // and below, each rounded to two decimals, which must bracket the
                                // target. For a target of 1 and 28.35 pt: 1.01 ≥ 1 and 0.99 ≤ 1,
                                // so it passes. The empty then-branch means success.
                                if (doc.Paragraphs[i].DropCap.Position.ToString() == "wdDropNormal" && doc.Paragraphs[i].DropCap.LinesToDrop == System.Convert.ToInt32(strNew2.Trim()) && System.Convert.ToSingle((System.Convert.ToSingle(doc.Paragraphs[i].DropCap.DistanceFromText) / System.Convert.ToSingle(28)).ToString("###.##")) >= System.Convert.ToSingle(strNew3.Trim()) && System.Convert.ToSingle((System.Convert.ToSingle(doc.Paragraphs[i].DropCap.DistanceFromText) / System.Convert.ToSingle(28.5)).ToString("###.##")) <= System.Convert.ToSingle(strNew3.Trim()))
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);    //初始化
                                    return (float)0;
                                }
                            }
                        }
                        else
                        {
                            // A "^" in strNew1 lists two acceptable East Asian fonts, tested
                            // against the paragraph's own Range.Font.NameFarEast rather than
                            // DropCap.FontName.
                            if (strNew1.IndexOf("^") >= 0)
                            {
                                if (strNew3.Trim() == "")
                                {
                                    // Splits the trimmed text at its first "^": "A^B" gives mya1
                                    // "A" and mya2 "B".
                                    mya1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    mya2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    // The non-short-circuit & makes the font test fail only when
                                    // the name equals neither alternative.
                                    if (doc.Paragraphs[i].DropCap.Position.ToString() != "wdDropNormal" || (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != mya1 & doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != mya2) || doc.Paragraphs[i].DropCap.LinesToDrop != System.Convert.ToInt32(strNew2.Trim()))
                                    {
                                        WriteError(strBackError, strError);    //初始化
                                        return (float)0;
                                    }
                                }
                                else
                                {
                                    mya1 = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    mya2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    // Same font alternatives plus the distance bracket; each
                                    // side's rounded centimetre estimate must lie on its side of
                                    // strNew3.
                                    if (doc.Paragraphs[i].DropCap.Position.ToString() != "wdDropNormal" || (doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != mya1 & doc.Paragraphs[i].Range.Font.NameFarEast.Trim() != mya2) || doc.Paragraphs[i].DropCap.LinesToDrop != System.Convert.ToInt32(strNew2.Trim()) || System.Convert.ToSingle((System.Convert.ToSingle(doc.Paragraphs[i].DropCap.DistanceFromText) / System.Convert.ToSingle(28)).ToString("###.##")) < System.Convert.ToSingle(strNew3.Trim()) || System.Convert.ToSingle((System.Convert.ToSingle(doc.Paragraphs[i].DropCap.DistanceFromText) / System.Convert.ToSingle(28.5)).ToString("###.##")) > System.Convert.ToSingle(strNew3.Trim()))
                                    {
                                        WriteError(strBackError, strError);    //初始化
                                        return (float)0;
                                    }
                                }
                            }
                            else
                            {
                                // Without "^", the drop cap's own FontName must equal strNew1
                                // exactly, with case and spacing significant.
                                if (strNew3.Trim() == "")
                                {
                                    if (doc.Paragraphs[i].DropCap.Position.ToString() != "wdDropNormal" || doc.Paragraphs[i].DropCap.FontName != strNew1.Trim() || doc.Paragraphs[i].DropCap.LinesToDrop != System.Convert.ToInt32(strNew2.Trim()))
                                    {
                                        WriteError(strBackError, strError);    //初始化
                                        return (float)0;
                                    }
                                }
                                else
                                {
                                    // Adds the same 28 / 28.5 point-per-centimetre bracket on
                                    // DistanceFromText.
                                    if (doc.Paragraphs[i].DropCap.Position.ToString() != "wdDropNormal" || doc.Paragraphs[i].DropCap.FontName != strNew1.Trim() || doc.Paragraphs[i].DropCap.LinesToDrop != System.Convert.ToInt32(strNew2.Trim()) || System.Convert.ToSingle((System.Convert.ToSingle(doc.Paragraphs[i].DropCap.DistanceFromText) / System.Convert.ToSingle(28)).ToString("###.##")) < System.Convert.ToSingle(strNew3.Trim()) || System.Convert.ToSingle((System.Convert.ToSingle(doc.Paragraphs[i].DropCap.DistanceFromText) / System.Convert.ToSingle(28.5)).ToString("###.##")) > System.Convert.ToSingle(strNew3.Trim()))
                                    {
                                        WriteError(strBackError, strError);    //初始化
                                        return (float)0;
                                    }
                                }
                            }
                        }
                        // Restores the ordinal so the loop continues from the requested position.
                        i = rank;
                    }
                    // Reached only when every paragraph in the range met all the checks that
                    // apply.
                    return fltScor;
                }
            }
            catch
            {
                // Parse errors, COM failures and out-of-range paragraph lookups all end here with
                // a score of 0.
                WriteError(strBackError, strError);    //初始化
                return (float)0;
            }
        }
    }
}
