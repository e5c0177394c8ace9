namespace GalneRa
{
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;
    using System;

    public class FrmExeLog : Form
    {
        private const int WM_NCHITTEST = 0x84;
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;  //双击标题栏消息 
        private IContainer components = null;
        private FrmUKeMain pFrmUKeMain;
        private TextBox TexBoxName;
        private RichTextBox RichTexBoxNote;
        private global::System.Windows.Forms.PictureBox ButSave;
        private global::System.Windows.Forms.PictureBox ButEsc;
        private global::System.Windows.Forms.PictureBox PicMin;
        private global::System.Windows.Forms.PictureBox PicMax;

        public FrmExeLog(FrmUKeMain pFrmUKeMain)
        {
            this.pFrmUKeMain = pFrmUKeMain;
            this.InitializeComponent();
        }

        private void ButSave_Click(object sender, EventArgs e)
        {
            if (PublicCls.ExeLogBoTwo == false)//如果为假则不用更新语句
            {
                //将标记执行情况存入数据库
                OleDbCommand myCommandSon = new OleDbCommand("insert into ExeLog(Copy_ID,Title_ID,ExeLogName,ExeLogContent) VALUES(@Copy_ID,@Title_ID,@ExeLogName,@ExeLogContent)", this.pFrmUKeMain.MyConn);
                myCommandSon.Parameters.Add("Copy_ID", OleDbType.Integer, 8).Value = PublicCls.PublicTopicID;
                myCommandSon.Parameters.Add("Title_ID", OleDbType.Integer, 8).Value = PublicCls.PubSubID;
                myCommandSon.Parameters.Add("ExeLogName", OleDbType.VarChar, 50).Value = this.TexBoxName.Text;
                myCommandSon.Parameters.Add("ExeLogContent", OleDbType.LongVarChar, 6500).Value = this.RichTexBoxNote.Text;
                myCommandSon.ExecuteNonQuery();
            }
            else
            {
                OleDbCommand myCommandSon = new OleDbCommand("update " + this.pFrmUKeMain.OperExeLog + " set ExeLogName = @ExeLogName,ExeLogContent = @ExeLogContent where Copy_ID = @Copy_ID and Title_ID = @Title_ID", this.pFrmUKeMain.MyConn);
                myCommandSon.Parameters.AddWithValue("@ExeLogName", this.TexBoxName.Text);
                myCommandSon.Parameters.AddWithValue("@ExeLogContent", this.RichTexBoxNote.Text);
                myCommandSon.Parameters.AddWithValue("@Copy_ID", PublicCls.PublicTopicID);
                myCommandSon.Parameters.AddWithValue("@Title_ID", PublicCls.PubSubID);
                myCommandSon.ExecuteNonQuery();
            }
            this.Close();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCLBUTTONDBLCLK)
                return;
            if (m.Msg == WM_NCHITTEST)
            {
                base.WndProc(ref m);
                if ((int)m.Result == HTCLIENT)
                {
                    m.Result = (IntPtr)HTCAPTION;
                    this.PicMax.Image = global::GalneRa.Properties.Resources.Max1;
                    this.PicMin.Image = global::GalneRa.Properties.Resources.Min1;
                    this.ButSave.Image = global::GalneRa.Properties.Resources.TagsSave1;
                    this.ButEsc.Image = global::GalneRa.Properties.Resources.TagsEsc1;
                }
                return;
            }
            base.WndProc(ref m);
        }

        private void FrmExeLog_Load(object sender, EventArgs e)
        {
            if (PublicCls.ExeLogBoTwo == false)//新添
            {
                this.ButSave.Text = "保存";
                this.TexBoxName.Text = "新添标记[" + DateTime.Now + "]";
            }
            else
            {
                //读取原来记录
                this.ButSave.Text = "修改";
                OleDbCommand myCommandSon = new OleDbCommand("select * from " + this.pFrmUKeMain.OperExeLog + " where Copy_ID = " + Convert.ToString(PublicCls.PublicTopicID) + "and Title_ID = " + Convert.ToString(PublicCls.PubSubID) + "", this.pFrmUKeMain.MyConn);//查找备注本
                OleDbDataReader myReader = myCommandSon.ExecuteReader();
                while (myReader.Read())
                {
                    this.TexBoxName.Text = Convert.ToString(myReader["ExeLogName"]);
                    this.RichTexBoxNote.Text = Convert.ToString(myReader["ExeLogContent"]);
                }
                myReader.Close();
            }
        }

        private void ButEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PicMin_Click(object sender, EventArgs e)//最小化窗口
        {
            ActiveForm.WindowState = FormWindowState.Minimized;
        }
        private void PicMax_Click(object sender, EventArgs e)//关闭最大化窗口
        {
            this.Close();
        }

        private void PicMax_MouseUp(object sender, MouseEventArgs e)
        {
            this.PicMax.Image = Properties.Resources.Max1;
        }

        private void PicMax_MouseMove(object sender, MouseEventArgs e)
        {
            this.PicMax.Image = Properties.Resources.Max2;
        }

        private void PicMax_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void FrmExeLog_MouseMove(object sender, MouseEventArgs e)
        {
            this.PicMax.Image = Properties.Resources.Max1;
            this.PicMin.Image = Properties.Resources.Min1;
            this.ButSave.Image = Properties.Resources.TagsSave1;
            this.ButEsc.Image = Properties.Resources.TagsEsc1;

        }

        private void PicMin_MouseUp(object sender, MouseEventArgs e)
        {
            this.PicMin.Image = Properties.Resources.Min1;
        }

        private void PicMin_MouseMove(object sender, MouseEventArgs e)
        {
            this.PicMin.Image = Properties.Resources.Min2;
        }

        private void PicMin_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void ButSave_MouseUp(object sender, MouseEventArgs e)
        {
            this.ButSave.Image = Properties.Resources.TagsSave1;
        }

        private void ButSave_MouseMove(object sender, MouseEventArgs e)
        {
            this.ButSave.Image = Properties.Resources.TagsSave2;
        }

        private void ButSave_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void ButEsc_MouseUp(object sender, MouseEventArgs e)
        {
            this.ButEsc.Image = Properties.Resources.TagsEsc1;
        }

        private void ButEsc_MouseMove(object sender, MouseEventArgs e)
        {
            this.ButEsc.Image = Properties.Resources.TagsEsc2;
        }

        private void ButEsc_MouseDown(object sender, MouseEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExeLog));
            this.TexBoxName = new System.Windows.Forms.TextBox();
            this.RichTexBoxNote = new System.Windows.Forms.RichTextBox();
            this.ButSave = new System.Windows.Forms.PictureBox();
            this.ButEsc = new System.Windows.Forms.PictureBox();
            this.PicMin = new System.Windows.Forms.PictureBox();
            this.PicMax = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ButSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMax)).BeginInit();
            this.SuspendLayout();
            // 
            // TexBoxName
            // 
            this.TexBoxName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TexBoxName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TexBoxName.Location = new System.Drawing.Point(133, 108);
            this.TexBoxName.Multiline = true;
            this.TexBoxName.Name = "TexBoxName";
            this.TexBoxName.Size = new System.Drawing.Size(442, 30);
            this.TexBoxName.TabIndex = 12;
            // 
            // RichTexBoxNote
            // 
            this.RichTexBoxNote.AcceptsTab = true;
            this.RichTexBoxNote.BackColor = System.Drawing.SystemColors.Window;
            this.RichTexBoxNote.Location = new System.Drawing.Point(24, 227);
            this.RichTexBoxNote.Name = "RichTexBoxNote";
            this.RichTexBoxNote.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.RichTexBoxNote.Size = new System.Drawing.Size(558, 179);
            this.RichTexBoxNote.TabIndex = 18;
            this.RichTexBoxNote.Text = "";
            // 
            // ButSave
            // 
            this.ButSave.BackColor = System.Drawing.Color.Transparent;
            this.ButSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButSave.Image = Properties.Resources.TagsSave1;
            this.ButSave.Location = new System.Drawing.Point(348, 176);
            this.ButSave.Name = "ButSave";
            this.ButSave.Size = new System.Drawing.Size(100, 33);
            this.ButSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButSave.TabIndex = 19;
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
            this.ButEsc.Image = Properties.Resources.TagsEsc1;
            this.ButEsc.Location = new System.Drawing.Point(461, 176);
            this.ButEsc.Name = "ButEsc";
            this.ButEsc.Size = new System.Drawing.Size(99, 33);
            this.ButEsc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButEsc.TabIndex = 20;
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
            this.PicMin.Image = Properties.Resources.Min1;
            this.PicMin.Location = new System.Drawing.Point(540, 4);
            this.PicMin.Name = "PicMin";
            this.PicMin.Size = new System.Drawing.Size(18, 18);
            this.PicMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMin.TabIndex = 21;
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
            this.PicMax.Image = Properties.Resources.Max1;
            this.PicMax.Location = new System.Drawing.Point(570, 4);
            this.PicMax.Name = "PicMax";
            this.PicMax.Size = new System.Drawing.Size(18, 18);
            this.PicMax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMax.TabIndex = 22;
            this.PicMax.TabStop = false;
            this.PicMax.Click += new System.EventHandler(this.PicMax_Click);
            this.PicMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseDown);
            this.PicMax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseMove);
            this.PicMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseUp);
            // 
            // FrmExeLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightPink;
            this.BackgroundImage = Properties.Resources.NotesMain;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.PicMax);
            this.Controls.Add(this.PicMin);
            this.Controls.Add(this.ButEsc);
            this.Controls.Add(this.ButSave);
            this.Controls.Add(this.RichTexBoxNote);
            this.Controls.Add(this.TexBoxName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmExeLog";
            this.Text = "新思路等考通-全国计算机等级考试学习软件_二级MS Office高级应用";
            this.Load += new System.EventHandler(this.FrmExeLog_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmExeLog_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.ButSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
