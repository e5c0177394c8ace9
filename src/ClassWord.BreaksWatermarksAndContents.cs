/*
 * Scores a Word document's page-level formatting against one rule row per check. The checks cover
 * section and line breaks, a comment reviewer, a watermark, footer distance, gutter, lines per
 * page, the multiple-pages print option, a table of contents and an index. Every scoring method
 * returns 0 for a null row; otherwise it calls getruler(r) first and only then reads the shared
 * fields strNew1, strNew2, strNew3 and fltScor. A pass returns fltScor, while a failure calls
 * WriteError(strBackError, strError) and returns 0. Any exception inside the try, such as a
 * non-numeric count or a bad paragraph index, is scored the same way as a failure. Several checks
 * search the document's WordOpenXML text rather than walking the object model.
 */
using System;
using System.Data;
using MSWord = Microsoft.Office.Interop.Word;
using System.Windows.Forms; 

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// 页面-分隔符
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        #region-Yemian_FenGeFu-
        private float Yemian_FenGeFu(MSWord.Document doc, DataRow r)
        {
            // A missing rule row cannot be checked, so it fails before getruler is reached.
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                // getruler sits outside the try, so the catch below does not cover it. After it
                // runs, strNew1 picks the break kind and strNew2 gives an optional minimum count.
                getruler(r);
                try
                {
                    // The whole package XML is lowered once into s, so the lower-case patterns
                    // below match values such as oddPage or nextColumn whatever their case. The
                    // counting loops then consume s.
                    string s = doc.WordOpenXML.ToString().ToLower();
                    int i = 0;
                    int n = 0;
                    // A strNew1 that matches none of the cases runs no check, and the method
                    // returns fltScor.
                    switch (strNew1)
                    {
                        case "分栏符":
                            // With a count in strNew2, at least that many matches are required;
                            // with an empty strNew2, one match is enough. A non-numeric strNew2
                            // makes Convert.ToInt32 throw, which ends in the catch.
                            if (strNew2 != "")
                            {
                                // Counting loop: find the tag, count it, cut s to the text just
                                // past the start of the match, and search again until IndexOf
                                // gives -1. For example, XML holding three column-break tags
                                // leaves n at 3, which passes a strNew2 of 2 or 3 and fails 4.
                                i = s.IndexOf("<w:br w:type=\"column\"/>");
                                n = 0;
                                while (i > 0)
                                {
                                    n += 1;
                                    // Cutting at the match start plus 10 lands inside the
                                    // 23-character tag. The same occurrence therefore cannot be
                                    // found again, while the next one stays in the remaining text.
                                    s = s.Substring(s.IndexOf("<w:br w:type=\"column\"/>") + 10, s.Length - s.IndexOf("<w:br w:type=\"column\"/>") - 10);
                                    i = s.IndexOf("<w:br w:type=\"column\"/>");
                                }
                                // The count is compared only after the loop has consumed every
                                // occurrence, so extra breaks beyond strNew2 never fail the check.
                                if (n < Convert.ToInt32(strNew2))//分栏符个数少于要求的个数
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;//未检查到足够的分栏符
                                }
                            }
                            else
                            {
                                // Presence only: a single column-break tag anywhere in the lowered
                                // XML passes.
                                if (!doc.WordOpenXML.ToString().ToLower().Contains("<w:br w:type=\"column\"/>"))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;//分栏符不存在
                                }
                            }
                            break;
                        // Odd-page section breaks are found by the oddpage value in the lowered
                        // XML, with the same count-or-presence rule as the column case.
                        case "奇数页":
                            if (strNew2 != "")
                            {
                                i = s.IndexOf("oddpage");
                                n = 0;
                                while (i > 0)
                                {
                                    n += 1;
                                    // Cutting 6 characters into the 7-character oddpage removes
                                    // the match from s, so each occurrence is counted once.
                                    s = s.Substring(s.IndexOf("oddpage") + 6, s.Length - s.IndexOf("oddpage") - 6);
                                    i = s.IndexOf("oddpage");
                                }
                                if (n < Convert.ToInt32(strNew2))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            else
                            {
                                if (!doc.WordOpenXML.ToString().ToLower().Contains("oddpage"))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            break;
                        // Even-page section breaks follow the same pattern, using the evenpage
                        // value.
                        case "偶数页":
                            if (strNew2 != "")
                            {
                                i = s.IndexOf("evenpage");
                                n = 0;
                                while (i > 0)
                                {
                                    n += 1;
                                    // Cutting 6 characters into the 8-character evenpage leaves
                                    // only its tail, which cannot match again.
                                    s = s.Substring(s.IndexOf("evenpage") + 6, s.Length - s.IndexOf("evenpage") - 6);
                                    i = s.IndexOf("evenpage");
                                }
                                if (n < Convert.ToInt32(strNew2))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            else
                            {
                                if (!doc.WordOpenXML.ToString().ToLower().Contains("evenpage"))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            break;
                        // Continuous section breaks are found by the word continuous anywhere in
                        // the lowered XML, counted the same way as the other values.
                        case "连续页":
                            if (strNew2 != "")
                            {
                                i = s.IndexOf("continuous");
                                n = 0;
                                while (i > 0)
                                {
                                    n += 1;
                                    // Cutting 6 characters into continuous leaves its last four
                                    // letters, so each pass advances exactly one occurrence.
                                    s = s.Substring(s.IndexOf("continuous") + 6, s.Length - s.IndexOf("continuous") - 6);
                                    i = s.IndexOf("continuous");
                                }
                                if (n < Convert.ToInt32(strNew2))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            else
                            {
                                if (!doc.WordOpenXML.ToString().ToLower().Contains("continuous"))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            break;
                        case "下一页":
                            if (strNew2 != "")
                            { 
                                // This case counts the sections whose start type is a new page,
                                // instead of searching the document XML.
                                n = CountNextPageBreaks(doc);
                                // The number of later sections that start on a new page must reach
                                // strNew2. For example, two such sections pass a strNew2 of 2 and
                                // fail 3.
                                if (n < Convert.ToInt32(strNew2))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            else
                            {
                                // Without a count, one new-page section after the first section is
                                // enough.
                                if (CountNextPageBreaks(doc) == 0)
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            break;
                        // Text-wrapping line breaks are the bare <w:br/> tag, which is a different
                        // string from the typed column-break tag searched above.
                        case "自动换行符":
                            if (strNew2 != "")
                            {
                                // The search covers the whole flat package, so line breaks in
                                // headers, footers and other parts carried in WordOpenXML are
                                // counted as well.
                                i = s.IndexOf("<w:br/>");
                                n = 0;
                                while (i > 0)
                                {
                                    n += 1;
                                    // The cut skips 6 of the 7 characters of the tag, so the same
                                    // match is never counted twice and an adjacent tag is not skipped.
                                    s = s.Substring(s.IndexOf("<w:br/>") + 6, s.Length - s.IndexOf("<w:br/>") - 6);
                                    i = s.IndexOf("<w:br/>");
                                }
                                if (n < Convert.ToInt32(strNew2))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            else
                            {
                                if (!doc.WordOpenXML.ToString().ToLower().Contains("<w:br/>"))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            break;
                        // Next-column section breaks appear as the section type element with the
                        // nextcolumn value; the count and presence rules match the other cases.
                        case "开始新栏":
                            if (strNew2 != "")
                            {
                                i = s.IndexOf("<w:type w:val=\"nextcolumn\"/>");
                                n = 0;
                                while (i > 0)
                                {
                                    n += 1;
                                    // Cutting 10 characters into the tag drops the current match,
                                    // so IndexOf moves on to the next one.
                                    s = s.Substring(s.IndexOf("<w:type w:val=\"nextcolumn\"/>") + 10, s.Length - s.IndexOf("<w:type w:val=\"nextcolumn\"/>") - 10);
                                    i = s.IndexOf("<w:type w:val=\"nextcolumn\"/>");
                                }
                                if (n < Convert.ToInt32(strNew2))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            else
                            {
                                if (!doc.WordOpenXML.ToString().ToLower().Contains("<w:type w:val=\"nextcolumn\"/>"))
                                {
                                    WriteError(strBackError, strError);//输出功能点错误信息
                                    return 0;
                                }
                            }
                            break;
                    }
                    // Reached only when the chosen case found enough matches, or when strNew1
                    // named no case.
                    return fltScor;//计算功能点得到的分数
                }
                catch
                {
                    // Any exception in the try, whether a failed count conversion or an error
                    // reading the document, scores 0.
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion

        // Each section after the first begins at a section break; its start type gives the break kind.
        private int CountNextPageBreaks(MSWord.Document doc)
        {
            // The count starts at zero, so a one-section document returns 0 and fails the presence
            // check in the caller.
            int count = 0;
            // Word's Sections collection is 1-based, and starting at 2 skips the first section,
            // which does not begin at a break. With three sections where sections 2 and 3 start on
            // a new page, the result is 2.
            for (int k = 2; k <= doc.Sections.Count; k++)
            {
                // Only wdSectionNewPage is counted; odd-page, even-page, continuous and new-column
                // starts are left to the XML searches in the caller.
                if (doc.Sections[k].PageSetup.SectionStart == MSWord.WdSectionStart.wdSectionNewPage)
                {
                    count += 1;
                }
            }
            return count;
        }

        #region-Yemian_ShuiYingSX-
        /// <summary>
        /// 页面-水印说明、批注
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_ShuiYingSX(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                // getruler still runs first, even though this check reads no strNew field
                // afterwards.
                getruler(r);
                try
                {
                    // Passes only when the active pane's view lists exactly one reviewer. Zero
                    // reviewers, or two or more, both score 0, and any failure to reach the active
                    // window lands in the catch.
                    if (doc.ActiveWindow.ActivePane.View.Reviewers.Count == 1)//检查批注
                    {
                        return fltScor;//计算功能点得到的分数
                    }
                    else
                    {
                        WriteError(strBackError, strError);//输出功能点错误信息
                        return 0;//学生没有添加批注
                    }
                }
                catch
                {
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion

        #region-Yemian_ShuiYing-
        /// <summary>
        /// 页面-水印
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_ShuiYing(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                // As with the comment check, no strNew field is read after getruler, so the rule
                // row only supplies the score and error text.
                getruler(r);
                try
                {
                    // Word stores a watermark as a header shape whose id marks it as a text or
                    // picture watermark.
                    string s = doc.WordOpenXML.ToString().ToLower();
                    // Either shape id is enough. The watermark's text, picture, size or position
                    // is not compared, and only the lowering of the XML lets these lower-case ids
                    // match.
                    if (s.Contains("powerpluswatermarkobject") || s.Contains("wordpicturewatermark"))
                    {
                        return fltScor;//计算功能点得到的分数
                    }
                    else
                    {
                        WriteError(strBackError, strError);//输出功能点错误信息
                        return 0;//学生没有添加批注
                    }
                }
                catch
                {
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion
      
        #region-Yemian_YueJiaoJuBianJie-
  
        /// <summary>
        /// 页面-页码距边界
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_YueJiaoJuBianJie(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    string s = "";
                    string danwei = "";
                    // strNew2 holds the expected footer distance with a unit. It is turned into a
                    // bare centimetre number in s, and danwei only records that a unit was found.
                    // An empty strNew2 skips both the parsing and the distance comparison.
                    if (strNew2.Trim() != "")
                    {

                        // Centimetres are tried first: 1.5厘米 becomes 1.5, and the shorter result
                        // marks a unit as found.
                        s = strNew2.Trim().Replace("厘米", "");
                        if (s.Trim().Length < strNew2.Trim().Length)
                        {
                            danwei = "磅";
                        }
                        // A 磅 suffix is tried only when no 厘米 was removed.
                        if (s == strNew2.Trim())
                        {
                            s = strNew2.Replace("磅", "");
                            if (s.Trim().Length < strNew2.Trim().Length)
                            {
                                // Points are converted to centimetres at 28.35 per centimetre and
                                // rounded to two places. For example, 42.5磅 gives 42.5 / 28.35 =
                                // 1.4991..., which formats as 1.5.
                                double sou = Convert.ToDouble(s) / Convert.ToDouble(28.35);
                                s = sou.ToString("###.##");
                                danwei = "磅";
                            }
                        }
                        // A value with neither unit, such as a bare 1.5, leaves danwei empty and
                        // fails; a value that is nothing but a unit leaves s empty and fails too.
                        if (s == "" || danwei == "")
                        {
                            WriteError(strBackError, strError);//输出功能点错误信息
                            return 0;
                        }
                    }

                    // A non-empty strNew3 is a 1-based paragraph index, and that paragraph's range
                    // supplies the PageSetup in place of the document's. An index out of range
                    // throws and ends in the catch.
                    if (strNew3 != "")
                    {
                        if (strNew2.Trim() != "")
                        {
                            // The footer distance in points is divided by 28.3 and by 28.5 to
                            // bracket a centimetre value, and the check fails when the target lies
                            // outside that band. For 42.5 points the bounds are 1.5 and 1.49, so a
                            // target of 1.5 passes. A zero distance formats as an empty string
                            // under ###.##, which makes Convert.ToSingle throw.
                            if (Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.FooterDistance) / Convert.ToDouble(28.3)).ToString("###.##")) < Convert.ToSingle(s.Trim()) || Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.FooterDistance) / Convert.ToDouble(28.5)).ToString("###.##")) > Convert.ToSingle(s.Trim()))
                            {
                                WriteError(strBackError, strError);//输出功能点错误信息
                                return 0;
                            }
                        }
                        // strNew1 optionally names the gutter side. Each case compares the name of
                        // the document-level GutterPos value as text, and a side not listed checks
                        // nothing.
                        if (strNew1.Trim() != "")
                        {
                            switch (strNew1.Trim())
                            {
                                case "左边":
                                    // 左边 passes only when GutterPos reports the enum name
                                    // wdGutterPosLeft.
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosLeft")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }
                                    break;
                                case "右边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }

                                    break;
                                case "上边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }
                                    break;
                                case "下边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Without a paragraph index, the same footer-distance and gutter-side
                        // checks run against the document's own PageSetup.
                        if (strNew2.Trim() != "")
                        {
                            if (Convert.ToSingle((Convert.ToDouble(doc.PageSetup.FooterDistance) / Convert.ToDouble(28.3)).ToString("###.##")) < Convert.ToSingle(s.Trim()) || Convert.ToSingle((Convert.ToDouble(doc.PageSetup.FooterDistance) / Convert.ToDouble(28.5)).ToString("###.##")) > Convert.ToSingle(s.Trim()))
                            {
                                WriteError(strBackError, strError);//输出功能点错误信息
                                return 0;
                            }
                        }
                        if (strNew1.Trim() != "")
                        {
                            switch (strNew1.Trim())
                            {
                                case "左边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosLeft")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }
                                    break;
                                case "右边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }

                                    break;
                                case "上边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }
                                    break;
                                case "下边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//未设置装订线位置
                                    }
                                    break;
                            }
                        }
                    }
                    // Reached only after every requested part has passed. With strNew1, strNew2
                    // and strNew3 all empty, nothing is checked and the full score is returned.
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion
    
        #region-Yemian_Gutter-
      
        /// <summary>
        /// 页面-装订线
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_Gutter(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                getruler(r);//添加规则变量名X1、X2、X3、X4的值
                try
                {
                    string s = "";
                    string danwei = "";
                    // This uses the same unit parsing as the footer-distance check: strNew2
                    // becomes a centimetre number in s, and a value with neither 厘米 nor 磅 fails.
                    if (strNew2.Trim() != "")
                    {

                        s = strNew2.Trim().Replace("厘米", "");
                        if (s.Trim().Length < strNew2.Trim().Length)
                        {
                            danwei = "磅";
                        }
                        if (s == strNew2.Trim())
                        {
                            s = strNew2.Replace("磅", "");
                            if (s.Trim().Length < strNew2.Trim().Length)
                            {
                                // For example, 28.35磅 becomes 1, the same value that 1厘米 gives.
                                double sou = Convert.ToDouble(s) / Convert.ToDouble(28.35);
                                s = sou.ToString("###.##");
                                danwei = "磅";
                            }
                        }
                        if (s == "" || danwei == "")
                        {
                            WriteError(strBackError, strError);//输出功能点错误信息
                            return 0;
                        }
                    }
                    // A non-empty strNew3 selects the paragraph whose range's PageSetup supplies
                    // the gutter width. The position switch still reads the document's PageSetup.
                    if (strNew3 != "")
                    {
                        if (strNew2.Trim() != "")
                        {
                            // Unlike the footer check, this is an exact match after both sides are
                            // rounded to two decimals. A gutter of 42.5 points gives 1.4991...,
                            // formatted as 1.5, so it matches a target of 1.5 but not 1.49.
                            if (Convert.ToSingle((Convert.ToDouble(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.Gutter) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(s.Trim()))
                            {
                                WriteError(strBackError, strError);//输出功能点错误信息
                                return 0;//装订线宽度不对
                            }
                        }
                        if (strNew1.Trim() != "")
                        {
                            switch (strNew1.Trim())
                            {
                                case "左边":
                                    // The side check compares the enum name as text, so 左边 needs
                                    // exactly wdGutterPosLeft.
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosLeft")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是左边
                                    }
                                    break;
                                case "右边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是右边
                                    }

                                    break;
                                case "上边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是上边
                                    }
                                    break;
                                case "下边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是下边
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (strNew2.Trim() != "")
                        {
                            // This is the document-level form of the same exact-width comparison,
                            // with the same rounding.
                            if (Convert.ToSingle((Convert.ToDouble(doc.PageSetup.Gutter) / Convert.ToDouble(28.35)).ToString("###.##")) != Convert.ToSingle(s.Trim()))
                            {
                                WriteError(strBackError, strError);//输出功能点错误信息
                                return 0;//装订线宽度不对
                            }
                        }
                        if (strNew1.Trim() != "")
                        {
                            switch (strNew1.Trim())
                            {
                                case "左边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosLeft")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是左边
                                    }
                                    break;
                                case "右边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是右边
                                    }

                                    break;
                                case "上边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是上边
                                    }
                                    break;
                                case "下边":
                                    if (doc.PageSetup.GutterPos.ToString() != "wdGutterPosTop")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;//装订线位置不是下边
                                    }
                                    break;
                            }
                        }
                    }
                    // Returned when every requested width and side check has passed, or when none
                    // was requested.
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion

        #region-Yemian_YeHanShu-
      
        /// <summary>
        /// 页面-每页行数
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_YeHanShu(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    // strNew1 must be a whole number, because an empty or non-numeric strNew1
                    // makes Convert.ToInt32 throw and the catch scores 0. For example, LinesPage
                    // 40 passes only a strNew1 of 40.
                    if (doc.PageSetup.LinesPage == Convert.ToInt32(strNew1))
                    {

                        return fltScor;// 计算功能点得到的分数
                    }
                    else
                    {
                        WriteError(strBackError, strError);//输出功能点错误信息
                        return 0;//每页行数不一致
                    }
                }
                catch
                {
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion
        #region-Yemian_YeMaFanWei-
        /// <summary>
        /// 页面-页码范围
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_YeMaFanWei(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    // Both branches run the same per-option checks on the document's PageSetup;
                    // strNew3 only picks the branch. The branches differ only in the layout modes
                    // they accept for 对称页边距.
                    if (strNew3 != "")//strNew3新值3是否为空 为空即是全部设置
                    {
                        if (strNew1.Trim() != "")
                        {
                            // strNew1 names the multiple-pages option, and every setting is
                            // compared as a string. Integer properties show Word's true as -1, and
                            // boolean ones show it as true once lowered.
                            switch (strNew1.Trim())
                            {
                                case "普通":
                                    // Normal printing requires endnotes not suppressed, mirror
                                    // margins off, two-pages-on-one and both book-fold options
                                    // off, and grid layout mode.
                                    if (doc.PageSetup.SuppressEndnotes.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.MirrorMargins.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.TwoPagesOnOne.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeGrid")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    break;
                                case "对称页边距":
                                    // Mirror margins must be on, reported as -1, with the other
                                    // print options off and line-grid layout mode.
                                    if (doc.PageSetup.SuppressEndnotes.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.MirrorMargins.ToString() != "-1")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.TwoPagesOnOne.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeLineGrid")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    break;
                                case "拼页":
                                    // Two pages per sheet requires TwoPagesOnOne true and mirror
                                    // margins off, with the book-fold options off and line-grid
                                    // layout mode.
                                    if (doc.PageSetup.SuppressEndnotes.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.MirrorMargins.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.TwoPagesOnOne.ToString().ToLower() != "true")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeLineGrid")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    break;
                                // No property is checked for the two book-fold options, so those
                                // names pass here.
                                case "书籍折页":
                                    break;
                                case "反向书籍折页":
                                    break;

                            }
                        }

                    }
                    else
                    {
                        // An empty strNew1 checks nothing and returns the full score.
                        if (strNew1.Trim() != "")//strNew1新值1检查是否属性中规则输入的打印方式 如普通
                        {
                            switch (strNew1.Trim())
                            {
                                case "普通":
                                    if (doc.PageSetup.SuppressEndnotes.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.MirrorMargins.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.TwoPagesOnOne.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeGrid")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    break;
                                case "对称页边距":
                                    if (doc.PageSetup.SuppressEndnotes.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    if (doc.PageSetup.MirrorMargins.ToString() != "-1")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    if (doc.PageSetup.TwoPagesOnOne.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    if (doc.PageSetup.BookFoldPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    // In this branch, mirror margins also accept the default
                                    // layout mode as well as the line grid.
                                    if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeLineGrid")
                                    {
                                        if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeDefault")
                                        {
                                            WriteError(strBackError, strError);//输出功能点错误信息
                                            return 0;
                                        }
                                    }
                                    break;
                                case "拼页":
                                    if (doc.PageSetup.SuppressEndnotes.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.MirrorMargins.ToString() != "0")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.TwoPagesOnOne.ToString().ToLower() != "true")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() != "false")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }

                                    if (doc.PageSetup.LayoutMode.ToString() != "wdLayoutModeLineGrid")
                                    {
                                        WriteError(strBackError, strError);//输出功能点错误信息
                                        return 0;
                                    }
                                    break;
                                case "书籍折页":
                                    break;
                                case "反向书籍折页":
                                    break;

                            }
                        }
                    }
                    // Reached when the named option's checks all passed, when strNew1 is empty, or
                    // when it names no checked option.
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//输出功能点错误信息
                    return 0;
                }
            }
        }
        #endregion

        #region-Yemian_Mulu-
        /// <summary>
        /// 页面-目录：文档插入了目录（TOC域）且已生成目录项；strNew1非空时目录的标题级别为strNew1（如1-3）
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_Mulu(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            getruler(r);
            try
            {
                // 域代码形如 TOC \o "1-3" \h \z \u，目录项各带一个 PAGEREF _Toc… 域；去空格后查找
                string s = doc.WordOpenXML.ToString().Replace(" ", "").Replace("&quot;", "\"");
                // Removing spaces still leaves <w:instrText xml:space=... as text that [^>]* can
                // span, and unescaping &quot; makes w:instr attribute values read like element
                // text. The match needs a TOC instruction followed by a backslash switch, at least
                // one PAGEREF_Toc, and, when strNew1 is set, the matching switch. For example,
                // strNew1 1-3 looks for \o"1-3". Unlike the break checks, this search is
                // case-sensitive.
                if (System.Text.RegularExpressions.Regex.IsMatch(s, "(<w:instrText[^>]*>|w:instr=\")TOC\\\\") && s.Contains("PAGEREF_Toc") && (strNew1 == "" || s.Contains("\\o\"" + strNew1 + "\"")))
                {
                    return fltScor;
                }
                // Reached when any of the three conditions fails.
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
        }
        #endregion

        #region-Yemian_Mulu_SY-
        /// <summary>
        /// 页面-索引：文档插入了索引（INDEX域）；strNew1非空时索引分strNew1栏（\c 开关）
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_Mulu_SY(MSWord.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            getruler(r);
            try
            {
                // 域代码形如 INDEX \e "	" \c "2" \z "2052"，去空格后查找
                string s = doc.WordOpenXML.ToString().Replace(" ", "").Replace("&quot;", "\"");
                // INDEX must be followed by a backslash switch, the end of the instrText element,
                // or the closing quote of a w:instr attribute, so a field code of just INDEX still
                // matches. With strNew1 set to 2, the text \c"2" must also be present.
                if (System.Text.RegularExpressions.Regex.IsMatch(s, "(<w:instrText[^>]*>|w:instr=\")INDEX(\\\\|<|\")") && (strNew1 == "" || s.Contains("\\c\"" + strNew1 + "\"")))
                {
                    return fltScor;
                }
                // Reached when no index field instruction is found, or when the column switch does
                // not match strNew1.
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);//输出功能点错误信息
                return 0;
            }
        }
        #endregion
    }
}
