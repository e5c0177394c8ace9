/*
 * Scores a candidate's Excel workbook against a table of rules read from Sheet1 of a second
 * workbook. CheckExcel loads the rule rows and opens the candidate file through Excel interop. It
 * passes each row to CheckPoint, which picks a check method by the key in column 0. Each check
 * calls getruler to copy its row into shared fields, reads the workbook, and returns the rule's
 * score on a pass; on a fail it appends the row's error text to the error file. Rows marked 关联
 * form a group whose points are taken back if any rule in it fails, and after the last row
 * processes named EXCEL are killed and the workbook reference is cleared.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace GalneRa
{
    partial class ClassExcel
    {
        #region Declaration
        /// <summary>
        /// Workbook of the candidate file under check. CheckExcel opens it only while this is null
        /// and sets it back to null at the end, so each call reads its own file.
        /// </summary>
        private Workbook stud;
        // getruler fills these from one rule row, so one instance must finish a rule before the
        // next one starts.
        private string strSheet = "";//工作表序号（从1开始）
        /// <summary>
        /// Start and end addresses are passed straight to get_Range, for example "A1" and "C5"; the
        /// whole rectangle between them becomes the checked range.
        /// </summary>
        private string strStar = "";//开始单元格
        private string strEnd = "";//结束单元格
        /// <summary>
        /// Beyond its stated use, several checks read this as a mode word such as 删除链接 or 移动图表, or
        /// through Convert.ToInt32 as a 1-based area index.
        /// </summary>
        private string strOld = "";//老字段
        private string strNew1 = "";//新1字段
        private string strNew2 = "";//新2字段
        private string strNew3 = "";//新3字段
        private string strfen = "";//分数
        /// <summary>
        /// Holds the text of the last rule getruler read, so a check that returns on a null row
        /// before calling getruler logs the previous rule's message.
        /// </summary>
        private string strError = "";//错误提示
        /// <summary>
        /// Path of the error file for the current CheckExcel call; every check appends its failure
        /// lines here through WriteError.
        /// </summary>
        private string strBackError = "";//错误文件路径
        /// <summary>
        /// Set by getruler from column 8 and returned whole by a check on a pass. CheckExcel keeps
        /// its running total in a local of the same name, so this field only ever holds one rule's
        /// value.
        /// </summary>
        private float fltScor = 0;//每个规则的分值
        private float fltPz = 0;//关联组已得的分
        /// <summary>
        /// Carries over from row to row; CheckExcel puts it back to 2 at the end so the next call
        /// starts outside any group.
        /// </summary>
        private int intKG = 2;//关联状态：2 无关联组，1 组内都通过，0 组内有失败
        /// <summary>
        /// GetWorkbook assigns a new application instance here on every call.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application myexcel = null;
        #endregion
        #region Excel读取结束结果
        /// <summary>
        /// strFile is the candidate workbook, strExcel the rule workbook and strError the file that
        /// collects failure lines. The parameter strError hides the field of the same name, which
        /// holds per-rule text. Returns the summed score of all rows after group deductions.
        /// </summary>
        public float CheckExcel(string strFile, string strExcel, string strError)
        {
            float fltScor = 0;
            // An empty or null rule table returns 0 before Excel is started, so the error file
            // from an earlier call is neither deleted nor written.
            System.Data.DataTable dtExcel = importExcelToDataSet(strExcel);
            if (dtExcel == null || dtExcel.Rows.Count < 1) return 0;
            // The candidate workbook is opened only when stud is empty. stud is cleared once Excel
            // is closed at the end of a call, so a later call on the same instance opens strFile.
            if (stud == null) stud = GetWorkbook(strFile);
            try
            {
                // Deleting first leaves only this call's failures in the file; if the delete
                // fails, the failure is ignored and new lines are appended to the old contents.
                if (File.Exists(strError)) File.Delete(strError);
            }
            catch { }
            strBackError = strError;
            // Rows are scored in table order, and that order matters because the group state in
            // intKG and fltPz moves from one row to the next.
            foreach (DataRow dr in dtExcel.Rows)
            {
                // A row with an empty key adds 0 and leaves the group state alone, so blank rows
                // neither open nor close a group.
                string strKey = dr[0].ToString();
                // Column 7 is also strNew3 in getruler; the text 关联 there marks the row as a
                // member of an association group.
                string strKG = dr[7].ToString();
                float strTemp = 0;
                if (strKey.Length > 0)
                {
                    if (strKG == "关联")
                    {
                        // The first 关联 row after a non-group row opens a group: state 1 means no
                        // member has failed yet and its points start at 0. Adjacent 关联 rows all
                        // fall into one group, as nothing between them closes it.
                        if (intKG == 2)
                        {
                            fltPz = 0;
                            intKG = 1;
                        }
                    }
                    else
                    {
                        // A non-group row closes any open group. If the group failed, the points
                        // its members earned before the failure are taken back. Example: members
                        // score 2 and 3, then one scores 0; the total gained 5, and 5 is
                        // subtracted here.
                        if (intKG == 0)
                        {
                            fltScor = fltScor - fltPz;
                            intKG = 2;
                            fltPz = 0;
                        }
                        // A group that ended with every member passing keeps its points; only the
                        // state is reset.
                        if (intKG == 1)
                        {
                            intKG = 2;
                            fltPz = 0;
                        }
                    }
                    // After a failure inside a group, the remaining members are not checked and
                    // add nothing.
                    if (intKG == 0)
                        strTemp = 0;
                    else
                        strTemp = CheckPoint(stud, strKey, dr);
                    // A 0 result, including the 0 for an unknown key, marks the open group as
                    // failed; a positive result is added to the group tally so it can be taken
                    // back later.
                    if (strTemp == 0 && intKG == 1)
                        intKG = 0;
                    else if (strTemp > 0 && intKG == 1)
                        fltPz = fltPz + strTemp;
                }
                // Every row adds its result here, group or not; deductions for failed groups
                // happen only through fltPz.
                fltScor = fltScor + strTemp;
            }
            // A group that runs to the last row is settled here, as no non-group row follows to
            // close it.
            if (intKG == 0) fltScor = fltScor - fltPz;
            intKG = 2;
            fltPz = 0;
            // Excel is ended by killing processes named EXCEL instead of closing the workbook, so
            // any other process with that name on the machine is killed as well.
            KillProcess("EXCEL");
            // Clearing stud makes the next call on this instance open its candidate file afresh.
            stud = null;
            return fltScor;
        }

        #endregion
        #region 公用方法
        /// <summary>
        /// //写错误行号到文件
        /// </summary>
        private void WriteError(string strErrorFile, string strErrorString)
        {
            try
            {
                // Each message becomes its own line; AppendAllText creates the file when it is
                // missing. Any I/O failure is swallowed, so logging never changes a check's
                // result.
                strErrorString += System.Environment.NewLine; //换行
                System.IO.File.AppendAllText(strErrorFile, strErrorString);
            }
            catch { }
        }
        /// <summary>
        /// 获得规则分割
        /// Columns: 0 key, 1 sheet number, 2 start cell, 3 end cell, 4 old, 5-7 new1-3 (column 7
        /// also holds the 关联 marker that CheckExcel reads), 8 score, 9 and 10 error text.
        /// </summary>
        private void getruler(DataRow r)
        {
            // A null row returns without changing any field, leaving the previous rule's values in
            // place.
            if (r == null) return;
            // Only text is copied here; whether a value is a number, an address or a mode word is
            // decided by the check that reads it.
            strSheet = r[1].ToString().Trim();//取工作表
            strStar = r[2].ToString().Trim();//取开始单元格
            strEnd = r[3].ToString().Trim();//取结束单元格
            strOld = r[4].ToString().Trim();//取老字段
            strNew1 = r[5].ToString().Trim();//取新1字段
            strNew2 = r[6].ToString().Trim();//取新2字段
            // This is the column CheckExcel reads for 关联, so rows in a group reach their check
            // with strNew3 equal to 关联.
            strNew3 = r[7].ToString().Trim();//取新3字段
            strfen = r[8].ToString().Trim();//分数
            // A blank score cell makes the rule worth 0 points; non-numeric text throws.
            if (strfen.Trim().Length < 1)
                fltScor = 0;
            else
                fltScor = Convert.ToSingle(strfen);
            // Columns 9 and 10 joined by ^ form the line logged when the rule fails.
            strError = r[9].ToString().Trim() + "^" + r[10].ToString().Trim();
        }
        /// <summary>
        /// 拆分单元格地址：列字母放入strX，行号放入strY，例如 "B12" 得 "B" 和 "12"。
        /// A part that is missing, or an address that is not letters then digits, leaves that part
        /// empty, which the callers treat as a bad address.
        /// </summary>
        private void GetXpoint(string strXY, ref string strX, ref string strY)
        {
            // Removing $ lets an absolute reference such as $B$12 split the same way as B12, and
            // upper-casing lets lowercase column letters pass the A-Z loop.
            string str = strXY.Trim().Replace("$", "").ToUpper();
            int i = 0;
            while (i < str.Length && str[i] >= 'A' && str[i] <= 'Z') i++;
            strX = str.Substring(0, i);
            strY = str.Substring(i);
            // Example: "A1B" gives strX "A" and strY "1B", which is not all digits, so strY
            // becomes empty; "12" gives an empty strX and strY "12".
            if (strY.Length < 1 || !strY.All(char.IsDigit)) strY = "";
        }
        /// <summary>
        /// 获得excel文件
        /// </summary>
        private Workbook GetWorkbook(string strFile)
        {
            // A blank path returns null without starting Excel.
            if (strFile.Trim().Length < 1) return null;
            try
            {
                // A new Excel instance starts on every call and replaces the one held in myexcel;
                // instances are ended only by KillProcess at the end of CheckExcel.
                myexcel = new Microsoft.Office.Interop.Excel.Application();
                return myexcel.Workbooks.Open(strFile);
            }
            catch (Exception e)
            {
                // Open failures are passed on unchanged to CheckExcel, which does not catch them.
                throw e;
            }
        }
        /// <summary>
        /// Excel转换为数据集
        /// </summary>
        public System.Data.DataTable importExcelToDataSet(string FilePath)
        {
            // HDR=Yes takes the first sheet row as column names, so rules start on the second row
            // and are read by position; IMEX=1 reads mixed-type columns as text, which is why
            // getruler converts numbers itself.
            string connStr = "Provider= Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1'";
            OleDbConnection objConn = new OleDbConnection(connStr);
            // Only the sheet named Sheet1 is read.
            OleDbDataAdapter DataAdapter = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", connStr);
            DataSet EDS = new DataSet();
            try
            {
                // Fill opens and closes its own connection built from connStr.
                DataAdapter.Fill(EDS);
                if (EDS.Tables.Count > 0)
                {
                    return EDS.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception erre)
            {
                // A missing file, a missing ACE provider or a workbook without a sheet named
                // Sheet1 throws, and CheckExcel does not catch it.
                throw erre;
            }
        }
        #endregion
        #region 销毁EXCEL

        /// <summary>    
        /// 根据进程名称，杀掉该进程    
        /// </summary>    
        /// <param name="processName">只能传入进程名称，不带文件类型后缀扩展名</param>    
        private void KillProcess(string processName)
        {
            try
            {
                // Matches every local process with this name, not only the instance GetWorkbook
                // started.
                Process[] procs = Process.GetProcessesByName(processName);
                for (int i = 0; i < procs.Length; i++)
                {
                    Process item = procs[i];
                    // The try wraps the whole loop, so if one Kill throws, the processes after it
                    // in the array are not tried.
                    item.Kill();
                }
            }
            catch
            {
            }
        }
        #endregion
        #region
        /// <summary>
        /// Dispatches on the exact, case-sensitive key from column 0 and hands each branch the row
        /// unchanged; every branch calls getruler itself. A key with no case returns 0 without
        /// logging, which inside a 关联 group still fails the group.
        /// </summary>
        private float CheckPoint(Workbook book, string key,DataRow r)
        {
            float fltTemp ;
            switch (key)
            {
                case "Danyuange_Heb": fltTemp = Danyuange_Heb(book,r); break;
                case "Biaoge_WangGeX": fltTemp = Biaoge_WangGeX(book, r); break;
                case "Danyuange_Duiq": fltTemp = Danyuange_Duiq(book, r); break;
                case "Biaoge_wenzi": fltTemp = Biaoge_wenzi(book, r); break;
                case "Biaoge_YeMian": fltTemp = Biaoge_YeMian(book, r); break;
                case "Biaoge_YeMian_SF": fltTemp = Biaoge_YeMian_SF(book, r); break;
                case "Biaoge_hanshu": fltTemp = Biaoge_hanshu(book, r); break;
                case "Danyuange_Zit": fltTemp = Danyuange_Zit(book, r); break;
                case "Danyuange_Zih": fltTemp = Danyuange_Zih(book, r); break;
                case "Danyuange_LK": fltTemp = Danyuange_LK(book, r); break;
                case "Danyuange_HG": fltTemp = Danyuange_HG(book, r); break;
                case "Biaoge_YinChang_H": fltTemp = Biaoge_YinChang_H(book, r); break;
                case "Danyuange_Zix": fltTemp = Danyuange_Zix(book, r); break;
                case "Danyuange_Shancx": fltTemp = Danyuange_Shancx(book, r); break;
                case "Danyuange_Shangb": fltTemp = Danyuange_Shangb(book, r); break;
                case "Danyuange_Xiab": fltTemp = Danyuange_Xiab(book, r); break;
                case "Danyuange_Xiahx": fltTemp = Danyuange_Xiahx(book, r); break;
                case "Danyuange_wenziYans": fltTemp = Danyuange_wenziYans(book, r); break;
                case "Danyuange_diwenYans": fltTemp = Danyuange_diwenYans(book, r); break;
                case "Biankuang_Yangs": fltTemp = Biankuang_Yangs(book, r); break;
                case "DanBiankuang_Yangs": fltTemp = DanBiankuang_Yangs(book, r); break;
                case "Biankuang_Yans": fltTemp = Biankuang_Yans(book, r); break;
                case "DanBiankuang_Yans": fltTemp = DanBiankuang_Yans(book, r); break;
                case "Danyuange_Shuzigs": fltTemp = Danyuange_Shuzigs(book, r); break;
                case "Gongzuobiao_Mingc": fltTemp = Gongzuobiao_Mingc(book, r); break;
                case "Biaoge_Tongji": fltTemp = Biaoge_Tongji(book, r); break;
                case "Biaoge_Mingc": fltTemp = Biaoge_Mingc(book, r); break;
                case "Biaoge_Fenleihz": fltTemp = Biaoge_Fenleihz(book, r); break;
                case "Biaoge_Zhou": fltTemp = Biaoge_Zhou(book, r); break;
                case "Biaoge_BiaoZhi": fltTemp = Biaoge_BiaoZhi(book, r); break;
                case "Biaoge_BeiJingQian": fltTemp = Biaoge_BeiJingQian(book, r); break;
                case "Biaoge_TLWeiZhi": fltTemp = Biaoge_TLWeiZhi(book, r); break;
                case "Biaoge_Shaix": fltTemp = Biaoge_Shaix(book, r); break;
                case "Biaoge_GJShaix": fltTemp = Biaoge_GJShaix(book, r); break;
                case "Tubiao_Charuqy": fltTemp = Tubiao_Charuqy(book, r); break;
                case "Biaoge_Paix": fltTemp = Biaoge_Paix(book, r); break;
                case "Biaoge_PaixZhongWen": fltTemp = Biaoge_PaixZhongWen(book, r); break;
                case "Biaoge_PaixWenShu": fltTemp = Biaoge_PaixWenShu(book, r); break;
                case "Biaoge_PaixShuZhi": fltTemp = Biaoge_PaixShuZhi(book, r); break;
                case "Biaoge_Xinj": fltTemp = Biaoge_Xinj(book, r); break;
                case "Biaoge_MiniCharts": fltTemp = Biaoge_MiniCharts(book, r); break;
                case "Biaoge_ChartsQushiXian": fltTemp = Biaoge_ChartsQushiXian(book, r); break;
                case "Biaoge_MiniChartsShow": fltTemp = Biaoge_MiniChartsShow(book, r); break;
                case "Biaoge_Yangs": fltTemp = Biaoge_Yangs(book, r); break;
                case "Biaoge_ZhuBiaoZhu": fltTemp = Biaoge_ZhuBiaoZhu(book, r); break;
                case "Biaoge_TLWei": fltTemp = Biaoge_TLWei(book, r); break;
                case "Biaoge_xilie": fltTemp = Biaoge_xilie(book, r); break;
                case "Biaoge_shujy": fltTemp = Biaoge_shujy(book, r); break;
                case "Biaoge_ZhBZhBiaoti": fltTemp = Biaoge_ZhBZhBiaoti(book, r); break;
                case "Biaoge_wanggx": fltTemp = Biaoge_wanggx(book, r); break;
                case "Biaoge_ShujuBiaoQian": fltTemp = Biaoge_ShujuBiaoQian(book, r); break;
                case "Biaoge_ShujuXilie": fltTemp = Biaoge_ShujuXilie(book, r); break;
                case "Biaoge_AutoForamt": fltTemp = Biaoge_AutoForamt(book, r); break;
                case "Biaoge_AutoForamt_SX": fltTemp = Biaoge_AutoForamt_SX(book, r); break;
                case "Tubiao_KeduMin": fltTemp = Tubiao_KeduMin(book, r); break;
                case "Tubiao_DrawingColor": fltTemp = Tubiao_DrawingColor(book, r); break;
                case "Tubiao_LogoColor": fltTemp = Tubiao_LogoColor(book, r); break;
                case "Biaoge_CondiFormat": fltTemp = Biaoge_CondiFormat(book, r); break;
                case "Biaoge_CondiFormatColor": fltTemp = Biaoge_CondiFormatColor(book, r); break;
                case "Biaoge_FormsFormula": fltTemp = Biaoge_FormsFormula(book, r); break;
                case "Gongzuobiao_PivotTable": fltTemp = Gongzuobiao_PivotTable(book, r); break;
                case "Gongzuobiao_MingcYanSe": fltTemp = Gongzuobiao_MingcYanSe(book, r); break;
                case "Danyuange_QuYuMinChen_Temp": fltTemp = Danyuange_QuYuMinChen_Temp(book, r); break;
                case "Danyuange_QuYuMinChen_Link": fltTemp = Danyuange_QuYuMinChen_Link(book, r); break;
                case "Danyuange_QuYuMinChen": fltTemp = Danyuange_QuYuMinChen(book, r); break;
                case "Biaoge_Theme": fltTemp = Biaoge_Theme(book, r); break;
                case "Biaoge_YeMian_DY": fltTemp = Biaoge_YeMian_DY(book, r); break;
                default: fltTemp = 0; break;
            }//这里执行判断函数
            return fltTemp;
        }
        #endregion
        /// <summary>
        /// Passes when a numbered area of the rule's range lies in a table whose name, with spaces
        /// removed, equals strNew1.
        /// </summary>
        private float Danyuange_QuYuMinChen_Temp(Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // Every check reads its rule only through the shared fields, so getruler must run
            // before any of them are used.
            getruler(r);
            try
            {
                int intj = 0;
                int intEnd = 0;
                // A blank sheet number gives index 1, the first sheet, as interop sheet
                // collections start at 1.
                if (strSheet.Trim().Length < 1) intEnd = 1;
                else intEnd = Convert.ToInt32(strSheet);
                // Worksheets is 1-based, so sheet number 1 is the first sheet; a number past the
                // sheet count throws and the catch scores 0.
                Worksheet ws = (Worksheet)book.Worksheets[intEnd];
                // An address Excel rejects throws here and ends in the catch below, with the error
                // logged.
                Range range = ws.get_Range(strStar, strEnd);
                if (strNew3 =="单元格")
                {
                    if (strOld != "")
                    {
                        // strOld is the 1-based index into Areas; an index beyond Areas.Count logs
                        // the error and scores 0.
                        if ((range.Areas.Count >= Convert.ToInt32(strOld)))
                        {
                            // ListObject is the table holding the area; spaces are stripped from
                            // both names, so "表 1" matches "表1".
                            if (range.Areas[Convert.ToInt32(strOld)].ListObject.Name.ToString().Replace(" ", "") == strNew1.ToString().Replace(" ", ""))
                            {
                                intj = intj + 1;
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
                        if ((range.Areas.Count >= Convert.ToInt32(strOld)))
                        {
                            if (range.Areas[Convert.ToInt32(strOld)].ListObject.Name.ToString().Replace(" ", "") == strNew1.ToString().Replace(" ", ""))
                            {
                                intj = intj + 1;
                            }
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    // intj counts matches, and any match earns the full rule score.
                    if (intj > 0) return fltScor;
                    WriteError(strBackError, strError);
                    return 0;
                }
                else //单元格 值和 格式
                {
                    if (strOld != "")
                    {
                        if ((range.Areas.Count >= Convert.ToInt32(strOld)))
                        {
                            if (range.Areas[Convert.ToInt32(strOld)].ListObject.Name.ToString().Replace(" ", "") == strNew1.ToString().Replace(" ", ""))
                            {
                                intj = intj + 1;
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
                        if ((range.Areas.Count >= Convert.ToInt32(strOld)))
                        {
                            if (range.Areas[Convert.ToInt32(strOld)].ListObject.Name.ToString().Replace(" ", "") == strNew1.ToString().Replace(" ", ""))
                            {
                                intj = intj + 1;
                            }
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0;
                        }
                    }
                    if (intj > 0) return fltScor;
                    WriteError(strBackError, strError);
                    return 0;
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }
        }
        /// <summary>
        /// Passes either when the sheet has no query tables left or when the named-table tests
        /// agree; in both cases the sheet must carry the name given in strNew2.
        /// </summary>
        private float Danyuange_QuYuMinChen_Link(Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                int intj = 0;
                int intEnd = 0;
                if (strSheet.Trim().Length < 1) intEnd = 1;
                else intEnd = Convert.ToInt32(strSheet);
                Worksheet ws = (Worksheet)book.Worksheets[intEnd];
                Range range = ws.get_Range(strStar, strEnd);
                // The sheet name is compared with spaces removed and case ignored, so "Sheet 1"
                // matches "sheet1".
                if (ws.Name.ToString().Replace(" ", "").ToLower() != strNew2.ToString().Replace(" ", "").ToLower())
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                // In this mode, any query table still on the sheet fails the rule.
                if (strOld == "删除链接")
                {
                    if (ws.QueryTables.Count < 1)
                    {
                        intj = intj + 1;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else
                {
                    // strNew1 is read here as a 1-based QueryTables index; the table at that index
                    // being named strNew3 fails the rule.
                    if (ws.QueryTables[Convert.ToInt32(strNew1)].Name.ToString().Replace(" ", "") != strNew3.ToString().Replace(" ", ""))
                    {
                        // Otherwise the same strNew1 text is compared as a name with the table
                        // holding area strOld of the range.
                        if (range.Areas[Convert.ToInt32(strOld)].ListObject.Name.ToString().Replace(" ", "") == strNew1.ToString().Replace(" ", ""))
                        {
                            intj = intj + 1;
                        }
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                if (intj > 0) return fltScor;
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
        /// Checks the tab colour of worksheets or chart sheets whose names contain strNew3. There
        /// is no try block here, so an interop error escapes to CheckExcel.
        /// </summary>
        private float Gongzuobiao_MingcYanSe(Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            int intj = 0;
            //设置颜色下标
            string[] strColor = new string[] { 
                "黑色" ,
                "白色",
                "红色",
                "鲜绿",
                "蓝色", 
                "黄色",
                "粉红", 
                "青绿", 
                "深红" ,
                "绿色",
                "深蓝" ,
                "深黄" ,
                "紫色" ,
                "青色", 
                "灰度-25%",
                "灰色-50%",
                "天蓝",
                "浅青绿",
                "浅绿",
                "浅黄", 
                "淡蓝", 
                "玫瑰红", 
                "淡紫", 
                "棕黄", 
                "浅蓝", 
                "宝石蓝",
                "酸橙色",
                "金色" ,
                "浅桔黄" ,
                "桔黄" ,
                "蓝-灰" ,
                "灰度-50%",
                "深灰蓝" ,
                "海绿" ,
                "深绿" ,
                "橄榄绿" ,
                "褐色", 
                "梅红" ,
                "靛蓝" ,
                "灰色-80%",
            };
            // Parallel to strColor: the entry at each position is the ColorIndex text for the
            // colour name at the same position.
            string[] strColors = new string[] {
                "1" ,
	            "2" ,
	            "3" ,
	            "4" ,
	            "5" ,
	            "6" ,
	            "7" ,
	            "8" ,
	            "9" ,
	            "10",
	            "11",
	            "12",
	            "29",
	            "14",
	            "15",
	            "16",
	            "33",
	            "34",
	            "35",
	            "36",
	            "37",
	            "38",
	            "39",
	            "40",
	            "41",
	            "42",
	            "43",
	            "44",
	            "45",
	            "46",
	            "47",
	            "48",
	            "49",
	            "50",
	            "51",
	            "52",
	            "53",
	            "54",
	            "55",
	            "56"
            };
            // Translates a colour name in strNew2 into ColorIndex text; for example 红色, the third
            // name, becomes "3". A name not in the list leaves strNew2 as given, so a rule can
            // hold the number directly.
            for (int j = 0; j < 40; j++)
            {
                if (strColor[j].Trim() == strNew2.Trim())
                {
                    strNew2 = strColors[j].ToString();
                    break;
                }
            }
            // 移动图表 selects chart sheets from book.Charts; any other value checks worksheets.
            if (strOld == "移动图表")
            {
                // With 非 the colour itself is not compared: a name match whose Tab.Color does not
                // print as "False" is enough.
                if (strNew1 == "非")
                {
                    foreach (Chart book1 in book.Charts)
                    {
                        // Contains with a blank strNew3 is true for every chart; the worksheet
                        // branch below adds a non-blank test.
                        if (book1.Name.Trim().Contains(strNew3))
                        {
                            if (book1.Tab.Color.ToString() != "False") intj = intj + 1;
                        }
                    }
                }
                else
                {
                    foreach (Chart book1 in book.Charts)
                    {
                        // ColorIndex is compared as text with strNew2 after the name lookup above.
                        if (book1.Name.Trim().Contains(strNew3) && book1.Tab.ColorIndex.ToString() == strNew2) intj = intj + 1;
                    }
                }
            }
            else
            {
                if (strNew1 == "非")
                {
                    foreach (Worksheet book1 in book.Worksheets)
                    {
                        if (book1.Name.Trim().Contains(strNew3) && strNew3 != "")
                        {
                            if (book1.Tab.Color.ToString() != "False") intj = intj + 1;
                        }
                    }
                }
                else
                {
                    foreach (Worksheet book1 in book.Worksheets)
                    {
                        if (book1.Name.Trim().Contains(strNew3) && book1.Tab.ColorIndex.ToString() == strNew2) intj = intj + 1;
                    }
                }
            }
            if (intj > 0) return fltScor;
            WriteError(strBackError, strError);
            return 0;
        }
        /// <summary>
        /// Checks the name of the sheet that holds the range: it must equal strNew1 when strOld is
        /// blank and differ from it otherwise.
        /// </summary>
        private float Danyuange_QuYuMinChen(Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                int intj = 0;
                int intEnd = 0;
                if (strSheet.Trim().Length < 1) intEnd = 1;
                else intEnd = Convert.ToInt32(strSheet);
                Worksheet ws = (Worksheet)book.Worksheets[intEnd];
                // range.Worksheet is ws itself, but the range is still built, so an address Excel
                // rejects fails the rule through the catch.
                Range range = ws.get_Range(strStar, strEnd);
                if (strOld == "")
                {
                    if (range.Worksheet.Name == strNew1)
                    {
                        intj = intj + 1;
                    }
                }
                else
                {
                    if (range.Worksheet.Name != strNew1)
                    {
                        intj = intj + 1;
                    }
                }
                if (intj > 0) return fltScor;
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
        /// Gets a pivot table from CreatPivotTable at strStar and checks the part chosen by strOld
        /// against strNew1; any other strOld value only looks for a sheet name.
        /// </summary>
        private float Gongzuobiao_PivotTable(Workbook book, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);
            try
            {
                int intj = 0;
                int intEnd = 0;
                if (strSheet.Trim().Length < 1) intEnd = 1;
                else intEnd = Convert.ToInt32(strSheet);
                Worksheet ws = (Worksheet)book.Worksheets[intEnd];
                PivotTable pvttable = CreatPivotTable(ws, strStar);
                // A null pivot table logs the error and scores 0.
                if (pvttable == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
                if (strOld == "行")
                {
                    if (pvttable.RowRange.PivotField.SourceName.ToString() == strNew1)
                    {
                        intj = intj + 1;

                    }

                }
                else if (strOld == "列")
                {
                    if (pvttable.ColumnRange.PivotField.SourceName.ToString() == strNew1)
                    {
                        intj = intj + 1;

                    }
                }
                else if (strOld == "筛选")
                {
                    // 筛选 and 分组 both compare the field behind TableRange2, so the two modes always
                    // give the same result.
                    if (pvttable.TableRange2.PivotField.SourceName.ToString() == strNew1)
                    {
                        intj = intj + 1;

                    }
                }
                else if (strOld == "分组")
                {
                    if (pvttable.TableRange2.PivotField.SourceName.ToString() == strNew1)
                    {
                        intj = intj + 1;

                    }
                }
                else if (strOld == "结果")
                {//结果检查
                    // With strNew2 set, the expected name is strNew1 and strNew2 joined by a
                    // colon; for example 求和项 and 销售额 give "求和项:销售额".
                    if (strNew2 == "")
                    {
                        if (pvttable.DataBodyRange.PivotField.Name.ToString() == strNew1)
                        {
                            intj = intj + 1;
                        }
                    }
                    else
                    {
                        if (pvttable.DataBodyRange.PivotField.Name.ToString() == (strNew1 + ":" + strNew2))
                        {
                            intj = intj + 1;
                        }
                    }
                }
                else if (strOld == "区域")
                {
                    // SourceData is compared exactly, with no trimming or case folding.
                    if (pvttable.SourceData.ToString() == strNew1)
                    {
                        intj = intj + 1;

                    }
                }
                else if (strOld == "排序")
                {
                    // Compares the displayed text of cells strEnd and strNew2 with strNew1 and
                    // strNew3; spaces and ¥ are dropped, so "¥ 1,200" matches "1,200".
                    Range cell = ws.get_Range(strEnd, strEnd);
                    Range cell2 = ws.get_Range(strNew2, strNew2);
                    if (cell.Text.ToString().Trim().Replace(" ", "").Replace("¥", "") == strNew1.Replace(" ", "").Replace("¥", "")
                        && cell2.Text.ToString().Trim().Replace(" ", "").Replace("¥", "") == strNew3.Replace(" ", "").Replace("¥", ""))
                    {
                        intj = intj + 1;

                    }

                }
                else//默认检查创建数据透视表没
                {
                    // Passes when any worksheet name contains strNew1; a blank strNew1 matches
                    // every sheet.
                    foreach (Worksheet book1 in book.Worksheets)
                    {
                        if (book1.Name.Trim().Contains(strNew1)) intj = intj + 1;

                    }


                }
                if (intj > 0) return fltScor;
                WriteError(strBackError, strError);
                return 0;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0;
            }

        }
    }
}
