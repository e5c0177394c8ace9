using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace GalneRa.Tests
{
    /// <summary>
    /// Writes the small Office files that the tests grade and read.
    /// </summary>
    static class OfficeFiles
    {
        /// <summary>Replaces a part's content with the given XML.</summary>
        public static void WritePart(OpenXmlPart part, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            using (Stream s = part.GetStream(FileMode.Create)) s.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// A workbook whose first sheet, named Sheet1, holds the rows as inline text cells
        /// (the first row being the headers, as in a rule sheet).
        /// </summary>
        public static void WriteSheet(string path, params string[][] rows)
        {
            using (SpreadsheetDocument book = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbook = book.AddWorkbookPart();
                workbook.Workbook = new Workbook();
                WorksheetPart sheet = workbook.AddNewPart<WorksheetPart>();
                SheetData data = new SheetData();
                for (int i = 0; i < rows.Length; i++)
                {
                    Row row = new Row { RowIndex = (uint)(i + 1) };
                    for (int j = 0; j < rows[i].Length; j++)
                    {
                        if (rows[i][j] == null) continue;
                        row.Append(new Cell
                        {
                            CellReference = (char)('A' + j) + (i + 1).ToString(),
                            DataType = CellValues.InlineString,
                            InlineString = new InlineString(new Text(rows[i][j]))
                        });
                    }
                    data.Append(row);
                }
                sheet.Worksheet = new Worksheet(data);
                workbook.Workbook.AppendChild(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Sheet1" }));
            }
        }
    }
}
