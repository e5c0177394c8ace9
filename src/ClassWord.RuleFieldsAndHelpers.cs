/*
 * Grades a Word document against checking rules, one DataRow per rule, usually loaded by
 * importExcelToDataSet from a spreadsheet. Each checker first calls getruler, which copies the
 * row's columns into the shared str* fields and fltScor, then reads those fields. getruler must
 * therefore run before any field is used, and each call overwrites the previous rule's values.
 * Zifu_zitizixing checks the font of each occurrence of a text inside one sentence, and
 * Wenben_GStihuan checks emphasis marks by paragraph. A passing checker returns the row's score; a
 * failing one logs the row's error text through WriteError and returns 0.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Microsoft.Office.Interop.Word;

namespace GalneRa
{
    partial class ClassWord
    {
        /// <summary>
        /// Rule fields filled by getruler from columns 1 to 6 of the row. strStar and strEnd hold a
        /// start number and either an end number or a search text, strOld holds a value or mode,
        /// and strNew1 to strNew3 hold wanted values. Their meaning depends on the checker that
        /// reads them.
        /// </summary>
        private string strStar = "";
        private string strEnd = "";
        private string strOld = "";
        private string strNew1 = "";
        private string strNew2 = "";
        private string strNew3 = "";
        private string strDescrErr = "";
        private string strfen = "";

        /// <summary>
        /// Text each checker logs on failure. When a null row is passed, it still holds the
        /// previous rule's text.
        /// </summary>
        private string strError ="";
        private string strBackError = "";

        /// <summary>
        /// Score of the current rule, from column 7; it is 0 when that cell is empty.
        /// </summary>
        private float fltScor = 0;
        private float fltPz=0;
        private int intKG = 2;//f空格


        private float PubScor = 0;//总分

        /// <summary>
        /// Passed for optional COM parameters so that Word treats them as omitted.
        /// </summary>
        private object oMissing = System.Reflection.Missing.Value;

        private object Source = "DocPath";


        private object Unknown = System.Type.Missing;

        /// <summary>
        /// Creating the ApplicationClass starts a Word automation instance as soon as ClassWord is
        /// constructed.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application myword = new Microsoft.Office.Interop.Word.ApplicationClass();

        //1.定义“字符、字体字形”操作函数
        private float Zifu_zitizixing(Document doc, DataRow r)
        {
            // Checks the font of each occurrence of strEnd inside sentence number strStar. strOld
            // is a font name, two names joined by "^", or "加粗倾斜" for bold plus italic; strNew1 is
            // a size, strNew2 a color, and strNew3 an underline style or "加粗". Empty settings are
            // skipped. A null row logs the previous rule's strError, because getruler has not run.
            if (r == null)
            {
                WriteError(this.strBackError,this.strError);
                return 0;
            }
            getruler(r);
            try
            {
                   // Parallel arrays: strColor[i] is the display name for the Word color name
                   // strYSfont[i]. A matching display name in strNew2 is replaced by that name so
                   // it can be compared with Font.Color.ToString(), which yields the WdColor
                   // member name. For example, "红色" at index 25 becomes "wdColorRed"; a value not
                   // in the list stays unchanged.
                   string[] strYSfont ={"wdColorBlack","wdColorBlue","wdColorBlueGray","wdColorBrightGreen","wdColorBrown",
                                            "wdColorDarkBlue","wdColorDarkGreen","wdColorDarkRed","wdColorDarkTeal","wdColorDarkYellow",
                                            "wdColorAqua","wdColorGold","wdColorGreen","wdColorIndigo","wdColorLavender","wdColorLightBlue",
                                            "wdColorLightGreen","wdColorLightOrange","wdColorLightTurquoise","wdColorLightYellow","wdColorOliveGreen",
                                            "wdColorOrange","wdColorPaleBlue","wdColorPink","wdColorPlum","wdColorRed","wdColorRose","wdColorSeaGreen",
                                            "wdColorSkyBlue","wdColorTeal","wdColorTurquoise","wdColorViolet","wdColorWhite","wdColorYellow"};

                    string[] strColor = {"黑色","蓝色","蓝-灰","鲜绿色","褐色","深蓝","深绿","深红","深灰蓝","深黄","水绿色","金色","绿色","靛青",
                                            "淡紫","浅蓝","浅绿","浅桔黄","浅青绿","浅黄","橄榄绿","桔黄色","淡蓝色","粉红色","梅红","红色","玫瑰红",
                                            "海绿","天蓝","青色","青绿色","紫色","白色","黄色" };

                    // 34 is the length of both color arrays.
                    for (int i = 0; i < 34; i++)
                    {
                        if (strColor[i] == strNew2.Trim())
                        {
                            strNew2 = strYSfont[i];
                            break;
                        }
                    }

                    // strZXW[i] maps to strZX[i]. "加粗" maps to "-1", which later switches the
                    // check from underline to bold, because Word reports a fully bold range as -1.
                    string[] strZX = { "wdUnderlineSingle", "wdUnderlineDouble", "wdUnderlineThick", "wdUnderlineDotted", "wdUnderlineDottedHeavy", "wdUnderlineWavy", "wdUnderlineWavyHeavy", "wdUnderlineWavyDouble","-1" };

                    string[] strZXW = { "单实线", "双实线", "粗实线", "细虚线", "粗虚线", "单波浪线", "粗波浪线", "双波浪线", "加粗" };

                    for (int i = 0; i < 9; i++)
                    {
                        if (strZXW[i] == strNew3)
                            strNew3 = strZX[i];
                    }


                    // Size names map to points by index, covering both plain numbers and Chinese
                    // size names. For example, "小四" is index 24 and becomes 12, and "五号" becomes
                    // 10.5. The result is compared as text with Font.Size.ToString().
                    string[] strt ={"8","9","10","12","14","16","18","20","22","24","26","28","36","48","72","初号","小初","一号","小一",
                                                   "二号","小二","三号","小三","四号","小四","五号","小五","六号","小六","七号","八号"};

                    float[] fltsz ={8,9,10,12,14,16,18,20,22,24,26,28,36,48,72,42,36,26,24,22,18,16,15,14,12,10.5f,9,7.5f,6.5f,5.5f,5};

                    for (int i = 0; i < 31; i++)
                    {
                        if (strt[i].Trim() == strNew1.Trim())
                        {
                            strNew1 = fltsz[i].ToString();
                            break;
                        }
                    }
                 // Word's Sentences collection is 1-based and strStar is used as the sentence
                 // number. A non-numeric or out-of-range value throws and ends in the catch below,
                 // which returns 0.
                 Microsoft.Office.Interop.Word.Sentences _sentences = doc.Sentences;

                if (_sentences.Count < 1)
                {
                    WriteError(this.strBackError, "Word文档为空，无法作评测");
                    return 0;
                }

                if (this.strStar.Trim().Length < 1)
                {
                    WriteError(this.strBackError, "要搜索的字符为空，无法作评测");
                    return 0;
                }

                string strSentens = "";
                int l = 0;
                bool bl = true;
                Microsoft.Office.Interop.Word.Range range = null;
                int Indx = 0;
                // strEnd is the text searched for in that sentence, and l is its 0-based start in
                // the sentence text.
                strSentens = _sentences[Convert.ToInt32(strStar.Trim())].Text;
                while (bl)
                {
                    // Searching from l finds the next occurrence; l is then moved past the match
                    // so the same match is not found twice.
                    l = strSentens.IndexOf(strEnd, l);
                    if (l >= 0)
                    {
                        // Characters is 1-based, so offset l maps to character l + 1, and the
                        // range runs from the first to the last character of the match. For
                        // example, in "ab你好c" searching "你好", l is 2 and the range covers
                        // characters 3 to 4.
                        object star = _sentences[Convert.ToInt32(strStar.Trim())].Characters[l + 1].Start;
                        object end = _sentences[Convert.ToInt32(strStar.Trim())].Characters[l + strEnd.Trim().Length].End;
                        range = doc.Range(ref star, ref end);

                        if (strOld.Trim().Length > 0)
                        {
                            if (strOld.Trim() == "加粗倾斜")
                            {
                                // Word reports true as -1, so the check passes only when both Bold
                                // and Italic are -1 over the whole range. A 0 or a mixed value
                                // fails it.
                                if (range.Font.Bold >= 0 || range.Font.Italic >= 0)
                                {
                                    WriteError(this.strBackError, this.strError);
                                    return 0;
                                }
                            }
                            else
                            {
                                // "A^B" lists two accepted font names; the range passes if its
                                // font name equals either one.
                                if (strOld.IndexOf("^") > -1)
                                {
                                    string sfont1 = "";
                                    string sfont2 = "";

                                    sfont1 = strOld.Trim().Substring(0, strOld.Trim().IndexOf("^"));
                                    sfont2 = strOld.Trim().Substring(strOld.Trim().IndexOf("^") + 1, strOld.Trim().Length - strOld.Trim().IndexOf("^") - 1);

                                    if (range.Font.Name.Trim() == sfont1 || range.Font.Name.Trim() == sfont2)
                                    { }
                                    else
                                    {
                                        WriteError(this.strBackError, this.strError);
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (range.Font.Name != strOld)
                                    {
                                        WriteError(this.strBackError, this.strError);
                                        return 0;
                                    }
                                }
                            }
                        }

                        if (strNew1.Trim().Length > 0)
                        {
                            // Compared as text, so strNew1 must already hold the point value
                            // produced by the size table.
                            if (range.Font.Size.ToString() != strNew1)
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                        }

                        if (strNew2.Trim().Length > 0)
                        {
                            if (range.Font.Color.ToString() != strNew2)
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                        }

                        // "-1" comes from the "加粗" entry of the underline table and requires the
                        // range to be fully bold instead of underlined.
                        if (strNew3.Trim() == "-1")
                        {
                            if (range.Font.Bold.ToString() != "-1")
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                        }
                        else if (strNew3.Trim().Length > 0)
                        {
                            // Underline.ToString() gives the WdUnderline member name, which
                            // matches the names taken from strZX.
                            if (range.Font.Underline.ToString() != strNew3)
                            {
                                WriteError(this.strBackError, this.strError);
                                return 0;
                            }
                        }

                        // Indx serves as a found flag: any match makes l positive for a non-empty
                        // search text, so Indx ends above 0.
                        l = l + strEnd.Trim().Length;
                        Indx = Indx + l;
                    }
                    else
                        bl = false;
                }
                // Finding no occurrence in the sentence counts as a failure.
                if (Indx <= 0)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
            }
            catch
            {
                // Any COM or conversion error is treated as a failed rule.
                WriteError(this.strBackError, this.strError);
                return 0;
            }
            return fltScor;

        }

         //2."换行符==》加注着重号"
        private float Wenben_GStihuan(Document doc, DataRow r)
        {
            // Checks emphasis marks of the wdEmphasisMarkOverSolidCircle kind. strStar and strEnd
            // give a range of rule numbers that count only non-blank paragraphs. If strOld is
            // "段落", each whole paragraph in the range must carry the mark. Otherwise strNew2 picks
            // which occurrence of the text strOld must be marked, with no mark on the characters
            // just before and after it. intBeginIndx, intEndIndx, intCutIndx and intmi are kept
            // across the whole paragraph loop.
            int intBeginIndx = 1, intEndIndx = 0;
            int intCutIndx = 0;
            int intmi = 0;
            if (r == null)
                return 0;
            getruler(r);
            try
            {
                //文字开始、结束行号 
                int intBegion = Convert.ToInt32(strStar.Trim());
                int intEnd = Convert.ToInt32(strEnd.Trim());

                // strNew2 is read as a number even in "段落" mode, so a non-numeric value there also
                // fails through the catch.
                int Indx = Convert.ToInt32(strNew2.Trim());

                // Paragraphs.Count includes blank paragraphs, while the rule numbers skip them.
                if (doc.Paragraphs.Count < intEnd)
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }

                bool IsExist = true;
                
                //提前结束

                if (intEnd < intBegion)
                    return 0;

                if (strOld.Trim() == "段落")
                {
                    for (int ruleIndx = intBegion; ruleIndx <= intEnd; ruleIndx++)
                    {
                        int indx = ruleIndx;
                        int indx1 = 1;
                        // backindx[i-1] holds the rule number of document paragraph i, or 0 for a
                        // paragraph that is blank after trimming or holds only "\f". For example,
                        // paragraphs "A", "", "B" give [1, 0, 2], so rule number 2 is paragraph 3.
                        // The table is rebuilt for each rule number.
                        int[] backindx = new int[doc.Paragraphs.Count];

                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            backindx[i - 1] = 0;
                        }

                        for (int i = 1; i <= doc.Paragraphs.Count; i++)
                        {
                            if (doc.Paragraphs[i].Range.Text.Trim() == "" || doc.Paragraphs[i].Range.Text == "\f")
                            { }
                            else
                            {
                                backindx[i - 1] = indx1;
                                indx1++;
                            }
                        }
                        for (int i = 0; i <= backindx.Length; i++)
                        {
                            if (backindx[i] == indx)
                            {
                                // indx becomes the document paragraph index, and the next iteration
                                // goes on from the next rule number.
                                indx = i + 1;
                                break;
                            }
                        }

                        // The first paragraph whose whole range lacks the mark stops the loop and
                        // fails the rule.
                        if (doc.Paragraphs[indx].Range.Font.EmphasisMark.ToString() != "wdEmphasisMarkOverSolidCircle")
                        {
                            IsExist = false;
                            break;
                        }
                    }

                    if (IsExist)
                        return fltScor;
                    else
                    {
                        WriteError(this.strBackError, this.strError);
                        return 0;
                    }
                }

                // Search mode: each rule number is mapped to a document paragraph the same way as
                // above, and strOld is then searched in that paragraph's text.
                for (int ruleNum = intBegion; ruleNum <= intEnd; ruleNum++)
                {
                    int Num = ruleNum;
                    int indx1 = 1;
                    int[] backindx = new int[doc.Paragraphs.Count];

                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        backindx[i - 1] = 0;
                    }

                    for (int i = 1; i <= doc.Paragraphs.Count; i++)
                    {
                        if (doc.Paragraphs[i].Range.Text.Trim() == "" || doc.Paragraphs[i].Range.Text == "\f")
                        { }
                        else
                        {
                            backindx[i - 1] = indx1;
                            indx1++;
                        }
                    }
                    for (int i = 0; i <= backindx.Length; i++)
                    {
                        if (backindx[i] == Num)
                        {
                            // Num becomes the document paragraph index, and the loop goes on from
                            // the next rule number.
                            Num = i + 1;
                            break;
                        }
                    }

                    // Offset within the paragraph text; it is -1 when strOld is absent.
                    intBeginIndx = doc.Paragraphs[Num].Range.Text.IndexOf(strOld.Trim());

                    intEndIndx = intBeginIndx + strOld.Trim().Length;

                    if (intBeginIndx >= 0)
                    {
                        // intmi counts occurrences seen. When it equals Indx the current
                        // occurrence is checked; otherwise the search moves to the next
                        // occurrence. With Indx 2 and intmi starting at 0, the first pass moves on
                        // and the second pass checks the second match.
                        for (int i = 0; i <= Indx; i++)
                        {
                            intmi = intmi + 1;

                            if (intmi == Indx)
                            {

                                // Summing the text lengths of all earlier paragraphs, each
                                // including its paragraph mark, turns the paragraph offset into a
                                // document character position. For example, if paragraph 1 is
                                // "abc\r" (4 characters) and the match is at offset 1 of paragraph
                                // 2, the range starts at 5.
                                for (int istar = 1; istar < Num; istar++)
                                {

                                    intCutIndx += doc.Paragraphs[istar].Range.Text.Length;
                                }

                                          intBeginIndx += intCutIndx;
                                          intEndIndx += intCutIndx;

                                object b1 = intBeginIndx;
                                object e1 = intEndIndx;

                                // range1 adds the next character and range2 the previous one. b3
                                // stays at the start when there is no previous character.
                                object e2 = intEndIndx + 1;
                                object b3 = intBeginIndx - 1;
                                if (intBeginIndx <= 0)
                                    b3 = intBeginIndx;

                                Microsoft.Office.Interop.Word.Range range = doc.Range(ref b1, ref e1);
                                Microsoft.Office.Interop.Word.Range range1 = doc.Range(ref b1, ref e2); //增加一个字符
                                Microsoft.Office.Interop.Word.Range range2 = doc.Range(ref b3, ref e1); //前面加一字符


                                // A range reports a single EmphasisMark only when the whole range
                                // shares it, so a marked range1 or range2 means the mark spills
                                // onto a neighbouring character. The rule passes only when the
                                // match itself is marked and neither neighbour is. At the document
                                // start only the following character is tested.
                                if (intBeginIndx > 0)
                                {
                                    if (range1.Font.EmphasisMark.ToString().Trim() == "wdEmphasisMarkOverSolidCircle" || range2.Font.EmphasisMark.ToString().Trim() == "wdEmphasisMarkOverSolidCircle" || range.Font.EmphasisMark.ToString().Trim() != "wdEmphasisMarkOverSolidCircle")
                                    {
                                        IsExist = false;
                                    }
                                }
                                else
                                {
                                    if (range1.Font.EmphasisMark.ToString().Trim() == "wdEmphasisMarkOverSolidCircle" || range.Font.EmphasisMark.ToString().Trim() != "wdEmphasisMarkOverSolidCircle")
                                    {
                                        IsExist = false;
                                    }
                                }

                                break;
                            }
                            else
                            {
                               // Continues the search just past the current match.
                               intBeginIndx = doc.Paragraphs[Num].Range.Text.IndexOf(strOld.Trim(), intBeginIndx + strOld.Trim().Length);
                               intEndIndx = intBeginIndx + strOld.Trim().Length;
                               if (intBeginIndx < 0)
                                   break;
                            }
                        }
                    }
                }

                // A search that ran out of matches before reaching the wanted occurrence leaves
                // intBeginIndx at -1, which fails the rule.
                if (intBeginIndx < 0)
                {
                    IsExist = false;
                }

                if (IsExist)
                    return fltScor;
                else
                {
                    WriteError(this.strBackError, this.strError);
                    return 0;
                }
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }
        //强制关闭指定名称的进程
        private void KillProcess(string processName)
        {
            // Ends each running process with the given name. A failure on one process stops the
            // loop, skips the rest and is swallowed.
            try
            {
                System.Diagnostics.Process[] myproc = System.Diagnostics.Process.GetProcessesByName(processName);
                foreach (System.Diagnostics.Process item in myproc)
                {
                    item.Kill();
                }
            }
            catch { }
        } 


        /// <summary>
        /// Counts non-overlapping occurrences by removing them and dividing the lost length by the
        /// selector length. For example, "abab" with "ab" leaves "", and (4 - 0) / 2 = 2. Both
        /// strings are trimmed first, and an empty selector returns 0 before the division.
        /// </summary>
        public int StringCount(string strText, string strSel)
        {
            string str = strText.Trim();

            string strsel = strSel.Trim();

            if (strsel.Length < 1)
                return 0;

            string strEdit = str.Replace(strsel, "");

            int Indx = (str.Length - strEdit.Length) / strsel.Length;

            return Indx;
        }

        /// <summary>
        /// Sums StringCount over paragraphs star to end (1-based, inclusive) after lowercasing both
        /// sides, so matching ignores case. An end past the paragraph count is clamped to the
        /// count; a start past it, or a blank selector, returns 0.
        /// </summary>
        private int StringCount(Document doca, int star, int end, string strSel)
        {
            int intStar, intEnd;

            int Indx = doca.Paragraphs.Count;

            if (Indx < star)
                return 0;

            intStar = star;
            intEnd = end;

            if (strSel.Trim().Length < 1)
                return 0;
            if (Indx < intEnd)
                intEnd = Indx;
            try
            {
                int backIndx = 0;
                for (int i = intStar; i <= intEnd; i++)
                {
                    int strIndx = StringCount(doca.Paragraphs[i].Range.Text.Trim().ToLower(), strSel.ToLower());
                    backIndx += strIndx;
                }

                return backIndx;
            }
            catch
            {
                WriteError(this.strBackError, this.strError);
                return 0;
            }
        }

        /// <summary>
        /// Copies one rule row into the shared fields; column 0 is not read. Every checker calls
        /// this first, so the fields describe the latest row.
        /// </summary>
        private void getruler(DataRow r)
        {
            if (r == null)
                return;
            strStar = r[1].ToString().Trim();//取开始行数
            strEnd = r[2].ToString().Trim();//取结束行数
            strOld = r[3].ToString().Trim();//取老字段
            strNew1 = r[4].ToString().Trim();//取新1字段
            strNew2 = r[5].ToString().Trim();//取新2字段
            strNew3 = r[6].ToString().Trim();//取新3字段
            strfen = r[7].ToString().Trim();//分数
            strDescrErr = r[9].ToString().Trim();//错误描述

            // Convert.ToSingle throws on a non-numeric score cell. That exception reaches the
            // checker's caller, because getruler is called before the checkers' try blocks.
            if (strfen.Trim().Length < 1)
                fltScor = 0;
            else
                fltScor = Convert.ToSingle(strfen);

            // strError joins columns 8 and 9 with "^".
            strError = r[8].ToString().Trim() + "^" + r[9].ToString().Trim();
        }

        /// <summary>
        /// Reads Sheet1 through the ACE OLE DB provider. HDR=Yes turns the first row into column
        /// names, and IMEX=1 reads mixed columns as text. During Fill the adapter opens and closes
        /// its own connection built from the string. Returns the first table, or null if there is
        /// none.
        /// </summary>
        public DataTable importExcelToDataSet(string FilePath)
        {
            string Connectionstring = "Provider= Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1'";
            OleDbConnection conn = new OleDbConnection(Connectionstring);   // 创建数据库连接方法

            OleDbDataAdapter OleDbCommand = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", Connectionstring);  //获取Excel中的数据

            DataSet dataset = new DataSet();
            try
            {
                OleDbCommand.Fill(dataset);
                
                    if (dataset.Tables.Count > 0)
                        return dataset.Tables[0];
                    else
                        return null;

            }
            catch (Exception exc)
            {
                // Provider and file errors reach the caller.
                throw exc;
            }
        }
    }
}
