/*
 * Grades a PowerPoint file against a rule sheet read from the first worksheet of an Excel workbook
 * and returns the summed score. CheckPPT loads the rows, opens the presentation once, clears the
 * error log and then passes each row to CheckPoint. CheckPoint picks a check by the name in column
 * 0. The transition, advance and sound checks here each call getruler, which copies the row's
 * columns into the shared instance fields before the check reads them. Each of these checks
 * returns either the row's full score or 0, and on 0 appends the row's message to the log through
 * WriteError. Linked rows are scored together through intKG and fltPz, and every process named
 * POWERPNT is killed before the total is returned.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Data;
using System.Data.OleDb;
using System.IO;


namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// Column 1 of the rule row, set by getruler: the 1-based number of the slide to check, or
        /// the first slide of a range when strShape is set.
        /// </summary>
        private string strSlider = "";//切换幻灯片
        /// <summary>
        /// Column 2: the last slide of an inclusive range; when it is blank, Huandengpian_Qieh
        /// checks only the slide in strSlider.
        /// </summary>
        private string strShape = "";//切换幻灯片
        /// <summary>
        /// Column 3 selects the check. A comparison word such as 大于 makes strNew1 a count, while 无
        /// or 单击鼠标时 pick other branches.
        /// </summary>
        private string strOld = "";//打开前要求切换方式
        /// <summary>
        /// Column 4: a transition label, 任意, a sound name or a number, depending on strOld.
        /// Huandengpian_Qieh may overwrite it with the enum name that matches the label.
        /// </summary>
        private string strNew1 = "";//更改后的切换方式
        /// <summary>
        /// Column 5: a speed label that is rewritten to a PpTransitionSpeed name; blank means the
        /// speed is not compared.
        /// </summary>
        private string strNew2 = "";//更该后的切换时间
        /// <summary>
        /// Column 6: 全部 applies a check to every slide instead of the slides given by strSlider and
        /// strShape.
        /// </summary>
        private string strNew3 = "";//更该后的声音设置
        /// <summary>
        /// Column 7 as text; getruler parses it into fltScor, and blank means 0 points.
        /// </summary>
        private string strfen = "";//1分
        /// <summary>
        /// Message logged when a rule fails: column 8 and column 9 joined by ^.
        /// </summary>
        private string strError = "";//错误提示
        /// <summary>
        /// Path of the log file. CheckPPT sets it from its strError argument before any rule runs,
        /// and every WriteError call in the checks writes to it.
        /// </summary>
        private string strBackError = "";//各类型的错误试题文件路径
        /// <summary>
        /// Column 9; the same text also forms the part of strError after the ^.
        /// </summary>
        private string strDescrErr = "";//按规则判断，对规则的描述
        /// <summary>
        /// Points a passing rule returns; getruler overwrites it for every row.
        /// </summary>
        private float fltScor = 0;//每个规则的分值
        /// <summary>
        /// Points the current linked group has added so far, kept so they can be subtracted if a
        /// member of the group fails.
        /// </summary>
        private float fltPz = 0;//得分1
        /// <summary>
        /// Starts at 2, the outside-a-group state, which CheckPPT also restores at the end of each
        /// run.
        /// </summary>
        private int intKG = 2;//组合框默认选择索引
        /// <summary>
        /// 本类的构造函数
        /// </summary>
        public ClassPPT()
        {
        }
        /// <summary>
        /// Initialised when ClassPPT is constructed, so creating the class starts a PowerPoint
        /// Application through COM; GetPPT replaces it with a new instance before opening a file.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application myppt = new ApplicationClass();

        /// <summary>
        /// 幻灯片切换方式总逻辑判断
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_Qieh(Presentation ppt, DataRow r)
        {
            // A missing row still logs, using whatever message and path the fields still hold from
            // an earlier row or run, and scores 0.
            if (r == null)
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // Copies this row's columns into the shared fields. Every branch below reads those
                // fields, so they describe only the current row.
                getruler(r);
                try
                {
                    //切换幻灯片数量
                    #region 切换幻灯片数量
                    if (strOld == "大于等于")
                    {
                        // The five comparison branches count in the same way. Each counts the
                        // distinct entry effects other than none across the deck and compares that
                        // count with strNew1 as an integer, so a non-numeric strNew1 ends in the
                        // catch with 0.
                        int index0 = 0;
                        // Sized to the slide count, the most distinct effects there can be.
                        // Effects are packed from index 0, so the trailing slots stay null.
                        string[] strSlliderNo = new string[ppt.Slides.Count];
                        //获得幻灯片总数及切换方式
                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            // Enum names are compared as strings, for example ppEffectFade. Slides
                            // whose effect is ppEffectNone are left out of the count.
                            if (ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString() != PpEntryEffect.ppEffectNone.ToString())
                            {
                                strSlliderNo[index0] = ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString();
                                index0++;
                            }
                        }
                        // Nulls every later copy of an effect and keeps the first. Example: slides
                        // Fade, None, Fade, Cut fill [ppEffectFade, ppEffectFade, ppEffectCut,
                        // null], and i = 0 clears index 1, leaving two effects.
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            for (int j = 0; j < strSlliderNo.Length; j++)
                            {
                                if (strSlliderNo[i] != null)
                                {
                                    if (strSlliderNo[j] != null)
                                    {
                                        if (i != j)
                                        {
                                            if (strSlliderNo[i] == strSlliderNo[j])
                                            {
                                                strSlliderNo[j] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The counter is reused: it now holds the number of distinct effects that
                        // survived, which is 0 for a deck without transitions.
                        index0 = 0;
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            if (strSlliderNo[i] != null)
                            {
                                index0++;
                            }
                        }
                        // With the example count of 2 and strNew1 "2", 大于等于 passes here while the
                        // 大于 branch below fails.
                        if (index0 >= Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            // On failure the row's message is appended to the log before 0 is
                            // returned; every failing branch below does the same.
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "大于")
                    {
                        int index0 = 0;
                        string[] strSlliderNo = new string[ppt.Slides.Count];
                        //获得幻灯片总数及切换方式
                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            if (ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString() != PpEntryEffect.ppEffectNone.ToString())
                            {
                                strSlliderNo[index0] = ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString();
                                index0++;
                            }
                        }
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            for (int j = 0; j < strSlliderNo.Length; j++)
                            {
                                if (strSlliderNo[i] != null)
                                {
                                    if (strSlliderNo[j] != null)
                                    {
                                        if (i != j)
                                        {
                                            if (strSlliderNo[i] == strSlliderNo[j])
                                            {
                                                strSlliderNo[j] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        index0 = 0;
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            if (strSlliderNo[i] != null)
                            {
                                index0++;
                            }
                        }
                        // Strictly more distinct effects than strNew1 are needed; an equal count
                        // fails.
                        if (index0 > Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "小于")
                    {
                        int index0 = 0;
                        string[] strSlliderNo = new string[ppt.Slides.Count];
                        //获得幻灯片总数及切换方式
                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            if (ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString() != PpEntryEffect.ppEffectNone.ToString())
                            {
                                strSlliderNo[index0] = ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString();
                                index0++;
                            }
                        }
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            for (int j = 0; j < strSlliderNo.Length; j++)
                            {
                                if (strSlliderNo[i] != null)
                                {
                                    if (strSlliderNo[j] != null)
                                    {
                                        if (i != j)
                                        {
                                            if (strSlliderNo[i] == strSlliderNo[j])
                                            {
                                                strSlliderNo[j] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        index0 = 0;
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            if (strSlliderNo[i] != null)
                            {
                                index0++;
                            }
                        }
                        // Strictly fewer are needed, so a deck with no transitions passes whenever
                        // strNew1 is above 0.
                        if (index0 < Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "小于等于")
                    {
                        int index0 = 0;
                        string[] strSlliderNo = new string[ppt.Slides.Count];
                        //获得幻灯片总数及切换方式
                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            if (ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString() != PpEntryEffect.ppEffectNone.ToString())
                            {
                                strSlliderNo[index0] = ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString();
                                index0++;
                            }
                        }
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            for (int j = 0; j < strSlliderNo.Length; j++)
                            {
                                if (strSlliderNo[i] != null)
                                {
                                    if (strSlliderNo[j] != null)
                                    {
                                        if (i != j)
                                        {
                                            if (strSlliderNo[i] == strSlliderNo[j])
                                            {
                                                strSlliderNo[j] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        index0 = 0;
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            if (strSlliderNo[i] != null)
                            {
                                index0++;
                            }
                        }
                        // At most strNew1 distinct effects; a count of 0 passes for a deck with
                        // none.
                        if (index0 <= Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else if (strOld == "等于")
                    {
                        int index0 = 0;
                        string[] strSlliderNo = new string[ppt.Slides.Count];
                        //获得幻灯片总数及切换方式
                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            if (ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString() != PpEntryEffect.ppEffectNone.ToString())
                            {
                                strSlliderNo[index0] = ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString();
                                index0++;
                            }
                        }
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            for (int j = 0; j < strSlliderNo.Length; j++)
                            {
                                if (strSlliderNo[i] != null)
                                {
                                    if (strSlliderNo[j] != null)
                                    {
                                        if (i != j)
                                        {
                                            if (strSlliderNo[i] == strSlliderNo[j])
                                            {
                                                strSlliderNo[j] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        index0 = 0;
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            if (strSlliderNo[i] != null)
                            {
                                index0++;
                            }
                        }
                        // The distinct count must equal strNew1 exactly.
                        if (index0 == Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    #endregion
                    else
                    {
                        // Paired with strEnglish by index: the label at position i in strEnglish
                        // stands for the enum name at position i here.
                        string[] strChinese = { "ppEffectNone", "ppEffectBlindsHorizontal", "ppEffectBlindsVertical", "ppEffectBoxIn", "ppEffectBoxOut", "ppEffectCheckerboardAcross", 
                                                    "ppEffectCheckerboardDown","ppEffectCombHorizontal","ppEffectCombVertical","ppEffectCoverDown","ppEffectCoverLeft","ppEffectCoverRight",
                                                    "ppEffectCoverUp","ppEffectCoverLeftDown","ppEffectCoverLeftUp","ppEffectCoverRightDown","ppEffectCoverRightUp","ppEffectCut",
                                                    "ppEffectCutThroughBlack","ppEffectDissolve","ppEffectFadeSmoothly","ppEffectFade","ppEffectNewsflash","ppEffectPushDown",
                                                    "ppEffectPushLeft","ppEffectPushRight","ppEffectPushUp","ppEffectRandomBarsHorizontal","ppEffectRandomBarsVertical",
                                                    "ppEffectCircleOut","ppEffectDiamondOut","ppEffectPlusOut","ppEffectSplitHorizontalIn","ppEffectSplitHorizontalOut",
                                                    "ppEffectSplitVerticalIn","ppEffectSplitVerticalOut","ppEffectStripsLeftDown","ppEffectStripsLeftUp",
                                                    "ppEffectStripsRightDown","ppEffectStripsRightUp","ppEffectUncoverDown","ppEffectUncoverLeft","ppEffectUncoverRight",
                                                    "ppEffectUncoverUp","ppEffectUncoverLeftDown","ppEffectUncoverLeftUp","ppEffectUncoverRightDown","ppEffectUncoverRightUp",
                                                    "ppEffectWedge","ppEffectWheel1Spoke","ppEffectWheel2Spokes","ppEffectWheel3Spokes","ppEffectWheel4Spokes","ppEffectWheel8Spokes",
                                                    "ppEffectWipeDown","ppEffectWipeLeft","ppEffectWipeRight","ppEffectWipeUp","ppEffectRandom","ppEffectPushRight","ppEffectPushLeft",
                                                    "ppEffectPushUp","ppEffectPushDown","ppEffectRippleCenter"
                                                };

                        // Labels as they are written in the rule sheet; only their position links
                        // them to strChinese.
                        string[] strEnglish = { "无切换", "水平百叶窗", "垂直百叶窗", "盒状收缩", "盒状展开", "棋盘自左侧", "棋盘自顶部", "水平梳理", "垂直梳理",
                                              "向下插入", "向左插入", "向右插入", "向上插入", "向左下插入", "向左上插入", "向右下插入", "向右上插入", 
                                              "切出", "从全黑切出", "溶解", "淡出", "从全黑淡出", "新闻快报", "向下推出", "向左推出", "向右推出", "向上推出",
                                              "随机线条水平", "随机线条垂直", "圆形", "菱形", "加号", "上下向中央收缩", "中央向上下展开",
                                              "左右向中央收缩", "中央向左右扩展", "阶梯状向左下展开", "阶梯状向左上展开", "阶梯状向右下展开",
                                              "阶梯状向右上展开",
                                              "从下抽出",
                                              "从左抽出", "从右抽出", "从上抽出", "从左下抽出", "从左上抽出", "从右下抽出", "从右上抽出", "扇形展开", "顺时针回旋，1根轮辐",
                                              "顺时针回旋，2根轮辐", "顺时针回旋，3根轮辐", "顺时针回旋，4根轮辐", "顺时针回旋，8根轮辐", "擦除自顶部", "擦除自右侧", "擦除自左侧", "擦除自底部", "随机", "推进自左侧", "推进自右侧", "推进自底部", "推进自顶部", "涟漪"};
                        // Rewrites a label in strNew1 into its enum name so it can be compared
                        // with EntryEffect.ToString(). Example: 溶解 sits at index 19 and becomes
                        // ppEffectDissolve. Values that are not labels, such as 任意, stay as they
                        // are.
                        for (int i = 0; i < strEnglish.Length; i++)
                        {
                            if (strEnglish[i] == strNew1)
                                strNew1 = strChinese[i];
                        }
                        //类切换幻灯片播放时间实现
                        if (strNew2.Trim() == "慢速")
                            strNew2 = "ppTransitionSpeedSlow";
                        // The three speed labels become PpTransitionSpeed names to match
                        // Speed.ToString(). Any other text is kept and can only match a speed with
                        // exactly that name.
                        if (strNew2.Trim() == "中速")
                            strNew2 = "ppTransitionSpeedMedium";
                        if (strNew2.Trim() == "快速")
                            strNew2 = "ppTransitionSpeedFast";
                        if (strNew2.Trim() == "")
                            strNew2 = "";
                        // 无 requires that slide strSlider has no transition; strNew1 and strNew2
                        // are not consulted.
                        if (strOld == "无")
                        {
                            //单个幻灯片切换
                            Slide sld1 = ppt.Slides[Convert.ToInt32(this.strSlider)];
                            if (sld1.SlideShowTransition.EntryEffect.ToString() == PpEntryEffect.ppEffectNone.ToString())
                            { return fltScor; }
                            else
                            {
                                this.WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            // Any value other than 全部 in strNew3 narrows the check to a range or a
                            // single slide.
                            if (strNew3 != "全部")
                            {
                                // A non-blank strShape selects an inclusive range from strSlider
                                // to strShape.
                                if (this.strShape != "")
                                {
                                    #region 切换指定范围段内的幻灯片
                                    if (strSlider.Length < 1 || strShape.Length < 1)
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    // Only the upper end is checked against the deck size. With 5
                                    // slides, a range ending at 6 fails here before any slide is
                                    // read.
                                    if (ppt.Slides.Count < Convert.ToInt32(this.strShape.Trim()))
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    // Inclusive at both ends: strSlider 2 and strShape 4 check
                                    // slides 2, 3 and 4, and the first slide that fails ends the
                                    // rule with 0. A start past the end checks nothing, and the
                                    // rule scores.
                                    for (int index = Convert.ToInt32(this.strSlider); index <= Convert.ToInt32(this.strShape); index++)
                                    {
                                        // Without a speed, 任意 accepts any effect except none, and
                                        // any other strNew1 must equal the effect's enum name.
                                        if (strNew2 == "")
                                        {
                                            if (strNew1 == "任意")
                                            {
                                                // Effects are compared through their enum names as
                                                // strings, so ppEffectNone is the only value that
                                                // fails under 任意.
                                                if (ppt.Slides[index].SlideShowTransition.EntryEffect.ToString() == PpEntryEffect.ppEffectNone.ToString())
                                                {
                                                    this.WriteError(strBackError, strError);
                                                    return 0;
                                                }
                                            }
                                            else
                                            {
                                                // strNew1 must hold the enum name produced by the
                                                // label mapping above, for example ppEffectCut for
                                                // 切出.
                                                if (ppt.Slides[index].SlideShowTransition.EntryEffect.ToString() != strNew1)
                                                {
                                                    this.WriteError(strBackError, strError);
                                                    return 0;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // When a speed is given, both the effect name and the
                                            // speed name must match exactly.
                                            if (ppt.Slides[index].SlideShowTransition.EntryEffect.ToString() != strNew1 || ppt.Slides[index].SlideShowTransition.Speed.ToString() != strNew2)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region 切换指定的幻灯片
                                    // Single-slide form: strSlider must be present and no larger
                                    // than the slide count before the slide is fetched.
                                    if (strSlider.Length < 1)
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    // With 3 slides, strSlider 4 fails here instead of reaching
                                    // the slide lookup.
                                    if (ppt.Slides.Count < Convert.ToInt32(this.strSlider.Trim()))
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    //单个幻灯片开始切换
                                    Slide sld2 = ppt.Slides[Convert.ToInt32(this.strSlider)];
                                    // Uses the same rules as the range form, applied to the one
                                    // slide.
                                    if (strNew2 == "")
                                    {
                                        if (strNew1 == "任意")
                                        {
                                            if (sld2.SlideShowTransition.EntryEffect.ToString() == PpEntryEffect.ppEffectNone.ToString())
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                        }
                                        else
                                        {
                                            if (sld2.SlideShowTransition.EntryEffect.ToString() != strNew1)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        if (sld2.SlideShowTransition.EntryEffect.ToString() != strNew1 || sld2.SlideShowTransition.Speed.ToString() != strNew2)
                                        {
                                            this.WriteError(strBackError, strError);
                                            return 0;
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                #region 所有幻灯片切换
                                // 全部 checks every slide. Here 任意 is tested before the speed, so a
                                // speed in strNew2 is ignored when any effect is allowed.
                                foreach (Slide slide in ppt.Slides)
                                {
                                    if (strNew1 == "任意")
                                    {
                                        if (slide.SlideShowTransition.EntryEffect.ToString() == PpEntryEffect.ppEffectNone.ToString())
                                        {
                                            this.WriteError(strBackError, strError);
                                            return 0;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise every slide needs the exact enum name, plus
                                        // the exact speed name when one is given; a single
                                        // mismatch fails the rule.
                                        if (strNew2 == "")
                                        {
                                            if (slide.SlideShowTransition.EntryEffect.ToString() != strNew1)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                        }
                                        else
                                        {
                                            if (slide.SlideShowTransition.EntryEffect.ToString() != strNew1 || slide.SlideShowTransition.Speed.ToString() != strNew2)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    // Reached when no branch returned early, which means every checked slide
                    // passed.
                    return fltScor;
                }
                catch
                {
                    // Any exception, such as a non-numeric count or slide number or a null
                    // presentation, logs the message and scores 0.
                    this.WriteError(strBackError, strError);
                    return 0;
                }
            }



        }
        /// <summary>
        /// 幻灯片动态总逻辑判断
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_QiehDJ(Presentation ppt, DataRow r)
        {
            // Checks how slides advance during a show; a missing row logs and scores 0.
            if (r == null)
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // Loads the row into the shared fields; strOld chooses between the mouse-click
                // test and the distinct-effect count.
                getruler(r);
                try
                {
                    #region 幻灯片设置放映时的推进方式
                    // 单击鼠标时 passes only when AdvanceOnClick reads msoFalse: on every slide with
                    // 全部, otherwise on slide strSlider.
                    if (strOld == "单击鼠标时")
                    {
                        //单个幻灯片开始切换
                        if (strNew3 == "全部")
                        {
                            foreach (Slide slide in ppt.Slides)
                            {
                                // The first slide whose AdvanceOnClick is anything other than
                                // msoFalse fails the whole rule.
                                if (slide.SlideShowTransition.AdvanceOnClick.ToString() != "msoFalse")
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                        else
                        {
                            // Uses the same guards as the single-slide transition check: a slide
                            // number is required and must not exceed the slide count.
                            if (strSlider.Length < 1)
                            {
                                this.WriteError(strBackError, strError);
                                return 0;
                            }
                            if (ppt.Slides.Count < Convert.ToInt32(this.strSlider.Trim()))
                            {
                                this.WriteError(strBackError, strError);
                                return 0;
                            }
                            //单个幻灯片开始切换
                            Slide sld2 = ppt.Slides[Convert.ToInt32(this.strSlider)];
                            // The same test as in the 全部 branch, applied to one slide.
                            if (sld2.SlideShowTransition.AdvanceOnClick.ToString() != "msoFalse")
                            {
                                this.WriteError(strBackError, strError);
                                return 0;
                            }

                        }
                    }
                    #endregion
                    #region 幻灯片切换的方式的种类
                    else if (strOld == "大于")
                    {
                        // Counts distinct entry effects other than none, as Huandengpian_Qieh
                        // does, and passes only when the count is strictly above strNew1.
                        int index0 = 0;
                        string[] strSlliderNo = new string[ppt.Slides.Count];
                        //获得幻灯片总数及切换方式
                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            if (ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString() != PpEntryEffect.ppEffectNone.ToString())
                            {
                                strSlliderNo[index0] = ppt.Slides.Range(i).SlideShowTransition.EntryEffect.ToString();
                                index0++;
                            }
                        }
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            for (int j = 0; j < strSlliderNo.Length; j++)
                            {
                                if (strSlliderNo[i] != null)
                                {
                                    if (strSlliderNo[j] != null)
                                    {
                                        if (i != j)
                                        {
                                            if (strSlliderNo[i] == strSlliderNo[j])
                                            {
                                                strSlliderNo[j] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        index0 = 0;
                        for (int i = 0; i < strSlliderNo.Length; i++)
                        {
                            if (strSlliderNo[i] != null)
                            {
                                index0++;
                            }
                        }
                        // An equal count fails: two distinct effects with strNew1 "2" score 0.
                        if (index0 > Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    #endregion
                    else
                    {
                        // Any other strOld value fails, including the comparison words that
                        // Huandengpian_Qieh accepts besides 大于.
                        this.WriteError(strBackError, strError);
                        return 0;
                    }
                    // Only the 单击鼠标时 branch falls through to here after passing.
                    return fltScor;
                }
                catch
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
            }



        }
        /// <summary>
        /// 幻灯片声音判断总逻辑
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_QiehSound(Presentation ppt, DataRow r)
        {
            // Checks the sound attached to slide transitions; a missing row logs and scores 0.
            if (r == null)
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // The fields now hold this row; the sound check reads strSlider, strNew1 and
                // strNew3 only.
                getruler(r);
                try
                {
                    {
                        // Without 全部, only slide strSlider is checked, after the same presence and
                        // range guards as the other single-slide checks.
                        if (strNew3 != "全部")
                        {
                            if (strSlider.Length < 1)
                            {
                                this.WriteError(strBackError, strError);
                                return 0;
                            }
                            if (ppt.Slides.Count < Convert.ToInt32(this.strSlider.Trim()))
                            {
                                this.WriteError(strBackError, strError);
                                return 0;
                            }
                            //单个幻灯片开始切换
                            Slide sld2 = ppt.Slides[Convert.ToInt32(this.strSlider)];
                            // 任意 accepts any sound with a non-empty name. Otherwise the name must
                            // equal strNew1 exactly, without the label mapping that the effect
                            // check uses.
                            if (strNew1 == "任意")
                            {
                                if (sld2.SlideShowTransition.SoundEffect.Name.ToString() == "")
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (sld2.SlideShowTransition.SoundEffect.Name.ToString() != strNew1)
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                        else
                        {
                            // With 全部, every slide's sound name must equal strNew1 exactly, or be
                            // non-empty when strNew1 is 任意.
                            foreach (Slide slide in ppt.Slides)
                            {
                                if (strNew1 == "任意" ? slide.SlideShowTransition.SoundEffect.Name.ToString() == "" : slide.SlideShowTransition.SoundEffect.Name.ToString() != strNew1)
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }

                        }
                    }
                    // Every checked slide passed, so the row's full score is returned.
                    return fltScor;
                }
                catch
                {
                    // Errors while reading the slides or parsing strSlider log the message and
                    // score 0.
                    this.WriteError(strBackError, strError);
                    return 0;
                }
            }



        }




        #region 公用方法

        /// <summary>
        /// //写错误行号到文件
        /// </summary>
        /// <param name="strErrorFile"></param>
        /// <param name="strErrorString"></param>
        private void WriteError(string strErrorFile, string strErrorString)
        {
            // Appends one line per call and creates the file if it does not exist. Any I/O
            // failure, including a null path, is swallowed so grading continues.
            try
            {
                strErrorString += System.Environment.NewLine; //换行
                System.IO.File.AppendAllText(strErrorFile, strErrorString);
            }
            catch { }
        }
        /// <summary>
        /// 获得规则分割
        /// </summary>
        /// <param name="r"></param>
        private void getruler(DataRow r)
        {
            // Null is ignored, which leaves the fields from the previous row in place.
            if (r == null) return;
            // Reads columns 1 to 9 by position, so the sheet needs at least ten columns or the
            // indexing throws; each value is trimmed.
            strSlider = r[1].ToString().Trim();
            strShape = r[2].ToString().Trim();
            strOld = r[3].ToString().Trim();
            strNew1 = r[4].ToString().Trim();
            strNew2 = r[5].ToString().Trim();
            strNew3 = r[6].ToString().Trim();
            strfen = r[7].ToString().Trim();
            strDescrErr = r[9].ToString().Trim();
            // Blank score text means 0. Otherwise Convert.ToSingle parses it, so 2.5 gives 2.5
            // points and non-numeric text throws.
            if (strfen.Trim().Length < 1)
                fltScor = 0;
            else
                fltScor = Convert.ToSingle(strfen);
            // Column 8 and column 9 joined by ^: for example, A and B give A^B.
            strError = r[8].ToString().Trim() + "^" + r[9].ToString().Trim();
        }

        /// <summary>
        /// 获得ppt文件
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        private Presentation GetPPT(string strFile)
        {
            // A blank path yields null without starting PowerPoint.
            if (strFile.Trim().Length < 1) return null;
            try
            {
                // Each call creates a new Application, which replaces the one held in myppt.
                myppt = new ApplicationClass();
                // The three flags open the file read-write, as a titled presentation and without a
                // window, so nothing is shown during grading.
                Presentation opened = myppt.Presentations.Open(strFile, MsoTriState.msoFalse,
                            MsoTriState.msoFalse, MsoTriState.msoFalse);
                // Count includes every presentation open in this application, so after an Open
                // that returns it is at least 1.
                if (myppt.Presentations.Count > 0)
                    return opened;
                else
                    return null;
            }
            catch (Exception e)
            {
                // Rethrows to CheckPPT, which has no handler around GetPPT, so a file that will
                // not open ends the whole grading call.
                throw e;
            }
        }

        /// <summary>
        /// 按规则表评判ppt文件，返回总分
        /// </summary>
        /// <param name="strFile">考生的ppt文件</param>
        /// <param name="strExcel">规则表</param>
        /// <param name="strError">错误记录文件</param>
        /// <returns></returns>
        public float CheckPPT(string strFile, string strExcel, string strError)
        {
            // Running total across all rows; a linked group may later subtract from it.
            float pScore = 0;
            // Reads the worksheet named Sheet1; a failure there throws before the presentation is
            // opened.
            DataTable dtData = importExcelToDataSet(strExcel);
            // An empty rule sheet scores 0 without opening the presentation.
            if (dtData == null || dtData.Rows.Count < 1) return 0;
            // The presentation is opened once and every rule reads it.
            Presentation ppt = GetPPT(strFile);
            //删除旧文件
            try
            {
                // The log is deleted so it holds only this run's failures. If the delete fails,
                // that is ignored and new lines are appended to the old file.
                if (File.Exists(strError)) File.Delete(strError);
            }
            catch { }
            // Inside this method strError is the parameter, the log path. It shadows the field
            // that holds the failure message, which is the field getruler fills.
            strBackError = strError;
            // Rows are visited in sheet order, which matters because linked groups are defined by
            // adjacent rows.
            foreach (DataRow r in dtData.Rows)
            {
                // Column 0 holds the check's name; a blank one skips the row. getruler reads
                // columns 1 to 9, so the "关联" mark of a linked group is in column 10, the first
                // one it leaves free; a sheet without that column has no linked groups.
                string strType = r[0].ToString().Trim();
                string strGuan = dtData.Columns.Count > 10 ? r[10].ToString().Trim() : "";
                // A row with a blank name keeps t1 at 0 and leaves the group state untouched, so
                // it neither ends nor breaks a linked group.
                float t1 = 0;
                if (strType.Length > 0)
                {
                    // Linked rows score only together: intKG is 2 outside a group, 1 while every
                    // member has passed, 0 after a failure; fltPz holds the points the group has
                    // added, which the first plain row after a failed group takes back.
                    if (strGuan == "关联")
                    {
                        // Only the first linked row opens a group. Consecutive linked rows join
                        // the same group, so two groups with no plain row between them count as
                        // one.
                        if (intKG == 2)
                        {
                            fltPz = 0;
                            intKG = 1;
                        }
                    }
                    else
                    {
                        // A plain row after a failed group removes the points that the group's
                        // passing members added. Example: linked rows worth 2 (pass) and 3 (fail),
                        // then a plain row worth 4: pScore goes 2, 2, then 0, then 4.
                        if (intKG == 0) pScore -= fltPz;
                        intKG = 2;
                        fltPz = 0;
                    }
                    // Once a member has failed, the rest of the group is not checked at all, adds
                    // nothing and logs nothing.
                    if (intKG == 0) t1 = 0;
                    else t1 = CheckPoint(ppt, strType, r);
                    // A zero from a linked row marks the group failed, so a linked row whose own
                    // score is 0 counts as a failure even when it passes. A positive score goes
                    // into fltPz as well as into pScore below.
                    if (t1 == 0 && intKG == 1) intKG = 0;
                    else if (t1 > 0 && intKG == 1) fltPz += t1;
                }
                // t1 is added even for skipped rows, where it is 0.
                pScore += t1;
            }
            // Settles a group that ends with the last row, then resets the shared state so the
            // next call starts outside any group.
            if (intKG == 0) pScore -= fltPz;
            intKG = 2;
            fltPz = 0;
            // Ends every running process named POWERPNT, not only the one started by GetPPT,
            // instead of closing the presentation.
            KillProcess("POWERPNT");
            return pScore;
        }

        /// <summary>
        /// 按规则名调用对应的评判方法，未知的规则名得0分
        /// </summary>
        private float CheckPoint(Presentation ppt, string key, DataRow r)
        {
            // Names are matched exactly and case-sensitively; an unknown name leaves sco at 0 and
            // logs nothing.
            float sco = 0;
            switch (key)
            {
                case "Huandengpian_Zit": sco = Huandengpian_Zit(ppt, r); break;
                case "Huandengpian_BeiZhu": sco = Huandengpian_BeiZhu(ppt, r); break;
                case "Huandengpian_Neir": sco = Huandengpian_Neir(ppt, r); break;
                case "Huandengpian_TiHuan": sco = Huandengpian_TiHuan(ppt, r); break;
                case "Huandengpian_Qieh": sco = Huandengpian_Qieh(ppt, r); break;
                case "Huandengpian_QiehDJ": sco = Huandengpian_QiehDJ(ppt, r); break;
                case "Huandengpian_QiehSound": sco = Huandengpian_QiehSound(ppt, r); break;
                case "Huandengpian_JianTieWZ": sco = Huandengpian_JianTieWZ(ppt, r); break;
                case "Huandengpian_Charu": sco = Huandengpian_Charu(ppt, r); break;
                case "Huandengpian_CharuXuHao": sco = Huandengpian_CharuXuHao(ppt, r); break;
                case "Huandengpian_CharuNumber": sco = Huandengpian_CharuNumber(ppt, r); break;
                case "Huandengpian_ShanChu": sco = Huandengpian_ShanChu(ppt, r); break;
                case "Huandengpian_YeShu": sco = Huandengpian_YeShu(ppt, r); break;
                case "Huandengpian_BJYY": sco = Huandengpian_BJYY(ppt, r); break;
                case "Huandengpian_SmartArtYangShi": sco = Huandengpian_SmartArtYangShi(ppt, r); break;
                case "Huandengpian_SmartArt": sco = Huandengpian_SmartArt(ppt, r); break;
                case "Huandengpian_TuBiaoSJBQGS": sco = Huandengpian_TuBiaoSJBQGS(ppt, r); break;
                case "Huandengpian_InsertObject": sco = Huandengpian_InsertObject(ppt, r); break;
                case "Huandengpian_TuBiao": sco = Huandengpian_TuBiao(ppt, r); break;
                case "Huandengpian_ChaoLianJie": sco = Huandengpian_ChaoLianJie(ppt, r); break;
                case "Huandengpian_Wenzys": sco = Huandengpian_Wenzys(ppt, r); break;
                case "Huandengpian_Dongh": sco = Huandengpian_Dongh(ppt, r); break;
                case "Huandengpian_Mob": sco = Huandengpian_Mob(ppt, r); break;
                case "Huandengpian_Bans": sco = Huandengpian_Bans(ppt, r); break;
                case "Huandengpian_YiD": sco = Huandengpian_YiD(ppt, r); break;
                case "Huandengpian_FYFangS": sco = Huandengpian_FYFangS(ppt, r); break;
                case "Huandengpian_Beij": sco = Huandengpian_Beij(ppt, r); break;
                case "Huandengpian_WLTCBJ": sco = Huandengpian_WLTCBJ(ppt, r); break;
                case "Huandengpian_GDTCBJ": sco = Huandengpian_GDTCBJ(ppt, r); break;
                case "Huandengpian_Duiqfs": sco = Huandengpian_Duiqfs(ppt, r); break;
                case "Huandengpian_ShuoJinJiBie": sco = Huandengpian_ShuoJinJiBie(ppt, r); break;
                case "Huandengpian_ZitiDH": sco = Huandengpian_ZitiDH(ppt, r); break;
                case "Huandengpian_ZitiXMFH": sco = Huandengpian_ZitiXMFH(ppt, r); break;
                case "Huandengpian_Jie": sco = Huandengpian_Jie(ppt, r); break;
                case "Huandengpian_ZitiDuiqfs": sco = Huandengpian_ZitiDuiqfs(ppt, r); break;
                case "Huandengpian_Xiahx": sco = Huandengpian_Xiahx(ppt, r); break;
                case "Huandengpian_Yinying": sco = Huandengpian_Yinying(ppt, r); break;
                case "Huandengpian_Foutu": sco = Huandengpian_Foutu(ppt, r); break;
                case "Huandengpian_Shangbiao": sco = Huandengpian_Shangbiao(ppt, r); break;
                case "Huandengpian_Xiabiao": sco = Huandengpian_Xiabiao(ppt, r); break;
                case "Huandengpian_Zixing": sco = Huandengpian_Zixing(ppt, r); break;
                case "Huandengpian_Zih": sco = Huandengpian_Zih(ppt, r); break;
                case "Huandengpian_WordWeiZhi": sco = Huandengpian_WordWeiZhi(ppt, r); break;
                case "Huandengpian_JianTie": sco = Huandengpian_JianTie(ppt, r); break;
                case "Huandengpian_DuiXiangDuiQi": sco = Huandengpian_DuiXiangDuiQi(ppt, r); break;
                case "Huandengpian_JianTieXZ": sco = Huandengpian_JianTieXZ(ppt, r); break;
                case "Huandengpian_JianTie_Size": sco = Huandengpian_JianTie_Size(ppt, r); break;
            }
            return sco;
        }

        /// <summary>
        /// 强制关闭指定名称的进程
        /// </summary>
        private void KillProcess(string processName)
        {
            // The loop sits inside one try, so the first process that cannot be killed stops the
            // rest, and no error is reported.
            try
            {
                foreach (System.Diagnostics.Process item in System.Diagnostics.Process.GetProcessesByName(processName))
                {
                    item.Kill();
                }
            }
            catch { }
        }

        /// <summary>
        /// Excel转换为数据集
        /// </summary>
        public DataTable importExcelToDataSet(string FilePath)
        {
            // HDR=Yes makes the first worksheet row the column names, so rules start on the second
            // row. IMEX=1 reads mixed-type columns as text, which the ToString calls in getruler
            // then trim.
            string connStr = "Provider= Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1'";
            OleDbConnection objConn = new OleDbConnection(connStr);
            // Reads the whole worksheet named Sheet1; the adapter opens and closes its own
            // connection from the string.
            OleDbDataAdapter DataAdapter = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", connStr);
            DataSet EDS = new DataSet();
            try
            {
                DataAdapter.Fill(EDS);
                // Returns the first table, or null if Fill produced none; CheckPPT treats null and
                // an empty table alike.
                if (EDS.Tables.Count > 0)
                {
                    return EDS.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception erre)
            {
                // Rethrows, so a missing file or sheet reaches the caller of CheckPPT.
                throw erre;
            }
        }
        #endregion
    }

}
