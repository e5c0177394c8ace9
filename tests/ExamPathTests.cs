/*
 * Walks the routes a learner takes to the exam window, driving the forms' handlers directly. The
 * routes are the mock exam through start, login and notice forms, and the main window's topic and
 * part choice. From there the test opens the explanation, note and mark forms and redoes a marked
 * question from the mark list. Each route checks the PublicCls question globals and that the
 * part's answer file was unpacked into the folder the exam window shows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static GalneRa.Tests.FormDriver;

namespace GalneRa.Tests
{
    public class ExamPathTests : IDisposable
    {
        readonly FrmUKeMain main = StartMain();

        public void Dispose()
        {
            main.MyConn.Close();
            main.Dispose();
        }

        /// <summary>
        /// Substring throws if the label is shorter than the prefix, which would fail the calling
        /// test.
        /// </summary>
        static string AnswerFolder(FrmUKeSBKS exam)
        {
            return Text(exam, "LabPath").Substring("考生文件夹：".Length);
        }

        [Fact]
        public void TheMockExamLeadsThroughLoginAndNoticeToTheExamWindow()
        {
            Click(main, "ButMock_Click");
            Click(Open<FrmUKeST>(), "button1_Click");
            FrmUKeLT login = Open<FrmUKeLT>();
            // The login form is expected to come pre-filled with this ID.
            Assert.Equal("6530010110010001", Text(login, "TxtLoginID"));
            Click(login, "button1_Click");
            // The timer handler is invoked directly instead of waiting for the timer. After it
            // runs, the login form is expected to be hidden.
            Click(login, "timer1_Tick");
            Assert.False(login.Visible);
            Click(Open<FrmUKeTN>(), "button1_Click");

            FrmUKeSBKS exam = Open<FrmUKeSBKS>();
            Assert.True(PublicCls.Bool_XZZT);
            Assert.Equal(4, PublicCls.PubSubID);
            // The mock exam may land on either group 1 or group 2, so both are accepted; the part
            // is always Word (4).
            Assert.Contains(PublicCls.PublicTopicID, new[] { 1, 2 });
            Assert.StartsWith("2023年9月真题：Word：", Text(exam, "RicTexQue"));
            Assert.True(File.Exists(Path.Combine(AnswerFolder(exam), "WORD.docx")));
        }

        [Fact]
        public void TheExamWindowFromTheMainWindowOpensExplanationNoteAndMark()
        {
            // The main window is shown so that its Visible flag can be checked both when the exam
            // opens and after the exam closes.
            Show(main);
            Get<ListBox>(main, "LisTopic").SelectedItem = 2;
            // Index 1 of the part box is expected to give PubSubID 5, the Excel part, as asserted
            // below.
            Get<ComboBox>(main, "ComSub").SelectedIndex = 1;
            Click(main, "ButExam_Click");
            Assert.False(main.Visible);

            FrmUKeSBKS exam = Open<FrmUKeSBKS>();
            Assert.Equal(2, PublicCls.PublicTopicID);
            Assert.Equal(5, PublicCls.PubSubID);
            Assert.Contains("B2:B4 的字号", Text(exam, "RicTexQue"));
            Assert.True(File.Exists(Path.Combine(AnswerFolder(exam), "EXCEL.xlsx")));

            Click(exam, "ButText_Click");
            Assert.NotNull(Open<FrmText>());

            // With no note saved for this question, the button opens the note form in mode 1
            // (add). After saving, it opens in mode 3 (edit). QuestionDatabaseTests uses mode 2
            // for read-only.
            Click(exam, "ButNote_Click");
            Assert.Equal(1, PublicCls.NoteBookNum);
            Click(Open<FrmNoteBook>(), "ButSave_Click");
            Click(exam, "ButNote_Click");
            Assert.Equal(3, PublicCls.NoteBookNum);

            Click(exam, "ButExeLog_Click");
            // False means the mark form opens to add a new mark, since none exists yet for this
            // question.
            Assert.False(PublicCls.ExeLogBoTwo);
            Assert.NotNull(Open<FrmExeLog>());

            exam.Close();
            Assert.True(main.Visible);
        }

        [Fact]
        public void RedoFromTheMarkListOpensTheExamWindowOnThatQuestion()
        {
            PublicCls.PublicTopicID = 1;
            PublicCls.PubSubID = 6;
            // A new mark is saved for group 1 part 6. PubSubID is then moved to 4, so only the
            // redo can bring back 6.
            PublicCls.ExeLogBoTwo = false;
            Click(Show(new FrmExeLog(main)), "ButSave_Click");
            PublicCls.PubSubID = 4;

            // True makes the list form show marks rather than notes.
            PublicCls.NoteExeBo = true;
            FrmNBook list = Show(new FrmNBook(main));
            TreeView tree = Get<TreeView>(list, "TrViewErr");
            // Event args built for the first node stand in for the learner's click that selects
            // the mark.
            Click(list, "TrViewErr_NodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));
            Click(list, "ButtonExe_Click");

            FrmUKeSBKS exam = Open<FrmUKeSBKS>();
            Assert.Equal(6, PublicCls.PubSubID);
            Assert.Contains("第 1 张幻灯片设置“淡出”", Text(exam, "RicTexQue"));
            Assert.True(File.Exists(Path.Combine(AnswerFolder(exam), "PPT.pptx")));
        }
    }
}
