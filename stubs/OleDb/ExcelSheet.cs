// Stand-in replacing System.Data.OleDb (stubs/OleDb): an Excel connection's SELECT * FROM [Sheet$].
// The graders read their rule sheets through OleDb's Excel provider (ACE), which these machines
// lack; here the .xlsx is read with DocumentFormat.OpenXml as ACE reads it with HDR=Yes;IMEX=1:
// the first row names the columns, every cell is text, and a missing cell is DBNull.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace System.Data.OleDb
{
    static class ExcelSheet
    {
        public static OleDbDataReader Select(string path, string sql)
        {
            Match m = Regex.Match(sql, @"^\s*select\s+\*\s+from\s+\[?([^\]]+?)\$\]?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new InvalidOperationException("Only SELECT * FROM [Sheet$] is read from a workbook: " + sql);
            using (SpreadsheetDocument book = SpreadsheetDocument.Open(path, false))
            {
                WorkbookPart wb = book.WorkbookPart;
                Sheet sheet = wb.Workbook.Descendants<Sheet>().FirstOrDefault(s => string.Equals(s.Name, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                if (sheet == null) throw new InvalidOperationException("'" + m.Groups[1].Value + "$' is not a sheet of " + path);
                List<SharedStringItem> shared = wb.SharedStringTablePart == null ? new List<SharedStringItem>()
                    : wb.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToList();

                // Each row as its cells' text by column position (A = 0), skipping rows with no text.
                List<object[]> rows = new List<object[]>();
                foreach (Row row in ((WorksheetPart)wb.GetPartById(sheet.Id)).Worksheet.Descendants<Row>())
                {
                    Dictionary<int, string> cells = new Dictionary<int, string>();
                    int col = -1;
                    foreach (Cell c in row.Elements<Cell>())
                    {
                        col = c.CellReference == null ? col + 1 : Column(c.CellReference);
                        string t = CellText(c, shared);
                        if (!string.IsNullOrEmpty(t)) cells[col] = t;
                    }
                    if (cells.Count == 0) continue;
                    object[] values = Enumerable.Repeat((object)DBNull.Value, cells.Keys.Max() + 1).ToArray();
                    foreach (KeyValuePair<int, string> kv in cells) values[kv.Key] = kv.Value;
                    rows.Add(values);
                }

                // The first row names the columns; a column without a (distinct) name is F1, F2, ...
                int width = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
                string[] names = new string[width];
                for (int i = 0; i < width; i++)
                {
                    string h = i < rows[0].Length ? rows[0][i] as string : null;
                    names[i] = string.IsNullOrEmpty(h) || names.Take(i).Contains(h, StringComparer.OrdinalIgnoreCase) ? "F" + (i + 1) : h;
                }
                List<object[]> data = rows.Skip(1).Select(r =>
                {
                    object[] full = Enumerable.Repeat((object)DBNull.Value, width).ToArray();
                    r.CopyTo(full, 0);
                    return full;
                }).ToList();
                return new OleDbDataReader(names, data);
            }
        }

        /// <summary>Zero-based column of a reference such as "C7".</summary>
        static int Column(string reference)
        {
            int n = 0;
            foreach (char ch in reference.TakeWhile(char.IsLetter)) n = n * 26 + char.ToUpperInvariant(ch) - 'A' + 1;
            return n - 1;
        }

        static string CellText(Cell c, List<SharedStringItem> shared)
        {
            string v = c.CellValue == null ? null : c.CellValue.Text;
            CellValues type = c.DataType == null ? CellValues.Number : c.DataType.Value;
            if (type == CellValues.InlineString) return RichText(c.InlineString);
            if (v == null) return null;
            if (type == CellValues.SharedString) return RichText(shared[int.Parse(v, CultureInfo.InvariantCulture)]);
            if (type == CellValues.Boolean) return v == "1" ? "TRUE" : "FALSE";
            double d;
            if (type == CellValues.Number && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d.ToString(CultureInfo.InvariantCulture);
            return v;
        }

        /// <summary>A shared or inline string: its plain text, or its runs' text (phonetic runs left out).</summary>
        static string RichText(OpenXmlElement item)
        {
            if (item == null) return null;
            return string.Concat(item.Elements<DocumentFormat.OpenXml.Spreadsheet.Text>().Select(t => t.Text))
                 + string.Concat(item.Elements<Run>().Select(r => r.Text == null ? "" : r.Text.Text));
        }
    }
}
