/*
 * Grades two spreadsheet tasks by reading an open Excel workbook through COM interop. The first
 * task checks whether an advanced filter left visible only rows that meet stated conditions. The
 * second checks whether a chart sits inside a given cell rectangle. Each grader calls getruler on
 * its DataRow before reading the class's rule fields, such as strSheet, strStar, strNew1 and
 * fltScor, and then picks the worksheet from strSheet. A grader returns fltScor when every check
 * passes; a null row, any failed check or any exception instead calls WriteError(strBackError,
 * strError) and returns 0.
 */
using System;
using System.Data;
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;

namespace GalneRa
{
    partial class ClassExcel
    {
        #region 表格过渡线分

        /// <summary>
        /// Checks an advanced-filter result. For each condition string in strOld, strNew1, strNew2
        /// and strNew3 it walks the rows of the range given by strEnd, or by strStar when strEnd is
        /// empty, and requires every visible cell in that condition's column to satisfy the
        /// condition. Conditions are checked in that fixed order, and each returns 0 at the first
        /// visible row that fails. A final count check then compares the number of passing cells
        /// with the highest filled condition slot. Returns fltScor on success and 0 otherwise.
        /// </summary>
        private float Biaoge_GJShaix(Excel.Workbook book, DataRow r)
        {
            // Without a rule row there is nothing to check, so the task scores 0 before the
            // workbook is touched.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            // getruler runs before any rule field is read; every field used below, from strSheet
            // to fltScor, is read only after this call.
            getruler(r);

            try
            {
                int intsheet = 0;
                // An empty sheet field falls back to index 1, the first sheet; otherwise the field must parse as an
                // integer, or the catch block scores 0.
                if (this.strSheet.Trim().Length < 1)
                { intsheet = 1; }
                else
                {
                    intsheet = Convert.ToInt32(this.strSheet);
                }

                // Worksheets is indexed from 1; an index below 1 or beyond the sheet count makes
                // the lookup throw, and the catch turns that into a score of 0.
                Excel.Worksheet ws = (Excel.Worksheet)book.Worksheets[intsheet];
                // This is the same sheet seen through the _Worksheet interface; every Cells lookup
                // in the condition scans below goes through _wsh.
                Excel._Worksheet _wsh = (Excel._Worksheet)book.Worksheets[intsheet];
                string strStar1 = "";
                string strStar2 = "";
                string strStar1x = "";
                string strStar2x = "";
                string strOld1 = "";

                string strOld2 = "";

                string strOldfh = "";
                string strOld1x = "";
                // These are the row bounds of the data range: intStar1 and intStar2 come from
                // strStar, intEnd1 and intEnd2 from strEnd, and each stays 0 when its field is
                // empty.
                int intStar1 = 0;
                int intStar2 = 0;
                int intEnd1 = 0;
                int intEnd2 = 0;
                int intOld = 0;
                // i counts cells that passed a condition, summed over all conditions; the check
                // near the end compares it with the number of the highest filled condition slot.
                int i = 0;
                Excel.Range oRng;
                Excel.Range oRng1;


                // strStar holds a range such as "A5:C20". The text before the first colon gives
                // strStar1 = "A5" and the text after it gives strStar2 = "C20", so intStar1 = 5
                // and intStar2 = 20.
                if (strStar.Trim().ToString() != "")
                {
                    Regex rc = new Regex(":");
                    Match m = rc.Match(strStar.Trim());
                    strStar1 = strStar.Trim().Substring(0, m.Index);
                    // The length len - index - 1 takes everything after the colon. Without a
                    // colon, the failed match has Index 0 and Length 0, so this Substring runs
                    // past the end, throws, and the catch scores 0.
                    strStar2 = strStar.Trim().Substring(m.Index + 1, strStar.Trim().Length - m.Index - m.Length);
                    strStar1x = strStar1.Substring(0, 1);
                    strStar2x = strStar2.Substring(0, 1);
                    // Only the first character is taken as the column letter and the rest must
                    // parse as the row number, so a reference such as "AB5" fails Convert.ToInt32
                    // and scores 0 through the catch.
                    intStar1 = Convert.ToInt32(strStar1.Substring(1, strStar1.Length - 1));
                    intStar2 = Convert.ToInt32(strStar2.Substring(1, strStar2.Length - 1));
                }
                // strEnd uses the same "A5:C20" form, but only its two row numbers are kept for
                // the loops; strStar1 and strStar2 are reused as scratch here and end up holding
                // its column letters.
                if (strEnd.Trim().ToString() != "")
                {
                    Regex rc = new Regex(":");
                    Match m = rc.Match(strEnd.Trim());
                    strStar1 = strEnd.Trim().Substring(0, m.Index);
                    strStar2 = strEnd.Trim().Substring(m.Index + 1, strEnd.Trim().Length - m.Index - m.Length);
                    intEnd1 = Convert.ToInt32(strStar1.Substring(1, strStar1.Length - 1));
                    intEnd2 = Convert.ToInt32(strStar2.Substring(1, strStar2.Length - 1));
                    strStar1 = strStar1.Substring(0, 1);
                    strStar2 = strStar2.Substring(0, 1);
                }
                // flag is set to 1 before each visible cell is tested and cleared by a passing
                // comparison, so a 1 left after the switch means that cell failed.
                int flag = 0;
                // A condition string has the form "B2:>=~100C". The cell before the colon is a
                // reference cell, the text between the colon and the tilde is the operator, the
                // text after the tilde up to the last character is the threshold, and the last
                // character names the column whose cells are tested.
                if (strOld.Trim().ToString() != "")
                {
                    Regex rc = new Regex(":");
                    Regex rc2 = new Regex("~");
                    Match m = rc.Match(strOld.Trim());
                    Match m2 = rc2.Match(strOld.Trim());
                    // To trace "B2:>=~100C" (length 10, colon at index 2, tilde at index 5): the
                    // last character gives strOld1 = "C".
                    strOld1 = strOld.Trim().Substring(strOld.Length - 1, 1);
                    strOld2 = strOld.Trim().Substring(0, m.Index);
                    strOldfh = strOld2.Substring(0, 1);
                    // Here strOld2 = "B2", so strOldfh = "B" and intOld = 2 locate the reference
                    // cell.
                    intOld = Convert.ToInt32(strOld2.Substring(1, strOld2.Length - 1));
                    // strOld2 is reused for the operator: Substring(3, 5 - 2 - 1) gives ">=" for
                    // the example.
                    strOld2 = strOld.Trim().Substring(m.Index + 1, m2.Index - m.Index - 1);

                    // The threshold is everything after the tilde except the last character:
                    // Substring(6, 10 - 5 - 2) gives "100".
                    strOld1x = strOld.Trim().Substring(m2.Index + 1, strOld.Trim().Length - m2.Index - 2);
                    // When strEnd is filled, its rows bound the scan; otherwise the rows of
                    // strStar do. Every condition makes the same choice, so all conditions scan
                    // the same rows.
                    if (strEnd.Trim().ToString() != "")
                    {
                        for (int j = intEnd1; j <= intEnd2; j++)
                        {
                            // Cells accepts a column letter as its second index, so this is the
                            // tested cell in row j of column strOld1.
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            // The reference cell does not depend on j; only the "无" case reads it.
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            // Rows hidden by the filter have zero height, so only rows still
                            // visible are tested; hidden rows neither pass nor fail.
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                // An operator that matches no case leaves flag at 1, so the first
                                // visible row fails the task.
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    // The "无" case compares the displayed text with the reference
                                    // cell's text instead of a number, so the threshold is not
                                    // used.
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                // A single visible cell that fails ends the whole check at once
                                // with a score of 0.
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }
                    else
                    {
                        // This is the same scan over the strStar rows, used when strEnd is empty.
                        for (int j = intStar1; j <= intStar2; j++)
                        {
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }
                }
                // strNew1 is parsed in the same "B2:>=~100C" form into the same variables, which
                // overwrites the values of the previous condition.
                if (strNew1.Trim().ToString() != "")
                {
                    Regex rc = new Regex(":");
                    Regex rc2 = new Regex("~");
                    Match m = rc.Match(strNew1.Trim());
                    Match m2 = rc2.Match(strNew1.Trim());
                    strOld1 = strNew1.Trim().Substring(strNew1.Length - 1, 1);
                    strOld2 = strNew1.Trim().Substring(0, m.Index);
                    strOldfh = strOld2.Substring(0, 1);
                    intOld = Convert.ToInt32(strOld2.Substring(1, strOld2.Length - 1));
                    strOld2 = strNew1.Trim().Substring(m.Index + 1, m2.Index - m.Index - 1);

                    strOld1x = strNew1.Trim().Substring(m2.Index + 1, strNew1.Trim().Length - m2.Index - 2);

                    // Like strOld, strNew1 scans the strEnd rows when strEnd is filled, so it
                    // covers exactly the rows the previous condition covered.
                    if (strEnd.Trim().ToString() != "")
                    {
                        for (int j = intEnd1; j <= intEnd2; j++)
                        {
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }
                    else
                    {
                        // Here strNew1 scans the strStar rows instead; its passing cells add to
                        // the same i as strOld's.
                        for (int j = intStar1; j <= intStar2; j++)
                        {
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }


                }
                // strNew2 follows the same parsing and the same scan, and its passes keep adding
                // to the shared counter i.
                if (strNew2.Trim().ToString() != "")
                {
                    Regex rc = new Regex(":");
                    Regex rc2 = new Regex("~");
                    Match m = rc.Match(strNew2.Trim());
                    Match m2 = rc2.Match(strNew2.Trim());
                    strOld1 = strNew2.Trim().Substring(strNew2.Length - 1, 1);
                    strOld2 = strNew2.Trim().Substring(0, m.Index);
                    strOldfh = strOld2.Substring(0, 1);
                    intOld = Convert.ToInt32(strOld2.Substring(1, strOld2.Length - 1));
                    strOld2 = strNew2.Trim().Substring(m.Index + 1, m2.Index - m.Index - 1);

                    strOld1x = strNew2.Trim().Substring(m2.Index + 1, strNew2.Trim().Length - m2.Index - 2);

                    // The row range choice again follows strEnd first, so strNew2 tests the same
                    // visible rows as the earlier conditions.
                    if (strEnd.Trim().ToString() != "")
                    {
                        for (int j = intEnd1; j <= intEnd2; j++)
                        {

                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }
                    else
                    {
                        for (int j = intStar1; j <= intStar2; j++)
                        {
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }


                }
                // strNew3 is the last condition slot; no further condition is read after it.
                if (strNew3.Trim().ToString() != "")
                {
                    Regex rc = new Regex(":");
                    Regex rc2 = new Regex("~");
                    Match m = rc.Match(strNew3.Trim());
                    Match m2 = rc2.Match(strNew3.Trim());
                    strOld1 = strNew3.Trim().Substring(strNew3.Length - 1, 1);
                    strOld2 = strNew3.Trim().Substring(0, m.Index);
                    strOldfh = strOld2.Substring(0, 1);
                    intOld = Convert.ToInt32(strOld2.Substring(1, strOld2.Length - 1));
                    strOld2 = strNew3.Trim().Substring(m.Index + 1, m2.Index - m.Index - 1);

                    strOld1x = strNew3.Trim().Substring(m2.Index + 1, strNew3.Trim().Length - m2.Index - 2);

                    // As before, a filled strEnd selects the rows to scan and strStar is ignored.
                    if (strEnd.Trim().ToString() != "")
                    {
                        for (int j = intEnd1; j <= intEnd2; j++)
                        {
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }
                    else
                    {
                        for (int j = intStar1; j <= intStar2; j++)
                        {
                            oRng1 = (Excel.Range)_wsh.Cells[j, Convert.ToString(strOld1)];
                            oRng = (Excel.Range)_wsh.Cells[intOld, Convert.ToString(strOldfh)];
                            if (Convert.ToDouble(oRng1.Height) > 0)
                            {
                                flag = 1;
                                switch (strOld2)
                                {
                                    case "=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) == Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) > Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) < Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case ">=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) >= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "<=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) <= Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "!=":
                                        if (Convert.ToDouble(oRng1.Text.ToString()) != Convert.ToDouble(strOld1x)) { flag = 0; i++; }
                                        break;
                                    case "无":
                                        if (oRng1.Text.ToString() == oRng.Text.ToString()) { flag = 0; i++; }
                                        break;
                                }
                                if (flag == 1)
                                {
                                    WriteError(strBackError, strError);
                                    return 0;
                                }//没达到要求
                            }
                        }
                    }
                }
                // Only the highest filled slot is looked at, and i must reach its number (4 for
                // strNew3, down to 1 for strOld). With v visible rows and slots filled from strOld
                // upward, i equals slots × v, so this requires at least one visible row. For
                // example, two slots and three visible rows give i = 6 ≥ 2, while a filter that
                // hides every row gives i = 0 and scores 0.
                if (strNew3 != "")
                {
                    if (i < 4)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strNew2 != "")
                {
                    // When strNew3 is empty but strNew2 is filled, three passing cells are needed.
                    if (i < 3)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strNew1 != "")
                {
                    if (i < 2)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                else if (strOld != "")
                {
                    if (i < 1)
                    {
                        WriteError(strBackError, strError);
                        return 0;
                    }
                }
                // Every filled condition held for every visible row, so the configured score is
                // returned. When no condition is filled at all, this is reached without any row
                // test.
                return fltScor;
            }
            catch
            {
                // Any exception, whether from parsing the rule strings, reading sheets or
                // converting cell text, is reported through WriteError and scores 0.
                WriteError(strBackError, strError);
                return 0;
            } 
        }


        #endregion
            
        #region 图表插入区域

        /// <summary>
        /// Checks that the chart found from strStar lies inside the cell rectangle whose top-left
        /// cell is strNew1 and whose bottom-right cell is strNew2. It compares the chart's edges,
        /// in points, with summed heights and widths of the sheet's rows and columns. Returns
        /// fltScor when all four edges fall inside, otherwise 0.
        /// </summary>
        private float Tubiao_Charuqy(Excel.Workbook book, DataRow r)
        {
            // As in the filter check, a missing rule row scores 0 before the workbook is read.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0;
            }
            getruler(r);

            try
            {
                // The chart reference and both corner cells are required; their lengths are tested
                // untrimmed, so each must be a non-empty string.
                if (strStar.Length < 1 || strNew1.Length < 1 || strNew2.Length<1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }


                int intsheet = 0;
                if (this.strSheet.Trim().Length < 1)
                { intsheet = 1; }
                else
                {
                    // A sheet number that does not parse as an integer throws, and the catch
                    // scores 0.
                    intsheet = Convert.ToInt32(this.strSheet);
                }

                Excel.Worksheet ws = (Excel.Worksheet)book.Worksheets[intsheet];

                Excel.ChartObject myChart;
                // GetfirtChart looks up the chart on this sheet from strStar; a null result ends
                // the check with 0.
                myChart = GetfirtChart(ws, strStar);

                if (myChart == null)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                //获取图表四角位置
                double chartL, chartU, chartR, chartB;
                // The chart's edges are measured in points from the sheet's top-left corner, with
                // right = Left + Width and bottom = Top + Height; for example, Left 50 and Width
                // 300 give a right edge of 350.
                chartL = myChart.Left;
                chartU = myChart.Top;
                chartR = chartL + myChart.Width;
                chartB = chartU + myChart.Height;

                //获取插入区域前后两点位置

               
                string strP1x, strP1y, strP2x, strP2y;
                strP1x = "";
                strP1y = "";
                strP2x = "";
                strP2y = "";

                // GetXpoint fills an x and a y string for each corner reference through its ref
                // parameters. An empty part on either corner scores 0, and strP1y and strP2y are
                // later parsed as row numbers.
                GetXpoint(strNew1 , ref strP1x, ref strP1y);
                GetXpoint(strNew2, ref strP2x, ref strP2y);
                if (strP1x.Length < 1 || strP1y.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                if (strP2x.Length < 1 || strP2y.Length < 1)
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                Excel.Range oRng1;
                // Columns are taken from the ranges for strNew1 and strNew2, while rows come from
                // the y parts. An invalid reference makes get_Range throw, and the catch scores 0.
                oRng1 = ws.get_Range(strNew1, strNew1);
                int iR1 = oRng1.Row;
                Excel.Range oRng2;
                oRng2 = ws.get_Range(strNew2, strNew2);
                int iR2 = oRng2.Row;
                // Convert.ToInt32 requires the y parts to be plain integers; anything else throws
                // into the catch.
                int iRrow1 = Convert.ToInt32(strP1y);
                int iRrow2 = Convert.ToInt32(strP2y);
                int iC1 = oRng1.Column; 
                int iC2 = oRng2.Column;

                Excel.Range oRNG;
                // dblSum accumulates edge positions, and dblCell keeps the size of the last row or
                // column added so that its leading edge can be recovered.
                double dblSum = 0;
                double dblCell = 0;

                // Summing the heights of rows 1 through iRrow1 gives the bottom edge of that row,
                // and subtracting the last height gives its top edge. With 15-point rows and
                // iRrow1 = 3, dblSum = 45 and the top edge is 30. Heights are read from column 1
                // because every cell in a row shares the row's height; hidden rows add 0.
                for (int i = 1; i <= iRrow1; i++)
                {
                    oRNG = (Excel.Range)ws.Cells[i, 1];
                    dblCell = (double)oRNG.Height;
                    dblSum += dblCell;
                }
                // The chart's top must lie strictly below the top edge of the first corner's row.
                // In the example, a chart Top of 35 passes and a Top of exactly 30 fails.
                if (dblSum - dblCell < chartU)
                { }
                else
                {
                    WriteError(strBackError, strError);
                    return 0;             
                }

                dblSum = 0;
                dblCell = 0;
                // The same sum runs over the widths of columns 1 through iC1, read along row 1.
                // The left edge of the first corner's column is dblSum minus that column's own
                // width.
                for (int i = 1; i <= iC1; i++)
                {
                    oRNG = (Excel.Range)ws.Cells[1, i];
                    dblCell = (double)oRNG.Width;
                    dblSum += dblCell;
                }
                // The chart's left edge must lie strictly to the right of that column's left edge.
                if (dblSum - dblCell < chartL)
                { }
                else
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                dblSum = 0;
                dblCell = 0;
                // Here the full sum is kept, because it is the bottom edge of the second corner's
                // row.
                for (int i = 1; i <= iRrow2; i++)
                {
                    oRNG = (Excel.Range)ws.Cells[i, 1];
                    dblCell = (double)oRNG.Height;
                    dblSum += dblCell;
                }
                // The chart's bottom must lie strictly above the bottom of that row. With 15-point
                // rows and iRrow2 = 10 the limit is 150, so a chart with Top 35 and Height 115
                // ends exactly at 150 and fails.
                if (chartB < dblSum)
                { }
                else
                {
                    WriteError(strBackError, strError);
                    return 0;
                }

                dblSum = 0;
                dblCell = 0;
                // The widths of columns 1 through iC2 give the right edge of the second corner's
                // column.
                for (int i = 1; i <= iC2; i++)
                {
                    oRNG = (Excel.Range)ws.Cells[1, i];
                    dblCell = (double)oRNG.Width;
                    dblSum += dblCell;
                }
                // The chart's right edge must lie strictly left of that edge, which closes the
                // last side of the rectangle.
                if (chartR < dblSum)
                { }
                else
                {
                    WriteError(strBackError, strError);
                    return 0;
                }
 
                // All four chart edges lie inside the rectangle, so the configured score is
                // returned.
                return fltScor;
            }
            catch
            {
                // A COM error, a failed lookup or a bad number in the rule strings lands here and
                // scores 0.
                WriteError(strBackError, strError);
                return 0;
            }
        }
        #endregion

    }
}
