namespace GalneRa
{
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmNBook : Form
    {
        #region 窗口消息常量
        private const int WM_NCHITTEST = 0x84;
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;  //双击标题栏消息
        #endregion

        #region 成员变量
        private System.Windows.Forms.RichTextBox RicTexAnes;
        private System.Windows.Forms.RichTextBox RicTexQue;
        private System.Windows.Forms.RichTextBox RicTexNBook;
        private System.Windows.Forms.TreeView TrViewErr;
        private global::System.Windows.Forms.PictureBox ButtonExe;
        private global::System.Windows.Forms.PictureBox PicMin;
        private global::System.Windows.Forms.PictureBox PicMax;
        private FrmUKeMain pFrmUKeMain;
        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNBook));
            this.RicTexAnes = new System.Windows.Forms.RichTextBox();
            this.RicTexQue = new System.Windows.Forms.RichTextBox();
            this.RicTexNBook = new System.Windows.Forms.RichTextBox();
            this.TrViewErr = new System.Windows.Forms.TreeView();
            this.ButtonExe = new System.Windows.Forms.PictureBox();
            this.PicMin = new System.Windows.Forms.PictureBox();
            this.PicMax = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonExe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMax)).BeginInit();
            this.SuspendLayout();
            // 
            // RicTexAnes
            // 
            this.RicTexAnes.Location = new System.Drawing.Point(229, 396);
            this.RicTexAnes.Name = "RicTexAnes";
            this.RicTexAnes.ReadOnly = true;
            this.RicTexAnes.Size = new System.Drawing.Size(562, 195);
            this.RicTexAnes.TabIndex = 45;
            this.RicTexAnes.Text = "";
            // 
            // RicTexQue
            // 
            this.RicTexQue.Location = new System.Drawing.Point(228, 231);
            this.RicTexQue.Name = "RicTexQue";
            this.RicTexQue.ReadOnly = true;
            this.RicTexQue.Size = new System.Drawing.Size(562, 139);
            this.RicTexQue.TabIndex = 42;
            this.RicTexQue.Text = "";
            // 
            // RicTexNBook
            // 
            this.RicTexNBook.Location = new System.Drawing.Point(228, 126);
            this.RicTexNBook.Name = "RicTexNBook";
            this.RicTexNBook.Size = new System.Drawing.Size(561, 80);
            this.RicTexNBook.TabIndex = 40;
            this.RicTexNBook.Text = "";
            // 
            // TrViewErr
            // 
            this.TrViewErr.Location = new System.Drawing.Point(7, 126);
            this.TrViewErr.Name = "TrViewErr";
            this.TrViewErr.Size = new System.Drawing.Size(210, 465);
            this.TrViewErr.TabIndex = 38;
            this.TrViewErr.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TrViewErr_NodeMouseClick);
            // 
            // ButtonExe
            // 
            this.ButtonExe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonExe.Image = Properties.Resources.TagsFindOK1;
            this.ButtonExe.Location = new System.Drawing.Point(704, 130);
            this.ButtonExe.Name = "ButtonExe";
            this.ButtonExe.Size = new System.Drawing.Size(85, 76);
            this.ButtonExe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ButtonExe.TabIndex = 47;
            this.ButtonExe.TabStop = false;
            this.ButtonExe.Click += new System.EventHandler(this.ButtonExe_Click);
            this.ButtonExe.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonExe_MouseDown);
            this.ButtonExe.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ButtonExe_MouseMove);
            this.ButtonExe.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonExe_MouseUp);
            // 
            // PicMin
            // 
            this.PicMin.BackColor = System.Drawing.Color.Transparent;
            this.PicMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicMin.Image = Properties.Resources.Min1;
            this.PicMin.Location = new System.Drawing.Point(721, 36);
            this.PicMin.Name = "PicMin";
            this.PicMin.Size = new System.Drawing.Size(18, 18);
            this.PicMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMin.TabIndex = 48;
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
            this.PicMax.Location = new System.Drawing.Point(750, 36);
            this.PicMax.Name = "PicMax";
            this.PicMax.Size = new System.Drawing.Size(18, 18);
            this.PicMax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMax.TabIndex = 49;
            this.PicMax.TabStop = false;
            this.PicMax.Click += new System.EventHandler(this.PicMax_Click);
            this.PicMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseDown);
            this.PicMax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseMove);
            this.PicMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicMax_MouseUp);
            // 
            // FrmNBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.LightPink;
            this.BackgroundImage = Properties.Resources.NotesFindMain;
            this.ClientSize = new System.Drawing.Size(801, 600);
            this.Controls.Add(this.PicMax);
            this.Controls.Add(this.PicMin);
            this.Controls.Add(this.ButtonExe);
            this.Controls.Add(this.RicTexAnes);
            this.Controls.Add(this.RicTexQue);
            this.Controls.Add(this.RicTexNBook);
            this.Controls.Add(this.TrViewErr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmNBook";
            this.Text = "新思路等考通-全国计算机等级考试学习软件_二级MS Office高级应用";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNBook_FormClosing);
            this.Load += new System.EventHandler(this.FrmNBook_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmNBook_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonExe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region 成员变量
        private IContainer components = null;
        private int TempDimOperID = 0;
        private int TempDimSubID = 0;
        private bool TempNodeMouse = false; 
        #endregion

        #region 构造函数
        public FrmNBook(FrmUKeMain pFrmUKeMain)
        {
            this.pFrmUKeMain = pFrmUKeMain;
            this.InitializeComponent();
        } 
        #endregion

        private void FrmNBook_Load(object sender, System.EventArgs e)
        {
            int i = 0;
            TrViewErr.Nodes.Clear();
            if (PublicCls.NoteExeBo == false)
            {
                OleDbCommand myCommandSon = new OleDbCommand("select * from " + this.pFrmUKeMain.OperNoteBook, this.pFrmUKeMain.MyConn);//查找备注本
                OleDbDataReader myReader = myCommandSon.ExecuteReader();
                while (myReader.Read())
                {//读取从数据库中查到的所有结点
                    this.TrViewErr.Nodes.Insert(i++,Convert.ToString(myReader["NotebookName"]));
                }
                myReader.Close();
                this.ButtonExe.Visible = false;
                this.RicTexNBook.Width = 561;

            }
            else
            {
                OleDbCommand myCommandSon = new OleDbCommand("select * from " + this.pFrmUKeMain.OperExeLog, this.pFrmUKeMain.MyConn);//查找备注本
                OleDbDataReader myReader = myCommandSon.ExecuteReader();
                while (myReader.Read())
                {//读取从数据库中查到的所有结点
                    this.TrViewErr.Nodes.Insert(i++,Convert.ToString(myReader["ExeLogName"]));
                }
                myReader.Close();
                this.ButtonExe.Visible = true;
                this.RicTexNBook.Width = 472;
            }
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
                    this.PicMin.Image = global::GalneRa.Properties.Resources.Min1;
                    this.PicMax.Image = global::GalneRa.Properties.Resources.Max1;
                    this.ButtonExe.Image = global::GalneRa.Properties.Resources.TagsFindOK1;
                }
                return;
            }
            base.WndProc(ref m);
        }

        private void TrViewErr_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (PublicCls.NoteExeBo == false)
            {
                OleDbCommand myCommandSon = new OleDbCommand("select * from " + this.pFrmUKeMain.OperNoteBook + " where NotebookName = @NotebookName", this.pFrmUKeMain.MyConn);//查找备注本
                myCommandSon.Parameters.AddWithValue("@NotebookName", Convert.ToString(TrViewErr.Nodes[e.Node.Index].Text));
                OleDbDataReader myReader = myCommandSon.ExecuteReader();
                while (myReader.Read())
                {
                    this.TempDimOperID = Convert.ToInt16(myReader["Copy_ID"]);
                    this.TempDimSubID = Convert.ToInt16(myReader["Title_ID"]);
                    RicTexNBook.Text = Convert.ToString(myReader["NotebookContent"]);
                }
                myReader.Close();
            }
            else
            {
                OleDbCommand myCommandSon = new OleDbCommand("select * from " + this.pFrmUKeMain.OperExeLog + " where ExeLogName = @ExeLogName", this.pFrmUKeMain.MyConn);//查找备注本
                myCommandSon.Parameters.AddWithValue("@ExeLogName", Convert.ToString(TrViewErr.Nodes[e.Node.Index].Text));
                OleDbDataReader myReader = myCommandSon.ExecuteReader();
                while (myReader.Read())
                {
                    this.TempDimOperID = Convert.ToInt16(myReader["Copy_ID"]);
                    this.TempDimSubID = Convert.ToInt16(myReader["Title_ID"]);
                    RicTexNBook.Text = Convert.ToString(myReader["ExeLogContent"]);
                }
                myReader.Close();
            }
            
            //讲标记题放入题目
            OleDbCommand myCommandSonY = new OleDbCommand("select * from " + pFrmUKeMain.OperTableName + " where GroupID = " + Convert.ToString(this.TempDimOperID), this.pFrmUKeMain.MyConn);//对应该标记题
            OleDbDataReader myReaderY = myCommandSonY.ExecuteReader();
            while (myReaderY.Read())
            {
                if (TempDimSubID == 2)
                {
                    RicTexQue.Rtf = Convert.ToString(myReaderY["OpeTop"]);
                    RicTexAnes.Rtf = Convert.ToString(myReaderY["OpeEva"]);
                }
                else if (TempDimSubID == 3)
                {
                    RicTexQue.Rtf = Convert.ToString(myReaderY["ChInput"]);
                    RicTexAnes.Rtf = Convert.ToString(myReaderY["InpEva"]);
                }
                else if (TempDimSubID == 4)
                {
                    RicTexQue.Rtf = Convert.ToString(myReaderY["ExcelTop"]);
                    RicTexAnes.Rtf = Convert.ToString(myReaderY["WordEva"]);
                }
                else if (TempDimSubID == 5)
                {
                    RicTexQue.Rtf = Convert.ToString(myReaderY["ExcelTop"]);
                    RicTexAnes.Rtf = Convert.ToString(myReaderY["ExcelEva"]);
                }
                else if (TempDimSubID == 6)
                {
                    RicTexQue.Rtf = Convert.ToString(myReaderY["PPTop"]);
                    RicTexAnes.Rtf = Convert.ToString(myReaderY["PPTEva"]);
                }
                else if (TempDimSubID == 7)
                {
                    RicTexQue.Rtf = Convert.ToString(myReaderY["IntTop"]);
                    RicTexAnes.Rtf = Convert.ToString(myReaderY["IntEva"]);
                }
            }
            myReaderY.Close();
            TempNodeMouse = true;
        }

        private void ButtonExe_Click(object sender, System.EventArgs e)
        {
            if (TempNodeMouse == false)
            {
                MessageBox.Show("您还没选择的标记,只有选择了指定标记后才能重新做题!", "重做标记题提示", MessageBoxButtons.OK);
            }
            else
            {
                PublicCls.BianHuan = true;
                PublicCls.PublicTopicID = this.TempDimOperID;
                PublicCls.PubSubID = this.TempDimSubID;
                if (PublicCls.TempOperID == 0)
                {
                    PublicCls.TempOperID = this.TempDimOperID;
                }
                if (PublicCls.TempSubID == 0)
                {
                    PublicCls.TempSubID = this.TempDimSubID;
                }
                PublicCls.NoteExeBoTwo = true;
                FrmUKeSBKS pFrmUKeSBKS = new FrmUKeSBKS(this.pFrmUKeMain);
                pFrmUKeSBKS.Show();
                this.Hide();
            }
        }

        private void FrmNBook_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.pFrmUKeMain.Show();
        }

        private void PicMin_Click(object sender, System.EventArgs e)//最小化窗口
        {
            ActiveForm.WindowState = FormWindowState.Minimized;
        }

        private void PicMax_Click(object sender, System.EventArgs e)//关闭最大化窗口
        {
            this.Close();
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

        private void FrmNBook_MouseMove(object sender, MouseEventArgs e)
        {
            this.PicMin.Image = Properties.Resources.Min1;
            this.PicMax.Image = Properties.Resources.Max1;
            this.ButtonExe.Image = Properties.Resources.TagsFindOK1;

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

        private void ButtonExe_MouseUp(object sender, MouseEventArgs e)
        {
            this.ButtonExe.Image = Properties.Resources.TagsFindOK1;
        }

        private void ButtonExe_MouseMove(object sender, MouseEventArgs e)
        {
            this.ButtonExe.Image = Properties.Resources.TagsFindOK2;
        }

        private void ButtonExe_MouseDown(object sender, MouseEventArgs e)
        {
            this.ButtonExe.Image = Properties.Resources.TagsFindOK3;
        }
    }
}
