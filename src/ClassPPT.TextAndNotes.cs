/*
 * Checks an open PowerPoint presentation against one rule row at a time and returns the row's
 * score, fltScor, when the slide content matches, or 0 when it does not. Each method calls
 * getruler(r) and then reads the shared fields strSlider, strShape, strOld, strNew1, strNew2 and
 * strNew3, so the row must be loaded before any field is used. Huandengpian_Zit and
 * Huandengpian_TiHuan compare the far-east, Latin or plain font names of text shapes.
 * Huandengpian_BeiZhu searches a slide's notes pages for text, and Huandengpian_Neir matches a
 * shape's text. Every failure path, including a caught exception, calls WriteError(strBackError,
 * strError) and returns 0.
 */
using System;
using System.Linq;
//添加的
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Collab;
using System.Data;

namespace GalneRa
{
    partial class ClassPPT
    {
        #region 幻灯片顶层方法
        /// <summary>
        /// 字体
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_Zit(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {

            // Scores a font rule. strSlider picks the 1-based slide and strShape optionally picks
            // one shape on it. strOld chooses negation ("非") or inclusion, strNew1 holds one or
            // two far-east or plain font names, and strNew2 holds an optional Latin font. A null
            // row fails at once, before getruler runs.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            else
            {
                // getruler must run before the try block reads strSlider and the other fields. A
                // non-numeric strSlider or strShape makes Convert.ToInt32 throw, and the catch
                // turns that into a score of 0.
                getruler(r);//获取参数
                try
                {
                    // strZit and strZit2 receive the two font names only when strNew1 holds a "^".
                    // They stay empty otherwise and are not compared in those branches.
                    string strZit = "";
                    string strZit2 = "";
                    // The slide index is 1-based, so a strSlider larger than Slides.Count fails
                    // here. A value of 0 or a negative value passes this test, then fails when the
                    // indexer is read, which ends in the catch.
                    if (ppt.Slides.Count < Convert.ToInt32(strSlider))
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                    Microsoft.Office.Interop.PowerPoint.Slide slk = ppt.Slides[Convert.ToInt32(strSlider)];
                    // An empty strShape skips the bound check and selects the all-shapes branch
                    // below. A given index above the slide's shape count fails.
                    if (strShape.Length > 0 && slk.Shapes.Count < Convert.ToInt32(strShape))
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                    else
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shp;
                        if (strShape.Length > 0)//投影片指定
                        {
                            shp = slk.Shapes[Convert.ToInt32(strShape)];
                            // HasText is an MsoTriState, so its ToString is compared with the enum
                            // name. Only a shape that has text is checked; the addressed shape
                            // without text fails the rule.
                            if (shp.TextFrame.HasText.ToString() == "msoTrue")
                            {
                                // strOld "非" turns every font test into a prohibition, so the
                                // shape passes only when it uses none of the listed fonts. Any
                                // other strOld value requires the listed fonts.
                                if (strOld == "非")
                                {
                                    // strNew2 decides the comparison. When it is given, the
                                    // far-east and Latin names (NameFarEast, NameAscii) are
                                    // checked separately; when it is empty, only the combined
                                    // Font.Name is checked.
                                    if (strNew2 != "")//拉丁字
                                    {
                                        // A "^" in strNew1 lists two forbidden far-east font names.
                                        // For example, "A^B" gives strZit "A" and strZit2 "B", and
                                        // either one fails the check.
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            // Example: strNew1 " A^B^C " is trimmed to "A^B^C", so
                                            // strZit is "A" and strZit2 is everything after the
                                            // first caret, "B^C". A leading caret gives an empty
                                            // strZit.
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            // The single & evaluates both sides. The shape passes
                                            // only when its far-east font is neither listed name
                                            // and its Latin font differs from strNew2; both names are
                                            // trimmed first.
                                            if (((shp.TextFrame.TextRange.Font.NameFarEast.Trim() != strZit && shp.TextFrame.TextRange.Font.NameFarEast.Trim() != strZit2))//中文
                                         & shp.TextFrame.TextRange.Font.NameAscii.Trim() != strNew2.Trim())
                                            {
                                                //不执行
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // With a single name, the shape fails when its
                                            // far-east font equals strNew1 or its Latin font
                                            // equals strNew2. These names are compared untrimmed,
                                            // unlike in the "^" form.
                                            if (shp.TextFrame.TextRange.Font.NameFarEast == strNew1 || shp.TextFrame.TextRange.Font.NameAscii == strNew2)
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a Latin font only Font.Name is compared with the
                                        // listed names, so the far-east and Latin settings are not
                                        // tested separately.
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            // In this "非" branch, a Font.Name equal to neither
                                            // listed name passes, and either listed name fails.
                                            if (shp.TextFrame.TextRange.Font.Name != strZit && shp.TextFrame.TextRange.Font.Name != strZit2)
                                            {
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // Single-name prohibition: the shape fails only when
                                            // Font.Name is exactly strNew1 as written in the row,
                                            // including case and any surrounding spaces.
                                            if (shp.TextFrame.TextRange.Font.Name == strNew1)
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                }
                                else//包含
                                {
                                    // Inclusion mode with a Latin font requires both parts: the
                                    // far-east font must match strNew1 and the Latin font must
                                    // match strNew2.
                                    if (strNew2 != "")//拉丁字
                                    {
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            // With two names, either one satisfies the far-east
                                            // part, and the single & still demands that the
                                            // trimmed Latin font equals strNew2. For "A^B" with
                                            // Latin "C", far-east "B" with Latin "C" passes, while
                                            // far-east "B" with Latin "D" fails.
                                            if (((shp.TextFrame.TextRange.Font.NameFarEast.Trim() == strZit || shp.TextFrame.TextRange.Font.NameFarEast.Trim() == strZit2))//中文
                                         & shp.TextFrame.TextRange.Font.NameAscii.Trim() == strNew2.Trim())
                                            {
                                                //不执行
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // Single-name form: a mismatch in either the far-east
                                            // or the Latin name, compared untrimmed, fails the
                                            // rule.
                                            if (shp.TextFrame.TextRange.Font.NameFarEast != strNew1 || shp.TextFrame.TextRange.Font.NameAscii != strNew2)
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a Latin font, inclusion means that Font.Name
                                        // equals one of the listed names.
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            // Font.Name is compared without Trim, so a font name
                                            // with extra spaces in the presentation does not match
                                            // the trimmed strZit or strZit2.
                                            if (shp.TextFrame.TextRange.Font.Name == strZit || shp.TextFrame.TextRange.Font.Name == strZit2)
                                            {
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // Single-name inclusion: Font.Name must equal strNew1
                                            // exactly as written in the row.
                                            if (shp.TextFrame.TextRange.Font.Name != strNew1)
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The addressed shape has no text, so there is nothing to test and
                                // the rule fails.
                                WriteError(strBackError, strError);
                                return 0.0f;
                            }
                        }
                        else//没有投影片则为全文本
                        {
                            // Every shape on the slide must pass, and the first failure returns 0.
                            // A slide with no shapes skips the loop and earns fltScor.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shps in slk.Shapes)
                            {
                                // In this branch any shape whose HasText is not msoTrue fails the
                                // whole rule, not just that shape.
                                if (shps.TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (strOld == "非")
                                    {
                                        // With "非" no shape may use a listed font, as in the
                                        // single-shape branch: the far-east font (Font.Name when
                                        // no Latin font is given) is neither name of strNew1, and
                                        // the Latin font is not strNew2.
                                        strZit = strNew1.Trim();
                                        // Both names default to the whole trimmed strNew1, so the
                                        // same two-name test below also serves a single name: "A"
                                        // gives strZit and strZit2 both "A".
                                        strZit2 = strNew1.Trim();
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        }
                                        // The far-east name is used when a Latin font is given,
                                        // otherwise the plain Font.Name. In both cases it is
                                        // trimmed before the comparison.
                                        string strFont = strNew2 != "" ? shps.TextFrame.TextRange.Font.NameFarEast.Trim() : shps.TextFrame.TextRange.Font.Name.Trim();
                                        // A match with either listed name, or a Latin font equal
                                        // to the trimmed strNew2 when one is given, fails the rule
                                        // at the first such shape.
                                        if (strFont == strZit || strFont == strZit2 || (strNew2 != "" && shps.TextFrame.TextRange.Font.NameAscii.Trim() == strNew2.Trim()))
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                    else if (strNew2 != "")//拉丁字
                                    {
                                        // The inclusion checks from here on match the single-shape
                                        // branch but apply to every text shape on the slide, so
                                        // all of them must use the required fonts.
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            if (((shps.TextFrame.TextRange.Font.NameFarEast.Trim() == strZit || shps.TextFrame.TextRange.Font.NameFarEast.Trim() == strZit2))//中文
                                         & shps.TextFrame.TextRange.Font.NameAscii.Trim() == strNew2.Trim())
                                            {
                                                //不执行
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // Single-name form with a Latin font: every shape's
                                            // far-east and Latin names must equal strNew1 and
                                            // strNew2 exactly, without trimming.
                                            if (shps.TextFrame.TextRange.Font.NameFarEast != strNew1 || shps.TextFrame.TextRange.Font.NameAscii != strNew2)
                                            {

                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            // As with a single shape, Font.Name must match one of
                                            // the two names, but here it must do so for every text
                                            // shape on the slide.
                                            if (shps.TextFrame.TextRange.Font.Name == strZit || shps.TextFrame.TextRange.Font.Name == strZit2)
                                            {
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            if (shps.TextFrame.TextRange.Font.Name != strNew1)
                                            {

                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0.0f;
                                }
                            }

                        }
                        // Reached only when no test above returned early, so the rule earns its
                        // full score.
                        return fltScor;
                    }

                }
                catch
                {
                    // Any exception, such as a FormatException from Convert.ToInt32 or an error
                    // raised by the PowerPoint object model, ends the check with 0.
                    WriteError(strBackError, strError);
                    return 0.0f;
                }
            }

        }

        /// <summary>
        /// 备注
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_BeiZhu(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // Scores a notes rule: the slide named by strSlider passes when any text frame on any
            // of its notes pages contains strNew1. A null row fails before getruler is called.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            else
            {
                getruler(r);//获取参数
                try
                {
                    bool has = false;
                    // Both strSlider and strShape must be non-empty, or the rule fails before any
                    // slide is read.
                    if (strSlider.Length < 1 || strShape.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    // This bound is tested before the 0 substitution below, so a strSlider of 0
                    // always passes it.
                    if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                    // A slide index of 0 combined with strNew3 "最末页" resolves to the last slide by
                    // writing Slides.Count back into the shared strSlider field; with 12 slides,
                    // for example, strSlider becomes "12". An index of 0 without that value stays
                    // outside the 1-based range and ends in the catch.
                    if (Convert.ToInt32(strSlider) == 0)
                    {
                        if (strNew3.ToString() == "最末页")
                        {
                            strSlider = ppt.Slides.Count.ToString();
                        }
                    }
                    Microsoft.Office.Interop.PowerPoint.Slide slk = ppt.Slides[Convert.ToInt32(strSlider)];//提取指定标题
                    // A slide with no notes page fails before the search starts.
                    if (slk.NotesPage.Count < 1)//备注幻灯片
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    // All notes pages and all of their shapes are scanned, but text is read only
                    // from shapes whose HasTextFrame is msoTrue.
                    for (int i = 1; i <= slk.NotesPage.Count; i++)//NotesPage备注占位符
                    {
                        for (int j = 1; j <= slk.NotesPage[i].Shapes.Count; j++)
                        {
                            if (slk.NotesPage[i].Shapes[j].HasTextFrame.ToString() == "msoTrue")
                            {
                                // String.Contains is ordinal and case-sensitive, so strNew1 must
                                // appear exactly as written. An empty strNew1 is found in any text
                                // frame.
                                if (slk.NotesPage[i].Shapes[j].TextFrame.TextRange.Text.ToString().Contains(strNew1))
                                {
                                    has = true;
                                    // break leaves only the inner shape loop. The outer loop still
                                    // visits the remaining notes pages, but has stays true, so the
                                    // result does not change.
                                    break;
                                }
                            }

                        }

                    }
                    // The score depends only on whether some notes text matched; with no match
                    // anywhere the rule fails.
                    if (has)
                    {
                        return fltScor;
                    }
                    WriteError(strBackError, strError);
                    return 0f;
                }
                catch
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }

        }

        /// <summary>
        /// 内容
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_Neir(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // Scores a text-content rule on one slide. strOld "无定位" searches placeholder shapes
            // for strNew1, "文字" requires every given value in the addressed shape, "包含" requires
            // any one of them, and any other strOld requires the shape's text to equal strNew1.
            // All text comparisons ignore spaces and case.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            else
            {
                getruler(r);//获取参数
                try
                {
                    // Both indices are required even in "无定位" mode, because the shape at strShape
                    // is fetched before the mode is examined.
                    if (strSlider.Length < 1 || strShape.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0f;
                    }
                    if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                    // Same last-slide resolution as in Huandengpian_BeiZhu, and it also overwrites
                    // the shared strSlider field.
                    if (Convert.ToInt32(strSlider) == 0)
                    {
                        if (strNew3.ToString() == "最末页")
                        {
                            strSlider = ppt.Slides.Count.ToString();
                        }
                    }
                    Microsoft.Office.Interop.PowerPoint.Slide slk = ppt.Slides[Convert.ToInt32(strSlider)];
                    // strShape must lie within the slide's shapes in every mode; otherwise the
                    // rule fails before any text is compared.
                    if (slk.Shapes.Count < Convert.ToInt32(strShape))
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                    Microsoft.Office.Interop.PowerPoint.Shape shp = slk.Shapes[Convert.ToInt32(strShape)];
                    bool has = false;
                    if (strOld == "无定位")
                    {
                        for (int i = 1; i <= slk.Shapes.Count; i++)
                        {
                            // Only shapes whose MsoShapeType name contains "Placeholder" are
                            // searched, in index order. All other shapes on the slide are ignored
                            // in this mode.
                            if (slk.Shapes[i].Type.ToString().Contains("Placeholder"))
                            {
                                // The text and the expected value are normalised the same way:
                                // spaces removed, ends trimmed, letters lower-cased. For example,
                                // slide text "Sales Report 2" and strNew1 "sales report" become
                                // "salesreport2" and "salesreport", which match.
                                if (slk.Shapes[i].TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()))
                                {
                                    if (strNew2 != "" && strNew3 != "")
                                    {
                                        if (!slk.Shapes[i].TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()) && !slk.Shapes[i].TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew2.Replace(" ", "").Trim().ToLower()) && !slk.Shapes[i].TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew3.Replace(" ", "").Trim().ToLower()))
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                    else
                                        if (strNew2 != "" && strNew3 == "")
                                        {
                                            if (!slk.Shapes[i].TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()) && !slk.Shapes[i].TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew2.Replace(" ", "").Trim().ToLower()))
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            if (!slk.Shapes[i].TextFrame.TextRange.Text.Trim().Replace(" ", "").ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()))
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    // The first placeholder that contains strNew1 sets has and
                                    // ends the search, so later placeholders are not examined.
                                    has = true;
                                    break;
                                }
                            }
                        }
                        // If no placeholder contains strNew1, the rule fails.
                        if (!has)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else
                    {
                        // The addressed shape is tested only when HasText is msoTrue. A shape
                        // without text skips these tests and fails at the msoFalse check further
                        // down.
                        if (shp.TextFrame.HasText.ToString() == "msoTrue")
                        {
                            if (strOld == "文字")
                            {
                                if (strNew2 != "" && strNew3 != "")
                                {
                                    // Each value must occur in the normalised text. The negated
                                    // tests are joined with ||, so one missing value fails the
                                    // rule. For text "A B C D", strNew1 "ab" and strNew2 "cd"
                                    // pass, but adding strNew3 "x" fails.
                                    if (!shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()) || !shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew2.Replace(" ", "").Trim().ToLower()) || !shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew3.Replace(" ", "").Trim().ToLower()))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0f;
                                    }
                                }
                                else
                                    if (strNew2 != "" && strNew3 == "")
                                    {
                                        if (!shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()) || !shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew2.Replace(" ", "").Trim().ToLower()))
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                    else
                                    {
                                        // This branch also covers strNew3 set with strNew2 empty,
                                        // and in that case only strNew1 is required.
                                        if (!shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()))
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                            }
                            else
                                if (strOld == "包含")
                                {
                                    // Here the negated tests are joined with &&, so the rule fails
                                    // only when none of the given values occurs; any one of
                                    // strNew1, strNew2 or strNew3 is enough.
                                    if (strNew2 != "" && strNew3 != "")
                                    {
                                        if (!shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()) && !shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew2.Replace(" ", "").Trim().ToLower()) && !shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew3.Replace(" ", "").Trim().ToLower()))
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                    else
                                        if (strNew2 != "" && strNew3 == "")
                                        {
                                            if (!shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()) && !shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower().Contains(strNew2.Replace(" ", "").Trim().ToLower()))
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // As in "文字" mode, strNew3 given without strNew2 lands
                                            // here and only strNew1 is tested.
                                            if (!shp.TextFrame.TextRange.Text.Trim().Replace(" ", "").ToLower().Contains(strNew1.Replace(" ", "").Trim().ToLower()))
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                }
                                else
                                {
                                    // Any other strOld value requires an exact match after
                                    // normalisation: "Hello World" equals a strNew1 of
                                    // "helloworld", but "Hello World!" does not.
                                    if (shp.TextFrame.TextRange.Text.Replace(" ", "").Trim().ToLower() != strNew1.Replace(" ", "").Trim().ToLower())
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0f;
                                    }
                                }
                        }

                    }
                    // After the mode checks, "无定位" is decided by has alone, while the other modes
                    // fail if the addressed shape has no text.
                    if (strOld == "无定位")
                    {
                        if (!has)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else
                    {
                        // A shape without text in a positioned mode fails here, because the checks
                        // above only ran when HasText was msoTrue.
                        if (shp.TextFrame.HasText.ToString() == "msoFalse")
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                    // Reached only when the chosen mode found no mismatch.
                    return fltScor;
                }
                catch
                {
                    // Any exception, including a failed index conversion or lookup, ends the check
                    // with 0.
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }

        }
        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Huandengpian_TiHuan(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // Scores a font rule on the whole presentation, one slide or one shape, using the same
            // inclusion tests as Huandengpian_Zit. The far-east names come from strNew1 (one name,
            // or two split at "^"), with an optional Latin name in strNew2, or Font.Name alone
            // when strNew2 is empty. strOld is not consulted, so there is no "非" mode here.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            else
            {
                getruler(r);//获取参数
                try
                {
                    string strZit = "";
                    string strZit2 = "";
                    // Only strSlider chooses this branch: when it is empty, every shape on every
                    // slide is checked, whatever strShape holds.
                    if (strSlider == "" && strSlider == "")//全部查找替换
                    {

                        for (int i = 1; i <= ppt.Slides.Count; i++)
                        {
                            for (int j = 1; j <= ppt.Slides[i].Shapes.Count; j++)
                            {
                                // Shapes whose HasText is not msoTrue are skipped rather than
                                // failed, so only shapes that have text must carry the required
                                // fonts.
                                if (ppt.Slides[i].Shapes[j].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (strNew2 != "")//拉丁字
                                    {
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            // The caret split is recomputed for every shape, but
                                            // strNew1 does not change, so the names are the same
                                            // each time. Every text shape in the presentation must
                                            // pass.
                                            if (((ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.NameFarEast.Trim() == strZit || ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.NameFarEast.Trim() == strZit2))//中文
                                         & ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.NameAscii.Trim() == strNew2.Trim())
                                            {
                                                //不执行
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // Single-name form: the far-east name must equal
                                            // strNew1 and the Latin name must equal strNew2, both
                                            // compared untrimmed.
                                            if (ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.NameFarEast != strNew1 || ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.NameAscii != strNew2)
                                            {

                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (strNew1.IndexOf("^") >= 0)
                                        {
                                            strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                            strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                            if (ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.Name == strZit || ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.Name == strZit2)
                                            {
                                            }
                                            else
                                            {
                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                        else
                                        {
                                            // With one name and no Latin font, each text shape's
                                            // Font.Name must equal strNew1.
                                            if (ppt.Slides[i].Shapes[j].TextFrame.TextRange.Font.Name != strNew1)
                                            {

                                                WriteError(strBackError, strError);
                                                return 0.0f;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else if (strSlider != "" && strShape == "")
                    {
                        // A slide index without a shape index checks every text shape on that
                        // slide. There is no bound test here, so an index past Slides.Count ends
                        // in the catch.
                        for (int j = 1; j <= ppt.Slides[Convert.ToInt32(strSlider)].Shapes.Count; j++)
                        {
                            // As in the whole-presentation branch, shapes without text are
                            // skipped.
                            if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.HasText.ToString() == "msoTrue")
                            {
                                if (strNew2 != "")//拉丁字
                                {
                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if (((ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.NameFarEast.Trim() == strZit || ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.NameFarEast.Trim() == strZit2))//中文
                                         & ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.NameAscii.Trim() == strNew2.Trim())
                                        {
                                            //不执行
                                        }
                                        else
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                    else
                                    {
                                        if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.NameFarEast != strNew1 || ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.NameAscii != strNew2)
                                        {

                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                }
                                else
                                {
                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.Name == strZit || ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.Name == strZit2)
                                        {
                                        }
                                        else
                                        {
                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                    else
                                    {
                                        if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[j].TextFrame.TextRange.Font.Name != strNew1)
                                        {

                                            WriteError(strBackError, strError);
                                            return 0.0f;
                                        }
                                    }
                                }
                            }

                        }

                    }
                    else
                    {
                        // With both indices given, only that shape is tested. If it has no text,
                        // no test runs and the rule still returns fltScor.
                        if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.HasText.ToString() == "msoTrue")
                        {
                            if (strNew2 != "")//拉丁字
                            {
                                if (strNew1.IndexOf("^") >= 0)
                                {
                                    strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    if (((ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.NameFarEast.Trim() == strZit || ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.NameFarEast.Trim() == strZit2))//中文
                                     & ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.NameAscii.Trim() == strNew2.Trim())
                                    {
                                        //不执行
                                    }
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0f;
                                    }
                                }
                                else
                                {
                                    if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.NameFarEast != strNew1 || ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.NameAscii != strNew2)
                                    {

                                        WriteError(strBackError, strError);
                                        return 0.0f;
                                    }
                                }
                            }
                            else
                            {
                                if (strNew1.IndexOf("^") >= 0)
                                {
                                    strZit = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    strZit2 = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.Name == strZit || ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.Name == strZit2)
                                    {
                                    }
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0.0f;
                                    }
                                }
                                else
                                {
                                    // Both-index, single-name case: the shape's Font.Name must
                                    // equal strNew1 exactly.
                                    if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].TextFrame.TextRange.Font.Name != strNew1)
                                    {

                                        WriteError(strBackError, strError);
                                        return 0.0f;
                                    }
                                }
                            }
                        }
                    }
                    // Reached when no shape failed, including the case where no text shape was
                    // checked at all.
                    return fltScor;
                }
                catch
                {
                    // A non-numeric index, an out-of-range slide or shape, or an error from the
                    // object model ends the check with 0.
                    WriteError(strBackError, strError);
                    return 0.0f;
                }
            }

        }
        #endregion
    }
}
