/*
 * Each method here scores one rule about a PowerPoint presentation. It calls getruler(r), then
 * reads the rule's values from the class fields strSlider, strShape, strOld and strNew1 to
 * strNew3. It checks the matching background, shape, paragraph or section property through the
 * PowerPoint interop objects and returns fltScor when every check passes. Every failure path,
 * including a null row and any exception caught by the method's catch block, calls
 * WriteError(strBackError, strError) and returns 0, so a rule earns its full score or nothing. The
 * values live in shared fields, so getruler must run before any of them is read, and
 * Huandengpian_GDTCBJ also rewrites strNew1 in place.
 */
using System;
using System.Data;
using System.Linq;

namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// 幻灯片-更改图层背景
        /// </summary>
        private float Huandengpian_GDTCBJ(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // A missing rule row cannot be scored, so it is reported and earns 0 before getruler
            // is ever called.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // Loads the rule into the shared fields; every check below reads strSlider, strShape,
            // strOld and strNew1 to strNew3 only after this call.
            getruler(r);

            // Any exception in the checks goes to the catch below and scores 0, for example when a
            // non-numeric strSlider makes Convert.ToInt32 throw.
            try
            {
                #region
                // 渐变颜色
                string[] strChanges = new string[]
                {
                    "红日西斜",
                    "金乌坠地",
                    "暮霭沉沉",
                    "雨后初晴",
                    "极目远眺",
                    "漫漫黄沙",
                    "碧海青天",
                    "心如止水",
                    "熊熊火焰",
                    "薄雾浓云",
                    "茵茵绿原",
                    "孔雀开屏",
                    "麦浪滚滚",
                    "羊皮纸",
                    "红木",
                    "彩虹出油",
                    "彩虹出油II",
                    "金色年华",
                    "金色年华II",
                    "铜黄色",
                    "烙色",
                    "烙色II",
                    "银波荡漾",
                    "宝石蓝",
                    "有"

                };

                // Enum names lined up by index with strChanges: entry i of one list is paired with
                // entry i of the other. Both lists must keep the same order and the same length,
                // 25 entries each.
                string[] strCons = new string[]
                {
                    "msoGradientEarlySunset",
                    "msoGradientLateSunset",
                    "msoGradientNightfall",
                    "msoGradientDaybreak",
                    "msoGradientHorizon",
                    "msoGradientDesert",
                    "msoGradientOcean",
                    "msoGradientCalmWater",
                    "msoGradientFire",
                    "msoGradientFog",
                    "msoGradientMoss",
                    "msoGradientPeacock",
                    "msoGradientWheat",
                    "msoGradientParchment",
                    "msoGradientMahogany",
                    "msoGradientRainbow",
                    "msoGradientRainbowII",
                    "msoGradientGold",
                    "msoGradientGoldII",
                    "msoGradientBrass",
                    "msoGradientChrome",
                    "msoGradientChromeII",
                    "msoGradientSilver",
                    "msoGradientSapphire",
                    "msoPresetGradientMixed",
                    
                };
                // Turns a Chinese preset label in strNew1 into the enum name that
                // PresetGradientType.ToString() prints, e.g. "碧海青天" at index 6 becomes
                // "msoGradientOcean". The bound 25 is the length of both arrays. A value matching
                // no entry is left as it is, so strNew1 may already hold an enum name.
                for (int i = 0; i < 25; i++)
                {
                    // The trimmed value is compared, and on a match the shared field itself is
                    // overwritten, so all code after this loop sees the enum name instead of the
                    // label.
                    if (strNew1.Trim() == strChanges[i])
                    {
                        strNew1 = strCons[i];
                    }
                }
                #endregion

                // Slide numbers are 1-based, so strSlider may equal Slides.Count but not exceed
                // it. This runs even for "全部", which reads the slide master, so strSlider must
                // still parse as a number there.
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // "全部" checks the slide master background; any other strShape value checks the
                // background of the single slide numbered strSlider.
                if (strShape == "全部")
                {
                    // strOld names the fill kind; "单色" and "双色" carry no check, and only "预设"
                    // compares the preset gradient type.
                    switch (strOld.Trim())
                    {
                        case "单色":
                            break;
                        case "双色":
                            break;
                        case "预设":
                            // The mixed value (mapped from the label "有") stands for any preset:
                            // the rule fails only when the reported type is itself
                            // msoPresetGradientMixed. Every other preset must match exactly, e.g.
                            // strNew1 "msoGradientOcean" needs PresetGradientType to print that
                            // same name.
                            if (strNew1.Trim() == "msoPresetGradientMixed")
                            {
                                if (ppt.SlideMaster.Background.Fill.PresetGradientType.ToString() == strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (ppt.SlideMaster.Background.Fill.PresetGradientType.ToString() != strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        default:
                            break;
                    }


                    // strNew2 picks the expected GradientStyle by its label; an empty or
                    // unrecognised label skips the style check.
                    switch (strNew2.Trim())
                    {
                        case "横向":
                            if (ppt.SlideMaster.Background.Fill.GradientStyle.ToString() != "msoGradientHorizontal")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "纵向":
                            if (ppt.SlideMaster.Background.Fill.GradientStyle.ToString() != "msoGradientVertical")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "斜上":
                            if (ppt.SlideMaster.Background.Fill.GradientStyle.ToString() != "msoGradientDiagonalUp")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "斜下":
                            if (ppt.SlideMaster.Background.Fill.GradientStyle.ToString() != "msoGradientDiagonalDown")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "角部辐射":
                            if (ppt.SlideMaster.Background.Fill.GradientStyle.ToString() != "msoGradientFromCorner")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "从标题":
                            if (ppt.SlideMaster.Background.Fill.GradientStyle.ToString() != "msoGradientFromTitle")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        default:
                            break;
                    }
                    // GradientVariant prints as a plain number, so the digit string in strNew3 is
                    // compared directly, e.g. "3" passes only when the variant is 3. Only "1" to
                    // "4" are checked; anything else, including an empty value, skips this test.
                    switch (strNew3.Trim())
                    {
                        case "1":
                            if (ppt.SlideMaster.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "2":
                            if (ppt.SlideMaster.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "3":
                            if (ppt.SlideMaster.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "4":
                            if (ppt.SlideMaster.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {

                    // Convert.ToInt32 accepts leading and trailing whitespace, so the untrimmed
                    // strSlider gives the same slide number as the trimmed count check above.
                    Microsoft.Office.Interop.PowerPoint.Slide slide = ppt.Slides[Convert.ToInt32(strSlider)];
                    // Same preset check as the master branch, but against this slide's own
                    // background.
                    switch (strOld.Trim())
                    {
                        case "单色":
                            break;
                        case "双色":
                            break;
                        case "预设":
                            if (strNew1.Trim() == "msoPresetGradientMixed")
                            {
                                if (slide.Background.Fill.PresetGradientType.ToString() == strNew1.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (slide.Background.Fill.PresetGradientType.ToString() != strNew1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    #region
                    // The slide branch uses a different label set from the master branch. "路径",
                    // "矩形" and "射线" all require msoGradientFromCorner.
                    switch (strNew2.Trim())
                    {
                        case "线性":
                            // When strNew1 holds the horizon preset (after mapping) and no variant
                            // is given, "线性" accepts any of four linear styles: diagonal up,
                            // horizontal, diagonal down or vertical. In every other case "线性"
                            // demands exactly msoGradientHorizontal.
                            if (strNew1 == "msoGradientHorizon" & strNew3.Trim() == "")
                            {
                                // The empty block means the style is accepted; only a style
                                // outside these four reaches the error path.
                                if (slide.Background.Fill.GradientStyle.ToString() == "msoGradientDiagonalUp" || slide.Background.Fill.GradientStyle.ToString() == "msoGradientHorizontal" || slide.Background.Fill.GradientStyle.ToString() == "msoGradientDiagonalDown" || slide.Background.Fill.GradientStyle.ToString() == "msoGradientVertical")
                                {

                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {


                                if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientHorizontal")
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            break;
                        case "纵向":
                            if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientVertical")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "路径":
                            if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientFromCorner")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "矩形":
                            if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientFromCorner")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "射线":
                            if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientFromCorner")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "中心辐射":
                            if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientFromCenter")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "标题的阴影":
                            if (slide.Background.Fill.GradientStyle.ToString() != "msoGradientFromTitle")
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        default:
                            break;
                    }
                    #endregion

                    // Same variant check as in the master branch, read from the slide background
                    // instead.
                    switch (strNew3.Trim())
                    {
                        case "1":
                            if (slide.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "2":
                            if (slide.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "3":
                            if (slide.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "4":
                            if (slide.Background.Fill.GradientVariant.ToString() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Reached only when no check failed; unrecognised labels in strOld, strNew2 or
                // strNew3 add no check, so they never cause a failure.
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 幻灯片-对齐方式
        /// </summary>
        private float Huandengpian_Duiqfs(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);

            try
            {
                // Guards the 1-based Slides index below, so a too-large strSlider scores 0 through
                // the error path before the lookup.
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                Microsoft.Office.Interop.PowerPoint.Slide slide = ppt.Slides[Convert.ToInt32(strSlider)];

                // A non-empty strShape names one shape by its 1-based index. An empty one checks
                // every shape on the slide, so a slide with no shapes passes with nothing tested.
                if (strShape.Length > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes[Convert.ToInt32(strShape)];
                    // strNew1 holds the expected alignment label; a label outside the five cases
                    // checks nothing and the rule passes.
                    switch (strNew1.Trim())
                    {
                        case "左对齐":
                            if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignLeft)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "居中":
                            if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignCenter)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "右对齐":
                            if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignRight)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "两端对齐":
                            if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignJustify)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        case "分散对齐":
                            if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignDistribute)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // The first shape whose text alignment differs ends the method with 0, so a
                    // single mismatched shape fails the whole rule.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        switch (strNew1.Trim())
                        {
                            case "左对齐":
                                if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignLeft)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "居中":
                                if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignCenter)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "右对齐":
                                if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignRight)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "两端对齐":
                                if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignJustify)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "分散对齐":
                                if (shape.TextFrame.TextRange.ParagraphFormat.Alignment != Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignDistribute)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            default:
                                break;
                        }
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
        /// 幻灯片-缩进
        /// </summary>
        private float Huandengpian_ShuoJinJiBie(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);

            try
            {
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                Microsoft.Office.Interop.PowerPoint.Slide slide = ppt.Slides[Convert.ToInt32(strSlider)];
                // strShape is required here: an empty or non-numeric value makes Convert.ToInt32
                // throw, and the catch returns 0.
                Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes[Convert.ToInt32(strShape)];
                // Paragraphs(n, 1) selects only paragraph n (1-based) of the shape text. strOld is
                // the paragraph number, and strNew2 is the expected IndentLevel written as digits,
                // e.g. "2".
                if (shape.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strOld), 1).IndentLevel.ToString() != strNew2)
                {
                    WriteError(strBackError, strError);
                    return 0;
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
        /// 幻灯片-字体段后
        /// </summary>
        private float Huandengpian_ZitiDH(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);

            try
            {
                // Becomes true once any text shape meets the rule and is never reset, so one
                // matching shape is enough.
                bool boo = false;
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                Microsoft.Office.Interop.PowerPoint.Slide slide = ppt.Slides[Convert.ToInt32(strSlider)];
                // strShape must still be a valid shape number: an empty or non-numeric value
                // throws here and the rule scores 0.
                Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes[Convert.ToInt32(strShape)];
                // Scans every shape by 1-based index and keeps those whose text contains strNew3;
                // an empty strNew3 matches any text.
                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    // HasTextFrame is a tri-state value compared through its enum name, so shapes
                    // without a text frame are skipped before TextFrame is read.
                    if (slide.Shapes[i].HasTextFrame.ToString() == "msoTrue")
                    {
                        if (slide.Shapes[i].TextFrame.TextRange.Text.Contains(strNew3))
                        {
                            // strNew2 "大于" requires spacing after greater than 0, and an empty
                            // strNew2 requires exactly 0. Any other value leaves boo false, so the
                            // rule fails.
                            if (strNew2 == "大于")
                            {
                                // Paragraphs(start, length) gets strOld for both, so strOld "2"
                                // asks for two paragraphs starting at paragraph 2. SpaceAfter is
                                // printed and parsed as an integer, so a fractional value such as
                                // "6.5" makes Convert.ToInt32 throw and the rule scores 0.
                                if (Convert.ToInt32(slide.Shapes[i].TextFrame.TextRange.Paragraphs(Convert.ToInt32(strOld), Convert.ToInt32(strOld)).ParagraphFormat.SpaceAfter.ToString()) > 0)
                                {
                                    boo = true;
                                }
                            }
                            if (strNew2 == "")
                                if (Convert.ToInt32(slide.Shapes[i].TextFrame.TextRange.Paragraphs(Convert.ToInt32(strOld), Convert.ToInt32(strOld)).ParagraphFormat.SpaceAfter.ToString()) == 0)
                                {
                                    boo = true;
                                }
                        }
                    }
                }
                // Either no text shape containing strNew3 met the condition, or no shape contained
                // it at all.
                if (!boo)
                {
                    WriteError(strBackError, strError);
                    return 0;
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
        /// 幻灯片-字体项目符号
        /// </summary>
        private float Huandengpian_ZitiXMFH(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);

            try
            {
                // In the range case boo is reset for each matching shape, so the last matching
                // shape decides. In the single-paragraph case it only ever turns true, so any
                // matching shape is enough.
                bool boo = false;
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                Microsoft.Office.Interop.PowerPoint.Slide slide = ppt.Slides[Convert.ToInt32(strSlider)];
                // As in the spacing check, strShape must parse as a valid shape number or the rule
                // scores 0.
                Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes[Convert.ToInt32(strShape)];
                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    if (slide.Shapes[i].HasTextFrame.ToString() == "msoTrue")
                    {
                        if (slide.Shapes[i].TextFrame.TextRange.Text.Contains(strNew3))
                        {
                            // A non-empty strNew2 means every paragraph from strNew1 to strNew2
                            // must show a bullet; strNew1 "2" and strNew2 "4" test paragraphs 2, 3
                            // and 4. If strNew1 is greater than strNew2 the loop never runs and
                            // the shape counts as a match.
                            if (strNew2 != "")
                            {
                                boo = true;
                                for (int j = Convert.ToInt32(strNew1); j <= Convert.ToInt32(strNew2); j++)
                                {
                                    // Paragraphs(j, j) passes j as both start and length, the same
                                    // form as in the spacing check. Bullet.Visible is tri-state
                                    // and must print as msoTrue.
                                    if (slide.Shapes[i].TextFrame.TextRange.Paragraphs(j, j).ParagraphFormat.Bullet.Visible.ToString() != "msoTrue")
                                    {
                                        boo = false;
                                    }
                                }
                            }
                            else
                            {
                                // With no end number only paragraph strNew1 is tested, and a
                                // visible bullet there marks a match.
                                if (slide.Shapes[i].TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew1), Convert.ToInt32(strNew1)).ParagraphFormat.Bullet.Visible.ToString() == "msoTrue")
                                {
                                    boo = true;
                                }
                            }
                        }
                    }
                }
                if (!boo)
                {
                    WriteError(strBackError, strError);
                    return 0;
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
        /// 幻灯片-删除节
        /// </summary>
        private float Huandengpian_Jie(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);

            try
            {
                // strSlider here is a 1-based section index, not a slide number; a section that
                // does not exist makes the call throw, and the catch returns 0. The section name
                // must equal strOld exactly, without trimming.
                if (ppt.SectionProperties.Name(Convert.ToInt32(strSlider.Trim())) != strOld)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // SlidesCount prints as digits, so strNew3 holds the expected count, e.g. "3" for
                // a section of three slides.
                if (ppt.SectionProperties.SlidesCount(Convert.ToInt32(strSlider.Trim())).ToString() != strNew3)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // FirstSlide gives the 1-based index of the section's first slide, compared with
                // strNew1. The three checks run in order, and the first mismatch stops the method.
                if (ppt.SectionProperties.FirstSlide(Convert.ToInt32(strSlider.Trim())).ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // All three section properties matched the rule.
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
