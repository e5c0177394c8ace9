/*
 * Scores one PowerPoint rule about pictures. After getruler loads the rule fields for a DataRow,
 * the method takes one of three paths: it counts pictures on a single slide whose size passes a
 * threshold, counts pictures across the whole presentation against a number, or checks that one
 * shape's alternative text contains some text. A non-empty strSlider with a blank strShape selects
 * the single-slide size check, and strNew1 picks the comparison (greater, greater-or-equal, less,
 * less-or-equal or equal) in both counting paths. In the whole-presentation path, any other
 * strNew1 leads to the alternative-text test. A pass returns fltScor; a failure, or any exception
 * thrown while reading the rule or the presentation, calls WriteError(strBackError, strError) and
 * returns 0.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// Only reads from ppt; the shown code changes no slide or shape. The result is
        /// all-or-nothing: the rule's full score fltScor or 0, never a partial score. Slide and
        /// shape numbers from the rule are used as 1-based indexes, as the PowerPoint interop
        /// collections expect.
        /// </summary>
        private float Huandengpian_JianTie_Size(Presentation ppt, DataRow r)
        {
            // A missing row cannot be checked, so it scores 0 and is reported before getruler is
            // ever called.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return (float)0.0;
            }
            else
            {
                // The code below reads strSlider, strShape, strNew1, strNew2, strNew3, strOld and
                // fltScor and never sets them, so this call has to come first for those values to
                // belong to row r.
                getruler(r);//获取考评细则的信息
            }

            try
            {


                // i1 counts the shapes that match in whichever branch runs, starting at 0. strhen
                // and strshu hold the two numbers split out of a size spec such as "300^400": the
                // part before "^" and the part after it.
                int i1 = 0;
                string strhen = "";
                string strshu = "";
                // A slide number with no shape number selects the single-slide size check. Every
                // branch of this block returns, so control reaches the whole-presentation code
                // below only when this condition is false: strSlider is empty or strShape is
                // non-blank.
                if (strSlider != "" && strShape.Trim() == "")
                {
                    // "大于" means greater than. In this block strNew1 chooses how each picture's
                    // size is compared with the numbers in strNew2, not how the count is compared.
                    if (strNew1 == "大于")
                    {
                        // Shapes are counted only when strOld is "图片" (picture). Otherwise the
                        // loop is skipped and i1 stays 0, so the decision below passes only if
                        // strNew3 is "0".
                        if (strOld == "图片")
                        {
                            // Shapes[i] is 1-based, hence i runs from 1 to Count. The slide is
                            // looked up again from strSlider on every access, so a non-numeric
                            // strSlider or a slide number out of range throws, and the catch block
                            // scores 0.
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                // Picture shapes are recognised by name only: any shape whose name
                                // contains "Picture" or "Placeholder" is a candidate. Renaming a
                                // shape changes whether it is counted.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    // Placeholders go through an extra test, because a placeholder
                                    // may hold something other than a picture.
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        // Only placeholders whose ContainedType reads "msoPicture"
                                        // are size-tested here. A placeholder holding text or
                                        // anything else is skipped and not counted.
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                        {
                                            // strNew2 is the size spec. "H^W" tests both Height
                                            // and Width, "^W" tests Width only, and a plain number
                                            // tests Height only.
                                            if (strNew2.Contains("^"))
                                            {
                                                // An index above 0 means there is text before "^",
                                                // so both dimensions are given. An index of exactly
                                                // 0 means the spec starts with "^" and gives a width
                                                // alone.
                                                if (strNew2.IndexOf("^") > 0)
                                                {
                                                    // strhen takes the text before the first "^" and
                                                    // strshu everything after it. For "300^400", strhen
                                                    // is "300" and strshu is "400".
                                                    strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                    strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                    // Both limits are scaled by 0.75 before being
                                                    // compared with the shape's Height and Width in
                                                    // points. For "300^400", the picture counts only if
                                                    // Height > 225 and Width > 300. A non-numeric part
                                                    // makes Convert.ToInt32 throw, and the catch scores
                                                    // 0.
                                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height > Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width > Convert.ToInt32(strshu) * 0.75)
                                                    { i1 = i1 + 1; }
                                                }
                                                else
                                                {
                                                    // Drops the leading "^" and keeps the width number.
                                                    // For "^400", strshu is "400" and the picture counts
                                                    // when Width > 300.
                                                    strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width > Convert.ToInt32(strshu) * 0.75)
                                                    { i1 = i1 + 1; }
                                                }
                                            }
                                            else
                                            {
                                                // With no "^" the whole spec is a height. For "300",
                                                // the picture counts when Height > 225.
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height > Convert.ToInt32(strNew2) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Shapes named like "Picture" but not "Placeholder" get
                                        // the same three spec forms and the same 0.75 scaling,
                                        // with no content-type test.
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height > Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width > Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width > Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height > Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }
                                        }
                                    }
                                }
                            }
                        }
                        // When strNew3 holds a number, the count of pictures passing the size test
                        // must equal it exactly. If 3 pictures pass and strNew3 is "2", the rule
                        // fails.
                        if (strNew3 != "")
                        {
                            if (i1 == Convert.ToInt32(strNew3))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                        else
                        {
                            // With no count given, one passing picture is enough for the full
                            // score.
                            if (i1 > 0)
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                    }
                    else if (strNew1 == "大于等于")
                    {
                        // "大于等于" means greater than or equal. A picture sitting exactly on the
                        // scaled limit counts here, which it would not in the "大于" branch.
                        if (strOld == "图片")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    // In this branch a shape whose name contains "Placeholder" is
                                    // size-tested directly. No ContainedType check is made, so a
                                    // placeholder of any content type can be counted.
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                // For "300^400", a picture counts when Height >= 225
                                                // and Width >= 300. A picture of exactly 225 by 300
                                                // points counts here.
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height >= Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width >= Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width >= Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height >= Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }
                                        }
                                    }
                                    else
                                    {
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height >= Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width >= Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width >= Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height >= Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }
                                        }
                                    }
                                }
                            }
                        }
                        // Same count decision as in the greater-than branch: an exact match with
                        // strNew3 when it is given, otherwise at least one passing picture.
                        if (strNew3 != "")
                        {
                            if (i1 == Convert.ToInt32(strNew3))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                        else
                        {
                            if (i1 > 0)
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                    }
                    else if (strNew1 == "小于")
                    {
                        // "小于" means less than. Here a picture counts when it is smaller than the
                        // scaled limits.
                        if (strOld == "图片")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    // As in the greater-or-equal branch, placeholders are
                                    // size-tested here without checking ContainedType.
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                // For "300^400", a picture counts only when Height <
                                                // 225 and Width < 300. If either dimension reaches
                                                // its limit, the picture is not counted.
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height < Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width < Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width < Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height < Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }
                                        }
                                    }
                                    else
                                    {
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height < Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width < Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }

                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width < Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height < Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }

                                        }
                                    }
                                }
                            }
                        }
                        // With strNew3 empty, the rule passes as soon as one small enough picture
                        // exists on the slide.
                        if (strNew3 != "")
                        {
                            if (i1 == Convert.ToInt32(strNew3))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                        else
                        {
                            if (i1 > 0)
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                    }
                    else if (strNew1 == "小于等于")
                    {
                        // "小于等于" means less than or equal. Placeholders are counted here only when
                        // they hold a picture, as in the greater-than branch.
                        if (strOld == "图片")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        // A placeholder whose ContainedType does not read
                                        // "msoPicture" is ignored, even when it is small enough.
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                        {
                                            if (strNew2.Contains("^"))
                                            {
                                                if (strNew2.IndexOf("^") > 0)
                                                {
                                                    strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                    strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                    // For "300^400", a picture counts when Height <= 225
                                                    // and Width <= 300.
                                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height <= Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width <= Convert.ToInt32(strshu) * 0.75)
                                                    { i1 = i1 + 1; }
                                                }
                                                else
                                                {
                                                    strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width <= Convert.ToInt32(strshu) * 0.75)
                                                    { i1 = i1 + 1; }
                                                }
                                            }
                                            else
                                            {
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height <= Convert.ToInt32(strNew2) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height <= Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width <= Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width <= Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height <= Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }
                                        }
                                    }
                                }
                            }
                        }
                        // Same final decision as the other operators: an exact count when strNew3
                        // is set, otherwise at least one match.
                        if (strNew3 != "")
                        {
                            if (i1 == Convert.ToInt32(strNew3))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                        else
                        {
                            if (i1 > 0)
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                    }
                    else if (strNew1 == "等于")
                    {
                        // "等于" means equal. Sizes must match the scaled numbers exactly.
                        if (strOld == "图片")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                // This branch also accepts shapes whose name contains "内容占位符"
                                // (content placeholder), so placeholders with that name are
                                // candidates here, not just ones named "Placeholder".
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                {
                                    // Either placeholder name leads to the ContainedType test.
                                    // Other names, such as "Picture 3", take the plain size test
                                    // below.
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                    {
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                        {
                                            if (strNew2.Contains("^"))
                                            {
                                                if (strNew2.IndexOf("^") > 0)
                                                {
                                                    strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                    strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                    // The comparison is exact floating-point equality.
                                                    // For "300^400", Height must be exactly 225 and
                                                    // Width exactly 300, so a picture sized 224.9 points
                                                    // high does not count.
                                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height == Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width == Convert.ToInt32(strshu) * 0.75)
                                                    { i1 = i1 + 1; }
                                                }
                                                else
                                                {
                                                    strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width == Convert.ToInt32(strshu) * 0.75)
                                                    { i1 = i1 + 1; }
                                                }
                                            }
                                            else
                                            {
                                                // For a plain spec such as "200", only pictures
                                                // exactly 150 points high count. Width is ignored.
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height == Convert.ToInt32(strNew2) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (strNew2.Contains("^"))
                                        {
                                            if (strNew2.IndexOf("^") > 0)
                                            {
                                                strhen = strNew2.Trim().Substring(0, strNew2.Trim().IndexOf("^"));
                                                strshu = strNew2.Trim().Substring(strNew2.Trim().IndexOf("^") + 1, strNew2.Trim().Length - strNew2.Trim().IndexOf("^") - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height == Convert.ToInt32(strhen) * 0.75 && ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width == Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                            else
                                            {
                                                strshu = strNew2.Substring(1, strNew2.Length - 1);
                                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Width == Convert.ToInt32(strshu) * 0.75)
                                                { i1 = i1 + 1; }
                                            }
                                        }
                                        else
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Height == Convert.ToInt32(strNew2) * 0.75)
                                            { i1 = i1 + 1; }
                                        }
                                    }
                                }
                            }
                        }
                        // With an exact-size rule, strNew3 usually fixes how many pictures must
                        // have that size. If it is empty, one such picture is enough.
                        if (strNew3 != "")
                        {
                            if (i1 == Convert.ToInt32(strNew3))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                        else
                        {
                            if (i1 > 0)
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                    }
                    else
                    {
                        if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                        {
                            WriteError(strBackError, strError);
                            return (float)0.0;
                        }

                        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return (float)0.0;
                        }
                        else
                        {
                            Slide PPTSLIDE = ppt.Slides[Convert.ToInt32(strSlider.Trim())];
                            if (PPTSLIDE.Shapes[Convert.ToInt32(strShape.Trim())].AlternativeText.ToString().Contains(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return (float)0.0;
                            }
                        }
                    }
                }
                // Whole-presentation path. strNew2 is now a picture count, not a size spec,
                // strNew3 is not read, and picture size plays no part.
                if (strNew1 == "大于")
                {
                    // Visits every slide and every shape, both 1-based, so i1 ends up as the
                    // number of pictures in the whole presentation.
                    for (int j = 1; j <= ppt.Slides.Count; j++)
                    {
                        for (int i = 1; i <= ppt.Slides.Range(j).Shapes.Count; i++)
                        {
                            // This branch and the less-than and less-or-equal branches count
                            // pictures the same way as greater-or-equal, placeholders holding a
                            // picture included.
                            if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder") ? ppt.Slides.Range(j).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture" : ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Picture"))
                            {
                                i1 = i1 + 1;
                            }
                        }
                    }
                    // For example, with 3 pictures counted and strNew2 "2", 3 > 2 and the rule
                    // passes. With strNew2 "3", it fails.
                    if (i1 > Convert.ToInt32(strNew2))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }
                }
                else if (strNew1 == "大于等于")
                {
                    // "大于等于" counts pictures across all slides, checking placeholders for picture
                    // content.
                    for (int j = 1; j <= ppt.Slides.Count; j++)
                    {
                        for (int i = 1; i <= ppt.Slides.Range(j).Shapes.Count; i++)
                        {
                            // A shape counts if its name contains "Picture", or if its name
                            // contains "Placeholder" and its ContainedType reads "msoPicture".
                            // This is the same test the ternary form uses in the other branches.
                            if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder"))
                            {
                                if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    if (ppt.Slides.Range(j).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                    {
                                        i1 = i1 + 1;
                                    }
                                }
                                else
                                {
                                    i1 = i1 + 1;
                                }
                            }
                        }
                    }
                    // For example, 3 pictures and strNew2 "3" pass, because the count may equal
                    // the number.
                    if (i1 >= Convert.ToInt32(strNew2))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }
                }
                else if (strNew1 == "小于")
                {
                    // "小于" fails as soon as the presentation has as many pictures as strNew2 or
                    // more.
                    for (int j = 1; j <= ppt.Slides.Count; j++)
                    {
                        for (int i = 1; i <= ppt.Slides.Range(j).Shapes.Count; i++)
                        {
                            if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder") ? ppt.Slides.Range(j).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture" : ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Picture"))
                            {
                                i1 = i1 + 1;
                            }
                        }
                    }
                    // For example, with 0 pictures and strNew2 "1", 0 < 1 and the rule passes. A
                    // deck with no pictures satisfies any "less than" rule whose number is
                    // positive.
                    if (i1 < Convert.ToInt32(strNew2))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }
                }
                else if (strNew1 == "小于等于")
                {
                    // "小于等于" uses the same picture test across all slides.
                    for (int j = 1; j <= ppt.Slides.Count; j++)
                    {
                        for (int i = 1; i <= ppt.Slides.Range(j).Shapes.Count; i++)
                        {
                            if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder") ? ppt.Slides.Range(j).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture" : ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Picture"))
                            {
                                i1 = i1 + 1;
                            }
                        }
                    }
                    // For example, 2 pictures and strNew2 "2" pass; 3 pictures fail.
                    if (i1 <= Convert.ToInt32(strNew2))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }
                }
                else if (strNew1 == "等于")
                {
                    // "等于" requires the presentation-wide picture count to match strNew2 exactly.
                    for (int j = 1; j <= ppt.Slides.Count; j++)
                    {
                        for (int i = 1; i <= ppt.Slides.Range(j).Shapes.Count; i++)
                        {
                            if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder"))
                            {
                                // A placeholder counts only when it actually holds a picture, so
                                // an empty or text placeholder on a slide does not change the
                                // total.
                                if (ppt.Slides.Range(j).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    if (ppt.Slides.Range(j).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                    {
                                        i1 = i1 + 1;
                                    }
                                }
                                else
                                {
                                    i1 = i1 + 1;
                                }
                            }
                        }
                    }
                    // For example, strNew2 "4" passes only with exactly 4 pictures counted in the
                    // whole presentation.
                    if (i1 == Convert.ToInt32(strNew2))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }
                }
                else
                {
                    // Alternative-text path, reached when strNew1 is none of the five comparison
                    // words. It needs both a slide number and a shape number; if either is blank,
                    // the rule scores 0 without touching the presentation.
                    if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }

                    // Rejects a slide number beyond the last slide before indexing. A non-numeric
                    // value, or a number below 1, is not caught here and ends in the catch block
                    // instead.
                    if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                    {
                        WriteError(strBackError, strError);
                        return (float)0.0;
                    }
                    else
                    {
                        // Slides[n] is 1-based, so strSlider "2" selects the second slide.
                        // strShape then selects a shape on it by position, not by name, and a
                        // position past the last shape throws into the catch.
                        Slide PPTSLIDE = ppt.Slides[Convert.ToInt32(strSlider.Trim())];
                        // The test is a substring match: the shape passes when its alternative
                        // text contains strNew2 anywhere, not only when the two are equal.
                        if (PPTSLIDE.Shapes[Convert.ToInt32(strShape.Trim())].AlternativeText.ToString().Contains(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return (float)0.0;
                        }
                    }

                }
            }


            catch (Exception e1)
            {
                // Any exception in the checks above ends here: a non-numeric rule value passed to
                // Convert.ToInt32, a slide or shape index out of range, or a failing COM property
                // read. The rule then scores 0 and is reported the same way as a normal failure.
                WriteError(strBackError, strError);
                return (float)0.0;
            }
        }
    }

}
