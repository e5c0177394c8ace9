/*
 * Grades a Word document against one rule row per call: each method takes an Interop Document and
 * a DataRow, calls getruler(r), and then reads the rule fields strStar, strEnd, strOld, strNew1,
 * strNew2, strNew3 and fltScor. It checks table cells, paragraph text, the package XML from
 * WordOpenXML, shapes or named styles against those fields. A method returns fltScor when its
 * check passes; otherwise it calls WriteError with strBackError and strError and returns 0.
 * Several methods write a translated value back into the shared field strNew1, so later readers of
 * that field in the same pass see the Word enum name or point value instead of the Chinese word.
 */
using System;
using System.Data;
using System.Linq;

namespace GalneRa
{
    partial class ClassWord
    {
        #region Word评分

        #region Word评分
        /// <summary>
        /// 表中文字垂直对齐方式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_Chuizhidq(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Without a rule row nothing can be compared, so the method fails at once, as every
            // failure below does, by reporting through WriteError and returning 0.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every rule field read below (strStar, strEnd, strNew1, fltScor) is read only after
            // this call, so it has to stay first.
            getruler(r);


            // Word's Tables collection is 1-based, so with no table at all every index in the
            // loops would fail; this guard rejects the document early.
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            char[] cc = "-".ToCharArray();

            // strStar and strEnd address cells as "table-row-column", for example "1-2-1" for
            // table 1, row 2, column 1.
            string[] s1 = strStar.Split(cc);

            string[] s2 = strEnd.Split(cc);

            // Each address must split into exactly three parts; "1-2" or "1-2-1-1" fails here.
            if (s1.Length != 3 || s2.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }

