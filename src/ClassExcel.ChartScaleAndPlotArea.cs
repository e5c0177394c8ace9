/*
 * Checks one rule row against a chart in an Excel workbook and returns the row's score when every
 * requested property matches, or zero otherwise. Both checker methods follow the same path:
 * getruler(r) runs with the row, the sheet index comes from strSheet, GetfirtChart picks a chart
 * by strStar, and strOld then selects which group of properties to compare. Chinese display names
 * in the rule are first translated through parallel lookup tables into the text Excel's objects
 * print, and every comparison is made on trimmed strings. Each mismatch, missing input or
 * exception calls WriteError with strBackError and strError and yields 0.
 */
using System;
using Microsoft.Office.Interop.Excel;
using office = Microsoft.Office.Core;
using Xls = Microsoft.Office.Interop.Excel;

namespace GalneRa
{
    partial class ClassExcel
    {
        /// <summary>
        /// 坐标轴属性检查之刻度
        /// </summary>
        float Tubiao_KeduMin(Workbook book, System.Data.DataRow r)
        {

            // A missing rule row cannot be checked, so it reports an error and scores zero before
            // getruler is ever called.
            if (r == null)
            {
                this.WriteError(this.strBackError, this.strError);

                return 0;
            }
            else
            {
                // getruler must run before anything else, since every check below reads strStar,
                // strSheet, strOld, strNew1, strNew2 and fltScor after this call.
                getruler(r);
                try
                {
                    // strStar is the chart selector passed to GetfirtChart, and an empty one fails
                    // at once. A null strStar would throw here and be caught below as a zero
                    // score.
                    if (strStar.Length < 1)
                    {
                        this.WriteError(this.strBackError, this.strError);

                        return 0;
                    }

                int intSheetIndex = 0;              //工作表
                // An empty sheet field selects the first sheet. Otherwise the text must parse as an
                // integer; a parse or indexing failure lands in the catch and scores zero.
                if (strSheet.Trim().Length < 1) intSheetIndex = 1;
                else intSheetIndex = Convert.ToInt32(strSheet);

                // Excel numbers its worksheets from 1, which is why the empty case uses 1. An
                // out-of-range number throws and lands in the catch.
                Worksheet sheet1 = (Worksheet)book.Worksheets[intSheetIndex];


                // If no chart is found, the row fails without throwing.
                ChartObject chart = GetfirtChart(sheet1, strStar);
                if (chart == null)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0;
                }

                // Only the primary value axis is examined. Category and secondary axes are never
                // checked here.
                Axis a1 = (Axis)chart.Chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);

                // strOld names the scale property and strNew1 holds its expected text. For
                // example, strOld "最大值" with strNew1 "100" passes only if MaximumScale prints as
                // "100". A strOld that matches no case skips the scale check entirely, leaving
                // only the display-unit check below.
                switch (strOld.Trim())
                {
                    case "最小值":
                        // MinimumScale is a double turned into text, so a rule value of "10"
                        // matches a minimum of 10 but "10.0" does not.
                        if (a1.MinimumScale.ToString().Trim() != strNew1.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);

                            return 0;
                        }


                        break;
                    case "最大值":
                        if (a1.MaximumScale.ToString().Trim() != strNew1.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;
                    case "主要刻度单位":
                        if (a1.MajorUnit.ToString().Trim() != strNew1.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;

                    case "次要刻度单位":
                        if (a1.MinorUnit.ToString().Trim() != strNew1.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;
                    // The crossing point is compared the same way, so strNew1 must be written as
                    // CrossesAt prints its number.
                    case "交叉":
                        if (a1.CrossesAt.ToString().Trim() != strNew1.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                        break;

                }
                // The display-unit check does not depend on strOld and runs whenever strNew2 is
                // non-blank, so one rule can test a scale value and the unit together.
                if (strNew2.Trim() != "")
                {
                    // The two arrays are parallel: the name at position i maps to the text at the
                    // same position. For example, "千" is at index 2 and becomes "xlThousands".
                    string[] DataName = { "无", "百", "千", "万", "十万", "百万", "千万", "亿", "十亿", "兆" };
                    string[] DataValue = { ((int)Xls.Constants.xlNone).ToString(), "xlHundreds", "xlThousands", "xlTenThousands", "xlHundredThousands", "xlMillions", "xlTenMillions", "xlHundredMillions", "xlThousandMillions", "xlMillionMillions" };
                    // The loop stops at the first match. With no match, strNew2 keeps its text.
                    for (int i = 0; i < 10; i++)
                    {
                        if (DataName[i].Trim() == strNew2.Trim())
                        {
                            // strNew2 is a member field, not a local, so the translated text
                            // replaces the rule value there and stays after this method returns.
                            strNew2 = DataValue[i].ToString();
                            break;
                        }
                    }


                    // DisplayUnit is an enum, so ToString() yields its member name, such as
                    // "xlThousands". This is why the table maps display names to enum names rather
                    // than to numbers, except "无", which has no member and prints as its number. A value not found in the table is compared as written, so a
                    // rule may also give the enum name directly.
                    if (a1.DisplayUnit.ToString().Trim() != strNew2.Trim())
                    {
                        this.WriteError(this.strBackError, this.strError);
                        return 0;
                    }
                }

                // Reaching here means every requested comparison matched, so the rule's full score
                // is awarded.
                return fltScor;
                }
                catch
                {
                    // Any exception, whether from parsing strSheet, indexing sheets or reading an
                    // axis property through COM, is swallowed and scored as zero with the same
                    // error report.
                    this.WriteError(this.strBackError, this.strError);

                    return 0;
                }
            }

        }

        /// <summary>
        /// 绘图区颜色
        /// </summary>
        float Tubiao_DrawingColor(Workbook book, System.Data.DataRow r)
        {
            // The entry checks match the scale method: no row, an empty chart selector, a bad
            // sheet number or a missing chart all score zero.
            if (r == null)
            {
                this.WriteError(this.strBackError, this.strError);

                return 0;
            }
            else
            {
                getruler(r);
                try
                {
                    if (strStar.Length < 1)
                    {
                        this.WriteError(this.strBackError, this.strError);

                        return 0;
                    }

                int intSheetIndex = 0;              //工作表
                if (strSheet.Trim().Length < 1) intSheetIndex = 1;
                else intSheetIndex = Convert.ToInt32(strSheet);

                Worksheet sheet1 = (Worksheet)book.Worksheets[intSheetIndex];
                ChartObject chart = GetfirtChart(sheet1, strStar);
                if (chart == null)
                {
                    this.WriteError(this.strBackError, this.strError);
                    return 0;
                }
                // strOld chooses between the plot-area fill ("区域") and its border ("边框"). Any
                // other value checks nothing and returns the full score.
                if (strOld.Trim() == "区域")
                {
                    // For the fill, strNew1 names the kind of fill and strNew2 the expected value.
                    // A kind that matches no case checks nothing.
                    switch (strNew1.Trim())
                    {
                        case "颜色":
                            // Colour names map by position to ColorIndex numbers. The numbers jump
                            // from 16 to 33, so position is the only link between the two arrays.
                            // For example, "红色" at index 2 becomes "3".
                            string[] strName = {
                                "黑色","白色","红色","鲜绿","蓝色","黄色","粉红","青绿",
                                "深红","绿色","深蓝","深黄","紫色","青色","灰度-25%","灰色-50%",
                                "天蓝","浅青绿","浅绿","浅黄","淡蓝","玫瑰红","淡紫","棕黄",
                                "浅蓝","宝石蓝","酸橙色","金色","浅桔黄","桔黄","蓝-灰","灰度-50%",
                                "深灰蓝","海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"
                            };
                            float[] intValue = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10,
                                              11, 12, 13, 14, 15, 16,
                                              33, 34, 35, 36, 37, 38, 39, 40, 41, 42,
                                              43, 44, 45, 46, 47, 48, 49, 50, 51, 52,
                                              53,54,55,56
                                             };
                            for (int i = 0; i < 40; i++)
                            {
                                if (strName[i].Trim() == strNew2.Trim())
                                {
                                    // A name not in the table is left as written, so a rule may
                                    // also give the ColorIndex number directly.
                                    strNew2 = intValue[i].ToString();

                                    break;
                                }
                            }

                            // The interior's ColorIndex is compared as text, so the translated "3"
                            // must equal its printed value exactly.
                            if (chart.Chart.PlotArea.Interior.ColorIndex.ToString().Trim() != strNew2.Trim())
                            {
                                this.WriteError(this.strBackError, this.strError);
                                return 0;
                            }

                            break;
                        case "渐变":

                            // Only the fill type is tested here. strNew2 is ignored, so any
                            // gradient passes.
                            if ((int)chart.Chart.PlotArea.Fill.Type != (int)office.MsoFillType.msoFillGradient)
                            {
                                this.WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                            break;
                        case "纹理":

                            // Texture names map by position to preset-texture enum member names,
                            // because PresetTexture prints as its member name. For example, "花岗岩"
                            // at index 7 becomes "msoTextureGranite".
                            string[] strName1 = {
                                 "新闻纸","再生纸","羊皮纸","信纸","绿色大理石","白色大理石","褐色大理石","花岗岩",
                                 "蓝色面巾纸","粉色面巾纸","紫色网格","花束","纸莎草纸","画布","斜纹布","编织物",
                                 "水滴","纸袋","鱼类化石","沙滩","软木塞","胡桃","栎木","深色木质"
                            };
                            string[] intValuestrName1 = {"msoTextureNewsprint","msoTextureRecycledPaper","msoTextureParchment","msoTextureStationery","msoTextureGreenMarble",
                                                         "msoTextureWhiteMarble","msoTextureBrownMarble","msoTextureGranite","msoTextureBlueTissuePaper","msoTexturePinkTissuePaper",
                                                         "msoTexturePurpleMesh","msoTextureBouquet","msoTexturePapyrus","msoTextureCanvas","msoTextureDenim","msoTextureWovenMat",
                                                         "msoTextureWaterDroplets","msoTexturePaperBag","msoTextureFishFossil","msoTextureSand","msoTextureCork","msoTextureWalnut",
                                                         "msoTextureOak","msoTextureMediumWood"
                            };

                            for (int i = 0; i < 24; i++)
                            {
                                if (strName1[i].Trim() == strNew2.Trim())
                                {
                                    strNew2 = intValuestrName1[i].ToString();

                                    break;
                                }
                            }
                            if (chart.Chart.PlotArea.Fill.PresetTexture.ToString().Trim() != strNew2.Trim())
                            {
                                this.WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                            break;
                        case "图案":
                            // Pattern names map by position to pattern enum member names, and the
                            // 48 entries are laid out in rows of eight. For example, "小网格" at
                            // index 7 becomes "msoPatternSmallGrid".
                            string[] strName2 ={"5%",	"50%",	"浅色下对角线",	"浅色竖线",	"下对角虚线",	"之字形",	"草皮",	"小网格",	
                                                "10%","60%","浅色上对角线","浅色横线","上对角虚线","波浪线","虚线网络","大网格",
                                                "20%","70%",	"深色下对角线",	"窄竖线",	"横虚线",	"对角砖形",	"点式菱形",	"小棋盘",
                                                "25%","75%","深色上对角线","窄横线","竖虚线","横向砖形",	"瓦形",	"大棋盘",
                                                "30%","80%","宽下对角线","深色竖线","小纸屑","编织物",	"棚架",	"轮廊式菱形",
                                                "40%","90%","宽上对角线","深色横线","大纸屑","苏格兰方格呢","球体","实心菱形"};
                            string[] intValue1 = {"msoPattern5Percent","msoPattern50Percent","msoPatternLightDownwardDiagonal","msoPatternLightVertical","msoPatternDashedDownwardDiagonal",
                                                  "msoPatternZigZag",	"msoPatternDivot",	"msoPatternSmallGrid",	"msoPattern10Percent","msoPattern60Percent","msoPatternLightUpwardDiagonal",
                                                  "msoPatternLightHorizontal","msoPatternDashedUpwardDiagonal","msoPatternWave","msoPatternDottedGrid","msoPatternLargeGrid","msoPattern20Percent",
                                                  "msoPattern70Percent","msoPatternDarkDownwardDiagonal","msoPatternNarrowVertical","msoPatternDashedHorizontal","msoPatternDiagonalBrick",
                                                  "msoPatternDottedDiamond","msoPatternSmallCheckerBoard","msoPattern25Percent","msoPattern75Percent","msoPatternDarkUpwardDiagonal","msoPatternNarrowHorizontal",
                                                   "msoPatternDashedVertical","msoPatternHorizontalBrick","msoPatternShingle","msoPatternLargeCheckerBoard","msoPattern30Percent","msoPattern80Percent",
                                                   "msoPatternWideDownwardDiagonal","msoPatternDarkVertical","msoPatternSmallConfetti","msoPatternWeave","msoPatternTrellis","msoPatternOutlinedDiamond",
                                                   "msoPattern40Percent","msoPattern90Percent","msoPatternWideUpwardDiagonal","msoPatternDarkHorizontal","msoPatternLargeConfetti","msoPatternPlaid",
                                                   "msoPatternSphere","msoPatternSolidDiamond"};
                            for (int i = 0; i < 48; i++)
                            {
                                if (strName2[i].Trim() == strNew2.Trim())
                                {
                                    strNew2 = intValue1[i].ToString();

                                    break;
                                }
                            }
                            // As with textures, an unmatched name is compared as written against
                            // the member name that Pattern prints.
                            if (chart.Chart.PlotArea.Fill.Pattern.ToString().Trim() != strNew2.Trim())
                            {
                                this.WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                            break;
                    }


                }
                else if (strOld.Trim() == "边框")
                {
                    // Each of the three border properties is checked only when its field is
                    // non-blank: strNew1 for colour, strNew2 for line style and strNew3 for
                    // weight. All checks given must pass.
                    if (strNew1.Trim() != "")
                    {
                        string[] strName = {
                                "黑色","白色","红色","鲜绿","蓝色","黄色","粉红","青绿",
                                "深红","绿色","深蓝","深黄","紫色","青色","灰度-25%","灰色-50%",
                                "天蓝","浅青绿","浅绿","浅黄","淡蓝","玫瑰红","淡紫","棕黄",
                                "浅蓝","宝石蓝","酸橙色","金色","浅桔黄","桔黄","蓝-灰","灰度-50%",
                                "深灰蓝","海绿","深绿","橄榄绿","褐色","梅红","靛蓝","灰色-80%"
                            };
                        float[] intValue = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10,
                                              11, 12, 13, 14, 15, 16,
                                              33, 34, 35, 36, 37, 38, 39, 40, 41, 42,
                                              43, 44, 45, 46, 47, 48, 49, 50, 51, 52,
                                              53,54,55,56
                                             };
                        for (int i = 0; i < 40; i++)
                        {
                            // Here the colour name comes from strNew1 rather than strNew2, and the
                            // translated number overwrites that field.
                            if (strName[i].Trim() == strNew1.Trim())
                            {
                                strNew1 = intValue[i].ToString();

                                break;
                            }
                        }

                        if (chart.Chart.PlotArea.Border.ColorIndex.ToString().Trim() != strNew1.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                    }

                    if (strNew2.Trim() != "")
                    {
                        // The rule gives line style as a number from 1 to 8, which maps by
                        // position to the text the border's LineStyle prints. For example, "2"
                        // becomes "-4115". A float such as 2 prints as "2", so the rule must use
                        // plain integers.
                        float[] strName4 = { 1, 2, 3, 4, 5, 6, 7, 8 };
                        string[] intValue4 = { "1", "-4115", "-4118", "4", "5", "-4125", "-4126", "-4124" };
                        for (int i = 0; i < 8; i++)
                        {
                            if (strName4[i].ToString().Trim() == strNew2.Trim())
                            {
                                strNew2 = intValue4[i].ToString();

                                break;
                            }
                        }


                        if (chart.Chart.PlotArea.Border.LineStyle.ToString().Trim() != strNew2.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }

                    }
                    if (strNew3.Trim() != "")
                    {
                        float[] strName3 = { 1, 2, 3, 4 };
                        // Weight is given as 1 to 4 and mapped the same way, so "3" becomes
                        // "-4138". Any other text is compared unchanged.
                        string[] intValue3 = { "1", "2", "-4138", "4" };
                        for (int i = 0; i < 4; i++)
                        {
                            if (strName3[i].ToString().Trim() == strNew3.Trim())
                            {
                                strNew3 = intValue3[i].ToString();

                                break;
                            }
                        }

                        if (chart.Chart.PlotArea.Border.Weight.ToString().Trim() != strNew3.Trim())
                        {
                            this.WriteError(this.strBackError, this.strError);
                            return 0;
                        }
                    }

                }

                // Every requested fill or border comparison matched, so the rule's score is
                // returned.
                return fltScor;
                }
                catch
                {
                    // Any exception, from parsing the sheet number or from the chart's COM
                    // objects, is swallowed and scored as zero.
                    this.WriteError(this.strBackError, this.strError);

                    return 0;
                }
            }

        }
    }
}
