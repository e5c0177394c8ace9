/*
 * Scores a Word document against one rule row: each method checks one setting and returns the
 * row's score when it holds, or 0 when it does not. Each method calls getruler(r) first and then
 * reads the shared fields strNew1, strNew2, strNew3, strOld, strStar, strEnd and fltScor. Because
 * of that order, the result depends on the row most recently loaded. A failed check, or any
 * exception caught by a method's catch, is reported through WriteError(strBackError, strError) and
 * scores 0; the one exception is a null row in Duanluo_TitleSeZhi, which scores 0 without a
 * report. The checks cover page layout flags, paragraph outline levels, whether a named file
 * exists, and the page background, paper size and page dimensions. Duanluo_TitleSeZhi rewrites
 * strOld and Yemian_BackgroundFill can rewrite strNew1 with a mapped value, so those shared fields
 * change for any later reader.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using GalneRa;


namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Checks the page layout named by strNew1 against the document's PageSetup flags and
        /// returns fltScor when they agree. Whether strNew3 is empty only selects which set of
        /// labels and accepted layout modes applies. An empty or unrecognised strNew1 and both
        /// book-fold labels pass without any check.
        /// </summary>
        private float Yemian_YejiaoymDH(Document doc, DataRow r)
        {
            // A null row is reported and scored 0 before getruler runs, so no shared field is
            // read.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strNew3 != "")
                {
                    if (strNew1.Trim() != "")
                    {
                        switch (strNew1.Trim())
                        {
                            case "链接到前一条页眉":
                                // All six settings must match at once. SuppressEndnotes and
                                // MirrorMargins are compared as the text of their integer values,
                                // TwoPagesOnOne and the two book-fold flags as lower-cased Boolean
                                // text, and LayoutMode as its enum name. Here the expected state
                                // is mirror margins off, two-pages-on-one off and the grid layout
                                // mode.
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "对称页边距":
                                // MirrorMargins reads -1 when on, following the COM convention
                                // that True is -1. This case therefore requires mirror margins on
                                // together with the line-grid layout mode.
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "-1" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "拼页":
                                // Two-pages-on-one must be on while mirror margins stay off, again
                                // with the line-grid layout mode.
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "true" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // Both book-fold labels break without reading PageSetup, so they
                            // always reach the passing return.
                            case "书籍折页":
                                break;
                            case "反向书籍折页":
                                break;
                        }
                    }
                }
                else
                {
                    // With strNew3 empty, the plain layout is accepted under the label 普通 instead
                    // of 链接到前一条页眉, and the mirror-margins case also allows the default layout
                    // mode.
                    if (strNew1.Trim() != "")
                    {
                        switch (strNew1.Trim())
                        {
                            case "普通":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "对称页边距":
                                // The layout mode may be either line grid or default here, unlike
                                // the matching case when strNew3 is set.
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "-1" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && (doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid" || doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeDefault"))
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "拼页":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "true" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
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
                // Reached only when no case rejected the document, which includes a blank strNew1
                // or one that matches no label.
                return fltScor;
            }
            catch
            {
                // Any COM or conversion error while reading PageSetup ends here and scores 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Runs the same layout checks as Yemian_YejiaoymDH. The only difference is that the
        /// non-empty strNew3 branch accepts the plain layout under 普通. In both branches, only the
        /// mirror-margins case differs, depending on whether it also allows the default layout
        /// mode.
        /// </summary>
        private float Yemian_YejiaoymBH(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strNew3 != "")
                {
                    if (strNew1.Trim() != "")
                    {
                        switch (strNew1.Trim())
                        {
                            case "普通":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "对称页边距":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "-1" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "拼页":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "true" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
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
                else
                {
                    if (strNew1.Trim() != "")
                    {
                        switch (strNew1.Trim())
                        {
                            case "普通":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "对称页边距":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "-1" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "false" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && (doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid" || doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeDefault"))
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "拼页":
                                if (doc.PageSetup.SuppressEndnotes.ToString() == "0" && doc.PageSetup.MirrorMargins.ToString() == "0" && doc.PageSetup.TwoPagesOnOne.ToString().ToLower() == "true" && doc.PageSetup.BookFoldPrinting.ToString().ToLower() == "false" && doc.PageSetup.BookFoldRevPrinting.ToString().ToLower() == "false" && doc.PageSetup.LayoutMode.ToString() == "wdLayoutModeLineGrid")
                                {
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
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
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Checks that paragraphs in the range strStar..strEnd have the outline level named by
        /// strOld, after turning a heading-style label into an outline-level enum name. With
        /// strNew1 equal to 无定位, it finds the first paragraph in range whose text contains strNew2
        /// and checks only that one. Otherwise, each position in the range is read as an ordinal
        /// among non-blank paragraphs, and each such paragraph is checked.
        /// </summary>
        private float Duanluo_TitleSeZhi(Document doc, DataRow r)
        {
            // Unlike the other checks, a null row returns 0 without calling WriteError.
            if (r == null)
                return 0;
            getruler(r);
            try
            {
                // s1[i] maps to s2[i]. Both 标题 and 标题1 map to level 1, and both 副标题 and 标题2 map to
                // level 2. A strOld that matches no label is kept as it is, so it must already be
                // an enum name to pass.
                string[] s1 = { "标题", "副标题", "标题1", "标题2", "标题3", "标题4", "标题5", "标题6" };
                string[] s2 = { "wdOutlineLevel1", "wdOutlineLevel2", "wdOutlineLevel1", "wdOutlineLevel2", "wdOutlineLevel3", "wdOutlineLevel4", "wdOutlineLevel5", "wdOutlineLevel6" };
                for (int i = 0; i <= 7; i++)
                {
                    if (s1[i].Trim() == strOld.Trim())
                    {
                        // This overwrites the shared strOld, e.g. 标题3 becomes wdOutlineLevel3.
                        strOld = s2[i].ToString();
                        break;
                    }
                }
                int a, b;
                bool OK = true;
                // A non-numeric strStar or strEnd throws here and is caught as a failure.
                a = Convert.ToInt32(strStar.Trim());
                b = Convert.ToInt32(strEnd.Trim());
                if (b == 0)
                {
                    b = doc.Paragraphs.Count;
                }
                if (strNew1.ToLower() == "无定位")
                {
                    for (int i = a; i <= b; i++)
                    {
                        // Spaces and carriage returns are removed and case is ignored, so the
                        // target 'Part One' matches the paragraph text 'part one\r'. The first
                        // matching paragraph alone decides OK, and the break ends the search
                        // there.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "").Contains(strNew2.ToLower().Replace(" ", "")))
                        {
                            if (doc.Paragraphs[i].OutlineLevel.ToString() == strOld)
                            {
                                OK = true;
                            }
                            else
                            {
                                OK = false;
                            }
                            break;
                        }
                        else
                        {
                            // Each non-matching paragraph sets OK to false, so the check fails
                            // when nothing in range matches. If a is greater than b, the loop
                            // never runs and OK keeps its initial true.
                            OK = false;
                        }
                    }
                }
                else
                {
                    // These bounds checks apply only in this mode; after an end of 0 becomes the
                    // paragraph count, b exceeds the count only when strEnd itself is too large.
                    if (doc.Paragraphs.Count < b)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (b < a)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    for (int p = a; p <= b; p++)
                    {
                        // count numbers the non-blank paragraphs from 1. pRule saves the loop
                        // position so it can be restored after p is rewritten below.
                        int count = 1;
                        int pRule = p;
                        // data[k-1] holds the non-blank ordinal of paragraph k, or 0 if that
                        // paragraph is blank, and the array is rebuilt on each pass. Example:
                        // paragraphs 'Intro\r', '\r', 'Body\r' give data = [1, 0, 2], so position
                        // 2 maps to paragraph 3.
                        int[] data = new int[doc.Paragraphs.Count];
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            data[k - 1] = 0;
                        }
                        for (int k = 1; k <= doc.Paragraphs.Count; k++)
                        {
                            // A paragraph counts as blank when its trimmed text is empty, which
                            // covers a bare paragraph mark, or when its text is exactly a form
                            // feed.
                            if (doc.Paragraphs[k].Range.Text.Trim() == "" | doc.Paragraphs[k].Range.Text == "\f")
                            { }
                            else
                            {
                                data[k - 1] = count++;
                            }
                        }
                        for (int k = 0; k < data.Length; k++)
                        {
                            if (data[k] == p)
                            {
                                // p is converted from a count of non-blank paragraphs to the real
                                // paragraph index for the check below, and set back to the count
                                // after it. If no entry equals p, p keeps its value.
                                p = k + 1;
                                break;
                            }
                        }
                        // The first paragraph whose outline-level name differs from strOld fails
                        // the whole range and stops the loop.
                        if (doc.Paragraphs[p].OutlineLevel.ToString() != strOld)
                        {
                            OK = false;
                            break;
                        }
                        // Restoring p keeps the for loop stepping through positions a..b rather
                        // than through real paragraph indexes.
                        p = pRule;
                    }
                }
                // In the 无定位 mode, OK reflects only the single decisive paragraph; in the other
                // mode, it stays true unless some paragraph mismatched.
                if (OK)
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
        /// Passes when a file named by strNew1 exists in a fixed folder on the drive whose letter
        /// is the first character of PublicCls.AppStaPath. The document argument is not read.
        /// </summary>
        private float WenBen_Creat(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // Example: with AppStaPath beginning with D and strNew1 equal to 'a.txt ', the
                // path tested is D:\WEXAM\65300001\a.txt, because the name is trimmed first.
                if (File.Exists(PublicCls.AppStaPath.ToString().Substring(0, 1) + @":\WEXAM\65300001\" + strNew1.Trim()))
                {
                    return fltScor;
                }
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
        /// Checks one page property, chosen in this order: an illustration test when strOld is 插图,
        /// a picture background when strNew1 is 图片, a texture background when strNew1 is 纹理, and
        /// otherwise the paper size. The paper-size check first tries three named book sizes by
        /// measured width and height. It then falls back to the WdPaperSize name and an optional
        /// width*height in centimetres taken from strNew2.
        /// </summary>
        private float Yemian_BackgroundFill(Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                int a, b;
                a = Convert.ToInt32(strStar.Trim());
                b = Convert.ToInt32(strEnd.Trim());
                // An end of 0 means "through the last paragraph". The loop below runs through b.
                if (b == 0)
                {
                    b = doc.Paragraphs.Count;
                }
                if (strOld == "插图")
                {
                    // Every decision inside this loop returns, so only the first qualifying
                    // paragraph is judged. When a is greater than b, or no paragraph qualifies,
                    // control falls through to the failure after the loop.
                    for (int i = a; i <= b; i++)
                    {
                        // When strNew3 is 图片, the paragraph range plays no part. The first pass
                        // tests whether the document's Open XML text contains strNew1, both
                        // lower-cased with spaces removed, and returns at once.
                        if (strNew3 == "图片")
                        {
                            if (doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strNew1.ToLower().Replace(" ", "")))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (doc.Paragraphs[i].Range.Text.ToString().Replace(" ", "").ToLower().Contains(strNew3.ToLower().Replace(" ", "")))
                        {
                            // The paragraph qualifies only if the one before it is empty once
                            // spaces, carriage returns and slashes are removed, and the inline
                            // shape at index strNew2, reached through its hyperlink, has a name
                            // containing picture. If reading that shape fails, the catch scores 0.
                            // A paragraph that contains strNew3 but fails this test does not
                            // return, so the loop moves on.
                            if (doc.Paragraphs[i - 1].Range.Text.ToString().Replace(" ", "").Replace("\r", "").Replace("/", "") == "" && doc.InlineShapes[Convert.ToInt32(strNew2)].Hyperlink.Shape.Name.ToString().ToLower().Replace(" ", "").Contains("picture"))
                            {
                                if (doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strNew1.ToLower().Replace(" ", "")))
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
                    // No paragraph in range passed the caption test, or the range was empty.
                    WriteError(strBackError, strError);
                    return 0;
                }
                else if (strNew1.Trim() == "图片")
                {
                    // Only the fill type is compared; the picture itself is not.
                    if (doc.Background.Fill.Type.ToString() == "msoFillPicture")
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strNew1.Trim() == "纹理")
                {
                    // The texture name must equal strNew2 exactly, with no trimming or case
                    // folding.
                    if (doc.Background.Fill.TextureName.ToString() == strNew2)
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
                    // Any orientation other than portrait is handled as landscape, where the
                    // expected width and height of each named size are swapped.
                    if (doc.PageSetup.Orientation.ToString() == "wdOrientPortrait")
                    {
                        if (strNew1.Trim() == "16开（18.4*26厘米）")
                        {
                            // Sizes are compared in centimetres: points are divided by 28.35,
                            // formatted to at most two decimals and parsed back, which rounds to
                            // 0.01 cm. Example: a width of 521.6 pt gives 18.3986, which formats
                            // as 18.4 and matches; the height must match as well.
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(26))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                return fltScor;
                            }
                        }
                        else if (strNew1.Trim() == "32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(13) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                return fltScor;
                            }
                        }
                        else if (strNew1.Trim() == "大32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(14) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(20.3))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                return fltScor;
                            }
                        }
                    }
                    else
                    {
                        if (strNew1.Trim() == "16开（18.4*26厘米）")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(26) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                return fltScor;
                            }
                        }
                        else if (strNew1.Trim() == "32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(13))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                return fltScor;
                            }
                        }
                        else if (strNew1.Trim() == "大32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(20.3) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(14))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                return fltScor;
                            }
                        }
                    }
                    // s1 and s2 both hold 22 entries, and s1[i] maps to the WdPaperSize enum name
                    // s2[i]; entries already in enum form map to themselves. The three named book
                    // sizes always return above, so only other labels reach this point.
                    string[] s1 = { "A3", "A4", "A4 Small", "A5", "B4", "B5", "wdPaperCSheet", "自定义", "wdPaperDSheet", "wdPaperEnvelope10", "German Legal Fanfold", "German Std Fanfold", "wdPaperFanfoldUS", "Folio", "wdPaperLedger", "wdPaperLegal", "Letter", "Letter Small", "wdPaperNote", "Quarto", "wdPaperStatement", "wdPaperTabloid" };
                    string[] s2 = { "wdPaperA3", "wdPaperA4", "wdPaperA4Small", "wdPaperA5", "wdPaperB4", "wdPaperB5", "wdPaperCSheet", "wdPaperCustom", "wdPaperDSheet", "wdPaperEnvelope10", "wdPaperFanfoldLegalGerman", "wdPaperFanfoldStdGerman", "wdPaperFanfoldUS", "wdPaperFolio", "wdPaperLedger", "wdPaperLegal", "wdPaperLetter", "wdPaperLetterSmall", "wdPaperNote", "wdPaperQuarto", "wdPaperStatement", "wdPaperTabloid" };
                    for (int i = 0; i < 22; i++)
                    {
                        if (s1[i].Trim() == strNew1.Trim())
                        {
                            // This overwrites the shared strNew1. A label not found in s1 is
                            // compared unchanged, so it passes only if it already equals the enum
                            // name.
                            strNew1 = s2[i].ToString();
                            break;
                        }
                    }
                    if (doc.PageSetup.PaperSize.ToString() != strNew1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // strNew2 is read as width*height in centimetres, e.g. '21*29.7'. Without a
                    // '*', the Substring call throws and the catch scores 0.
                    if (strNew2 != "")
                    {
                        // Both sides pass through the same two-decimal formatting. Example: an A4
                        // width of 595.3 pt gives 20.998, which formats as 21 and equals the
                        // expected 21.
                        if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(Convert.ToSingle(strNew2.Substring(0, strNew2.IndexOf("*"))).ToString("###.##")) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(Convert.ToSingle(strNew2.Substring(strNew2.IndexOf("*") + 1, strNew2.Length - strNew2.IndexOf("*") - 1)).ToString("###.##")))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    return fltScor;
                }
            }
            catch
            {
                // Errors anywhere above, such as a non-numeric strStar or an out-of-range
                // paragraph or shape index, are reported here and scored 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
    }
}
