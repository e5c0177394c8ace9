/*
 * Scores a PowerPoint check that counts picture shapes, either on one slide or across the whole
 * deck, and compares the count with a number taken from a rule row. If the comparison is not
 * recognised, it instead tests one shape's alternative text. Huandengpian_JianTieWZ calls getruler
 * with the row and then reads strSlider, strShape, strNew1, strNew2 and fltScor. strNew1 names the
 * comparison in Chinese and strNew2 holds the threshold or the text to find. Whether a shape
 * counts as a picture is decided by IsSlidePicture, or by inline name and type checks that follow
 * the same rules. A passing check returns fltScor; a failure, including an exception inside the
 * try block, calls WriteError with strBackError and strError and returns 0.
 */
using System;
using System.Data;

using Microsoft.Office.Interop.PowerPoint;


using MSPPT = Microsoft.Office.Interop.PowerPoint;


namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        ///  核查PPT页面剪贴位置
        /// </summary>
        private float Huandengpian_JianTieWZ(Presentation ppt, DataRow r)
        {
            // A null row is rejected before getruler runs, so no rule fields are read and the
            // result is the failure score 0.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // getruler sits outside the try block, so an exception it raises goes to the
                // caller rather than to the catch below. The fields compared afterwards are read
                // only after this call.
                getruler(r);
                try
                {
                    // j collects the picture count for whichever branch runs. It starts at zero,
                    // so a slide or deck without pictures compares 0 with the threshold.
                    int j = 0;
                    // A slide number together with a blank shape number selects the single-slide
                    // count. Any other combination, such as a shape number being given or the
                    // slide number being empty, goes to the whole-deck branch at the outer else.
                    if (strSlider != "" && strShape.Trim() == "")
                    {

                        // strNew1 chooses the comparison: 大于 is greater than, 大于等于 greater or
                        // equal, 小于 less than, 小于等于 less or equal, 等于 equal. Any other text falls
                        // to the alternative-text check at the end of this chain.
                        if (strNew1 == "大于")
                        {
                            // "Greater than" counts pictures the same way as "greater or equal",
                            // including pictures held in placeholders.
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                                {
                                    j++;
                                }

                            }
                            // The comparison is strict. With strNew2 set to 3, exactly three
                            // pictures give 3 > 3, which is false, so this path returns 0. A
                            // strNew2 that is not a whole number makes Convert.ToInt32 throw, and
                            // the catch turns that into 0.
                            if (j > Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "大于等于")
                        {
                            // Slides.Range takes a 1-based slide index and Shapes is 1-based too,
                            // so i runs from 1 to Count inclusive. Each pass re-reads the slide
                            // through Range with the same parsed strSlider.
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                // Only names containing Picture, Placeholder or 内容占位符 are examined
                                // further. The nested tests below follow the branches of
                                // IsSlidePicture in the same order.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                {
                                    // Placeholder is tested first, so a name that contains both
                                    // Placeholder and Picture counts only when its placeholder
                                    // holds a picture.
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                        {
                                            j++;
                                        }

                                    }
                                    else if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                    {
                                        // Shapes named with the Chinese content-placeholder prefix
                                        // count only when they are or hold a picture.
                                        if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                                        {
                                            j++;
                                        }
                                    }
                                    else
                                    {

                                        // Reached only for names that contain Picture and neither
                                        // placeholder marker; these count with no type check.
                                        j++;

                                    }
                                }
                            }
                            // With one plain picture and one filled placeholder, the count on
                            // this slide is 2.
                            if (j >= Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "小于")
                        {
                            // The single-slide count here goes straight through IsSlidePicture, as
                            // in the greater-than branch.
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                                {
                                    j++;
                                }

                            }
                            // With strNew2 of 2, a slide with one picture passes (1 < 2) and a
                            // slide with two fails.
                            if (j < Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "小于等于")
                        {

                            // Like "less than", this count includes pictures held in placeholders.
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                                {
                                    j++;
                                }

                            }
                            // Equality is allowed here: with strNew2 of 2, two pictures pass and
                            // three fail.
                            if (j <= Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "等于")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                            {
                                // "Equal" counts the same way. For content placeholders it
                                // also accepts a shape whose type is placeholder and whose
                                // contained type is picture.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                        {
                                            j++;
                                        }

                                    }
                                    else if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                    {
                                        // The nesting means ContainedType is read only after Type
                                        // has been found to be msoPlaceholder, the same guard that
                                        // the && gives in IsSlidePicture.
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Type.ToString() == "msoPicture")
                                        {
                                            j++;
                                        }
                                        else if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Type.ToString() == "msoPlaceholder")
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                            {
                                                j++;
                                            }
                                        }
                                    }
                                    else
                                    {

                                        j++;

                                    }
                                }
                            }
                            // Only an exact match passes. With strNew2 of 0, the check passes only
                            // when the slide has no picture shapes at all.
                            if (j == Convert.ToInt32(strNew2))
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
                            // For an unrecognised comparison, a slide number and a shape number
                            // must both be present before that shape's alternative text is tested
                            // against strNew2.
                            if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                          
                            else
                            {
                                // Slides and Shapes are indexed from 1 here as well. Only an index
                                // above the slide count is rejected before this point; any other
                                // index the collections refuse throws, and the catch returns 0.
                                Slide slide = ppt.Slides[Convert.ToInt32(strSlider.Trim())];
                                // This is a substring match, so alternative text that only
                                // contains strNew2 passes. With strNew2 of cat, a shape described
                                // as a cat on a mat passes.
                                if (slide.Shapes[Convert.ToInt32(strShape.Trim())].AlternativeText.ToString().Contains(strNew2))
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
                    else
                    {
                        // Whole-deck mode runs the same comparisons, but j sums picture shapes
                        // over every slide from 1 to Slides.Count.
                        if (strNew1 == "大于")
                        {
                            // The outer loop walks the slides and the inner loop walks each
                            // slide's shapes. In a three-slide deck with 2 pictures on slide 1 and
                            // 1 on slide 3, j ends at 3.
                            for (int h = 1; h <= ppt.Slides.Count; h++)
                            {
                                for (int i = 1; i <= ppt.Slides.Range(h).Shapes.Count; i++)
                                {
                                    if (IsSlidePicture(ppt.Slides.Range(h).Shapes[i]))
                                    {
                                        j++;
                                    }

                                }
                            }
                            // The deck total is compared strictly, as in the single-slide branch;
                            // with strNew2 of 3 the three pictures above fail.
                            if (j > Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "大于等于")
                        {
                            for (int h = 1; h <= ppt.Slides.Count; h++)
                            {
                                for (int i = 1; i <= ppt.Slides.Range(h).Shapes.Count; i++)
                                {
                                    // At deck level, pictures are recognised the same way as on
                                    // one slide, content placeholders included.
                                    if (IsSlidePicture(ppt.Slides.Range(h).Shapes[i]))
                                    {
                                        // IsSlidePicture has already applied this Placeholder
                                        // test, so repeating it gives the same answer. The else
                                        // counts every other shape that passed.
                                        if (ppt.Slides.Range(h).Shapes[i].Name.ToString().Contains("Placeholder"))
                                        {
                                            if (ppt.Slides.Range(h).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                            {
                                                j++;
                                            }

                                        }
                                        else { 
                                        j++;
                                        
                                        }
                                    }
                                }
                            }
                            // With strNew2 of 3 and three pictures across the deck, 3 >= 3 passes.
                            if (j >= Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "小于")
                        {
                            for (int h = 1; h <= ppt.Slides.Count; h++)
                            {
                                for (int i = 1; i <= ppt.Slides.Range(h).Shapes.Count; i++)
                                {
                                    if (IsSlidePicture(ppt.Slides.Range(h).Shapes[i]))
                                    {
                                        j++;
                                    }

                                }
                            }
                            // The deck total must be strictly below strNew2. A deck with no
                            // pictures gives j of 0 and passes any positive threshold.
                            if (j < Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "小于等于")
                        {
                            for (int h = 1; h <= ppt.Slides.Count; h++)
                            {
                                for (int i = 1; i <= ppt.Slides.Range(h).Shapes.Count; i++)
                                {
                                    if (IsSlidePicture(ppt.Slides.Range(h).Shapes[i]))
                                    {
                                        j++;
                                    }

                                }
                            }
                            // The deck total passes when it is at or below strNew2; with strNew2
                            // of 0, only a deck without pictures passes.
                            if (j <= Convert.ToInt32(strNew2))
                            {
                                return fltScor;
                            }
                            else
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else if (strNew1 == "等于")
                        {
                            for (int h = 1; h <= ppt.Slides.Count; h++)
                            {
                                for (int i = 1; i <= ppt.Slides.Range(h).Shapes.Count; i++)
                                {
                                    if (IsSlidePicture(ppt.Slides.Range(h).Shapes[i]))
                                    {
                                        // This repeats the test that IsSlidePicture has just made,
                                        // so the count matches what IsSlidePicture gives alone.
                                        if (ppt.Slides.Range(h).Shapes[i].Name.ToString().Contains("Placeholder"))
                                        {
                                            if (ppt.Slides.Range(h).Shapes[i].PlaceholderFormat.ContainedType.ToString() == "msoPicture")
                                            {
                                                j++;
                                            }

                                        }
                                        else
                                        {
                                            j++;

                                        }
                                    }
                                }
                            }
                            // Passes only when the deck total equals strNew2 exactly.
                            if (j == Convert.ToInt32(strNew2))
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
                            // This fallback is reached when strShape is non-blank or strSlider is
                            // empty. The length test here rejects the empty-slide case before any
                            // index is parsed.
                            if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            else
                            {
                                // The slide is looked up by its 1-based number, then strShape
                                // picks a shape by its 1-based position on that slide.
                                Slide slide = ppt.Slides[Convert.ToInt32(strSlider.Trim())];
                                if (slide.Shapes[Convert.ToInt32(strShape.Trim())].AlternativeText.ToString().Contains(strNew2))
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
             
                }
                catch
                {
                    // Any exception inside the try block is reported the same way as a failed
                    // comparison. That includes a FormatException from Convert.ToInt32 and an
                    // error from PowerPoint for a bad slide or shape index.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Decides whether a shape counts as a picture, first from its name and then from its type.
        /// A name containing Placeholder counts only when the placeholder holds a picture. A name
        /// containing 内容占位符 counts when the shape is a picture or is a placeholder holding one. Any
        /// other name counts when it contains Picture. The first marker found decides the result.
        /// Enum values are compared through ToString, that is, against member names such as
        /// msoPicture.
        /// </summary>
        private static bool IsSlidePicture(MSPPT.Shape shape)
        {
            // string.Contains compares with case sensitivity, so a name with picture in lower case
            // matches none of the markers below.
            string name = shape.Name.ToString();
            if (name.Contains("Placeholder"))
            {
                return shape.PlaceholderFormat.ContainedType.ToString() == "msoPicture";
            }
            // 内容占位符 is tested only after Placeholder, so a name that carries both markers is
            // decided by the branch above.
            if (name.Contains("内容占位符"))
            {
                // The && keeps PlaceholderFormat from being read unless the shape's type is
                // msoPlaceholder.
                return shape.Type.ToString() == "msoPicture"
                    || (shape.Type.ToString() == "msoPlaceholder" && shape.PlaceholderFormat.ContainedType.ToString() == "msoPicture");
            }
            // A name with none of the markers, for example Rectangle 3, returns false.
            return name.Contains("Picture");
        }

    }
}
