/*
 * Checks a PowerPoint presentation against one rule row at a time through Office interop. Each
 * method rejects a null row, calls getruler(r), and then reads the shared fields strSlider,
 * strShape, strOld, strNew1 and strNew2 as a slide number, a shape number, a text or keyword, a
 * keyword or comparison operator, and a target value. The checks cover a text shape's horizontal
 * or vertical position, the number of pictures on one slide or in the whole deck, and the rotation
 * of a picture. Every method returns fltScor when its condition holds; otherwise, and on any
 * exception inside its try block, it calls WriteError(strBackError, strError) and returns 0f.
 * Because the rule fields are shared class state, getruler must run in each call before they are
 * read.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Media;
using Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Microsoft.Office.Core;

namespace GalneRa
{
    partial class ClassPPT
    {
        /// <summary>
        /// 幻灯片文字位置
        /// </summary>
        private float Huandengpian_WordWeiZhi(PowerPoint.Presentation ppt, System.Data.DataRow r)
        {
            // A null row is rejected before getruler runs, so no rule fields are read for it; this
            // check sits outside the try block.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            // getruler(r) must come before the try body, because every later test reads strSlider,
            // strShape, strOld, strNew1 and strNew2 rather than the row itself.
            this.getruler(r);//获取4个输入框的数据
            try
            {
                // Both numbers are required. A blank slide or shape number fails the rule with 0
                // instead of reaching Convert.ToInt32, which throws on an empty string.
                if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                // Only the upper bound of the slide number is checked here. A shape number beyond
                // the slide's shapes, or a non-numeric value, throws inside the try and ends in
                // the catch, which also returns 0.
                if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
                PowerPoint.Slide s;
                PowerPoint.Shape shp;
                // Slides and Shapes are indexed from 1 in the Office object model, so strSlider
                // "1" selects the first slide.
                s = ppt.Slides[Convert.ToInt32(strSlider)];//选择第几页幻灯片
                shp = s.Shapes[Convert.ToInt32(strShape)];//选择第几个对象
                // HasText is compared by enum name, so only msoTrue counts; a shape that reports
                // no text goes to the failing else branch.
                if (shp.TextFrame.HasText.ToString() == Microsoft.Office.Core.MsoTriState.msoTrue.ToString())//判断是否有文字
                {
                    // When strOld is blank the text content is not checked and only the position
                    // is tested.
                    if (strOld.Trim() != "")//获取对象是否为空
                    {
                        // Both sides are trimmed before an exact, case-sensitive comparison, so
                        // any difference in wording or letter case fails the rule.
                        if (shp.TextEffect.Text.Trim() != strOld.Trim())//判断文本框中的文本和规则中的值是否相等
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    // strNew1 selects the axis: exactly "水平" after trimming tests the Left edge,
                    // and any other value tests Top.
                    if (strNew1.Trim() == "水平")
                    {
                        // Left is divided by 28 and by 28.5. Each quotient is rounded to at most
                        // two decimals by the "###.##" format and parsed back, so the two values
                        // bracket a narrow range.
                        float shp1 = Convert.ToSingle((Convert.ToSingle(shp.Left) / Convert.ToSingle(28)).ToString("###.##"));
                        float shp2 = Convert.ToSingle((Convert.ToSingle(shp.Left) / Convert.ToSingle(28.50)).ToString("###.##"));
                        // The target in strNew2 must lie strictly between the two rounded
                        // quotients. For Left = 57, 57/28 ≈ 2.0357 rounds to 2.04 and 57/28.5
                        // gives 2, so a target of 2.02 passes while 2 or 2.04 fails. Both sides of
                        // the non-short-circuit & are always evaluated.
                        if (Convert.ToSingle(shp1) > Convert.ToSingle(strNew2.Trim()) & Convert.ToSingle(shp2) < Convert.ToSingle(strNew2.Trim()))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else
                    {
                        // The same bracket test is applied to Top. For Top = 114, 114/28 ≈ 4.0714
                        // rounds to 4.07 and 114/28.5 is 4, so strNew2 must be above 4 and below
                        // 4.07.
                        float shp3 = Convert.ToSingle((Convert.ToSingle(shp.Top) / Convert.ToSingle(28)).ToString("###.##"));
                        float shp4 = Convert.ToSingle((Convert.ToSingle(shp.Top) / Convert.ToSingle(28.50)).ToString("###.##"));
                        // A non-numeric strNew2 makes Convert.ToSingle throw, which ends in the
                        // catch with 0.
                        if (Convert.ToSingle(shp3) > Convert.ToSingle(strNew2.Trim()) & Convert.ToSingle(shp4) < Convert.ToSingle(strNew2.Trim()))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }
            catch
            {
                // Any exception in the checks, such as non-numeric rule values, an out-of-range
                // shape number or an interop failure, becomes the same logged failure and 0.
                WriteError(strBackError, strError);
                return 0f;
            }
        }
        /// <summary>
        /// 幻灯片剪贴
        /// </summary>
        private float Huandengpian_JianTie(PowerPoint.Presentation ppt, System.Data.DataRow r)
        {
            // As in the position check, a null row fails before any rule field is loaded.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            this.getruler(r);
            try
            {
                // n accumulates the picture count for whichever comparison branch runs. It starts
                // at 0, so a slide with no shapes counts 0.
                int n = 0;
                PowerPoint.Slide s;
                // A slide number with a blank shape number limits the count to that one slide. Any
                // other combination, including a blank slide number, counts across every slide in
                // the presentation.
                if (strSlider != "" && strShape.Trim() == "")
                {
                    // strNew1 holds the operator that compares n with strNew2: 大于 is >, 大于等于 is
                    // >=, 小于 is <, 小于等于 is <=, and 等于 is ==. Any other value falls through to the
                    // alternative-text check.
                    if (strNew1 == "大于")
                    {
                        // Slides.Range(index).Shapes is fetched again on each loop test and each
                        // access. Shape indexes run from 1 to Count inclusive.
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                        {
                            // For the strict comparisons, pictures are recognised the same way as
                            // under "=", including placeholders that hold pictures.
                            if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                            {
                                n = n + 1;
                            }
                        }
                        // strNew2 is parsed as an integer threshold. For example, 3 pictures pass
                        // with strNew2 "2" and fail with "3", and a non-numeric strNew2 throws
                        // into the catch.
                        if (n > Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }

                    }
                    else if (strNew1 == "大于等于")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                        {
                            // In this branch recognition starts from the shape name. Names
                            // containing Picture, Placeholder or 内容占位符 are candidates, the inner
                            // branches narrow them, and shapes with other names are never counted
                            // whatever their type.
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder")
                                || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                            {
                                // Placeholder is tested first. A name such as "Picture Placeholder
                                // 2" is therefore counted only when its placeholder holds a
                                // picture (ContainedType msoPicture), not merely because the name
                                // contains Picture.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                    {
                                        n = n + 1;
                                    }
                                }
                                else if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                {
                                    // Names that contain 内容占位符 but not Placeholder are decided by
                                    // IsSlidePicture.
                                    if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                                    {
                                        n = n + 1;
                                    }
                                }
                                else
                                {
                                    // The remaining candidates are names containing Picture, and
                                    // they are counted without any type check.
                                    n = n + 1;
                                }
                            }
                        }
                        // >= makes the threshold inclusive, so 2 pictures pass with strNew2 "2".
                        if (n >= Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else if (strNew1 == "小于")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                        {
                            if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                            {
                                n = n + 1;
                            }
                        }
                        // < passes only while the count stays below the threshold, so a slide with
                        // no pictures passes for any positive strNew2.
                        if (n < Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else if (strNew1 == "小于等于")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                        {
                            if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i]))
                            {
                                n = n + 1;
                            }
                        }
                        // <= also passes on equality. strNew2 "0" passes only a slide with no
                        // recognised pictures.
                        if (n <= Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else if (strNew1 == "等于")
                    {
                        for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                        {
                            // The == branch uses the same name-based candidate filter as >=, but
                            // it resolves 内容占位符 names by type instead of through IsSlidePicture.
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder")
                               || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Placeholder"))
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                    {
                                        n = n + 1;
                                    }
                                }
                                else if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("内容占位符"))
                                {
                                    // A 内容占位符 shape counts if its own Type is msoPicture, or if it
                                    // is a placeholder whose ContainedType is msoPicture. Enum
                                    // values are compared by their names.
                                    if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Type.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                    {
                                        n = n + 1;
                                    }
                                    else if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Type.ToString() == Microsoft.Office.Core.MsoShapeType.msoPlaceholder.ToString())
                                    {
                                        if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].PlaceholderFormat.ContainedType.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                        {
                                            n = n + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    n = n + 1;
                                }
                            }
                        }
                        // The match must be exact: 2 recognised pictures pass only with strNew2
                        // "2".
                        if (n == Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else
                    {
                        if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                        s = ppt.Slides[Convert.ToInt32(strSlider.Trim())];

                        if (s.Shapes[Convert.ToInt32(strShape.Trim())].AlternativeText.ToString().Contains(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                }

                else
                {
                    // This branch runs when strSlider is blank or a shape number is given. It sums
                    // pictures over slides 1 to Slides.Count into the same n.
                    if (strNew1 == "大于")
                    {
                        for (int j = 1; j <= ppt.Slides.Count; j++)
                        {
                            // Across all slides, pictures are recognised the same way as in the
                            // single-slide branch.
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(j)).Shapes.Count; i++)
                            {
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i]))
                                {
                                    n = n + 1;
                                }
                            }
                        }
                        if (n > Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }

                    }
                    else if (strNew1 == "大于等于")
                    {
                        for (int j = 1; j <= ppt.Slides.Count; j++)
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(j)).Shapes.Count; i++)
                            {
                                // For >= across slides, a shape must first pass IsSlidePicture. If
                                // its name also contains Placeholder, it is counted only when
                                // ContainedType is msoPicture; otherwise it is counted directly.
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i]))
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        if (ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i].PlaceholderFormat.ContainedType.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                        {
                                            n = n + 1;
                                        }
                                    }
                                    else
                                    {
                                        n = n + 1;
                                    }
                                }
                            }
                        }
                        // Example: 2 pictures on slide 1 and 1 on slide 3 give n = 3, which passes
                        // for strNew2 "3" or lower.
                        if (n >= Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else if (strNew1 == "小于")
                    {
                        for (int j = 1; j <= ppt.Slides.Count; j++)
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(j)).Shapes.Count; i++)
                            {
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i]))
                                {
                                    n = n + 1;
                                }
                            }
                        }
                        // The total across all slides must stay strictly below strNew2; n = 3
                        // fails for strNew2 "3".
                        if (n < Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else if (strNew1 == "小于等于")
                    {
                        for (int j = 1; j <= ppt.Slides.Count; j++)
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(j)).Shapes.Count; i++)
                            {
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i]))
                                {
                                    n = n + 1;
                                }
                            }
                        }
                        // n = 3 passes for strNew2 "3" but not for "2".
                        if (n <= Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else if (strNew1 == "等于")
                    {
                        for (int j = 1; j <= ppt.Slides.Count; j++)
                        {
                            for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(j)).Shapes.Count; i++)
                            {
                                // This uses the same two-stage filter as the >= branch:
                                // IsSlidePicture first, then a ContainedType check for names
                                // containing Placeholder.
                                if (IsSlidePicture(ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i]))
                                {
                                    if (ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i].Name.ToString().Contains("Placeholder"))
                                    {
                                        if (ppt.Slides.Range(Convert.ToInt32(j)).Shapes[i].PlaceholderFormat.ContainedType.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                        {
                                            n = n + 1;
                                        }
                                    }
                                    else
                                    {
                                        n = n + 1;
                                    }
                                }
                            }
                        }
                        // Only an exact total passes, counted over the whole presentation.
                        if (n == Convert.ToInt32(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                    else
                    {
                        // With an unrecognised operator the rule instead checks one shape's
                        // alternative text. A blank slide or shape number fails here before any
                        // conversion.
                        if (strSlider.Trim().Length < 1 || strShape.Trim().Length < 1)
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                        // Only the slide count is bounded. A shape number beyond the slide's
                        // shapes throws and is caught as a failure.
                        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                        s = ppt.Slides[Convert.ToInt32(strSlider.Trim())];

                        // This is a containment test, not equality, and it is case-sensitive:
                        // alternative text "blue chart" passes for strNew2 "chart" but not
                        // "Chart".
                        if (s.Shapes[Convert.ToInt32(strShape.Trim())].AlternativeText.ToString().Contains(strNew2))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0f;
                        }
                    }
                }

            }
            catch
            {
                // Exceptions from interop calls, or from parsing strSlider, strShape or strNew2,
                // are reported through WriteError and return 0.
                WriteError(strBackError, strError);
                return 0f;
            }
        }
        /// <summary>
        /// 幻灯片对象对齐方式
        /// </summary>
        private float Huandengpian_DuiXiangDuiQi(PowerPoint.Presentation ppt, System.Data.DataRow r)
        {
            // A null row fails before getruler is called.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            // The rule fields read below come from this call; they must be loaded before the try
            // body uses them.
            this.getruler(r);
            try
            {
                // bol records whether a matching picture was found. It stays false unless a match
                // sets it, and it alone decides the result at the end.
                bool bol = false;
                // With a slide number and no shape number, every shape on that slide is scanned.
                // Otherwise only the shape at strShape on slide strSlider is checked.
                if (strSlider != "" && strShape.Trim() == "")
                {
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                    {
                        // The keywords must be exactly 横向分布 in strOld and 图片 in strNew1, with no
                        // trimming. With other values nothing matches and the result is 0.
                        if (strOld == "横向分布")
                        {
                            if (strNew1 == "图片")
                            {
                                // A shape qualifies as a picture by name (contains Picture) or by
                                // Type msoPicture. The test itself then compares its Rotation with
                                // strNew2.
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Type.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                {
                                    // Rotation is turned into text, parsed as a double and
                                    // compared for exact equality with strNew2. A picture rotated
                                    // 90 matches strNew2 "90" but not "90.5".
                                    if (Convert.ToDouble(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Rotation.ToString()) == Convert.ToDouble(strNew2))
                                    {
                                        bol = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Because a match breaks out of the loop, these resets only run
                                // while no match has been found, and they never clear one.
                                bol = false;
                            }
                        }
                        else
                        {
                            bol = false;
                        }
                    }
                }
                else
                {
                    if (strOld == "横向分布")
                    {
                        if (strNew1 == "图片")
                        {
                            // Here strSlider and strShape must both be numeric. A blank strSlider
                            // or an out-of-range shape makes Convert.ToInt32 or Shapes throw, and
                            // the catch turns that into 0.
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[Convert.ToInt32(strShape.Trim())].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[Convert.ToInt32(strShape.Trim())].Type.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                            {
                                if (Convert.ToDouble(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[Convert.ToInt32(strShape.Trim())].Rotation.ToString()) == Convert.ToDouble(strNew2))
                                {
                                    bol = true;
                                }
                            }
                        }
                        else
                        {
                            bol = false;
                        }
                    }
                    else
                    {
                        bol = false;
                    }
                }
                // Both branches share this single result point: fltScor when bol was set,
                // otherwise the logged failure.
                if (bol == true)
                {
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }
            catch
            {
                // Parsing and interop errors from either branch end here as a logged failure.
                WriteError(strBackError, strError);
                return 0f;
            }
        }
        /// <summary>
        /// 幻灯片剪贴箱
        /// </summary>
        private float Huandengpian_JianTieXZ(PowerPoint.Presentation ppt, System.Data.DataRow r)
        {
            // A null row fails before getruler is called.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0f;
            }
            this.getruler(r);
            try
            {
                // This follows the same structure as Huandengpian_DuiXiangDuiQi, but strOld must
                // be exactly 旋转. bol becomes true only for a picture whose Rotation equals
                // strNew2.
                bool bol = false;
                if (strSlider != "" && strShape.Trim() == "")
                {
                    for (int i = 1; i <= ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes.Count; i++)
                    {
                        // The keyword tests sit inside the loop, so with a wrong strOld or strNew1
                        // every shape is visited and bol stays false.
                        if (strOld == "旋转")
                        {
                            if (strNew1 == "图片")
                            {
                                if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Type.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                                {
                                    // Example: strNew2 "45" matches a picture with Rotation 45,
                                    // while a picture at 0 is skipped and the scan continues.
                                    if (Convert.ToDouble(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[i].Rotation.ToString()) == Convert.ToDouble(strNew2))
                                    {
                                        bol = true;
                                        // Stopping at the first match keeps later non-matching
                                        // shapes from affecting the result.
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                bol = false;
                            }
                        }
                        else
                        {
                            bol = false;
                        }
                    }

                }
                else
                {
                    if (strOld == "旋转")
                    {
                        if (strNew1 == "图片")
                        {
                            // One shape is addressed directly by strShape. If it is not a picture
                            // by name or by type, bol stays false.
                            if (ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[Convert.ToInt32(strShape.Trim())].Name.ToString().Contains("Picture") || ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[Convert.ToInt32(strShape.Trim())].Type.ToString() == Microsoft.Office.Core.MsoShapeType.msoPicture.ToString())
                            {
                                if (Convert.ToDouble(ppt.Slides.Range(Convert.ToInt32(strSlider.Trim())).Shapes[Convert.ToInt32(strShape.Trim())].Rotation.ToString()) == Convert.ToDouble(strNew2))
                                {
                                    bol = true;
                                }
                            }
                        }
                        else
                        {
                            bol = false;
                        }
                    }
                    else
                    {
                        bol = false;
                    }
                }
                // A true bol from either branch returns fltScor; everything else is logged and
                // returns 0.
                if (bol == true)
                {
                    return fltScor;
                }
                else
                {
                    WriteError(strBackError, strError);
                    return 0f;
                }
            }
            catch
            {
                // Conversion or interop failures, such as a non-numeric strNew2 or a missing
                // slide, are reported and return 0.
                WriteError(strBackError, strError);
                return 0f;
            }
        }
    }
}