            bool p1;                    //返回值
            p1 = true;                  //返回值
            // Each part of the end must be at least the matching part of the start. These
            // conversions run outside the try block, so a non-numeric part throws out of the
            // method instead of scoring 0.
            if (System.Convert.ToInt32(s2[0]) < System.Convert.ToInt32(s1[0]) || System.Convert.ToInt32(s2[1]) < System.Convert.ToInt32(s1[1]) || System.Convert.ToInt32(s2[2]) < System.Convert.ToInt32(s1[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }

            string optStyle = "";

            // The cell's VerticalAlignment is compared through ToString, which yields the
            // WdCellVerticalAlignment member name, so the Chinese word is first mapped to that
            // name.
            if (strNew1 == "顶端对齐")
                optStyle = "wdCellAlignVerticalTop";
            if (strNew1 == "居中")
                optStyle = "wdCellAlignVerticalCenter";
            if (strNew1 == "底端对齐")
                optStyle = "wdCellAlignVerticalBottom";

            // A word other than the three alignments leaves optStyle empty and the rule fails
            // without touching any cell.
            if (optStyle == "")
            {
                WriteError(strBackError, strError);
                return 0;
            }

            try
            {
                // The three loops cover a rectangular block in each table from s1[0] to s2[0]; for
                // "1-2-1" to "1-3-2" they check cells (2,1), (2,2), (3,1) and (3,2) of table 1.
                for (int i = System.Convert.ToInt32(s1[0]); i <= System.Convert.ToInt32(s2[0]); i++)
                {
                    for (int j = System.Convert.ToInt32(s1[1]); j <= System.Convert.ToInt32(s2[1]); j++)
                    {
                        for (int k = System.Convert.ToInt32(s1[2]); k <= System.Convert.ToInt32(s2[2]); k++)
                        {
                            if (doc.Tables[i].Cell(j, k).VerticalAlignment.ToString() != optStyle)
                            {
                                p1 = false;
                                // This break leaves only the column loop; p1 stays false, so the
                                // method returns 0 whatever the remaining cells hold.
                                break;
                            }
                        }
                    }
                }
                // p1 is true only when every visited cell had the requested alignment.
                if (p1)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }


        }
        #endregion


        /// <summary>
        /// 表中文字字形评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_WenZhizx(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // A missing rule row fails immediately, as in the other table rules.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // The rule fields must be loaded before strStar, strEnd and strNew1 are split or
            // compared.
            getruler(r);
            char[] cc = "-".ToCharArray();
            string[] s1 = strStar.Split(cc);
            string[] s2 = strEnd.Split(cc);
            // Start and end must each be a three-part "table-row-column" address.
            if (s1.Length != 3 || s2.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every part of the end must be at least the matching part of the start; these
            // conversions sit outside the try.
            if (System.Convert.ToInt32(s2[0]) < System.Convert.ToInt32(s1[0]) || System.Convert.ToInt32(s2[1]) < System.Convert.ToInt32(s1[1]) || System.Convert.ToInt32(s2[2]) < System.Convert.ToInt32(s1[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // An empty or blank expected style cannot be tested, so the rule fails.
            if (strNew1.Trim() == "")
            {
                WriteError(strBackError, strError);
                return 0;
            }
            try
            {
                // Visits the same rectangular block of cells as the alignment rule: table range,
                // then rows, then columns.
                for (int i = System.Convert.ToInt32(s1[0]); i <= System.Convert.ToInt32(s2[0]); i++)
                {
                    for (int j = System.Convert.ToInt32(s1[1]); j <= System.Convert.ToInt32(s2[1]); j++)
                    {
                        for (int k = System.Convert.ToInt32(s1[2]); k <= System.Convert.ToInt32(s2[2]); k++)
                        {
                            // A trimmed strNew1 that matches none of the four cases performs no
                            // check in any cell, so the loops finish and fltScor is returned.
                            switch (strNew1.Trim())
                            {
                                case "常规":
                                    // Word reports Font.Bold and Font.Italic as 0 for off, -1 for
                                    // on and another value for a mixed range; "常规" demands both
                                    // exactly 0 in the cell.
                                    if (doc.Tables[i].Cell(j, k).Range.Font.Bold == 0 && doc.Tables[i].Cell(j, k).Range.Font.Italic == 0)
                                        break;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "倾斜":
                                    // Italic below zero means -1, fully italic; bold is not
                                    // examined, so bold italic text also passes "倾斜".
                                    if (doc.Tables[i].Cell(j, k).Range.Font.Italic < 0)
                                        break;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "加粗":
                                    // Only bold is tested here; italic may be either way.
                                    if (doc.Tables[i].Cell(j, k).Range.Font.Bold < 0)
                                        break;
                                    else
                                    {
                                        WriteError(strBackError, strError);
                                        return 0;
                                    }
                                case "加粗倾斜":
                                    // Both must be -1; a cell with mixed bold or italic fails.
                                    if (doc.Tables[i].Cell(j, k).Range.Font.Bold < 0 && doc.Tables[i].Cell(j, k).Range.Font.Italic < 0)
                                        break;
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
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

            // Reached only when no cell broke the rule inside the loops.
            return fltScor;
        }
        /// <summary>
        /// 表中文字字号评分：strStar到strEnd（"表-行-列"）每个单元格的字号等于strNew1（"小四"等字号名或磅数）
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_WenZhizh(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // The rule fields, including strNew1, must be loaded before the size lookup.
            getruler(r);
            try
            {
                // 同Wenben_zihao的字号表
                string[] str_ch = new string[] { "初号", "小初", "一号", "小一", "二号", "小二", "三号", "小三", "四号", "小四", "五号", "小五", "六号", "小六", "七号", "八号" };
                // str_ch and str_eng are parallel: each Chinese size name sits at the same index
                // as its point size, so "小四" at index 9 maps to 12.
                float[] str_eng = new float[] { 42, 36, 26, 24, 22, 18, 16, 15, 14, 12, 10.5f, 9, 7.5f, 6.5f, 5.5f, 5 };
                // A name in the table gives its point size; anything else is parsed as points, so
                // "10.5" gives 10.5, and a non-numeric value throws into the catch and scores 0.
                float fltSize = Array.IndexOf(str_ch, strNew1) >= 0 ? str_eng[Array.IndexOf(str_ch, strNew1)] : System.Convert.ToSingle(strNew1);
                // The predicate compares each cell's Font.Size exactly with fltSize; the score is
                // returned only when TableCells reports true for the whole check.
                if (TableCells(doc, (c, i, j) => System.Convert.ToSingle(c.Range.Font.Size) == fltSize))
                {
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                // Also catches a failed conversion of strNew1 or of a cell's size.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 表中文字颜色评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_WenZhiys(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            try
            {

                // str_eng and str_ch are parallel 34-entry lists: the Word color member name at
                // index i belongs to the Chinese color name at the same index.
                string[] str_eng = {
                                       "wdColorBlack",          //黑色  
                                       "wdColorBlue",           //蓝色
                                       "wdColorBlueGray",       //蓝-灰
                                       "wdColorBrightGreen",    //鲜绿色 
                                       "wdColorBrown",          //褐色
                                       "wdColorDarkBlue",       //深蓝
                                       "wdColorDarkGreen",      //深绿
                                       "wdColorDarkRed",       //深红
                                       "wdColorDarkTeal",       //深灰蓝
                                       "wdColorDarkYellow",     //深黄
                                       "wdColorAqua",           //水绿色
                                       "wdColorGold",           //金色
                                       "wdColorGreen",          //绿色
                                       "wdColorIndigo",         //靛青
                                       "wdColorLavender",       //淡紫 
                                       "wdColorLightBlue",      //浅蓝
                                       "wdColorLightGreen",     //浅绿 
                                       "wdColorLightOrange",    //浅桔黄
                                       "wdColorLightTurquoise", //浅青绿
                                       "wdColorLightYellow",    //浅黄
                                       "wdColorOliveGreen",     //橄榄绿
                                       "wdColorOrange",         //桔黄色
                                       "wdColorPaleBlue",       //淡蓝色
                                       "wdColorPink",           //粉红色
                                       "wdColorPlum",           //梅红
                                       "wdColorRed",            //红色
                                       "wdColorRose",           //玫瑰红
                                       "wdColorSeaGreen",       //海绿
                                       "wdColorSkyBlue",        //天蓝
                                       "wdColorTeal",           //青色
                                       "wdColorTurquoise",      //青绿色
                                       "wdColorViolet",         //紫色 
                                       "wdColorWhite",         //白色
                                       "wdColorYellow"          // 黄色
                                   };
                // The lookup below stops at the first match.
                string[] str_ch = {
                                      "黑色",
                                       "蓝色",         
                                       "蓝-灰",     
                                       "鲜绿色",   
                                       "褐色",        
                                       "深蓝",       
                                       "深绿",   
                                       "深红",      
                                       "深灰蓝",  
                                       "深黄",    
                                       "水绿色",      
                                       "金色",       
                                       "绿色",      
                                       "靛青",     
                                       "淡紫",     
                                       "浅蓝",      
                                       "浅绿",    
                                       "浅桔黄",   
                                       "浅青绿",    
                                       "浅黄",    
                                       "橄榄绿",     
                                       "桔黄色",     
                                       "淡蓝色",    
                                       "粉红色",      
                                       "梅红",        
                                       "红色",       
                                       "玫瑰红",     
                                       "海绿",     
                                       "天蓝",     
                                       "青色",     
                                       "青绿色",    
                                       "紫色",      
                                       "白色",      
                                       "黄色" 
                                   };
                string str2;
                // Unlike the other rules, a missing rule row here returns 0 without calling
                // WriteError.
                if (r == null)
                    return 0;
                getruler(r);
                // With no table any table index below would fail, so the rule is rejected first.
                if (doc.Tables.Count < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                char[] cl = "-".ToCharArray();
                // Start and end are "table-row-column" addresses and must split into three parts
                // each.
                string[] s1 = strStar.Split(cl);
                string[] s2 = strEnd.Split(cl);
                if (s1.Length != 3 || s2.Length != 3)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                // Every end part must be at least its start part, or no cell range exists.
                if (System.Convert.ToInt32(s2[0]) < System.Convert.ToInt32(s1[0]) || System.Convert.ToInt32(s2[1]) < System.Convert.ToInt32(s1[1]) || System.Convert.ToInt32(s2[2]) < System.Convert.ToInt32(s1[2]))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                str2 = "";
                // The bound 34 matches the length of both color lists; the matching English member
                // name becomes str2.
                for (int i = 0; i < 34; i++)
                {
                    if (str_ch[i] == strNew1.Trim())
                    {
                        str2 = str_eng[i];
                        break;
                    }
                }
                // An unknown color name leaves str2 empty and fails before any cell is read.
                if (str2 == "")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Walks the same rectangular block of cells as the other table rules, leaving on
                // the first failing cell.
                for (int i = System.Convert.ToInt32(s1[0]); i <= System.Convert.ToInt32(s2[0]); i++)
                {
                    for (int j = System.Convert.ToInt32(s1[1]); j <= System.Convert.ToInt32(s2[1]); j++)
                    {
                        for (int k = System.Convert.ToInt32(s1[2]); k <= System.Convert.ToInt32(s2[2]); k++)
                        {
                            // strOld "非" inverts the test: every cell must not have the named
                            // color, and one cell with it fails the rule.
                            if (strOld == "非")
                            {
                                // Font.Color.ToString() gives the WdColor member name for a named
                                // color; a color with no named member prints as a number and never
                                // equals a name.
                                if (doc.Tables[i].Cell(j, k).Range.Font.Color.ToString() == str2)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                if (doc.Tables[i].Cell(j, k).Range.Font.Color.ToString() != str2)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }
                            }
                        }
                    }
                }
                // Every visited cell passed the positive or the negated color test.
                return fltScor;

            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 表中文字方向评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Biaoge_WenZhifx(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // A missing rule row returns 0 here without calling WriteError.
            if (r == null)
                return 0;
            getruler(r);
            // Table indexes below are 1-based, so a document without tables fails at once.
            if (doc.Tables.Count < 1)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            char[] cc = "-".ToCharArray();
            // Both addresses must have the form "table-row-column".
            string[] s1 = strStar.Split(cc);
            string[] s2 = strEnd.Split(cc);
            if (s1.Length != 3 || s2.Length != 3)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Each end part must be at least the start part.
            if (System.Convert.ToInt32(s2[0]) < System.Convert.ToInt32(s1[0]) || System.Convert.ToInt32(s2[1]) < System.Convert.ToInt32(s1[1]) || System.Convert.ToInt32(s2[2]) < System.Convert.ToInt32(s1[2]))
            {
                WriteError(strBackError, strError);
                return 0;
            }

            try
            {

                // strEString and strCString are parallel: each Chinese direction word sits at the
                // index of its WdTextOrientation member name.
                string[] strEString = new string[] { "wdTextOrientationDownward", "wdTextOrientationHorizontal", "wdTextOrientationHorizontalRotatedFarEast", "wdTextOrientationUpward", "wdTextOrientationVerticalFarEast" };
                string[] strCString = new string[] { "右", "上", "下", "左", "中" };
                // The match overwrites the shared field strNew1 with the enum name; a word not in
                // the list stays as it is and is compared raw against the orientation name.
                for (int s = 0; s < 5; s++)
                {
                    if (strCString[s] == strNew1.Trim())
                    {
                        strNew1 = strEString[s];
                        break;
                    }
                }
                for (int i = System.Convert.ToInt32(s1[0]); i <= System.Convert.ToInt32(s2[0]); i++)
                {
                    for (int j = System.Convert.ToInt32(s1[1]); j <= System.Convert.ToInt32(s2[1]); j++)
                    {
                        for (int k = System.Convert.ToInt32(s1[2]); k <= System.Convert.ToInt32(s2[2]); k++)
                        {

                            // Range.Orientation.ToString() yields the member name, so each cell
                            // must equal the mapped strNew1 exactly.
                            if (doc.Tables[i].Cell(j, k).Range.Orientation.ToString() != strNew1)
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
            // Reached only when every cell in the block had the expected orientation.
            return fltScor;
        }
        /// <summary>
        /// 文本替换评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Wenben_tihuan(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            // Without a rule row the replacement cannot be checked.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            // Counts strOld and strNew1 in stud between the positions given by strStar and strEnd;
            // these conversions have no try, so non-numeric bounds throw to the caller.
            int Iold = StringCount(stud, System.Convert.ToInt32(strStar), System.Convert.ToInt32(strEnd), strOld);
            int INew = StringCount(stud, System.Convert.ToInt32(strStar), System.Convert.ToInt32(strEnd), strNew1);
            // A replacement counts as done only when the old text no longer appears and the new
            // text appears at least once; for example 0 and 3 scores, while 1 and 3 does not.
            if (Iold == 0 && INew > 0)
                return fltScor;
            WriteError(strBackError, strError);
            return 0;
        }
        /// <summary>
        /// 第strStar至strEnd段（strEnd为0或超出段落数时到末段）的文字连在一起
        /// </summary>
        private string ParagraphsText(Microsoft.Office.Interop.Word.Document doc)
        {
            // No try here: a non-numeric strStar or strEnd throws to the calling rule, whose catch
            // turns it into 0.
            int intStar = System.Convert.ToInt32(strStar.Trim());
            int intEnd = System.Convert.ToInt32(strEnd.Trim());
            // An end of 0 or one past the last paragraph is clamped to the last paragraph; with 10
            // paragraphs, "3" and "0" give paragraphs 3 to 10.
            if (intEnd == 0 || intEnd > doc.Paragraphs.Count)
                intEnd = doc.Paragraphs.Count;
            string strText = "";
            // Paragraphs are 1-based; a start above the end gives an empty string, and a start of
            // 0 or past the count throws.
            for (int i = intStar; i <= intEnd; i++)
                strText += doc.Paragraphs[i].Range.Text;
            return strText;
        }
        /// <summary>
        /// 文本内容评分：第strStar至strEnd段（strEnd为0到末段）的文字，不计空格和大小写，须含strNew1；strOld为"不包含"时须不含
        /// </summary>
        private float Wenben_NeiRong(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strStar, strEnd, strNew1 and strOld are read only after this call.
            getruler(r);
            try
            {
                // The document side loses case, spaces and paragraph marks, the expected side only
                // case and spaces, so "Hello World" matches a range whose text is
                // "hello\rworld\r". An empty strNew1 is contained in any text.
                bool boolHas = ParagraphsText(doc).ToLower().Replace(" ", "").Replace("\r", "").Contains(strNew1.ToLower().Replace(" ", ""));
                // strOld "不包含" turns the test into absence; any other strOld value requires
                // presence.
                if (strOld == "不包含" ? !boolHas : boolHas)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 文本内容（含空格）评分：同Wenben_NeiRong，但空格照原样比较，strNew1须连同其中的空格出现（strOld为"不包含"时须不出现）
        /// </summary>
        private float Wenben_NeiRong_KB(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // The rule fields must be loaded before ParagraphsText reads strStar and strEnd.
            getruler(r);
            try
            {
                // Only case is ignored here; spaces and paragraph marks stay, so text spanning two
                // paragraphs matches only if strNew1 carries the "\r" between them.
                bool boolHas = ParagraphsText(doc).ToLower().Contains(strNew1.ToLower());
                if (strOld == "不包含" ? !boolHas : boolHas)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 文本内容标记索引项评分：文档中标为索引项（XE域）的文字strOld至少有strNew1处（strNew1空则1处）
        /// </summary>
        private float Wenben_NeiRong_SYX(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld names the indexed text and strNew1 the required count.
            getruler(r);
            try
            {
                // 域代码形如 XE "文字"，去掉空格和引号后数"XE文字"出现的次数
                string strXML = doc.WordOpenXML.ToString().Replace(" ", "").Replace("&quot;", "").Replace("\"", "");
                // An empty strOld always fails; otherwise the occurrence count must reach strNew1,
                // or 1 when strNew1 is empty, and a non-numeric strNew1 throws into the catch.
                if (strOld != "" && StringCount(strXML, "XE" + strOld.Replace(" ", "")) >= (strNew1 == "" ? 1 : System.Convert.ToInt32(strNew1)))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 段落标记评分：手动换行符都已换成段落标记，文档中不再有手动换行符；strNew1非空时段落数至少为strNew1
        /// </summary>
        private float Wenben_DuanLuoBiaoJi(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // 手动换行符是不带类型或类型为textWrapping的<w:br/>，分页符、分栏符带别的类型不算
                string strXML = doc.WordOpenXML.ToString().ToLower().Replace(" ", "");
                // A bare <w:br/> or a text-wrapping break fails; <w:br w:type="page"/> contains
                // neither pattern and passes. With strNew1 "5", a document of 4 paragraphs also
                // fails.
                if (strXML.Contains("<w:br/>") || strXML.Contains("<w:brw:type=\"textwrapping\"") || (strNew1 != "" && doc.Paragraphs.Count < System.Convert.ToInt32(strNew1)))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 图片大小评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Picture_Size(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // The XML is lowercased and stripped of spaces, but strOld is only lowercased, so
                // an expected fragment must be written without spaces to match.
                if (doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strOld.ToLower()))
                {
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;

            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 图片插入评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Picture_ChaRu(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            // A non-empty strNew3 switches to counting inline pictures: the count must equal
            // strNew3 exactly, and a non-numeric strNew3 throws, since this method has no try.
            if (strNew3 != "")
            {
                if (doc.InlineShapes.Count == System.Convert.ToInt32(strNew3))
                {
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            else
            {
                // Otherwise at least one floating shape must exist in doc.Shapes before anything
                // else is tested.
                if (doc.Shapes.Count > 0)
                {
                    if (strNew2 != "")
                    {
                        // When strNew2 is given, the test becomes a case- and space-insensitive
                        // search of the package XML for that fragment.
                        if (doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strNew2.ToLower().Replace(" ", "")))
                        {
                            return fltScor;
                        }
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // strNew1 is the 1-based index of the shape to inspect, boxed as object
                    // because Shapes.Range takes its index by reference.
                    object p1 = System.Convert.ToInt32(strNew1);
                    if (strOld == "图片")
                    {
                        // The shape's type must print as msoPicture; a text box or drawn shape at
                        // that index fails.
                        if (doc.Shapes.Range(ref p1).Type.ToString() == "msoPicture")
                        {
                            return fltScor;
                        }
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    else
                    {
                        if (doc.Shapes.Range(ref p1).Type.ToString() == "msoPicture")
                        {
                            return fltScor;
                        }
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 图片格式-文字环绕评分：文档中有图片的环绕方式为strNew1（嵌入型、四周型、紧密型、穿越型、上下型、衬于文字下方、浮于文字上方）
        /// </summary>
        private float Yemian_PicForMatHR(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // strHR1 and strHR2 are parallel: each wrapping name sits at the index of the
                // lowercased XML marker that identifies it.
                string[] strHR1 = { "嵌入型", "四周型", "紧密型", "穿越型", "上下型", "衬于文字下方", "浮于文字上方" };
                string[] strHR2 = { "<wp:inline", "<wp:wrapsquare", "<wp:wraptight", "<wp:wrapthrough", "<wp:wraptopandbottom", "behinddoc=\"1\"", "behinddoc=\"0\"" };
                // An unknown wrapping name gives -1, which keeps the loop below from running, so
                // the rule fails.
                int k = Array.IndexOf(strHR1, strNew1);
                // The whole package is lowercased, so markers such as behindDoc are searched in
                // lowercase.
                string strXML = doc.WordOpenXML.ToString().ToLower();
                // 逐个<w:drawing>看，只算其中是图片(pic:pic)的；衬于、浮于文字还须不环绕(wrapNone)
                for (int a = strXML.IndexOf("<w:drawing>"); a >= 0 && k >= 0; a = strXML.IndexOf("<w:drawing>", a + 1))
                {
                    // Cuts one drawing from its opening tag up to its closing tag so markers from
                    // other drawings cannot leak into the test.
                    string strDraw = strXML.Substring(a, strXML.IndexOf("</w:drawing>", a) - a);
                    // Only drawings containing a picture count. For "四周型", k is 1 and the drawing
                    // needs <wp:wrapsquare; for k 5 or 6 the behinddoc value alone is not enough,
                    // and <wp:wrapnone must also be present. The first matching picture scores.
                    if (strDraw.Contains("<pic:pic") && strDraw.Contains(strHR2[k]) && (k < 5 || strDraw.Contains("<wp:wrapnone")))
                        return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 图片格式-映像评分：文档中有图片设了映像效果；strNew1非空时该图片的XML（去空格、引号和斜杠，小写）还须含strNew1
        /// </summary>
        private float Yemian_PicForMatYinXiang(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                // The lowercased package XML is scanned drawing by drawing, as in the wrapping
                // rule.
                string strXML = doc.WordOpenXML.ToString().ToLower();
                // Each pass starts one character after the last drawing found, so every
                // <w:drawing> is visited in turn.
                for (int a = strXML.IndexOf("<w:drawing>"); a >= 0; a = strXML.IndexOf("<w:drawing>", a + 1))
                {
                    string strDraw = strXML.Substring(a, strXML.IndexOf("</w:drawing>", a) - a);
                    // Needs a picture with a reflection element; an empty strNew1 is contained in
                    // any string, so the reflection alone suffices. Spaces, quotes and slashes are
                    // removed from the drawing, so attribute text like dist="0" is matched as
                    // dist=0.
                    if (strDraw.Contains("<pic:pic") && strDraw.Contains("<a:reflection") && strDraw.Replace(" ", "").Replace("\"", "").Replace("/", "").Contains(strNew1.ToLower().Replace(" ", "")))
                        return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 对象-形状评分：文档中插入了形状（浮动图形）；strOld非空时须有预设形状为strOld（如rect、ellipse）的形状
        /// </summary>
        private float Object_XinZHuan(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld, which holds the preset shape name, is read only after this call.
            getruler(r);
            try
            {
                // 形状在XML中是<wps:wsp>，其预设几何为<a:prstGeom prst="...">
                string strXML = doc.WordOpenXML.ToString();
                // doc.Shapes.Count is tested before each pass, so a document without floating
                // shapes never enters the loop and fails.
                for (int a = strXML.IndexOf("<wps:wsp"); a >= 0 && doc.Shapes.Count > 0; a = strXML.IndexOf("<wps:wsp", a + 1))
                {
                    // An empty strOld accepts the first shape found; otherwise that shape's own
                    // markup must contain prst="strOld", for example prst="ellipse".
                    if (strOld == "" || strXML.Substring(a, strXML.IndexOf("</wps:wsp>", a) - a).Contains("prst=\"" + strOld + "\""))
                        return fltScor;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }

        /// <summary>
        /// Word文本字号评判
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Wenben_zihao(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strNew1, strOld, strNew3, strStar and strEnd are read only after this call.
            getruler(r);
            try
            {
                // The lists are parallel: the first 15 entries are point sizes written as text,
                // the rest Chinese size names, each with its point value at the same index.
                string[] str_ch = new string[] { "8", "9", "10", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72", "初号", "小初", "一号", "小一", "二号", "小二", "三号", "小三", "四号", "小四", "五号", "小五", "六号", "小六", "七号", "八号" };
                float[] str_eng = new float[] { 8, 9, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72, 42, 36, 26, 24, 22, 18, 16, 15, 14, 12, 10.5f, 9, 7.5f, 6.5f, 5.5f, 5 };
                // A match overwrites the shared field strNew1 with the point value as text, so
                // "小四" becomes "12" and "五号" becomes "10.5"; unmatched input is left for the
                // numeric comparisons.
                for (int i = 0; i < 31; i++)
                {
                    if (str_ch[i].Trim() == strNew1.Trim())
                    {
                        strNew1 = str_eng[i].ToString();
                        break;
                    }
                }
                int intStar = System.Convert.ToInt32(strStar.Trim());
                int intEnd = System.Convert.ToInt32(strEnd.Trim());
                bool boolReturn = true;
                // In "无定位" mode the paragraph is found by content: the first paragraph between
                // intStar and intEnd whose text contains strNew3 decides the result.
                if (strOld.Replace(" ", "") == "无定位")
                {
                    if (intEnd == 0)
                    {
                        // An end of 0 means search to the last paragraph.
                        intEnd = doc.Paragraphs.Count;
                    }
                    for (int i = intStar; i <= intEnd; i++)
                    {
                        // Case, spaces and paragraph marks are ignored on the document side; only
                        // case and spaces on strNew3.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "").Contains(strNew3.ToLower().Replace(" ", "")))
                        {
                            // The found paragraph's size is compared numerically, so "10.5" equals
                            // 10.5; either way the search stops at this paragraph.
                            if (!(System.Convert.ToDouble(doc.Paragraphs[i].Range.Font.Size.ToString()) == System.Convert.ToDouble(strNew1)))
                            {
                                boolReturn = false;
                                break;
                            }
                            else
                            {
                                boolReturn = true;
                                break;
                            }
                        }
                        else
                            boolReturn = false;
                    }

                }
                else if (strOld.Replace(" ", "") == "无定位段落")
                {
                    // "无定位段落" works like "无定位" but demands the whole paragraph text to equal
                    // strNew3 instead of containing it.
                    if (intEnd == 0)
                    {
                        intEnd = doc.Paragraphs.Count;
                    }
                    for (int i = intStar; i <= intEnd; i++)
                    {
                        // Paragraphs before the first equal one set boolReturn false, so no match
                        // at all leaves the rule failed.
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Replace("\r", "").ToString() == strNew3.ToLower().Replace(" ", ""))
                        {
                            if (!(System.Convert.ToDouble(doc.Paragraphs[i].Range.Font.Size.ToString()) == System.Convert.ToDouble(strNew1)))
                            {
                                boolReturn = false;
                                break;
                            }
                            else
                            {
                                boolReturn = true;
                                break;
                            }
                        }
                        else
                            boolReturn = false;
                    }
                }
                else
                {
                    // In positional mode the end must not exceed the paragraph count.
                    if (doc.Paragraphs.Count < intEnd)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // The range must be ordered and the start must exist; an end of 0 is not
                    // expanded here and fails this test because it is below the start.
                    if ((intEnd < intStar) || (doc.Paragraphs.Count < 1) || (doc.Paragraphs.Count < intStar))
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                    // Each n is a position counted among non-blank paragraphs, not a raw paragraph
                    // index.
                    for (int n = intStar; n <= intEnd; n++)
                    {
                        int i = n;
                        int p1 = 1;
                        // a[j-1] holds the ordinal of paragraph j among non-blank paragraphs, or 0
                        // when it is blank or a lone form feed.
                        int[] a = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            a[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            // Trim removes the paragraph mark and white space, so an empty line
                            // counts as blank; "\f" is a paragraph holding only a page-break
                            // character.
                            if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                            {

                            }
                            else
                            {
                                a[j - 1] = p1++;
                            }
                        }
                        // Finds the paragraph whose ordinal is n. With paragraphs "Title\r", "\r",
                        // "Body\r", a is [1,0,2], so n = 2 gives j = 2 and paragraph 3.
                        for (int j = 0; j <= a.Length; j++)
                        {
                            if (a[j] == i)
                            {
                                i = j + 1;
                                break;
                            }
                        }
                        // A non-empty strOld turns the test into a numeric comparison against
                        // strNew1.
                        if (strOld != "")
                        {
                            if (strOld == "大")
                            {
                                // "大" requires every paragraph in the range to be strictly larger
                                // than strNew1; equal sizes fail.
                                if (System.Convert.ToDouble(doc.Paragraphs[i].Range.Font.Size.ToString()) <= System.Convert.ToDouble(strNew1))
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                            else if (strOld == "非")
                            {
                                // "非" requires every paragraph to differ from strNew1.
                                if (System.Convert.ToDouble(doc.Paragraphs[i].Range.Font.Size.ToString()) == System.Convert.ToDouble(strNew1))
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                            else
                            {
                                // Any other non-empty strOld requires every paragraph to be
                                // strictly smaller than strNew1.
                                if (System.Convert.ToDouble(doc.Paragraphs[i].Range.Font.Size.ToString()) >= System.Convert.ToDouble(strNew1))
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // With no strOld the size is compared as text, so 12 prints as "12"
                            // and equals strNew1 only when it is exactly "12"; a paragraph with
                            // mixed sizes reports a value that matches none of the listed sizes.
                            if (doc.Paragraphs[i].Range.Font.Size.ToString() != strNew1)
                            {
                                boolReturn = false;
                                break;
                            }
                        }
                    }
                }
                // boolReturn starts true, so a positional range whose paragraphs all pass scores.
                if (boolReturn)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;

            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        #region Word评分

        /// <summary>
        /// 段落样式评分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Duanluo_YangShi(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strStar, strEnd, strNew1 and strNew2 are read only after this call.
            getruler(r);
            // These conversions sit outside the try, so non-numeric bounds throw to the caller.
            int intStar = System.Convert.ToInt32(strStar.Trim());
            int intEnd = System.Convert.ToInt32(strEnd.Trim());
            try
            {
                bool boolReturn = false;
                if (intEnd == 0)
                {
                    intEnd = doc.Paragraphs.Count;
                }
                // Every paragraph of the document is scanned, whatever strStar and strEnd hold.
                for (int i = 1; i <= doc.Paragraphs.Count; i++)
                {
                    // A paragraph is selected when its text without the paragraph mark equals
                    // strNew2 exactly, including case and spaces.
                    if (doc.Paragraphs[i].Range.Text.Replace("\r", "").ToString() == strNew2)
                    {
                        // NoLineNumber is an integer that prints as "-1" when line numbers are
                        // suppressed and "0" when they are not, so strNew1 must be written in that
                        // form; one mismatching paragraph fails the rule.
                        if (doc.Paragraphs[i].NoLineNumber.ToString() == strNew1)
                        {
                            boolReturn = true;
                        }
                        else
                        {
                            boolReturn = false;
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }

                }
                // boolReturn is set only by a matching paragraph, so a document without any
                // paragraph equal to strNew2 fails.
                if (boolReturn)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;

            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 段落样式编号评分：文字等于strNew2的段落须带编号（非项目符号），strNew1非空时编号须为strNew1
        /// </summary>
        private float Duanluo_YangShi_BH(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strNew1 and strNew2 are read only after this call.
            getruler(r);
            try
            {
                bool boolReturn = false;
                // 同Duanluo_YangShi：逐段按文字找段落，一段不符即失分，一段也没找到也失分
                for (int i = 1; i <= doc.Paragraphs.Count; i++)
                {
                    if (doc.Paragraphs[i].Range.Text.Replace("\r", "") == strNew2)
                    {
                        // ListString is the visible number Word draws for the paragraph, such as
                        // "1." or "(a)"; it is empty for a paragraph without a list.
                        string strList = doc.Paragraphs[i].Range.ListFormat.ListString.ToString().Trim();
                        // Fails on a paragraph without any list marker, on a bulleted paragraph,
                        // or when strNew1 is given and the trimmed number text differs from it.
                        if (strList == "" || doc.Paragraphs[i].Range.ListFormat.ListType.ToString() == "wdListBullet" || (strNew1 != "" && strList != strNew1))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        boolReturn = true;
                    }
                }
                // At least one paragraph with text equal to strNew2 must have been found and
                // accepted.
                if (boolReturn)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 段落样式项目符号评分：文字等于strNew2的段落须带项目符号，strNew1非空时符号须为strNew1
        /// </summary>
        private float Duanluo_YangShi_FH(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strNew1 and strNew2 are read only after this call.
            getruler(r);
            try
            {
                bool boolReturn = false;
                for (int i = 1; i <= doc.Paragraphs.Count; i++)
                {
                    if (doc.Paragraphs[i].Range.Text.Replace("\r", "") == strNew2)
                    {
                        // Fails unless the list type prints as wdListBullet; strNew1 is compared
                        // with ListString untrimmed, so it must carry any spacing Word includes in
                        // the bullet text.
                        if (doc.Paragraphs[i].Range.ListFormat.ListType.ToString() != "wdListBullet" || (strNew1 != "" && doc.Paragraphs[i].Range.ListFormat.ListString.ToString() != strNew1))
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                        boolReturn = true;
                    }
                }
                // No paragraph matching strNew2 means the rule fails.
                if (boolReturn)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-字体：样式strOld的中文字体为strNew1（"^"隔开的任一个），strNew2非空时西文字体为strNew2，同Wenben_Zhiti
        /// </summary>
        private float Duanluo_YangShiSH_Font(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld names the style; strNew1 and strNew2 give the expected fonts.
            getruler(r);
            try
            {
                // 样式不存在时取样式抛出异常，按失分处理
                var font = doc.Styles[strOld].Font;
                // strNew1 may list alternatives such as "宋体^SimSun", and the East Asian font must
                // equal one of them exactly after trimming. The ASCII font is compared with all
                // spaces removed on both sides, so "Times New Roman" equals "TimesNewRoman". An
                // empty field skips its half of the test.
                if ((strNew1 != "" && !strNew1.Split('^').Contains(font.NameFarEast.Trim())) || (strNew2 != "" && font.NameAscii.Trim().Replace(" ", "") != strNew2.Replace(" ", "")))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-字体颜色：样式strOld的字体颜色为strNew1（颜色名，或同Wenben_yanse的RGB写法，第5位起三位一组的红绿蓝），同Wenben_yanse
        /// </summary>
        private float Duanluo_YangShiSH_FontYS(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld names the style and strNew1 the expected color.
            getruler(r);
            try
            {
                // strTemp1 and strTemp2 are parallel: each WdColor member name sits at the index
                // of its Chinese color name.
                string[] strTemp1 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                string[] strTemp2 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                // A Chinese color name becomes its member name; anything else yields an empty
                // string unless it is an RGB value handled next.
                string strColorNew = Array.IndexOf(strTemp2, strNew1) >= 0 ? strTemp1[Array.IndexOf(strTemp2, strNew1)] : "";
                // 同Wenben_yanse：RGB按红+绿*256+蓝*65536折成Word的颜色数
                if (strNew1.Contains("RGB"))
                    strColorNew = Convert.ToString(Convert.ToDouble(strNew1.Substring(4, 3)) + Convert.ToDouble(strNew1.Substring(7, 3)) * 256 + Convert.ToDouble(strNew1.Substring(10, 3)) * 256 * 256);
                // For "RGB(255128000)" the digits at index 4, 7 and 10 give 255, 128 and 0, so the
                // expected value is 255 + 128*256 + 0*65536 = 33023.
                var font = doc.Styles[strOld].Font;
                // The style color is accepted when either its member name or its integer value as
                // text equals the expected value, so both named colors and RGB numbers can match;
                // an empty expected value always fails.
                if (strColorNew == "" || (font.Color.ToString() != strColorNew && ((int)font.Color).ToString() != strColorNew))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-对齐方式：样式strOld的段落对齐为strNew1，同Duanluo_duiq
        /// </summary>
        private float Duanluo_YangShiSH_DQ(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld names the style and strNew1 the expected alignment.
            getruler(r);
            try
            {
                string[] Duiying1 = new string[] { "左对齐", "居中", "右对齐", "两端对齐", "分散对齐" };
                string[] Duiying2 = new string[] { "wdAlignParagraphLeft", "wdAlignParagraphCenter", "wdAlignParagraphRight", "wdAlignParagraphJustify", "wdAlignParagraphDistribute" };
                // The mapping overwrites the shared field strNew1 with the WdParagraphAlignment
                // member name; an unlisted value is compared as written.
                if (Array.IndexOf(Duiying1, strNew1) >= 0)
                    strNew1 = Duiying2[Array.IndexOf(Duiying1, strNew1)];
                // The style's Alignment prints as its member name, so the comparison is exact and
                // case-sensitive.
                if (doc.Styles[strOld].ParagraphFormat.Alignment.ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-段间距：样式strOld的段前或段后（strNew1）为strNew2（厘米、字符、行或磅），同Duanluo_duanjj
        /// </summary>
        private float Duanluo_YangShiSH_DJ(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld, strNew1 and strNew2 are read only after this call.
            getruler(r);
            try
            {
                // strNew1 must choose the spacing side; any other value fails before the style is
                // read.
                if (strNew1 != "段前" && strNew1 != "段后")
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // Asking for a style that does not exist throws, and the catch scores 0.
                var pf = doc.Styles[strOld].ParagraphFormat;
                // SpaceBefore and SpaceAfter are in points whatever unit the rule uses.
                float fltPt = strNew1 == "段前" ? pf.SpaceBefore : pf.SpaceAfter;
                // For "0.5厘米", a spacing of 14.2 points gives 0.497, which formats as ".5" and
                // equals the expected ".5". "2字符" needs exactly 21 points, "1行" compares the line
                // units directly, and a bare number or "12磅" compares points exactly.
                bool ok;
                // 单位与换算同Duanluo_duanjj：厘米取一位小数比较，1字符=10.5磅，行数比LineUnit，其余按磅
                if (strNew2.EndsWith("厘米"))
                    ok = (fltPt * 0.035).ToString("###.#") == Convert.ToDecimal(strNew2.Replace("厘米", "")).ToString("###.#");
                else if (strNew2.EndsWith("字符"))
                    ok = fltPt == Convert.ToSingle(strNew2.Replace("字符", "")) * 10.5;
                else if (strNew2.EndsWith("行"))
                    ok = (strNew1 == "段前" ? pf.LineUnitBefore : pf.LineUnitAfter) == Convert.ToSingle(strNew2.Replace("行", ""));
                else
                    ok = fltPt == Convert.ToSingle(strNew2.Replace("磅", ""));
                // Any unit mismatch or unparsable number ends here or in the catch with 0.
                if (!ok)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-行间距：样式strOld的行距为strNew1，多倍行距时倍数为strNew2，固定值、最小值时strNew2非空则为磅值，同Duanluo_hangjj
        /// </summary>
        private float Duanluo_YangShiSH_JJ(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld, strNew1 and strNew2 are read only after this call.
            getruler(r);
            try
            {
                string[] mya1 = new string[6] { "单倍行距", "1.5倍行距", "2倍行距", "最小值", "固定值", "多倍行距" },
                    mya2 = new string[6] { "wdLineSpaceSingle", "wdLineSpace1pt5", "wdLineSpaceDouble", "wdLineSpaceAtLeast", "wdLineSpaceExactly", "wdLineSpaceMultiple" };
                // Overwrites the shared field strNew1 with the WdLineSpacing member name when the
                // Chinese name is known.
                if (Array.IndexOf(mya1, strNew1) >= 0)
                    strNew1 = mya2[Array.IndexOf(mya1, strNew1)];
                // The rule always has to match; for "多倍行距" with strNew2 "1.2", LineSpacing must
                // format the same as 14.4 points. For a fixed or minimum rule, a non-empty strNew2
                // such as "20磅" must equal the spacing in points exactly.
                var pf = doc.Styles[strOld].ParagraphFormat;
                // 多倍行距按每行12磅折算，同Duanluo_hangjj
                if (pf.LineSpacingRule.ToString() != strNew1
                    || (strNew1 == "wdLineSpaceMultiple" && pf.LineSpacing.ToString("###.#") != (Convert.ToSingle(strNew2) * 12).ToString("###.#"))
                    || ((strNew1 == "wdLineSpaceExactly" || strNew1 == "wdLineSpaceAtLeast") && strNew2 != "" && pf.LineSpacing != Convert.ToSingle(strNew2.Replace("磅", ""))))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-换行和分页：strNew1中列出的孤行控制、与下段同页、段中不分页、段前分页在样式strOld中都须选中，同Duanluo_FenYe
        /// </summary>
        private float Duanluo_YangShiSH_FenYe(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld names the style; strNew1 is a free text that may mention several options.
            getruler(r);
            try
            {
                // Each option named in strNew1 is checked on its own; options not mentioned are
                // ignored, and an empty strNew1 passes any existing style. A mixed value prints as
                // a large positive number and counts as unchecked.
                var pf = doc.Styles[strOld].ParagraphFormat;
                // Word以-1表示选中，0或以上即未选中
                if ((strNew1.Contains("孤行控制") && pf.WidowControl >= 0) || (strNew1.Contains("与下段同页") && pf.KeepWithNext >= 0)
                    || (strNew1.Contains("段中不分页") && pf.KeepTogether >= 0) || (strNew1.Contains("段前分页") && pf.PageBreakBefore >= 0))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// 修改样式-大纲级别：样式strOld的大纲级别为strNew1（正文文字、1级至9级），同Duanluo_DaGangjb
        /// </summary>
        private float Duanluo_YangShiSH_JB(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // strOld names the style and strNew1 the expected outline level.
            getruler(r);
            try
            {
                string[] mya1 = new string[10] { "正文文字", "1级", "2级", "3级", "4级", "5级", "6级", "7级", "8级", "9级" },
                    mya2 = new string[10] { "wdOutlineLevelBodyText", "wdOutlineLevel1", "wdOutlineLevel2", "wdOutlineLevel3",
                    "wdOutlineLevel4", "wdOutlineLevel5", "wdOutlineLevel6", "wdOutlineLevel7", "wdOutlineLevel8", "wdOutlineLevel9" };
                // Overwrites the shared field strNew1 with the WdOutlineLevel member name when the
                // Chinese level is known.
                if (Array.IndexOf(mya1, strNew1) >= 0)
                    strNew1 = mya2[Array.IndexOf(mya1, strNew1)];
                // The style's OutlineLevel prints as its member name, so an unmapped strNew1 must
                // already be that exact name.
                if (doc.Styles[strOld].ParagraphFormat.OutlineLevel.ToString() != strNew1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                return fltScor;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// word页眉内容样式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private float Yemian_NeiRongYS(Microsoft.Office.Interop.Word.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            // These conversions sit outside the try, so non-numeric bounds throw to the caller.
            int intStar = System.Convert.ToInt32(strStar.Trim());
            int intEnd = System.Convert.ToInt32(strEnd.Trim());
            try
            {
                // An end beyond the last paragraph fails before any text is read.
                if (doc.Paragraphs.Count < intEnd)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                bool boolReturn = true;
                bool boolFind = true;
                // An end below the start is allowed only as "0" together with strNew2 "无定位", which
                // means search to the end; for example "1" to "0" passes only in that mode.
                if (((intEnd < intStar) && !(intEnd == 0 && strNew2.Replace(" ", "") == "无定位")) || (doc.Paragraphs.Count < 1) || (doc.Paragraphs.Count < intStar))
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // In "无定位" mode the first paragraph between intStar and intEnd containing strNew3,
                // ignoring case and spaces, is the one examined.
                if (strNew2.Replace(" ", "") == "无定位")
                {
                    if (intEnd == 0)
                    {
                        intEnd = doc.Paragraphs.Count;
                    }
                    for (int i = intStar; i <= intEnd; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.ToLower().Replace(" ", "").Contains(strNew3.ToLower().Replace(" ", "")))
                        {
                            // "不包含" and "包含" test for strNew1 in that paragraph with case and
                            // spaces kept.
                            if (strOld == "不包含")
                            {
                                if (doc.Paragraphs[i].Range.Text.ToString().Contains(strNew1))
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                            else if (strOld == "包含")
                            {
                                if (!doc.Paragraphs[i].Range.Text.ToString().Contains(strNew1))
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                            else if (strOld == "自定义标题")
                            {
                                // "自定义标题" ignores the found paragraph and searches the whole
                                // package XML, lowercased and without spaces, for strNew1.
                                if (!doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strNew1.ToLower().Replace(" ", "")))
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                            else
                            {
                                // Any other strOld requires the trimmed paragraph, which drops the
                                // paragraph mark, to equal strNew1 ignoring case.
                                if (doc.Paragraphs[i].Range.Text.ToString().Trim().ToLower() != strNew1.Trim().ToLower())
                                {
                                    boolReturn = false;
                                    break;
                                }
                            }
                            // The first paragraph that contains strNew3 decides, and the scan
                            // stops even when it passed.
                            boolFind = true;
                            break;
                        }
                        else
                            boolFind = false;
                    }
                }
                else
                {
                    // Positional mode visits the n-th non-blank paragraph for each n from intStar
                    // to intEnd and applies the strOld test to each.
                    for (int n = intStar; n <= intEnd; n++)
                    {
                        int i = n;
                        int p1 = 1;
                        // As in the font-size rule, a maps paragraphs to their positions among
                        // non-blank paragraphs. Here it spans every paragraph of the document.
                        int[] a = new int[doc.Paragraphs.Count];
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            a[j - 1] = 0;
                        }
                        for (int j = 1; j <= doc.Paragraphs.Count; j++)
                        {
                            if (doc.Paragraphs[j].Range.Text.Trim() == "" || doc.Paragraphs[j].Range.Text == "\f")
                            {

                            }
                            else
                            {
                                a[j - 1] = p1++;
                            }
                        }
                        for (int j = 0; j <= a.Length; j++)
                        {
                            if (a[j] == i)
                            {
                                i = j + 1;
                                break;
                            }
                        }
                        // The same three tests as the search mode apply; "自定义标题" has no special
                        // case here and falls to the equality test.
                        if (strOld == "不包含")
                        {
                            if (doc.Paragraphs[i].Range.Text.ToString().Contains(strNew1))
                            {
                                boolReturn = false;
                                break;
                            }
                        }
                        else if (strOld == "包含")
                        {
                            if (!doc.Paragraphs[i].Range.Text.ToString().Contains(strNew1))
                            {
                                boolReturn = false;
                                break;
                            }
                        }
                        else
                        {
                            if (doc.Paragraphs[i].Range.Text.ToString().Trim().ToLower() != strNew1.Trim().ToLower())
                            {
                                boolReturn = false;
                                break;
                            }
                        }
                    }
                }
                // Both flags must hold: in search mode boolFind is false when no paragraph
                // contained strNew3, and boolReturn is false when the examined paragraph failed
                // its test.
                if (boolFind)
                {
                    if (boolReturn)
                        return fltScor;
                    WriteError(strBackError, strError);
                    return 0;
                }
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion

        #endregion
    }
}
