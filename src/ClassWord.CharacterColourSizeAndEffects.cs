/*
 * Scores Word formatting rules on a document: each checker reads one rule row, maps a display name
 * for a colour, a point size or a text effect to the value Word reports, and then tests either
 * whole paragraphs or one chosen occurrence of a search string. getruler(r) runs first, and the
 * shared fields strStar and strEnd give a 1-based paragraph range counted over non-blank
 * paragraphs only, which each pass maps back to Word's paragraph numbers. The colour and size
 * checkers search paragraph text with spaces removed, so StrippedToRaw turns a hit back into raw
 * offsets before document positions are built from summed paragraph lengths. A pass returns
 * fltScor; failures return 0, and all but the null-row and reversed-range cases first call
 * WriteError(strBackError, strError). Any exception inside the checks ends the same way, through
 * the catch blocks. Word types such as Range are written fully qualified because the Word and
 * Excel interop namespaces are both imported and both define Range.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using System.Data;
using Microsoft.Office.Interop.Excel;

namespace GalneRa
{
    partial class ClassWord
    {
        // Turns an index in the text with spaces removed into the index in the text itself.
        private int StrippedToRaw(string text, int idx)
        {
            // A negative index, such as IndexOf's -1 for a miss, is returned unchanged so callers
            // can still see it as negative.
            if (idx < 0) { return idx; }
            int n = 0;
            // Counts only non-space characters in n. For text "a b" and idx 1, 'a' is stripped
            // index 0, the space is skipped, and 'b' at raw index 2 is stripped index 1, so the
            // result is 2.
            for (int c = 0; c < text.Length; c++)
            {
                if (text[c] == ' ') { continue; }
                if (n == idx) { return c; }
                n++;
            }
            // An index at or past the number of non-space characters maps to text.Length. For "a
            // b" with idx 5 the result is 3.
            return text.Length;
        }
       //获得字符颜色
        private float Wenben_Wenzizt_YS(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // max is used twice: first as the next number handed to a non-blank paragraph, then as
            // the hit index. count and sum are declared once, so they run on across every
            // paragraph of the rule range.
            int max = 1;
            int count = 0;
            int max1 = 0;
            int sum = 0;
            // A null row returns 0 without WriteError. The rule fields read below are only used
            // after getruler(r) has run.
            if (r == null) { return 0; } getruler(r);
            try
            {
                string[] stry1 = new string[] { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                string[] stry = new string[] { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                // stry and stry1 are parallel arrays of 34 entries each. A name with no match
                // leaves strNew1 as given, so a rule can also hold a wdColor name directly.
                for (int p = 0; p < 34; p++)
                {
                    if (stry[p] == strNew1.Trim())
                    {
                        strNew1 = stry1[p];
                        break;
                    }
                }
                // Convert.ToInt32 throws on text that is not a whole number; the catch then logs
                // the error and returns 0.
                int iStart = System.Convert.ToInt32(strStar.Trim());
                int iEnd = System.Convert.ToInt32(strEnd.Trim());
                int iCount = System.Convert.ToInt32(strNew2.Trim());
                // iEnd is checked against the raw paragraph count, which includes blank
                // paragraphs, even though rule numbers count only non-blank ones.
                if (doc.Paragraphs.Count < iEnd)
                {
                    WriteError(strBackError,strError);
                    return 0;
                }
                bool xs = true;
                // A reversed range returns 0 without calling WriteError.
                if (iEnd < iStart) { return 0; }
                // Every strOld other than "非" takes this whole-paragraph path, and the method
                // returns inside it.
                if (strOld.Trim() != "非")
                {
                    for (int o = iStart; o <= iEnd; o++)
                    {
                        max = 1;
                        //新增空白检查
                        int[] number = new int[doc.Paragraphs.Count];
                        // The paragraph map is rebuilt on every pass.
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            number[k - 1] = 0;
                        }
                        // Gives each paragraph that has visible text its 1-based ordinal and
                        // leaves 0 for blank or "\f" paragraphs. Trim strips the closing "\r", so
                        // an empty paragraph counts as blank. For paragraphs "Title", "", "Body"
                        // the map is {1, 0, 2}, so rule paragraph 2 becomes Word paragraph 3.
                        for (int p = 1; p <= doc.Paragraphs.Count; p++)
                        {
                            if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                            {
                                number[p - 1] = max++;
                            }
                        }
                        // If no non-blank paragraph carries ordinal o, po stays o and is used as a
                        // raw Word paragraph number.
                        int po = o;
                        for (int p = 0; p < number.Length; p++)
                        {
                            if (number[p] == o)
                            {
                                po = p + 1; break;
                            }
                        }//修改完毕
                        // The paragraph's whole-range Color is compared as text: a named WdColor
                        // value prints its member name (for example "wdColorRed"), and a value
                        // with no member name prints as a number and so never matches. The first
                        // paragraph that does not match ends the loop.
                        if (doc.Paragraphs[po].Range.Font.Color.ToString() != strNew1)
                        {
                            xs = false; break;
                        }
                    }
                    if (xs) { return fltScor; }
                    else
                    {
                        WriteError(strBackError,strError);
                        return 0;
                    }
                }
                // Reached only when strOld is "非". In each paragraph of the range, the iCount-th
                // occurrence of strNew3 (counted across paragraphs) is located and its colour is
                // tested.
                for (int iRule = iStart; iRule <= iEnd; iRule++)
                {
                    int i = iRule;
                    max = 1;
                    //新增空白检查
                    int[] number = new int[doc.Paragraphs.Count];
                    for (int k = 1; k <= doc.Paragraphs.Count; k++)
                    {
                        number[k - 1] = 0;
                    }
                    for (int p = 1; p <= doc.Paragraphs.Count; p++)
                    {
                        if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                        {
                            number[p - 1] = max++;
                        }
                    }
                    for (int p = 0; p < number.Length; p++)
                    {
                        if (number[p] == i)
                        {
                            i = p + 1; break;
                        }
                    }//修改完毕
                    // The search runs on text with spaces removed. For "a b cd" and strNew3 "cd",
                    // the stripped text "abcd" gives max = 2 and max1 = 4, both in stripped
                    // indexes.
                    max = doc.Paragraphs[i].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim());
                    max1 = max + strNew3.Trim().Length;
                    if (max >= 0)
                    {
                        // count is never reset, so only the occurrence that brings the running
                        // total to iCount is tested. Once count passes iCount, later paragraphs
                        // are searched but not tested. With iCount of 0 or less, count starts at 1
                        // and never equals it, so nothing is tested.
                        for (int j = 0; j <= iCount; j++)
                        {
                            count++;
                            if (count == iCount)
                            {
                                // sum is the number of characters before paragraph i. Each
                                // paragraph's Range.Text includes its closing paragraph mark, so
                                // this gives the paragraph's start position in the document.
                                for (int k = 1; k < i; k++)
                                {
                                    sum += doc.Paragraphs[k].Range.Text.Length;
                                }
                                // max1 - 1 is the stripped index of the last matched character.
                                // Mapping it to raw and adding 1 gives the raw end past it. For "a
                                // b cd" that is 5 + 1 = 6, and max maps from 2 to 4.
                                max1 = StrippedToRaw(doc.Paragraphs[i].Range.Text, max1 - 1) + 1;
                                max = StrippedToRaw(doc.Paragraphs[i].Range.Text, max);
                                max += sum;
                                max1 += sum;
                                // With sum 0 in the example, start is 5, end is 6 and start1 is 4.
                                // So r3 (4..6) is exactly "cd", while r1 and r2 begin one
                                // character later. Only r3 is tested below.
                                object start = max + 1;
                                object end = max1;
                                object end1 = max1 + 1;
                                object start1 = max;
                                Microsoft.Office.Interop.Word.Range r1 = doc.Range(ref start, ref end), r2 = doc.Range(ref start, ref end1), r3 = doc.Range(ref start1, ref end);
                                // ColorIndex prints WdColorIndex names such as "wdRed", so this
                                // branch is taken only when that text equals strNew1 exactly.
                                if (r3.Font.ColorIndex.ToString() == strNew1)
                                {
                                    if (!strNew1.Contains("Color"))
                                    {
                                        // Substring(7) removes the seven-character "wdColor"
                                        // prefix. A strNew1 shorter than seven characters throws
                                        // here, and the catch returns 0.
                                        string st = "wdColor" + strNew1.Substring(7, strNew1.Length - 7);
                                        // A Color whose text starts with "-" is a negative number
                                        // with no member name; that case also clears xs.
                                        if (r3.Font.Color.ToString().Substring(0, 1) == "-" || r3.Font.Color.ToString() == st)
                                        { xs = false; }
                                    }
                                    else
                                    {
                                        if (r3.Font.Color.ToString().Substring(0, 1) == "-")
                                        { xs = false; }
                                    }
                                }
                                else
                                {
                                    // For strNew1 "wdColorRed", "wd" plus the suffix gives
                                    // "wdRed". If either the index name or the Color name matches
                                    // the rule colour, xs is cleared, so in this mode the text
                                    // must not carry the named colour.
                                    if (!r3.Font.ColorIndex.ToString().Contains("Color"))
                                    {
                                        if (r3.Font.ColorIndex.ToString() == "wd" + strNew1.Substring(7, strNew1.Length - 7) || r3.Font.Color.ToString() == strNew1)
                                        { xs = false; }
                                    }
                                }
                                // Leaving the occurrence loop after the test means that at most
                                // one occurrence per paragraph is ever checked.
                                break;
                            }
                            else
                            {
                                // The next search starts one past the previous hit's index.
                                max = doc.Paragraphs[i].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim(), max + 1);
                                max1 = max + strNew3.Trim().Length;
                                if (max < 0) { break; }
                            }
                        }
                    }
                }
                // max holds the result of the last search in the last paragraph of the range. A
                // miss there fails the rule even if an earlier paragraph already passed the test.
                if (max < 0)
                {
                    xs = false;
                }
                if (xs)
                {
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError,strError);
                    return 0;
                }
            }
            catch
            {
                WriteError(strBackError,strError);
                return 0;
            }
        }
        //判断
        private float Wenben_Wenzizt_ZH(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Same working variables as the colour checker: max serves as the ordinal counter and
            // then as the hit index, while count and sum span the whole range.
            int max = 1;
            int count = 0;
            int max1 = 0;
            int sum = 0;
            if (r == null) { return 0; } getruler(r);
            try
            {
                // ss1 and ss are parallel arrays of 31 entries. A name becomes its point value as
                // text, so "小四" gives "12" and "五号" gives "10.5". Plain numbers such as "14" map
                // to themselves.
                string[] ss1 = new string[] { "8", "9", "10", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72", "初号", "小初", "一号", "小一", "二号", "小二", "三号", "小三", "四号", "小四", "五号", "小五", "六号", "小六", "七号", "八号" };
                float[] ss = new float[] { 8, 9, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72, 42, 36, 26, 24, 22, 18, 16, 15f, 14, 12, 10.5f, 9, 7.5f, 6.5f, 5.5f, 5 };
                for (int p = 0; p < 31; p++)
                {
                    if (ss1[p].Trim() == strNew1.Trim())
                    {
                        strNew1 = ss[p].ToString(); break;
                    }
                }
                int iStart = System.Convert.ToInt32(strStar.Trim());
                int iEnd = System.Convert.ToInt32(strEnd.Trim());
                // iCount chooses which occurrence of strNew3 is tested, and it is counted across
                // all paragraphs of the range.
                int iCount = System.Convert.ToInt32(strNew2.Trim());
                // Checked against the raw paragraph count, blank paragraphs included.
                if (doc.Paragraphs.Count < iEnd)
                {
                    WriteError(strBackError,strError);
                    return 0;
                }
                bool xs = true;
                // A reversed range returns 0 without WriteError.
                if (iEnd < iStart) { return 0; }
                // With "大", the matched text must be strictly larger than the target size. For a
                // target of 12, size 14 passes and size 12 clears xs.
                if (strOld.Trim() == "大")
                {
                    for (int oRule = iStart; oRule <= iEnd; oRule++)
                    {
                        int o = oRule;
                        max = 1;
                        //新增空白检查
                        int[] number = new int[doc.Paragraphs.Count];
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            number[k - 1] = 0;
                        }
                        for (int p = 1; p <= doc.Paragraphs.Count; p++)
                        {
                            // Same non-blank numbering as in the colour checker: ordinals for
                            // paragraphs with text, 0 for blank or "\f" ones.
                            if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                            {
                                number[p - 1] = max++;
                            }
                        }
                        for (int p = 0; p < number.Length; p++)
                        {
                            if (number[p] == o)
                            {
                                o = p + 1; break;
                            }
                        }//修改完毕
                        // The search runs on text with spaces removed, and StrippedToRaw converts
                        // the hit afterwards.
                        max = doc.Paragraphs[o].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim());
                        max1 = max + strNew3.Trim().Length;
                        if (max >= 0)
                        {
                            for (int j = 0; j <= iCount; j++)
                            {
                                count++;
                                if (count == iCount)
                                {
                                    for (int k = 1; k < o; k++)
                                    {
                                        sum += doc.Paragraphs[k].Range.Text.Length;
                                    }
                                    // Converts the stripped end and start back to raw offsets. For
                                    // "a b cd" and strNew3 "cd", this gives 6 and 4.
                                    max1 = StrippedToRaw(doc.Paragraphs[o].Range.Text, max1 - 1) + 1;
                                    max = StrippedToRaw(doc.Paragraphs[o].Range.Text, max);
                                    max += sum;
                                    max1 += sum;
                                    // Unlike the colour checker, start is the raw hit itself, so
                                    // r1 covers "cd" at 4..6 when sum is 0.
                                    object start = max;
                                    object end = max1;
                                    object end1 = max1 + 1;
                                    // The span r1 covers exactly the match, and r2 runs to one
                                    // character past its end. Only r1's size is tested.
                                    object start1 = max - 1;
                                    Microsoft.Office.Interop.Word.Range r1 = doc.Range(ref start, ref end), r2 = doc.Range(ref start, ref end1);
                                    // Both sides are parsed as numbers. A strNew1 that is neither
                                    // numeric nor in the table throws, and the catch returns 0.
                                    if (Convert.ToDouble(r1.Font.Size.ToString()) <= Convert.ToDouble(strNew1))
                                    { xs = false; }
                                    break;
                                }
                                else
                                {
                                    // The next search starts one past the previous start, so
                                    // overlapping occurrences are counted too.
                                    max = doc.Paragraphs[o].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim(), max + 1);
                                    max1 = max + strNew3.Trim().Length;
                                    if (max < 0) { break; }
                                }
                            }
                        }
                    }
                    // A miss in the final search of the last paragraph fails the rule.
                    if (max < 0)
                    {
                        xs = false;
                    }
                    if (xs)
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError,strError);
                        return 0;
                    }
                }
                // With "非", the matched text must not have the target size. The sizes are compared
                // as strings, so Word's 12 prints "12" and equals the mapped "12".
                if (strOld.Trim() == "非")
                {
                    for (int oRule = iStart; oRule <= iEnd; oRule++)
                    {
                        int o = oRule;
                        max = 1;
                        //新增空白检查
                        int[] number = new int[doc.Paragraphs.Count];
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            number[k - 1] = 0;
                        }
                        for (int p = 1; p <= doc.Paragraphs.Count; p++)
                        {
                            if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                            {
                                number[p - 1] = max++;
                            }
                        }
                        for (int p = 0; p < number.Length; p++)
                        {
                            if (number[p] == o)
                            {
                                o = p + 1; break;
                            }
                        }//修改完毕
                        // Same stripped-text search as the "大" branch. The rest of the flow is
                        // identical; only the size test differs.
                        max = doc.Paragraphs[o].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim());
                        max1 = max + strNew3.Trim().Length;
                        if (max >= 0)
                        {
                            for (int j = 0; j <= iCount; j++)
                            {
                                count++;
                                if (count == iCount)
                                {
                                    for (int k = 1; k < o; k++)
                                    {
                                        sum += doc.Paragraphs[k].Range.Text.Length;
                                    }
                                    max1 = StrippedToRaw(doc.Paragraphs[o].Range.Text, max1 - 1) + 1;
                                    max = StrippedToRaw(doc.Paragraphs[o].Range.Text, max);
                                    max += sum;
                                    max1 += sum;
                                    object start = max;
                                    object end = max1;
                                    object end1 = max1 + 1;
                                    object start1 = max - 1;
                                    Microsoft.Office.Interop.Word.Range r1 = doc.Range(ref start, ref end), r2 = doc.Range(ref start, ref end1);
                                    // Equal text means the size is the forbidden one, so xs is
                                    // cleared.
                                    if (r1.Font.Size.ToString() == strNew1)
                                    { xs = false; }
                                    break;
                                }
                                else
                                {
                                    max = doc.Paragraphs[o].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim(), max + 1);
                                    max1 = max + strNew3.Trim().Length;
                                    if (max < 0) { break; }
                                }
                            }
                        }
                    }
                    if (max < 0)
                    {
                        xs = false;
                    }
                    if (xs)
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError,strError);
                        return 0;
                    }
                }
                // With "定", the matched text must have exactly the target size, again compared as
                // text.
                if (strOld.Trim() == "定")
                {
                    for (int oRule = iStart; oRule <= iEnd; oRule++)
                    {
                        int o = oRule;
                        max = 1;
                        //新增空白检查
                        int[] number = new int[doc.Paragraphs.Count];
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            number[k - 1] = 0;
                        }
                        for (int p = 1; p <= doc.Paragraphs.Count; p++)
                        {
                            if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                            {
                                number[p - 1] = max++;
                            }
                        }
                        for (int p = 0; p < number.Length; p++)
                        {
                            if (number[p] == o)
                            {
                                o = p + 1; break;
                            }
                        }//修改完毕
                        max = doc.Paragraphs[o].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim());
                        max1 = max + strNew3.Trim().Length;
                        if (max >= 0)
                        {
                            for (int j = 0; j <= iCount; j++)
                            {
                                count++;
                                if (count == iCount)
                                {
                                    for (int k = 1; k < o; k++)
                                    {
                                        sum += doc.Paragraphs[k].Range.Text.Length;
                                    }
                                    max1 = StrippedToRaw(doc.Paragraphs[o].Range.Text, max1 - 1) + 1;
                                    max = StrippedToRaw(doc.Paragraphs[o].Range.Text, max);
                                    max += sum;
                                    max1 += sum;
                                    object start = max;
                                    object end = max1;
                                    object end1 = max1 + 1;
                                    object start1 = max - 1;
                                    Microsoft.Office.Interop.Word.Range r1 = doc.Range(ref start, ref end), r2 = doc.Range(ref start, ref end1);
                                    // Any size text that differs clears xs. For example, a target
                                    // of "10.5" against Word's "11" fails.
                                    if (r1.Font.Size.ToString() != strNew1)
                                    { xs = false; }
                                    break;
                                }
                                else
                                {
                                    max = doc.Paragraphs[o].Range.Text.Replace(" ", "").IndexOf(strNew3.Trim(), max + 1);
                                    max1 = max + strNew3.Trim().Length;
                                    if (max < 0) { break; }
                                }
                            }
                        }
                    }
                    if (max < 0)
                    {
                        xs = false;
                    }
                    if (xs)
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError,strError);
                        return 0;
                    }
                }
                // A strOld that matches none of the three modes is treated as a failure and
                // logged.
                WriteError(strBackError,strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError,strError);
                return 0;
            }
        }
        //判断文字效果
        private float Wenben_Wenzixg(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            int max = 1;
            int count = 0;
            int max1 = 0;
            int sum = 0;
            if (r == null) { return 0; } getruler(r);
            try
            {
                // Here stry1 holds the display names and stry the WdAnimation member names, the
                // reverse of the colour checker's naming. Both arrays have 7 entries.
                string[] stry1 = new string[] { "无", "赤水情深", "礼花绽放", "七彩霓虹", "闪烁背景", "乌龙绞柱", "亦真亦幻" };
                string[] stry = new string[] { "wdAnimationNone", "wdAnimationMarchingRedAnts", "wdAnimationSparkleText", "wdAnimationLasVegasLights", "wdAnimationBlinkingBackground", "wdAnimationMarchingBlackAnts", "wdAnimationShimmer" };
                // A name with no match leaves strNew1 as given, so the rule can also hold a member
                // name directly.
                for (int p = 0; p < 7; p++)
                {
                    if (stry1[p].Trim() == strNew1.Trim())
                    {
                        strNew1 = stry[p].ToString(); break;
                    }
                }
                // The range must parse as integers, otherwise the catch returns 0.
                int iStart = System.Convert.ToInt32(strStar.Trim());
                int iEnd = System.Convert.ToInt32(strEnd.Trim());
                int iCount = System.Convert.ToInt32(strNew2.Trim());
                // Checked against the raw paragraph count, blank paragraphs included.
                if (doc.Paragraphs.Count < iEnd)
                {
                    WriteError(strBackError,strError);
                    return 0;
                }
                bool xs = true;
                // A reversed range returns 0 without WriteError.
                if (iEnd < iStart) { return 0; }
                // With "段落", every paragraph of the range must carry the effect across its whole
                // range. The first mismatch stops the loop.
                if (strOld.Trim() == "段落")
                {
                    for (int oRule = iStart; oRule <= iEnd; oRule++)
                    {
                        int o = oRule;
                        max = 1;
                        //新增空白检查
                        int[] number = new int[doc.Paragraphs.Count];
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            number[k - 1] = 0;
                        }
                        for (int p = 1; p <= doc.Paragraphs.Count; p++)
                        {
                            // Same non-blank numbering as in the other checkers: ordinals for
                            // paragraphs with text, 0 for blank or "\f" ones.
                            if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                            {
                                number[p - 1] = max++;
                            }
                        }
                        for (int p = 0; p < number.Length; p++)
                        {
                            if (number[p] == o)
                            {
                                o = p + 1; break;
                            }
                        }//修改完毕
                        // Font.Animation prints the WdAnimation member name, which is compared
                        // with the mapped strNew1.
                        if (doc.Paragraphs[o].Range.Font.Animation.ToString() != strNew1)
                        {
                            xs = false; break;
                        }
                    }
                    if (xs) { return fltScor; }
                    else
                    {
                        WriteError(strBackError,strError);
                        return 0;
                    }
                }
                // In every other mode, strOld itself is the search text and strNew1 is the
                // required effect.
                for (int iRule = iStart; iRule <= iEnd; iRule++)
                {
                    int i = iRule;
                    max = 1;
                    //新增空白检查
                    int[] number = new int[doc.Paragraphs.Count];
                    for (int k = 1; k <= doc.Paragraphs.Count; k++)
                    {
                        number[k - 1] = 0;
                    }
                    for (int p = 1; p <= doc.Paragraphs.Count; p++)
                    {
                        if (doc.Paragraphs[p].Range.Text.Trim() != "" && doc.Paragraphs[p].Range.Text != "\f")
                        {
                            number[p - 1] = max++;
                        }
                    }
                    for (int p = 0; p < number.Length; p++)
                    {
                        if (number[p] == i)
                        {
                            i = p + 1; break;
                        }
                    }//修改完毕
                    // This search runs on the raw text, spaces included, so hit indexes are
                    // already raw offsets and StrippedToRaw is not needed.
                    max = doc.Paragraphs[i].Range.Text.IndexOf(strOld.Trim());
                    max1 = max + strOld.Trim().Length;
                    if (max >= 0)
                    {
                        for (int j = 0; j <= iCount; j++)
                        {
                            // count again runs across paragraphs, so only the occurrence that
                            // brings the running total to iCount is tested.
                            count++;
                            if (count == iCount)
                            {
                                for (int k = 1; k < i; k++)
                                {
                                    sum += doc.Paragraphs[k].Range.Text.Length;
                                }
                                // Adding sum, the length of all earlier paragraphs including their
                                // marks, turns paragraph offsets into document positions.
                                max += sum;
                                max1 += sum;
                                // r1 is exactly the matched text. r2 extends one character past
                                // its end, and r3 starts one character before it when there is one. For a match at
                                // document position 10 of length 3, these give r1 = 10..13, r2 =
                                // 10..14 and r3 = 9..13.
                                object start = max;
                                object end = max1;
                                object end1 = max1 + 1;
                                object start1 = max > 0 ? max - 1 : max;
                                Microsoft.Office.Interop.Word.Range r1 = doc.Range(ref start, ref end), r2 = doc.Range(ref start, ref end1), r3 = doc.Range(ref start1, ref end);
                                // Passing requires that r1 carries the effect while neither the
                                // wider r2 nor the earlier-starting r3 reports it. So the effect
                                // must begin and end exactly at the matched text. The r3 test is
                                // skipped when the match starts at position 0, since start1 then
                                // equals start.
                                if (r2.Font.Animation.ToString().Trim() == strNew1 || (max > 0 && r3.Font.Animation.ToString().Trim() == strNew1) || r1.Font.Animation.ToString().Trim() != strNew1)
                                {
                                    xs = false;
                                }
                                break;
                            }
                            else
                            {
                                // The next search starts at the end of the previous hit, so
                                // occurrences do not overlap. In "aaa", searching "aa" finds only
                                // index 0. There is no break on a miss here; later passes go on
                                // searching from max plus the search length.
                                max = doc.Paragraphs[i].Range.Text.IndexOf(strOld.Trim(), max + strOld.Trim().Length);
                                max1 = max + strOld.Trim().Length;
                            }
                        }
                    }
                }
                // The final search state of the last paragraph decides this: a negative max fails
                // the rule.
                if (max < 0)
                {
                    xs = false;
                }
                if (xs)
                {
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError,strError);
                    return 0;
                }
            }
            catch
            {
                // Any exception, such as a bad number or an out-of-range search start, is logged
                // and scores 0.
                WriteError(strBackError,strError);
                return 0;
            }
        }
    }
}
