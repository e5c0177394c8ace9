/*
 * Grades Word formatting against a rule row: each private checker takes the open Word document and
 * a DataRow. Each one calls getruler(r) and then compares the page setup, text columns or font
 * with expected values held in shared fields (strNew1, strNew2, strNew3, strOld, strStar, strEnd).
 * A checker returns fltScor when everything matches. On any mismatch, a null row or an exception
 * it calls WriteError(strBackError, strError) and returns 0. Several checkers number paragraphs so
 * that paragraphs consisting only of a page break are skipped, and they test only the paragraphs
 * whose numbers fall between strStar and strEnd.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;

namespace GalneRa
{
    partial class ClassWord
    {
        #region 页面设置类，其中包括：
        /// <summary>
        /// 页面设置之纸型
        /// </summary>
        private float Yemian_Zhixingk(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            // A null rule row cannot be graded, so it takes the same error-and-zero path as a
            // wrong answer.
            if (r != null)
            {
                // getruler(r) runs before any shared str* field or fltScor is read below, so the
                // checks compare against this row's values.
                getruler(r);
                // Any interop or conversion failure, such as a non-numeric string or a bad
                // paragraph index, ends up in the catch below and scores 0.
                try
                {
                    // The WdOrientation enum name is compared as text. For any other orientation
                    // the landscape branch below expects the width and height swapped.
                    if (doc.PageSetup.Orientation.ToString() == "wdOrientPortrait")
                    {
                        // The four named book sizes are checked by their measured size in
                        // centimetres and return at once, so they never reach the PaperSize name
                        // check further down.
                        if (strNew1.Trim() == "16开（18.4*26厘米）")
                        {
                            // Page width is in points, and dividing by 28.35 gives centimetres
                            // rounded to two decimals by "###.##". For example, 521.58 pt / 28.35
                            // = 18.398, which formats as "18.4" and equals 18.4.
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(26))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                        else if (strNew1.Trim() == "32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(13)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                        else if (strNew1.Trim() == "大32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(14)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(20.3))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                        else if (strNew1.Trim() == "B5(JIS)")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.2)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(25.7))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                    }
                    else
                    {
                        // Landscape pages hold the same sizes with width and height exchanged, for
                        // example 26 by 18.4 cm instead of 18.4 by 26.
                        if (strNew1.Trim() == "16开（18.4*26厘米）")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(26)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                        else if (strNew1.Trim() == "32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.4)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(13))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                        else if (strNew1.Trim() == "大32开")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(20.3)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(14))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }
                        else if (strNew1.Trim() == "B5(JIS)")
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(25.7)
                                || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(18.2))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                            else return fltScor;
                        }

                    }


                    // Paper names that matched none of the four sizes above fall through to here.
                    // Old holds the names as the rule row may give them, and New holds the
                    // WdPaperSize enum names at the same index.
                    string[] Old = { "A3", "A4", "A4 Small", "A5", "B4", "B5", "wdPaperCSheet", "自定义", "wdPaperDSheet", "wdPaperEnvelope10", "German Legal Fanfold",
								  "German Std Fanfold", "wdPaperFanfoldUS", "Folio", "wdPaperLedger", "wdPaperLegal", "Letter", "Letter Small", "wdPaperNote", "Quarto",
								  "wdPaperStatement", "wdPaperTabloid", "Executive", "自定义大小", "B5信封"
							    };//wps
                    string[] New = {"wdPaperA3","wdPaperA4","wdPaperA4Small","wdPaperA5","wdPaperB4","wdPaperB5","wdPaperCSheet","wdPaperCustom","wdPaperDSheet","wdPaperEnvelope10",
								 "wdPaperFanfoldLegalGerman","wdPaperFanfoldStdGerman","wdPaperFanfoldUS","wdPaperFolio","wdPaperLedger","wdPaperLegal","wdPaperLetter","wdPaperLetterSmall","wdPaperNote","wdPaperQuarto",
								 "wdPaperStatement","wdPaperTabloid","wdPaperExecutive","wdPaperCustom","wdPaperEnvelopeB5"
								  };//word
                    // The bound of 25 equals the length of both arrays. If no entry matches,
                    // strNew1 is left unchanged and must already be a WdPaperSize enum name for
                    // the comparison below to pass. Both "自定义" and "自定义大小" map to wdPaperCustom.
                    for (int i = 0; i < 25; i++)//转化word与wps对应的赋值
                    {
                        if (Old[i].Trim() == strNew1.Trim())
                        {
                            strNew1 = New[i].ToString();
                            break;
                        }
                    }
                    // A non-empty strNew3 is read as a 1-based paragraph index, so the paper size
                    // is taken from that paragraph's section instead of from the whole document.
                    if (strNew3 != "")
                    {
                        if (doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.PaperSize.ToString() != strNew1)
                        {
                            WriteError(strBackError, strError);//操作不对
                            return 0;
                        }
                    }
                    else
                    {
                        if (doc.PageSetup.PaperSize.ToString() != strNew1)
                        {
                            WriteError(strBackError, strError);//操作不对
                            return 0;
                        }
                    }
                    // strNew2, when given, is "width*height" in centimetres. For example,
                    // "21*29.7" gives an expected width of 21 and height of 29.7, and both sides
                    // are rounded with "###.##" before they are compared.
                    if (strNew2 != "")
                    {
                        if (strNew3 != "")
                        {
                            // If strNew2 has no '*', IndexOf returns -1 and Substring(0, -1)
                            // throws, which the catch turns into a score of 0.
                            if (Convert.ToSingle((Convert.ToSingle(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(Convert.ToSingle(strNew2.Substring(0, strNew2.IndexOf("*"))).ToString("###.##"))
                            || Convert.ToSingle((Convert.ToSingle(doc.Paragraphs[Convert.ToInt32(strNew3)].Range.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(Convert.ToSingle(
								strNew2.Substring(strNew2.IndexOf("*") + 1, strNew2.Length - strNew2.IndexOf("*") - 1)).ToString("###.##")))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                        }
                        else
                        {
                            if (Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageWidth) / Convert.ToSingle(28.35)).ToString("###.##")) != Convert.ToSingle(
								Convert.ToSingle(strNew2.Substring(0, strNew2.IndexOf("*"))).ToString("###.##")) || Convert.ToSingle((Convert.ToSingle(doc.PageSetup.PageHeight) / Convert.ToSingle(28.35)).ToString("###.##"))
								!= Convert.ToSingle(Convert.ToSingle(strNew2.Substring(strNew2.IndexOf("*") + 1, strNew2.Length - strNew2.IndexOf("*") - 1)).ToString("###.##")))
                            {
                                WriteError(strBackError, strError);//操作不对
                                return 0;
                            }
                        }
                    }
                    // This is reached only when the paper name matches and, if strNew2 was set,
                    // the measured size matches too.
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }

        }
        #endregion

        #region 版面设置类，其中包括：
        /// <summary>
        /// 版面设置之功能分栏
        /// </summary>
        private float Yemian_FenLan_NewColumn(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            if (r != null)
            {
                getruler(r);
                try
                {
                    // iConn starts at 1 and drops to 0 on the first mismatch. A single test after
                    // the branches then decides the result.
                    int iConn = 1;
                    // strOld selects how the target paragraphs are found. "多页" uses a text search,
                    // "无定位" uses raw paragraph indices, and any other value uses numbering that
                    // skips page breaks.
                    if (strOld.ToLower() == "多页")
                    {
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            // Paragraph text is lower-cased and stripped of spaces before the
                            // Contains test, but strNew2 is used as given. Only the first matching
                            // paragraph is checked, and if none matches, iConn stays 1 and the
                            // check passes.
                            if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").ToString().Contains(strNew2))
                            {
                                // The column count is compared as a string, so strNew1 must be the
                                // plain integer text, for example "2".
                                if (doc.Paragraphs[i].Range.PageSetup.TextColumns.Count.ToString() != strNew1)
                                {
                                    iConn = 0;
                                }
                                break;
                            }
                        }
                    }
                    else if (strOld.ToLower() == "无定位")
                    {
                        // strStar and strEnd are used here as 1-based indices into doc.Paragraphs,
                        // so page-break paragraphs count. An index past the end throws and scores
                        // 0.
                        for (int i = Convert.ToInt32(strStar); i <= Convert.ToInt32(strEnd); i++)
                        {
                            if (doc.Paragraphs[i].Range.PageSetup.TextColumns.Count.ToString() != strNew1)
                            {
                                iConn = 0;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // An end before the start is rejected before any paragraph is read.
                        int iStar = Convert.ToInt32(strStar.Trim());
                        int iEnd = Convert.ToInt32(strEnd.Trim());
                        if (iEnd < iStar)
                        {
                            WriteError(strBackError, strError);//操作不对
                            return 0;
                        }
                        int iStar1 = 1;
                        // DJtemp[i - 1] will hold the logical number of paragraph i, or 0 for a
                        // paragraph that is only a page break.
                        int[] DJtemp = new int[doc.Paragraphs.Count];
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            DJtemp[i - 1] = 0;
                        }
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            // Trim removes '\f' as whitespace, so this branch is taken exactly
                            // when the paragraph text is "\f". For example, texts "A\r", "\f",
                            // "B\r" give DJtemp = [1, 0, 2], and a range of 1 to 2 checks
                            // paragraphs 1 and 3.
                            if (doc.Paragraphs[i].Range.Text.Trim() == "" && doc.Paragraphs[i].Range.Text == "\f")
                            {//检索是否为分页符
                            }
                            else
                            {
                                DJtemp[i - 1] = iStar1;
                                iStar1 = iStar1 + 1;
                            }
                        }
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            // Skipped page-break paragraphs carry 0, so they fall outside any
                            // range whose start is at least 1.
                            if (DJtemp[i - 1] >= iStar && DJtemp[i - 1] <= iEnd)
                            {
                                if (doc.Paragraphs[i].Range.PageSetup.TextColumns.Count.ToString() != strNew1)
                                {
                                    // There is no break here, so every paragraph in the range is
                                    // visited. Any single mismatch still fails the check.
                                    iConn = 0;
                                }
                            }
                        }
                    }

                    // This single exit test covers all three search modes.
                    if (iConn == 0)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    else
                    {
                        return fltScor;
                    }
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }
        }
        /// <summary>
        /// 版面设置之分栏-栏数（ok）
        /// </summary>
        private float Yemian_Lanshu(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            if (r != null)
            {
                getruler(r);
                try
                {
                    // The rest of this method follows the same three modes and numbering as
                    // Yemian_FenLan_NewColumn, with its result decided by iConn.
                    int iConn = 1;

                    if (strOld.ToLower() == "多页")
                    {
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").ToString().Contains(strNew2))
                            {
                                if (doc.Paragraphs[i].Range.PageSetup.TextColumns.Count.ToString() != strNew1)
                                {
                                    iConn = 0;
                                }
                                break;
                            }
                        }
                    }
                    else if (strOld.ToLower() == "无定位")
                    {
                        // Raw 1-based paragraph indices are used here, with no trimming of strStar
                        // or strEnd.
                        for (int i = Convert.ToInt32(strStar); i <= Convert.ToInt32(strEnd); i++)
                        {
                            if (doc.Paragraphs[i].Range.PageSetup.TextColumns.Count.ToString() != strNew1)
                            {
                                iConn = 0;
                                break;
                            }
                        }
                    }
                    else
                    {
                        int iStar = Convert.ToInt32(strStar.Trim());
                        int iEnd = Convert.ToInt32(strEnd.Trim());
                        if (iEnd < iStar)
                        {
                            WriteError(strBackError, strError);//操作不对
                            return 0;
                        }
                        int iStar1 = 1;
                        // This numbering skips paragraphs that hold only a page break, in the same
                        // way as in Yemian_FenLan_NewColumn.
                        int[] DJtemp = new int[doc.Paragraphs.Count];
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            DJtemp[i - 1] = 0;
                        }
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (doc.Paragraphs[i].Range.Text.Trim() == "" && doc.Paragraphs[i].Range.Text == "\f")
                            {//检索是否为分页符
                            }
                            else
                            {
                                DJtemp[i - 1] = iStar1;
                                iStar1 = iStar1 + 1;
                            }
                        }
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (DJtemp[i - 1] >= iStar && DJtemp[i - 1] <= iEnd)
                            {
                                // Every numbered paragraph in range is checked, and a single
                                // mismatch clears iConn.
                                if (doc.Paragraphs[i].Range.PageSetup.TextColumns.Count.ToString() != strNew1)
                                {
                                    iConn = 0;
                                }
                            }
                        }
                    }

                    if (iConn == 0)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }
        }

        /// <summary>
        /// 版面设置之分栏-栏间距（ok）
        /// </summary>
        private float Yemian_Lanjianju(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            if (r != null)
            {
                getruler(r);
                try
                {
                    int iConn = 1;
                    // The range is parsed and validated even when the whole-document branch below
                    // ignores it, so non-numeric bounds still score 0.
                    int iStar = Convert.ToInt32(strStar.Trim());
                    int iEnd = Convert.ToInt32(strEnd.Trim());
                    if (iEnd < iStar)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    string strtemp = "";
                    string strtemp1 = "";
                    // The unit is read from the suffix. For example, "2厘米" leaves strtemp = "2"
                    // with unit 厘米, and "1.5字符" leaves strtemp = "1.5" with unit 字符.
                    strtemp = strNew1.Replace("厘米", "");
                    if (strtemp.Trim().Length < strNew1.Trim().Length)
                    {
                        strtemp1 = "厘米";
                    }
                    // 字符 is tried only when no 厘米 was removed. A value that keeps strNew1
                    // unchanged under both removals has no unit.
                    if (strtemp == strNew1)
                    {
                        strtemp = strNew1.Replace("字符", "");
                        if (strtemp.Trim().Length < strNew1.Trim().Length)
                        {
                            strtemp1 = "字符";
                        }
                    }
                    // A missing number or a missing unit fails the check before any spacing is
                    // read.
                    if (strtemp == "" || strtemp1 == "")
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }

                    int iStar1 = 1;
                    int[] DJtemp = new int[doc.Paragraphs.Count];
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        DJtemp[i - 1] = 0;
                    }
                    // This numbering works like the column checkers: paragraphs that are only "\f"
                    // get 0 and every other paragraph gets the next number.
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.Trim() == "" && doc.Paragraphs[i].Range.Text == "\f")
                        {//检索是否为分页符
                        }
                        else
                        {
                            DJtemp[i - 1] = iStar1;
                            iStar1 = iStar1 + 1;
                        }
                    }
                    float temp = 0;
                    float temp2 = 0;
                    float temp1 = 0;
                    // When the whole document is asked for, the document-level column spacing is
                    // checked against a band in points. For 2厘米 the band is 56 to 57 points, so a
                    // measured 56.7 passes.
                    if (strNew3 == "整篇文档")
                    {
                        if (strtemp1 == "字符")
                        {
                            // Character units use a band of 14.8 to 15.2 points per character
                            // here. For example, 2字符 accepts 29.6 to 30.4 points.
                            temp = doc.PageSetup.TextColumns.Spacing;
                            temp2 = Convert.ToSingle(Convert.ToSingle(strtemp) * 15.2);
                            temp1 = Convert.ToSingle(Convert.ToSingle(strtemp) * 14.8);
                        }
                        else
                        {
                            temp = doc.PageSetup.TextColumns.Spacing;
                            temp2 = Convert.ToSingle(Convert.ToSingle(strtemp) * 28.5);
                            temp1 = Convert.ToSingle(Convert.ToSingle(strtemp) * 28);
                        }
                        if (temp < temp1 || temp > temp2)
                        {
                            iConn = 0;
                        }
                    }
                    else
                    {
                        // Otherwise each numbered paragraph in range has its section's spacing
                        // checked. Here the character band is 9.8 to 10.6 points per character,
                        // narrower per character than the whole-document band.
                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (DJtemp[i - 1] >= iStar && DJtemp[i - 1] <= iEnd)
                            {
                                if (strtemp1 == "字符")
                                {
                                    temp = doc.Paragraphs[i].Range.PageSetup.TextColumns.Spacing;
                                    temp2 = Convert.ToSingle(Convert.ToSingle(strtemp) * 10.6);
                                    temp = doc.Paragraphs[i].Range.PageSetup.TextColumns.Spacing;
                                    temp1 = Convert.ToSingle(Convert.ToSingle(strtemp) * 9.8);
                                }
                                else
                                {
                                    temp = doc.Paragraphs[i].Range.PageSetup.TextColumns.Spacing;
                                    // Centimetre values use the same band of 28 to 28.5 points per
                                    // centimetre as the whole-document branch.
                                    temp2 = Convert.ToSingle(Convert.ToSingle(strtemp) * 28.5);
                                    temp1 = Convert.ToSingle(Convert.ToSingle(strtemp) * 28);
                                }
                                // Both ends of the band are inclusive, and a single paragraph
                                // outside it fails the whole check.
                                if (temp < temp1 || temp > temp2)
                                {
                                    iConn = 0;
                                }
                            }
                        }
                    }

                    if (iConn == 0)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }
        }

        /// <summary>
        /// 版面设置之分栏-栏宽（ok）
        /// </summary>
        private float Yemian_Lankuan(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            if (r != null)
            {
                getruler(r);
                try
                {
                    int iConn = 1;
                    int iStar = Convert.ToInt32(strStar.Trim());
                    int iEnd = Convert.ToInt32(strEnd.Trim());
                    if (iEnd < iStar)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    string strtemp = "";
                    string strtemp1 = "";
                    // The unit is parsed as in Yemian_Lanjianju, but here it only has to be
                    // present. The number in strtemp is then compared against the character range
                    // computed below, whatever its unit.
                    strtemp = strNew1.Replace("厘米", "");
                    if (strtemp.Trim().Length < strNew1.Trim().Length)
                    {
                        strtemp1 = "厘米";
                    }
                    if (strtemp == strNew1)
                    {
                        strtemp = strNew1.Replace("字符", "");
                        if (strtemp.Trim().Length < strNew1.Trim().Length)
                        {
                            strtemp1 = "字符";
                        }
                    }
                    // An empty number or an unrecognised unit fails before any paragraph is read.
                    if (strtemp == "" || strtemp1 == "")
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }

                    int iStar1 = 1;
                    int[] DJtemp = new int[doc.Paragraphs.Count];
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        DJtemp[i - 1] = 0;
                    }
                    // This numbering is the same page-break-skipping numbering used by the other
                    // column checkers.
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.Trim() == "" && doc.Paragraphs[i].Range.Text == "\f")
                        {//检索是否为分页符
                        }
                        else
                        {
                            DJtemp[i - 1] = iStar1;
                            iStar1 = iStar1 + 1;
                        }
                    }
                    float temp = 0;
                    float temp1 = 0;
                    // Only paragraphs whose logical number lies in the range are checked.
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        if (DJtemp[i - 1] >= iStar && DJtemp[i - 1] <= iEnd)
                        {
                            // The column width in points becomes a range of character counts,
                            // width / 10.6 up to width / 9.9. For example, 198 points gives 18.68
                            // to 20, so an expected 19 or 20 passes and 18 fails.
                            temp = Convert.ToSingle(Convert.ToSingle(doc.Paragraphs[i].Range.PageSetup.TextColumns.Width) / Convert.ToSingle(10.6));
                            temp1 = Convert.ToSingle(Convert.ToSingle(doc.Paragraphs[i].Range.PageSetup.TextColumns.Width) / Convert.ToSingle(9.9));
                            float temp2 = Convert.ToSingle(strtemp);
                            // The expected number must lie within the range, ends included. Any
                            // paragraph outside it clears iConn.
                            if (temp2 > temp1 || temp2 < temp)
                            {
                                iConn = 0;
                            }
                        }
                    }

                    if (iConn == 0)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }
        }
        /// <summary>
        /// 版面设置之分栏-分隔线
        /// </summary>
        private float Yemian_fengexian(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            if (r != null)
            {
                getruler(r);
                try
                {
                    int iConn = 1;
                    int iNum = 0;
                    // Word reports a true LineBetween as -1, so "有" expects -1. Any other strNew1
                    // expects 0.
                    if (strNew1 == "有") iNum = -1;
                    int iStar = Convert.ToInt32(strStar.Trim());
                    int iEnd = Convert.ToInt32(strEnd.Trim());
                    if (iEnd < iStar)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }

                    // This uses the same numbering as the other column checkers: paragraphs that
                    // are only a page break keep 0.
                    int iStar1 = 1;
                    int[] DJtemp = new int[doc.Paragraphs.Count];
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        DJtemp[i - 1] = 0;
                    }
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.Trim() == "" && doc.Paragraphs[i].Range.Text == "\f")
                        {//检索是否为分页符
                        }
                        else
                        {
                            DJtemp[i - 1] = iStar1;
                            iStar1 = iStar1 + 1;
                        }
                    }
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        if (DJtemp[i - 1] >= iStar && DJtemp[i - 1] <= iEnd)
                        {
                            // Every numbered paragraph in range must match, because its section's
                            // separator-line setting is compared directly with iNum.
                            if (doc.Paragraphs[i].Range.PageSetup.TextColumns.LineBetween != iNum)
                            {
                                iConn = 0;
                            }
                        }
                    }

                    if (iConn == 0)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }
        }
        #endregion

        #region 文字设置类，其中包括：
        /// <summary>
        /// 文字设置之字体字号、粗体（字数）
        /// </summary>
        private float Juzi_ziti(Microsoft.Office.Interop.Word.Document doc, System.Data.DataRow r)
        {
            if (r != null)
            {
                getruler(r);
                try
                {
                    Microsoft.Office.Interop.Word.Paragraph sentence;
                    string strSentence = "";
                    // Old lists size names as a rule row may give them. New holds the point size
                    // at the same index, for example "小四" gives 12 and "五号" gives 10.5.
                    string[] Old = {
                                 "8","9","10","12","14","16","18","20","22","24","26","28","36","48","72","初号",
                                  "小初","一号","小一","二号","小二","三号","小三","四号","小四","五号","小五","六号","小六","七号","八号"
							    };//wps
                    float[] New = {8F, 9F, 10F, 12F, 14F, 16F, 18F, 20F, 22F, 24F, 26F, 28F, 36F, 48F, 72F, 42F, 36F, 26F, 24F, 22F, 18F, 16F, 15F, 14F, 12F, 10.5F, 9F, 7.5F, 6.5F, 5.5F, 5F
								};//word
                    // The bound of 31 equals the length of both arrays. A match replaces strNew1
                    // with the float's ToString, such as "10.5", which is later compared with
                    // Font.Size.ToString(). Plain numbers like "12" map to themselves.
                    for (int i = 0; i < 31; i++)//转化word与wps对应的赋值
                    {
                        if (Old[i].Trim() == strNew1.Trim())
                        {
                            strNew1 = New[i].ToString();
                            break;
                        }
                    }

                    // Unlike the column checkers, strStar and strEnd are raw 1-based paragraph
                    // indices here, with no skipping of page-break paragraphs.
                    int iStar = Convert.ToInt32(strStar.Trim());
                    int iEnd = Convert.ToInt32(strEnd.Trim());
                    if (iEnd < iStar)
                    {
                        WriteError(strBackError, strError);//操作不对
                        return 0;
                    }
                    // "黑体" is turned into -1, Word's true value for Font.Bold. Any other strNew2
                    // must already be integer text, or the conversion throws and scores 0.
                    if (strNew2 == "黑体") strNew2 = "-1";

                    // Each paragraph in the inclusive range is visited, and the first failing
                    // sentence ends the method.
                    for (int k = iStar; k <= iEnd; k++)
                    {
                        sentence = doc.Paragraphs[k];
                        if (sentence.Range.Sentences.Count > 0)
                        {
                            for (int i = 1; i <= sentence.Range.Sentences.Count; i++)
                            {
                                strSentence = sentence.Range.Sentences[i].Text.Trim();
                                // A sentence is checked only if its trimmed text contains strOld,
                                // which shows up as a shorter length after Replace. Sentences
                                // without strOld are ignored.
                                if (strSentence.Length != strSentence.Replace(strOld, "").Length)//获得句子内包含相同字符串
                                {
                                    // Because of &&, strNew2 is converted only after the size
                                    // matches. Both the size and the bold value must match for the
                                    // sentence to pass.
                                    if (sentence.Range.Sentences[i].Font.Size.ToString() == strNew1 && sentence.Range.Sentences[i].Font.Bold == Convert.ToInt32(strNew2))
                                    {
                                    }
                                    else
                                    {
                                        WriteError(strBackError, strError);//操作不对
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                    // This is reached when every sentence containing strOld in the range has the
                    // expected size and bold value, and also when no sentence contains strOld.
                    return fltScor;
                }
                catch
                {
                    WriteError(strBackError, strError);//操作不对
                    return 0;
                }
            }
            else
            {
                WriteError(strBackError, strError);//操作不对
                return 0;
            }
        }

        #endregion
    }
}
