/*
 * Scores formatting rules against a Word document through interop: bold and italic, underline,
 * emphasis marks, paragraph or character shading texture and colour, and table cell shading. Each
 * method takes a rule row, calls getruler(r), and then reads the shared rule fields strStar,
 * strEnd, strOld, strNew1, strNew2, strNew3 and fltScor. It returns fltScor when every inspected
 * target matches and 0 otherwise. Failures inside the try block, including any caught exception,
 * call WriteError(strBackError, strError) before returning 0; the early returns on a null row or
 * an inverted range do not. In positional modes, most paragraph methods rebuild a map from
 * physical paragraph index to a rule number that skips blank and form-feed paragraphs, and walk
 * the range through that map.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows;
using Word = Microsoft.Office.Interop.Word;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Verifies the style label in strNew1 (常规, 倾斜, 加粗, 不加粗, 加粗倾斜) against paragraphs chosen by
        /// strOld. 无定位段落 finds the first paragraph in the range whose text equals strNew3, 无定位
        /// finds the first one containing it, and any other value checks every paragraph of the
        /// range by rule number. A label outside those five is not checked and passes.
        /// </summary>
        float Wenben_Cuti(Word.Document doc, DataRow r)
        {
            // A null row returns 0 without calling WriteError.
            if (r == null) return 0;
            getruler(r);

            try
            {
                // strStar and strEnd must parse as integers; a parse failure lands in the catch
                // and scores 0.
                int i1 = Convert.ToInt32(strStar.Trim());
                int i2 = Convert.ToInt32(strEnd.Trim());
                // The end is tested against the raw paragraph count before 0 is expanded, so an
                // end of 0 always passes this test.
                if (doc.Paragraphs.Count < i2) { WriteError(strBackError,strError ); return 0; }
                // An end of 0 means up to the last paragraph: start 3 and end 0 in a 10-paragraph
                // document checks 3 to 10.
                if (i2 == 0) { i2 = doc.Paragraphs.Count; }
                // An inverted range returns 0 without writing an error.
                if (i2 < i1) return 0;
                // bl records whether the last search step found a match; only the two search modes
                // change it, so the positional mode ends with it still true.
                Boolean bl = true;
                if (strOld.Replace(" ","") == "无定位段落")
                {
                    for (int i = i1; i <= i2; i++)
                    {
                        // Both sides are lowercased with spaces removed, and the paragraph mark \r
                        // is stripped from the paragraph text, so "Hello World\r" and strNew3
                        // "hello world" both become "helloworld" and match.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "") == strNew3.ToLower().Replace(" ", ""))
                        {
                            switch (strNew1.Trim())
                            {
                                case "常规":
                                    // Word reports Bold and Italic as -1 when fully on, 0 when off
                                    // and a separate undefined value for mixed runs, so != 0 fails
                                    // any paragraph that is not fully plain.
                                    if (doc.Paragraphs[i].Range.Font.Bold != 0 || doc.Paragraphs[i].Range.Font.Italic != 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "倾斜":
                                    // Only -1, fully italic, passes; 0 or a mixed value is >= 0
                                    // and fails.
                                    if (doc.Paragraphs[i].Range.Font.Italic >= 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "加粗":
                                    if (doc.Paragraphs[i].Range.Font.Bold >= 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "不加粗":
                                    // Fails only when Bold is -1; an unbolded or mixed paragraph
                                    // passes.
                                    if (doc.Paragraphs[i].Range.Font.Bold < 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "加粗倾斜":
                                    // Both Bold and Italic must be -1 to pass.
                                    if (doc.Paragraphs[i].Range.Font.Bold >= 0 || doc.Paragraphs[i].Range.Font.Italic >= 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                            }
                            // The first matching paragraph decides the outcome; later paragraphs
                            // in the range are not inspected.
                            bl = true;
                            break;
                        }
                        else
                        {
                            // A non-matching paragraph clears bl, so if no paragraph in the range
                            // matches, the loop ends with bl false and the method fails at the
                            // end.
                            bl = false;
                        }
                    }
                    
                    
                }
                else if (strOld.Replace(" ", "") == "无定位")
                {
                    for (int i = i1; i <= i2; i++)
                    {
                        // This mode tests only containment and keeps the \r in the paragraph text,
                        // which does not affect Contains.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")))
                        {
                            switch (strNew1.Trim())
                            {
                                case "常规":
                                    if (doc.Paragraphs[i].Range.Font.Bold != 0 || doc.Paragraphs[i].Range.Font.Italic != 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "倾斜":
                                    if (doc.Paragraphs[i].Range.Font.Italic >= 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "加粗":
                                    if (doc.Paragraphs[i].Range.Font.Bold >= 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "不加粗":
                                    if (doc.Paragraphs[i].Range.Font.Bold < 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                                case "加粗倾斜":
                                    if (doc.Paragraphs[i].Range.Font.Bold >= 0 || doc.Paragraphs[i].Range.Font.Italic >= 0) { WriteError(strBackError, strError); return 0; }
                                    break;
                            }
                            bl = true;
                            break;
                        }
                        else
                        {
                            bl = false;
                        }
                    }
                }
                else
                {
                    for (int i = i1; i <= i2; i++)
                    {

                        // strIndex maps each physical paragraph, 1-based and stored at j-1, to its
                        // rule number. Only paragraphs that are not blank after Trim and are not a
                        // lone form feed are counted; skipped ones keep 0. For paragraphs A,
                        // blank, B the map is [1, 0, 2]. The map is rebuilt on every pass of the
                        // outer loop.
                        int n = 1;
                        int[] strIndex = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            strIndex[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            // Trim removes the \r paragraph mark, so a paragraph holding only its
                            // mark counts as blank and gets no rule number.
                            if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                            {
                            }
                            else
                            {
                                strIndex[j - 1] = n++;
                            }
                        }

                        // Searches for the physical index whose rule number equals i: with [1, 0,
                        // 2] and i = 2 it stops at n1 = 2, so physical paragraph 3 is checked. A
                        // rule number with no entry runs n1 up to strIndex.Length, which throws
                        // and is turned into a 0 score by the catch.
                        for (int n1 = 0; n1 <= strIndex.Length; n1++)
                        {

                            if (strIndex[n1] == i)
                            {
                                // The loop counter is replaced by the physical index for this
                                // pass and set back to the rule number after the check.
                                i = n1 + 1;
                                break;
                            }

                        }

                        switch (strNew1.Trim())
                        {
                            case "常规":
                                if (doc.Paragraphs[i].Range.Font.Bold != 0 || doc.Paragraphs[i].Range.Font.Italic != 0) { WriteError(strBackError, strError); return 0; }
                                break;
                            case "倾斜":
                                if (doc.Paragraphs[i].Range.Font.Italic >= 0) { WriteError(strBackError, strError); return 0; }
                                break;
                            case "加粗":
                                if (doc.Paragraphs[i].Range.Font.Bold >= 0) { WriteError(strBackError, strError); return 0; }
                                break;
                            case "不加粗":
                                if (doc.Paragraphs[i].Range.Font.Bold < 0) { WriteError(strBackError, strError); return 0; }
                                break;
                            case "加粗倾斜":
                                if (doc.Paragraphs[i].Range.Font.Bold >= 0 || doc.Paragraphs[i].Range.Font.Italic >= 0) { WriteError(strBackError, strError); return 0; }
                                break;

                        }
                        // In the [1, 0, 2] example, physical 3 maps back to rule number 2, so
                        // after i++ the next pass looks for rule number 3.
                        i = strIndex[i - 1];
                    }
                }
                // bl is false here only when a search mode found no matching paragraph in the
                // range.
                if (bl)
                {
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError, strError); return 0;
                }
            }
            catch
            {
                // Any exception from conversion or from the Word object model ends here and scores
                // 0.
                WriteError(strBackError, strError); return 0;
            }
        }
        /// <summary>
        /// Checks underline style either on whole paragraphs or on the occurrence of strNew2 inside
        /// them. strOld holds the expected style, as a label from s2 or as a WdUnderline member
        /// name. strNew1 "无定位" searches the range for the text, and any other value walks the range
        /// by rule number. strNew3 "段落" selects whole-paragraph checking.
        /// </summary>
        float Wenben_Xiahuaxian(Word.Document doc, DataRow r)
        {
            if (r == null) return 0;
            getruler(r);
            try
            {
                // s1 and s2 are parallel: s2[k] is the label for the WdUnderline member named
                // s1[k].
                string[] s1 = { "wdUnderlineNone", "wdUnderlineSingle", "wdUnderlineDouble", "wdUnderlineThick", "wdUnderlineDotted", "wdUnderlineDottedHeavy", "wdUnderlineWavy", "wdUnderlineWavyHeavy", "wdUnderlineWavyDouble" };
                string[] s2 = { "无", "单实线", "双实线", "粗实线", "细虚线", "粗虚线", "单波浪线", "粗波浪线", "双波浪线" };
                string wdstr;
                int N = 1;
                //获取检测范围
                for (int j = 0; j < s2.Length; j++)
                {
                    // Rewrites the shared strOld field from label to member name, so 双实线 becomes
                    // wdUnderlineDouble; a value not in s2 is left unchanged, so a member name can
                    // also be given directly.
                    if (s2[j] == strOld) strOld = s1[j];
                }
                int i1 = Convert.ToInt32(strStar.Trim());
                int i2 = Convert.ToInt32(strEnd.Trim());
                // An end past the last paragraph is clamped here rather than failed, and an end of
                // 0 is not expanded, so with a positive start it makes an empty range that returns
                // 0.
                if (doc.Paragraphs.Count < i2)
                {
                    i2 = doc.Paragraphs.Count;
                }
                if (i2 < i1) return 0;

                if (strNew1 == "无定位")
                {
                    Boolean b1 = false;
                    for (int i = i1; i <= i2; i++)
                    {
                        // Containment uses strNew2 untrimmed and case-sensitive, unlike the
                        // lowercased, space-free matching in Wenben_Cuti.
                        if (doc.Paragraphs[i].Range.Text.Contains(strNew2))
                        {
                            if (strNew3 == "段落")
                            {
                                // The first paragraph containing the text decides the score in
                                // both sub-modes. Enum ToString gives the member name, and a value
                                // that names no member prints as a number, so a paragraph with
                                // mixed underline fails.
                                if (doc.Paragraphs[i].Range.Font.Underline.ToString() != strOld) { WriteError(strBackError, strError); return 0; }

                                return fltScor;
                            }
                            else
                            {
                                // IndexOf gives an offset inside the paragraph text. Adding the
                                // start of this paragraph turns it into a document position.
                                // For example, offset 4 in a paragraph starting at 120 gives
                                // 124..124+length.
                                N = doc.Paragraphs[i].Range.Text.IndexOf(strNew2.Trim());
                                int endindex = N + strNew2.Trim().Length;

                                // N is the offset of the trimmed text inside this paragraph's
                                // text, or -1 when it is absent.
                                if (N >= 0)
                                {
                                    N += doc.Paragraphs[i].Range.Start;
                                    endindex = N + + strNew2.Trim().Length;
                                    Object star_w = N, end_w = endindex, end_w2 = endindex + 1, star_w2 = N - 1;
                                    Word.Range w = doc.Range(ref star_w, ref end_w);
                                    Word.Range w2 = doc.Range(ref star_w, ref end_w2);
                                    Word.Range w3 = doc.Range(ref star_w2, ref end_w);
                                    // Only w, the range covering exactly the matched characters,
                                    // is compared with the expected style.
                                    if (w.Font.Underline.ToString() != strOld)
                                    {
                                        WriteError(strBackError, strError); return 0;
                                    }
                                    else
                                    {
                                        return fltScor;
                                    }
                                }
                                else
                                {
                                    b1 = true;
                                }
                            }
                        }

                        else
                        {
                            b1 = false;
                        }
                    }
                    // This point is reached when no paragraph in the range returned a result; b1
                    // false fails the rule.
                    if (!b1)
                    {
                        WriteError(strBackError, strError); return 0;
                    }
                }
                else//如果有定位
                {

                    // In positional mode every paragraph of the range must pass, and the first
                    // mismatch fails the rule.
                    for (int i = i1; i <= i2; i++)
                    {
                        int n = 1;
                        int[] strIndex = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            strIndex[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                            {
                            }
                            else
                            {
                                strIndex[j - 1] = n++;
                            }
                        }

                        for (int n1 = 0; n1 <= strIndex.Length; n1++)
                        {

                            if (strIndex[n1] == i)
                            {
                                i = n1 + 1;
                                break;
                            }

                        }


                        if (strNew3 == "段落")
                        {
                            if (doc.Paragraphs[i].Range.Font.Underline.ToString() != strOld)
                            {
                                WriteError(strBackError, strError); return 0;
                            }
                        }
                        else
                        {
                            N = doc.Paragraphs[i].Range.Text.IndexOf(strNew2.Trim());
                            int endindex = N + strNew2.Trim().Length;
                            // A paragraph that does not contain the trimmed strNew2 is skipped
                            // without failing, so only paragraphs holding the text are judged.
                            if (N >= 0)
                            {
                                N += doc.Paragraphs[i].Range.Start;
                                endindex = N + strNew2.Trim().Length;
                                Object star_w = N, end_w = endindex, end_w2 = endindex + 1, star_w2 = N - 1;
                                Word.Range w = doc.Range(ref star_w, ref end_w);
                                Word.Range w2 = doc.Range(ref star_w, ref end_w2);
                                Word.Range w3 = doc.Range(ref star_w2, ref end_w);
                                if (w.Font.Underline.ToString() != strOld)
                                {
                                    WriteError(strBackError, strError); return 0;
                                }
                            }
                        }
                        // Maps the physical index back to rule numbering before i++, as in
                        // Wenben_Cuti.
                        i = strIndex[i - 1];



                    }
                }
                // Also reached from the search mode when b1 ended true.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Checks the emphasis mark of each paragraph in the range by rule number: strNew1 "是"
        /// expects the solid circle under the text, and any other value expects no mark.
        /// </summary>
        float Wenben_zhaozhonghao(Word.Document doc, DataRow r)
        {
            if (r == null) return 0;
            getruler(r);
            try
            {
                //获取检测范围
                int i1 = Convert.ToInt32(strStar.Trim());
                int i2 = Convert.ToInt32(strEnd.Trim());
                // An end past the paragraph count fails here; an end of 0 is not expanded, so with
                // a positive start it gives an empty range that returns 0.
                if (doc.Paragraphs.Count < i2)
                {
                    WriteError(strBackError, strError); return 0;
                }
                if (i2 < i1) return 0;
                if (strNew1.Trim() == "是")
                {
                    // Overwrites the shared strNew1 field with the WdEmphasisMark member name
                    // compared below.
                    strNew1 = "wdEmphasisMarkUnderSolidCircle";
                }
                else
                {
                    strNew1 = "wdEmphasisMarkNone";
                }

                for (int i = i1; i <= i2; i++)
                {

                    int n = 1;
                    int[] strIndex = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        strIndex[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                        {
                        }
                        else
                        {
                            strIndex[j - 1] = n++;
                        }
                    }

                    // Same rule-number lookup as in Wenben_Cuti; a number with no entry throws and
                    // scores 0.
                    for (int n1 = 0; n1 <= strIndex.Length; n1++)
                    {

                        if (strIndex[n1] == i)
                        {
                            i = n1 + 1;
                            break;
                        }

                    }

                    // The whole paragraph's mark is compared by member name.
                    if (doc.Paragraphs[i].Range.Font.EmphasisMark.ToString() != strNew1)
                    {
                        WriteError(strBackError, strError); return 0;
                    }
                    i = strIndex[i - 1];

                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError); return 0;
            }
        }
        /// <summary>
        /// Checks the character shading texture of each paragraph in the range by rule number, with
        /// strNew1 naming the texture as a label from srtstr2.
        /// </summary>
        float Wenben_Diwenysh(Word.Document doc, DataRow r)
        {
            if (r == null) return 0;
            getruler(r);
            try
            {
                //获取检测范围
                int i1 = Convert.ToInt32(strStar.Trim());
                int i2 = Convert.ToInt32(strEnd.Trim());
                if (doc.Paragraphs.Count < i2)
                {
                    WriteError(strBackError, strError); return 0;
                }
                if (i2 < i1) return 0;
                // srtstr1 and srtstr2 are parallel, with 55 entries each, matching the loop bound
                // below; the label at index k selects the WdTexture member name at index k. Both
                // "wdTextureSolid" and "纯色(100%)" map to wdTextureSolid, and 清除 maps to
                // wdTextureNone.
                string[] srtstr1 = { "wdTextureAuto", "wdTextureSolid", "wdTexture2Pt5Percent", "wdTexture5Percent", "wdTexture7Pt5Percent", "wdTexture10Percent", "wdTexture12Pt5Percent", "wdTexture15Percent", "wdTexture17Pt5Percent", "wdTexture20Percent", "wdTexture22Pt5Percent", "wdTexture25Percent", "wdTexture27Pt5Percent", "wdTexture30Percent", "wdTexture32Pt5Percent", "wdTexture35Percent", "wdTexture37Pt5Percent", "wdTexture40Percent", "wdTexture42Pt5Percent", "wdTexture45Percent", "wdTexture47Pt5Percent", "wdTexture50Percent", "wdTexture52Pt5Percent", "wdTexture55Percent", "wdTexture57Pt5Percent", "wdTexture60Percent", "wdTexture62Pt5Percent", "wdTexture65Percent", "wdTexture67Pt5Percent", "wdTexture70Percent", "wdTexture72Pt5Percent", "wdTexture75Percent", "wdTexture77Pt5Percent", "wdTexture80Percent", "wdTexture82Pt5Percent", "wdTexture85Percent", "wdTexture87Pt5Percent", "wdTexture90Percent", "wdTexture92Pt5Percent", "wdTexture95Percent", "wdTexture97Pt5Percent", "wdTextureDarkHorizontal", "wdTextureDarkVertical", "wdTextureDarkCross", "wdTextureDarkDiagonalCross", "wdTextureDarkDiagonalDown", "wdTextureDarkDiagonalUp", "wdTextureHorizontal", "wdTextureVertical", "wdTextureCross", "wdTextureDiagonalCross", "wdTextureDiagonalDown", "wdTextureDiagonalUp", "wdTextureNone", "wdTextureSolid" };
                string[] srtstr2 = { "wdTextureAuto", "wdTextureSolid", "2.5%", "5%", "7.5%", "10%", "12.5%", "15%", "17.5%", "20%", "22.5%", "25%", "27.5%", "30%", "32.5%", "35%", "37.5%", "40%", "42.5", "45%", "47.5%", "50%", "52.5%", "55%", "57.5", "60%", "62.5%", "65%", "67.5%", "70%", "72.5%", "75%", "77.5%", "80%", "82.5%", "85%", "87.5%", "90%", "92.5%", "95%", "97.5%", "深色横线", "深色竖线", "深色网格", "深色棚架", "深色下斜线", "深色上斜线", "浅色横线", "浅色竖线", "浅色网格", "浅色棚架", "浅色下斜线", "浅色上斜线", "清除", "纯色(100%)" };
                string strnew = "";
                // The first matching label wins: "10%" is index 5, giving wdTexture10Percent. The
                // input is trimmed but compared case-sensitively.
                for (int j = 0; j < 55; j++)
                {
                    if (srtstr2[j] == strNew1.Trim())
                    {
                        strnew = srtstr1[j];
                        break;
                    }
                }
                // An unknown label fails before any paragraph is read.
                if (strnew == "")
                {
                    WriteError(strBackError, strError); return 0;
                }

                for (int i = i1; i <= i2; i++)
                {

                    int n = 1;
                    int[] strIndex = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        strIndex[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                        {
                        }
                        else
                        {
                            strIndex[j - 1] = n++;
                        }
                    }

                    for (int n1 = 0; n1 <= strIndex.Length; n1++)
                    {

                        if (strIndex[n1] == i)
                        {
                            i = n1 + 1;
                            break;
                        }
                    }

                    // Reads Range.Font.Shading, the shading applied to the characters, not the
                    // paragraph's own Shading.
                    if (doc.Paragraphs[i].Range.Font.Shading.Texture.ToString() != strnew) { WriteError(strBackError, strError); return 0; }
                    i = strIndex[i - 1];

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
        /// Checks the background shading colour of each paragraph in the range by rule number.
        /// strNew3 "应用段落" reads the paragraph's shading, and anything else reads the character
        /// shading. strOld "自定义" compares against the custom colour in strNew2 instead of the named
        /// colour from strNew1.
        /// </summary>
        float Wenben_diwenys(Word.Document doc, DataRow r)
        {
            if (r == null) return 0;
            getruler(r);
            try
            {
                // s1 and s2 are parallel, with 34 entries each, matching the loop bound below.
                string[] s1 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                string[] s2 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                //获取检测范围
                int i1 = Convert.ToInt32(strStar.Trim());
                int i2 = Convert.ToInt32(strEnd.Trim());
                if (doc.Paragraphs.Count < i2)
                {
                    WriteError(strBackError, strError); return 0;
                }
                if (i2 < i1) return 0;
                string strnew = "";
                // Looks up strNew1 in s2 and takes the parallel s1 name: 红色 is index 25, giving
                // wdColorRed.
                for (int j = 0; j < 34; j++)
                {
                    if (s2[j] == strNew1.Trim())
                    {
                        strnew = s1[j];
                        break;
                    }
                }
                // This lookup must succeed even when strOld is 自定义, so the custom mode here still
                // needs a known colour label in strNew1.
                if (strnew == "")
                {
                    WriteError(strBackError, strError); return 0;
                }

                for (int i = i1; i <= i2; i++)
                {

                    int n = 1;
                    int[] strIndex = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        strIndex[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                        {
                        }
                        else
                        {
                            strIndex[j - 1] = n++;
                        }
                    }

                    for (int n1 = 0; n1 <= strIndex.Length; n1++)
                    {

                        if (strIndex[n1] == i)
                        {
                            i = n1 + 1;
                            break;
                        }
                    }


                    if (strOld.Trim() == "自定义")
                    {
                        if (strNew3.Trim() == "应用段落")
                        {
                            // The three 3-digit fields at offsets 4, 7 and 10 of strNew2 are
                            // packed as R + G*256 + B*65536 and turned into decimal text: fields
                            // 255, 128 and 000 give 255 + 32768 + 0 = 33023. The trimmed strNew2
                            // must have at least 13 characters, or Substring throws and the rule
                            // scores 0.
                            string strColor = (Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 65536) + "";

                            if (doc.Paragraphs[i].Shading.BackgroundPatternColor.ToString() != strColor.Trim()) { WriteError(strBackError, strError); return 0; }
                        }
                        else
                        {
                            string strColor = (Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 65536) + "";
                            if (doc.Paragraphs[i].Range.Font.Shading.BackgroundPatternColor.ToString() != strColor.Trim()) { WriteError(strBackError, strError); return 0; }
                        }
                    }
                    else
                    {
                        if (strNew3.Trim() == "应用段落")
                        {

                            if (doc.Paragraphs[i].Shading.BackgroundPatternColor.ToString() != strnew) { WriteError(strBackError, strError); return 0; }
                        }
                        else
                        {
                            if (doc.Paragraphs[i].Range.Font.Shading.BackgroundPatternColor.ToString() != strnew) { WriteError(strBackError, strError); return 0; }
                        }
                    }
                    // Maps the physical index back to rule numbering before i++.
                    i = strIndex[i - 1];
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
        /// Checks the shading texture of every cell in a "table-row-column" range (strStar to
        /// strEnd), with the same labels in strNew1 as Wenben_Diwenysh.
        /// </summary>
        float Biaoge_diwen(Word.Document doc, DataRow r)
        {
            if (r == null) return 0;
            getruler(r);
            try
            {
                // These are the same parallel texture tables as in Wenben_Diwenysh, and labels map
                // the same way.
                string[] srtstr1 = { "wdTextureAuto", "wdTextureSolid", "wdTexture2Pt5Percent", "wdTexture5Percent", "wdTexture7Pt5Percent", "wdTexture10Percent", "wdTexture12Pt5Percent", "wdTexture15Percent", "wdTexture17Pt5Percent", "wdTexture20Percent", "wdTexture22Pt5Percent", "wdTexture25Percent", "wdTexture27Pt5Percent", "wdTexture30Percent", "wdTexture32Pt5Percent", "wdTexture35Percent", "wdTexture37Pt5Percent", "wdTexture40Percent", "wdTexture42Pt5Percent", "wdTexture45Percent", "wdTexture47Pt5Percent", "wdTexture50Percent", "wdTexture52Pt5Percent", "wdTexture55Percent", "wdTexture57Pt5Percent", "wdTexture60Percent", "wdTexture62Pt5Percent", "wdTexture65Percent", "wdTexture67Pt5Percent", "wdTexture70Percent", "wdTexture72Pt5Percent", "wdTexture75Percent", "wdTexture77Pt5Percent", "wdTexture80Percent", "wdTexture82Pt5Percent", "wdTexture85Percent", "wdTexture87Pt5Percent", "wdTexture90Percent", "wdTexture92Pt5Percent", "wdTexture95Percent", "wdTexture97Pt5Percent", "wdTextureDarkHorizontal", "wdTextureDarkVertical", "wdTextureDarkCross", "wdTextureDarkDiagonalCross", "wdTextureDarkDiagonalDown", "wdTextureDarkDiagonalUp", "wdTextureHorizontal", "wdTextureVertical", "wdTextureCross", "wdTextureDiagonalCross", "wdTextureDiagonalDown", "wdTextureDiagonalUp", "wdTextureNone", "wdTextureSolid" };
                string[] srtstr2 = { "wdTextureAuto", "wdTextureSolid", "2.5%", "5%", "7.5%", "10%", "12.5%", "15%", "17.5%", "20%", "22.5%", "25%", "27.5%", "30%", "32.5%", "35%", "37.5%", "40%", "42.5", "45%", "47.5%", "50%", "52.5%", "55%", "57.5", "60%", "62.5%", "65%", "67.5%", "70%", "72.5%", "75%", "77.5%", "80%", "82.5%", "85%", "87.5%", "90%", "92.5%", "95%", "97.5%", "深色横线", "深色竖线", "深色网格", "深色棚架", "深色下斜线", "深色上斜线", "浅色横线", "浅色竖线", "浅色网格", "浅色棚架", "浅色下斜线", "浅色上斜线", "清除", "纯色(100%)" };
                // An unknown label fails before any cell is read.
                int n = Array.IndexOf(srtstr2, strNew1.Trim());
                // Array.IndexOf returns the first matching label, and the captured n selects the
                // member name that each cell's texture must equal; the lambda's row and column
                // arguments are not used.
                if (n >= 0 && TableCells(doc, (c, i, j) => c.Shading.Texture.ToString() == srtstr1[n]))
                    return fltScor;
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
        /// Checks the shading colour of every cell in a "table-row-column" range (strStar to
        /// strEnd), as Wenben_diwenys does for paragraphs: a colour name in strNew1, or with strOld
        /// "自定义" the custom RGB string in strNew2.
        /// </summary>
        float Biaoge_diwenys(Word.Document doc, DataRow r)
        {
            if (r == null) return 0;
            getruler(r);
            try
            {
                string[] s1 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                string[] s2 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                // The named lookup runs first and is replaced in custom mode, so unlike
                // Wenben_diwenys this method does not need a valid strNew1 when strOld is 自定义.
                string strnew = Array.IndexOf(s2, strNew1.Trim()) >= 0 ? s1[Array.IndexOf(s2, strNew1.Trim())] : "";
                // The custom colour is packed as R + G*256 + B*65536 from the 3-digit fields at
                // offsets 4, 7 and 10 of strNew2, as in Wenben_diwenys.
                if (strOld.Trim() == "自定义")
                    strnew = (Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 65536) + "";
                // An empty strnew, from an unknown colour label outside custom mode, fails without
                // reading any cell.
                if (strnew != "" && TableCells(doc, (c, i, j) => c.Shading.BackgroundPatternColor.ToString() == strnew))
                    return fltScor;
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
}
