/*
 * Scores a Word document against one rule row at a time. Each method takes a Document and a
 * DataRow and calls getruler(r) before it reads the shared fields strStar, strEnd, strNew1,
 * strNew2, strNew3 and strOld. It returns fltScor when the rule holds and 0 when it does not, and
 * most failures also call WriteError(strBackError, strError). The checks cover paragraph list
 * labels, text expected in the paragraph after a given one, the page's vertical alignment, and
 * space before or after paragraphs. Positions in most rules are ranks among non-blank paragraphs,
 * and the methods rebuild a rank table on each pass to turn a rank into a Word paragraph index
 * before reading its format.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Word;


namespace GalneRa
{
    partial class ClassWord
    {
        #region 

        //检测段落标题编号
        private float Duanluo_xianmubh(Document doc, DataRow r)
        {
            // A null row scores 0 before getruler runs, so none of the shared rule fields are read
            // for it.
            if (r == null) { return 0; }
            // Every shared field used below is read only after this call, so all checks in this
            // method see the values present once it returns.
            getruler(r);
            // e stays true unless some style code reaches a switch default. The test after the try
            // turns a false e into a failure.
            Boolean e = true;
            try
            {
                // ix is the running count used by codes 1 and 2, which expect the numbers 1, 2, 3
                // in order across the paragraphs they check.
                int ix = 0;
                // strStar and strEnd give the first and last positions, and both ends are
                // included. A value that is not an integer throws here, inside the try, and the
                // catch scores 0.
                int star = Convert.ToInt32(strStar.Trim());
                int end = Convert.ToInt32(strEnd.Trim());
                //判断起始段落
                if (doc.Paragraphs.Count < end)
                {
                    // This count test runs before an end of 0 is widened below, so an end of 0
                    // always passes it.
                    WriteError(strBackError, strError);
                    return 0;
                }
                // An end of 0 stands for the last paragraph, so such a rule covers everything from
                // star onward.
                if (end == 0)
                {
                    end = doc.Paragraphs.Count;
                }
                // A reversed range scores 0 without checking any paragraph.
                if (end < star)
                    return 0;
                // The two arrays are parallel. strw holds the labels a rule may name and str holds
                // the code at the same position, so '（1）' becomes '8', '一、' becomes '9' and '[1]'
                // becomes '13'.
                string[] str = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" };
                string[] strw = { "无", "1.", "1)", "I.", "A.", "A)", "a)", "i.", "（1）", "一、", "1", "2.1", "1.1", "[1]" };
                // A label not found in strw leaves strNew1 unchanged. A value that is already a
                // code, such as '3', then still meets its case, and anything else reaches default.
                for (int i = 0; i < 14; i++)
                {
                    if (strw[i] == strNew1)
                    {
                        strNew1 = str[i];
                        break;
                    }
                }
                // Unless strOld is '无定位', paragraphs are found by position and every rank in
                // star..end is checked. With '无定位' they are found by their text instead, in the
                // else branch.
                if (strOld != "无定位")
                {
                    //循环比较
                    for (int n = star; n <= end; n++)
                    {
                        int i = n;
                        // The table is rebuilt on every pass; i, this pass's copy of n, is
                        // reassigned inside the loop.
                        int pbj = 1;
                        // aa has one slot per paragraph. Slot j - 1 will hold the rank of Word
                        // paragraph j among non-blank paragraphs, or 0 for a blank one, because
                        // the Paragraphs collection counts from 1.
                        int[] aa = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            aa[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            // A paragraph is blank when its text trims to nothing or is exactly a
                            // form feed. Blanks keep 0 and pbj advances only on text paragraphs,
                            // so 'Title', '', 'Body' give the table {1, 0, 2}.
                            if ((doc.Paragraphs[j].Range.Text.Trim() == "") || (doc.Paragraphs[j].Range.Text == "\f"))
                            {
                            }
                            else
                                aa[j - 1] = pbj++;
                        }
                        // This turns the rank i into a document index. With aa = {0, 1, 2} and i =
                        // 2, k is 2 and i becomes 3. Only this pass's copy changes, so the next pass
                        // takes the next rank.
                        for (int k = 0; k <= aa.Length; k++)
                        {
                            if (aa[k] == i)
                            {
                                i = k + 1;
                                break;
                            }
                        }
                        //检测编号是否1.
                        switch (strNew1)
                        {
                            // Code 0, the label '无', requires each checked paragraph to carry no
                            // list label at all.
                            case "0":
                                if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // Code 1 first rejects a paragraph with no label, then compares the
                            // label with the running count.
                            case "1":
                                if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                // ix counts the matched paragraphs, starting at 1. The expected
                                // text is that count followed by ".", so the first paragraph must
                                // show "1.".
                                if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != Convert.ToString(++ix) + ".")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // Code 2 accepts the count followed by either a full-width '）' or an
                            // ASCII ')', so the third paragraph may show '3）' or '3)'. ix advances
                            // once, in the first comparison, and the second comparison reuses it.
                            case "2":
                                if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == Convert.ToString(++ix) + "）") || (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == Convert.ToString(ix) + ")"))
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // Codes 3 to 7 compare with one fixed string rather than a count.
                            // Every checked paragraph must show the same label, for example 'I.'
                            // on each of them under code 3.
                            case "3":
                                if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "I."))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "4":
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "A."))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "5":
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "A)"))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "6":
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "a)"))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "7":
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "i."))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // Code 8 takes its number from the offset of the rank within the
                            // range, n - star + 1, not from ix. With star 4, the paragraph of rank
                            // 6 must show '（3）'.
                            case "8":
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "（" + (n - star + 1) + "）"))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "9":
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                // Style 9 writes the rank in Chinese numerals before "、": 一、, then
                                // 十、, 十一、 and 二十、.
                                string cn = "〇一二三四五六七八九";
                                // With star 2 and n 13, rank is 12. A tens digit of 1 adds nothing
                                // before 十, and the units digit adds 二, so the expected label is
                                // '十二、'.
                                int rank = n - star + 1;
                                if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != (rank < 10 ? cn[rank].ToString() : (rank / 10 > 1 ? cn[rank / 10].ToString() : "") + "十" + (rank % 10 > 0 ? cn[rank % 10].ToString() : "")) + "、"))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // An unknown code only clears e. The loop goes on through the
                            // remaining ranks, and the failure is recorded after the try.
                            default:
                                e = false;
                                break;
                        }

                    }
                }
                else
                {
                    //循环比较语义
                    for (int i = star; i <= end; i++)
                    {
                        // star and end are raw Word paragraph indices in this branch, since no
                        // rank table is built. The match ignores case and every ASCII space on
                        // both sides, so strNew3 'Part One' finds a paragraph reading 'PART ONE:
                        // Intro'.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Trim().Replace(" ", "").Contains(strNew3.ToLower().Trim().Replace(" ", "")))
                        {
                            switch (strNew1)
                            {
                                case "0":
                                    if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                // Since this branch stops at its first match, ix is always 1 when
                                // compared here. Code 1 therefore means the label '1.', and code 2
                                // means '1）' or '1)'.
                                case "1":
                                    if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != Convert.ToString(++ix) + ".")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "2":
                                    if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == Convert.ToString(++ix) + "）") || (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == Convert.ToString(ix) + ")"))
                                    {
                                    }
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "3":
                                    if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "I."))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "4":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "A."))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "5":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "A)"))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "6":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "a)"))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "7":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "i."))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                // Here code 8 counts from the raw index. With star 3, a match
                                // found in paragraph 5 must show '（3）'.
                                case "8":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "（" + (i - star + 1) + "）"))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                // In this branch code 9 builds no Chinese numeral. It needs Word's
                                // simple numbering list type, compared by the enum name
                                // 'wdListSimpleNumbering', and a label equal to strNew2.
                                case "9":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListType.ToString() != "wdListSimpleNumbering"))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != strNew2))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                // Codes 10 and 11 only compare the label with strNew2. Codes 12
                                // and 13 from the label table have no case and reach default.
                                case "10":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != strNew2))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "11":
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != strNew2))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                default:
                                    e = false;
                                    break;
                            }
                            // The score is returned as soon as a matching paragraph passes. An
                            // unknown code clears e and records a failure.
                            if (e)
                                return fltScor;
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    // Reached only when no paragraph in the range contains the text, which counts
                    // as a failure.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // Any exception raised in the checks, such as from a range value that is not an
                // integer, ends here and scores 0 with an error record.
                WriteError(strBackError, strError);
                return 0;
            }
            // Only the positional branch reaches this test. e is false if any checked rank met a
            // code with no case.
            if (e)
                return fltScor;
            else
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //检测段落标题编号
        private float Duanluo_xianmudjfh(Document doc, DataRow r)
        {
            // A null row scores 0 before getruler is called.
            if (r == null) { return 0; }
            getruler(r);
            // These conversions run before the try, so a strStar or strEnd that is not an integer
            // throws to the caller rather than scoring 0.
            int star = Convert.ToInt32(strStar.Trim());
            int end = Convert.ToInt32(strEnd.Trim());
            // An end of 0 is not widened to the last paragraph here. With a star of 1 or more,
            // such a range counts as reversed and scores 0.
            if (doc.Paragraphs.Count < end)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // e works as in Duanluo_xianmubh: a code with no case clears it, and the final test
            // turns that into a failure.
            Boolean e = true;
            if (end < star)
                return 0;
            //自动转换
            string[] str = { "0", "1", "2", "3", "4", "5", "6", "7" };
            // Same label-to-code scheme as the numbering check above, with its own eight labels:
            // '1.1.' becomes '2' and '第二章' becomes '7'. No label equals a code string, so a value
            // converted on one pass is not converted again by a later pass.
            string[] strw = { "无", "1.1", "1.1.", "a.", "节 1.01标题2", "2_1.1", "A.", "第二章" };
            for (int i = 0; i < 8; i++)
            {
                if (strw[i] == strNew1)
                    strNew1 = str[i];
            }
            try
            {

                //循环比较
                for (int n = star; n <= end; n++)
                {
                    // Same rank-to-index mapping as in Duanluo_xianmubh: rank n becomes the Word
                    // index of the n-th non-blank paragraph, rebuilt on each pass.
                    int i = n;
                    int pbj = 1;
                    int[] aa = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        aa[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if ((doc.Paragraphs[j].Range.Text.Trim() == "") || (doc.Paragraphs[j].Range.Text == "\f"))
                        {
                        }
                        else
                            aa[j - 1] = pbj++;
                    }
                    for (int k = 0; k <= aa.Length; k++)
                    {
                        if (aa[k] == i)
                        {
                            i = k + 1;
                            break;
                        }
                    }
                    // Each code names one fixed label and keeps no running count. All paragraphs
                    // in the range must carry the same string, so under code 2 a range of three
                    // ranks passes only if each shows '1.1.'.
                    switch (strNew1)
                    {
                        case "0":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "1":
                            // Code 1 wants the bare label '1', with no trailing dot.
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "1")
                            {
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "2":
                            if (doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "1.1.")
                            {
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "3":
                            if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "1."))
                            {
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        // Codes 4 and 6 expect the parenthesized labels '(i)' and '(a)', and code
                        // 5 expects the five-level '1.1.1.1.1'.
                        case "4":
                            if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "(i)"))
                            {
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "5":
                            if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "1.1.1.1.1"))
                            {
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "6":
                            if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == "(a)"))
                            {
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "7":
                            // Code 7, the chapter style, wants its first number, "第一章".
                            if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() == ""))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            if ((doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != "第一章"))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        // An unknown code clears e but lets the loop finish. The failure is
                        // reported after the try.
                        default:
                            e = false;
                            break;
                    }
                }
            }
            catch
            {
                // An exception while reading paragraphs or list labels scores 0 with an error
                // record.
                WriteError(strBackError, strError);
                return 0;
            }
            // Reached only after every rank in the range was checked. The score depends on whether
            // any code fell to default.
            if (e)
                return fltScor;
            else
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        //检测段落拆分
        private float Duanluo_chaif(Document doc, DataRow r)
        {
            // Every early exit in this method records an error before returning 0, including this
            // null-row exit.
            if (r == null) { WriteError(strBackError, strError); return 0; }
            getruler(r);
            int star = Convert.ToInt32(strStar.Trim());
            int end = Convert.ToInt32(strEnd.Trim());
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
            // strNew2 holds one expected text per rank, joined by '~'. A value shorter than 2
            // characters is rejected at once.
            if (strNew2.Length < 2)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // The number of pieces must equal the number of ranks in star..end. For example, star
            // 2, end 4 and 'ab~cd~ef' give three of each.
            string[] str = strNew2.Split('~');
            if (end - star + 1 != str.Length)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // a walks through the pieces in step with n, pairing the first piece with rank star,
            // the second with star + 1, and so on.
            int a = 0;
            try
            {

                //循环比较
                for (int n = star; n <= end; n++)
                {
                    // Rank-to-index mapping as in the numbering checks, rebuilt on each pass.
                    int i = n;
                    int pbj = 1;
                    int[] aa = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        aa[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if ((doc.Paragraphs[j].Range.Text.Trim() == "") || (doc.Paragraphs[j].Range.Text == "\f"))
                        {
                        }
                        else
                            aa[j - 1] = pbj++;
                    }
                    for (int k = 0; k <= aa.Length; k++)
                    {
                        if (aa[k] == i)
                        {
                            i = k + 1;
                            break;
                        }
                    }
                    // The piece is looked for in the paragraph after the ranked one, Word index i
                    // + 1, and StringCount must report at least one occurrence in its trimmed
                    // text. If rank 2 maps to index 3, piece 'ab' is sought in paragraph 4.
                    if (StringCount(doc.Paragraphs[i + 1].Range.Text.Trim(), str[a++]) < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
            }
            catch
            {
                // Any exception while reading paragraphs or counting text scores 0 with an error
                // record.
                WriteError(strBackError, strError);
                return 0;
            }
            // Reached only when each piece was found after its ranked paragraph.
            return fltScor;
        }

        //水平、垂直分散对齐页面设置
        private float Yemian_Zhuangdingxianyyfw(Document doc, DataRow r)
        {
            // A null row records an error before returning 0.
            if (r == null) { WriteError(strBackError, strError); return 0; }
            getruler(r);
            // Only two scope names are accepted, '整篇文档' (whole document) and '插入点之后' (after the
            // insertion point). Any other strNew3 fails before the document is read.
            if (strNew3 != "整篇文档" && strNew3 != "插入点之后")
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                if (strNew3 == "整篇文档")
                {

                    // The whole-document scope requires top vertical alignment. It is compared by
                    // the enum's name, so the ToString text must be exactly 'wdAlignVerticalTop'.
                    if (doc.PageSetup.VerticalAlignment.ToString() != "wdAlignVerticalTop")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strNew3 == "插入点之后")
                {
                    // The after-insertion-point scope requires centered vertical alignment. Both
                    // scopes read the document's own PageSetup rather than a section's.
                    if (doc.PageSetup.VerticalAlignment.ToString() != "wdAlignVerticalCenter")
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
            }
            catch
            {
                // An exception while reading the page setup scores 0 with an error record.
                WriteError(strBackError, strError);
                return 0;
            }
            return fltScor;
        }

        //规定段落间距
        private float wenben_jianju(Document doc, DataRow r)
        {
            // A null row scores 0 before getruler is called.
            if (r == null) { return 0; }
            getruler(r);
            // As in Duanluo_xianmudjfh, the range is parsed outside the try, so a value that is
            // not an integer throws to the caller.
            int star = Convert.ToInt32(strStar.Trim());
            int end = Convert.ToInt32(strEnd.Trim());
            if (doc.Paragraphs.Count < end)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (end < star)
                return 0;
            // strNew1 picks the side. '前' checks space before each paragraph, '后' checks space
            // after, and anything else scores 0.
            if (strNew1 != "前" && strNew1 != "后")
                return 0;
            // te ends up as the bare number, and unit as '磅' (points) or '行' (lines). Centimetres
            // are converted to points, so only these two units reach the checks.
            string te = "";
            string unit = "";
            te = strNew2.Replace("厘米", "");
            // A '厘米' (centimetre) value converts at 28.35 points per centimetre, rounded to one
            // decimal. For example, '0.5厘米' gives 14.175, which formats as '14.2'. A number that
            // does not parse throws here, outside the try.
            if (te.Trim().Length < strNew2.Trim().Length)
            {
                unit = "磅";
                double tmp = Convert.ToDouble(te) * 28.35;
                te = tmp.ToString("###.#");
            }
            // te still equals strNew2 only if no earlier unit was stripped, so each later unit is
            // tried only while none has matched. '12磅' yields te '12' with unit '磅'.
            if (te == strNew2)
            {
                te = strNew2.Replace("磅", "");
                if (te.Trim().Length < strNew2.Trim().Length)
                {
                    unit = "磅";
                }
            }
            // '1.5行' yields te '1.5' with unit '行'.
            if (te == strNew2)
            {
                te = strNew2.Replace("行", "");
                if (te.Trim().Length < strNew2.Trim().Length)
                {
                    unit = "行";
                }
            }
            // A value with none of the three units leaves unit empty and scores 0. So does a
            // centimetre value of 0, because the '###.#' format prints zero as an empty string.
            if (te == "" || unit == "")
                return 0;


            try
            {

                //循环比较
                for (int n = star; n <= end; n++)
                {
                    // Rank-to-index mapping as in the other paragraph checks, rebuilt on each
                    // pass.
                    int i = n;
                    int pbj = 1;
                    int[] aa = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        aa[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if ((doc.Paragraphs[j].Range.Text.Trim() == "") || (doc.Paragraphs[j].Range.Text == "\f"))
                        {
                        }
                        else
                            aa[j - 1] = pbj++;
                    }
                    for (int k = 0; k <= aa.Length; k++)
                    {
                        if (aa[k] == i)
                        {
                            i = k + 1;
                            break;
                        }
                    }
                    if (strNew1 == "前")
                    {
                        if (unit == "磅")
                        {
                            // Points are compared as text at one decimal. Word's 14.175 and the
                            // rule's 14.2 both format as '14.2' and match, and 12 formats as '12'
                            // on both sides.
                            if (doc.Paragraphs[i].Range.ParagraphFormat.SpaceBefore.ToString("###.#") != Convert.ToDecimal(te).ToString("###.#"))
                                return 0;
                        }
                        if (unit == "行")
                        {
                            // Line units are compared exactly, as numbers, against the parsed
                            // value with no rounding.
                            if (doc.Paragraphs[i].Range.ParagraphFormat.LineUnitBefore != Convert.ToDouble(te))
                                return 0;
                        }
                    }
                    // The '后' side repeats the same two comparisons on SpaceAfter and
                    // LineUnitAfter.
                    if (strNew1 == "后")
                    {
                        if (unit == "磅")
                        {
                            if (doc.Paragraphs[i].Range.ParagraphFormat.SpaceAfter.ToString("###.#") != Convert.ToDecimal(te).ToString("###.#"))
                                return 0;
                        }
                        if (unit == "行")
                        {
                            if (doc.Paragraphs[i].Range.ParagraphFormat.LineUnitAfter != Convert.ToDouble(te))
                                return 0;
                        }
                    }
                }
            }
            catch
            {
                // A te that does not parse as a decimal, or an error while reading paragraph
                // formats, lands here.
                WriteError(strBackError, strError);
                return 0;
            }
            // Reached only when every paragraph in the range matched on the chosen side.
            return fltScor;
        }
        #endregion
    }
}
