/*
 * Scores formatting requirements of an open Word document: font colour, text orientation, footnote
 * and endnote settings and content, and superscript or subscript text. Each method first calls
 * getruler(r) and then reads its positions, labels and expected values from instance fields such
 * as strStar, strEnd, strOld, strNew1, strNew2 and strNew3. A method returns fltScor when the
 * document meets the requirement and 0 otherwise. Most failure paths, and every catch block, call
 * WriteError(strBackError, strError). Several checks overwrite strNew1 or strNew2 while turning a
 * Chinese label into a Word enum member name. The paragraph-range checks share one scheme: they
 * turn an ordinal counted over non-blank paragraphs into Word's 1-based paragraph index.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace GalneRa
{
    internal partial class ClassWord
    {
        /// <summary>
        /// 文本-颜色：文字颜色
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Wenben_yanse(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Checks the font colour of a paragraph chosen by the strOld mode. A null row returns
            // 0 without calling WriteError, unlike the footnote and endnote checks further down.
            if (r == null)
                return 0;
            // Must run before any field is read, because every test below takes its paragraph
            // positions, labels and expected values from instance fields.
            getruler(r);
            try
            {
                // strTemp1 and strTemp2 are parallel 34-entry tables: the label at index k in
                // strTemp2 maps to the WdColor member name at index k in strTemp1. For example,
                // "红色" at index 25 maps to "wdColorRed".
                string[] strTemp1 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                string[] strTemp2 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                // star and end go through Convert.ToInt32, so a non-numeric or empty value throws,
                // and the catch scores 0.
                int star = Convert.ToInt32(this.strStar.Trim());
                int end = Convert.ToInt32(this.strEnd.Trim());
                // This runs before the end == 0 substitution, so an end of 0 passes here and then
                // means "through the last paragraph".
                if (doc.Paragraphs.Count < end)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                // In a 12-paragraph document, an end of 0 becomes 12, so the range runs to the
                // last paragraph.
                if (end == 0)
                {
                    end = doc.Paragraphs.Count;
                }
                // This compares against the substituted end, so star 5 with end 0 in a
                // 12-paragraph document is accepted.
                if (end < star)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }

                string strColorNew = "";
                // The label lookup must succeed even in the RGB and "自定义" modes, which never use
                // the mapped name, because an empty result is rejected just below.
                for (int i = 0; i < 34; i++)
                {
                    if (strTemp2[i] == this.strNew1.Trim())
                    {
                        strColorNew = strTemp1[i];
                        break;
                    }
                }
                if (strColorNew == "")
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }

                // strOld chooses how the paragraph is found. "无定位" takes the first paragraph in
                // star..end whose text contains strNew3. "无定位段落" takes the first whose whole text
                // equals strNew3. Any other value treats star..end as ordinals over non-blank
                // paragraphs.
                if (this.strOld == "无定位")
                {
                    // Every branch inside a match returns, so only the first matching paragraph is
                    // judged. If no paragraph matches, control falls to the final return and the
                    // full score is given.
                    for (int i = star; i <= end; i++)
                    {
                        // Case and every space are ignored on both sides, so a strNew3 of "Hello
                        // World" matches a paragraph containing "helloworld".
                        if (doc.Paragraphs[i].Range.Text.Trim().ToLower().Replace(" ", "").Contains(this.strNew3.Trim().Replace(" ", "").ToLower()))
                        {
                            // strNew2 chooses the test. Text containing "RGB" compares an exact
                            // numeric colour, "段落" requires the colour not to be the named one,
                            // and anything else requires the named colour.
                            if (this.strNew2.Trim().ToString().Contains("RGB"))
                            {
                                // Three 3-digit decimal fields at offsets 4, 7 and 10 are combined
                                // as first + second·256 + third·65536. For example, fields 255,
                                // 000 and 128 give 255 + 0 + 8388608 = 8388863. The result
                                // overwrites strNew2, and a field shorter than expected throws
                                // into the catch.
                                this.strNew2 = Convert.ToString(Convert.ToDouble(this.strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(this.strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(this.strNew2.Trim().Substring(10, 3)) * 256 * 256);
                                // Font.Color.ToString() gives a WdColor member name when the value
                                // has one and the decimal number otherwise, so a custom colour is
                                // compared as digits.
                                if (doc.Paragraphs[i].Range.Font.Color.ToString() != this.strNew2.Trim())
                                {
                                    WriteError(this.strBackError, this.strError);
                                    return 0;
                                }
                                return this.fltScor;
                            }
                            if (this.strNew2 == "段落")
                            {
                                // Fails when the colour is the named one or its string form begins
                                // with a minus sign. Any other colour passes.
                                if (doc.Paragraphs[i].Range.Font.Color.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.Color.ToString().Substring(0, 1) == "-")
                                {
                                    WriteError(this.strBackError, this.strError);
                                    return 0;
                                }
                                return this.fltScor;
                            }
                            // A match on either the RGB-based Color or the palette ColorIndex is
                            // accepted. Removing "Color" turns "wdColorBlue" into "wdBlue", the
                            // matching WdColorIndex member name. The middle test compares
                            // ColorIndex with the unmodified name.
                            if (doc.Paragraphs[i].Range.Font.Color.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.ColorIndex.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.ColorIndex.ToString() == strColorNew.Replace("Color", ""))
                                return this.fltScor;
                            else
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                        }
                    }
                }
                else if (this.strOld == "无定位段落")
                {
                    // Applies the same three tests as the containment mode. The difference is that
                    // a paragraph is chosen only when its entire text equals strNew3 once spaces
                    // and carriage returns are removed, ignoring case.
                    for (int i = star; i <= end; i++)
                    {
                        // Removing "\r" also drops the paragraph mark that Word ends Range.Text
                        // with, so strNew3 does not need to include it.
                        if (doc.Paragraphs[i].Range.Text.Trim().ToLower().Replace(" ", "").Replace("\r", "") == this.strNew3.Trim().Replace(" ", "").Replace("\r", "").ToLower())
                        {
                            if (this.strNew2.Trim().ToString().Contains("RGB"))
                            {
                                this.strNew2 = Convert.ToString(Convert.ToDouble(this.strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(this.strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(this.strNew2.Trim().Substring(10, 3)) * 256 * 256);
                                if (doc.Paragraphs[i].Range.Font.Color.ToString() != this.strNew2.Trim())
                                {
                                    WriteError(this.strBackError, this.strError);
                                    return 0;
                                }
                                return this.fltScor;
                            }
                            if (this.strNew2 == "段落")
                            {
                                if (doc.Paragraphs[i].Range.Font.Color.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.Color.ToString().Substring(0, 1) == "-")
                                {
                                    WriteError(this.strBackError, this.strError);
                                    return 0;
                                }
                                return this.fltScor;
                            }
                            if (doc.Paragraphs[i].Range.Font.Color.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.ColorIndex.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.ColorIndex.ToString() == strColorNew.Replace("Color", ""))
                                return this.fltScor;
                            else
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                        }
                    }
                }
                else
                {
                    // Ordinal mode: every path in the body returns, so only ordinal star is
                    // checked, and end serves only to bound the range.
                    for (int i = star; i <= end; i++)
                    {
                        int count = 1;
                        // arrPNum holds, for each Word paragraph (slot j-1 for paragraph j), its
                        // ordinal among non-blank paragraphs, or 0 for a blank one. For example,
                        // the paragraphs "Title", "" and "Body" give [1, 0, 2].
                        int[] arrPNum = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            arrPNum[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            // A paragraph counts as blank when its text is only whitespace or
                            // exactly a form feed.
                            if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                            {
                                continue;
                            }
                            arrPNum[j - 1] = count++;
                        }

                        // Finds the slot holding ordinal i and turns it into Word's 1-based index.
                        // With [1, 0, 2], ordinal 2 sits in slot 2, so i becomes 3 and the empty
                        // paragraph is skipped.
                        for (int j = 0; j <= arrPNum.Length; j++)
                        {
                            if (arrPNum[j] == i)
                            {
                                i = j + 1;
                                break;
                            }
                        }
                        // "自定义" parses strNew2 with the same fixed-offset colour layout as above,
                        // but does not require "RGB" to appear in the text.
                        if (this.strOld.Trim() == "自定义")
                        {
                            this.strNew2 = Convert.ToString(Convert.ToDouble(this.strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(this.strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(this.strNew2.Trim().Substring(10, 3)) * 256 * 256);
                            if (doc.Paragraphs[i].Range.Font.Color.ToString() != this.strNew2.Trim())
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                            return this.fltScor;
                        }
                        // "非" passes for any colour other than the named one, as long as its
                        // string form does not begin with a minus sign.
                        if (this.strOld.Trim() == "非")
                        {
                            if (doc.Paragraphs[i].Range.Font.Color.ToString() == strColorNew || doc.Paragraphs[i].Range.Font.Color.ToString().Substring(0, 1) == "-")
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                            return this.fltScor;
                        }

                        // The default ordinal test compares only Font.Color with the WdColor name.
                        // Unlike the located modes, it does not consult ColorIndex.
                        if (doc.Paragraphs[i].Range.Font.Color.ToString() != strColorNew)
                        {
                            WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        return this.fltScor;
                    }
                }
                // Reached only in the two located modes when no paragraph in star..end matched
                // strNew3.
                return this.fltScor;
            }
            catch
            {
                // Any exception is reported and scored 0. Examples are a non-numeric position, a
                // paragraph index beyond the document, or a strNew2 too short for the Substring
                // calls.
                WriteError(this.strBackError, this.strError);
                return 0;
            }

        }

        /// <summary>
        /// 文本-文字方向：文字方向
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Wenben_WenZhifx(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Checks Range.Orientation for every ordinal paragraph from star to end, and every one
            // must match. A null row returns 0 without calling WriteError.
            if (r == null)
                return 0;
            getruler(r);
            try
            {
                // Parallel 5-entry tables: the label strTemp2[k] maps to the WdTextOrientation
                // name strTemp1[k]. So "右" maps to Downward, "上" to Horizontal, "下" to
                // HorizontalRotatedFarEast, "左" to Upward and "中" to VerticalFarEast.
                string[] strTemp1 = { "wdTextOrientationDownward", "wdTextOrientationHorizontal", "wdTextOrientationHorizontalRotatedFarEast", "wdTextOrientationUpward", "wdTextOrientationVerticalFarEast" };
                string[] strTemp2 = { "右", "上", "下", "左", "中" };
                int star = Convert.ToInt32(this.strStar.Trim());
                int end = Convert.ToInt32(this.strEnd.Trim());
                // There is no end == 0 substitution here, so an end of 0 with a star of 1 or more
                // fails the next test.
                if (doc.Paragraphs.Count < end)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                // Unlike the other rejections, this one returns 0 without calling WriteError.
                if (end < star)
                    return 0;
                // Despite its name, strColorNew holds the orientation member name here. An unknown
                // label leaves it empty and is rejected.
                string strColorNew = "";
                for (int i = 0; i < 5; i++)
                {
                    if (strTemp2[i] == this.strNew1.Trim())
                    {
                        strColorNew = strTemp1[i];
                        break;
                    }
                }
                if (strColorNew == "")
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }

                // Unlike the colour check, this loop visits each ordinal in star..end and stops on
                // the first mismatch.
                for (int i = star; i <= end; i++)
                {
                    int count = 1;
                    // Builds the same ordinal map as the colour check, with 0 for paragraphs that
                    // are blank or a form feed, and rebuilds it on each iteration.
                    int[] arrPNum = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        arrPNum[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                        {
                            continue;
                        }
                        arrPNum[j - 1] = count++;
                    }

                    // ruleI keeps the ordinal, so i can temporarily hold the Word paragraph index
                    // and then be restored, letting the for loop move on to the next ordinal.
                    int ruleI = i;
                    for (int j = 0; j <= arrPNum.Length; j++)
                    {
                        if (arrPNum[j] == i)
                        {
                            i = j + 1;
                            break;
                        }
                    }
                    // Orientation.ToString() gives the WdTextOrientation member name, which is
                    // compared exactly with the mapped name.
                    if (doc.Paragraphs[i].Range.Orientation.ToString() != strColorNew)
                    {
                        WriteError(this.strBackError, this.strError);
                        return 0;
                    }
                    // Without this restore, the loop would continue from the physical index plus
                    // one and skip ordinals whenever blank paragraphs come first.
                    i = ruleI;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }

        }

        /// <summary>
        /// 文本-脚注/尾注-直属文字位置 Options.FootnoteText:获取或设置 Word 为脚注中的文字选择的定位。
        ///可为以下 WdFootnoteOption 常量之一： 
        ///wdBeneathText 直属文字：文字下方 
        ///wdBottomOfPage 直属文字：页面底端
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_jiaozhuszwz(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {

            // Checks where the document places footnotes. Unlike the first two checks, a null row
            // is reported through WriteError.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // The switch uses strNew1 untrimmed. Any other value, including one of the labels
                // with extra spaces, skips the test and scores full.
                switch (this.strNew1)
                {
                    case "文字下方":
                        // Footnotes.Location.ToString() gives the WdFootnoteLocation member name,
                        // which is compared exactly.
                        if (doc.Footnotes.Location.ToString() != "wdBeneathText")
                        {
                            WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;
                    case "页面底端":
                        if (doc.Footnotes.Location.ToString() != "wdBottomOfPage")
                        {
                            WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本-脚注/尾注-编号格式 Option.NumberStyle:获取或设置 Word 为脚注选择的数字格式。
        ///可为以下 WdNoteNumberStyle 常量之一：
        ///wdNoteNumberStyleArabic 数字数字编号方式
        ///wdNoteNumberStyleArabicFullWidth 全角数字数字编号方式
        ///wdNoteNumberStyleLowercaseLetter 小写字母数字编号方式
        ///wdNoteNumberStyleUppercaseLetter 大写字母数字编号方式
        ///wdNoteNumberStyleUppercaseRoman 大写罗马数字数字编号方式
        ///wdNoteNumberStyleSymbol 符号数字编号方式
        ///WdNoteNumberStyle
        ///wdNoteNumberStyleKanji 中文数字编号方式
        ///wdNoteNumberStyleKanjiDigit 中文数字（二）数字编号方式
        ///wdNoteNumberStyleSimpChinNum2 简体中文数字（2）数字编号方式
        ///wdNoteNumberStyleChosung 韩国文字子音数字编号方式
        ///wdNoteNumberStyleCircleNum 圈号数字数字编号方式
        ///wdNoteNumberStyleKanjiTraditional 三菱 1904（全角中文数字）数字编号方式
        ///wdNoteNumberStyleLowercaseRoman 小写罗马数字数字编号方式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_jiaozhubhgs(Microsoft.Office.Interop.Word.Document doc, DataRow r)//脚注的编号格式
        {
            // Compares the document-wide footnote numbering style with a label or with a value
            // given directly.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Parallel 13-entry tables: a label in strTemp1 maps to the expected NumberStyle
                // string at the same index in strTemp2, so "iii" maps to
                // "wdNoteNumberStyleLowercaseRoman". The entries that are digit strings match only
                // when NumberStyle.ToString() produces those digits.
                string[] strTemp1 = { "123", "粗123", "abc", "ABC", "iii", "III", "*", "甲乙丙", "子丑寅", "壹贰叁", "一二三", "①②③", "㈠㈡㈢" };
                string[] strTemp2 = { "wdNoteNumberStyleArabic", "wdNoteNumberStyleArabicFullWidth", "wdNoteNumberStyleLowercaseLetter", "wdNoteNumberStyleUppercaseLetter", "wdNoteNumberStyleLowercaseRoman", "wdNoteNumberStyleUppercaseRoman", "wdNoteNumberStyleSymbol", "30", "31", "wdNoteNumberStyleSimpChinNum2", "39", "28", "29" };
                // A matched label is replaced in strNew1 by its mapped value. If nothing matches,
                // strNew1 keeps its value, so a WdNoteNumberStyle member name can be given
                // directly.
                for (int i = 0; i < 13; i++)
                {
                    if (strTemp1[i].Trim() == this.strNew1.Trim())
                    {
                        this.strNew1 = strTemp2[i].ToString();
                        break;
                    }
                }

                // When no label matched, strNew1 is compared untrimmed, so surrounding spaces make
                // the check fail.
                if (doc.Footnotes.NumberStyle.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本-脚注/尾注-脚注内容
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_jiaoZhuNeiRong(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Checks that the footnote numbered by strNew1 contains the text in strOld.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Footnotes is 1-based, and strNew1 is parsed as Int16. A non-numeric value, or a
                // number with no matching footnote, throws and scores 0. Carriage returns are
                // removed before the search, and an empty strOld matches any footnote, because
                // IndexOf of an empty string returns 0.
                if (doc.Footnotes[Convert.ToInt16(this.strNew1)].Range.Text.ToString().Replace("\r", "").IndexOf(this.strOld) < 0)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本-脚注/尾注-起始编号 
        /// Options.StartingNumber属性
        ///获取或设置用于脚注或尾注编号的起始编号。
        ///expression.StartingNumber
        //可使用一个有效 Long 值以在脚注或尾注编号中设置起始数字。 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_jiaozhuqsbh(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {

            // Checks the document's footnote starting number by exact string comparison.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strNew1 is not trimmed: "1" matches a start of 1, while " 1" or "01" does not.
                if (doc.Footnotes.StartingNumber.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本-脚注/尾注-编号方式
        /// Option.NumberingRule:获取或设置 Word 将在其中重新启动每一个脚注编号的框选或选定区域。
        ///可为以下 WdFootnoteNumbering 常量之一：
        ///wdRestartContinuous 不重新启动编号，在这种情况下，该文档所有页的脚注从 1 开始按顺序编号。
        ///wdRestartPage 每页重新编号
        ///wdRestartSection 每节重新编号
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_jiaozhubhfs(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Maps three labels to footnote restart rules. Any other strNew1 instead triggers a
            // text-position check on a paragraph.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // The trimmed label is replaced by the WdFootnoteNumbering member name, so for
                // example "每页重新编号" becomes "wdRestartPage".
                if (this.strNew1.Trim() == "每节重新编号")
                    this.strNew1 = "wdRestartSection";
                else if (this.strNew1.Trim() == "每页重新编号")
                    this.strNew1 = "wdRestartPage";
                else if (this.strNew1.Trim() == "连续编号")
                    this.strNew1 = "wdRestartContinuous";
                else
                {
                    // In Word paragraph strStar (a raw 1-based index, not an ordinal), the first
                    // occurrence of strNew1 at or after index 1 must sit at the offset given in
                    // strNew2. The text there must also equal strNew1, ignoring case. For example,
                    // with the text "Hello world", strNew1 "world" and strNew2 "6", IndexOf gives
                    // 6 and Substring(6, 5) is "world", so the check passes.
                    if (doc.Paragraphs[Convert.ToInt32(this.strStar.Trim())].Range.Text.IndexOf(this.strNew1, 1).ToString() != this.strNew2.Trim()
                        || doc.Paragraphs[Convert.ToInt32(this.strStar.Trim())].Range.Text.Substring(Convert.ToInt32(this.strNew2.Trim()), this.strNew1.Trim().Length).ToLower() != this.strNew1.Trim().ToLower())
                    {
                        WriteError(this.strBackError, this.strError);

                        return 0;
                    }

                    return this.fltScor;
                }
                // NumberingRule.ToString() gives the member name, which is compared with the
                // translated strNew1.
                if (doc.Footnotes.NumberingRule.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }


        /// <summary>
        /// 文本脚注/尾注其他-脚注
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_FootnoteContent(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Checks that the entire text of the footnote numbered by strStar equals strNew1.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Unlike the containment check, the whole Range.Text must equal strNew1 exactly,
                // including case, spacing and any trailing marks. The footnote number comes from
                // strStar, not strNew1.
                if (doc.Footnotes[Convert.ToInt16(this.strStar.Trim())].Range.Text.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }


        //尾注

        /// <summary>
        /// 文本-脚注/尾注-直属文字位置 
        /// Options.EndnotePosition属性
        /// 返回或设置Word将文档中尾注置于文档末尾还是置于节末尾。
        ///可为以下WdEndnoteLocation常量之一：
        ///wdEndOfSection（默认值）。置于节末尾
        ///wdEndOfDocument。置于文档末尾
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_weizhuszwz(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {

            // Checks where endnotes are placed, using the same scheme as the footnote placement
            // check.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // The switch uses strNew1 untrimmed, and any other value skips the test and scores
                // full.
                switch (this.strNew1)
                {
                    case "节的结尾":
                        // Endnotes.Location.ToString() gives the WdEndnoteLocation member name,
                        // which is compared exactly.
                        if (doc.Endnotes.Location.ToString() != "wdEndOfSection")
                        {
                            WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;
                    case "文档结尾":
                        if (doc.Endnotes.Location.ToString() != "wdEndOfDocument")
                        {
                            WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }
                return this.fltScor;
            }
            catch
            {


                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }
        /// <summary>
        /// 文本-脚注/尾注-编号格式 
        /// Option.NumberStyle:获取或设置 Word 为脚注选择的数字格式。
        ///可为以下 WdNoteNumberStyle 常量之一：
        ///wdNoteNumberStyleArabic 数字数字编号方式
        ///wdNoteNumberStyleArabicFullWidth 全角数字数字编号方式
        ///wdNoteNumberStyleLowercaseLetter 小写字母数字编号方式
        ///wdNoteNumberStyleUppercaseLetter 大写字母数字编号方式
        ///wdNoteNumberStyleUppercaseRoman 大写罗马数字数字编号方式
        ///wdNoteNumberStyleSymbol 符号数字编号方式
        ///WdNoteNumberStyle
        ///wdNoteNumberStyleKanji 中文数字编号方式
        ///wdNoteNumberStyleKanjiDigit 中文数字（二）数字编号方式
        ///wdNoteNumberStyleSimpChinNum2 简体中文数字（2）数字编号方式
        ///wdNoteNumberStyleChosung 韩国文字子音数字编号方式
        ///wdNoteNumberStyleCircleNum 圈号数字数字编号方式
        ///wdNoteNumberStyleKanjiTraditional 三菱 1904（全角中文数字）数字编号方式
        ///wdNoteNumberStyleLowercaseRoman 小写罗马数字数字编号方式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_weizhubhgs(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Compares the document-wide endnote numbering style with a label or with a value
            // given directly.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // This matches the footnote table, but edit the two tables separately.
                string[] strTemp1 = { "123", "粗123", "abc", "ABC", "iii", "III", "*", "甲乙丙", "子丑寅", "壹贰叁", "一二三", "①②③", "㈠㈡㈢" };
                string[] strTemp2 = { "wdNoteNumberStyleArabic", "wdNoteNumberStyleArabicFullWidth", "wdNoteNumberStyleLowercaseLetter", "wdNoteNumberStyleUppercaseLetter", "wdNoteNumberStyleLowercaseRoman", "wdNoteNumberStyleUppercaseRoman", "wdNoteNumberStyleSymbol", "30", "31", "wdNoteNumberStyleSimpChinNum2", "39", "28", "29" };
                // A matched label replaces strNew1. An unmatched value is kept as given, so a
                // member name can be supplied directly.
                for (int i = 0; i < 13; i++)
                {
                    if (strTemp1[i].Trim() == this.strNew1.Trim())
                    {
                        this.strNew1 = strTemp2[i].ToString();
                        break;
                    }
                }
                // This reads the endnote setting, which is separate from the footnote numbering
                // style checked by the footnote method.
                if (doc.Endnotes.NumberStyle.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {

                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本尾注-尾注-起始编号
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_weizhuqsbh(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {

            // Checks the endnote starting number as an exact untrimmed string, so "1" matches but
            // " 1" does not.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (doc.Endnotes.StartingNumber.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本尾注其他_尾注_编号方式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        private float Wenben_weizhubhfs(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Checks the endnote numbering rule against a label or a member name.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Only these two labels are translated. Any other strNew1 is compared as given, so
                // a member name such as "wdRestartPage" can be passed directly.
                if (this.strNew1.Trim() == "每节重新编号")
                    this.strNew1 = "wdRestartSection";
                if (this.strNew1.Trim() == "连续编号")
                    this.strNew1 = "wdRestartContinuous";
                if (doc.Endnotes.NumberingRule.ToString() != this.strNew1)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                return this.fltScor;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// 文本-脚注/尾注-编号方式尾注文字上下标设置
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Wenben_wenzisxb(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Checks that every occurrence of strNew2 in each ordinal paragraph from star to end
            // is entirely superscript or entirely subscript, as chosen by strNew1.
            if (r == null)
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                int star = Convert.ToInt32(this.strStar.Trim());
                int end = Convert.ToInt32(this.strEnd.Trim());
                // There is no end == 0 substitution, so an end of 0 with a star of 1 or more is
                // rejected by the end < star test below.
                if (doc.Paragraphs.Count < end)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                // Only the labels "上标" and "下标" are accepted. Any other strNew1 fails before the
                // document is inspected.
                if (this.strNew1 == "上标" || this.strNew1 == "下标")
                { }
                else
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                if (end < star)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
                // An empty target is rejected before the search below.
                if (this.strNew2.Trim() == "")
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }

                // Uses the same ordinal-to-paragraph mapping as the orientation check, saving and
                // restoring i around the lookup.
                for (int i = star; i <= end; i++)
                {
                    int count = 1;
                    int[] arrPNum = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        arrPNum[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                        {
                            continue;
                        }
                        arrPNum[j - 1] = count++;
                    }

                    int ruleI = i;
                    for (int j = 0; j <= arrPNum.Length; j++)
                    {
                        if (arrPNum[j] == i)
                        {
                            i = j + 1;
                            break;
                        }
                    }
                    // Offsets found in the text, trimmed only at its end, are used directly as
                    // character positions in the range.
                    string strTemp = doc.Paragraphs[i].Range.Text.TrimEnd();
                    // j1 is the length of the trimmed text, and the search ends once its start
                    // position reaches it.
                    int j1 = doc.Paragraphs[i].Range.Text.TrimEnd().Length;
                    int k1 = 0;
                    int l1 = 0;

                    // l1 is where the next search starts. After a match it moves to the match
                    // start plus one, so overlapping occurrences are all checked. For example, in
                    // "H2O2" with strNew2 "2", matches at offsets 1 and 3 check characters 2 and
                    // 4, and then l1 reaches 4 and the loop ends.
                    while (l1 < j1)
                    {
                        k1 = strTemp.IndexOf(this.strNew2, l1);
                        // When there is no further occurrence, l1 is set to j1 and then
                        // incremented, which ends the loop.
                        if (k1 < 0)
                            l1 = j1;
                        else if (k1 >= l1)
                        {
                            if (this.strNew1 == "上标")
                            {
                                // Characters is 1-based, so the zero-based offset k1 plus m1
                                // running from 1 to strNew2.Length addresses each character of the
                                // occurrence.
                                for (int m1 = 1; m1 <= this.strNew2.Length; m1++)
                                {
                                    // Word reports true as -1 for Font.Superscript. Any value of 0
                                    // or above, meaning false or the large value returned for
                                    // mixed formatting, therefore fails.
                                    if (doc.Paragraphs[i].Range.Characters[k1 + m1].Font.Superscript >= 0)
                                    {

                                        WriteError(this.strBackError, this.strError);
                                        return 0;
                                    }
                                }
                            }
                            if (this.strNew1 == "下标")
                            {
                                for (int m1 = 1; m1 <= this.strNew2.Length; m1++)
                                {
                                    // The same rule applies to Font.Subscript: only -1 (true) lets
                                    // a character pass.
                                    if (doc.Paragraphs[i].Range.Characters[k1 + m1].Font.Subscript >= 0)
                                    {
                                        WriteError(this.strBackError, this.strError);
                                        return 0;
                                    }
                                }
                            }
                            l1 = k1;
                        }
                        l1 = l1 + 1;
                    }
                    // Restores the ordinal so the for loop advances to the next one instead of
                    // continuing from the Word index.
                    i = ruleI;
                }
                // Also reached when strNew2 never occurs in any checked paragraph, because then no
                // character is tested.
                return this.fltScor;
            }
            catch
            {
                // Exceptions, such as a non-numeric position or a character index the range cannot
                // supply, are reported and scored 0.
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

    }
}
