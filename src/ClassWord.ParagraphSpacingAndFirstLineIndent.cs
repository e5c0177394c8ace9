/*
 * Grades paragraph formatting in a Word document against one rule row. Duanluo_duanjj checks the
 * space before or after paragraphs, and Duanluo_Shouhangsj checks the first-line or hanging
 * indent. Both call getruler(r) and then read strStar and strEnd for the range, strNew1 for which
 * property to check, strNew2 for the required amount with its unit, strNew3 for text to find, and
 * strOld for how paragraphs are picked. Paragraphs are picked either by text, where the first
 * match is graded, or by position counted over non-blank paragraphs. A pass returns fltScor; any
 * failure or exception calls WriteError with strBackError and strError and returns 0.
 */
using System;
using System.Data;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Grades spacing before or after paragraphs. strNew1 picks 段前 (SpaceBefore) or 段后
        /// (SpaceAfter), and strNew2 gives the required amount with its unit. strOld picks the
        /// mode: 无定位段落 and 无定位 search by the text in strNew3, and any other value treats star..end
        /// as positions among non-blank paragraphs, with strOld then also naming the comparison.
        /// </summary>
        private float Duanluo_duanjj(Word.Document doc, DataRow r)
        {
            // A missing rule row fails before getruler is called, so no rule field is read.
            if (r == null)
            {
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
            // getruler(r) is called here, before strStar, strEnd and the other rule fields are
            // read below.
            this.getruler(r);
            try
            {
                // Both bounds must parse as integers. Text such as "" or "a" makes Convert.ToInt32
                // throw, and the catch at the end scores 0. An end of 0 is replaced separately in
                // each mode below.
                int star = Convert.ToInt32(this.strStar.Trim());
                int end = Convert.ToInt32(this.strEnd.Trim());
                bool pass = true;
                // An end beyond the document's paragraph count fails at once, so the index can
                // never run past Paragraphs.Count through end.
                if (doc.Paragraphs.Count < end)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                // A nonzero end below star is rejected. An end of 0 skips this test, so star 3
                // with end 0 gets through.
                if (end != 0 && end < star)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                // Only the two spacing kinds are graded, and any other strNew1 fails before
                // strNew2 is parsed.
                if (this.strNew1 != "段前" && this.strNew1 != "段后")
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                string value = "";
                string unit = "";
                // The unit is found by stripping each unit word in turn: centimetres, then
                // characters, then lines, then points. A later unit is tried only if the earlier
                // strip changed nothing. For example, "1.5厘米" gives value "1.5" and unit "厘米".
                value = this.strNew2.Replace("厘米", "");
                // The unit is recorded only when stripping shortened the trimmed value. A value
                // with no known unit leaves unit empty, and then no unit branch below runs for
                // the paragraph.
                if (value.Trim().Length < this.strNew2.Trim().Length)
                {
                    unit = "厘米";
                }
                if (value == this.strNew2)
                {
                    value = this.strNew2.Replace("字符", "");
                    if (value.Trim().Length < this.strNew2.Trim().Length)
                    {
                        unit = "字符";
                    }
                }
                if (value == this.strNew2)
                {
                    value = this.strNew2.Replace("行", "");
                    if (value.Trim().Length < this.strNew2.Trim().Length)
                    {
                        unit = "行";
                    }
                }
                if (value == this.strNew2)
                {
                    value = this.strNew2.Replace("磅", "");
                    if (value.Trim().Length < this.strNew2.Trim().Length)
                    {
                        unit = "磅";
                    }
                }
                // An empty value means strNew2 was empty or held only a unit word, such as "磅"
                // alone. A value that is not a number gets through here and fails only when a unit
                // check converts it, which throws into the catch.
                if (value == "")
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                int n;
                double cm;
                // Spaces are removed from strOld before it is compared with the mode names, so
                // "无定位 段落" still selects exact text matching.
                if (this.strOld.Replace(" ", "") == "无定位段落")
                {
                    // In the text-search modes an end of 0 widens the search to the last
                    // paragraph, and star and end are raw 1-based paragraph indices.
                    if (end == 0)
                    {
                        end = doc.Paragraphs.Count;
                    }
                    // Only the first matching paragraph in the range is graded, because the loop
                    // breaks after it. If no paragraph matches, pass ends false and the item
                    // scores 0.
                    for (n = star; n <= end; n++)
                    {
                        // The paragraph text loses its spaces and its trailing "\r" and is
                        // compared, ignoring case, with strNew3 minus its spaces. The whole
                        // paragraph must equal the text, not merely contain it. For example,
                        // strNew3 "Title One" matches a paragraph "title one\r".
                        if (doc.Paragraphs[n].Range.Text.ToLower().Replace(" ", "").Replace("\r", "") == this.strNew3.ToLower().Replace(" ", ""))
                        {
                            if (this.strNew1 == "段前")
                            {
                                // Centimetres are compared after rounding both sides to one
                                // decimal with the "###.#" format. For example, SpaceBefore 12
                                // points gives 12 × 0.035 = 0.42, formatted ".4". A required
                                // "0.4厘米" also formats to ".4", so it passes.
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                // One character counts as 10.5 points here, so "1字符" requires
                                // SpaceBefore to be exactly 10.5 and "2字符" exactly 21. The float
                                // comparison is exact, with no rounding.
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) != Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                // Lines are read from LineUnitBefore, the spacing in line units,
                                // not from SpaceBefore, and must equal the number exactly.
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                // Points compare SpaceBefore directly with the number, so "6磅"
                                // needs exactly 6.
                                if (unit == "磅" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            // The after-spacing checks mirror the before checks above, reading
                            // SpaceAfter and LineUnitAfter instead.
                            if (this.strNew1 == "段后")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) != Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "磅" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            // Reaching here means every check for the matched paragraph passed,
                            // because each failing check has already returned 0. With an empty
                            // unit no check runs, so any matching paragraph passes.
                            pass = true;
                            break;
                        }
                        // This runs only for a paragraph that does not match, so pass stays
                        // false unless a later paragraph matches and passes.
                        pass = false;
                    }
                }
                else if (this.strOld.Replace(" ", "") == "无定位")
                {
                    // As in the exact-text mode, an end of 0 searches to the last paragraph.
                    if (end == 0)
                    {
                        end = doc.Paragraphs.Count;
                    }
                    for (n = star; n <= end; n++)
                    {
                        // In this mode the paragraph only has to contain strNew3, compared in
                        // lower case without spaces. The first containing paragraph from star
                        // onward is the one graded.
                        if (doc.Paragraphs[n].Range.Text.ToLower().Replace(" ", "").Contains(this.strNew3.ToLower().Replace(" ", "")))
                        {
                            // The checks below repeat those of the exact-text mode for the matched
                            // paragraph, with the same 10.5-point character and one-decimal
                            // centimetre rules.
                            if (this.strNew1 == "段前")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) != Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "磅" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            if (this.strNew1 == "段后")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) != Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "磅" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            // A match that survives its checks stops the search, so later
                            // paragraphs that also contain strNew3 are not graded.
                            pass = true;
                            break;
                        }
                        // Each skipped paragraph clears pass, and only a later graded match sets
                        // it again.
                        pass = false;
                    }
                }
                else
                {
                    // In the positional mode star and end count non-blank paragraphs. An end of 0
                    // becomes the number of paragraphs whose text is not empty after Trim. For
                    // example, paragraphs [text, blank, text, blank] give end 2.
                    if (end == 0)
                    {
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (doc.Paragraphs[i].Range.Text.Trim() != "" && doc.Paragraphs[i].Range.Text != "\f")
                            {
                                end++;
                            }
                        }
                    }
                    for (n = star; n <= end; n++)
                    {
                        // ordinal keeps the loop's value, because n is overwritten below with the
                        // real paragraph index and must be restored before the next step.
                        int ordinal = n;
                        int count = 1;
                        // The map is rebuilt for every n. map[i - 1] holds the 1-based non-blank
                        // ordinal of paragraph i, or 0 for a blank one, and count starts at 1 so
                        // that the first non-blank paragraph gets ordinal 1.
                        int[] map = new int[doc.Paragraphs.Count];
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            map[i - 1] = 0;
                        }
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (doc.Paragraphs[i].Range.Text.Trim() != "" && doc.Paragraphs[i].Range.Text != "\f")
                            {
                                map[i - 1] = count++;
                            }
                        }
                        // This turns the non-blank ordinal n into the real 1-based paragraph
                        // index. For example, with paragraphs [text, blank, text], ordinal 2 maps
                        // to index 3.
                        for (int j = 0; j <= map.Length; j++)
                        {
                            if (map[j] == n)
                            {
                                n = j + 1;
                                break;
                            }
                        }
                        // From here strOld names the comparison between the actual and the
                        // required spacing. 大于, 大于等于, 小于 and 小于等于 are handled, and any other
                        // strOld falls to the equality checks in the final else.
                        if (this.strNew1 == "段前")
                        {
                            // The 大于 branch fails when the actual value is at or below the
                            // required one, so it demands strictly more. For example, "0.5厘米" with
                            // SpaceBefore 15 points gives 0.525, which is above 0.5 and passes.
                            if (this.strOld == "大于")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    // Unlike the equality checks, the ordered comparisons use the
                                    // unrounded centimetre value.
                                    if (cm <= Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                // For characters the required number is scaled by 10.5 points, so
                                // "1字符" under 大于 needs SpaceBefore above 10.5.
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) <= Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                // The 行 test pairs with the zero test below as if/else, so the
                                // zero test runs only for the other units.
                                if (unit == "行")
                                {
                                    if (Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) <= Convert.ToSingle(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                else if (Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) == 0.0 && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) == 0.0)
                                {
                                    // Reached for any unit other than 行, including an empty unit
                                    // and 磅. The paragraph fails when both SpaceBefore and
                                    // LineUnitBefore are zero, so some spacing before must be set.
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (this.strOld == "大于等于")
                            {
                                // 大于等于 fails only when the actual value is below the required one,
                                // so an equal value passes.
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    if (cm < Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) < Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) < Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (this.strOld == "小于")
                            {
                                // 小于 fails at or above the required value. For example, "1行"
                                // passes only if LineUnitBefore is below 1.
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    if (cm >= Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) >= Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) >= Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (this.strOld == "小于等于")
                            {
                                // 小于等于 fails only above the required value, so equality passes.
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    if (cm > Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) > Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) > Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else
                            {
                                // Any other strOld, including an empty one, grades equality with
                                // the same rules as the text modes: one-decimal centimetres, 10.5
                                // points per character and exact lines.
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceBefore) != Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitBefore) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                        }
                        // The after-spacing checks repeat the ordered comparisons and the equality
                        // fallback, reading SpaceAfter and LineUnitAfter.
                        if (this.strNew1 == "段后")
                        {
                            if (this.strOld == "大于")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    // For example, with "0.5厘米" a SpaceAfter of 14 points gives
                                    // 0.49, which is at or below 0.5, so 大于 fails and the item
                                    // scores 0.
                                    if (cm <= Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) <= Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) <= Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (this.strOld == "大于等于")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    if (cm < Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) < Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) < Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (this.strOld == "小于")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    if (cm >= Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) >= Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) >= Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (this.strOld == "小于等于")
                            {
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    if (cm > Convert.ToDouble(value))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) > Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) > Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else
                            {
                                // The equality fallback formats both sides with "###.#". For
                                // example, SpaceAfter 6 points gives 0.21, formatted ".2", which
                                // matches a required "0.2厘米".
                                if (unit == "厘米")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                }
                                // Equality in characters is exact, so "0.5字符" needs a SpaceAfter
                                // of exactly 5.25 points.
                                if (unit == "字符" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.SpaceAfter) != Convert.ToSingle(value) * 10.5)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                if (unit == "行" && Convert.ToSingle(doc.Paragraphs[n].Range.ParagraphFormat.LineUnitAfter) != Convert.ToSingle(value))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                        }
                        // Restoring n lets the loop step to the next ordinal. Without it, the next
                        // step would start from the real index plus one. With [text, blank, text],
                        // ordinal 2 becomes index 3, and the loop would then end before reaching
                        // ordinal 3.
                        n = ordinal;
                    }
                }
                // In the operator branch pass is never cleared, so reaching this point with no
                // early return means every paragraph in the range passed.
                if (pass)
                {
                    // Passing returns the item's score from fltScor, and every failure path
                    // returns 0f instead.
                    return this.fltScor;
                }
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
            catch
            {
                // Any exception is graded as a failure in the same way, such as a bound or value
                // that does not parse, or a paragraph index Word rejects.
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
        }
        /// <summary>
        /// Grades the first-line indent of paragraphs. strNew1 chooses 首行缩进 or 悬挂缩进, and strNew2
        /// gives the size in 厘米 or 字符. strOld is either 无定位, which grades the first paragraph
        /// containing strNew3, or a positional check over non-blank ordinals star..end, where 非
        /// asks only that the indent exist and any other value asks for equality. Null, bounds and
        /// error handling follow Duanluo_duanjj.
        /// </summary>
        private float Duanluo_Shouhangsj(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
            this.getruler(r);
            try
            {
                // The kind is checked before the bounds are parsed, so an unknown kind fails even
                // when strStar is not a number.
                if (this.strNew1 != "悬挂缩进" && this.strNew1 != "首行缩进")
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                int star = Convert.ToInt32(this.strStar.Trim());
                int end = Convert.ToInt32(this.strEnd.Trim());
                bool pass = true;
                // As in the spacing check, an end above the paragraph count, or a nonzero end
                // below star, fails at once.
                if (doc.Paragraphs.Count < end)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                if (end != 0 && end < star)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                string value = "";
                string unit = "";
                // Units are detected by stripping: centimetres first, then characters only if
                // nothing was stripped. For example, "2字符" gives value "2" and unit "字符".
                value = this.strNew2.Replace("厘米", "");
                if (value.Trim().Length < this.strNew2.Trim().Length)
                {
                    unit = "厘米";
                }
                if (value == this.strNew2)
                {
                    value = this.strNew2.Replace("字符", "");
                    if (value.Trim().Length < this.strNew2.Trim().Length)
                    {
                        unit = "字符";
                    }
                }
                // Unlike the spacing check, a missing unit is an error here. strNew2 must carry 厘米
                // or 字符, so a bare "2" or "12磅" scores 0.
                if (value == "" || unit == "")
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0f;
                }
                // Word stores a hanging indent as a negative first-line indent. The required value
                // is negated so it can be compared directly, turning "2" into "-2", and sign turns
                // the indent read for "非" so that a hanging indent counts as present.
                if(this.strNew1=="悬挂缩进") value = "-" + value;
                double sign = this.strNew1 == "悬挂缩进" ? -1 : 1;
                int n;
                double cm;
                // Only the exact spelling 无定位, after spaces are removed, selects text search.
                // Every other strOld, including 非, is a positional rule.
                if (this.strOld.Replace(" ", "") == "无定位")
                {
                    // An end of 0 searches to the last paragraph, and star and end are raw
                    // paragraph indices in this mode.
                    if (end == 0)
                    {
                        end = doc.Paragraphs.Count;
                    }
                    for (n = star; n <= end; n++)
                    {
                        // The first paragraph from star whose text, in lower case and without
                        // spaces, contains strNew3 is graded and ends the search.
                        if (doc.Paragraphs[n].Range.Text.ToLower().Replace(" ", "").Contains(this.strNew3.ToLower().Replace(" ", "")))
                        {
                            if (unit == "厘米")
                            {
                                // "非" requires only that an indent of the rule's kind be present,
                                // whatever its size.
                                if (this.strOld == "非")
                                {
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.FirstLineIndent * 0.035;
                                    if (cm * sign <= 0.0)
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                    pass = true;
                                    break;
                                }
                                else 
                                {
                                    // Equality in centimetres rounds both sides to one decimal. A
                                    // first-line indent of 21 points gives 21 × 0.035 = 0.735,
                                    // formatted ".7", which matches "0.7厘米". For a hanging rule
                                    // the value "-0.7" formats to "-.7" and matches a
                                    // FirstLineIndent of -21.
                                    cm = doc.Paragraphs[n].Range.ParagraphFormat.FirstLineIndent * 0.035;
                                    if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                    else
                                    {
                                        pass = true;
                                        break;
                                    }
                                }
                            }
                            if (unit == "字符")
                            {
                                if (this.strOld == "非")
                                {
                                    // In characters, "非" requires CharacterUnitFirstLineIndent to
                                    // be on the kind's side of zero.
                                    if (doc.Paragraphs[n].Range.ParagraphFormat.CharacterUnitFirstLineIndent * sign <= 0.0)
                                    {
                                        this.WriteError(this.strBackError, this.strError);
                                        return 0f;
                                    }
                                    pass = true;
                                    break;
                                }
                                else if (doc.Paragraphs[n].Range.ParagraphFormat.CharacterUnitFirstLineIndent != Convert.ToDouble(value))
                                {

                                    // In characters, equality with CharacterUnitFirstLineIndent is
                                    // exact and signed, so a hanging "2字符" rule needs -2.
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                                else
                                {
                                    pass = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A non-matching paragraph clears pass, so if no paragraph in the
                            // range matches, the item scores 0.
                            pass = false;
                        }
                    }
                }
                else
                {
                    // In the positional mode an end of 0 becomes the count of non-blank
                    // paragraphs, and each ordinal is mapped to a real index below, as in the
                    // spacing check.
                    if (end == 0)
                    {
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (!(doc.Paragraphs[i].Range.Text.Trim() == "") && !(doc.Paragraphs[i].Range.Text == "\f"))
                            {
                                end++;
                            }
                        }
                    }
                    for (n = star; n <= end; n++)
                    {
                        // ordinal saves n before the map lookup replaces it with a real paragraph
                        // index, and it is written back at the end of the step.
                        int ordinal = n;
                        int count = 1;
                        int[] map = new int[doc.Paragraphs.Count];
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            map[i - 1] = 0;
                        }
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (!(doc.Paragraphs[i].Range.Text.Trim() == "") && !(doc.Paragraphs[i].Range.Text == "\f"))
                            {
                                map[i - 1] = count++;
                            }
                        }
                        // For example, with paragraphs [blank, text, text], ordinal 1 maps to
                        // index 2 and ordinal 2 to index 3.
                        for (int j = 0; j <= map.Length; j++)
                        {
                            if (map[j] == n)
                            {
                                n = j + 1;
                                break;
                            }
                        }
                        if (unit == "厘米")
                        {
                            // Here 非 checks only the sign of the indent. For 首行缩进 sign is 1, so
                            // the indent must be above 0. For 悬挂缩进 sign is -1, so it must be below
                            // 0. A zero indent fails either kind.
                            if (this.strOld == "非")
                            {
                                cm = doc.Paragraphs[n].Range.ParagraphFormat.FirstLineIndent * 0.035;
                                if (cm * sign <= 0.0)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else 
                            {  
                                // Every strOld other than 非 in this mode is an equality test on
                                // the one-decimal centimetre value, with the minus sign added for
                                // hanging rules.
                                cm = doc.Paragraphs[n].Range.ParagraphFormat.FirstLineIndent * 0.035;
                                if (cm.ToString("###.#") != Convert.ToDecimal(value).ToString("###.#"))
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            
                        }
                        if (unit == "字符")
                        {
                            if (this.strOld == "非")
                            {
                                // The character test for 非 applies the same sign rule to
                                // CharacterUnitFirstLineIndent. For example, -2 under a hanging
                                // rule gives 2, which passes.
                                if (doc.Paragraphs[n].Range.ParagraphFormat.CharacterUnitFirstLineIndent * sign <= 0.0)
                                {
                                    this.WriteError(this.strBackError, this.strError);
                                    return 0f;
                                }
                            }
                            else if (doc.Paragraphs[n].Range.ParagraphFormat.CharacterUnitFirstLineIndent != Convert.ToDouble(value))
                            {

                                // Any other strOld needs CharacterUnitFirstLineIndent to equal the
                                // signed number exactly, so a first-line "2字符" rule fails at 1.5
                                // or at 2.5.
                                this.WriteError(this.strBackError, this.strError);
                                return 0f;
                            }
                            
                        }
                        // Writing back the ordinal keeps the loop stepping through non-blank
                        // ordinals rather than real indices.
                        n = ordinal;
                    }
                }
                // In the positional branch pass stays true, so reaching this point means every
                // paragraph in the range passed.
                if (pass)
                {
                    // The score in fltScor is returned only on this path.
                    return this.fltScor;
                }
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
            catch
            {
                // Parse failures, such as a non-numeric strStar or value, and index errors from
                // Word land here and score 0.
                this.WriteError(this.strBackError, this.strError);
                return 0f;
            }
        }
    }
}
