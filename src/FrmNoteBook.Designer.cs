namespace GalneRa
{
    partial class FrmNoteBook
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNoteBook));
            this.TexBoxName = new System.Windows.Forms.TextBox();
            this.ButSave = new System.Windows.Forms.PictureBox();
            this.ButEsc = new System.Windows.Forms.PictureBox();
            this.PicMin = new System.Windows.Forms.PictureBox();
            this.PicMax = new System.Windows.Forms.PictureBox();
            this.RichTexBoxNote = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ButSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMax)).BeginInit();
            this.SuspendLayout();
            // 
            // TexBoxName
            // 
            this.TexBoxName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TexBoxName.Location = new System.Drawing.Point(136, 108);
            this.TexBoxName.Multiline = true;
            this.TexBoxName.Name = "TexBoxName";
            this.TexBoxName.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.TexBoxName.Size = new System.Drawing.Size(440, 29);
            this.TexBoxName.TabIndex = 6;
            // 
            // ButSave
            // 
            this.ButSave.BackColor = System.Drawing.Color.Transparent;
            this.ButSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButSave.Image = global::GalneRa.Properties.Resources.TagsSave1;
            this.ButSave.Location = new System.Drawing.Point(345, 166);
            this.ButSave.Name = "ButSave";
            this.ButSave.Size = new System.Drawing.Size(100, 33);
            this.ButSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButSave.TabIndex = 12;
            this.ButSave.TabStop = false;
            this.ButSave.Click += new System.EventHandler(this.ButSave_Click);
            this.ButSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButSave_MouseDown);
            this.ButSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ButSave_MouseMove);
            this.ButSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButSave_MouseUp);
            // 
            // ButEsc
            // 
            this.ButEsc.BackColor = System.Drawing.Color.Transparent;
            this.ButEsc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButEsc.Image = global::GalneRa.Properties.Resources.TagsEsc1;
            this.ButEsc.Location = new System.Drawing.Point(459, 166);
            this.ButEsc.Name = "ButEsc";
            this.ButEsc.Size = new System.Drawing.Size(99, 33);
            this.ButEsc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButEsc.TabIndex = 13;
            this.ButEsc.TabStop = false;
            this.ButEsc.Click += new System.EventHandler(this.ButEsc_Click);
            this.ButEsc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButEsc_MouseDown);
            this.ButEsc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ButEsc_MouseMove);
            this.ButEsc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButEsc_MouseUp);
            // 
            // PicMin
            // 
            this.PicMin.BackColor = System.Drawing.Color.Transparent;
            this.PicMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicMin.Image = global::GalneRa.Properties.Resources.Min1;
            this.PicMin.Location = new System.Drawing.Point(533, 22);
            this.PicMin.Name = "PicMin";
            this.PicMin.Size = new System.Drawing.Size(18, 18);
            this.PicMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMin.TabIndex = 14;
            this.PicMin.TabStop = false;
            this.PicMin.Click += new System.EventHandler(this.PicMin_Click);
            this.PicMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicMin_MouseDown);
            this.PicMin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicMin_MouseMove);
            this.PicMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicMin_MouseUp);
            // 
            // PicMax
            // 
            this.PicMax.BackColor = System.Drawing.Color.Transparent;
            this.PicMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicMax.Image = global::GalneRa.Properties.Resources.Max1;
            this.PicMax.Location = new System.Drawing.Point(563, 22);
            this.PicMax.Name = "PicMax";
            this.PicMax.Size = new System.Drawing.Size(18, 18);
            this.PicMax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMax.TabIndex = 15;
            this.PicMax.TabStop = false;
            this.PicMax.Click += new System.EventHandler(this.PicMax_Click);
            this.PicMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseDown);
            this.PicMax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseMove);
            this.PicMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseUp);
            // 
            // RichTexBoxNote
            // 
            this.RichTexBoxNote.AcceptsTab = true;
            this.RichTexBoxNote.Location = new System.Drawing.Point(24, 226);
            this.RichTexBoxNote.Name = "RichTexBoxNote";
            this.RichTexBoxNote.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.RichTexBoxNote.Size = new System.Drawing.Size(557, 182);
            this.RichTexBoxNote.TabIndex = 16;
            this.RichTexBoxNote.Text = "";
            // 
            // FrmNoteBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightPink;
            this.BackgroundImage = global::GalneRa.Properties.Resources.NotesMain;
            this.ClientSize = new System.Drawing.Size(602, 451);
            this.Controls.Add(this.RichTexBoxNote);
            this.Controls.Add(this.PicMax);
            this.Controls.Add(this.PicMin);
            this.Controls.Add(this.ButEsc);
            this.Controls.Add(this.ButSave);
            this.Controls.Add(this.TexBoxName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmNoteBook";
            this.Text = "新思路等考通-全国计算机等级考试学习软件_二级MS Office高级应用";
            this.Load += new System.EventHandler(this.FrmNoteBook_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmNoteBook_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.ButSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox TexBoxName;
        private System.Windows.Forms.PictureBox ButSave;
        private System.Windows.Forms.PictureBox ButEsc;
        private System.Windows.Forms.PictureBox PicMin;
        private System.Windows.Forms.PictureBox PicMax;
        private System.Windows.Forms.RichTextBox RichTexBoxNote;
    }
}
