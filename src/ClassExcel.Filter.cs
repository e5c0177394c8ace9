/*
 * Scores one rule row against the AutoFilter settings of a worksheet in an Excel workbook,
 * returning the row's score or zero. Biaoge_Shaix calls getruler on the row and then reads class
 * fields: start and end point texts, a sheet number, an old rule, up to three new rules and the
 * score fltScor. Each non-empty rule text is parsed into a column number, two operand strings and
 * an operator name. These are compared with the matching entry of the sheet's AutoFilter.Filters
 * collection. Rules are checked in a fixed order, and the first mismatch or exception calls
 * WriteError and returns 0, so the score is all-or-nothing.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;

namespace GalneRa
{
    partial class ClassExcel
    {
        /// <summary>
        /// Returns fltScor only when every non-empty rule text matches the sheet's filter. Every
        /// failing exit, including a null row, calls WriteError with strBackError and strError
        /// before returning 0.
        /// </summary>
        private float Biaoge_Shaix(Workbook book, DataRow r)
        {
            // A null row is rejected before getruler runs, so none of the rule fields are
            // consulted for it.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every field read below is read after this call: strStar, strEnd, strSheet, strOld,
            // strNew1 to strNew3 and fltScor. This call must stay ahead of those reads.
            getruler(r);
            try
            {
                // Both the start and the end texts must be non-empty. A blank in either scores
                // zero before any parsing or COM access happens.
                if (strStar.Length < 1 || strEnd.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                string nowHHeard = "";
                string nowLHeard = "";
                string nowHEnd = "";
                string nowLEnd = "";
                // GetXpoint fills the two ref strings from a point text. Only the start's two
                // parts are tested below, and an empty part in either scores zero.
                GetXpoint(strStar, ref nowHHeard, ref nowLHeard);
                GetXpoint(strEnd, ref nowHEnd, ref nowLEnd);
                if (nowHHeard.Length < 1 || nowLHeard.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // 获取选择的sheet表单
                int intSheet = 0;
                // An empty sheet field selects index 1, the first sheet. Any other value must be
                // numeric, or the outer catch scores zero.
                if (strSheet.Trim().Length < 1)
                    intSheet = 1;   // 默认sheet1
                else
                    intSheet = System.Convert.ToInt32(strSheet);
                // Worksheets is indexed from 1, so intSheet 1 picks the first sheet. An index past
                // the last sheet throws inside this try and ends in the outer catch with a zero
                // score. Every AutoFilter read below goes through ws.
                Microsoft.Office.Interop.Excel.Worksheet s = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[intSheet];
                Microsoft.Office.Interop.Excel._Worksheet ws = (Microsoft.Office.Interop.Excel._Worksheet)book.Worksheets[intSheet];

                // These three locals are declared once and shared by all four rule blocks. A rule
                // text in which no keyword is found past index 0 keeps the operands and operator
                // left by the previous block.
                string strCZX1 = "";
                string strCZX2 = "";
                string strCZ = "";
                // 旧规则
                if (strOld.Trim() != "")
                {
                    try
                    {
                        // The first pattern is the full-width opening parenthesis, whose position
                        // splits the column number from the condition. The other four patterns are
                        // literal keywords: the two operator names, the marker 无 and the top-ten
                        // marker 前十项.
                        Regex reg1 = new Regex("（");
                        Regex reg2 = new Regex("xlAnd");
                        Regex reg3 = new Regex("xlOr");
                        Regex reg4 = new Regex("无");
                        Regex reg6 = new Regex("前十项");
                        // Each Match runs on the trimmed text, so all indexes below refer to
                        // strOld.Trim() and not to the raw field.
                        Match mth1 = reg1.Match(strOld.Trim());
                        Match mth2 = reg2.Match(strOld.Trim());
                        Match mth3 = reg3.Match(strOld.Trim());
                        Match mth4 = reg4.Match(strOld.Trim());
                        Match mth6 = reg6.Match(strOld.Trim());
                        // A failed Match has Index 0, so testing Index > 0 both detects a match
                        // and ignores a keyword at the very start of the text. The tests run in
                        // the order xlAnd, xlOr, 无, and a later hit overwrites the operands and
                        // operator set by an earlier one.
                        if (mth2.Index > 0)
                        {
                            // Worked example for "2（>10 xlAnd <20）": the parenthesis is at 1 and
                            // xlAnd at 6. So strCZX1 = Substring(2, 6 - 1 - 2) = ">10", which
                            // skips the one separator character before the keyword.
                            strCZX1 = strOld.Trim().Substring(mth1.Index + 1, mth2.Index - mth1.Index - 2);
                            // Continuing the example, the text has length 16, so strCZX2 =
                            // Substring(6 + 5 + 1, 16 - 13) = "<20". It starts one character past
                            // the keyword and stops one short of the end, dropping the closing
                            // parenthesis. Lengths that do not fit throw
                            // ArgumentOutOfRangeException, which the catch below turns into a zero
                            // score.
                            strCZX2 = strOld.Trim().Substring(mth2.Index + mth2.Length + 1, strOld.Trim().Length - (mth2.Index + mth2.Length + 2));
                            strCZ = "xlAnd";
                        }
                        // Same slicing as for xlAnd, offset by the length of "xlOr". It records
                        // the operator name that Operator.ToString() gives for an Or filter.
                        if (mth3.Index > 0)
                        {
                            strCZX1 = strOld.Trim().Substring(mth1.Index + 1, mth3.Index - mth1.Index - 2);
                            strCZX2 = strOld.Trim().Substring(mth3.Index + mth3.Length + 1, strOld.Trim().Length - (mth3.Index + mth3.Length + 2));
                            strCZ = "xlOr";
                        }
                        // With 无 the operator is recorded as "0". Later this means only Criteria1
                        // is compared, and the text after 无 is never checked against Criteria2.
                        if (mth4.Index > 0)
                        {
                            strCZX1 = strOld.Trim().Substring(mth1.Index + 1, mth4.Index - mth1.Index - 2);
                            strCZX2 = strOld.Trim().Substring(mth4.Index + mth4.Length + 1, strOld.Trim().Length - (mth4.Index + mth4.Length + 2));
                            strCZ = "0";
                        }
                        // The top-ten marker only renames the operator. The switch reads strCZX2,
                        // so one of the keywords above must already have set it. Its four cases
                        // produce the XlAutoFilterOperator member names that Operator.ToString()
                        // yields. Any other strCZX2 leaves strCZ unchanged.
                        if (mth6.Index > 0)
                        {
                            switch (strCZX2)
                            {
                                case "最大项":
                                    strCZ = "xlTop10Items";
                                    break;
                                case "最大百分比":
                                    strCZ = "xlTop10Percent";
                                    break;
                                case "最小项":
                                    strCZ = "xlBottom10Items";
                                    break;
                                case "最小百分比":
                                    strCZ = "xlBottom10Percent";
                                    break;
                            }
                        }
                        // The column number is the text before the full-width parenthesis. When
                        // the parenthesis is missing, mth1.Index is 0, the substring is empty and
                        // Convert.ToInt32 throws, so the inner catch scores zero.
                        int intline = System.Convert.ToInt32(strOld.Trim().Substring(0, mth1.Index));
                        // The "0" operator set for 无 selects the single-criterion comparison.
                        // Every other operator, including a top-ten name, goes to the else branch.
                        if (strCZ == "0")
                        {
                            // intline indexes the AutoFilter's 1-based Filters collection, counted
                            // across the columns of the filtered range. Criteria1 is compared by
                            // its string form, exactly and without trimming.
                            if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            // These four names mark top- or bottom-ten rules. Those rules compare
                            // Criteria1 and the operator but not Criteria2.
                            if (strCZX2 == "最大项" || strCZX2 == "最大百分比" || strCZX2 == "最小项" || strCZX2 == "最小百分比")
                            {
                                // Operator.ToString() gives the enum member name, for example
                                // "xlTop10Items", so strCZ must hold exactly that name for the
                                // rule to pass.
                                if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1 || ws.AutoFilter.Filters[intline].Operator.ToString() != strCZ)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // The non-short-circuit & performs all three COM reads in each
                                // half, and any exception they raise goes to the inner catch. Both
                                // halves pair Criteria1 with strCZX1 and Criteria2 with strCZX2,
                                // so the operands must appear in the filter's order. The empty
                                // then-branch is the passing case, and only the else scores zero.
                                if ((ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ) ||
                                (ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ))
                                {

                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while parsing the old rule or reading its filter entry,
                        // such as a non-numeric column, is reported here and scores zero.
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // 筛选规则1
                if (strNew1.Trim() != "")
                {
                    try
                    {
                        // Same parsing as the old-rule block, applied to the trimmed strNew1. It
                        // runs only after the old rule passed or was blank.
                        Regex reg1 = new Regex("（");
                        Regex reg2 = new Regex("xlAnd");
                        Regex reg3 = new Regex("xlOr");
                        Regex reg4 = new Regex("无");
                        Regex reg6 = new Regex("前十项");
                        Match mth1 = reg1.Match(strNew1.Trim());
                        Match mth2 = reg2.Match(strNew1.Trim());
                        Match mth3 = reg3.Match(strNew1.Trim());
                        Match mth4 = reg4.Match(strNew1.Trim());
                        Match mth6 = reg6.Match(strNew1.Trim());
                        // Operands found here overwrite the shared locals. If no keyword is found,
                        // the values from the old rule stay in place.
                        if (mth2.Index > 0)
                        {
                            strCZX1 = strNew1.Trim().Substring(mth1.Index + 1, mth2.Index - mth1.Index - 2);
                            strCZX2 = strNew1.Trim().Substring(mth2.Index + mth2.Length + 1, strNew1.Trim().Length - (mth2.Index + mth2.Length + 2));
                            strCZ = "xlAnd";
                        }
                        if (mth3.Index > 0)
                        {
                            strCZX1 = strNew1.Trim().Substring(mth1.Index + 1, mth3.Index - mth1.Index - 2);
                            strCZX2 = strNew1.Trim().Substring(mth3.Index + mth3.Length + 1, strNew1.Trim().Length - (mth3.Index + mth3.Length + 2));
                            strCZ = "xlOr";
                        }
                        if (mth4.Index > 0)
                        {
                            strCZX1 = strNew1.Trim().Substring(mth1.Index + 1, mth4.Index - mth1.Index - 2);
                            strCZX2 = strNew1.Trim().Substring(mth4.Index + mth4.Length + 1, strNew1.Trim().Length - (mth4.Index + mth4.Length + 2));
                            strCZ = "0";
                        }
                        if (mth6.Index > 0)
                        {
                            switch (strCZX2)
                            {
                                case "最大项":
                                    strCZ = "xlTop10Items";
                                    break;
                                case "最大百分比":
                                    strCZ = "xlTop10Percent";
                                    break;
                                case "最小项":
                                    strCZ = "xlBottom10Items";
                                    break;
                                case "最小百分比":
                                    strCZ = "xlBottom10Percent";
                                    break;
                            }
                        }
                        // An absent parenthesis or a non-numeric prefix throws here, and this
                        // block's catch turns it into a zero score.
                        int intline = System.Convert.ToInt32(strNew1.Trim().Substring(0, mth1.Index));
                        // Same three-way choice as in the old-rule block: single criterion,
                        // top-ten, or two criteria with an operator.
                        if (strCZ == "0")
                        {
                            if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            if (strCZX2 == "最大项" || strCZX2 == "最大百分比" || strCZX2 == "最小项" || strCZX2 == "最小百分比")
                            {
                                if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1 || ws.AutoFilter.Filters[intline].Operator.ToString() != strCZ)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // Unlike the other blocks, the second half here swaps the
                                // operands. This rule passes when Criteria1 and Criteria2 hold
                                // strCZX1 and strCZX2 in either order, as long as the operator
                                // name matches.
                                if ((ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ) ||
                                (ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ))
                                {

                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Failures of rule 1, whether parsing or COM reads, end here with a zero
                        // score.
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // 筛选规则2
                if (strNew2.Trim() != "")
                {
                    try
                    {
                        // Same parsing over the trimmed strNew2. It runs only when the old rule
                        // and rule 1 passed or were blank.
                        Regex reg1 = new Regex("（");
                        Regex reg2 = new Regex("xlAnd");
                        Regex reg3 = new Regex("xlOr");
                        Regex reg4 = new Regex("无");
                        Regex reg6 = new Regex("前十项");
                        Match mth1 = reg1.Match(strNew2.Trim());
                        Match mth2 = reg2.Match(strNew2.Trim());
                        Match mth3 = reg3.Match(strNew2.Trim());
                        Match mth4 = reg4.Match(strNew2.Trim());
                        Match mth6 = reg6.Match(strNew2.Trim());
                        // A later keyword hit overwrites this one, in the same order as the
                        // earlier blocks.
                        if (mth2.Index > 0)
                        {
                            strCZX1 = strNew2.Trim().Substring(mth1.Index + 1, mth2.Index - mth1.Index - 2);
                            strCZX2 = strNew2.Trim().Substring(mth2.Index + mth2.Length + 1, strNew2.Trim().Length - (mth2.Index + mth2.Length + 2));
                            strCZ = "xlAnd";
                        }
                        if (mth3.Index > 0)
                        {
                            strCZX1 = strNew2.Trim().Substring(mth1.Index + 1, mth3.Index - mth1.Index - 2);
                            strCZX2 = strNew2.Trim().Substring(mth3.Index + mth3.Length + 1, strNew2.Trim().Length - (mth3.Index + mth3.Length + 2));
                            strCZ = "xlOr";
                        }
                        if (mth4.Index > 0)
                        {
                            strCZX1 = strNew2.Trim().Substring(mth1.Index + 1, mth4.Index - mth1.Index - 2);
                            strCZX2 = strNew2.Trim().Substring(mth4.Index + mth4.Length + 1, strNew2.Trim().Length - (mth4.Index + mth4.Length + 2));
                            strCZ = "0";
                        }
                        if (mth6.Index > 0)
                        {
                            switch (strCZX2)
                            {
                                case "最大项":
                                    strCZ = "xlTop10Items";
                                    break;
                                case "最大百分比":
                                    strCZ = "xlTop10Percent";
                                    break;
                                case "最小项":
                                    strCZ = "xlBottom10Items";
                                    break;
                                case "最小百分比":
                                    strCZ = "xlBottom10Percent";
                                    break;
                            }
                        }
                        // The column number again comes from the text before the full-width
                        // parenthesis, and an empty or non-numeric prefix throws.
                        int intline = System.Convert.ToInt32(strNew2.Trim().Substring(0, mth1.Index));
                        if (strCZ == "0")
                        {
                            if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            if (strCZX2 == "最大项" || strCZX2 == "最大百分比" || strCZX2 == "最小项" || strCZX2 == "最小百分比")
                            {
                                if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1 || ws.AutoFilter.Filters[intline].Operator.ToString() != strCZ)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // Both halves pair Criteria1 with strCZX1 and Criteria2 with
                                // strCZX2, so the operand order must match the filter.
                                if ((ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ) ||
                                (ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ))
                                {

                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Failures of rule 2 end here with a zero score.
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // 筛选规则3
                if (strNew3.Trim() != "")
                {
                    try
                    {
                        // Last rule block, over the trimmed strNew3. It is reached only when all
                        // earlier non-empty rules matched.
                        Regex reg1 = new Regex("（");
                        Regex reg2 = new Regex("xlAnd");
                        Regex reg3 = new Regex("xlOr");
                        Regex reg4 = new Regex("无");
                        Regex reg6 = new Regex("前十项");
                        Match mth1 = reg1.Match(strNew3.Trim());
                        Match mth2 = reg2.Match(strNew3.Trim());
                        Match mth3 = reg3.Match(strNew3.Trim());
                        Match mth4 = reg4.Match(strNew3.Trim());
                        Match mth6 = reg6.Match(strNew3.Trim());
                        if (mth2.Index > 0)
                        {
                            strCZX1 = strNew3.Trim().Substring(mth1.Index + 1, mth2.Index - mth1.Index - 2);
                            strCZX2 = strNew3.Trim().Substring(mth2.Index + mth2.Length + 1, strNew3.Trim().Length - (mth2.Index + mth2.Length + 2));
                            strCZ = "xlAnd";
                        }
                        if (mth3.Index > 0)
                        {
                            strCZX1 = strNew3.Trim().Substring(mth1.Index + 1, mth3.Index - mth1.Index - 2);
                            strCZX2 = strNew3.Trim().Substring(mth3.Index + mth3.Length + 1, strNew3.Trim().Length - (mth3.Index + mth3.Length + 2));
                            strCZ = "xlOr";
                        }
                        if (mth4.Index > 0)
                        {
                            strCZX1 = strNew3.Trim().Substring(mth1.Index + 1, mth4.Index - mth1.Index - 2);
                            strCZX2 = strNew3.Trim().Substring(mth4.Index + mth4.Length + 1, strNew3.Trim().Length - (mth4.Index + mth4.Length + 2));
                            strCZ = "0";
                        }
                        if (mth6.Index > 0)
                        {
                            switch (strCZX2)
                            {
                                case "最大项":
                                    strCZ = "xlTop10Items";
                                    break;
                                case "最大百分比":
                                    strCZ = "xlTop10Percent";
                                    break;
                                case "最小项":
                                    strCZ = "xlBottom10Items";
                                    break;
                                case "最小百分比":
                                    strCZ = "xlBottom10Percent";
                                    break;
                            }
                        }
                        // The same Filters index rules apply: it is 1-based, and a value outside
                        // the filtered columns throws into this block's catch.
                        int intline = System.Convert.ToInt32(strNew3.Trim().Substring(0, mth1.Index));
                        if (strCZ == "0")
                        {
                            if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        else
                        {
                            if (strCZX2 == "最大项" || strCZX2 == "最大百分比" || strCZX2 == "最小项" || strCZX2 == "最小百分比")
                            {
                                if (ws.AutoFilter.Filters[intline].Criteria1.ToString() != strCZX1 || ws.AutoFilter.Filters[intline].Operator.ToString() != strCZ)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // Same pass condition as rule 2: exact string equality of both
                                // criteria in order, plus the operator name.
                                if ((ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ) ||
                                (ws.AutoFilter.Filters[intline].Criteria2.ToString() == strCZX2 &
                                ws.AutoFilter.Filters[intline].Criteria1.ToString() == strCZX1 &
                                ws.AutoFilter.Filters[intline].Operator.ToString() == strCZ))
                                {

                                }
                                else
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Failures of rule 3 end here with a zero score.
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // Reached only when every non-empty rule matched. Blank rule fields are skipped,
                // so a row whose four rule texts are all blank earns fltScor with no filter
                // checks.
                return fltScor;
            }
            catch
            {
                // Catches failures outside the rule blocks, such as a sheet index that does not
                // exist or a COM error while reading the worksheet.
                WriteError(strBackError, strError);
                return 0;
            }
        }
    }
}
