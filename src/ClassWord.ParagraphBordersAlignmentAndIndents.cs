/*
 * Scores formatting rules against an open Word document: each method first loads a rule row
 * through getruler, then checks border color, border kind, border line style, border width,
 * paragraph alignment or left/right indent over a range of paragraphs, returning fltScor when the
 * checks pass and 0 otherwise. The rule fields (strStar, strEnd, strNew1 to strNew3, strOld) are
 * shared instance state, and several methods overwrite strNew1 or strNew2 while turning Chinese
 * labels into Word enum member names, because Word values are compared through their enum ToString
 * text. Positioned checks turn a rule number n into the n-th non-blank paragraph. Most failures go
 * through WriteError(strBackError, strError), and exceptions are caught and scored 0.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
namespace GalneRa
{
    partial class ClassWord
    {
        #region 文字边框颜色
        /// <summary>
        /// Checks border color over the non-blank paragraphs numbered strStar to strEnd; strNew1
        /// must be one of the listed border kinds, strNew2 is the expected color as a Chinese name,
        /// and strNew3 chooses the text border or the paragraph border.
        /// </summary>
        private float Wenben_biankuangys(Word.Document doc, DataRow r)
        {
            if (r == null) { return 0; }
            // getruler must run before any rule field below is read, since every check in this
            // method uses them.
            getruler(r);
            try
            {
                // Non-numeric start or end text throws here and is caught below, scoring 0 with an
                // error.
                int Star = Convert.ToInt32(strStar.Trim());
                int End = Convert.ToInt32(strEnd.Trim());
                // End counts non-blank paragraphs, which never outnumber the raw paragraphs, so
                // this only rejects ranges that cannot fit at all.
                if (doc.Paragraphs.Count < End)
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                // A reversed range scores 0 without writing an error.
                if (End < Star)
                { return 0; }
                // Only the kind name is validated here; the color check below does not depend on
                // which kind was given.
                string[] name = { "无", "方框", "阴影", "三维", "自定义" };
                if (!name.Contains(strNew1))
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                //判断当前值是否与定位后的一致
                //先设定颜色
                string[] Duiying1 = {"wdColorBlack" ,
 "wdColorBlue" ,
 "wdColorBlueGray",
 "wdColorBrightGreen" , 
 "wdColorBrown" ,
 "wdColorDarkBlue" ,
 "wdColorDarkGreen" ,
 "wdColorDarkRed" ,
 "wdColorDarkTeal" , 
 "wdColorDarkYellow" ,
 "wdColorAqua" ,  
 "wdColorGold" , 
 "wdColorGreen" ,
 "wdColorIndigo" ,
 "wdColorLavender" ,  
 "wdColorLightBlue",
 "wdColorLightGreen" , 
 "wdColorLightOrange" ,  
 "wdColorLightTurquoise" ,
 "wdColorLightYellow" , 
 "wdColorOliveGreen" ,  
 "wdColorOrange" ,  
 "wdColorPaleBlue" , 
 "wdColorPink" , 
 "wdColorPlum" , 
 "wdColorRed" , 
 "wdColorRose" ,  
 "wdColorSeaGreen" ,  
 "wdColorSkyBlue" ,
 "wdColorTeal" , 
 "wdColorTurquoise" ,
 "wdColorViolet" , 
 "wdColorWhite" , 
 "wdColorYellow"} ;
                string[] Duiying2 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色",
  "深蓝" , "深绿" , "深红" , "深灰蓝","深黄",
   "水绿色"  ,"金色","绿色","靛青"  ,"淡紫",
  "浅蓝"  , "浅绿" , "浅桔黄" ,"浅青绿" , "浅黄",
 "橄榄绿" , "桔黄色"  ,  "淡蓝色" , "粉红色" , "梅红",
 "红色" , "玫瑰红"  ,"海绿" ,"天蓝","青色" ,
 "青绿色"  ,"紫色" , "白色" , "黄色"};
                // Duiying2 and Duiying1 are parallel arrays of 34 entries: the Chinese name at
                // index i maps to the WdColor member name at the same index, e.g. "红色" at index 25
                // becomes "wdColorRed". A name not in the list leaves strNew2 unchanged, so it
                // must then already equal the color's ToString text.
                for (int i = 0; i < 34; i++)
                {
                    if (Duiying2[i] == strNew2.Trim())
                    {
                        strNew2 = Duiying1[i];
                        break;
                    }
                }
                // n walks rule numbers, which count only non-blank paragraphs; i is turned into
                // the matching Word paragraph index before it is used.
                for (int n = Star; n <= End; n++)
                {
                    int i = n;
                    int zu = 1;
                    // para[j-1] will hold the ordinal of paragraph j among non-blank paragraphs,
                    // or 0 when paragraph j is blank; the array is rebuilt from the document for
                    // each n.
                    int[] para = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        para[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        // A paragraph counts as blank when its text trims to empty, such as a lone
                        // paragraph mark, or is exactly a form feed; blanks get no ordinal and zu
                        // is not advanced.
                        if ((doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f"))
                        {
                            continue;
                        }
                        para[j - 1] = zu++;
                    }
                    // Finds the position whose ordinal equals n and converts it to Word's 1-based
                    // paragraph index. Example: paragraphs "Title", an empty line, "Body" give
                    // para {1, 0, 2}, so n = 2 yields i = 3.
                    for (int k = 0; k <= para.Length; k++)
                    {
                        if (para[k] == i)
                        {
                            i = k + 1;
                            break;
                        }
                    }
                    object t;
                    // For selected text the top border of the font borders is read; otherwise the
                    // bottom border of the paragraph. Color is a WdColor, and ToString on the
                    // boxed value gives its member name for comparison with strNew2.
                    if (strNew3 == "所选文字")
                    {
                        t = (doc.Paragraphs[i].Range.Font.Borders[Word.WdBorderType.wdBorderTop].Color);
                        if (t.ToString() != strNew2)
                        {
                            this.WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else//段落
                    {
                        t = (doc.Paragraphs[i].Borders[Word.WdBorderType.wdBorderBottom].Color);
                        if (t.ToString() != strNew2)
                        {
                            this.WriteError(strBackError, strError);

                            return 0;
                        }
                    }
                }
                // Reached only when each paragraph in the range had the expected color, since any
                // mismatch returns early.
                return fltScor;
            }
            catch
            {
                // Any exception, including COM errors from Word or a bad paragraph index, ends the
                // check with an error and a score of 0.
                this.WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Checks the border kind named in strNew1 on the non-blank paragraphs numbered strStar to
        /// strEnd, using the same range validation and paragraph mapping as the color check.
        /// </summary>
        private float Wenben_biankuangysh(Word.Document doc, DataRow r)
        {
            if (r == null)
            { return 0; }
            getruler(r);
            try
            {
                int Star = Convert.ToInt32(strStar.Trim());
                int End = Convert.ToInt32(strEnd.Trim());
                if (doc.Paragraphs.Count < End)
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                if (End < Star)
                { return 0; }
                //边框种类
                string[] name = { "无", "方框", "阴影", "三维", "自定义" };
                if (!name.Contains(strNew1))
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                //判断当前样式是否与定位后的一致
                for (int n = Star; n <= End; n++)
                {
                    int i = n;
                    int zu = 1;
                    int[] para = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        para[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if ((doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f"))
                        {
                            continue;
                        }
                        para[j - 1] = zu++;
                    }
                    for (int k = 0; k <= para.Length; k++)
                    {
                        if (para[k] == i)
                        {
                            i = k + 1;
                            break;
                        }
                    }
                    string a = strNew1;
                    switch (a)
                    {
                        case "阴影"://阴影边框
                            {
                                // For the shadow kind the paragraph borders must have Shadow
                                // switched on.
                                if (doc.Paragraphs[i].Borders.Shadow == false)//是否启用阴影边框
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            }
                        case "方框":
                            {//方框边框
                                break;
                            }
                        case "无":
                            {//无
                                // For the none kind, OutsideLineStyle must read wdLineStyleNone as
                                // its enum name.
                                if (doc.Paragraphs[i].Borders.OutsideLineStyle.ToString() != "wdLineStyleNone")
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            }
                        case "三维"://设置三维边框
                            { break; }
                        case "自定义"://自定义边框
                            { break; }
                    }
                }
                // Returned after the whole range has been walked without a failing case.
                return fltScor;
            }
            catch
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion
        #region 线型/宽度
        /// <summary>
        /// Checks border line style. strNew1 holds the expected style as a Chinese label and
        /// strNew3 picks what to read: text borders, paragraph borders, or one side of the
        /// paragraph border. strOld chooses between locating a paragraph by its text and checking a
        /// numbered range.
        /// </summary>
        private float Wenben_biankuangxx(Word.Document doc, DataRow r)
        {
            if (r == null)
            { return 0; }
            getruler(r);
            try
            {

                // Duiying1 and Duiying2 are parallel lists of 25 entries mapping each Chinese
                // line-style label to the WdLineStyle member name at the same index.
                string[] Duiying1 = {"无边框","单实线","细单虚线","中单虚线","大单虚线","单点虚线","双点虚线","双实线","三实线","细上阴影线",
                                "细下阴影线","细中间阴影线","粗上阴影线","粗下阴影线","粗中间阴影线","上宽下细双实线","上细下宽双实线",
                                "上下细中宽三实线","单波浪线","双波浪线","花纹线","凹宽内影线","凹宽外影线","凸下影线","凸上影线"};
                string[] Duiying2 = {"wdLineStyleNone",
    "wdLineStyleSingle",
    "wdLineStyleDot",
    "wdLineStyleDashSmallGap",
    "wdLineStyleDashLargeGap",
    "wdLineStyleDashDot",
    "wdLineStyleDashDotDot",
    "wdLineStyleDouble",
    "wdLineStyleTriple",
    "wdLineStyleThinThickSmallGap",
    "wdLineStyleThickThinSmallGap",
    "wdLineStyleThinThickThinSmallGap",
    "wdLineStyleThinThickMedGap",
    "wdLineStyleThickThinMedGap",
    "wdLineStyleThinThickThinMedGap",
    "wdLineStyleThinThickLargeGap",
    "wdLineStyleThickThinLargeGap",
    "wdLineStyleThinThickThinLargeGap",
    "wdLineStyleSingleWavy",
    "wdLineStyleDoubleWavy",
    "wdLineStyleDashDotStroked",
    "wdLineStyleEmboss3D",
    "wdLineStyleEngrave3D",
    "wdLineStyleInset",
    "wdLineStyleOutset"};
                // Translates strNew1 in place, e.g. "双实线" at index 7 becomes "wdLineStyleDouble";
                // an unknown label stays as given and is compared as is.
                for (int i = 0; i < 25; i++)
                {
                    if (Duiying1[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = Duiying2[i].ToString();
                        break;
                    }
                }
                int Star = Convert.ToInt32(strStar.Trim());
                int End = Convert.ToInt32(strEnd.Trim());
                // Without positioning, Star and End are raw Word paragraph indices, and the target
                // is found by its text rather than by ordinal.
                if (strOld == "无定位")
                {
                    bool c = false;
                    if (doc.Paragraphs.Count < End)
                    {
                        // Here an End past the document is clamped to the last paragraph instead
                        // of failing.
                        End = doc.Paragraphs.Count;
                    }
                    for (int i = Star; i <= End; i++)
                    {
                        // Both sides are lowercased and stripped of spaces, then strNew2 is looked
                        // for as a substring; only the first paragraph that contains it is
                        // checked, because the loop breaks after it.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew2.ToLower().Replace(" ", "")))
                        {
                            // "文字" reads the font borders of the paragraph text and "段落" reads the
                            // paragraph borders; both compare OutsideLineStyle by its enum name.
                            if (strNew3 == "文字")
                            {
                                if (doc.Paragraphs[i].Range.Font.Borders.OutsideLineStyle.ToString() != strNew1)
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else if (strNew3 == "段落")
                            {
                                if (doc.Paragraphs[i].Borders.OutsideLineStyle.ToString() != strNew1)
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // Any other strNew3 names one side of the paragraph border; a
                                // value matching none of the four cases checks nothing and the
                                // paragraph passes.
                                switch (strNew3)
                                {
                                    case ("上边框"):
                                        {//上边框
                                            if (doc.Paragraphs[i].Borders[Word.WdBorderType.wdBorderTop].LineStyle.ToString() != strNew1)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                            break;
                                        }
                                    case ("左边框"):
                                        {
                                            //左边框
                                            if (doc.Paragraphs[i].Borders[Word.WdBorderType.wdBorderLeft].LineStyle.ToString() != strNew1)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                            break;
                                        }

                                    case ("右边框"):
                                        {//右边框
                                            if (doc.Paragraphs[i].Borders[Word.WdBorderType.wdBorderRight].LineStyle.ToString() != strNew1)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                            break;
                                        }
                                    case ("下边框"):
                                        {//下边框
                                            if (doc.Paragraphs[i].Borders[Word.WdBorderType.wdBorderBottom].LineStyle.ToString() != strNew1)
                                            {
                                                this.WriteError(strBackError, strError);
                                                return 0;
                                            }
                                            break;
                                        }
                                }
                            }
                            // c records that a paragraph containing the text was found and
                            // checked.
                            c = true;
                            break;
                        }

                        // c is reset for each paragraph that does not contain the text, so it ends
                        // false when none in the range did.
                        c = false;
                    }
                    // Not finding the text at all counts as a failure.
                    if (!c)
                    {
                        this.WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else//有定位
                {
                    // The positioned range must fit inside the raw paragraph count; a reversed
                    // range then returns 0 with no error.
                    if (doc.Paragraphs.Count < End)
                    {
                        this.WriteError(strBackError, strError);
                        return 0;
                    }
                    // K becomes 1 on any mismatch, but the loop keeps going, so the whole range is
                    // read before the result is decided.
                    int K = 0;
                    if (End < Star) { return 0; }
                    for (int n = Star; n <= End; n++)
                    {
                        int i = n;
                        int zu = 1;
                        int[] para = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            para[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            if ((doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f"))
                            {
                                continue;
                            }
                            para[j - 1] = zu++;
                        }
                        for (int k = 0; k <= para.Length; k++)
                        {
                            if (para[k] == i)
                            {
                                i = k + 1;
                                break;
                            }
                        }
                        // Only "文字" and "段落" are checked in this branch; any other strNew3 leaves
                        // K untouched.
                        if (strNew3 == "文字")

                        {
                            if (doc.Paragraphs[i].Range.Font.Borders.OutsideLineStyle.ToString() != strNew1)
                            {
                                K = 1;
                            }
                        }
                        else if (strNew3 == "段落")
                        {
                            if (doc.Paragraphs[i].Borders.OutsideLineStyle.ToString() != strNew1)
                            {
                                K = 1;
                            }
                        }
                    }
                    // One mismatching paragraph anywhere in the range is enough to fail.
                    if (K == 1)
                    {
                        this.WriteError(strBackError, strError);
                        return 0;
                    }
                }
                return fltScor;
            }
            catch
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion
        #region 线宽
        /// <summary>
        /// Checks border line width over the non-blank paragraphs numbered strStar to strEnd;
        /// strNew1 is a width in points with the 磅 suffix and strNew3 selects text or paragraph
        /// borders. Unlike the earlier border checks, a null row and a reversed range also write an
        /// error.
        /// </summary>
        private float Wenben_biankuangkd(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // q works as a failure flag: it is set on any mismatch and tested after the whole
                // range is read.
                int q = 0;
                int Star = Convert.ToInt32(strStar.Trim());
                int End = Convert.ToInt32(strEnd.Trim());
                if (doc.Paragraphs.Count < End)
                { this.WriteError(strBackError, strError); return 0; }
                if (End < Star)
                { this.WriteError(strBackError, strError); return 0; }
                string[] Duiying1 = { "wdLineWidth025pt", 
                                  "wdLineWidth050pt" ,
                                  "wdLineWidth075pt" ,
                                  "wdLineWidth100pt" ,
                                  "wdLineWidth150pt" , 
                                  "wdLineWidth225pt" ,
                                  "wdLineWidth300pt" ,
                                  "wdLineWidth450pt" ,
                                  "wdLineWidth600pt"} ;
                string[] Duiying2 = { "0.25磅", "0.5磅","0.75磅","1磅","1.5磅","2.25磅","3磅","4.5磅","6磅" };
                // Duiying2 and Duiying1 are parallel arrays of 9 entries, so "1.5磅" at index 4
                // becomes "wdLineWidth150pt", the WdLineWidth member name compared against
                // OutsideLineWidth.ToString.
                for (int i = 0; i < 9; i++)
                {
                    if (Duiying2[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = Duiying1[i];
                        break;
                    }
                }
                for (int n = Star; n <= End; n++)
                {
                    int i = n;
                    int zu = 1;
                    int[] para = new int[doc.Paragraphs.Count];
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        para[j - 1] = 0;
                    }
                    for (int j = 1; j <= doc.Paragraphs.Count; j++)
                    {
                        if ((doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f"))
                        {
                            continue;
                        }
                        para[j - 1] = zu++;
                    }
                    for (int k = 0; k <= para.Length; k++)
                    {
                        if (para[k] == i)
                        {
                            i = k + 1;
                            break;
                        }
                    }
                    // As with line style, strNew3 values other than "文字" and "段落" read nothing, so
                    // such a paragraph cannot fail.
                    if (strNew3 == "文字")
                    {
                        if (doc.Paragraphs[i].Range.Font.Borders.OutsideLineWidth.ToString() != strNew1)
                        {
                            q = 1;
                        }
                    }
                    else if (strNew3 == "段落")
                    {
                        if (doc.Paragraphs[i].Borders.OutsideLineWidth.ToString() != strNew1)
                        {
                            q = 1;
                        }
                    }
                }
                if (q == 1)
                { this.WriteError(strBackError, strError); return 0; }

                return fltScor;
            }
            catch
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion
        #region 段落对齐
        /// <summary>
        /// Checks paragraph alignment. strNew1 is the expected alignment as a Chinese label; strOld
        /// chooses exact-text lookup ("无定位段落"), substring lookup ("无定位"), a numbered range, or "非",
        /// which requires the alignment to differ.
        /// </summary>
        private float Duanluo_duiq(Word.Document doc, DataRow r)
        {
            if (r == null)
            { return 0; }
            getruler(r);
            try
            {
                string[] Duiying1 = new string[] { "左对齐", "居中", "右对齐", "两端对齐", "分散对齐" };
                string[] Duiying2 = new string[] { "wdAlignParagraphLeft", "wdAlignParagraphCenter", "wdAlignParagraphRight", "wdAlignParagraphJustify", "wdAlignParagraphDistribute" };
                // Translates strNew1 in place through the 5 parallel entries, e.g. "居中" becomes
                // "wdAlignParagraphCenter", the name Alignment.ToString gives for centered
                // paragraphs.
                for (int i = 0; i <= 4; i++)
                {
                    if (Duiying1[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = Duiying2[i].ToString();
                        break;
                    }
                }
                // End 0 is allowed here; in the two lookup modes it stands for the last paragraph.
                int Star = Convert.ToInt32(strStar.Trim());
                int End = Convert.ToInt32(strEnd.Trim());
                if (doc.Paragraphs.Count < End)
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                // ok becomes false when a checked paragraph has the wrong alignment; ok1 becomes
                // false when a lookup mode finds no paragraph with the text. Both must stay true
                // for a score.
                bool ok = true;
                bool ok1 = true;
                // The reversed-range check is skipped when End is 0, since 0 is treated as
                // open-ended in the lookup modes.
                if (End != 0)
                {
                    if (End < Star)
                    {
                        this.WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // Spaces in strOld are ignored when selecting the mode.
                if (strOld.Replace(" ", "") == "无定位段落")
                {
                    if (End == 0)
                    {
                        End = doc.Paragraphs.Count;
                    }
                    for (int i = Star; i <= End; i++)
                    {
                        // Exact match: both sides are lowercased and stripped of spaces and
                        // paragraph marks, so "Hello World\r" matches "helloworld". Only the first
                        // matching paragraph is checked.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "") == strNew3.ToLower().Replace(" ", "").Replace("\r", ""))
                        {
                            if (doc.Paragraphs[i].Alignment.ToString() != strNew1)
                            {
                                ok = false;
                                break;
                            }
                            ok1 = true;
                            break;
                        }

                        // Reset for each non-matching paragraph, so ok1 ends false when nothing in
                        // the range matched; if the loop never runs it stays true.
                        ok1 = false;
                    }
                }
                else if (strOld.Replace(" ", "") == "无定位")
                {
                    if (End == 0)
                    {
                        End = doc.Paragraphs.Count;
                    }
                    for (int i = Star; i <= End; i++)
                    {
                        // Same as the exact lookup, except strNew3 only has to occur inside the
                        // paragraph text.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "").Contains(strNew3.ToLower().Replace(" ", "").Replace("\r", "")))
                        {
                            if (doc.Paragraphs[i].Alignment.ToString() != strNew1)
                            {
                                ok = false;
                                break;
                            }
                            ok1 = true;
                            break;
                        }

                        ok1 = false;
                    }
                }
                else
                {
                    // Numbered mode maps each rule number to a Word paragraph index the same way
                    // the border checks do.
                    for (int n = Star; n <= End; n++)
                    {
                        int i = n;
                        int zu = 1;
                        int[] para = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            para[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            if ((doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f"))
                            {
                                continue;
                            }
                            para[j - 1] = zu++;
                        }
                        // This search stops before the end of para, so when no paragraph has
                        // ordinal n, i stays equal to n and that raw paragraph is read.
                        for (int k = 0; k < para.Length; k++)
                        {
                            if (para[k] == i)
                            {
                                i = k + 1;
                                break;
                            }
                        }

                        // With "非" the rule passes only when the alignment is not the named one;
                        // the first paragraph that has it fails the check.
                        if (strOld == "非")
                        {
                            if (doc.Paragraphs[i].Alignment.ToString() == strNew1)
                            {
                                ok = false;
                                break;
                            }
                        }
                        else
                        {
                            if (doc.Paragraphs[i].Alignment.ToString() != strNew1)
                            {
                                ok = false;
                                break;
                            }
                        }
                    }
                }

                // Both flags have to hold: the text was found, or no lookup was needed, and no
                // checked paragraph failed.
                if (ok1 == true)
                {
                    if (ok == true)
                    {
                        return fltScor;
                    }

                    this.WriteError(strBackError, strError);
                    return 0;
                }
                else
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion
        #region 缩进
        /// <summary>
        /// Checks left or right indent. strNew1 picks the side, strNew2 holds the amount with a
        /// unit suffix of 厘米 or 字符, and strOld chooses text lookup ("无定位", matching strNew3) or a
        /// numbered range of non-blank paragraphs.
        /// </summary>
        private float Duanluo_Suojin(Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                this.WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                int Star = Convert.ToInt32(strStar.Trim());
                int End = Convert.ToInt32(strEnd.Trim());
                if (doc.Paragraphs.Count < End)
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                if (End < Star)
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                // Any side label other than 左 or 右 fails before the document is read.
                if (strNew1 != "左" && strNew1 != "右")
                {
                    this.WriteError(strBackError, strError);
                    return 0;
                }
                string s = "";
                string x = "";
                // Unit detection: stripping 厘米 shortens "2厘米" to "2", so x becomes 厘米. The 字符
                // suffix is tried only when no 厘米 was removed, so "1.5字符" yields s "1.5" and x 字符.
                s = strNew2.Replace("厘米", "");
                if (s.Trim().Length < strNew2.Trim().Length)
                {
                    x = "厘米";
                }
                if (s == strNew2)
                {
                    s = strNew2.Replace("字符", "");
                    if (s.Trim().Length < strNew2.Trim().Length)
                    {
                        x = "字符";
                    }
                }
                // An amount with neither suffix, or a bare suffix, returns 0 without writing an
                // error.
                if (s == "" || x == "")
                { return 0; }
                double y;
                // Lookup mode uses raw paragraph indices and checks each paragraph whose
                // normalized text contains strNew3; if none contains it, nothing fails and the
                // full score is returned.
                if (strOld == "无定位")
                {
                    for (int i = Star; i <= End; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.ToString().ToLower().Trim().Replace(" ", "").Contains(this.strNew3.ToLower().Trim().Replace(" ", "")))
                        {
                            if (strNew1 == "左")
                            {
                                if (x == "厘米")
                                {
                                    // LeftIndent is in points; multiplying by 0.035 approximates
                                    // centimetres. Both sides are formatted with "###.#", which
                                    // rounds to one decimal and drops a trailing zero, e.g. 56.7
                                    // pt gives 1.9845, formatted "2", matching an expected "2厘米".
                                    y = doc.Paragraphs[i].Range.ParagraphFormat.LeftIndent * 0.035;
                                    // A non-numeric amount throws in Convert.ToDecimal and is
                                    // caught, scoring 0 with an error.
                                    if (y.ToString("###.#") != Convert.ToDecimal(s).ToString("###.#"))
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                if (x == "字符")
                                {

                                    // Character-unit indents are compared as exact
                                    // single-precision values, with no rounding.
                                    if (Convert.ToSingle(doc.Paragraphs[i].Range.ParagraphFormat.CharacterUnitLeftIndent) != Convert.ToSingle(s))
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }

                                }
                            }
                            if (strNew1 == "右")
                            {
                                if (x == "厘米")
                                {
                                    y = doc.Paragraphs[i].Range.ParagraphFormat.RightIndent * 0.035;
                                    if (y.ToString("###.#") != Convert.ToDecimal(s).ToString("###.#"))
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                if (x == "字符")
                                {
                                    if (Convert.ToSingle(doc.Paragraphs[i].Range.ParagraphFormat.CharacterUnitRightIndent) != Convert.ToSingle(s))
                                    {
                                        this.WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    // Numbered mode maps each rule number to the index of the n-th non-blank
                    // paragraph, then applies the same side and unit checks as lookup mode.
                    for (int n = Star; n <= End; n++)
                    {
                        int i = n;
                        int zu = 1;
                        int[] para = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            para[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            if ((doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f"))
                            {
                                continue;
                            }
                            para[j - 1] = zu++;
                        }
                        for (int k = 0; k <= para.Length; k++)
                        {
                            if (para[k] == i)
                            {
                                i = k + 1;
                                break;
                            }
                        }
                        if (strNew1 == "左")
                        {
                            if (x == "厘米")
                            {
                                y = doc.Paragraphs[i].Range.ParagraphFormat.LeftIndent * 0.035;
                                if (y.ToString("###.#") != Convert.ToDecimal(s).ToString("###.#"))
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (x == "字符")
                            {
                                if (Convert.ToSingle(doc.Paragraphs[i].Range.ParagraphFormat.CharacterUnitLeftIndent) != Convert.ToSingle(s))
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }

                            }
                        }
                        if (strNew1 == "右")
                        {
                            if (x == "厘米")
                            {
                                y = doc.Paragraphs[i].Range.ParagraphFormat.RightIndent * 0.035;
                                if (y.ToString("###.#") != Convert.ToDecimal(s).ToString("###.#"))
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (x == "字符")
                            {
                                if (Convert.ToSingle(doc.Paragraphs[i].Range.ParagraphFormat.CharacterUnitRightIndent) != Convert.ToSingle(s))
                                {
                                    this.WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                }
                // Reached when no checked paragraph failed; in lookup mode this also covers a
                // range with no matching text.
                return fltScor;
            }
            catch
            {
                // Catches failures from parsing the range or amount and from Word itself, scoring
                // 0 with an error.
                this.WriteError(strBackError, strError);
                return 0;
            }

        }
        #endregion
    }
}
