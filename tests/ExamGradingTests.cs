/*
 * Exercises the exam window's grade button on the Word, Excel and PowerPoint parts (PubSubID 4, 5,
 * 6) of question group 1. Each case grades the untouched answer file and expects a failed-rule
 * line and less than full marks. It then edits that same file in place with the Open XML SDK,
 * grades again, and expects "得分：10" and a 10 in the matching PublicCls score field. Every test
 * instance gets its own main window from StartMain, which deletes Topic.mdb and disposes any open
 * forms, so no state carries over between cases.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using static GalneRa.Tests.FormDriver;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace GalneRa.Tests
{
    /// <summary>
    /// The exam window's grade button on the shipped questions of group 1: the untouched file
    /// fails the rules the question asks for, the learner's finished file gets full marks.
    /// </summary>
    public class ExamGradingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so this initializer starts a fresh main window and
        /// data copy for each case.
        /// </summary>
        readonly FrmUKeMain main = StartMain();

        public void Dispose()
        {
            main.MyConn.Close();
            main.Dispose();
        }

        /// <summary>Centres the title and sets it in 黑体, 16 pt.</summary>
        static void DoWord(string file)
        {
            // The document is opened writable; the edits are saved when the using block disposes
            // it, before the second grading reads the file.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(file, true))
            {
                W.Paragraph title = doc.MainDocumentPart.Document.Body.Elements<W.Paragraph>().First();
                // The paragraph properties go first in the paragraph, where the schema requires
                // them. This assumes the title has none yet.
                title.PrependChild(new W.ParagraphProperties(new W.Justification { Val = W.JustificationValues.Center }));
                // FontSize counts half-points: 32 gives the 16 pt the rule asks for.
                title.Elements<W.Run>().First().PrependChild(new W.RunProperties(new W.RunFonts { EastAsia = "黑体" }, new W.FontSize { Val = "32" }));
            }
        }

        /// <summary>Makes A1:C1 bold.</summary>
        static void DoExcel(string file)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, true))
            {
                S.Stylesheet styles = doc.WorkbookPart.WorkbookStylesPart.Stylesheet;
                // The new font and cell format are taken to land at index 1, which holds only if
                // the stylesheet had exactly one of each before.
                styles.Fonts.Append(new S.Font(new S.Bold(), new S.FontSize { Val = 11 }, new S.FontName { Val = "宋体" }));
                styles.CellFormats.Append(new S.CellFormat { FontId = 1 });
                // This selects every cell whose reference ends in "1", which is row 1 but also
                // rows 11, 21 and so on if the sheet has them. Each selected cell is pointed at
                // format 1.
                foreach (S.Cell cell in doc.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<S.Cell>().Where(c => c.CellReference.Value.EndsWith("1")))
                    cell.StyleIndex = 1;
            }
        }

        /// <summary>Gives the first slide the fade transition.</summary>
        static void DoPPT(string file)
        {
            using (PresentationDocument doc = PresentationDocument.Open(file, true))
            {
                // The first entry of SlideIdList gives the relationship id that resolves to the
                // first slide's part.
                SlidePart slide = (SlidePart)doc.PresentationPart.GetPartById(doc.PresentationPart.Presentation.SlideIdList.Elements<P.SlideId>().First().RelationshipId);
                slide.Slide.InsertAfter(new P.Transition(new P.FadeTransition()), slide.Slide.CommonSlideData);
            }
        }

        /// <summary>
        /// The part number is both the PubSubID and the index into the score array below.
        /// failedRule is the line expected in the result box before the file is edited.
        /// </summary>
        [Theory]
        [InlineData(4, "WORD.docx", "1^标题段落应居中对齐")]
        [InlineData(5, "EXCEL.xlsx", "1^A1:C1应加粗")]
        [InlineData(6, "PPT.pptx", "1^第1张幻灯片切换效果应为淡出")]
        public void TheGradeButtonScoresTheLearnersFileAndListsTheFailedRules(int part, string file, string failedRule)
        {
            // ExamPathTests expects the mock exam to leave this true; here the window is opened
            // with it false.
            PublicCls.Bool_XZZT = false;
            PublicCls.PublicTopicID = 1;
            PublicCls.PubSubID = part;
            FrmUKeSBKS exam = Show(new FrmUKeSBKS(main));
            // The answer folder is the label text after its "考生文件夹：" prefix. The grade button is
            // expected to read the file from there.
            string answer = Path.Combine(Text(exam, "LabPath").Substring("考生文件夹：".Length), file);

            Click(exam, "ButScore_Click");
            string result = Text(exam, "RicTexScore");
            Assert.Contains(failedRule, result);
            // Checking only the prefix means any score other than a full 10 passes this check.
            Assert.False(result.StartsWith("得分：10"));

            if (part == 4) DoWord(answer);
            if (part == 5) DoExcel(answer);
            if (part == 6) DoPPT(answer);
            Click(exam, "ButScore_Click");
            Assert.Equal("得分：10", Text(exam, "RicTexScore").Trim());
            // The zeros pad indices 0 to 3, so part 4 reads WordScore, 5 reads ExcelScore and 6
            // reads PPTScore.
            Assert.Equal(10f, new[] { 0, 0, 0, 0, PublicCls.WordScore, PublicCls.ExcelScore, PublicCls.PPTScore }[part]);
        }
    }
}
