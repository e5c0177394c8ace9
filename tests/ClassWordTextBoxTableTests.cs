/*
 * Grades hand-built documents against rule workbooks with ClassWord.CheckWord, covering text-box
 * text, alignment and fill, cell shading and text, heading rows, auto-fit, and a merge field's
 * font. Each case makes its own folder with NewFolder and writes rules.xlsx there with Rules. It
 * then writes one or more documents with WriteDocx and the TextBox or Table builders, and grades
 * them. The error report lands as error.txt beside the graded document, where a case can read it
 * right after grading. Scores are distinct powers of two, so each expected total names the rows
 * that pass.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace GalneRa.Tests
{
    /// <summary>
    /// ClassWord.CheckWord on a learner's .docx and a rule sheet: the text-box checks and the table checks.
    /// </summary>
    public class ClassWordTextBoxTableTests
    {
        /// <summary>
        /// Only the w namespace URI. WriteDocx adds the drawing, shape, markup-compatibility and
        /// VML namespaces that TextBox needs.
        /// </summary>
        const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        static string NewFolder()
        {
            // A fresh GUID-named folder for each case keeps rules.xlsx and error.txt from mixing
            // between cases.
            string dir = Path.Combine(Path.GetTempPath(), "galnera" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A .docx whose body is the given XML.</summary>
        static string WriteDocx(string dir, string name, string body)
        {
            string path = Path.Combine(dir, name);
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                // mc:Ignorable names wps as a namespace a consumer may ignore under Markup
                // Compatibility; the v namespace serves the fallback shape.
                string xml = "<w:document xmlns:w=\"" + W + "\""
                    + " xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\""
                    + " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\""
                    + " xmlns:wps=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\""
                    + " xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\""
                    + " xmlns:v=\"urn:schemas-microsoft-com:vml\" mc:Ignorable=\"wps\">"
                    + "<w:body>" + body + "<w:sectPr/></w:body></w:document>";
                OfficeFiles.WritePart(main, xml);
            }
            return path;
        }

        /// <summary>A floating text box as Word writes it: the DrawingML shape with its VML fallback.</summary>
        static string TextBox(string text, string jc, string fill)
        {
            // The same txbxContent goes into both the DrawingML shape and the VML fallback, so the
            // box's text appears twice in the part.
            string content = "<w:txbxContent><w:p><w:pPr><w:jc w:val=\"" + jc + "\"/></w:pPr><w:r><w:t>" + text + "</w:t></w:r></w:p></w:txbxContent>";
            // The extent of 1828800 by 914400 EMUs is 2 by 1 inches, which the fallback repeats as
            // 144pt by 72pt. fill goes into srgbClr and, with a leading #, into fillcolor.
            return "<w:p><w:r><mc:AlternateContent><mc:Choice Requires=\"wps\"><w:drawing>"
                + "<wp:anchor distT=\"0\" distB=\"0\" distL=\"114300\" distR=\"114300\" simplePos=\"0\" relativeHeight=\"1\" behindDoc=\"0\" locked=\"0\" layoutInCell=\"1\" allowOverlap=\"1\">"
                + "<wp:simplePos x=\"0\" y=\"0\"/><wp:positionH relativeFrom=\"column\"><wp:posOffset>0</wp:posOffset></wp:positionH>"
                + "<wp:positionV relativeFrom=\"paragraph\"><wp:posOffset>0</wp:posOffset></wp:positionV>"
                + "<wp:extent cx=\"1828800\" cy=\"914400\"/><wp:effectExtent l=\"0\" t=\"0\" r=\"0\" b=\"0\"/><wp:wrapSquare wrapText=\"bothSides\"/>"
                + "<wp:docPr id=\"1\" name=\"文本框 1\"/><wp:cNvGraphicFramePr/>"
                + "<a:graphic><a:graphicData uri=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\"><wps:wsp><wps:cNvSpPr txBox=\"1\"/>"
                + "<wps:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"1828800\" cy=\"914400\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom>"
                + "<a:solidFill><a:srgbClr val=\"" + fill + "\"/></a:solidFill></wps:spPr>"
                + "<wps:txbx>" + content + "</wps:txbx><wps:bodyPr/></wps:wsp></a:graphicData></a:graphic></wp:anchor></w:drawing></mc:Choice>"
                + "<mc:Fallback><w:pict><v:shape type=\"#_x0000_t202\" style=\"width:144pt;height:72pt\" fillcolor=\"#" + fill + "\"><v:textbox>" + content + "</v:textbox></v:shape></w:pict></mc:Fallback>"
                + "</mc:AlternateContent></w:r></w:p>";
        }

        /// <summary>A 2×2 table with every cell shaded, the first cell holding 姓名, and the first row a heading row or not.</summary>
        static string Table(string fill, bool heading)
        {
            // {0} is the template's only brace pair, and string.Format fills it with the cell
            // text.
            string cell = "<w:tc><w:tcPr><w:shd w:val=\"clear\" w:color=\"auto\" w:fill=\"" + fill + "\"/></w:tcPr><w:p><w:r><w:t>{0}</w:t></w:r></w:p></w:tc>";
            // tblHeader in the first row's trPr marks it as the heading row that repeats on each
            // page.
            return "<w:tbl><w:tblPr><w:tblW w:w=\"0\" w:type=\"auto\"/></w:tblPr><w:tblGrid><w:gridCol w:w=\"2000\"/><w:gridCol w:w=\"2000\"/></w:tblGrid>"
                + "<w:tr>" + (heading ? "<w:trPr><w:tblHeader/></w:trPr>" : "") + string.Format(cell, "姓名") + string.Format(cell, "成绩") + "</w:tr>"
                + "<w:tr>" + string.Format(cell, "张三") + string.Format(cell, "90") + "</w:tr></w:tbl><w:p/>";
        }

        /// <summary>Columns as getruler reads them: key, start, end, old, new1, new2, new3 (关联 marker), score, error texts.</summary>
        static string Rules(string dir, params string[][] rows)
        {
            // The name is fixed, so a second call in the same folder overwrites the earlier
            // workbook.
            string path = Path.Combine(dir, "rules.xlsx");
            string[][] sheet = new string[rows.Length + 1][];
            sheet[0] = new[] { "类型", "开始", "结束", "原值", "新值1", "新值2", "新值3", "分数", "错误1", "错误2" };
            Array.Copy(rows, 0, sheet, 1, rows.Length);
            OfficeFiles.WriteSheet(path, sheet);
            return path;
        }

        static float Grade(string docx, string rules)
        {
            // The error file sits next to the document, inside the case's own folder.
            return new ClassWord().CheckWord(docx, rules, Path.Combine(Path.GetDirectoryName(docx), "error.txt"));
        }

        [Fact]
        public void TextBoxChecksScoreTheBoxTextItsAlignmentAndItsFill()
        {
            string dir = NewFolder();
            // The rows score 1, 2 and 4. YanSe's new1 is the raw srgbClr element that the shape's
            // fill must carry.
            string rules = Rules(dir,
                new[] { "TextBox_NeiRong", "1", "", "会议通知", "", "", "", "1", "文本框", "内容" },
                new[] { "TextBox_NeiRongDuiQi", "1", "", "", "居中", "", "", "2", "文本框", "对齐" },
                new[] { "TextBox_YanSe", "", "", "会议通知", "<a:srgbClr val=\"FFFF00\"/>", "", "", "4", "文本框", "颜色" });

            // The box reads 会议 通知 with a space and still passes the content row. With centred text
            // and a yellow fill, the total is 1 + 2 + 4 = 7.
            Assert.Equal(7f, Grade(WriteDocx(dir, "pass.docx", "<w:p><w:r><w:t>正文</w:t></w:r></w:p>" + TextBox("会议 通知", "center", "FFFF00")), rules));
            // Left-aligned and red: only the content still scores.
            string fail = WriteDocx(dir, "fail.docx", "<w:p><w:r><w:t>会议通知</w:t></w:r></w:p>" + TextBox("会议通知", "left", "FF0000"));
            Assert.Equal(1f, Grade(fail, rules));
            // The failing alignment row leaves its 对齐 text in error.txt.
            Assert.Contains("对齐", File.ReadAllText(Path.Combine(dir, "error.txt")));
            // Text with capitals and a space, written in the box as the rule gives it.
            string words = Rules(dir, new[] { "TextBox_YiShuZi", "", "", "Annual Meeting", "", "", "", "8", "文本框", "文字" });
            // words was written over the same rules.xlsx, so the earlier rows no longer apply; 8
            // is this single row's score.
            Assert.Equal(8f, Grade(WriteDocx(dir, "words.docx", TextBox("Annual Meeting", "left", "FFFFFF")), words));
        }

        [Fact]
        public void TableChecksScoreCellShadingCellTextAndTheRepeatedHeadingRow()
        {
            string dir = NewFolder();
            // The shading row spans 1-1-1 to 1-2-2 and asks for 黄色. The text row asks 1-1-1 for
            // 姓名, and the BTHCF row names t1.
            string rules = Rules(dir,
                new[] { "Biaoge_diwenys", "1-1-1", "1-2-2", "", "黄色", "", "", "1", "表格", "底纹颜色" },
                new[] { "Biaoge_wenzi", "1-1-1", "1-1-1", "", "姓名", "", "", "2", "表格", "文字" },
                new[] { "Biaoge_BTHCF", "t1", "", "", "", "", "", "4", "表格", "标题行重复" });

            // Yellow FFFF00 with a heading row passes all three rows, 7. Red shading without
            // tblHeader leaves only the text row, 2.
            Assert.Equal(7f, Grade(WriteDocx(dir, "pass.docx", Table("FFFF00", true)), rules));
            Assert.Equal(2f, Grade(WriteDocx(dir, "fail.docx", Table("FF0000", false)), rules));
        }

        [Fact]
        public void AutoFitCheckGradesTheNamedTablesOwnFitSetting()
        {
            string dir = NewFolder();
            // Two rows ask 固定列宽 of t1 and t2, and one asks 根据窗口调整表格 of t2.
            string rules = Rules(dir,
                new[] { "Biaoge_ZhiDongTZBG", "t1", "", "", "固定列宽", "", "", "1", "表格", "固定列宽" },
                new[] { "Biaoge_ZhiDongTZBG", "t2", "", "", "固定列宽", "", "", "2", "表格", "固定列宽" },
                new[] { "Biaoge_ZhiDongTZBG", "t2", "", "", "根据窗口调整表格", "", "", "4", "表格", "根据窗口调整" });
            // Each table is a single cell, and only tblPr changes. A pct width counts fiftieths of
            // a percent, so 5000 is 100%.
            Func<string, string> table = pr => "<w:tbl><w:tblPr>" + pr + "</w:tblPr><w:tblGrid><w:gridCol w:w=\"2000\"/></w:tblGrid>"
                + "<w:tr><w:tc><w:p><w:r><w:t>甲</w:t></w:r></w:p></w:tc></w:tr></w:tbl><w:p/>";
            // The first table has fixed column widths, the second fits the window.
            string docx = WriteDocx(dir, "fit.docx", table("<w:tblW w:w=\"2000\" w:type=\"dxa\"/><w:tblLayout w:type=\"fixed\"/>") + table("<w:tblW w:w=\"5000\" w:type=\"pct\"/>"));
            // t1 is fixed and scores 1, t2 is not fixed and scores nothing there, and t2 fitting
            // the window scores 4: 1 + 4 = 5.
            Assert.Equal(5f, Grade(docx, rules));
        }

        [Fact]
        public void FieldFontCheckWantsTheNamedMergeField()
        {
            string dir = NewFolder();
            // The row asks cell 1-1-1 for the 姓名 merge field in the fonts Arial^宋体, which the run
            // gives as its ascii and eastAsia fonts.
            string rules = Rules(dir, new[] { "Biaoge_WenZhizt", "1-1-1", "1-1-1", "域", "Arial^宋体", "姓名", "", "1", "表格", "域字体" });
            // The field's instruction run carries the fonts. It has begin and end markers but no
            // separate marker or result.
            string field = "<w:p><w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:rPr><w:rFonts w:ascii=\"Arial\" w:hAnsi=\"Arial\" w:eastAsia=\"宋体\"/></w:rPr>"
                + "<w:instrText xml:space=\"preserve\"> MERGEFIELD 姓名 </w:instrText></w:r><w:r><w:fldChar w:fldCharType=\"end\"/></w:r></w:p>";
            Assert.Equal(1f, Grade(WriteDocx(dir, "field.docx", Table("FFFFFF", false) + field), rules));
            // The same table with no merge field scores 0.
            Assert.Equal(0f, Grade(WriteDocx(dir, "none.docx", Table("FFFFFF", false)), rules));
        }
    }
}
