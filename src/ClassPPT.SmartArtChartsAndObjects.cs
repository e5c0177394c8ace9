/*
 * Grades content on one slide of an open PowerPoint presentation against a rule row: SmartArt
 * text, a chart's type and labels, or the presence of a linked OLE object. Each method returns
 * fltScor when every check passes and 0 otherwise. All four follow the same path: reject a null
 * row, call getruler(r), then read the shared fields. strSlider gives the slide number, strShape
 * gives a shape number or is empty to search the whole slide, and strOld, strNew1, strNew2 and
 * strNew3 give expected values, each skipped when empty. Every 0 result is preceded by
 * WriteError(strBackError, strError), including failures caught from bad numbers or missing COM
 * members.
 */
using System;
using System.Drawing;//用于color类
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Data;
using System.Windows.Forms;//用于messagebox.show()

namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// Scores SmartArt text on slide strSlider. With strShape empty it walks the slide's shapes
        /// and checks node or group-item text; with strShape set it checks only that shape,
        /// searching all of its group items. Text checks here use Contains, so an expected value
        /// only has to appear inside the actual text: expected "Q1" matches node text "Q1 plan".
        /// </summary>
        private float Huandengpian_SmartArt(PowerPoint.Presentation ppt, DataRow r)
        {
            // A null row fails before getruler runs, so the shared fields are never read for it.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Runs before any of strSlider, strShape, strOld, strNew1, strNew2, strNew3 and
            // fltScor are read below, so every check that follows sees the fields as they stand
            // after this call.
            getruler(r);
            // Any exception inside goes to the catch and scores 0. Examples are Convert.ToInt32 on
            // a non-numeric strSlider or strShape, an index past the end of a COM collection, or
            // reading SmartArt or GroupItems on a shape that lacks them.
            try
            {
                // An empty strShape selects the whole-slide search; any other value is parsed as a
                // 1-based shape index in the else branch.
                if (strShape == "")//判断是 smartart  文件夹名
                {
                    // found records that at least one shape entered either checking branch. It
                    // decides the result once the loop ends without an early return.
                    bool found = false;
                    // PowerPoint collections are 1-based, so i runs from 1 to Count inclusive.
                    // Slides.Range(...) is evaluated again on every access, each time from
                    // strSlider.
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; i++)
                    {
                        // When strNew3 equals "特定19", the first shape reporting HasSmartArt is
                        // checked against nodes 1 to 3 and the loop then stops, so later SmartArt
                        // shapes on the slide are not examined. HasSmartArt is an MsoTriState,
                        // whose ToString gives the enum name "msoTrue".
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasSmartArt.ToString() == "msoTrue" && strNew3 == "特定19")//第四个文本框的值
                        {
                            found = true;
                            // In this mode strOld is compared with node 1, strNew1 with node 2 and
                            // strNew2 with node 3. strNew3 is not compared as text, because it
                            // holds the mode marker.
                            if (strOld != "")//第一个文本框的值
                            {
                                // Nodes is 1-based. A diagram with fewer nodes than a non-empty
                                // expected value needs throws here, and the catch scores it 0.
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Nodes[1].TextFrame2.TextRange.Text.ToString().Contains(strOld))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew1 != "")//第二个文本框的值
                            {
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Nodes[2].TextFrame2.TextRange.Text.ToString().Contains(strNew1))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew2 != "")//第三个文本框的值
                            {
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Nodes[3].TextFrame2.TextRange.Text.ToString().Contains(strNew2))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            // The break ends the loop after this one shape, so a pass depends only
                            // on the first SmartArt shape found.
                            break;
                        }
                        // This branch needs both a Type of msoSmartArt or msoPlaceholder and
                        // HasSmartArt reporting msoTrue. Accepting msoPlaceholder lets a
                        // placeholder shape qualify as long as it reports SmartArt content.
                        if ((ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Type.ToString() == "msoSmartArt" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Type.ToString() == "msoPlaceholder") && ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasSmartArt.ToString() == "msoTrue")//判断内含smartart
                        {
                            found = true;
                            // When strNew3 equals "特定", the node checks are run on this shape, and
                            // the loop stops after it whether or not later shapes exist.
                            if ((ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasSmartArt.ToString() == "msoTrue" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasTextFrame.ToString() == "msoTrue") && strNew3 == "特定")//第四个文本框的值
                            {
                                if (strOld != "")//第一个文本框的值
                                {
                                    if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Nodes[1].TextFrame2.TextRange.Text.ToString().Contains(strOld))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                if (strNew1 != "")//第二个文本框的值
                                {
                                    if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Nodes[2].TextFrame2.TextRange.Text.ToString().Contains(strNew1))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                if (strNew2 != "")//第三个文本框的值
                                {
                                    if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].SmartArt.Nodes[3].TextFrame2.TextRange.Text.ToString().Contains(strNew2))
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                }
                                // Ends the search once the marked mode has checked this shape.
                                break;
                            }

                            // Without either marker the shape is read as a group. Items 2, 4, 6
                            // and 8 are compared with strOld, strNew1, strNew2 and strNew3, so
                            // here strNew3 is an expected text and not a mode. Example: strOld "A"
                            // with item 2 text "A-1" passes; item 2 text "B" fails.
                            if (strOld != "")//第一个文本框的值
                            {
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[2].TextFrame.TextRange.Text.ToString().Contains(strOld))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew1 != "")//第二个文本框的值
                            {
                                // Only even-numbered group items are read; the odd-numbered ones
                                // between them are never compared.
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[4].TextFrame.TextRange.Text.ToString().Contains(strNew1))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew2 != "")//第三个文本框的值
                            {
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[6].TextFrame.TextRange.Text.ToString().Contains(strNew2))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            // No break follows this block, so the loop continues and every further
                            // qualifying SmartArt shape on the slide must pass the same group-item
                            // checks.
                            if (strNew3 != "")//第四个文本框的值
                            {
                                if (!ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[8].TextFrame.TextRange.Text.ToString().Contains(strNew3))
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    // Reached when every examined shape passed or when the loop finished without a
                    // mismatch. A slide with no qualifying shape records the error and returns 0.
                    if (!found)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // Reached only with found true and no failed check, so fltScor is returned
                    // unchanged.
                    return fltScor;
                }
                else//判断是 smartart  单独smartart
                {
                    // Shape-index path: the shape at position strShape must have Type msoSmartArt
                    // or msoPlaceholder. Any other type falls to the error after this block and
                    // returns 0.
                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoSmartArt" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoPlaceholder")
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Fill.Transparency.ToString() == "1.0")
                        {
                        }
                        // t records whether the current expected value was found. It is reset to
                        // false after each successful search so the next value starts unmatched.
                        bool t = false;
                        // Each non-empty expected value is searched for across all group items, in
                        // any order, and one item may satisfy several values. With items "Q1 plan"
                        // and "Q2", strOld "Q1" and strNew1 "plan" both match item 1.
                        if (strOld != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                // Items without text are skipped by the HasText test before their
                                // TextRange is read.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text.ToString().Contains(strOld))
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            // Reached when no group item contained strOld, including a shape with
                            // zero group items, where the loop never runs.
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same search for strNew1, starting again from item 1, so its match may
                        // come before or after the item that matched strOld.
                        if (strNew1 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text.ToString().Contains(strNew1))
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same search for strNew2 over all group items.
                        if (strNew2 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text.ToString().Contains(strNew2))
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // In this path strNew3 is always an expected text; the "特定" markers affect
                        // only the whole-slide search.
                        if (strNew3 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text.ToString().Contains(strNew3))
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Every non-empty value was found. If all four were empty, the shape-type
                        // test alone decides the pass.
                        return fltScor;
                    }
                    // The indexed shape exists but is neither msoSmartArt nor msoPlaceholder.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // Exceptions of any kind end here as a 0 score after the error is recorded.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Scores a chart on slide strSlider. In the whole-slide path, the first shape reporting
        /// HasChart is checked for the chart type named by strOld and for the exact text of group
        /// items 4, 6 and 8. In the shape-index path it runs the same group-item search as
        /// Huandengpian_SmartArt but with exact equality, so "Q1" no longer matches "Q1 plan".
        /// </summary>
        private float Huandengpian_TuBiaoSJBQGS(PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strShape == "")
                {
                    bool t = false;
                    // The loop stops at the first chart shape. Non-chart shapes before it are
                    // passed over, and later charts are never examined.
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; i++)//先判断是不是图表
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasChart.ToString() == "msoTrue")
                        {
                            if (strOld != "")
                            {
                                // strOld names the expected chart type: "标准折线图" must be xlLine,
                                // "堆积拆线图" must be xlLineStacked and "簇状柱形图" must be
                                // xlColumnClustered. Any other non-empty strOld matches no case,
                                // so the type goes unchecked and the label checks still run.
                                switch (strOld)
                                {
                                    case "标准折线图":
                                        // ChartType.ToString() gives the XlChartType enum name,
                                        // which is compared as a string.
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlLine")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                    case "堆积拆线图":
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlLineStacked")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                    case "簇状柱形图":
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlColumnClustered")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                }
                            }
                            if (strNew1 != "")//第二个文本框的值
                            {
                                // Exact equality: the text of item 4 must equal strNew1 in full,
                                // so "Sales" fails against "Sales Q1". If reading GroupItems on
                                // this chart shape throws, the catch scores 0.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[4].TextFrame.TextRange.Text != strNew1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew2 != "")//第三个文本框的值
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[6].TextFrame.TextRange.Text != strNew2)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew3 != "")//第四个文本框的值
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[8].TextFrame.TextRange.Text != strNew3)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            // t becomes true only after every non-empty check on this chart has
                            // passed.
                            t = true;
                            break;
                        }
                        else
                            t = false;
                    }
                    // t stays false when the slide holds no chart shape, including an empty slide
                    // where the loop never runs.
                    if (t)
                        return fltScor;
                    WriteError(strBackError, strError);
                    return 0;
                }
                else
                {
                    // Shape-index path: the shape must be msoSmartArt or msoPlaceholder. Chart
                    // type is not examined here, only group-item text.
                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoSmartArt" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoPlaceholder")
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Fill.Transparency.ToString() == "1.0")//判断是不是占位符框
                        {
                        }
                        bool t = false;
                        // Each non-empty value must equal the whole text of some group item.
                        // Example: items "North" and "South" match strOld "North" but not "Nor".
                        if (strOld != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strOld)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same exact search for strNew1, starting again from item 1.
                        if (strNew1 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew1)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same exact search for strNew2.
                        if (strNew2 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew2)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same exact search for strNew3.
                        if (strNew3 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew3)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Every non-empty value equalled the text of some group item.
                        return fltScor;
                    }
                    // The indexed shape has neither accepted type.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // Exceptions such as a bad index or a missing member end here with 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Passes when the slide holds a shape of type msoLinkedOLEObject: anywhere on the slide
        /// when strShape is empty, or at position strShape otherwise. Only strSlider, strShape and
        /// fltScor are read here; the expected-text fields play no part.
        /// </summary>
        private float Huandengpian_InsertObject(PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strShape == "")
                {
                    bool save = false;
                    // The loop bound uses Slides.Range while the body indexes Slides[...]; both
                    // take the same 1-based slide number from strSlider. An embedded OLE object
                    // reports msoEmbeddedOLEObject and does not pass.
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; i++)
                    {
                        if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[i].Type.ToString() == "msoLinkedOLEObject")
                        {
                            save = true;
                            break;
                        }
                        else
                            save = false;
                    }
                    // save is true only when the loop broke on a linked object. On a slide with no
                    // shapes it stays false.
                    if (save)
                        return fltScor;
                    WriteError(strBackError, strError);
                    return 0;
                }
                else
                {
                    // A strShape beyond the slide's shape count throws, and the catch scores 0.
                    if (ppt.Slides[Convert.ToInt32(strSlider)].Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoLinkedOLEObject")
                    {
                        return fltScor;
                    }
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // Conversion or COM failures end here with 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Scores a chart on slide strSlider with the same flow as Huandengpian_TuBiaoSJBQGS. It
        /// accepts one more chart-type name in strOld, "饼图", which must be xlPie. The shape-index
        /// path again requires exact text equality among the group items of an msoSmartArt or
        /// msoPlaceholder shape.
        /// </summary>
        private float Huandengpian_TuBiao(PowerPoint.Presentation ppt, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                if (strShape == "")
                {
                    bool t = false;
                    // Only the first shape reporting HasChart is checked; the loop breaks after
                    // it.
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes.Count; i++)//先判断是不是图表
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].HasChart.ToString() == "msoTrue")
                        {
                            if (strOld != "")
                            {
                                // Four names are recognised here. Any other non-empty strOld
                                // leaves the chart type unchecked rather than failing.
                                switch (strOld)
                                {
                                    case "标准折线图":
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlLine")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                    case "堆积拆线图":
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlLineStacked")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                    case "簇状柱形图":
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlColumnClustered")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                    // The added case: a chart named "饼图" must report xlPie.
                                    case "饼图":
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].Chart.ChartType.ToString() != "xlPie")
                                        {
                                            WriteError(strBackError, strError);
                                            return 0;
                                        }
                                        break;
                                }
                            }
                            // Label checks compare whole texts of group items 4, 6 and 8 with
                            // strNew1, strNew2 and strNew3.
                            if (strNew1 != "")//第二个文本框的值
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[4].TextFrame.TextRange.Text != strNew1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew2 != "")//第三个文本框的值
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[6].TextFrame.TextRange.Text != strNew2)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            if (strNew3 != "")//第四个文本框的值
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[i].GroupItems[8].TextFrame.TextRange.Text != strNew3)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            // Reached only after every non-empty check on the first chart passed.
                            t = true;
                            break;
                        }
                        else
                            t = false;
                    }
                    // No chart shape on the slide leaves t false and scores 0.
                    if (t)
                        return fltScor;
                    WriteError(strBackError, strError);
                    return 0;
                }
                else
                {
                    // The shape at position strShape must be msoSmartArt or msoPlaceholder, or the
                    // method falls to the error below.
                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoSmartArt" || ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Type.ToString() == "msoPlaceholder")
                    {
                        if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].Fill.Transparency.ToString() == "1.0")//判断是不是占位符框
                        {
                        }
                        bool t = false;
                        // Each non-empty value must equal the full text of at least one
                        // text-bearing group item. t is reset after each match.
                        if (strOld != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strOld)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same exact search for strNew1.
                        if (strNew1 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew1)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same exact search for strNew2.
                        if (strNew2 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew2)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Same exact search for strNew3.
                        if (strNew3 != "")
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems.Count; i++)
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.HasText.ToString() == "msoTrue")
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider)).Shapes[Convert.ToInt32(strShape)].GroupItems[i].TextFrame.TextRange.Text == strNew3)
                                    {
                                        t = true;
                                        break;
                                    }
                                }
                            }
                            if (!t)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            t = false;
                        }
                        // Every non-empty value matched some group item exactly.
                        return fltScor;
                    }
                    // The indexed shape has neither accepted type.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                // Any exception records the error and scores 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
    }
}
