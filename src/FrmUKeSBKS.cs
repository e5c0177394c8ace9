/*
 * Shows one question and grades the learner's answer. The static PublicCls.PublicTopicID (group)
 * and PubSubID (part; 4, 5 and 6 are graded as Word, Excel and PowerPoint) choose the database
 * row, the archive folders and the grader. Load reads the question and unpacks its starting files
 * into a temp folder kept in AnsPath, which scoring later searches. Closing the window shows the
 * main window again.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Data.OleDb;

namespace GalneRa
{
	/// <summary>
	/// The exam window: shows the question of the current group and part
	/// (PublicCls.PublicTopicID, PubSubID), unpacks its files into the answer folder, opens the
	/// explanation, note and mark windows on it, and grades the learner's file.
	/// </summary>
	public class FrmUKeSBKS : System.Windows.Forms.Form
	{
		private FrmUKeMain pFrmUKeMain;
        private RichTextBox RicTexQue;
        private RichTextBox RicTexScore;
        private Label LabPath;
        private Button ButText;
        private Button ButNote;
        private Button ButExeLog;
        private Button ButScore;

        /// <summary>
        /// The answer folder, ending with a separator as DeCompressTopic needs.
        /// </summary>
        private string AnsPath = "";

        private System.ComponentModel.IContainer components = null;

		public FrmUKeSBKS(FrmUKeMain pFrmUKeMain)
		{
			//
			// Required for Windows Form Designer support
			//
			this.pFrmUKeMain = pFrmUKeMain;
			InitializeComponent();
		}

		/// <summary>
		/// The folder of one question archive: Que holds the part's starting file, Ans its rule
		/// sheet. DeCompressTopic unpacks every file of the folder, so each archive has its own.
		/// </summary>
		private string TopicPath(string strFlag)
		{
			// Example: group 12, part 5 and flag "Que" give Data\Topics\12Que5\ with a trailing
			// separator.
			return Path.Combine(pFrmUKeMain.DataPath, "Topics", PublicCls.PublicTopicID + strFlag + PublicCls.PubSubID) + Path.DirectorySeparatorChar;
		}

		private string WorkPath(string strFlag)
		{
			// Example: flag "Ans", group 12, part 5 give <temp>\GalneRa\Ans12_5\. CreateDirectory
			// does nothing when the folder exists, so reopening the same question reuses it.
			string strPath = Path.Combine(Path.GetTempPath(), "GalneRa", strFlag + PublicCls.PublicTopicID + "_" + PublicCls.PubSubID) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(strPath);
			return strPath;
		}

		private void FrmUKeSBKS_Load(object sender, System.EventArgs e)
		{
            string OperTableNameT = "";
            // The notice window sets Bool_XZZT to read the real-exam table; the main window clears
            // it to read the practice table.
            if (PublicCls.Bool_XZZT)
            {
                OperTableNameT = pFrmUKeMain.OperTableNameZT;
            }
            else
            {
                OperTableNameT = pFrmUKeMain.OperTableName;
            }

            // The question column for each PubSubID, as FrmNBook reads it.
            string[] strColumn = { "", "", "OpeTop", "ChInput", "ExcelTop", "ExcelTop", "PPTop", "IntTop" };
            OleDbCommand Cmd = new OleDbCommand("select * from " + OperTableNameT + " where GroupID = ?", pFrmUKeMain.MyConn);
            Cmd.Parameters.AddWithValue("@GroupID", PublicCls.PublicTopicID);
            OleDbDataReader Datar = Cmd.ExecuteReader();
            // If several rows share the group, the last one's text stays; if none match, the box
            // stays empty.
            while (Datar.Read())
            {
                // The column is picked by PubSubID, e.g. part 6 reads PPTop; the value is set as
                // RTF, so it must hold RTF text.
                RicTexQue.Rtf = Convert.ToString(Datar[strColumn[PublicCls.PubSubID]]);
            }
            Datar.Close();

            //解压试题文件到考生文件夹
            AnsPath = WorkPath("Ans");
            // AnsPath must be set here, before any scoring, because AnswerFile searches it for the
            // learner's file.
            GeneratorClass.DeCompressTopic(TopicPath("Que"), Convert.ToString(PublicCls.PublicTopicID), (uint)PublicCls.PubSubID, true, AnsPath);
            LabPath.Text = "考生文件夹：" + AnsPath;
		}

		/// <summary>
		/// Whether the note or mark table already holds a row for this question.
		/// </summary>
		private bool HasRow(string strTable)
		{
            // OleDb binds ? placeholders by position, so the parameters must be added in the
            // query's order: group, then part.
            OleDbCommand Cmd = new OleDbCommand("select * from " + strTable + " where Copy_ID = ? and Title_ID = ?", pFrmUKeMain.MyConn);
            Cmd.Parameters.AddWithValue("@Copy_ID", PublicCls.PublicTopicID);
            Cmd.Parameters.AddWithValue("@Title_ID", PublicCls.PubSubID);
            OleDbDataReader Datar = Cmd.ExecuteReader();
            bool bo = Datar.Read();
            Datar.Close();
            return bo;
		}

		//解析
		private void ButText_Click(object sender, System.EventArgs e)
		{
			FrmText pFrmText = new FrmText(pFrmUKeMain);
			pFrmText.Show();
		}

		//笔记：新添，已有则修改
		private void ButNote_Click(object sender, System.EventArgs e)
		{
			// 3 when a note already exists for this question, 1 for a new one; the static is set
			// before the note window is built.
			PublicCls.NoteBookNum = HasRow(pFrmUKeMain.OperNoteBook) ? 3 : 1;
			FrmNoteBook pFrmNoteBook = new FrmNoteBook(pFrmUKeMain);
			pFrmNoteBook.Show();
		}

		//标记：新添，已有则修改
		private void ButExeLog_Click(object sender, System.EventArgs e)
		{
			PublicCls.ExeLogBoTwo = HasRow(pFrmUKeMain.OperExeLog);
			FrmExeLog pFrmExeLog = new FrmExeLog(pFrmUKeMain);
			pFrmExeLog.Show();
		}

		/// <summary>
		/// Unpacks the rule sheet into its own folder, grades the learner's file of this part with
		/// its grader, keeps the score and shows it with the failed rules from the error log.
		/// </summary>
		private void ButScore_Click(object sender, System.EventArgs e)
		{
			// The rule sheet gets its own folder, Rule<group>_<part>, so it never mixes with the
			// learner's files.
			string RulePath = WorkPath("Rule");
			GeneratorClass.DeCompressTopic(TopicPath("Ans"), Convert.ToString(PublicCls.PublicTopicID), (uint)PublicCls.PubSubID, false, RulePath);
			// Index 0 takes the first .xlsx rule sheet and throws IndexOutOfRangeException when
			// none was unpacked; AnswerFile behaves the same.
			string strExcel = Directory.GetFiles(RulePath, "*.xlsx")[0];
			string strError = Path.Combine(RulePath, "Error.txt");
			float fltScore = 0;

			// Only parts 4, 5 and 6 have a grader; any other PubSubID leaves the score at 0 and
			// stores nothing.
			if (PublicCls.PubSubID == 4)
			{
				fltScore = new ClassWord().CheckWord(AnswerFile(".docx"), strExcel, strError);
				PublicCls.WordScore = fltScore;
			}
			else if (PublicCls.PubSubID == 5)
			{
				fltScore = new ClassExcel().CheckExcel(AnswerFile(".xlsx"), strExcel, strError);
				PublicCls.ExcelScore = fltScore;
			}
			else if (PublicCls.PubSubID == 6)
			{
				fltScore = new ClassPPT().CheckPPT(AnswerFile(".pptx"), strExcel, strError);
				PublicCls.PPTScore = fltScore;
			}

			RicTexScore.Text = "得分：" + fltScore + Environment.NewLine;
			// The error log is shown only when the grader wrote one.
			if (File.Exists(strError))
				RicTexScore.Text += File.ReadAllText(strError);
		}

		/// <summary>
		/// The first file of the answer folder with the part's extension.
		/// </summary>
		private string AnswerFile(string strExt)
		{
			return Directory.GetFiles(AnsPath, "*" + strExt)[0];
		}

		private void FrmUKeSBKS_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The main window hid itself before opening this one, so closing it brings it back.
			pFrmUKeMain.Show();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.RicTexQue = new System.Windows.Forms.RichTextBox();
            this.RicTexScore = new System.Windows.Forms.RichTextBox();
            this.LabPath = new System.Windows.Forms.Label();
            this.ButText = new System.Windows.Forms.Button();
            this.ButNote = new System.Windows.Forms.Button();
            this.ButExeLog = new System.Windows.Forms.Button();
            this.ButScore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RicTexQue
            // 
            this.RicTexQue.Location = new System.Drawing.Point(12, 12);
            this.RicTexQue.Name = "RicTexQue";
            this.RicTexQue.ReadOnly = true;
            this.RicTexQue.Size = new System.Drawing.Size(760, 250);
            this.RicTexQue.TabIndex = 0;
            this.RicTexQue.Text = "";
            // 
            // LabPath
            // 
            this.LabPath.Location = new System.Drawing.Point(12, 270);
            this.LabPath.Name = "LabPath";
            this.LabPath.Size = new System.Drawing.Size(760, 20);
            this.LabPath.TabIndex = 1;
            // 
            // ButText
            // 
            this.ButText.Location = new System.Drawing.Point(12, 300);
            this.ButText.Name = "ButText";
            this.ButText.Size = new System.Drawing.Size(120, 36);
            this.ButText.TabIndex = 2;
            this.ButText.Text = "解析";
            this.ButText.Click += new System.EventHandler(this.ButText_Click);
            // 
            // ButNote
            // 
            this.ButNote.Location = new System.Drawing.Point(142, 300);
            this.ButNote.Name = "ButNote";
            this.ButNote.Size = new System.Drawing.Size(120, 36);
            this.ButNote.TabIndex = 3;
            this.ButNote.Text = "笔记";
            this.ButNote.Click += new System.EventHandler(this.ButNote_Click);
            // 
            // ButExeLog
            // 
            this.ButExeLog.Location = new System.Drawing.Point(272, 300);
            this.ButExeLog.Name = "ButExeLog";
            this.ButExeLog.Size = new System.Drawing.Size(120, 36);
            this.ButExeLog.TabIndex = 4;
            this.ButExeLog.Text = "标记";
            this.ButExeLog.Click += new System.EventHandler(this.ButExeLog_Click);
            // 
            // ButScore
            // 
            this.ButScore.Location = new System.Drawing.Point(652, 300);
            this.ButScore.Name = "ButScore";
            this.ButScore.Size = new System.Drawing.Size(120, 36);
            this.ButScore.TabIndex = 5;
            this.ButScore.Text = "评分";
            this.ButScore.Click += new System.EventHandler(this.ButScore_Click);
            // 
            // RicTexScore
            // 
            this.RicTexScore.Location = new System.Drawing.Point(12, 346);
            this.RicTexScore.Name = "RicTexScore";
            this.RicTexScore.ReadOnly = true;
            this.RicTexScore.Size = new System.Drawing.Size(760, 150);
            this.RicTexScore.TabIndex = 6;
            this.RicTexScore.Text = "";
            // 
            // FrmUKeSBKS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 508);
            this.Controls.Add(this.RicTexQue);
            this.Controls.Add(this.LabPath);
            this.Controls.Add(this.ButText);
            this.Controls.Add(this.ButNote);
            this.Controls.Add(this.ButExeLog);
            this.Controls.Add(this.ButScore);
            this.Controls.Add(this.RicTexScore);
            this.MaximizeBox = false;
            this.Name = "FrmUKeSBKS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRa - 二级MS Office高级应用";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUKeSBKS_FormClosing);
            this.Load += new System.EventHandler(this.FrmUKeSBKS_Load);
            this.ResumeLayout(false);
        }
	}
}
