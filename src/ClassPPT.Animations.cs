/*
 * Checks the animation settings of a PowerPoint presentation against one rule row and returns a
 * score. Huandengpian_Dongh passes the row to getruler, then reads the rule fields strSlider,
 * strShape, strOld, strNew1, strNew2, strNew3 and fltScor. From which of these are blank or hold
 * marker words, it picks one of four checks: a count over the whole deck, a count of animated
 * pictures on one slide, a has-animation test, or an entry-effect name test. Each check compares
 * the rule values with interop values such as AnimationSettings.Animate and EntryEffect, turned
 * into their enum member names. A pass returns fltScor; a failure or any exception calls
 * WriteError(strBackError, strError) and returns 0.
 */
using System;
using System.Linq;
using System.Data;
using PPT = Microsoft.Office.Interop.PowerPoint;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// Returns fltScor when the rule in r holds for ppt, otherwise 0, and every failing path
        /// first calls WriteError(strBackError, strError). Slide and shape numbers taken from the
        /// rule are used directly as indexes into the interop Slides and Shapes collections, so
        /// they count from 1.
        /// </summary>
        private float Huandengpian_Dongh(PPT.Presentation ppt, System.Data.DataRow r)
        {
            // A missing row cannot be checked, so it scores 0 without calling getruler or touching
            // the presentation.
            if (r == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
            else
            {
                // Runs before any branch below, and every branch reads the rule fields strSlider,
                // strShape, strOld, strNew1, strNew2, strNew3 and fltScor after this call.
                getruler(r);
                // Each Convert.ToInt32 below throws on a non-numeric rule value. The catch at the
                // end turns that into WriteError and 0, so a malformed rule fails the check
                // instead of stopping the caller.
                try
                {
                    int i, j, intCount;

                    // Whole-deck count, used when no slide or shape is given but strOld holds a
                    // comparison word. intCount becomes either the number of animated shapes or
                    // the number of distinct entry effects among them, and is then compared with
                    // strNew1.
                    if (strSlider == "" && strShape == "" && strOld != "")
                    {
                        {
                            // This first pass only sizes strLine, with one slot per shape across
                            // all slides, so the array can hold an entry for every shape that
                            // turns out to be animated.
                            intCount = 0;

                            // Slides and Shapes are indexed from 1, hence loops that run from 1 to
                            // Count inclusive here and throughout the method.
                            for (i = 1; i <= ppt.Slides.Count; i++)
                            {
                                for (j = 1; j <= ppt.Slides[i].Shapes.Count; j++)
                                {

                                    {
                                        intCount = intCount + 1;


                                    }
                                }
                            }

                            string[] strLine = new string[intCount];
                            // Reset so it can serve as the write position. After the loop it
                            // equals the number of animated shapes, and every slot past it stays
                            // null.
                            intCount = 0;
                            for (i = 1; i <= ppt.Slides.Count; i++)
                            {
                                for (j = 1; j <= ppt.Slides[i].Shapes.Count; j++)
                                {
                                    // Animate is an MsoTriState, so ToString gives its member
                                    // name. Only shapes reading msoTrue add their EntryEffect
                                    // name, such as "ppEffectFlyFromLeft", to strLine.
                                    if (ppt.Slides[i].Shapes[j].AnimationSettings.Animate.ToString() == "msoTrue")
                                    {
                                        strLine[intCount] = ppt.Slides[i].Shapes[j].AnimationSettings.EntryEffect.ToString();
                                        intCount = intCount + 1;


                                    }
                                }
                            }
                            // When strNew2 is 个数 the raw count of animated shapes is kept. Any
                            // other value switches to counting distinct effect names.
                            if (strNew2 != "个数")
                            {


                                // Nulls every later copy of each effect name, so only the first
                                // occurrence survives. For example, animated shapes with
                                // FlyFromLeft, FlyFromLeft and WipeDown leave FlyFromLeft, null,
                                // WipeDown.
                                for (i = 0; i < strLine.Length; i++)
                                {
                                    for (int k = 0; k < strLine.Length; k++)
                                    {
                                        if (strLine[i] != null)
                                        {
                                            if (strLine[k] != null)
                                            {
                                                if (i != k)
                                                {
                                                    if (strLine[i] == strLine[k])
                                                    {
                                                        strLine[k] = null;
                                                    }
                                                }
                                            }
                                        }
                                    }



                                }

                                // Counts the surviving names. Unused slots at the end are null
                                // too, so they are not counted; the example above gives 2.
                                intCount = 0;
                                for (i = 0; i < strLine.Length; i++)
                                {
                                    if (strLine[i] != null)
                                    {
                                        intCount = intCount + 1;
                                    }
                                }


                            }

                            // strOld picks the comparison against strNew1: 大于 is >, 大于等于 is >=, 小于
                            // is <, 小于等于 is <=. For example, intCount 2 with 大于等于 and strNew1 "2"
                            // returns fltScor.
                            if (strOld == "大于")
                            {
                                if (intCount > Convert.ToInt32(strNew1))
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
                                if (intCount >= Convert.ToInt32(strNew1))
                                {
                                    return fltScor;
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }

                            }
                            else if (strOld == "小于")
                            {
                                if (intCount < Convert.ToInt32(strNew1))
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
                                if (intCount <= Convert.ToInt32(strNew1))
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
                                // Any strOld not listed above falls through to an exact equality
                                // test.
                                if (intCount == Convert.ToInt32(strNew1))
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

                    }


                    else if (strSlider != "" && strShape == "")
                    {//判断幻灯片指定图形的个数
                        // One-slide picture count, used when a slide number is given with no shape
                        // number. intCount stays 0 unless strOld is 图片, so for any other strOld
                        // only a strNew3 of "0" passes.
                        intCount = 0;
                        string[] strLine = new string[ppt.Slides[Convert.ToInt32(strSlider)].Shapes.Count];
                        if (strOld == "图片")
                        {

                            // 有动画 means any animation counts. Otherwise strNew1 is treated as an
                            // effect label to translate into an enum name.
                            if (strNew1 != "有动画")
                            {
                                // str and str1 are parallel tables: the Chinese label at an index
                                // in str1 names the PowerPoint entry-effect enum member at the
                                // same index in str.
                                string[] str = new string[71] { "ppEffectAppear", "ppEffectBlindsHorizontal", "ppEffectBlindsVertical", "ppEffectBoxIn", "ppEffectBoxOut", "ppEffectCheckerboardAcross", "ppEffectCheckerboardDown", "ppEffectCrawlFromDown", "ppEffectCrawlFromLeft", "ppEffectCrawlFromRight", "ppEffectCrawlFromUp", "ppEffectCut", "ppEffectDissolve", "ppEffectFlashOnceFast", "ppEffectFlashOnceMedium", "ppEffectFlashOnceSlow", "ppEffectFlyFromBottom", "ppEffectFlyFromBottomLeft", "ppEffectFlyFromBottomRight", "ppEffectFlyFromLeft", "ppEffectFlyFromRight", "ppEffectFlyFromTop", "ppEffectFlyFromTopLeft", "ppEffectFlyFromTopRight", "ppEffectNone", "ppEffectPeekFromDown", "ppEffectPeekFromLeft", "ppEffectPeekFromRight", "ppEffectPeekFromUp", "ppEffectRandom", "ppEffectRandomBarsHorizontal", "ppEffectRandomBarsVertical", "ppEffectSpiral", "ppEffectSplitHorizontalIn", "ppEffectSplitHorizontalOut", "ppEffectSplitVerticalIn", "ppEffectSplitVerticalOut", "ppEffectStretchAcross", "ppEffectStretchDown", "ppEffectStretchLeft", "ppEffectStretchRight", "ppEffectStretchUp", "ppEffectStripsUpLeft", "ppEffectStripsDownLeft", "ppEffectStripsLeftDown", "ppEffectStripsLeftUp", "ppEffectStripsDownRight", "ppEffectStripsRightDown", "ppEffectStripsRightUp", "ppEffectStripsUpRight", "ppEffectSwivel", "ppEffectWipeDown", "ppEffectWipeLeft", "ppEffectWipeRight", "ppEffectWipeUp", "ppEffectZoomBottom", "ppEffectZoomCenter", "ppEffectZoomIn", "ppEffectZoomInSlightly", "ppEffectZoomOut", "ppEffectZoomOutSlightly", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut" };
                                string[] str1 = new string[71] { "无", "百叶窗水平", "百叶窗垂直", "盒状内", "盒状外", "棋盘跨越", "棋盘下", "缓慢进入自底部", "缓慢进入自左侧", "缓慢进入自右侧", "缓慢进入自顶部", "出现", "向内溶解", "闪烁一次0.08秒", "闪烁一次", "闪烁一次", "飞入自底部", "飞入自左下部", "飞入自右下部", "飞入自左侧", "飞入自右侧", "飞入自顶部", "飞入自左上部", "飞入自右上部", "无", "切入自底部", "切入自左侧", "切入自右侧", "切入自顶部", "随机效果", "随机线条水平", "随机线条垂直", "螺旋飞入", "劈裂上下向中央收缩", "劈裂中央向上下展开", "劈裂左右向中央收缩", "劈裂中央向左右展开", "伸展跨越", "伸展自底部", "伸展自左侧", "伸展自右侧", "伸展自顶部", "阶梯状左下", "阶梯状左下", "阶梯状左下", "阶梯状左下", "阶梯状右下", "阶梯状右下", "阶梯状右上", "阶梯状右上", "旋转水平", "擦除自顶部", "擦除自右侧", "擦除自左侧", "擦除自底部", "缩放从屏幕底部缩小", "缩放从屏幕中心放大", "缩放内", "缩放轻微放大", "缩放外", "缩放轻微缩小", "放大/缩小较大", "退出盒状内", "放大/缩小巨大", "退出棋盘跨越", "浮入下浮", "形状梯形", "形状圆", "缩放逐个", "浮入上浮", "风铃飞入" };
                                for (i = 0; i < 71; i++)
                                {
                                    // The label is strNew1 and strNew2 joined after trimming. For
                                    // example, "飞入" + "自左侧" gives "飞入自左侧" at index 19, so strNew1
                                    // becomes "ppEffectFlyFromLeft". The first match wins, and
                                    // with no match strNew1 keeps its text unchanged.
                                    if (str1[i].Trim() == strNew1.Trim() + strNew2.Trim())
                                    {
                                        strNew1 = str[i].ToString();
                                        break;
                                    }
                                }

                            }
                            for (j = 1; j <= ppt.Slides[Convert.ToInt32(strSlider)].Shapes.Count; j++)
                            {
                                // Only shapes whose Name contains "Picture" are counted. The test
                                // is a case-sensitive substring match on the shape name, not on
                                // the shape type.
                                if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].Name.ToString().Contains("Picture"))
                                {
                                    // An animated picture counts either for any effect (有动画) or
                                    // only when its EntryEffect name equals the translated
                                    // strNew1.
                                    if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].AnimationSettings.Animate.ToString() == "msoTrue")
                                    {
                                        if (strNew1 != "有动画")
                                        {
                                            if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].AnimationSettings.EntryEffect.ToString() == strNew1)
                                            {
                                                intCount = intCount + 1;
                                            }
                                        }
                                        else
                                        {
                                            intCount = intCount + 1;
                                        }

                                    }
                                }
                            }

                        }
                        // strNew3 holds the exact count expected; with two matching pictures on
                        // the slide only "2" passes.
                        if (intCount == Convert.ToInt32(strNew3))
                        {
                            return fltScor;

                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                    else if (strNew1 == "有动画")
                        {

                        
                        // Has-animation checks, reached when strNew1 is 有动画 and neither earlier
                        // branch applied. A slide number beyond the deck fails here, before the
                        // Slides collection is indexed.
                        if(ppt.Slides.Count< Convert.ToInt32(strSlider.Trim()))
                        {
                         
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        else   if (strNew3 == "图片")
                        {
                            // Picture check: the numbered shape must exist, must have a Name
                            // containing Freeform, Picture or Placeholder, and must be animated.
                            bool blnTarget = false;
                            if (strShape != "")
                            {
                                // A shape number above the slide's shape count fails here, before
                                // the Shapes collection is indexed.
                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count < Convert.ToInt32(strShape.Trim()))
                                {
                                WriteError(strBackError, strError);
                                    return 0;
                                }
                                else if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].Name.Contains("Freeform") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].Name.Contains("Picture") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].Name.Contains("Placeholder"))
                                {
                                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.Animate.ToString() == "msoTrue")
                                        blnTarget = true;

                                }
                                if (blnTarget)
                                {
                                    return fltScor;
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }

                            }
                            // Scans every shape on the slide with the same name and animation
                            // test; any single match passes.
                            for (i = 1; i <= ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count; i++)
                            {

                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].Name.Contains("Freeform") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].Name.Contains("Picture") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].Name.Contains("Placeholder"))
                                {
                                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                        blnTarget = true;

                                }
                            }

                            if (blnTarget)
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strShape.ToString() == "0")//判断动画编号是从0开始的
                        {
                            // Shape number 0 stands for the whole slide rather than one shape, so
                            // every shape on it is examined.
                            bool blntarget;
                            blntarget = false;
                            int number = 0;

                            for (i = 1; i <= ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count; i++)
                            {

                                if (strOld == "大于等于")
                                {
                                    // A shape whose AnimationSettings cannot be read is skipped by
                                    // the empty catch, so it neither counts nor aborts the check.
                                    try
                                    {
                                        if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                            number++;
                                    }
                                    catch
                                    {


                                    }

                                }
                                else
                                {


                                    // For any strOld other than 大于等于, only shapes that have a text
                                    // frame whose text contains strNew3 are considered.
                                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].HasTextFrame.ToString() == "msoTrue" && ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].TextFrame.TextRange.Text.Contains(strNew3))
                                    {
                                        // "等于" passes when one such shape is animated, and so
                                        // does any other strOld.
                                        if (strOld == "等于")
                                        {

                                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                            {
                                                blntarget = true;

                                            }

                                        }
                                        else
                                        {
                                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                            {
                                                blntarget = true;

                                            }

                                        }




                                    }

                                }


                            }

                            // For "大于等于", strNew3 holds the minimum number of animated shapes, as
                            // strNew1 holds the 有动画 marker. For example, 2 animated shapes pass a
                            // value of "2" and fail "3".
                            if (strOld == "大于等于")
                            {
                                if (number >= Convert.ToInt32(strNew3.Trim()))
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
                                if (blntarget)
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
                            // A specific shape number follows. With 等于 the numbered shape only has
                            // to be animated. Its number is not range-checked first on this path,
                            // so a number past the slide's shapes ends in the outer catch.
                            if (strOld == "等于")
                            {
                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.Animate.ToString() == "msoTrue")
                                    return fltScor;
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }

                            }

                            else if (strNew3 == "无定位")
                            {


                                // With strNew3 set to 无定位, the shape number is ignored and any
                                // animated shape on the slide passes.
                                bool target;
                                target = false;
                                for (i = 1; i <= ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count; i++)
                                {
                                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                    {
                                        {
                                            target = true;
                                            // The break keeps target true once a match is found.
                                            // Without it, a later unanimated shape would reset
                                            // target to false through the else branch.
                                            break;

                                        }

                                    }
                                    else
                                    {
                                        target = false;
                                    }
                                }
                                if (!target)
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

                                // Otherwise the numbered shape itself must be animated.
                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.Animate.ToString() == "msoTrue")
                                    return fltScor;
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    else
                    {//判断动画的效果的名称
                        // Effect-name checks, reached when strNew1 is not 有动画. The same parallel
                        // label and enum-name tables translate strNew1 together with strNew2.
                        string[] str = new string[71] { "ppEffectAppear", "ppEffectBlindsHorizontal", "ppEffectBlindsVertical", "ppEffectBoxIn", "ppEffectBoxOut", "ppEffectCheckerboardAcross", "ppEffectCheckerboardDown", "ppEffectCrawlFromDown", "ppEffectCrawlFromLeft", "ppEffectCrawlFromRight", "ppEffectCrawlFromUp", "ppEffectCut", "ppEffectDissolve", "ppEffectFlashOnceFast", "ppEffectFlashOnceMedium", "ppEffectFlashOnceSlow", "ppEffectFlyFromBottom", "ppEffectFlyFromBottomLeft", "ppEffectFlyFromBottomRight", "ppEffectFlyFromLeft", "ppEffectFlyFromRight", "ppEffectFlyFromTop", "ppEffectFlyFromTopLeft", "ppEffectFlyFromTopRight", "ppEffectNone", "ppEffectPeekFromDown", "ppEffectPeekFromLeft", "ppEffectPeekFromRight", "ppEffectPeekFromUp", "ppEffectRandom", "ppEffectRandomBarsHorizontal", "ppEffectRandomBarsVertical", "ppEffectSpiral", "ppEffectSplitHorizontalIn", "ppEffectSplitHorizontalOut", "ppEffectSplitVerticalIn", "ppEffectSplitVerticalOut", "ppEffectStretchAcross", "ppEffectStretchDown", "ppEffectStretchLeft", "ppEffectStretchRight", "ppEffectStretchUp", "ppEffectStripsUpLeft", "ppEffectStripsDownLeft", "ppEffectStripsLeftDown", "ppEffectStripsLeftUp", "ppEffectStripsDownRight", "ppEffectStripsRightDown", "ppEffectStripsRightUp", "ppEffectStripsUpRight", "ppEffectSwivel", "ppEffectWipeDown", "ppEffectWipeLeft", "ppEffectWipeRight", "ppEffectWipeUp", "ppEffectZoomBottom", "ppEffectZoomCenter", "ppEffectZoomIn", "ppEffectZoomInSlightly", "ppEffectZoomOut", "ppEffectZoomOutSlightly", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut", "ppEffectCut" };
                        string[] str1 = new string[71] { "无", "百叶窗水平", "百叶窗垂直", "盒状内", "盒状外", "棋盘跨越", "棋盘下", "缓慢进入自底部", "缓慢进入自左侧", "缓慢进入自右侧", "缓慢进入自顶部", "出现", "向内溶解", "闪烁一次0.08秒", "闪烁一次", "闪烁一次", "飞入自底部", "飞入自左下部", "飞入自右下部", "飞入自左侧", "飞入自右侧", "飞入自顶部", "飞入自左上部", "飞入自右上部", "无", "切入自底部", "切入自左侧", "切入自右侧", "切入自顶部", "随机效果", "随机线条水平", "随机线条垂直", "螺旋飞入", "劈裂上下向中央收缩", "劈裂中央向上下展开", "劈裂左右向中央收缩", "劈裂中央向左右展开", "伸展跨越", "伸展自底部", "伸展自左侧", "伸展自右侧", "伸展自顶部", "阶梯状左下", "阶梯状左下", "阶梯状左下", "阶梯状左下", "阶梯状右下", "阶梯状右下", "阶梯状右上", "阶梯状右上", "旋转水平", "擦除自顶部", "擦除自右侧", "擦除自左侧", "擦除自底部", "缩放从屏幕底部缩小", "缩放从屏幕中心放大", "缩放内", "缩放轻微放大", "缩放外", "缩放轻微缩小", "放大/缩小较大", "退出盒状内", "放大/缩小巨大", "退出棋盘跨越", "浮入下浮", "形状梯形", "形状圆", "缩放逐个", "浮入上浮", "风铃飞入" };

                        // A blank effect, shape or slide value fails at once. This also guarantees
                        // that strShape is not empty in the checks below.
                        if (strNew1.Trim().Length < 1 || strShape.Trim().Length < 1 || strSlider.Trim().Length < 1)
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        // After this loop strNew1 holds an enum name such as "ppEffectWipeDown"
                        // when the label matched. Otherwise it keeps its original text, which the
                        // numeric count further down relies on.
                        for (i = 0; i < 71; i++)
                        {
                            if (str1[i].Trim() == strNew1.Trim() + strNew2.Trim())
                            {
                                strNew1 = str[i].ToString();
                                break;
                            }
                        }
                        //判断幻灯片数量
                        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        {
                            //判断幻灯中内容的数量
                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count < Convert.ToInt32(strShape.Trim()))
                            {
                            WriteError(strBackError, strError);
                                return 0;
                            }
                            {
                                // From here both the slide number and the shape number are within
                                // range. Shape number 0 also passes the range test and is handled
                                // by the 0 branch below.
                                if (strNew3 == "图片")
                                {
                                    bool blnTarget = false;
                                    if (strShape != "")
                                    {
                                        // For a picture-like shape, 等于 only asks that it be
                                        // animated. Any other strOld asks that its EntryEffect
                                        // name equal the translated strNew1.
                                        if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].Name.Contains("Freeform") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].Name.Contains("Picture") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].Name.Contains("Placeholder"))
                                        {
                                            if (strOld == "等于")
                                            {
                                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.Animate.ToString() == "msoTrue")
                                                    blnTarget = true;
                                            }
                                            else
                                            {
                                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.EntryEffect.ToString() == strNew1.Trim())
                                                    blnTarget = true;
                                            }
                                        }
                                        if (blnTarget)
                                        {
                                            return fltScor;
                                        }
                                        else
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }

                                    }
                                    // Scan form of the same test over the whole slide, matching
                                    // only Freeform and Picture names; any one matching shape
                                    // passes.
                                    for (i = 1; i <= ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count; i++)
                                    {

                                        if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].Name.Contains("Freeform") || ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].Name.Contains("Picture"))
                                        {
                                            if (strOld == "等于")
                                            {
                                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                                    blnTarget = true;
                                            }
                                            else
                                            {
                                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.EntryEffect.ToString() == strNew1.Trim())
                                                    blnTarget = true;
                                            }
                                        }
                                    }

                                    if (blnTarget)
                                    {
                                        return fltScor;
                                    }
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }


                                }
                                else if (strShape.ToString() == "0")//判断动画编号是从0开始的
                                {
                                    bool blntarget;
                                    blntarget = false;
                                    int number = 0;

                                    for (i = 1; i <= ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count; i++)
                                    {

                                        if (strOld == "大于等于")
                                        {
                                            try
                                            {
                                                // A shape whose AnimationSettings cannot be read is
                                                // skipped by the empty catch here too.
                                                if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                                    number++;
                                            }
                                            catch
                                            {


                                            }

                                        }
                                        else
                                        {


                                            // Other strOld values look only at shapes whose text
                                            // contains strNew3. 等于 needs one of them to be
                                            // animated; anything else needs one whose EntryEffect
                                            // equals strNew1.
                                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].HasTextFrame.ToString() == "msoTrue" && ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].TextFrame.TextRange.Text.Contains(strNew3))
                                            {
                                                if (strOld == "等于")
                                                {

                                                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.Animate.ToString() == "msoTrue")
                                                    {
                                                        blntarget = true;

                                                    }

                                                }
                                                else
                                                {
                                                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.EntryEffect.ToString() == strNew1.Trim())
                                                    {
                                                        blntarget = true;

                                                    }

                                                }




                                            }

                                        }


                                    }

                                    // Here 大于等于 compares the animated count with strNew1, not with
                                    // strNew3 as in the 有动画 branch. For example, 3 animated shapes
                                    // pass a strNew1 of "2" and fail "4".
                                    if (strOld == "大于等于")
                                    {
                                        if (number >= Convert.ToInt32(strNew1.Trim()))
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
                                        if (blntarget)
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
                                    // For a specific shape, 等于 only requires the numbered shape to
                                    // be animated, whatever effect the rule named.
                                    if (strOld == "等于")
                                    {
                                        if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.Animate.ToString() == "msoTrue")
                                            return fltScor;
                                        else
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }

                                    }

                                    else if (strNew3 == "无定位")
                                    {


                                        // With 无定位, any shape on the slide carrying the named
                                        // effect passes; the break keeps target true after the
                                        // first match.
                                        bool target;
                                        target = false;
                                        for (i = 1; i <= ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes.Count; i++)
                                        {
                                            if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[i].AnimationSettings.EntryEffect.ToString() == strNew1.Trim())
                                            {
                                                {
                                                    target = true;
                                                    break;

                                                }

                                            }
                                            else
                                            {
                                                target = false;
                                            }
                                        }
                                        if (!target)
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
                                        // Default case: the numbered shape's EntryEffect name must
                                        // equal the translated strNew1, such as
                                        // "ppEffectFlyFromLeft".
                                        if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt32(strShape.Trim())].AnimationSettings.EntryEffect.ToString() == strNew1.Trim())
                                            return fltScor;
                                        else
                                        {
                                        
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                    }
                                }

                            }
                        }
                    }




                }
                catch (Exception )
                {
                    // Any exception, such as a non-numeric slide or shape value or an interop
                    // error on a shape that cannot be reached, scores 0 with the same error call
                    // as a failed check.
                    WriteError(strBackError, strError);
                    return 0;
                }

            }

        }

    }
}
