/*
 * Scores one rule row against an open PowerPoint presentation through Office interop, with each
 * method checking one aspect: the design template, slide layouts, which slide holds a given text,
 * slide show settings, the background scheme color, or the background pattern fill. Every method
 * first rejects a null row, then calls getruler(r) and only afterwards reads the shared fields
 * strOld, strNew1, strNew2, strNew3, strSlider, strShape and fltScor. A passing check returns
 * fltScor. Every failure, including any exception caught by the method's catch, calls
 * WriteError(strBackError, strError) and returns 0. The layout, color-scheme and pattern checks
 * first translate Chinese option text through index-paired tables into interop enum names, then
 * compare those names with the ToString of the live value.
 */
using System;
using System.Linq;
using AxShockwaveFlashObjects;
using System.Data;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using MSWord = Microsoft.Office.Interop.Word;




namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// 幻灯片模盘判断
        /// </summary>
        /// <param name="ppt">工作簿ppt</param>
        /// <param name="r">一行改好得数据</param>
        /// <returns></returns>
        private float Huandengpian_Mob(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // A null row is rejected before getruler is called, so no field is read for it.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // getruler(r) runs outside the try block, so an exception from it reaches the caller
            // instead of becoming a 0 score; every field read below comes after this call.
            getruler(r);
            try
            {
                // A null strNew1 throws here and is caught, scoring 0; an empty or whitespace-only
                // value fails outright, even in the 任意 and 多种 modes that never read strNew1
                // afterwards.
                if (strNew1.Trim().Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // A presentation with no slides fails every mode, including the counting mode,
                // where zero distinct designs could otherwise have been compared.
                if (ppt.Slides.Count < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // strOld selects the mode: 任意 and 多种 test the template name, 等于 counts distinct
                // slide designs, and any other value, including empty, compares the template name
                // exactly.
                if (strOld == "任意")
                {
                    // Passes only when the normalized TemplateName contains neither office nor 主题;
                    // normalization trims, lowercases and removes spaces, so Office Theme becomes
                    // officetheme and fails.
                    if (!ppt.TemplateName.ToString().Trim().ToLower().Replace(" ", "").Contains("office") && !ppt.TemplateName.ToString().Trim().ToLower().Replace(" ", "").Contains("主题"))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld == "多种")
                {
                    // 多种 applies exactly the same template-name test as 任意; it does not count
                    // designs.
                    if (!ppt.TemplateName.ToString().Trim().ToLower().Replace(" ", "").Contains("office") && !ppt.TemplateName.ToString().Trim().ToLower().Replace(" ", "").Contains("主题"))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld == "等于")
                {
                    int n = 0;
                    // Slide indexes in the interop collection start at 1, so slide i is stored at
                    // lst[i - 1] and the array holds one name per slide.
                    string[] lst = new string[(ppt as _Presentation).Slides.Count];
                    for (int i = 1; i <= (ppt as _Presentation).Slides.Count; i++)
                    {
                        // Designs are told apart only by Design.Name, so two designs that share a
                        // name are counted once.
                        lst[i - 1] = (((ppt as _Presentation).Slides[i]) as _Slide).Design.Name.ToString();
                    }
                    // For each surviving name, every other copy is set to null, leaving one entry
                    // per distinct name. Example: [A, B, A] becomes [A, B, null].
                    for (int i = 0; i < lst.Length; i++)
                    {
                        for (int j = 0; j < lst.Length; j++)
                        {
                            if (lst[i] != null && lst[j] != null)
                            {
                                if (i != j)
                                {
                                    if (lst[i] == lst[j])
                                    {
                                        lst[j] = null;
                                    }
                                }
                            }
                        }
                    }
                    // Counts the non-null entries, which is the number of distinct designs; for
                    // [A, B, null] n is 2.
                    for (int i = 0; i < lst.Length; i++)
                    {
                        if (lst[i] != null)
                        {
                            n += 1;
                        }
                    }
                    // strNew1 must be an integer string; anything else makes Convert.ToInt32
                    // throw, which the catch turns into 0.
                    if (n == Convert.ToInt32(strNew1))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else
                {
                    // Case-insensitive exact match after trimming both sides; unlike the 任意 test,
                    // spaces inside the name are kept, so Office Theme does not equal OfficeTheme.
                    if (ppt.TemplateName.Trim().ToLower() == strNew1.Trim().ToLower())
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
            }
            catch
            {
                // Any exception in the checks above, such as a COM error or a failed integer
                // parse, is scored as a failure instead of being passed to the caller.
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// 幻灯片版式判断
        /// </summary>
        /// <param name="ppt">工作簿ppt</param>
        /// <param name="r">一行改好得数据</param>
        /// <returns></returns>
        private float Huandengpian_Bans(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // Same guard order as the template check: a null row, then after getruler an empty
            // strNew1 or an empty slide collection, all score 0.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);
            try
            {
                if (strNew1.Trim().Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                if (ppt.Slides.Count < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // A non-empty strOld switches to counting distinct layouts and comparing that
                // count with strNew1; an empty strOld instead checks that slides use one named
                // layout. A null strOld also takes the counting branch, because null differs from
                // the empty string.
                if (strOld != "")
                {
                    int n = 0;
                    // Layouts are stored as their PpSlideLayout enum names, so two slides count as
                    // the same layout only when their enum values match.
                    string[] lst = new string[(ppt as _Presentation).Slides.Count];
                    for (int i = 1; i <= (ppt as _Presentation).Slides.Count; i++)
                    {
                        if (((ppt as _Presentation).Slides[i] as _Slide).Layout.ToString() != null)
                        {
                            // n serves here as the next free position, filling lst from index 0 in
                            // slide order.
                            lst[n] = ((ppt as _Presentation).Slides[i] as _Slide).Layout.ToString();
                            n += 1;
                        }
                    }
                    // The same null-out pass as in the design count: each repeated layout name
                    // beyond one surviving copy is cleared.
                    for (int i = 0; i < lst.Length; i++)
                    {
                        for (int j = 0; j < lst.Length; j++)
                        {
                            if (lst[i] != null && lst[j] != null)
                            {
                                if (i != j)
                                {
                                    if (lst[i] == lst[j])
                                    {
                                        lst[j] = null;
                                    }
                                }
                            }
                        }
                    }
                    // n is reset because it was used as the fill position above; it now becomes
                    // the count of distinct layouts. Example: Title, Text, Text gives n = 2.
                    n = 0;
                    for (int i = 0; i < lst.Length; i++)
                    {
                        if (lst[i] != null)
                        {
                            n += 1;
                        }
                    }
                    // 大于 requires n to be strictly greater than strNew1; for example n = 2 with
                    // strNew1 = 2 fails.
                    if (strOld == "大于")
                    {
                        if (n > Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "大于等于")
                    {
                        // 大于等于 fails only when n is below strNew1, so n equal to strNew1 passes.
                        if (n < Convert.ToInt32(strNew1))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        else
                        {
                            return fltScor;
                        }
                    }
                    else if (strOld == "小于")
                    {
                        // 小于 requires n to be strictly less than strNew1; n = 2 with strNew1 = 2
                        // fails.
                        if (n < Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "小于等于")
                    {
                        // 小于等于 fails only when n exceeds strNew1, so equality passes.
                        if (n > Convert.ToInt32(strNew1))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        else
                        {
                            return fltScor;
                        }
                    }
                    else
                    {
                        // Any other non-empty strOld is treated as an equality test on the
                        // distinct-layout count.
                        if (n == Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                else
                {
                    // lst holds PpSlideLayout enum names and lst1 the Chinese layout labels at the
                    // same index; the two tables must stay aligned and equal in length, because
                    // the lookup below maps lst1[i] to lst[i].
                    string[] lst = new string[] { "ppLayoutTitle",
                                                  "ppLayoutText",
                                                  "ppLayoutTwoColumnText",
                                                  "ppLayoutTable",
                                                  "ppLayoutTextAndChart",
                                                  "ppLayoutVerticalTitleAndTextOverChart",
                                                  "ppLayoutOrgchart",
                                                  "ppLayoutChart",
                                                  "ppLayoutTextAndClipart",
                                                  "ppLayoutVerticalTitleAndText",
                                                  "ppLayoutVerticalText",
                                                  "ppLayoutBlank",
                                                  "ppLayoutTextAndObject",
                                                  "ppLayoutObjectAndText",
                                                  "ppLayoutLargeObject",
                                                  "ppLayoutObject",
                                                  "ppLayoutTextAndMediaClip",
                                                  "ppLayoutMediaClipAndText",
                                                  "ppLayoutObjectOverText",
                                                  "ppLayoutTextOverObject",
                                                  "ppLayoutTextAndTwoObjects",
                                                  "ppLayoutTwoObjectsAndText",
                                                  "ppLayoutTwoObjectsOverText",
                                                  "ppLayoutFourObjects",
                                                  "ppLayoutChartAndText",
                                                  "ppLayoutClipartAndText",
                                                  "ppLayoutClipArtAndVerticalText",
                                                  "ppLayoutTitleOnly",
                                                  "ppLayoutTwoObjects",
                                                  "ppLayoutObjectAndTwoObjects",
                                                  "ppLayoutTwoObjectsAndObject",
                                                  "ppLayoutContentWithCaption",
                                                  "ppLayoutPictureWithCaption",
                                                  "ppLayoutComparison",
                                                  "ppLayoutSectionHeader",
                                                  "ppLayoutCustom"};
                    // Index-paired with lst: for example 标题幻灯片 at index 0 maps to ppLayoutTitle,
                    // and 空白 at index 11 maps to ppLayoutBlank.
                    string[] lst1 = new string[] { "标题幻灯片",
                                                   "标题和文本",
                                                   "标题和两栏文本",
                                                   "标题和表格",
                                                   "标题，文本与图表",
                                                   "垂直排列标题且文本在图表之上",
                                                   "标题和图示或组织结构图",
                                                   "标题和图表",
                                                   "标题，文本与剪贴画",
                                                   "垂直排列标题与文本",
                                                   "标题和竖排文字",
                                                   "空白",
                                                   "标题，文本与内容",
                                                   "标题，内容与文本",
                                                   "内容",
                                                   "标题和内容",
                                                   "标题，文本与媒体剪辑",
                                                   "标题，媒体剪辑与文本",
                                                   "标题和内容在文本之上",
                                                   "标题和文本在内容之上",
                                                   "标题，文本与两项内容",
                                                   "标题，两项内容与文本",
                                                   "标题和两项内容在文本之上",
                                                   "标题和四项内容",
                                                   "标题，图表与文本",
                                                   "标题，剪贴画与文本",
                                                   "标题，剪贴画与竖排文字",
                                                   "仅标题",
                                                   "两栏内容",
                                                   "标题，一项大型内容和两项小型内容",
                                                   "标题，两项小型内容和一项大型内容",
                                                   "内容与标题",
                                                   "图片与标题",
                                                   "比较",
                                                   "节标题",
                                                   "页布局定制"};
                    // 36 is the length of both tables. The first label equal to the trimmed
                    // strNew1 replaces strNew1 with its enum name. When no label matches, strNew1
                    // keeps its text, so a row may also give the enum name directly, such as
                    // ppLayoutBlank.
                    for (int i = 0; i < 36; i++)
                    {
                        if (lst1[i].Trim() == strNew1.Trim())
                        {
                            strNew1 = lst[i].ToString();
                            break;
                        }
                    }
                    // With no slide number, every slide must report the target layout, and the
                    // first mismatch scores 0.
                    if (strSlider.Trim().Length == 0)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide sld in ppt.Slides)
                        {
                            if (sld.Layout.ToString() != strNew1.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    // With a slide number, only that slide is checked. strSlider must parse as an
                    // integer, and an index outside the slide range raises an exception that the
                    // catch turns into 0.
                    if (strSlider.Trim().Length > 0)
                    {
                        if (strNew1 == "ppLayoutCustom")
                        {
                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Layout.ToString() != strNew1.Trim() && ppt.Slides[Convert.ToInt32(strSlider.Trim())].CustomLayout.Name.ToString() != strNew1.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            // Other layouts are compared on the Layout enum name only.
                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Layout.ToString() != strNew1.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                    // Reached only when no slide checked above mismatched.
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// 幻灯片位置判断
        /// </summary>
        /// <param name="ppt">工作簿ppt</param>
        /// <param name="r">一行改好得数据</param>
        /// <returns></returns>
        private float Huandengpian_YiD(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);
            try
            {
                // strNew3 holds the text to locate and strNew1 the slide number it must be on; an
                // empty search text scores 0.
                if (strNew3.Trim().Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // The expected slide number must not exceed the slide count; a non-numeric strNew1
                // throws here and scores 0.
                if (ppt.Slides.Count < 1 || ppt.Slides.Count < Convert.ToInt32(strNew1.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // judge records whether any matching text was found; without it, a presentation
                // lacking the text entirely would pass.
                bool judge = false;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sld in ppt.Slides)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape slds in sld.Shapes)
                    {
                        // Shapes without a text frame are skipped before TextFrame is read.
                        if (slds.HasTextFrame == MsoTriState.msoTrue && slds.TextFrame.HasText.ToString() == "msoTrue")
                        {
                            // Compares the whole trimmed text of the shape's frame with strNew3,
                            // so a shape whose text merely contains strNew3 does not count.
                            if (slds.TextFrame.TextRange.Text.Trim() == strNew3.Trim())
                            {
                                judge = true;
                                // Every shape on every slide is examined, and every match must sit
                                // on the expected slide; a copy of the same text on any other
                                // slide scores 0 even when another copy is on the right slide.
                                if (sld.SlideIndex != Convert.ToInt32(strNew1))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                }
                // Passes when at least one match was found and none lay on another slide.
                if (judge)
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
        /// 幻灯片放映方式判断
        /// </summary>
        /// <param name="ppt">工作簿ppt</param>
        /// <param name="r">一行改好得数据</param>
        /// <returns></returns>
        private float Huandengpian_FYFangS(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);
            try
            {
                // An empty presentation fails before any setting is inspected.
                if (ppt.Slides.Count < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // strSlider names the expected show type; a value outside the three cases skips
                // the show-type test and moves on to the other settings.
                switch (strSlider)
                {
                    case "演讲者放映":
                        // 演讲者放映 requires ShowType to equal ppShowTypeSpeaker exactly.
                        if (ppt.SlideShowSettings.ShowType != PpSlideShowType.ppShowTypeSpeaker)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "观众自行浏览":
                        // A ShowType name longer than ppShowTypeWindow (16 characters) passes only
                        // if dropping its last character leaves ppShowTypeWindow. For example,
                        // ppShowTypeSpeaker (17 characters) becomes ppShowTypeSpeake and fails.
                        if (ppt.SlideShowSettings.ShowType.ToString().Length > PpSlideShowType.ppShowTypeWindow.ToString().Length)
                        {
                            if (ppt.SlideShowSettings.ShowType.ToString().Substring(0, ppt.SlideShowSettings.ShowType.ToString().Length - 1) != PpSlideShowType.ppShowTypeWindow.ToString())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (ppt.SlideShowSettings.ShowType == PpSlideShowType.ppShowTypeWindow || ppt.SlideShowSettings.ShowType.ToString() == "4")
                        {
                        }
                        else
                        {
                            // Reached for names no longer than ppShowTypeWindow that are neither
                            // ppShowTypeWindow nor the text 4; for example, ppShowTypeKiosk ends
                            // here and scores 0.
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                    case "在展台浏览":
                        // 在展台浏览 requires ShowType to equal ppShowTypeKiosk.
                        if (ppt.SlideShowSettings.ShowType != PpSlideShowType.ppShowTypeKiosk)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        break;
                }
                // A strShape of 是 fails only on an explicit msoFalse loop flag, and 否 fails only
                // on msoTrue; any other strShape skips the loop test.
                if (strShape == "是")
                {
                    if (ppt.SlideShowSettings.LoopUntilStopped == MsoTriState.msoFalse)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strShape == "否")
                {
                    if (ppt.SlideShowSettings.LoopUntilStopped == MsoTriState.msoTrue)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strNew1 == "是")
                {
                    if (ppt.SlideShowSettings.ShowWithNarration == MsoTriState.msoTrue)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strNew1 == "否")
                {
                    if (ppt.SlideShowSettings.ShowWithNarration == MsoTriState.msoFalse)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strNew2 == "是")
                {
                    if (ppt.SlideShowSettings.ShowWithAnimation == MsoTriState.msoTrue)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (strNew2 == "否")
                {
                    if (ppt.SlideShowSettings.ShowWithAnimation == MsoTriState.msoFalse)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // Reached when every requested setting matched; options left at values other than
                // 是 or 否 impose no condition.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// 背景判断
        /// </summary>
        /// <param name="ppt">工作簿ppt</param>
        /// <param name="r">一行改好得数据</param>
        /// <returns></returns>
        private float Huandengpian_Beij(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);
            try
            {
                // lst holds Chinese color-scheme labels and lst1 the PpColorSchemeIndex names at
                // the same index; both have nine entries, matching the loop bound below.
                string[] lst = new string[]{"按背景配色方案",
                                            "按文本和线条配色方案",
                                            "按阴影配色方案",
                                            "按标题文本配色方案",
                                            "按填充配色方案",
                                            "按强调文字配色方案",
                                            "按强调文字和超级连接配色方案",
                                            "按强调文字和尾随超级连接配色方案",
                                            "自动设置背景颜色"};
                string[] lst1 = new string[]{"ppBackground",
                                             "ppForeground",
                                             "ppShadow",
                                             "ppTitle",
                                             "ppFill",
                                             "ppAccent1",
                                             "ppAccent2",
                                             "ppAccent3",
                                             "ppNotSchemeColor"};
                // Replaces a matching label with its enum name. No break is needed, because once
                // strNew1 is replaced it no longer equals any later Chinese label. Unmatched text
                // is kept, so ppAccent1 can be given directly.
                for (int i = 0; i < 9; i++)
                {

                    if (strNew1.Trim() == lst[i])
                        strNew1 = lst1[i];
                }
                // strSlider is parsed even when strNew3 is 全部, so it must hold an integer in every
                // case. An empty or non-numeric value throws and scores 0, and a number above the
                // slide count fails.
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // 全部 checks every slide's background foreground scheme color; any other strNew3
                // checks only the slide numbered strSlider.
                if (strNew3.Trim() == "全部")
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide lsts in ppt.Slides)
                    {
                        // The scheme color is compared by enum name; for example, a slide
                        // reporting ppAccent1 matches the label 按强调文字配色方案.
                        if (lsts.Background.Fill.ForeColor.SchemeColor.ToString() != strNew1.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        if (strNew2 == "是")
                        {
                            if (lsts.DisplayMasterShapes == MsoTriState.msoTrue)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2 == "否")
                        {
                            if (lsts.DisplayMasterShapes == MsoTriState.msoFalse)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                    }
                }
                else
                {
                    // Indexing is 1-based. A strSlider of 0 or below passes the count check above
                    // but raises an exception here, which the catch turns into 0.
                    Microsoft.Office.Interop.PowerPoint.Slide lsts = ppt.Slides[Convert.ToInt32(strSlider)];
                    if (lsts.Background.Fill.ForeColor.SchemeColor.ToString() != strNew1.Trim())
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (strNew2 == "是")
                    {
                        if (lsts.DisplayMasterShapes == MsoTriState.msoTrue)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    if (strNew2 == "否")
                    {
                        if (lsts.DisplayMasterShapes == MsoTriState.msoFalse)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                // Reached only when every checked slide matched.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// 文理填充背景
        /// </summary>
        /// <param name="ppt">工作簿ppt</param>
        /// <param name="r">一行改好得数据</param>
        /// <returns></returns>
        private float Huandengpian_WLTCBJ(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);
            try
            {
                // lst holds Chinese pattern labels and lst1 the MsoPatternType names at the same
                // index; both hold 48 entries, matching the loop bound below.
                string[] lst = new string[]{"5%",
                                            "10%",
                                            "20%",
                                            "25%",
                                            "30%",
                                            "40%",
                                            "50%",
                                            "60%",
                                            "70%",
                                            "75%",
                                            "80%",
                                            "90%",
                                            "浅色下对角线",
                                            "浅色上对角线",
                                            "深色下对角线",
                                            "深色上对角线",
                                            "宽下对角线",
                                            "宽上对角线",
                                            "浅色竖线",
                                            "浅色横线",
                                            "窄竖线",
                                            "窄横线",
                                            "深色竖线",
                                            "深色横线",
                                            "下对角虚线",
                                            "上对角虚线",
                                            "横虚线",
                                            "竖虚线",
                                            "小纸屑",
                                            "大纸屑",
                                            "之字形",
                                            "波浪线",
                                            "对角砖形",
                                            "横向砖形",
                                            "编织物",
                                            "苏格兰方格呢",
                                            "草皮",
                                            "虚线网格",
                                            "点式菱形",
                                            "瓦形",
                                            "棚架",
                                            "球体",
                                            "小网格",
                                            "大网格",
                                            "小棋盘",
                                            "大棋盘",
                                            "轮廓式菱形",
                                            "实心菱形"};

                string[] lst1 = new string[]{"msoPattern5Percent",
                                             "msoPattern10Percent",
                                             "msoPattern20Percent",
                                             "msoPattern25Percent",
                                             "msoPattern30Percent",
                                             "msoPattern40Percent",
                                             "msoPattern50Percent",
                                             "msoPattern60Percent",
                                             "msoPattern70Percent",
                                             "msoPattern75Percent",
                                             "msoPattern80Percent",
                                             "msoPattern90Percent",
                                             "msoPatternLightDownwardDiagonal",
                                             "msoPatternLightUpwardDiagonal",
                                             "msoPatternDarkDownwardDiagonal",
                                             "msoPatternDarkUpwardDiagonal",
                                             "msoPatternWideDownwardDiagonal",
                                             "msoPatternWideUpwardDiagonal",
                                             "msoPatternLightVertical",
                                             "msoPatternLightHorizontal",
                                             "msoPatternNarrowVertical",
                                             "msoPatternNarrowHorizontal",
                                             "msoPatternDarkVertical",
                                             "msoPatternDarkHorizontal",
                                             "msoPatternDashedDownwardDiagonal",
                                             "msoPatternDashedUpwardDiagonal",
                                             "msoPatternDashedHorizontal",
                                             "msoPatternDashedVertical",
                                             "msoPatternSmallConfetti",
                                             "msoPatternLargeConfetti",
                                             "msoPatternZigZag",
                                             "msoPatternWave",
                                             "msoPatternDiagonalBrick",
                                             "msoPatternHorizontalBrick",
                                             "msoPatternWeave",
                                             "msoPatternPlaid",
                                             "msoPatternDivot",
                                             "msoPatternDottedGrid",
                                             "msoPatternDottedDiamond",
                                             "msoPatternShingle",
                                             "msoPatternTrellis",
                                             "msoPatternSphere",
                                             "msoPatternSmallGrid",
                                             "msoPatternLargeGrid",
                                             "msoPatternSmallCheckerBoard",
                                             "msoPatternLargeCheckerBoard",
                                             "msoPatternOutlinedDiamond",
                                             "msoPatternSolidDiamond"};

                // Maps a matching label to its enum name, so 5% becomes msoPattern5Percent. 任意
                // appears in neither table, so it passes through the loop unchanged and selects
                // the any-pattern branch below.
                for (int i = 0; i < 48; i++)
                {
                    if (strNew1.Trim() == lst[i])
                        strNew1 = lst1[i];
                }
                // As in the scheme-color check, strSlider must parse as an integer even for 全部; a
                // non-numeric value or one above the slide count scores 0.
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // 任意 accepts any pattern except msoPatternMixed; otherwise the Pattern enum name
                // must equal strNew1 exactly.
                if (strNew1 == "任意")
                {
                    if (strNew3.Trim() == "全部")
                    {
                        // For all slides, the slide master's Pattern is read; for a single slide,
                        // that slide's Pattern is read. Both are compared by enum name.
                        if (ppt.SlideMaster.Background.Fill.Pattern.ToString() == "msoPatternMixed")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        // 1-based slide lookup; an index below 1 raises an exception and scores 0
                        // through the catch.
                        Microsoft.Office.Interop.PowerPoint.Slide lsts = ppt.Slides[Convert.ToInt32(strSlider)];
                        if (lsts.Background.Fill.Pattern.ToString() == "msoPatternMixed")
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                else
                {
                    if (strNew3.Trim() == "全部")
                    {
                        // The expected pattern is compared with the master's Pattern name, so a
                        // pattern name from lst1 matches only if the master reports the same
                        // enum name.
                        if (ppt.SlideMaster.Background.Fill.Pattern.ToString() != strNew1.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide lsts = ppt.Slides[Convert.ToInt32(strSlider)];
                        if (lsts.Background.Fill.Pattern.ToString() != strNew1.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                // Reached when the selected background matched.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }


    }
}
