using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace GalneRa.Tests
{
    /// <summary>
    /// ClassWord.CheckWord: a learner's .docx graded against a rule sheet, through the Office
    /// stand-in that reads the file (fonts through the style, alignment, page margins).
    /// </summary>
    public class ClassWordTests : IDisposable
    {
        const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        readonly string dir = Path.Combine(Path.GetTempPath(), "galneraword" + Guid.NewGuid().ToString("N"));

        // Columns: key, start, end, old, new1, new2, new3 (关联 marks a linked row), score, error, description.
        static readonly string[] Head = { "类型", "开始", "结束", "旧", "新1", "新2", "新3", "分值", "错误", "说明" };
        static readonly string[] Size = { "Wenben_zihao", "1", "1", "", "小二", "", "", "2", "标题字号", "应为小二" };
        static readonly string[] Face = { "Wenben_Zhiti", "2", "2", "", "楷体", "", "", "3", "正文字体", "应为楷体" };
        static readonly string[] Centre = { "Duanluo_duiq", "1", "1", "", "居中", "", "", "4", "标题对齐", "应居中" };
        static readonly string[] Margin = { "Yemian_bianju", "1", "1", "", "页面左边距", "3.17厘米", "", "1", "左边距", "应为3.17厘米" };
        static readonly string[] Blank = { "", "1", "1", "", "", "", "", "8", "空行", "" };

        public ClassWordTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch (IOException) { } }

        /// <summary>
        /// A heading whose size and East Asian font come from the Heading1 style (its alignment
        /// given), a 楷体 body paragraph, and an A4 page with 90 pt side margins.
        /// </summary>
        string Docx(string name, string headingAlign)
        {
            string path = Path.Combine(dir, name);
            using (WordprocessingDocument d = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = d.AddMainDocumentPart();
                OfficeFiles.WritePart(main, "<w:document xmlns:w=\"" + W + "\"><w:body>"
                    + "<w:p><w:pPr><w:pStyle w:val=\"Heading1\"/><w:jc w:val=\"" + headingAlign + "\"/></w:pPr><w:r><w:t>第一章 概述</w:t></w:r></w:p>"
                    + "<w:p><w:pPr><w:jc w:val=\"both\"/></w:pPr><w:r><w:rPr><w:rFonts w:eastAsia=\"楷体\"/></w:rPr><w:t>正文内容。</w:t></w:r></w:p>"
                    + "<w:sectPr><w:pgSz w:w=\"11906\" w:h=\"16838\"/><w:pgMar w:top=\"1440\" w:right=\"1800\" w:bottom=\"1440\" w:left=\"1800\" w:header=\"851\" w:footer=\"992\" w:gutter=\"0\"/></w:sectPr>"
                    + "</w:body></w:document>");
                OfficeFiles.WritePart(main.AddNewPart<StyleDefinitionsPart>(), "<w:styles xmlns:w=\"" + W + "\">"
                    + "<w:docDefaults><w:rPrDefault><w:rPr><w:rFonts w:ascii=\"Times New Roman\" w:eastAsia=\"宋体\"/><w:sz w:val=\"21\"/></w:rPr></w:rPrDefault></w:docDefaults>"
                    + "<w:style w:type=\"paragraph\" w:styleId=\"Heading1\"><w:name w:val=\"heading 1\"/><w:rPr><w:rFonts w:eastAsia=\"黑体\"/><w:sz w:val=\"36\"/></w:rPr></w:style>"
                    + "</w:styles>");
            }
            return path;
        }

        float Grade(string docx, string log, params string[][] rules)
        {
            string sheet = Path.Combine(dir, "rules" + Guid.NewGuid().ToString("N") + ".xlsx");
            OfficeFiles.WriteSheet(sheet, new[] { Head }.Concat(rules).ToArray());
            return new ClassWord().CheckWord(docx, sheet, log);
        }

        static string[] Linked(string[] row) { string[] r = (string[])row.Clone(); r[6] = "关联"; return r; }

        [Fact]
        public void CheckWord_ScoresEachRuleTheDocumentMeets_AndSkipsBlankKeys()
        {
            string log = Path.Combine(dir, "pass.log");
            Assert.Equal(10f, Grade(Docx("pass.docx", "center"), log, Size, Face, Blank, Centre, Margin));
            Assert.False(File.Exists(log));
        }

        [Fact]
        public void CheckWord_LosesABrokenRulesPointsAndLogsIt()
        {
            string log = Path.Combine(dir, "broken.log");
            File.WriteAllText(log, "an earlier run");
            Assert.Equal(6f, Grade(Docx("broken.docx", "left"), log, Size, Face, Centre, Margin));
            Assert.Equal("标题对齐^应居中" + Environment.NewLine, File.ReadAllText(log));
        }

        [Fact]
        public void CheckWord_LinkedGroupWithAFailureScoresNothing()
        {
            string docx = Docx("linked.docx", "left");
            // The heading's size passes and its alignment fails: the group takes back the size's points.
            Assert.Equal(1f, Grade(docx, Path.Combine(dir, "a.log"), Linked(Size), Linked(Centre), Margin));
            // A group whose members all pass keeps them.
            Assert.Equal(6f, Grade(docx, Path.Combine(dir, "b.log"), Linked(Size), Blank, Linked(Face), Margin));
            // A failed group that ends the rule sheet gives its points back too.
            Assert.Equal(1f, Grade(docx, Path.Combine(dir, "c.log"), Margin, Linked(Size), Linked(Centre)));
        }
    }
}
