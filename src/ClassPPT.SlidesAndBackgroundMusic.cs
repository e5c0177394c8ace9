/*
 * Scores an open PowerPoint presentation against one rule row at a time. Each private method takes
 * the Presentation and a DataRow, and returns the rule's score fltScor when the presentation
 * passes. Otherwise it calls WriteError(strBackError, strError) and returns 0. Every method first
 * rejects a null row, then calls getruler(r), and from then on reads only shared class fields
 * (strNew1 to strNew3, strOld, strSlider, strShape) rather than the row, so getruler must run
 * before any check. The checks cover slide layout and shape text, the title master's slide-number
 * flag, absence of deleted text, slide count, media play settings or media count, and SmartArt
 * layout, style and node text. Any exception, such as a non-numeric field or an out-of-range
 * 1-based slide or shape index, falls into the method's catch and scores 0.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office;
using System.Data;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

namespace GalneRa
{
    partial class ClassPPT
    {
        #region 幻灯片操作
    
        /// <summary>
        /// 检查插入（或更改）幻灯片版式
        /// </summary>
        /// <returns></returns>

        private float Huandengpian_Charu(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // A null row scores 0 before getruler runs, so no rule fields are read for it.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            // Must come before the try block, because every check below reads the class fields
            // rather than r.
            getruler(r);				//调用函数 获取内容

            try
            {
                // PpSlideLayout member names, compared later with slide.Layout.ToString(). Entry i
                // pairs with entry i of xs2, so both arrays must keep the same order and length
                // (31 here).
                string[] xs1 ={ "ppLayoutTitle","ppLayoutText","ppLayoutTwoColumnText","ppLayoutTable",
"ppLayoutTextAndChart" ,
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
"ppLayoutTwoObjectsAndObject"};

                // Display names that a rule row may give in column one, in the same order as xs1.
                string[] xs2 ={"标题幻灯片",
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
"标题，两项小型内容和一项大型内容"};
                // An empty column one has no layout to look for, so it scores 0 at once.
                if (strNew1.Trim().Length < 1)//如果列一中无内容 扣分
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }

                // Translates a display name to its enum name, for example "空白" at index 11 becomes
                // "ppLayoutBlank". When nothing matches, strNew1 keeps its own text, so a row can
                // also give the enum name directly.
                for (int i = 0; i < 31; i++)
                {
                    if (xs2[i].Trim() == strNew1.Trim())//如果匹配 则将字符串更换为对应版式英文
                    {
                        strNew1 = xs1[i].ToString();
                        break;
                    }
                }
                // For example, with 3 slides and strSlider "5" this scores 0. A non-numeric
                // strSlider throws here and lands in the catch.
                if (strSlider.Trim().Length > 0 && ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))//如若列二填写的页数超出文件最大页数
                {
                    WriteError(strBackError, strError);
                    return 0.0F;//扣分
                }
                if (strSlider.Trim().Length == 0)
                {
                    // With no page number in column two, one slide with the required layout is
                    // enough; the score is lost only when no slide has it.
                    bool found = false;
                    // Every slide is visited even after a match; found only ever turns true.
                    foreach (Slide slide in ppt.Slides)
                    {
                        if (slide.Layout.ToString() == strNew1.Trim())
                        {
                            found = true;
                        }
                    }
                    if (!found)//如若列二中无页码同时列一版式未配置在文件中
                    {
                        WriteError(strBackError, strError);//扣分
                        return 0.0F;
                    }
                }
                if (strSlider.Trim().Length > 0)//如若列二代表的页数的版式与列一不同
                {
                    // The slide at page strSlider must have the layout and the trimmed text of
                    // shape number strShape must equal strNew2 exactly, case included. An empty or
                    // non-numeric strShape makes Convert.ToInt16 throw, which scores 0 through the
                    // catch.
                    if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Layout.ToString() != strNew1.Trim() ||
                    ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt16(strShape)].TextFrame.TextRange.Text.Trim().ToString() != strNew2.Trim())
                    {
                        WriteError(strBackError, strError);//扣分
                        return 0.0F;
                    }
                }
                // Reached only when every applicable check above has passed.
                return fltScor;
            }
            catch//代码捕获
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }

        }
        /// <summary>
        /// 检查插入（或更改）幻灯片编号
        /// </summary>
        /// <returns></returns>
        private float Huandengpian_CharuXuHao(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            getruler(r);				//调用函数 获取内容

            try
            {
                // Both branches test the same TitleMaster flag, so the result does not depend on
                // whether column three holds "全部".
                if (strNew3 == "全部")
                {
                    // SlideNumber.Visible is an MsoTriState; its ToString() is "msoTrue" only for
                    // the true state, so msoFalse and mixed states score 0.
                    if (ppt.TitleMaster.HeadersFooters.SlideNumber.Visible.ToString() == "msoTrue")      //如若有编号
                    { return fltScor; }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0.0F;
                    }
                }
                if (ppt.TitleMaster.HeadersFooters.SlideNumber.Visible.ToString() == "msoTrue")      //如若有编号
                { return fltScor; }
                else
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
            }
            catch//出错捕获
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
        }
        /// <summary>
        /// 检查指定幻灯片的版式与文本
        /// </summary>
        /// <returns></returns>
        private float Huandengpian_CharuNumber(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            getruler(r);				//调用函数 获取内容
            try
            {
                // Here strNew1 is a minimum slide count; an empty or non-numeric value throws and
                // scores 0 through the catch.
                if (ppt.Slides.Count >= Convert.ToInt32(strNew1))//如已有页数大小依列一大小
                {
                    // Same name table as in Huandengpian_Charu, extended with four more layouts to
                    // 35 entries; xs2 below must keep the matching order.
                    string[] xs1 ={"ppLayoutTitle","ppLayoutText","ppLayoutTwoColumnText","ppLayoutTable",
"ppLayoutTextAndChart" ,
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
"ppLayoutTwoObjectsAndObject","ppLayoutContentWithCaption","ppLayoutPictureWithCaption","ppLayoutComparison",
"ppLayoutSectionHeader"};

                    string[] xs2 ={"标题幻灯片",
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
"标题，两项小型内容和一项大型内容","内容与标题","图片与标题","比较","节标题"};


                    // Unlike Huandengpian_Charu, it is column two (strNew2) that is translated
                    // here; an unmatched name is used as typed.
                    for (int i = 0; i < 35; i++)
                    {
                        if (xs2[i].Trim() == strNew2.Trim()) { strNew2 = xs1[i].ToString(); break; }
                    }


                    // The text test ignores case and ASCII spaces on both sides. For example,
                    // shape text "Hello World" and strOld "hello world" both become "helloworld"
                    // and match. strSlider is not checked against strNew1, so an index beyond the
                    // slide count throws and scores 0.
                    if ((ppt.Slides[Convert.ToInt32(strSlider.Trim())].Layout.ToString() == strNew2.Trim() &&
                        ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt16(strShape)].TextFrame.TextRange.Text.Trim().ToString().ToLower().Replace(" ", "") == strOld.Trim().ToLower().Replace(" ", "")))//如若页码统一且版式统一（表示匹配指定幻灯片）
                    {
                        return fltScor;//得分
                    }
                    else
                    {

                        WriteError(strBackError, strError);
                        return 0.0F;
                    }
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
        }
        /// <summary>
        /// 检查删除幻灯片
        /// </summary>
        /// <returns></returns>
        private float Huandengpian_ShanChu(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            getruler(r);				//调用函数 获取内容
            try
            {
                // strNew1 is the text that must no longer be present; without it there is nothing
                // to test for.
                if (strNew1.Trim().Length < 1)//列一无内容
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
                if (ppt.Slides.Count < 1)//页数小于一(不可能)
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
                // If either strSlider or strShape is empty, no text search happens and the score
                // is granted after the two checks above.
                if (strSlider.Trim().Length > 0 && strShape.Trim().Length > 0)
                {
                    // The test is strict, so a page equal to the slide count goes to the full scan
                    // below. For example, with 5 slides and strSlider "5", all five slides are
                    // scanned.
                    if (ppt.Slides.Count > Convert.ToInt32(strSlider.Trim()))
                    {
                        // Only the expected side is trimmed; the shape text is compared as stored.
                        if (ppt.Slides[Convert.ToInt32(strSlider.Trim())].Shapes[Convert.ToInt16(strShape)].TextFrame.TextRange.Text.ToString() == strNew1.Trim())//如若指定页码处有指定文件
                        {
                            WriteError(strBackError, strError);//扣分
                            return 0.0F;
                        }
                    }
                    else
                    {
                        // Checks shape number strShape on every slide from 1 up to the count. A
                        // slide with fewer shapes than that index throws, and the catch scores 0.
                        int i = 1;
                        while (!(i > ppt.Slides.Count))
                        {
                            if (ppt.Slides[i].Shapes[Convert.ToInt16(strShape)].TextFrame.TextRange.Text.ToString() == strNew1.Trim())//如若指定页码处有指定文件
                            {
                                WriteError(strBackError, strError);
                                return 0.0F;
                            }
                            i = i + 1;
                        }
                    }
                }

                // Reached when the text was not found, or when no page or shape number was given.
                return fltScor;//得分
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
        }
        /// <summary>
        /// 检查文稿页数
        /// </summary>
        /// <returns></returns>
        private float Huandengpian_YeShu(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            getruler(r);				//调用函数 获取内容

            try
            {
                // Column one holds the minimum slide count; empty means the rule cannot be
                // checked.
                if (strNew1.Trim().Length < 1)//列一无数据
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
                // Passing needs at least as many slides as strNew1, for example 6 slides against
                // "5" passes and 4 slides fails.
                if (ppt.Slides.Count < Convert.ToInt32(strNew1.Trim()))//文件页数(包括隐藏)小于列一页数
                {
                    WriteError(strBackError, strError);
                    return 0.0F;//扣分
                }
                return fltScor;//得分
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }

        }
        #endregion 幻灯片操作

        #region 多媒体操作
        /// <summary>
        /// 检测背景音乐添加情况
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_BJYY(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            getruler(r);				//调用函数 获取内容

            try
            {
                // Rejects a presentation that has no slides before the media scan.
                if (ppt.Slides.Count < 1)//页数小于一(不可能)
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
                #region 填写扫描格式
                //0 循环播放，直到停止 1
                //0 播完返回开头 1
                //0 放映时隐藏 1
                //0 跨幻灯片播放 当前页数 该值越大 表示越是靠后
                //0 单击时 1
                //0 自动 1
                #endregion
                int cxfsz = 0;
                // YeShu and Orders end up pointing at the last slide that holds media and at the
                // first media shape on that slide. If no slide has media they stay 0, which is not
                // a valid 1-based index, so the play-setting branches then throw and score 0.
                int YeShu = 0;
                int Orders = 0;
                // The break stops at the first media shape of each slide, so cxfsz counts slides
                // that contain media, not media shapes. Two clips on one slide count once.
                for (int i = 1; i <= ppt.Slides.Count; i++)
                {
                    for (int j = 1; j <= ppt.Slides.Range(i).Shapes.Count; j++)
                    {
                        // Shape.Type is an MsoShapeType; ToString() yields the member name, here
                        // "msoMedia".
                        if (ppt.Slides.Range(i).Shapes[j].Type.ToString() == "msoMedia")
                        {
                            cxfsz = cxfsz + 1;
                            YeShu = i;
                            Orders = j;
                            break;
                        }
                    }
                }

                // strNew3 picks which PlaySettings property of the chosen media shape decides the
                // score. Any value not listed falls through to the count comparison at the end.
                if (strNew3 == "循环播放，直到停止")
                {
                    // With a name in column one, either the setting or a name match passes. The
                    // name test trims, drops ASCII spaces and lowercases both sides, so a shape
                    // named "Media 3" matches "media3".
                    if (strNew1 != "")
                    {
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.LoopUntilStopped.ToString() == "msoTrue" || ppt.Slides.Range(YeShu).Shapes[Orders].Name.ToString().Trim().Replace(" ", "").ToLower() == strNew1.Trim().Replace(" ", "").ToLower())
                        {
                            return fltScor;//得分
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        // Without a name in column one, only the LoopUntilStopped setting decides.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.LoopUntilStopped.ToString() == "msoTrue")
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                }
                else if (strNew3 == "播完返回开头")
                {
                    if (strNew1 != "")
                    {
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.RewindMovie.ToString() == "msoTrue" || ppt.Slides.Range(YeShu).Shapes[Orders].Name.ToString().Trim().Replace(" ", "").ToLower() == strNew1.Trim().Replace(" ", "").ToLower())
                        {
                            return fltScor;//得分
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        // Without a name in column one, only the RewindMovie setting decides.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.RewindMovie.ToString() == "msoTrue")
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }

                }
                else if (strNew3 == "放映时隐藏")
                {
                    if (strNew1 != "")
                    {
                        // The hide-during-show option is judged here by HideWhileNotPlaying.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.HideWhileNotPlaying.ToString() == "msoTrue" || ppt.Slides.Range(YeShu).Shapes[Orders].Name.ToString().Trim().Replace(" ", "").ToLower() == strNew1.Trim().Replace(" ", "").ToLower())
                        {
                            return fltScor;//得分
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        // Without a name in column one, only the HideWhileNotPlaying setting
                        // decides.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.HideWhileNotPlaying.ToString() == "msoTrue")
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }

                }
                else if (strNew3 == "跨幻灯片播放")
                {
                    if (strNew1 != "")
                    {
                        // The play-across-slides option is judged by StopAfterSlides going beyond
                        // the current slide.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.StopAfterSlides > 1 || ppt.Slides.Range(YeShu).Shapes[Orders].Name.ToString().Trim().Replace(" ", "").ToLower() == strNew1.Trim().Replace(" ", "").ToLower())
                        {
                            return fltScor;//得分
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        // StopAfterSlides is a slide count. For example 3 passes, while 1 fails
                        // because playback stops with the current slide.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.StopAfterSlides > 1)
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }

                }
                else if (strNew3 == "单击时")
                {
                    if (strNew1 != "")
                    {
                        // For this option the PauseAnimation setting is tested, or the shape name
                        // as above.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.PauseAnimation.ToString() == "msoTrue" || ppt.Slides.Range(YeShu).Shapes[Orders].Name.ToString().Trim().Replace(" ", "").ToLower() == strNew1.Trim().Replace(" ", "").ToLower())
                        {
                            return fltScor;//得分
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.PauseAnimation.ToString() == "msoTrue")
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }

                }
                else if (strNew3 == "自动")
                {
                    if (strNew1 != "")
                    {
                        // For this option the PlayOnEntry setting is tested, or the shape name as
                        // above.
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.PlayOnEntry.ToString() == "msoTrue" || ppt.Slides.Range(YeShu).Shapes[Orders].Name.ToString().Trim().Replace(" ", "").ToLower() == strNew1.Trim().Replace(" ", "").ToLower())
                        {
                            return fltScor;//得分
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        if (ppt.Slides.Range(YeShu).Shapes[Orders].AnimationSettings.PlaySettings.PlayOnEntry.ToString() == "msoTrue")
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }

                }
                else
                {
                    // Count mode: strNew1 names the comparison and strNew2 the number of media
                    // slides. For example, with cxfsz 2, "大于等于" and "2", the test 2 < 2 is false,
                    // so the rule passes. A non-numeric strNew2 throws and scores 0.
                    if (strNew1 == "大于")
                    {
                        if (cxfsz <= Convert.ToInt32(strNew2))
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else if (strNew1 == "大于等于")
                    {
                        if (cxfsz < Convert.ToInt32(strNew2))
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else if (strNew1 == "小于")
                    {
                        if (cxfsz >= Convert.ToInt32(strNew2))
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else if (strNew1 == "小于等于")
                    {
                        if (cxfsz > Convert.ToInt32(strNew2))
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    else
                    {
                        // Any other operator text, including empty, requires an exact count match.
                        if (cxfsz != Convert.ToInt32(strNew2))
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                    }
                    return fltScor;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
        }

        #endregion 多媒体操作

        /// <summary>
        /// 检测SmartArt样式
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_SmartArtYangShi(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }
            getruler(r);				//调用函数 获取内容

            try
            {
                // With no shape index given, the slide at page strSlider is searched for the first
                // shape that qualifies.
                if (strShape == "")
                {
                    bool pp = false;
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; i++)
                    {
                        // A shape qualifies when it is SmartArt or a placeholder and its
                        // HasTextFrame is not msoTrue. Because text-frame shapes are excluded
                        // here, the inner test below effectively depends on HasSmartArt and column
                        // three.
                        if ((ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Type.ToString() == "msoSmartArt" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Type.ToString() == "msoPlaceholder") && ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasTextFrame.ToString() != "msoTrue")
                        {
                            // This branch is taken only when column three holds "特定"; other
                            // values go to the text-node check.
                            if ((ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasSmartArt.ToString() == "msoTrue" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasTextFrame.ToString() == "msoTrue") && strNew3 == "特定")
                            {
                                // strOld "布局" compares the layout name with strNew2; any other
                                // strOld compares the quick style name instead. Both are exact,
                                // case-sensitive comparisons.
                                if (strOld == "布局")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Layout.Name.ToString() != strNew2)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0F;
                                    }
                                }
                                else
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.QuickStyle.Name.ToString() != strNew2)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0F;
                                    }
                                }
                            }
                            else
                            {
                                // Text-node mode: group items 2, 4, 6 and 8 must contain strOld,
                                // strNew1, strNew2 and strNew3 as substrings, in that order. Empty
                                // values are skipped, and a group with fewer items throws and
                                // scores 0.
                                if (strOld != "")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[2].TextFrame.TextRange.Text.Contains(strOld) == false)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0F;
                                    }
                                }
                                if (strNew1 != "")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[4].TextFrame.TextRange.Text.Contains(strNew1) == false)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0F;
                                    }
                                }
                                if (strNew2 != "")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[6].TextFrame.TextRange.Text.Contains(strNew2) == false)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0F;
                                    }
                                }
                                if (strNew3 != "")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[8].TextFrame.TextRange.Text.Contains(strNew3) == false)
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0F;
                                    }
                                }
                            }
                            // Only the first qualifying shape is judged; later shapes on the slide
                            // are not looked at.
                            pp = true;
                            break;

                        }
                        else
                        {
                            // Cleared for each shape that does not qualify, so after the loop pp
                            // is true only when the loop broke on a qualifying shape.
                            pp = false;
                        }
                    }
                    // A slide without any qualifying shape scores 0.
                    if (pp)
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0.0F;
                    }
                }
                // With a shape index given, that shape must be SmartArt or a placeholder, or the
                // rule scores 0.
                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoSmartArt" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoPlaceholder") //如果是smartart图形类型
                {
                    if(ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Fill.Transparency.ToString()=="1.0")
                    { }
                    else
                    { }
                    // Each non-empty value among strOld and strNew1 to strNew3 must equal exactly
                    // the whole text of some text-bearing group item. Order does not matter, and
                    // one item may satisfy several values.
                    bool pp = false;
                    if (strOld != "")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)                                //遍历smartart 图形
                        {
                            // HasText is checked before reading the text of a group item.
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strOld)
                                {
                                    pp = true;
                                    break;
                                }
                            }
                        }
                        if (!pp)
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                        // Reset so the next value's search starts from false and cannot inherit
                        // this success.
                        pp = false;
                    }
                    if (strNew1 != "")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)                                //遍历smartart 图形
                        {
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew1)
                                {
                                    pp = true;
                                    break;
                                }
                            }
                        }
                        if (!pp)
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                        pp = false;
                    }                    
                    if (strNew2 != "")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)                                //遍历smartart 图形
                        {
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew2)
                                {
                                    pp = true;
                                    break;
                                }
                            }
                        }
                        if (!pp)
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                        pp = false;
                    }
                    if (strNew3 != "")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)                                //遍历smartart 图形
                        {
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew3)
                                {
                                    pp = true;
                                    break;
                                }
                            }
                        }
                        if (!pp)
                        {
                            WriteError(strBackError, strError);
                            return 0.0F;
                        }
                        pp = false;
                    }
                    // Reached when every non-empty value was found among the group items.
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0.0F;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0F;
            }

        }
    }

}
