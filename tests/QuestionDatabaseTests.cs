/*
 * Covers the learner's notes and marks as they are saved and read through the forms. FrmNoteBook's
 * mode comes from NoteBookNum: 1 adds, 2 shows read-only, 3 edits. FrmExeLog adds a mark when
 * ExeLogBoTwo is false and edits one when it is true. FrmNBook lists notes or marks according to
 * NoteExeBo, and shows the chosen item's question and explanation. Each test starts on a fresh
 * data copy from StartMain, with the current question set in the constructor. Tests that need
 * another question change these static globals before opening a form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static GalneRa.Tests.FormDriver;

namespace GalneRa.Tests
{
    public class QuestionDatabaseTests : IDisposable
    {
        readonly FrmUKeMain main = StartMain();

        /// <summary>
        /// Field initializers run before this body, so StartMain has already run when group 1, part
        /// 4 becomes the default question.
        /// </summary>
        public QuestionDatabaseTests()
        {
            PublicCls.PublicTopicID = 1;
            PublicCls.PubSubID = 4;
        }

        public void Dispose()
        {
            main.MyConn.Close();
            main.Dispose();
        }

        /// <summary>
        /// A null name leaves the name box as the form filled it, as the edit case does.
        /// </summary>
        void SaveNote(int mode, string name, string content)
        {
            PublicCls.NoteBookNum = mode;
            FrmNoteBook note = Show(new FrmNoteBook(main));
            if (name != null) Type(note, "TexBoxName", name);
            Type(note, "RichTexBoxNote", content);
            Click(note, "ButSave_Click");
        }

        [Fact]
        public void ANoteIsAddedShownReadOnlyAndEdited()
        {
            SaveNote(1, "函数笔记", "先选中区域");

            PublicCls.NoteBookNum = 2;
            FrmNoteBook shown = Show(new FrmNoteBook(main));
            Assert.Equal("函数笔记", Text(shown, "TexBoxName"));
            Assert.Equal("先选中区域", Text(shown, "RichTexBoxNote"));
            // Mode 2 hides the save button, so the note can only be read.
            Assert.False(Get<Control>(shown, "ButSave").Visible);
            shown.Close();

            // Mode 3 replaces the content and keeps the name. Reopening in mode 2 is expected to
            // show the new text.
            SaveNote(3, null, "再设置字体");
            PublicCls.NoteBookNum = 2;
            Assert.Equal("再设置字体", Text(Show(new FrmNoteBook(main)), "RichTexBoxNote"));
        }

        [Fact]
        public void AMarkIsAddedAndEdited()
        {
            PublicCls.ExeLogBoTwo = false;
            FrmExeLog mark = Show(new FrmExeLog(main));
            // A new mark starts with a generated name beginning "新添标记[".
            Assert.StartsWith("新添标记[", Text(mark, "TexBoxName"));
            Type(mark, "RichTexBoxNote", "切换效果没做对");
            Click(mark, "ButSave_Click");

            // True opens the current question's existing mark, with its saved text, for editing.
            PublicCls.ExeLogBoTwo = true;
            mark = Show(new FrmExeLog(main));
            Assert.Equal("切换效果没做对", Text(mark, "RichTexBoxNote"));
            Type(mark, "RichTexBoxNote", "已改正");
            Click(mark, "ButSave_Click");
            Assert.Equal("已改正", Text(Show(new FrmExeLog(main)), "RichTexBoxNote"));
        }

        [Fact]
        public void TheListsShowANoteOrMarkWithItsQuestionAndExplanation()
        {
            // A note and a mark are both saved for group 2, part 6, so each list mode below holds
            // exactly one node.
            PublicCls.PublicTopicID = 2;
            PublicCls.PubSubID = 6;
            SaveNote(1, "幻灯片笔记", "溶解效果在切换选项卡");
            PublicCls.ExeLogBoTwo = false;
            FrmExeLog mark = Show(new FrmExeLog(main));
            Type(mark, "TexBoxName", "幻灯片标记");
            Click(mark, "ButSave_Click");

            foreach (bool marks in new[] { false, true })
            {
                PublicCls.NoteExeBo = marks;
                FrmNBook list = Show(new FrmNBook(main));
                TreeView tree = Get<TreeView>(list, "TrViewErr");
                Assert.Equal(marks ? "幻灯片标记" : "幻灯片笔记", Assert.Single(tree.Nodes.Cast<TreeNode>()).Text);

                Click(list, "TrViewErr_NodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));
                // The mark was saved without any text typed, so its content box is empty; the note
                // shows its saved text.
                Assert.Equal(marks ? "" : "溶解效果在切换选项卡", Text(list, "RicTexNBook"));
                // Both lists are expected to show the same question text and explanation for that
                // part.
                Assert.Contains("第 2 张幻灯片设置“溶解”切换效果", Text(list, "RicTexQue"));
                Assert.Contains("选择“溶解”", Text(list, "RicTexAnes"));
                list.Close();
            }
        }

        [Fact]
        public void RedoWithNothingChosenOnlyTellsTheLearner()
        {
            PublicCls.NoteExeBo = true;
            FrmNBook list = Show(new FrmNBook(main));
            // AnswerMessageBox closes the box and returns its caption. With no node chosen, the
            // only effect expected is this box: no exam window opens and the list stays visible.
            Assert.Equal("重做标记题提示", AnswerMessageBox(() => Click(list, "ButtonExe_Click")));
            Assert.Null(Open<FrmUKeSBKS>());
            Assert.True(list.Visible);
        }

        [Fact]
        public void TheExplanationComesFromThePartAndTheChosenTable()
        {
            // Mono's RichTextBox garbles CJK text when FrmText reads its Rtf back, so only the
            // ASCII parts of the explanation are compared.
            PublicCls.PubSubID = 5;
            string text = Text(Show(new FrmText(main)), "AnswerTextBox");
            Assert.Contains("A1:C1", text);
            Assert.DoesNotContain("2023", text);

            // With Bool_XZZT true, the part 6 explanation is expected to start with "2023", as the
            // mock exam's question text does in ExamPathTests.
            PublicCls.Bool_XZZT = true;
            PublicCls.PubSubID = 6;
            Assert.StartsWith("2023", Text(Show(new FrmText(main)), "AnswerTextBox"));
        }
    }
}
