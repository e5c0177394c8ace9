namespace GalneRa
{
    partial class FrmUKeMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.LabTitle = new System.Windows.Forms.Label();
            this.LisTopic = new System.Windows.Forms.ListBox();
            this.ComSub = new System.Windows.Forms.ComboBox();
            this.ButExam = new System.Windows.Forms.Button();
            this.ButMock = new System.Windows.Forms.Button();
            this.ButNoteBook = new System.Windows.Forms.Button();
            this.ButExeLog = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabTitle
            // 
            this.LabTitle.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabTitle.Location = new System.Drawing.Point(12, 9);
            this.LabTitle.Name = "LabTitle";
            this.LabTitle.Size = new System.Drawing.Size(560, 30);
            this.LabTitle.TabIndex = 0;
            this.LabTitle.Text = "二级MS Office高级应用";
            // 
            // LisTopic
            // 
            this.LisTopic.Font = new System.Drawing.Font("宋体", 12F);
            this.LisTopic.Location = new System.Drawing.Point(16, 50);
            this.LisTopic.Name = "LisTopic";
            this.LisTopic.Size = new System.Drawing.Size(260, 330);
            this.LisTopic.TabIndex = 1;
            // 
            // ComSub
            // 
            this.ComSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComSub.Font = new System.Drawing.Font("宋体", 12F);
            this.ComSub.Items.AddRange(new object[] { "Word", "Excel", "PowerPoint" });
            this.ComSub.Location = new System.Drawing.Point(300, 50);
            this.ComSub.Name = "ComSub";
            this.ComSub.Size = new System.Drawing.Size(260, 24);
            this.ComSub.TabIndex = 2;
            // 
            // ButExam
            // 
            this.ButExam.Font = new System.Drawing.Font("宋体", 12F);
            this.ButExam.Location = new System.Drawing.Point(300, 100);
            this.ButExam.Name = "ButExam";
            this.ButExam.Size = new System.Drawing.Size(260, 44);
            this.ButExam.TabIndex = 3;
            this.ButExam.Text = "做题";
            this.ButExam.Click += new System.EventHandler(this.ButExam_Click);
            // 
            // ButMock
            // 
            this.ButMock.Font = new System.Drawing.Font("宋体", 12F);
            this.ButMock.Location = new System.Drawing.Point(300, 160);
            this.ButMock.Name = "ButMock";
            this.ButMock.Size = new System.Drawing.Size(260, 44);
            this.ButMock.TabIndex = 4;
            this.ButMock.Text = "模拟考试";
            this.ButMock.Click += new System.EventHandler(this.ButMock_Click);
            // 
            // ButNoteBook
            // 
            this.ButNoteBook.Font = new System.Drawing.Font("宋体", 12F);
            this.ButNoteBook.Location = new System.Drawing.Point(300, 220);
            this.ButNoteBook.Name = "ButNoteBook";
            this.ButNoteBook.Size = new System.Drawing.Size(260, 44);
            this.ButNoteBook.TabIndex = 5;
            this.ButNoteBook.Text = "笔记本";
            this.ButNoteBook.Click += new System.EventHandler(this.ButNoteBook_Click);
            // 
            // ButExeLog
            // 
            this.ButExeLog.Font = new System.Drawing.Font("宋体", 12F);
            this.ButExeLog.Location = new System.Drawing.Point(300, 280);
            this.ButExeLog.Name = "ButExeLog";
            this.ButExeLog.Size = new System.Drawing.Size(260, 44);
            this.ButExeLog.TabIndex = 6;
            this.ButExeLog.Text = "标记题";
            this.ButExeLog.Click += new System.EventHandler(this.ButExeLog_Click);
            // 
            // FrmUKeMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 400);
            this.Controls.Add(this.LabTitle);
            this.Controls.Add(this.LisTopic);
            this.Controls.Add(this.ComSub);
            this.Controls.Add(this.ButExam);
            this.Controls.Add(this.ButMock);
            this.Controls.Add(this.ButNoteBook);
            this.Controls.Add(this.ButExeLog);
            this.MaximizeBox = false;
            this.Name = "FrmUKeMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRa - 二级MS Office高级应用";
            this.Load += new System.EventHandler(this.FrmUKeMain_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LabTitle;
        private System.Windows.Forms.ListBox LisTopic;
        private System.Windows.Forms.ComboBox ComSub;
        private System.Windows.Forms.Button ButExam;
        private System.Windows.Forms.Button ButMock;
        private System.Windows.Forms.Button ButNoteBook;
        private System.Windows.Forms.Button ButExeLog;
    }
}
