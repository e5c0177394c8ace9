/*
 * Checks whether one paragraph of a Word document has the border style, color and width that a
 * DataRow rule asks for, and scores it. Wenben_BorderSingle calls getruler(r) and then works from
 * class fields. strStar names the paragraph by its position among non-blank paragraphs, and strOld
 * picks the border side. strNew1, strNew2 and strNew3 give the wanted style, color and width as
 * Chinese labels. Each label is turned into the name of a Word enum member and compared with the
 * enum's ToString() on the live border. A mismatch, a null row or an exception calls WriteError
 * with strBackError and strError and yields 0; otherwise the method returns fltScor.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.PowerPoint;
using Point=System.Drawing.Point;
using Application=Microsoft.Office.Interop.Word.Application;
using Font = Microsoft.Office.Interop.Word.Font;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Returns fltScor when every check that runs passes and 0 otherwise. It rewrites strStar,
        /// strNew1, strNew2 and strNew3 in place, so after a call those fields hold converted
        /// values rather than the rule's original text.
        /// </summary>
        private float Wenben_BorderSingle(Document doc, DataRow r)
        {
            #region 段落-边框
            if (r != null)
            {
                // getruler(r) runs before any of the rule fields below are read, so the checks see
                // whatever state it leaves behind.
                getruler(r);
                string pgf_Number = "";
                try
                {
                    // pgf_Number is empty here, so this compares against a length of zero: a
                    // strNew1 that is empty or only whitespace fails at once, which makes the line
                    // style mandatory while color and width are optional.
                    if (pgf_Number.Trim().Length == strNew1.Trim().Length)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    int temp = 1;
                    // Arr_Number[i - 1] holds Word's 1-based paragraph i's ordinal among non-blank
                    // paragraphs, with 0 for blank ones.
                    int[] Arr_Number = new int[doc.Paragraphs.Count];
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        Arr_Number[i - 1] = 0;
                    }
                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        // A paragraph counts as blank when its text trims to nothing or is a lone
                        // form feed; blank paragraphs keep 0 and do not advance temp.
                        if (doc.Paragraphs[i].Range.Text.Trim() == "" || doc.Paragraphs[i].Range.Text == "\f")
                            continue;
                        else
                        {
                            Arr_Number[i - 1] = temp;
                            temp++;
                        }
                    }
                    // Converts strStar from a non-blank ordinal into a Word paragraph index. With
                    // paragraphs text, blank, text, Arr_Number is [1,0,2], so strStar "2" matches
                    // at b=2 and becomes "3" (b is zero-based, hence b + 1).
                    for (int b = 0; b <= Arr_Number.Length; b++)
                    {
                        if (Arr_Number[b] == Convert.ToInt16(strStar.Trim()))
                        {
                            strStar = Convert.ToString(b + 1);
                            break;
                        }
                    }
                    // arrOld and arrNew are parallel: the label at index k maps to the WdLineStyle
                    // member name at index k, which is the text LineStyle.ToString() produces for
                    // that value.
                    string[] arrOld = new string[] { "无内线", "单实线", "细单虚线", "中单虚线", "大单虚线", "单点虚线", "双点虚线", "双实线", "三实线", "细上阴影线", "细下阴影线", "细中间阴影线", "粗上阴影线", "粗下阴影线", "粗中间阴影线", "上宽下细双实线", "上细下宽双实线", "上下细中宽三实线", "单波浪线", "双波浪线", "花纹线", "凹宽内影线", "凹宽外影线", "凸下影线", "凸上影线" };
                    string[] arrNew = new string[] { "wdLineStyleNone", "wdLineStyleSingle", "wdLineStyleDot", "wdLineStyleDashSmallGap", "wdLineStyleDashLargeGap", "wdLineStyleDashDot", "wdLineStyleDashDotDot", "wdLineStyleDouble", "wdLineStyleTriple", "wdLineStyleThinThickSmallGap", "wdLineStyleThickThinSmallGap", "wdLineStyleThinThickThinSmallGap", "wdLineStyleThinThickMedGap", "wdLineStyleThickThinMedGap", "wdLineStyleThinThickThinMedGap", "wdLineStyleThinThickLargeGap", "wdLineStyleThickThinLargeGap", "wdLineStyleThinThickThinLargeGap", "wdLineStyleSingleWavy", "wdLineStyleDoubleWavy", "wdLineStyleDashDotStroked", "wdLineStyleEmboss3D", "wdLineStyleEngrave3D", "wdLineStyleInset", "wdLineStyleOutset" };

                    if (strNew1 != "")
                    {
                        // 25 is the length of both tables. A label that is not found leaves
                        // strNew1 unchanged, so it is compared as given, and an enum member name
                        // written directly in the rule also works.
                        for (int k = 0; k < 25; k++)
                        {
                            if (arrOld[k] == strNew1.Trim())
                            {
                                strNew1 = arrNew[k];
                                break;
                            }
                        }
                        // strOld chooses the border: top, bottom, left, right, diagonal down,
                        // diagonal up, or "边框" for all four outer sides at once; any other value
                        // runs no style check and lets the method go on.
                        switch (strOld)
                        {
                            case "上边框":
                                // Convert.ToInt16 on the converted strStar gives the 1-based
                                // paragraph index that every case below uses.
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderTop].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "下边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderBottom].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "左边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderLeft].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "右边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderRight].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "向下对角线":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderDiagonalDown].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "向上对角线":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderDiagonalUp].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "边框":
                                // The four-sided case fails if any one side differs, so a
                                // paragraph with only top and bottom borders of the wanted style
                                // fails here.
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderTop].LineStyle.ToString() != strNew1 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderBottom].LineStyle.ToString() != strNew1 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderLeft].LineStyle.ToString() != strNew1 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderRight].LineStyle.ToString() != strNew1)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                        }
                    }
                    // Color is checked only when strNew2 is non-empty, in the same way as the
                    // style: the label becomes a WdColor member name and is compared with
                    // Color.ToString().
                    if (strNew2 != "")
                    {
                        string[] arrOld2 = new string[] { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                        string[] arrNew2 = new string[] { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                        // 34 is the length of arrOld2 and arrNew2, which pair by index, for
                        // example "红色" to wdColorRed.
                        for (int k = 0; k < 34; k++)
                        {
                            if (arrOld2[k] == strNew2.Trim())
                            {
                                strNew2 = arrNew2[k];
                                break;
                            }
                        }
                        // Same side selection as the style check; each chosen side's color must
                        // match strNew2.
                        switch (strOld)
                        {
                            case "上边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderTop].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "下边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderBottom].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "左边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderLeft].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "右边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderRight].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "向下对角线":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderDiagonalDown].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "向上对角线":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderDiagonalUp].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderTop].Color.ToString() != strNew2 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderBottom].Color.ToString() != strNew2 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderLeft].Color.ToString() != strNew2 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderRight].Color.ToString() != strNew2)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                        }
                    }

                    // The width check follows the same pattern. arrOld3 lists point sizes in the
                    // order of arrNew3, so "1.5磅" maps to wdLineWidth150pt, and
                    // LineWidth.ToString() must yield that name.
                    if (strNew3 != "")
                    {
                        string[] arrNew3 = new string[] { "wdLineWidth025pt", "wdLineWidth050pt", "wdLineWidth075pt", "wdLineWidth100pt", "wdLineWidth150pt", "wdLineWidth225pt", "wdLineWidth300pt", "wdLineWidth450pt", "wdLineWidth600pt" };
                        string[] arrOld3 = new string[] { "0.25磅", "0.5磅", "0.75磅", "1磅", "1.5磅", "2.25磅", "3磅", "4.5磅", "6磅" };
                        // 9 is the length of both width tables; an unmatched label is compared as
                        // given, like the style and color labels.
                        for (int k = 0; k < 9; k++)
                        {
                            if (arrOld3[k] == strNew3.Trim())
                            {
                                strNew3 = arrNew3[k];
                                break;
                            }
                        }
                        // Same side selection again; for "边框" all four outer sides must have the
                        // wanted width.
                        switch (strOld)
                        {
                            case "上边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderTop].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "下边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderBottom].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "左边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderLeft].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "右边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderRight].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "向下对角线":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderDiagonalDown].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "向上对角线":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderDiagonalUp].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                            case "边框":
                                if (doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderTop].LineWidth.ToString() != strNew3 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderBottom].LineWidth.ToString() != strNew3 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderLeft].LineWidth.ToString() != strNew3 || doc.Paragraphs[Convert.ToInt16(strStar.Trim())].Format.Borders[WdBorderType.wdBorderRight].LineWidth.ToString() != strNew3)
                                { WriteError(strBackError, strError); return 0; }
                                break;
                        }
                    }
                }
                catch
                {
                    // Any exception in the index conversion or the Word calls ends in the same
                    // error write and a score of 0, for example a non-numeric strStar that
                    // Convert.ToInt16 rejects.
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Reached only when every check that ran passed. Color and width checks with empty
                // fields are skipped and do not lower the score.
                return fltScor;
            }
            else
            {
                // A null row gets the same error handling and a score of 0 without calling
                // getruler.
                WriteError(strBackError, strError);
                return 0;
            }
            #endregion
        }
    }
}
