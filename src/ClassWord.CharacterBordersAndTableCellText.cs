/*
 * Scores rule-driven checks on a Word document opened through Office interop. One method checks
 * the character border around a text match inside a run of paragraphs. The others check alignment,
 * diagonal borders, font names, bold or outline effects and text animation across a block of table
 * cells. Each method takes a rule row and calls getruler before reading the rule fields strStar,
 * strEnd, strOld, strNew1 and strNew2. It returns fltScor when every inspected item passes, and 0
 * on a failed check or on any exception caught while reading the document, in most paths after
 * passing strBackError and strError to WriteError. The table methods share a dash-separated
 * table-row-column address for strStar and strEnd and walk every cell in the rectangular block
 * between the two addresses.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using System.Data;
using word = Microsoft.Office.Interop.Word;
namespace GalneRa
{
    internal partial class ClassWord
    {
        /// <summary>
        /// Checks the character border of one occurrence of strOld in a run of paragraphs. strStar
        /// and strEnd are ranks among non-blank paragraphs, not raw paragraph indexes. strNew2
        /// picks which matching paragraph in the run is judged: with strNew2 "2", it is the second
        /// paragraph in the run whose text contains strOld. strNew1 says whether a border is
        /// required, and any other value checks nothing. If no paragraph reaches that count,
        /// nothing is checked and fltScor is returned.
        /// </summary>
        private float Wenben_ZFBiankuang(word.Document doc, DataRow r)
        {
            // A null row and an end before start both return 0 without calling WriteError, unlike
            // the position error below.
            if (r == null)
                return 0;
            getruler(r); //取得检查点规则信息
            // Both bounds must parse as integers; a FormatException here is outside the try and
            // propagates to the caller.
            int start = Convert.ToInt32(strStar.Trim());
            int end = Convert.ToInt32(strEnd.Trim());
            // The rank bound is compared with the raw paragraph count, so blank paragraphs still
            // count toward this limit.
            if (doc.Paragraphs.Count < end) //位置有错误
            {
                WriteError(strBackError, strError);
                return 0;
            }
            int j = 1;
            if (end < start)
                return 0;
            try
            {
                // intP counts matching paragraphs across the whole run, and tempOld is the 1-based
                // count that selects the one to judge.
                int intP = 0;
                // strNew2 must parse as an integer; a non-number throws into the catch below.
                int tempOld = Convert.ToInt32(strNew2.Trim());
                for (int n = start; n <= end; n++)
                {
                    int i = n;
                    //开始检查字符的合法性
                    //判断起始位置是否包含
                    int t = 1;
                    // number maps each 0-based paragraph slot to its 1-based rank among non-blank
                    // paragraphs, with 0 for blank ones. For paragraphs text, blank, text it holds
                    // 1, 0, 2. It is rebuilt on every pass of the outer loop and comes out the
                    // same each time.
                    int[] number = new int[doc.Paragraphs.Count];
                    for (int tt = 1; tt <= doc.Paragraphs.Count; tt++)
                    {
                        number[tt - 1] = 0;
                    }
                    for (int k = 1; k < (doc.Paragraphs.Count + 1); k++)
                    {
                        // A paragraph counts as blank when its trimmed text is empty or its text
                        // is exactly a form-feed character.
                        if (doc.Paragraphs[k].Range.Text.Trim() == "" || doc.Paragraphs[k].Range.Text == "\f")
                        {
                            continue;
                        }
                        number[k - 1] = (t++);
                    }
                    // Converts the non-blank rank i back into a 1-based paragraph index by finding
                    // the slot that holds it. This reassigns i, this pass's copy of the loop variable.
                    for (int l = 0; l <= number.Length; l++)
                    {
                        if (number[l] == i)
                        {
                            i = l + 1;
                            break;
                        }
                    }
                    // j is the offset of strOld in paragraph i, 0 for a match at its start and -1
                    // for none.
                    j = doc.Paragraphs[i].Range.Text.IndexOf(strOld.Trim());
                    // The checked span ends after strOld. With j 2 and strOld "ab", tempIndex is 4
                    // before the paragraph's start is added.
                    int tempIndex = j + strOld.Trim().Length;
                    // A paragraph without strOld is skipped and does not advance intP. An empty
                    // strOld is found at offset 0 in every paragraph.
                    if (j >= 0)
                    {
                        intP++;
                        if (intP == tempOld)
                        {
                            // Adding the paragraph's start turns the in-paragraph offsets into
                            // document offsets.
                            j = doc.Paragraphs[i].Range.Start + j;
                            tempIndex = doc.Paragraphs[i].Range.Start + tempIndex;
                            // Three ranges are read: the match itself, the match plus one
                            // following character, and the match plus one preceding character.
                            Range startRange = doc.Range(j, tempIndex); //该范围
                            Range endRange = doc.Range(j, tempIndex + 1);
                            Range twoRange = doc.Range(j - 1, tempIndex);
                            switch (strNew1.Trim())
                            {
                                case "有":
                                    // In the border-required case the match must report a line
                                    // style other than wdLineStyleNone, while both widened ranges
                                    // must report wdLineStyleNone. Styles are compared through the
                                    // enum member's name string.
                                    if (startRange.Font.Borders.OutsideLineStyle.ToString() == "wdLineStyleNone" || endRange.Font.Borders.OutsideLineStyle.ToString() != "wdLineStyleNone" || twoRange.Font.Borders.OutsideLineStyle.ToString() != "wdLineStyleNone")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "无":
                                    // The no-border case looks only at the match range.
                                    if (startRange.Font.Borders.OutsideLineStyle.ToString() != "wdLineStyleNone")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception from the interop calls or the parsing inside the try ends here and
                // counts as a failed check.
                WriteError(strBackError, strError);
                return 0;
            }
            // Reached after all passes without a failure, including when the selected occurrence
            // was never found.
            return fltScor;
        }
        /// <summary>
        /// Checks the alignment of every cell in a block of table cells. strStar and strEnd each
        /// hold three dash-separated integers, table-row-column, and the loops cover every table,
        /// row and column between them inclusive. Start "1-2-1" and end "1-3-2" check cells (2,1),
        /// (2,2), (3,1) and (3,2) of table 1. strNew1 names the required combination of the cell's
        /// vertical alignment and the paragraph alignment of its range, and an unknown value fails
        /// the check.
        /// </summary>
        private float Biaoge_DanYuanGedq(word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r); //取得检查点规则信息
            // Only the presence of at least one table is checked here. A table, row or column
            // index Word does not have throws inside the loop and ends in the catch.
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            char[] x = { '-' };
            string[] sstart = strStar.Split(x);
            string[] send = strEnd.Split(x);
            // Each bound must split into exactly three parts, so "1-2" or "1-2-3-4" fails.
            if (sstart.Length != 3 || send.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Each coordinate is compared on its own. Start "1-1-3" with end "1-2-2" fails because
            // the column bound runs backwards even though the row bound does not. A part that is
            // not an integer throws a FormatException, which escapes because this line is outside
            // the try.
            if (Convert.ToInt32(send[0]) < Convert.ToInt32(sstart[0]) || Convert.ToInt32(send[1]) < Convert.ToInt32(sstart[1]) || Convert.ToInt32(send[2]) < Convert.ToInt32(sstart[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                for (int y = Convert.ToInt32(sstart[0]); y <= Convert.ToInt32(send[0]); y++)
                {
                    //垂直方向 
                    //水平方向 行 
                    //垂直方向 列
                    for (int i = Convert.ToInt32(sstart[1]); i <= Convert.ToInt32(send[1]); i++)
                    {//水平方向 
                        for (int j = Convert.ToInt32(sstart[2]); j <= Convert.ToInt32(send[2]); j++)
                        {//垂直方向 列
                            // strNew1 is trimmed and matched on every cell. A continue inside the
                            // switch moves on to the next column, while any mismatch returns 0 at
                            // once, so the first bad cell decides the result.
                            switch (strNew1.Trim())
                            {
                                // The first nine cases each pair one vertical alignment (top,
                                // center or bottom) with one paragraph alignment (justify, center
                                // or right) and require both.
                                case "靠上两端对齐":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalTop && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphJustify)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "靠上居中":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalTop && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "靠上右对齐":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalTop && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                //中部
                                case "中部两端对齐":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalCenter && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphJustify)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "中部居中":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalCenter && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "中部右对齐":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalCenter && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "靠下两端对齐":
                                    //靠下
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalBottom && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphJustify)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "靠下居中":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalBottom && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "靠下右对齐":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalBottom && doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                // The last four cases test one axis only: vertical center alone,
                                // or paragraph alignment alone as center, left or right.
                                case "垂直居中":
                                    if (doc.Tables[y].Cell(i, j).VerticalAlignment == Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalCenter)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "水平居中":
                                    if (doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "左对齐":
                                    if (doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "右对齐":
                                    if (doc.Tables[y].Cell(i, j).Range.ParagraphFormat.Alignment == Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight)
                                        continue;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                // A strNew1 outside the listed cases fails on the first cell.
                                default:
                                    WriteError(strBackError, strError);
                                    return 0;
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
            // Returned only after every cell in the block passed.
            return fltScor;
        }
        /// <summary>
        /// Checks the upper-left to lower-right diagonal border (wdBorderDiagonalDown) of every
        /// cell in a table block addressed as in Biaoge_DanYuanGedq. strNew1 selects whether the
        /// diagonal must be present or absent, and any other value fails on the first cell.
        /// </summary>
        private float Biaoge_Duijiaoxian(word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r); //取得检查点规则信息
            char[] x = { '-' };
            string[] sstart = strStar.Split(x);
            string[] send = strEnd.Split(x);
            if (sstart.Length != 3 || send.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (Convert.ToInt32(send[0]) < Convert.ToInt32(sstart[0]) || Convert.ToInt32(send[1]) < Convert.ToInt32(sstart[1]) || Convert.ToInt32(send[2]) < Convert.ToInt32(sstart[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Unlike the other table methods, this one rejects an end table index beyond the
            // document's table count before looping. Bad row and column indexes are still only
            // caught by the catch.
            if (doc.Tables.Count < Convert.ToInt32(send[0])) //表格个数出错
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                //垂直方向 
                for (int y = Convert.ToInt32(sstart[0]); y <= Convert.ToInt32(send[0]); y++)
                {
                    //水平方向 行 
                    for (int i = Convert.ToInt32(sstart[1]); i <= Convert.ToInt32(send[1]); i++)
                    {//水平方向 
                        //垂直方向 列
                        for (int j = Convert.ToInt32(sstart[2]); j <= Convert.ToInt32(send[2]); j++)
                        {//垂直方向 列
                            switch (strNew1.Trim())
                            {
                                case "有":
                                    // The present case fails only when the style reads
                                    // wdLineStyleNone, so any other line style passes.
                                    if (doc.Tables[y].Cell(i, j).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineStyle.ToString() == "wdLineStyleNone")
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                case "无":
                                    // The absent case passes through the empty branch and fails on
                                    // any other style.
                                    if (doc.Tables[y].Cell(i, j).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineStyle.ToString() == "wdLineStyleNone")
                                    {
                                    }
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                    break;
                                default:
                                    WriteError(strBackError, strError);
                                    return 0;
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
            return fltScor;
        }
        //字体检查
        private float Biaoge_WenZhizt(word.Document doc, DataRow r)
        {
            string names = "";
            string namesEast = "";
            // tt is the failure flag: a branch sets it to 1, and the test after the branches
            // returns 0 for that cell. Outside the field branch it is never cleared between cells,
            // but a set flag always ends the method before the next cell.
            int tt = 0;
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r); //取得检查点规则信息
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            char[] x = { '-' };
            string[] sstart = strStar.Split(x);
            string[] send = strEnd.Split(x);
            if (sstart.Length != 3 || send.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (Convert.ToInt32(send[0]) < Convert.ToInt32(sstart[0]) || Convert.ToInt32(send[1]) < Convert.ToInt32(sstart[1]) || Convert.ToInt32(send[2]) < Convert.ToInt32(sstart[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // An empty font name fails before any cell is read.
            if (strNew1.Trim() == "")
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                for (int z = Convert.ToInt32(sstart[0]); z <= Convert.ToInt32(send[0]); z++)
                {//垂直方向 
                    for (int y = Convert.ToInt32(sstart[1]); y <= Convert.ToInt32(send[1]); y++)
                    {//水平方向 行 
                        for (int i = Convert.ToInt32(sstart[2]); i <= Convert.ToInt32(send[2]); i++)
                        {//垂直方向 列
                            // strOld is compared untrimmed, unlike strNew1 and strNew2.
                            if (strOld == "域")
                            { //域
                                if (strNew1.IndexOf("^") >= 0)
                                {
                                    // Splitting at the first '^' gives the text before it and
                                    // everything after it: "A^BC" yields names "A" and namesEast
                                    // "BC".
                                    names = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                    namesEast = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                    // Only the first merge field whose code contains strNew2 is
                                    // judged, and both branches break. If no field matches, tt
                                    // stays 1 and the rule fails. The same field check repeats for
                                    // every cell in the block.
                                    tt = 1;
                                    for (int k = 1; k <= doc.MailMerge.Fields.Count; k++)
                                    {
                                        // A field is picked when the first or last sentence of its
                                        // code contains strNew2. The font of its code must then
                                        // equal either name.
                                        if (doc.MailMerge.Fields[k].Code.Sentences.First.Text.ToString().Contains(strNew2)
                                            || doc.MailMerge.Fields[k].Code.Sentences.Last.Text.ToString().Contains(strNew2))
                                        {
                                            if (doc.MailMerge.Fields[k].Code.Font.Name.Trim() == names || doc.MailMerge.Fields[k].Code.Font.Name.Trim() == namesEast)
                                            {
                                                tt = 0;
                                                break;
                                            }
                                            else
                                                tt = 1;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without '^', the field mode compares the cell's own font
                                    // name, not a field, with strNew1.
                                    if (doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() != strNew1.Trim())
                                    {
                                        tt = 1;
                                    }
                                }
                            }
                            else if (strOld == "非")
                            { //非黑体
                                // Negated mode with strNew2 set: a cell fails only when its
                                // far-east font is one of the names and its ASCII font also equals
                                // strNew2. A difference in either one passes.
                                if (strNew2.Trim() != "")
                                {
                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        names = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        namesEast = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if ((doc.Tables[z].Cell(y, i).Range.Font.NameFarEast.Trim() != names && doc.Tables[z].Cell(y, i).Range.Font.NameFarEast.Trim() != namesEast) || doc.Tables[z].Cell(y, i).Range.Font.NameAscii.Trim() != strNew2.Trim())
                                            continue;
                                        else
                                        {
                                            tt = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (doc.Tables[z].Cell(y, i).Range.Font.NameFarEast.Trim() != strNew1.Trim() || doc.Tables[z].Cell(y, i).Range.Font.NameAscii.Trim() != strNew2.Trim())
                                            continue;
                                        else
                                        {
                                            tt = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // With strNew2 empty, the negated mode compares Font.Name
                                    // instead. A cell fails when it equals strNew1, or either half
                                    // when strNew1 contains '^'.
                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        names = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        namesEast = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if (doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() != names && doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() != namesEast)
                                            continue;
                                        else
                                        {
                                            tt = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() == strNew1.Trim())
                                        {
                                            tt = 1;
                                        }
                                    }
                                }
                            }
                            else
                            { //全部正文
                                // Required mode: with strNew2 set, the far-east font must equal
                                // strNew1 or either half, and the ASCII font must equal strNew2.
                                // With strNew2 empty, Font.Name alone must match.
                                if (strNew2.Trim() != "")
                                {
                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        names = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        namesEast = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if ((doc.Tables[z].Cell(y, i).Range.Font.NameFarEast.Trim() == names || doc.Tables[z].Cell(y, i).Range.Font.NameFarEast.Trim() == namesEast) && doc.Tables[z].Cell(y, i).Range.Font.NameAscii.Trim() == strNew2.Trim())
                                            continue;
                                        else
                                            tt = 1;
                                    }
                                    else
                                    {
                                        if (doc.Tables[z].Cell(y, i).Range.Font.NameFarEast.Trim() == strNew1.Trim() && doc.Tables[z].Cell(y, i).Range.Font.NameAscii.Trim() == strNew2.Trim())
                                            continue;
                                        else
                                            tt = 1;
                                    }
                                }
                                else
                                {
                                    if (strNew1.IndexOf("^") >= 0)
                                    {
                                        names = strNew1.Trim().Substring(0, strNew1.Trim().IndexOf("^"));
                                        namesEast = strNew1.Trim().Substring(strNew1.Trim().IndexOf("^") + 1, strNew1.Trim().Length - strNew1.Trim().IndexOf("^") - 1);
                                        if (doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() == names || doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() == namesEast)
                                            continue;
                                        else
                                            tt = 1;
                                    }
                                    else
                                    {
                                        if (doc.Tables[z].Cell(y, i).Range.Font.Name.Trim() != strNew1.Trim())
                                        {
                                            tt = 1;
                                        }
                                    }
                                }
                            }
                            // Checked once per cell, so the first failing cell ends the method.
                            if (tt == 1)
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
                WriteError(strBackError, strError);
                return 0;
            }
            return fltScor;
        }
        /// <summary>
        /// Requires an outline or bold effect on every cell in a table block. strNew1 selects which
        /// property is tested, and a non-empty value other than the two listed checks nothing, so
        /// the block passes. Only a reported property value of 0 fails, so any non-zero value is
        /// accepted.
        /// </summary>
        private float Biaoge_WZhxiaoguo(word.Document doc, DataRow r) //文字效果必须为空心或加粗
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r); //取得检查点规则信息
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            char[] x = { '-' };
            string[] sstart = strStar.Split(x);
            string[] send = strEnd.Split(x);
            if (sstart.Length != 3 || send.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (Convert.ToInt32(send[0]) < Convert.ToInt32(sstart[0]) || Convert.ToInt32(send[1]) < Convert.ToInt32(sstart[1]) || Convert.ToInt32(send[2]) < Convert.ToInt32(sstart[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (strNew1.Trim() == "")
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                for (int z = Convert.ToInt32(sstart[0]); z <= Convert.ToInt32(send[0]); z++)
                {//垂直方向 
                    for (int y = Convert.ToInt32(sstart[1]); y <= Convert.ToInt32(send[1]); y++)
                    {//水平方向 行 
                        for (int i = Convert.ToInt32(sstart[2]); i <= Convert.ToInt32(send[2]); i++)
                        {//垂直方向 列
                            if (strNew1.Trim() == "空心" && doc.Tables[z].Cell(y, i).Range.Font.Outline == 0)
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                            if (strNew1.Trim() == "加粗" && doc.Tables[z].Cell(y, i).Range.Font.Bold == 0)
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
                WriteError(strBackError, strError);
                return 0;
            }
            return fltScor;
        }
        /// <summary>
        /// Requires one text animation on every cell in a table block. The rule names the animation
        /// by a display name, which is translated to the WdAnimation member name before it is
        /// compared with each cell's Font.Animation as a string. A null row returns 0 without
        /// WriteError.
        /// </summary>
        private float Biaoge_WenZhixg(word.Document doc, DataRow r)
        {
            if (r == null)
                return 0;
            getruler(r); //取得检查点规则信息
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            char[] x = { '-' };
            string[] sstart = strStar.Split(x);
            string[] send = strEnd.Split(x);
            if (sstart.Length != 3 || send.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            if (Convert.ToInt32(send[0]) < Convert.ToInt32(sstart[0]) || Convert.ToInt32(send[1]) < Convert.ToInt32(sstart[1]) || Convert.ToInt32(send[2]) < Convert.ToInt32(sstart[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // str and strO are parallel arrays paired by index, so the second display name maps to
            // wdAnimationMarchingRedAnts. Both must keep the same length and order, and the loop
            // bound of 7 must match that length.
            string[] str = new string[] { "无", "赤水情深", "礼花绽放", "七彩霓虹", "闪烁背景", "乌龙绞柱", "亦真亦幻" }; //配对中文
            string[] strO = new string[] { "wdAnimationNone", "wdAnimationMarchingRedAnts", "wdAnimationSparkleText", "wdAnimationLasVegasLights", "wdAnimationBlinkingBackground", "wdAnimationMarchingBlackAnts", "wdAnimationShimmer" };
            for (int z = 0; z < 7; z++)
            {
                // A value not in the list is left as it is, so a rule may give the enum name
                // directly, and an unknown name then fails on the first cell. The mapping
                // overwrites the shared field strNew1.
                if (str[z].Trim() == strNew1.Trim())
                {
                    strNew1 = strO[z].ToString();
                    break;
                }
            }
            try
            {
                for (int z = Convert.ToInt32(sstart[0]); z <= Convert.ToInt32(send[0]); z++)
                {//垂直方向 
                    for (int y = Convert.ToInt32(sstart[1]); y <= Convert.ToInt32(send[1]); y++)
                    {//水平方向 行 
                        for (int i = Convert.ToInt32(sstart[2]); i <= Convert.ToInt32(send[2]); i++)
                        {//垂直方向 列
                            // The comparison is untrimmed and uses the mapped value from above.
                            if (doc.Tables[z].Cell(y, i).Range.Font.Animation.ToString() != strNew1)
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
                WriteError(strBackError, strError);
                return 0;
            }
            return fltScor;
        }
    }
}
