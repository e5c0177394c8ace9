/*
 * Checks an Excel workbook's formatting against one rule row per call: the chart-area fill and
 * border, the border colours of a cell range, and the fill of a chart's back wall. Each method
 * calls getruler on the DataRow before it reads the shared rule fields strStar, strEnd, strSheet,
 * strOld and strNew1 to strNew3, so that call must come first. Chinese names in the rule are
 * turned into Excel ColorIndex numbers or Office enum names through parallel arrays, and the
 * workbook's current value is then compared as text. A match returns fltScor; a failure calls
 * WriteError with strBackError and strError and returns 0.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Data;

namespace GalneRa
{
    partial class ClassExcel
    {
        #region 图标操作方法

        /// <summary>
        /// 图表颜色
        /// </summary>
        private float Tubiao_LogoColor(Workbook book, DataRow r)
        {
            //判断检查规则
            if (r == null)
            {
                // A null rule row fails before getruler runs, so none of the shared rule fields
                // are read for it.
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                //get相关数据
                getruler(r);

                // Every workbook access sits in this try block, so a bad sheet number, a missing
                // sheet or any COM error from a chart property lands in the catch and scores 0.
                // strOld chooses what is checked: the chart-area fill (区域) or its border (边框). Any
                // other strOld value checks nothing, and the rule passes with fltScor.
                try
                {
                    // strStar is the cell handed to GetfirtChart to find the chart, so an empty
                    // value fails the rule before any sheet is opened.
                    if (strStar.Length < 1)//无图表单元格
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    int intSheet = 0;

                    // An empty sheet field gives index 1; any other text must parse as an integer
                    // or the catch below fails the rule.
                    if (strSheet.Trim().Length < 1)
                        intSheet = 1;
                    else
                        intSheet = Convert.ToInt32(strSheet);

                    // Worksheets is indexed from 1 in Excel, so the default of 1 is the first
                    // sheet; an index past the sheet count throws and is caught below.
                    Worksheet excelSheet = (Worksheet)book.Worksheets[intSheet];
                    ChartObject chartObj = GetfirtChart(excelSheet, strStar);//获取图表

                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // strOld and strNew1 are trimmed before matching, so spaces around the
                    // keywords in the rule row do not matter; strNew1 chooses which property of
                    // the fill is compared.
                    if (strOld.Trim() == "区域")
                    {
                        // A strNew1 value that is not one of the four cases falls to default and
                        // passes without any comparison.
                        switch (strNew1.Trim())
                        {
                            case "颜色":

                            #region obj
                                // strColorName and fltColorIndex are parallel arrays: entry i of
                                // one goes with entry i of the other. The numbers skip 17 to 32,
                                // so the 40 names map onto ColorIndex 1 to 16 and 33 to 56.
                                string[] strColorName ={ "黑色","白色","红色","鲜绿",
                                                         "蓝色","黄色","粉红","青绿",
                                                         "深红","绿色","深蓝","深黄",
                                                         "紫色","青色","灰度-25%","灰色-50%",
                                                         "天蓝","浅青绿","浅绿","浅黄",
                                                         "淡蓝","玫瑰红","淡紫","棕黄",
                                                         "浅蓝","宝石蓝","酸橙色","金色",
                                                         "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝",
                                                         "海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                                float[] fltColorIndex = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
                                                            33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46,47,48,
                                                            49, 50, 51, 52, 53, 54, 55 , 56};
                            #endregion

                                // A recognised name in strNew2 is replaced by its index as text;
                                // for example 红色 at index 2, counting from 0, becomes "3". An
                                // unrecognised value is left as given, so a rule may also state
                                // the raw index number directly.
                                for (int i = 0; i < 40; i++)
                                {
                                    if (strColorName[i].Trim() == strNew2.Trim())
                                    {
                                        strNew2 = fltColorIndex[i].ToString();
                                        break;
                                    }
                                }

                                // ColorIndex comes back as an object and is compared as trimmed
                                // text, so a rule value of "3" matches a chart-area colour index
                                // of 3.
                                if (chartObj.Chart.ChartArea.Interior.ColorIndex.ToString().Trim() != strNew2.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            // Only the fill type is checked for a gradient; strNew2 plays no part
                            // in this case.
                            case "渐变":

                                // The chart area's fill must be a gradient.
                                if ((int)chartObj.Chart.ChartArea.Fill.Type != (int)Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "纹理":

                            #region obj

                                // strTexName and strTexProperty are parallel arrays of 24 entries,
                                // and each texture name maps to the MsoPresetTexture member name
                                // at the same index.
                                string[] strTexName ={"新闻纸","再生纸","羊皮纸","信纸",
                                                        "绿色大理石","白色大理石","褐色大理石","花岗岩",
                                                        "蓝色面巾纸","粉色面巾纸","紫色网格","花束","纸莎草纸",
                                                        "画布","斜纹布","编织物","水滴","纸袋","鱼类化石","沙滩","软木塞","胡桃",
                                                        "栎木","深色木质"};
                                string[] strTexProperty={"msoTextureNewsprint","msoTextureRecycledPaper","msoTextureParchment",
                                                           "msoTextureStationery","msoTextureGreenMarble","msoTextureWhiteMarble",
                                                           "msoTextureBrownMarble","msoTextureGranite","msoTextureBlueTissuePaper",
                                                           "msoTexturePinkTissuePaper","msoTexturePurpleMesh","msoTextureBouquet",
                                                           "msoTexturePapyrus","msoTextureCanvas","msoTextureDenim","msoTextureWovenMat",
                                                           "msoTextureWaterDroplets","msoTexturePaperBag","msoTextureFishFossil",
                                                           "msoTextureSand","msoTextureCork","msoTextureWalnut","msoTextureOak",
                                                           "msoTextureMediumWood"};
                            #endregion

                                // As with colours, a matched name is swapped for the enum member
                                // name; 画布 at index 13 becomes "msoTextureCanvas". An unmatched
                                // value is kept, so a rule may give the member name itself.
                                for (int i = 0; i < 24; i++)
                                {
                                    if (strTexName[i].Trim() == strNew2.Trim())
                                    {
                                        strNew2 = strTexProperty[i].ToString();
                                        break;
                                    }
                                }

                                // PresetTexture is an enum, so ToString yields its member name,
                                // which is why the lookup above produces names rather than
                                // numbers.
                                if (chartObj.Chart.ChartArea.Fill.PresetTexture.ToString().Trim() != strNew2.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            case "图案":

                            #region obj
                                // The 48 pattern names and the MsoPatternType member names below
                                // run in the same order, six rows of eight, so entry i of one
                                // matches entry i of the other.
                                string[] strPatternName ={"5%","50%","浅色下对角线","浅色竖线","下对角虚线","之字形","草皮","小网格",
                                                            "10%","60%","浅色上对角线","浅色横线","上对角虚线","波浪线","虚线网络","大网格",
                                                            "20%","70%","深色下对角线","窄竖线","横虚线","对角砖形","点式菱形","小棋盘",
                                                            "25%","75%","深色上对角线","窄横线","竖虚线","横向砖形","瓦形","大棋盘",
                                                            "30%","80%","宽下对角线","深色竖线","小纸屑","编织物","棚架","轮廊式菱形",
                                                            "40%","90%","宽上对角线","深色横线","大纸屑","苏格兰方格呢","球体","实心菱形"};
                                string[] strPatternProperty ={"msoPattern5Percent","msoPattern50Percent","msoPatternLightDownwardDiagonal","msoPatternLightVertical",
                                                                "msoPatternDashedDownwardDiagonal","msoPatternZigZag","msoPatternDivot","msoPatternSmallGrid",
                                                                "msoPattern10Percent","msoPattern60Percent","msoPatternLightUpwardDiagonal","msoPatternLightHorizontal",
                                                                "msoPatternDashedUpwardDiagonal","msoPatternWave","msoPatternDottedGrid","msoPatternLargeGrid",
                                                                "msoPattern20Percent","msoPattern70Percent","msoPatternDarkDownwardDiagonal","msoPatternNarrowVertical",
                                                                "msoPatternDashedHorizontal","msoPatternDiagonalBrick","msoPatternDottedDiamond","msoPatternSmallCheckerBoard",
                                                                "msoPattern25Percent","msoPattern75Percent","msoPatternDarkUpwardDiagonal","msoPatternNarrowHorizontal",
                                                                "msoPatternDashedVertical","msoPatternHorizontalBrick","msoPatternShingle","msoPatternLargeCheckerBoard",
                                                                "msoPattern30Percent","msoPattern80Percent","msoPatternWideDownwardDiagonal","msoPatternDarkVertical",
                                                                "msoPatternSmallConfetti","msoPatternWeave","msoPatternTrellis","msoPatternOutlinedDiamond",
                                                                "msoPattern40Percent","msoPattern90Percent","msoPatternWideUpwardDiagonal","msoPatternDarkHorizontal",
                                                                "msoPatternLargeConfetti","msoPatternPlaid","msoPatternSphere","msoPatternSolidDiamond"};
                            #endregion
                 
                                // 草皮 at index 6 becomes "msoPatternDivot"; values not in the list,
                                // such as member names typed directly, pass through unchanged.
                                for (int i = 0; i < 48; i++)
                                {
                                    if (strPatternName[i].Trim() == strNew2.Trim())
                                    {
                                        strNew2 = strPatternProperty[i].ToString();
                                        break;
                                    }
                                }

                                // Fill.Pattern is compared by its enum member name, which matches
                                // the names placed into strNew2 above.
                                if (chartObj.Chart.ChartArea.Fill.Pattern.ToString().Trim() != strNew2.Trim())
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                                break;
                            default:
                                break;
                        }

                    }
                    else if (strOld.Trim() == "边框")
                    {
                        // For the border, strNew1 to strNew3 are three independent optional
                        // checks: colour, line style and weight. An empty field skips its check,
                        // so when all three are empty the rule passes.
                        if (strNew1.Trim() != "")
                        {
                        #region obj
                            // These are the same 40 colour names and ColorIndex values as in the
                            // area-colour case, but here the name is read from strNew1 rather than
                            // strNew2.
                            string[] strBianKu = {"黑色","白色","红色","鲜绿",
                                                 "蓝色","黄色","粉红","青绿",
                                                 "深红","绿色","深蓝","深黄",
                                                 "紫色","青色","灰度-25%","灰色-50%",
                                                 "天蓝","浅青绿","浅绿","浅黄",
                                                 "淡蓝","玫瑰红","淡紫","棕黄",
                                                 "浅蓝","宝石蓝","酸橙色","金色",
                                                 "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝",
                                                 "海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                            float[] BianKuan = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
                                                            33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46,47,48,
                                                            49, 50, 51, 52, 53, 54, 55 , 56};
                        #endregion

                            for (int i = 0; i < 40; i++)
                            {
                                if (strBianKu[i].Trim() == strNew1.Trim())
                                {
                                    strNew1 = BianKuan[i].ToString();
                                    break;
                                }
                            }

                            // The border colour index is compared as trimmed text, so 黑色, which
                            // maps to "1", matches a border ColorIndex of 1.
                            if (chartObj.Chart.ChartArea.Border.ColorIndex.ToString().Trim() != strNew1.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }
                        if (strNew2.Trim() != "")
                        {
                            // strNew2 chooses a line style by its position, 1 to 8, and is
                            // translated to the LineStyle number at the same index; for example
                            // "2" becomes "-4115". Any other text is kept and compared as it is.
                            float[] fltBkxs = { 1, 2, 3, 4, 5, 6, 7, 8 };
                            string[] strBkxs = { "1", "-4115", "-4118", "4", "5", "-4125", "-4126", "-4124" };

                            for (int i = 0; i < 8; i++)
                            {
                                if (fltBkxs[i].ToString().Trim() == strNew2.Trim())
                                {
                                    strNew2 = strBkxs[i].ToString();
                                    break;
                                }
                            }

                            // LineStyle returns an object that holds a number, so its text form is
                            // compared with the translated value.
                            if (chartObj.Chart.ChartArea.Border.LineStyle.ToString().Trim() != strNew2.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }
                        }

                        if (strNew3.Trim() != "")
                        {
                            // strNew3 chooses a weight by its position, 1 to 4: "3" becomes
                            // "-4138", while "1", "2" and "4" keep the same text after
                            // translation.
                            float[] fltBKKD = { 1, 2, 3, 4 };
                            string[] strBKKD = { "1", "2", "-4138", "4" };
                            for (int i = 0; i < 4; i++)
                            {
                                if (fltBKKD[i].ToString().Trim() == strNew3.Trim())
                                {
                                    strNew3 = strBKKD[i].ToString();
                                    break;
                                }
                            }

                            // A weight that differs from the translated value fails the rule;
                            // getting past this block means every non-empty border field matched.
                            if (chartObj.Chart.ChartArea.Border.Weight.ToString().Trim() != strNew3.Trim())
                            {
                                WriteError(strBackError, strError);
                                return 0;
                            }


                        }

                    }

                    // fltScor is reached only after every requested check has passed; each failing
                    // path above has already called WriteError and returned 0.
                    return fltScor;
                }
                catch
                {
                    // The catch has no filter, so a FormatException from Convert.ToInt32 on
                    // strSheet and COM errors from Excel are both scored the same way as a
                    // mismatch.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }

        /// <summary>
        /// 单元格区域边框颜色
        /// </summary>
        private float Biankuang_Yans(Workbook book, DataRow r)
        {
            //判断检查规则
            if (r == null)
            {
                // As in the chart check, a null row fails before getruler runs.
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                //get相关数据
                getruler(r);

                // The rule passes only if all four outer edges of the range from strStar to strEnd
                // carry the colour in strNew1; inside borders and diagonals are not looked at.
                try
                {
                    // The colour name is translated before the cell fields are checked, so strNew1
                    // is rewritten even when the rule then fails because a cell is missing.
                    string[] strColorName ={ "黑色","白色","红色","鲜绿",
                                                 "蓝色","黄色","粉红","青绿",
                                                 "深红","绿色","深蓝","深黄",
                                                 "紫色","青色","灰度-25%","灰色-50%",
                                                 "天蓝","浅青绿","浅绿","浅黄",
                                                 "淡蓝","玫瑰红","淡紫","棕黄",
                                                 "浅蓝","宝石蓝","酸橙色","金色",
                                                 "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝",
                                                 "海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                    float[] fltColor = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
                                                            33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46,47,48,
                                                            49, 50, 51, 52, 53, 54, 55 , 56};

                    // For example, 蓝色 at index 4 becomes "5"; an unmatched strNew1 is compared
                    // exactly as given.
                    for (int i = 0; i < 40; i++)
                    {
                        if (strColorName[i].Trim() == strNew1.Trim())
                        {
                            strNew1 = fltColor[i].ToString();
                            break;
                        }
                    }


                    // Both corners of the range are required, so a rule for a single cell has to
                    // give that cell in both fields.
                    if (strStar.Length < 1 || strEnd.Length < 1)               //无独自元格
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    string strKsDot;                                      //开始XDot
                    string strKsRune;
                    string strJsDot;                                      //结束XDot
                    string strJsRune;

                    strKsDot = "";
                    strKsRune = "";
                    strJsDot = "";
                    strJsRune = "";

                    // GetXpoint fills two ref strings from each cell reference; here they serve
                    // only to confirm that both came back non-empty, and the range itself is built
                    // from strStar and strEnd.
                    GetXpoint(strStar, ref strKsDot, ref strKsRune);   //get开始的XDot和rune value
                    GetXpoint(strEnd, ref strJsDot, ref strJsRune);     //get结束的XDot和rune value


                    // If either corner gives an empty part, the rule fails before any sheet is
                    // opened.
                    if (strKsDot.Length < 1 || strKsRune.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (strJsDot.Length < 1 || strJsRune.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // The sheet is chosen by the same rule as in the chart check: blank means the
                    // first sheet, and any other text must parse as an integer or the catch fails
                    // the rule.
                    int intSheet = 0;

                    if (strSheet.Trim().Length < 1)
                        intSheet = 1;
                    else
                        intSheet = Convert.ToInt32(strSheet);

                    Worksheet excelSheet = (Worksheet)book.Worksheets[intSheet];
                    // get_Range with two corners returns the rectangle between them, so "B2" and
                    // "D5" cover B2:D5.
                    Range theRange = excelSheet.get_Range(strStar, strEnd);

                    if (theRange == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }


                    // The values are not trimmed here, so the ColorIndex text must equal strNew1
                    // exactly. All four edges must match, so a single edge in a different colour
                    // fails the whole rule.
                    if (theRange.Borders[XlBordersIndex.xlEdgeTop].ColorIndex.ToString() != strNew1 ||
                        theRange.Borders[XlBordersIndex.xlEdgeBottom].ColorIndex.ToString() != strNew1 ||
                        theRange.Borders[XlBordersIndex.xlEdgeLeft].ColorIndex.ToString() != strNew1 ||
                        theRange.Borders[XlBordersIndex.xlEdgeRight].ColorIndex.ToString() != strNew1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // Reached only when all four outer edges hold the requested colour index.
                    return fltScor;

                }
                catch
                {
                    // As in the other checks, any exception inside the try is scored as a failure
                    // with 0.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }

        /// <summary>
        /// 单个表边框颜色|列表边框颜色|斜线颜色
        /// </summary>
        private float DanBiankuang_Yans(Workbook book, DataRow r)
        {
            // biaozhi is a failure flag. The switch below sets it to 1 on a mismatch, and it is
            // read once after the switch, so all cases share one failure exit.
            int biaozhi = 0;                                          //标志
            //判断检查规则
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                //get相关数据
                getruler(r);

                // Unlike Biankuang_Yans, this method checks only the single border that strOld
                // names, and that border may also be one of the two diagonals.
                try
                {
                    // These are the same parallel colour arrays; the translated index replaces
                    // strNew1 for the comparison in the switch.
                    string[] strColorName ={ "黑色","白色","红色","鲜绿",
                                                 "蓝色","黄色","粉红","青绿",
                                                 "深红","绿色","深蓝","深黄",
                                                 "紫色","青色","灰度-25%","灰色-50%",
                                                 "天蓝","浅青绿","浅绿","浅黄",
                                                 "淡蓝","玫瑰红","淡紫","棕黄",
                                                 "浅蓝","宝石蓝","酸橙色","金色",
                                                 "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝",
                                                 "海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                    float[] fltColor = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
                                                            33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46,47,48,
                                                            49, 50, 51, 52, 53, 54, 55 , 56};

                    // For example, 灰度-25% at index 14 becomes "15"; an unmatched strNew1 stays as
                    // given.
                    for (int i = 0; i < 40; i++)
                    {
                        if (strColorName[i].Trim() == strNew1.Trim())
                        {
                            strNew1 = fltColor[i].ToString();
                            break;
                        }
                    }


                    // Both corners are required even for a single cell, because the range is built
                    // from strStar and strEnd.
                    if (strStar.Length < 1 || strEnd.Length < 1)               //无独自元格
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    string strKsDot;                                      //开始XDot
                    string strKsRune;
                    string strJsDot;                                      //结束XDot
                    string strJsRune;

                    strKsDot = "";
                    strKsRune = "";
                    strJsDot = "";
                    strJsRune = "";

                    // The ref results serve only as the emptiness checks that follow.
                    GetXpoint(strStar, ref strKsDot, ref strKsRune);   //get开始的XDot和rune value
                    GetXpoint(strEnd, ref strJsDot, ref strJsRune);     //get结束的XDot和rune value


                    if (strKsDot.Length < 1 || strKsRune.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    if (strJsDot.Length < 1 || strJsRune.Length < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // Blank sheet text selects sheet 1; other text must parse as an integer.
                    int intSheet = 0;

                    if (strSheet.Trim().Length < 1)
                        intSheet = 1;
                    else
                        intSheet = Convert.ToInt32(strSheet);

                    Worksheet excelSheet = (Worksheet)book.Worksheets[intSheet];
                    // For a range of several cells, the edge borders below refer to the outer edge
                    // of the whole rectangle.
                    Range theRange = excelSheet.get_Range(strStar, strEnd);

                    if (theRange == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // strOld is matched without trimming, so stray spaces send it to default. In
                    // the default case biaozhi stays 0 and the rule passes without any comparison.
                    switch (strOld)
                    {
                        case "上边框":

                            if (theRange.Borders[XlBordersIndex.xlEdgeTop].ColorIndex.ToString() != strNew1)
                            {
                                biaozhi = 1;
                            }
                            break;
                        case "下边框":

                            if (theRange.Borders[XlBordersIndex.xlEdgeBottom].ColorIndex.ToString() != strNew1)
                            {
                                biaozhi = 1;
                            }
                            break;
                        case "左边框":

                            if (theRange.Borders[XlBordersIndex.xlEdgeLeft].ColorIndex.ToString() != strNew1)
                            {
                                biaozhi = 1;
                            }
                            break;
                        case "右边框":

                            if (theRange.Borders[XlBordersIndex.xlEdgeRight].ColorIndex.ToString() != strNew1)
                            {
                                biaozhi = 1;
                            }
                            break;
                        case "向下对角线":

                            // xlDiagonalDown is the line from each cell's top-left to its
                            // bottom-right; xlDiagonalUp in the next case runs the other way.
                            if (theRange.Borders[XlBordersIndex.xlDiagonalDown].ColorIndex.ToString() != strNew1)
                            {
                                biaozhi = 1;
                            }
                            break;
                        case "向上对角线":

                            if (theRange.Borders[XlBordersIndex.xlDiagonalUp].ColorIndex.ToString() != strNew1)
                            {
                                biaozhi = 1;
                            }
                            break;
                        default:
                            break;
                    }

                    // Only a mismatch in the chosen case sets the flag, so an unrecognised strOld
                    // still ends in fltScor.
                    if (biaozhi == 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // Reached when the chosen border matched or when no case applied.
                    return fltScor;

                }
                catch
                {
                    // Any COM or parsing error inside the try ends here and scores 0.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }

        /// <summary>
        /// 表格背后墙
        /// </summary>
        private float Biaoge_BeiJingQian(Workbook book, DataRow r)
        {
            //判断检查规则
            if (r == null)
            {
                // A null row fails before getruler runs, so no wall checks take place.
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                //get相关数据
                getruler(r);

                // Checks the back wall of the chart found from strStar. Its texture name, pattern
                // colour and background colour are each compared only when the rule supplies a
                // value.
                try
                {
                    // strStar locates the chart, so it is required; strEnd plays no part in this
                    // method.
                    if (strStar.Length < 1)               //无独自元格
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    string[] strColorName ={ "黑色","白色","红色","鲜绿",
                                                 "蓝色","黄色","粉红","青绿",
                                                 "深红","绿色","深蓝","深黄",
                                                 "紫色","青色","灰度-25%","灰色-50%",
                                                 "天蓝","浅青绿","浅绿","浅黄",
                                                 "淡蓝","玫瑰红","淡紫","棕黄",
                                                 "浅蓝","宝石蓝","酸橙色","金色",
                                                 "浅桔黄","桔黄","蓝-灰","灰度-50%","深灰蓝",
                                                 "海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"};
                    float[] fltColor = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
                                                            33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46,47,48,
                                                            49, 50, 51, 52, 53, 54, 55 , 56};

                    // strNew2 and strNew3 each go through the colour lookup separately; for
                    // example 深蓝 at index 10 becomes "11".
                    for (int i = 0; i < 40; i++)
                    {
                        if (strColorName[i].Trim() == strNew2.Trim())
                        {
                            strNew2 = fltColor[i].ToString();
                            break;
                        }
                    }

                    for (int i = 0; i < 40; i++)
                    {
                        if (strColorName[i].Trim() == strNew3.Trim())
                        {
                            strNew3 = fltColor[i].ToString();
                            break;
                        }
                    }



                    // Sheet selection works the same way: blank text selects sheet 1, and any
                    // other text must parse as an integer.
                    int intSheet = 0;

                    if (strSheet.Trim().Length < 1)
                        intSheet = 1;
                    else
                        intSheet = Convert.ToInt32(strSheet);

                    Worksheet excelSheet = (Worksheet)book.Worksheets[intSheet];
                    // The chart is looked up exactly as in Tubiao_LogoColor, and a null result
                    // fails the rule.
                    ChartObject chartObj = GetfirtChart(excelSheet, strStar);//获取图表

                    if (chartObj == null)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }

                    // strNew1 is not translated and is compared with Walls.Fill.TextureName as it
                    // stands, so the rule has to give the texture name in the form Excel reports
                    // it.
                    if (strNew1 != "")
                    {
                        if (chartObj.Chart.Walls.Fill.TextureName.ToString() != strNew1.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                    if (strNew2.Length > 1)
                    {
                        // PatternColorIndex comes back as an object and is compared as text with
                        // the translated index.
                        if (chartObj.Chart.Walls.Interior.PatternColorIndex.ToString() != strNew2.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                    // strNew3 is the second colour of the pattern, the background that
                    // Interior.ColorIndex holds; strNew2 is its foreground.
                    if (strNew3.Length > 1)
                    {
                        if (chartObj.Chart.Walls.Interior.ColorIndex.ToString() != strNew3.Trim())
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                    // Reached when every wall check that the rule supplied has matched.
                    return fltScor;
                }
                catch
                {
                    // Errors from the sheet index, the chart lookup or the Walls properties are
                    // all scored as failures here.
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
        }

        #endregion

    }
}
