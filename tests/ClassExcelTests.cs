/*
 * Builds small .xlsx workbooks and rule sheets under a shared temp folder, grades each workbook
 * with ClassExcel.CheckExcel and checks the total score and the lines written to the error log.
 * WriteBook makes the graded workbook, whose cells pick their look through StyleIndex into the
 * stylesheet's CellFormats list. Grade puts Header above the given rule rows, writes them to
 * rules.xlsx with OfficeFiles.WriteSheet and passes that path on. Every Grade call overwrites the
 * same rules.xlsx, which works because xUnit runs one class's tests one after another; each test
 * gives its error log its own name.
 */
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace GalneRa.Tests
{
    /// <summary>
    /// Grades a learner's workbook with ClassExcel.CheckExcel against a rule sheet (columns: key,
    /// sheet, start, end, old, new1, new2, new3 or 关联, score, error 1, error 2).
    /// </summary>
    public class ClassExcelTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "GalneRaExcelTests");
        /// <summary>
        /// Eleven titles, one for each value Rule returns.
        /// </summary>
        static readonly string[] Header = { "类型", "工作表", "开始", "结束", "旧", "新1", "新2", "新3", "分数", "题号", "说明" };

        static string[] Rule(string key, string start, string end, string old, string new1, float score, string error, string linked = "")
        {
            // The sheet column is always "1" and new2 is always blank; the fixed "1" in the tenth
            // column is the number that starts each logged line, as in "1^字号".
            return new[] { key, "1", start, end, old, new1, "", linked, score.ToString(), "1", error };
        }

        /// <summary>
        /// B2:C3 holds numbers in 宋体 12 (C3 in 14 when sizeBroken), bold, double underline, format
        /// 0.00, medium borders all round; D2 is superscript; column D is 12 characters wide; row 5
        /// is hidden, row 6 is 20 points high; E1:F1 is merged.
        /// </summary>
        static string WriteBook(string name, bool sizeBroken)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                System.Func<string, double, Font> font = (n, size) => new Font(new FontSize { Val = size }, new FontName { Val = n });
                // Sets Medium on the given side and returns it, so each side's constructor can be
                // wrapped inline.
                System.Func<BorderPropertiesType, BorderPropertiesType> medium = b => { b.Style = BorderStyleValues.Medium; return b; };
                // Cell format 1 is font 1 (宋体 12, bold, double underline) with border 1 and custom
                // format 164 ("0.00"; custom ids start at 164). Format 2 differs only by font 2 at
                // 14 points. Format 3 is the superscript font. The first two fills are the ones
                // Excel reserves at indices 0 and 1.
                wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
                    new NumberingFormats(new NumberingFormat { NumberFormatId = 164, FormatCode = "0.00" }),
                    new Fonts(font("Calibri", 11),
                        new Font(new Bold(), new Underline { Val = UnderlineValues.Double }, new FontSize { Val = 12 }, new FontName { Val = "宋体" }),
                        new Font(new Bold(), new Underline { Val = UnderlineValues.Double }, new FontSize { Val = 14 }, new FontName { Val = "宋体" }),
                        new Font(new VerticalTextAlignment { Val = VerticalAlignmentRunValues.Superscript }, new FontSize { Val = 11 }, new FontName { Val = "Calibri" })),
                    new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 })),
                    new Borders(new Border(),
                        new Border(medium(new LeftBorder()), medium(new RightBorder()), medium(new TopBorder()), medium(new BottomBorder()), new DiagonalBorder())),
                    new CellFormats(new CellFormat(),
                        new CellFormat { FontId = 1, BorderId = 1, NumberFormatId = 164 },
                        new CellFormat { FontId = 2, BorderId = 1, NumberFormatId = 164 },
                        new CellFormat { FontId = 3 }));
                // No DataType, so the cell holds the number 2.5.
                System.Func<string, uint, Cell> number = (at, style) => new Cell { CellReference = at, StyleIndex = style, CellValue = new CellValue("2.5") };
                WorksheetPart sheet = wb.AddNewPart<WorksheetPart>();
                // Column D (Min = Max = 4) is 12.7109375 wide, and the 列宽 rule expects 12. Row 6's
                // CustomHeight of 20 is what the 行高 rule expects, and hidden row 5 is what the 隐藏行
                // rule needs. E1:F1 is the only merge.
                sheet.Worksheet = new Worksheet(
                    new Columns(new Column { Min = 4, Max = 4, Width = 12.7109375, CustomWidth = true }),
                    new SheetData(
                        new Row(new Cell { CellReference = "E1", DataType = CellValues.InlineString, InlineString = new InlineString(new Text("标题")) }) { RowIndex = 1 },
                        new Row(number("B2", 1), number("C2", 1),
                            new Cell { CellReference = "D2", StyleIndex = 3, DataType = CellValues.InlineString, InlineString = new InlineString(new Text("x")) }) { RowIndex = 2 },
                        new Row(number("B3", 1), number("C3", sizeBroken ? 2U : 1U)) { RowIndex = 3 },
                        new Row { RowIndex = 5, Hidden = true },
                        new Row { RowIndex = 6, Height = 20, CustomHeight = true }),
                    new MergeCells(new MergeCell { Reference = "E1:F1" }));
                // Sheet name 成绩; the rules point to it by the position "1" or by a blank sheet
                // field.
                wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(sheet), SheetId = 1, Name = "成绩" }));
            }
            return path;
        }

        static float Grade(string book, string errors, params string[][] rules)
        {
            string ruleSheet = Path.Combine(Dir, "rules.xlsx");
            string[][] rows = new string[rules.Length + 1][];
            rows[0] = Header;
            // With no rules only the header is written, which the empty-sheet assert expects to
            // score 0.
            rules.CopyTo(rows, 1);
            OfficeFiles.WriteSheet(ruleSheet, rows);
            return new ClassExcel().CheckExcel(book, ruleSheet, errors);
        }

        /// <summary>
        /// The scores add up to 2 + 3 + 1 + 1 + 1 + 1 + 1.5 + 1 + 1 + 1 + 1 + 1 = 15.5. The 字号 rule
        /// expects 小四, the traditional name for 12 points, and the 删除线 rule has 非 in its old column
        /// while no font sets strikethrough.
        /// </summary>
        static readonly string[][] FormatRules = {
            Rule("Danyuange_Zit", "B2", "C3", "", "宋体", 2, "字体"),
            Rule("Danyuange_Zih", "B2", "C3", "", "小四", 3, "字号"),
            Rule("Danyuange_Zix", "B2", "C3", "", "加粗", 1, "字形"),
            Rule("Danyuange_Xiahx", "B2", "C3", "", "双下划线", 1, "下划线"),
            Rule("Danyuange_Shancx", "B2", "C3", "非", "", 1, "删除线"),
            Rule("Danyuange_Shuzigs", "B2", "C3", "", "0.00", 1, "数字格式"),
            Rule("Biankuang_Yangs", "B2", "C3", "", "11", 1.5f, "边框样式"),
            Rule("Danyuange_Shangb", "D2", "D2", "", "", 1, "上标"),
            Rule("Danyuange_LK", "D1", "D3", "", "12", 1, "列宽"),
            Rule("Danyuange_HG", "A6", "C6", "", "20", 1, "行高"),
            Rule("Biaoge_YinChang_H", "A5", "C5", "", "", 1, "隐藏行"),
            Rule("Danyuange_Heb", "E1", "F1", "", "", 1, "合并"),
        };

        [Fact]
        public void CheckExcelScoresEveryPassingRuleAndTakesOffTheOneABrokenFileFails()
        {
            string errors = Path.Combine(Dir, "errors1.txt");
            Assert.Equal(15.5f, Grade(WriteBook("good.xlsx", false), errors, FormatRules));
            // A passing run leaves no error file at all.
            Assert.False(File.Exists(errors));

            // C3 in 14 points: only the size rule over B2:C3 fails, and its line is logged.
            Assert.Equal(12.5f, Grade(WriteBook("broken.xlsx", true), errors, FormatRules));
            // 15.5 − 3 = 12.5: only the 3-point 字号 rule is lost, and it is logged once even though
            // only C3 is wrong.
            Assert.Equal(new[] { "1^字号" }, File.ReadAllLines(errors));
        }

        [Fact]
        public void CheckExcelTakesBackAFailedLinkedGroupAndSkipsBlankKeys()
        {
            // Scores and log lines follow sheet order: the blank-key row's 8 is neither added nor
            // logged, and 组一, which passed, is not logged when its group is taken back.
            string book = WriteBook("linked.xlsx", false), errors = Path.Combine(Dir, "errors2.txt");
            float score = Grade(book, errors,
                Rule("Danyuange_Zit", "B2", "C3", "", "宋体", 1, "单独"),
                Rule("Danyuange_Zih", "B2", "C3", "", "12", 2, "组一", "关联"),
                Rule("", "B2", "C3", "", "黑体", 8, "空行"),
                Rule("Danyuange_Zit", "B2", "C3", "", "黑体", 4, "组二", "关联"),
                Rule("Danyuange_Zit", "B", "C3", "", "宋体", 8, "坏地址"),
                Rule("Danyuange_Zix", "B2", "C3", "", "加粗", 1, "其后"));
            // 1, then the group's 2 taken back when its second row fails, the bad address 0, then 1.
            Assert.Equal(2f, score);
            // The start address "B" has no row number, so its row scores nothing and is logged
            // like a failed check.
            Assert.Equal(new[] { "1^组二", "1^坏地址" }, File.ReadAllLines(errors));

            // A rule sheet with no rows scores nothing.
            Assert.Equal(0f, Grade(book, errors));

            // A group that ends the rule sheet is taken back too: 1, then the group's 2 and 0.
            Assert.Equal(1f, Grade(book, errors,
                Rule("Danyuange_Zit", "B2", "C3", "", "宋体", 1, "单独"),
                Rule("Danyuange_Zih", "B2", "C3", "", "12", 2, "组一", "关联"),
                Rule("Danyuange_Zit", "B2", "C3", "", "黑体", 4, "组二", "关联")));
        }

        [Fact]
        public void CheckExcelReadsABlankSheetFieldAsTheFirstSheet()
        {
            // Blank sheet fields on the 2-point font rule and the 1.5-point border rule must still
            // reach 成绩 for the total to be 3.5.
            string[] font = Rule("Danyuange_Zit", "B2", "C3", "", "宋体", 2, "字体"), border = Rule("Biankuang_Yangs", "B2", "C3", "", "11", 1.5f, "边框样式");
            font[1] = border[1] = "";
            Assert.Equal(3.5f, Grade(WriteBook("blanksheet.xlsx", false), Path.Combine(Dir, "errors3.txt"), font, border));
        }

        [Fact]
        public void CheckExcelPassesANewTableRangeOnlyWithoutBorders()
        {
            string errors = Path.Combine(Dir, "errors4.txt");
            // E1:F1 has no style, so no borders, and earns 1. B2:C3 has medium borders, so its 2
            // points are lost and only it is logged.
            Assert.Equal(1f, Grade(WriteBook("noborders.xlsx", false), errors,
                Rule("Biaoge_Xinj", "E1", "F1", "", "", 1, "无边框"),
                Rule("Biaoge_Xinj", "B2", "C3", "", "", 2, "有边框")));
            Assert.Equal(new[] { "1^有边框" }, File.ReadAllLines(errors));
        }
    }
}
