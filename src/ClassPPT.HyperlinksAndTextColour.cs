/*
 * Grades a PowerPoint presentation against one rule row: each method takes the open presentation
 * and a DataRow, hands the row to getruler, then reads the rule fields strSlider, strShape,
 * strOld, strNew1, strNew2 and strNew3. The hyperlink method picks a mode from strShape and
 * strNew1, then either tests one shape's click action or hyperlink, or counts linked shapes or
 * lines and compares the count with strNew2. The colour method maps a scheme-colour name or a
 * custom RGB text onto the font colour of one shape and compares them. Both return fltScor on a
 * pass; on a fail they call WriteError with strBackError and strError and return 0, and they turn
 * any exception into that same failing result. Slide, shape, line and paragraph indexes are all
 * 1-based, as the PowerPoint object model requires.
 */
using System;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;  
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using Office = Microsoft.Office.Core;
namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// Checks a hyperlink rule and returns fltScor or 0. strShape "0" means the shape is found
        /// by its text (strOld). Otherwise strNew1 picks the mode: "有" tests the link target of one
        /// shape or paragraph, or counts linked lines; "图形链接" counts linked groups; "Freeform"
        /// checks or counts freeform shapes; "SmartArt链接" counts linked items inside shape
        /// strShape. Any other value counts links in placeholders across every slide and uses
        /// strNew1 as the comparison operator. The outer try covers every branch.
        /// </summary>
        private float Huandengpian_ChaoLianJie(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            // i, j and kk change role from branch to branch: i is a found shape index, a slide
            // number or a running count, and kk is a line index or a count.
            int i;
            int j;
            int kk;
            bool isOK;

            // A missing row fails at once, before getruler can read from it.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // Must run before any rule field is read, because every branch below depends on the
            // values it leaves in strSlider, strShape, strOld and strNew1 to strNew3.
            getruler(r);

            try
            {
                i = 0;
                isOK = false;

                // The rule gives no shape number, so the shape is located by searching slide
                // strSlider for text. If nothing matches, i stays 0, and Shapes[0] is not a valid
                // 1-based index, so the outer catch scores 0.
                if (strShape.ToString() == "0")
                {
                    // Looks for the first shape on the slide whose text contains strOld. The &&
                    // short-circuits, so TextFrame is read only on shapes that report a text
                    // frame. The break keeps the earliest match.
                    for (j = 1; j <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; j++)
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[j].HasTextFrame == MsoTriState.msoTrue && ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[j].TextFrame.TextRange.Text.Contains(strOld))
                        {
                            i = j;
                            break;
                        }
                    }

                    for (j = 1; j < ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Nodes.Count; j++)
                    {

                    }

                    // Lines(j, 1) returns line j of the found shape. The first line that contains
                    // strOld and has a click action other than ppActionNone sets isOK and ends the
                    // search.
                    for (j = 1; j < ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].TextFrame.TextRange.Text.Length; j++)
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].TextFrame.TextRange.Lines(j, 1).Text.Contains(strOld))
                        {
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].TextFrame.TextRange.Lines(j, 1).ActionSettings[PpMouseActivation.ppMouseClick].Action.ToString() != "ppActionNone")
                            {
                                isOK = true;
                                break;
                            }

                        }
                    }

                    // The result depends only on whether a linked line containing strOld was
                    // found. The number of such lines does not matter.
                    if (isOK == true)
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
                    // "有" selects the presence checks. strOld picks the kind: "外接文档" for an
                    // external target (Hyperlink.Address), a search text for counting, or empty
                    // for a target inside the presentation (SubAddress).
                    if (strNew1 == "有")
                    {
                        if (strOld == "外接文档")
                        {
                            // strNew3 has the form "段落", then one separator character, then a
                            // paragraph number. Substring(3) skips those three characters, so
                            // "段落:2" gives 2. If strNew3 is shorter than two characters, Substring
                            // throws and the outer catch scores 0.
                            if (strNew3.ToString().Substring(0, 2) == "段落")
                            {
                                // In the paragraph form, strNew2 is the text expected inside the
                                // paragraph's link address.
                                if (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].TextFrame.TextRange.Paragraphs(System.Convert.ToInt32(strNew3.ToString().Substring(3, strNew3.ToString().Length - 3)), System.Convert.ToInt32(strNew3.ToString().Substring(3, strNew3.ToString().Length - 3))).ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address.ToString().Contains(strNew2))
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
                                // In the whole-shape form the roles change: strNew2 must appear in
                                // the link's display text and strNew3 in its address. Both must
                                // hold.
                                if (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.TextToDisplay.ToString().Contains(strNew2) && ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address.ToString().Contains(strNew3))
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
                            // A non-empty strOld switches to counting. Every shape on the slide
                            // whose text matches strOld adds one for each of its lines that has a
                            // click action.
                            if (strOld != "")
                            {
                                i = 0;
                                for (j = 1; j <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; j++)
                                {
                                    // Case and spaces are ignored on both sides. A strOld of "Next
                                    // Page" therefore matches shape text "nextpage".
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[j].TextEffect.Text.ToLower().Replace(" ", "").Contains(strOld.ToLower().Replace(" ", "")))
                                    {
                                        // Every line of the shape's text is examined.
                                        for (kk = 1; kk <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[j].TextFrame.TextRange.Lines().Count; kk++)
                                        {
                                            if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[j].TextFrame.TextRange.Lines(kk, 1).ActionSettings[PpMouseActivation.ppMouseClick].Action.ToString() != "ppActionNone")
                                            {
                                                i++;
                                            }
                                        }
                                    }
                                }
                                // strNew2 is a minimum. Example: three linked lines with strNew2
                                // "2" passes, one linked line fails. If strNew2 is not numeric,
                                // Convert throws and the result is 0.
                                if (i < Convert.ToInt32(strNew2))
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
                                // With strOld empty, the link must point inside the presentation:
                                // SubAddress of the paragraph, or of the whole text, must contain
                                // strNew2. The paragraph number is parsed the same way as above.
                                if (strNew3.ToString().StartsWith("段落"))
                                {
                                    if (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].TextFrame.TextRange.Paragraphs(System.Convert.ToInt32(strNew3.ToString().Substring(3, strNew3.ToString().Length - 3)), System.Convert.ToInt32(strNew3.ToString().Substring(3, strNew3.ToString().Length - 3))).ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress.ToString().Contains(strNew2))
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
                                    if (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress.ToString().Contains(strNew2))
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
                    else
                    {
                        // Counts groups on slide strSlider whose first item carries a click
                        // hyperlink.
                        if (strNew1 == "图形链接")
                        {
                            // i is reused here as the slide number so the loop body does not
                            // convert strSlider again.
                            i = System.Convert.ToInt32(strSlider);
                            kk= 0;
                            for (j = 1; j <= (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes.Count); j++)
                            {
                                // A group is recognised only by "Group" in its shape name, so a
                                // group renamed by the user is not counted.
                                if (ppt.Slides.Range(i).Shapes[j].Name.Contains("Group"))
                                {

                                    // An item counts whenever its SubAddress text differs from the
                                    // literal string "Null".
                                    if (ppt.Slides.Range(i).Shapes[j].GroupItems[1].ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress.ToString() != "Null")
                                    {
                                        kk++;
                                    }
                                }
                            }

                            // The count is compared as text, so strNew2 must be written exactly as
                            // the number: "3" matches 3, but " 3" or "03" does not.
                            if (kk.ToString() == strNew2)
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
                            // Freeform mode has two forms. With strNew3 set, it checks an address.
                            // With strNew3 empty, it counts freeform shapes whose SubAddress is
                            // not "Null".
                            if (strNew1 == "Freeform")
                            {
                                i = System.Convert.ToInt32(strSlider);
                                kk= 0;
                                for (j = 1; j <= (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes.Count); j++)
                                {
                                    if (ppt.Slides.Range(i).Shapes[j].Type.ToString() == "msoFreeform")
                                    {
                                        // The first freeform shape found decides the result
                                        // straight away. Later freeform shapes on the slide are
                                        // never examined in the address form.
                                        if (strNew3 != "")
                                        {
                                            // The address comparison ignores case and spaces on
                                            // both sides, as in the text search above.
                                            if (ppt.Slides.Range(i).Shapes[j].ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address.ToString().ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")) == true)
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
                                            if (ppt.Slides.Range(i).Shapes[j].ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress.ToString() != "Null")
                                            {
                                                kk++;
                                            }
                                        }
                                    }


                                }

                                // Reached in the counting form, or in the address form when the
                                // slide has no freeform shape. There kk is 0, so strNew2 "0"
                                // passes.
                                if (kk.ToString() == strNew2)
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
                                // Treats shape strShape as a group of SmartArt items and counts
                                // the items that have text and a SubAddress other than "Null". The
                                // count is then compared with strNew2 as text.
                                if (strNew1 == "SmartArt链接")
                                {
                                    i = System.Convert.ToInt32(strSlider);
                                    kk = 0;
                                    if (ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].Fill.Transparency.ToString() == "1.0")
                                    {

                                    }

                                    for (j = 1; j <= ppt.Slides.Range(System.Convert.ToInt32(strSlider)).Shapes[System.Convert.ToInt32(strShape)].GroupItems.Count; j++)
                                    {
                                        // HasText is compared through the names of the MsoTriState
                                        // values, so only msoTrue passes. Items without text are
                                        // skipped even if they carry a link.
                                        if (ppt.Slides.Range(i).Shapes[System.Convert.ToInt32(strShape)].GroupItems[j].TextFrame.HasText.ToString() == Office.MsoTriState.msoTrue.ToString())
                                        {
                                            if (ppt.Slides.Range(i).Shapes[System.Convert.ToInt32(strShape)].GroupItems[j].ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress.ToString() != "Null")
                                            {
                                                kk++;
                                            }
                                        }
                                    }

                                    if (kk.ToString() == strNew2)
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
                                    // Default mode: counts linked text in placeholder shapes
                                    // across every slide. Afterwards strNew1 chooses the
                                    // comparison with strNew2.
                                    i = 0;
                                    for (j = 1; j <= (ppt.Slides.Count); j++)
                                    {
                                        for (kk = 1; kk <= (ppt.Slides.Range(j).Shapes.Count); kk++)
                                        {
                                            // Placeholders are recognised by name only. Since
                                            // "Title" is a substring of "Subtitle", that second
                                            // test adds nothing new.
                                            if (ppt.Slides.Range(j).Shapes[kk].Name.ToString().Contains("Title") || ppt.Slides.Range(j).Shapes[kk].Name.ToString().Contains("Subtitle") || ppt.Slides.Range(j).Shapes[kk].Name.ToString().Contains("Placeholder") || ppt.Slides.Range(j).Shapes[kk].Name.ToString().Contains("内容占位符"))
                                            {
                                                try
                                                {
                                                    // A carriage return after the first character marks
                                                    // text with more than one paragraph. Such text is
                                                    // counted per line; text with no return, or a return
                                                    // only at the start, is treated as one link range.
                                                    if (ppt.Slides.Range(j).Shapes[kk].TextFrame.TextRange.Text.IndexOf("\r") > 0)
                                                    {
                                                        try
                                                        {
                                                            // With strNew1 empty, a shape counts when node
                                                            // number strNew3 can be read, because SegmentType
                                                            // names are never empty. Any failure goes to the
                                                            // catch below.
                                                            if (strNew1 == "")
                                                            {
                                                                if (ppt.Slides.Range(j).Shapes[kk].Nodes[System.Convert.ToInt32(strNew3)].SegmentType.ToString() != "")
                                                                {
                                                                    i++;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Every line of the text is examined.
                                                                for (int tt = 1; tt <= ppt.Slides.Range(j).Shapes[kk].TextFrame.TextRange.Lines().Count; tt++)
                                                                {
                                                                    // Adds one for each line whose click action is not
                                                                    // ppActionNone, so one shape can add several to i.
                                                                    if (ppt.Slides.Range(j).Shapes[kk].TextFrame.TextRange.Lines(tt, 1).ActionSettings[PpMouseActivation.ppMouseClick].Action.ToString() != "ppActionNone")
                                                                    {
                                                                        i++;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                            // kk is advanced here and again by the loop, so
                                                            // after a failure the next shape on that slide is
                                                            // skipped as well.
                                                            kk++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            // A single text range counts when its SubAddress is
                                                            // non-empty, meaning it links inside the
                                                            // presentation.
                                                            if (!string.IsNullOrEmpty(ppt.Slides.Range(j).Shapes[kk].TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress))
                                                            {
                                                                i++;
                                                            }
                                                        }
                                                        catch
                                                        {
                                                            kk++;
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }

                                    // strNew1 names the operator: "大于" is greater than, "大于等于"
                                    // greater or equal, "小于" less than, and "小于等于" less or equal.
                                    // Any other value, including empty, needs equality. Example: i
                                    // = 2 with strNew2 "1" passes under "大于".
                                    if (strNew1 == "大于")
                                    {
                                        if (i > Convert.ToInt32(strNew2))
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
                                        if (strNew1 == "大于等于")
                                        {
                                            if (i >= Convert.ToInt32(strNew2))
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
                                            if (strNew1 == "小于")
                                            {
                                                if (i < Convert.ToInt32(strNew2))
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
                                                if (strNew1 == "小于等于")
                                                {
                                                    if (i <= Convert.ToInt32(strNew2))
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
                                                    if (i == Convert.ToInt32(strNew2))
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
                                }
                            }
                        }
                    }

                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }


        }


        /// <summary>
        /// Checks the font colour of shape strShape on slide strSlider. strNew1 holds a scheme
        /// colour name or "自定义" for custom. strNew2 holds the custom RGB text. strOld "非" inverts
        /// the test. The result is fltScor or 0, as in the hyperlink check.
        /// </summary>
        private float Huandengpian_Wenzys(Microsoft.Office.Interop.PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            getruler(r);

            try
            {
                // The two arrays pair up by position: each Chinese scheme name is replaced with
                // the PpColorSchemeIndex name, because that name is what SchemeColor.ToString()
                // returns. Values not in the table are left as they are and are compared
                // untrimmed.
                string[] cn = new string[] { "按背景配色方案", "按文本和线条配色方案", "按阴影配色方案", "按标题文本配色方案", "按填充配色方案", "按强调文字配色方案", "按强调文字和超级连接配色方案", "按强调文字和尾随超级连接配色方案", "自动设置背景颜色" };
                string[] en = new string[] { "ppBackground", "ppForeground", "ppShadow", "ppTitle", "ppFill", "ppAccent1", "ppAccent2", "ppAccent3", "ppNotSchemeColor" };
                for (int i = 0; i < 9; i++)
                    if (strNew1.Trim() == cn[i]) strNew1 = en[i];

                // Blank slide or shape numbers fail before any conversion is tried.
                if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // Only the slide number is range-checked. A shape number past the shape count
                // throws, and the catch below scores 0.
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                Microsoft.Office.Interop.PowerPoint.Slide sld = ppt.Slides[Convert.ToInt32(strSlider)] as Microsoft.Office.Interop.PowerPoint.Slide;
                Microsoft.Office.Interop.PowerPoint.Shape shp = sld.Shapes[Convert.ToInt32(strShape)];

                // A shape without text fails regardless of the colour rule.
                if (shp.TextFrame.HasText.ToString() == Microsoft.Office.Core.MsoTriState.msoTrue.ToString())
                {
                    // "非" reverses the test: the rule passes when the font colour differs from the
                    // one named.
                    if (strOld == "非")
                    {
                        if (strNew1.Trim() == "自定义")
                        {
                            // Characters 4-6, 7-9 and 10-12 of the trimmed strNew2 are read as
                            // red, green and blue, and combined as R + G*256 + B*65536. Example:
                            // "255", "000", "128" gives 255 + 0 + 8388608 = 8388863. The decimal
                            // result replaces strNew2 itself, and is then compared as text with
                            // Color.RGB.
                            strNew2 = Convert.ToString(Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 65536);
                            if (shp.TextFrame.TextRange.Font.Color.RGB.ToString() != strNew2.Trim())
                            {
                                return fltScor;
                            }
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        // Scheme colours are compared by enum name, for example ppAccent1, against
                        // the mapped value of strNew1.
                        if (shp.TextFrame.TextRange.Font.Color.SchemeColor.ToString() != strNew1)

                            return fltScor; else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    else
                    {
                        // A custom colour that matches passes here. One that does not match falls
                        // through to the scheme comparison below, with strNew1 still "自定义".
                        if (strNew1.Trim() == "自定义")
                        {
                            strNew2 = Convert.ToString(Convert.ToDouble(strNew2.Trim().Substring(4, 3)) + Convert.ToDouble(strNew2.Trim().Substring(7, 3)) * 256 + Convert.ToDouble(strNew2.Trim().Substring(10, 3)) * 65536);
                            if (shp.TextFrame.TextRange.Font.Color.RGB.ToString() == strNew2.Trim())
                            {
                                return fltScor;
                            }
                        }
                        if (shp.TextFrame.TextRange.Font.Color.SchemeColor.ToString() == strNew1)

                            return fltScor; else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                }
                else
                {
                    // Reached when the shape has no text, and the rule is scored 0.
                    WriteError(strBackError, strError);
                    return 0;
                }

            }
            catch
            {
                // Any exception, such as a non-numeric index, a strNew2 too short for the RGB
                // substrings, or a COM error, scores 0.
                WriteError(strBackError, strError);
                return 0;

            }

        }

    }
}
