/*
 * Scores text-formatting rules on a PowerPoint presentation, one rule row at a time. Each private
 * method takes a DataRow naming a slide, an optional shape and an expected value. It returns the
 * rule's score fltScor when the presentation matches, or 0 after calling WriteError when it does
 * not. Every method follows the same path: reject a null row, call getruler on the row, then read
 * the shared fields strSlider, strShape, strOld and strNew1 to strNew3 to pick the slide and
 * shapes and the expected value. An empty strShape means every shape on the slide must pass, while
 * a number selects one shape from the 1-based Shapes collection; an exception thrown inside the
 * try is scored as 0.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace GalneRa
{
/// <summary>
/// PowerPoint作业类
/// </summary>
internal partial class ClassPPT
{
  /// <summary>
  /// Checks text alignment. When strOld is anything but 段落, it compares the baseline alignment of
  /// each checked shape's whole text range with the value named by strNew1. When strOld is 段落, it
  /// compares the horizontal alignment of the paragraph range that starts at paragraph strNew2 and
  /// runs for strNew3 paragraphs.
  /// </summary>
  private float Huandengpian_ZitiDuiqfs(Presentation ppt, System.Data.DataRow r)
  {
    // No getruler call happens on this path, so WriteError receives whatever strBackError and
    // strError still hold from an earlier rule.
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      // getruler runs outside the try and before any shared field is read, so an exception it
      // throws is not caught by this method's catch.
      getruler(r);
      try
      {
        // A slide number above the slide count fails at once. A number of 0 or below passes this
        // test, but it is out of range for the 1-based Slides indexer, which then throws and the
        // catch scores 0. A non-numeric strSlider throws FormatException with the same result.
        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          // Any strOld other than 段落, including an empty string, selects the baseline-alignment
          // checks.
          if (strOld != "段落")
          {
            // A non-empty strShape picks a single shape by number. An empty one sends every shape
            // on the slide through the same switch.
            if (strShape.Length > 0)
            {
              Shape sh = s.Shapes[Convert.ToInt32(strShape)];
              // A strNew1 that matches none of the cases runs no check, so the rule falls through
              // and returns fltScor.
              switch (strNew1.Trim())
              {
                case "顶端对齐":
                  if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignTop)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "居中对齐":
                  if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignCenter)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "罗马方式对齐":
                  if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignBaseline)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                // In the baseline branch 底端对齐 is compared with ppBaselineAlignFarEast50.
                case "底端对齐":
                  if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignFarEast50)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
              }
            }
            else
            {
              // The first shape that fails ends the method with 0. A slide with no shapes never
              // enters the loop and returns fltScor.
              foreach (Shape sh in s.Shapes)
              {
                switch (strNew1.Trim())
                {
                  case "顶端对齐":
                    if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignTop)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "居中对齐":
                    if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignCenter)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "罗马方式对齐":
                    if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignBaseline)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "底端对齐":
                    if (sh.TextFrame.TextRange.ParagraphFormat.BaseLineAlignment != PpBaselineAlignment.ppBaselineAlignFarEast50)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                }
              }
            }
          }
          else
          {
            // Paragraph branch: strNew2 and strNew3 are parsed for every comparison, so
            // non-numeric values throw and score 0 through the catch.
            if (strShape.Length > 0)
            {
              Shape sh = s.Shapes[Convert.ToInt32(strShape)];
              switch (strNew1.Trim())
              {
                case "右对齐":
                  // Paragraphs(start, length) selects a run of paragraphs; for example, strNew2
                  // "2" and strNew3 "3" select paragraphs 2 to 4. The alignment enum is compared
                  // by its member name as a string.
                  if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignRight")
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "左对齐":
                  if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignLeft")
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "居中对齐":
                  if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignCenter")
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                // In this branch 底端对齐 is tested against ppAlignLeft, the same value that 左对齐 uses.
                case "底端对齐":
                  if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignLeft")
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
              }
            }
            else
            {
              // Every shape on the slide is read with the same strNew2/strNew3 paragraph range.
              // The first mismatch returns 0, and an empty slide passes.
              foreach (Shape sh in s.Shapes)
              {
                switch (strNew1.Trim())
                {
                  case "右对齐":
                    if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignRight")
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "居中对齐":
                    if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignCenter")
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "左对齐":
                    if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignLeft")
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "底端对齐":
                    if (sh.TextFrame.TextRange.Paragraphs(Convert.ToInt32(strNew2), Convert.ToInt32(strNew3)).ParagraphFormat.Alignment.ToString() != "ppAlignLeft")
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                }
              }
            }
          }
          // This line is reached only when no check rejected the slide, so the rule earns its full
          // score from the shared fltScor field.
          return fltScor;
        }
      }
      catch
      {
        // Any exception raised inside the try, from number parsing or from the interop calls, is
        // scored as a failed rule.
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks underline. 有 requires the text's underline not to be msoFalse, and 无 requires it not to
  /// be msoTrue. Each test only rejects the opposite state, so a value that is neither, such as a
  /// mixed range, passes both tests. Any other strNew1 value passes with no check.
  /// </summary>
  private float Huandengpian_Xiahx(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          if (strShape.Length > 0)
          {
            Shape sh = s.Shapes[Convert.ToInt32(strShape)];
            // strNew1 is compared here without Trim, unlike the alignment method. A value with
            // surrounding spaces matches neither 有 nor 无, so no test runs and the rule returns
            // fltScor.
            if (strNew1 == "有")
            {
              if (sh.TextFrame.TextRange.Font.Underline == MsoTriState.msoFalse)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
            if (strNew1 == "无")
            {
              if (sh.TextFrame.TextRange.Font.Underline == MsoTriState.msoTrue)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
          }
          else
          {
            // Every shape must satisfy the rule, and the loop stops at the first one that does
            // not.
            foreach (Shape sh in s.Shapes)
            {
              if (strNew1 == "有")
              {
                if (sh.TextFrame.TextRange.Font.Underline == MsoTriState.msoFalse)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              if (strNew1 == "无")
              {
                if (sh.TextFrame.TextRange.Font.Underline == MsoTriState.msoTrue)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
            }
          }
          // This line is reached only when no shape was rejected.
          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks the text shadow flag with the same 有/无 logic and the same single-shape or all-shapes
  /// choice as the underline check.
  /// </summary>
  private float Huandengpian_Yinying(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          if (strShape.Length > 0)
          {
            Shape sh = s.Shapes[Convert.ToInt32(strShape)];
            if (strNew1 == "有")
            {
              // Only msoFalse is rejected for 有, so a shadow state that is neither true nor false
              // is accepted.
              if (sh.TextFrame.TextRange.Font.Shadow == MsoTriState.msoFalse)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
            if (strNew1 == "无")
            {
              if (sh.TextFrame.TextRange.Font.Shadow == MsoTriState.msoTrue)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
          }
          else
          {
            // With no shape number, every shape on the slide must match, and an empty slide
            // passes.
            foreach (Shape sh in s.Shapes)
            {
              if (strNew1 == "有")
              {
                if (sh.TextFrame.TextRange.Font.Shadow == MsoTriState.msoFalse)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              if (strNew1 == "无")
              {
                if (sh.TextFrame.TextRange.Font.Shadow == MsoTriState.msoTrue)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
            }
          }
          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks the emboss flag of the text, using the same 有/无 rules and shape selection as the shadow
  /// and underline checks.
  /// </summary>
  private float Huandengpian_Foutu(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          if (strShape.Length > 0)
          {
            Shape sh = s.Shapes[Convert.ToInt32(strShape)];
            // Values of strNew1 other than 有 and 无 leave the shape unchecked.
            if (strNew1 == "有")
            {
              if (sh.TextFrame.TextRange.Font.Emboss == MsoTriState.msoFalse)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
            if (strNew1 == "无")
            {
              if (sh.TextFrame.TextRange.Font.Emboss == MsoTriState.msoTrue)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
          }
          else
          {
            foreach (Shape sh in s.Shapes)
            {
              if (strNew1 == "有")
              {
                if (sh.TextFrame.TextRange.Font.Emboss == MsoTriState.msoFalse)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              if (strNew1 == "无")
              {
                if (sh.TextFrame.TextRange.Font.Emboss == MsoTriState.msoTrue)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
            }
          }
          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks superscript. For 有, the text must be superscript and its BaselineOffset, multiplied by
  /// 100 and rounded to an integer, must equal strNew2; for example, an offset of 0.3 gives 30,
  /// which matches strNew2 "30". For 无, only the superscript flag is tested and the offset is
  /// ignored.
  /// </summary>
  private float Huandengpian_Shangbiao(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          if (strShape.Length > 0)
          {
            Shape sh = s.Shapes[Convert.ToInt32(strShape)];
            if (strNew1 == "有")
            {
              // The || short-circuits: when Superscript is msoFalse, strNew2 is never parsed.
              // Convert.ToInt32 on the float rounds to the nearest integer, so float error such as
              // 30.000001 still becomes 30. A non-numeric strNew2 throws, and the catch scores 0.
              if (sh.TextFrame.TextRange.Font.Superscript == MsoTriState.msoFalse || Convert.ToInt32(sh.TextFrame.TextRange.Font.BaselineOffset * 100) != Convert.ToInt32(strNew2))
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
            if (strNew1 == "无")
            {
              if (sh.TextFrame.TextRange.Font.Superscript == MsoTriState.msoTrue)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
          }
          else
          {
            // Every shape on the slide must carry the same superscript offset when strNew1 is 有.
            foreach (Shape sh in s.Shapes)
            {
              if (strNew1 == "有")
              {
                if (sh.TextFrame.TextRange.Font.Superscript == MsoTriState.msoFalse || Convert.ToInt32(sh.TextFrame.TextRange.Font.BaselineOffset * 100) != Convert.ToInt32(strNew2))
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              if (strNew1 == "无")
              {
                if (sh.TextFrame.TextRange.Font.Superscript == MsoTriState.msoTrue)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
            }
          }
          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks subscript. strNew2 holds the offset as a positive percentage and is negated before the
  /// comparison: a BaselineOffset of -0.25 gives -25, which matches strNew2 "25".
  /// </summary>
  private float Huandengpian_Xiabiao(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        if (ppt.Slides.Count < Convert.ToInt32(strSlider.Trim()))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          if (strShape.Length > 0)
          {
            Shape sh = s.Shapes[Convert.ToInt32(strShape)];
            if (strNew1 == "有")
            {
              // As with superscript, the offset is parsed only when the Subscript flag is not
              // msoFalse.
              if (sh.TextFrame.TextRange.Font.Subscript == MsoTriState.msoFalse || Convert.ToInt32(sh.TextFrame.TextRange.Font.BaselineOffset * 100) != -Convert.ToInt32(strNew2))
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
            if (strNew1 == "无")
            {
              if (sh.TextFrame.TextRange.Font.Subscript == MsoTriState.msoTrue)
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
          }
          else
          {
            // With no shape number, each shape must be subscript with the same offset, or not
            // subscript for 无.
            foreach (Shape sh in s.Shapes)
            {
              if (strNew1 == "有")
              {
                if (sh.TextFrame.TextRange.Font.Subscript == MsoTriState.msoFalse || Convert.ToInt32(sh.TextFrame.TextRange.Font.BaselineOffset * 100) != -Convert.ToInt32(strNew2))
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              if (strNew1 == "无")
              {
                if (sh.TextFrame.TextRange.Font.Subscript == MsoTriState.msoTrue)
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
            }
          }

          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks font style: 常规, 倾斜, 加粗 or 加粗倾斜. A shape whose text frame does not report text fails the
  /// rule outright. When all shapes are checked, one shape without text on the slide is enough to
  /// score 0.
  /// </summary>
  private float Huandengpian_Zixing(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        // Unlike the methods above, strSlider is not trimmed here. Convert.ToInt32 still accepts
        // surrounding whitespace, so the result is the same.
        if (ppt.Slides.Count < Convert.ToInt32(strSlider))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          if (strShape.Length > 0)
          {
            Shape sh = s.Shapes[Convert.ToInt32(strShape)];
            // HasText is compared through its enum name, so only msoTrue counts as having text.
            if (sh.TextFrame.HasText.ToString() == "msoTrue")
            {
              switch (strNew1.Trim())
              {
                // 常规 requires italic and bold both to be exactly msoFalse, so mixed styling fails.
                // 倾斜 and 加粗 reject only msoFalse, so bold italic text also passes either one. 加粗倾斜
                // requires both to be exactly msoTrue.
                case "常规":
                  if (sh.TextFrame.TextRange.Font.Italic != MsoTriState.msoFalse || sh.TextFrame.TextRange.Font.Bold != MsoTriState.msoFalse)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "倾斜":
                  if (sh.TextFrame.TextRange.Font.Italic == MsoTriState.msoFalse)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "加粗":
                  if (sh.TextFrame.TextRange.Font.Bold == MsoTriState.msoFalse)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
                case "加粗倾斜":
                  if (sh.TextFrame.TextRange.Font.Italic != MsoTriState.msoTrue || sh.TextFrame.TextRange.Font.Bold != MsoTriState.msoTrue)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                  break;
              }
            }
            else
            {
              WriteError(strBackError, strError);
              return 0;
            }
          }
          else
          {
            // Every shape must have text and match the style. A strNew1 outside the four cases
            // skips the style test but still fails any shape without text.
            foreach (Shape sh in s.Shapes)
            {
              if (sh.TextFrame.HasText.ToString() == "msoTrue")
              {
                switch (strNew1.Trim())
                {
                  case "常规":
                    if (sh.TextFrame.TextRange.Font.Italic != MsoTriState.msoFalse || sh.TextFrame.TextRange.Font.Bold != MsoTriState.msoFalse)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "倾斜":
                    if (sh.TextFrame.TextRange.Font.Italic == MsoTriState.msoFalse)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "加粗":
                    if (sh.TextFrame.TextRange.Font.Bold == MsoTriState.msoFalse)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                  case "加粗倾斜":
                    if (sh.TextFrame.TextRange.Font.Italic != MsoTriState.msoTrue || sh.TextFrame.TextRange.Font.Bold != MsoTriState.msoTrue)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
                    break;
                }
              }
              else
              {
                WriteError(strBackError, strError);
                return 0;
              }
            }
          }
          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }

  /// <summary>
  /// Checks font size. When strOld is 大于, the size must be strictly greater than strNew1. For any
  /// other strOld, the size's string form must equal strNew1 exactly.
  /// </summary>
  private float Huandengpian_Zih(Presentation ppt, System.Data.DataRow r)
  {
    if (r == null)
    {
      WriteError(strBackError, strError);
      return 0;
    }
    else
    {
      getruler(r);
      try
      {
        if (ppt.Slides.Count < Convert.ToInt32(strSlider))
        {
          WriteError(strBackError, strError);
          return 0;
        }
        else
        {
          Slide s = ppt.Slides[Convert.ToInt32(strSlider)];
          // Only a single-shape rule is bounds-checked against the shape count. An empty strShape
          // skips this test and checks every shape instead.
          if (strShape.Length > 0 && s.Shapes.Count < Convert.ToInt32(strShape))
          {
            WriteError(strBackError, strError);
            return 0;
          }
          else
          {
            if (strOld == "大于")
            {
              if (strShape.Length > 0)
              {
                Shape sh = s.Shapes[Convert.ToInt32(strShape)];
                if (sh.TextFrame.HasText.ToString() == "msoTrue")
                {
                  // The float size is turned into a string and parsed as an int, so a fractional
                  // size such as 10.5 makes Convert.ToInt32 throw and the catch scores 0. A size
                  // of 24 against strNew1 "20" passes, while 20 against "20" fails because an
                  // equal size is not enough.
                  if (Convert.ToInt32(sh.TextFrame.TextRange.Font.Size.ToString()) <= Convert.ToInt32(strNew1))
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                }
                else
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              else
              {
                // Every shape must have text and a size above the limit. A slide with no shapes
                // passes.
                foreach (Shape sh in s.Shapes)
                {
                  if (sh.TextFrame.HasText.ToString() == "msoTrue")
                  {
                    if (Convert.ToInt32(sh.TextFrame.TextRange.Font.Size.ToString()) <= Convert.ToInt32(strNew1))
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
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
              if (strShape.Length > 0)
              {
                Shape sh = s.Shapes[Convert.ToInt32(strShape)];
                if (sh.TextFrame.HasText.ToString() == "msoTrue")
                {
                  // The comparison is between strings, not numbers: strNew1 "24" matches a size of
                  // 24, but "24.0" or " 24" does not.
                  if (sh.TextFrame.TextRange.Font.Size.ToString() != strNew1)
                  {
                    WriteError(strBackError, strError);
                    return 0;
                  }
                }
                else
                {
                  WriteError(strBackError, strError);
                  return 0;
                }
              }
              else
              {
                // With no shape number, every shape must have text and exactly the given size. The
                // first shape that fails ends the method with 0.
                foreach (Shape sh in s.Shapes)
                {
                  if (sh.TextFrame.HasText.ToString() == "msoTrue")
                  {
                    if (sh.TextFrame.TextRange.Font.Size.ToString() != strNew1)
                    {
                      WriteError(strBackError, strError);
                      return 0;
                    }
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
          // This line is reached only when every checked shape had text of the required size.
          return fltScor;
        }
      }
      catch
      {
        WriteError(strBackError, strError);
        return 0;
      }
    }
  }
}
}
