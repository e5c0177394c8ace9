/*
 * Runs the login confirmation screen of a practice exam, where the exam number is fixed and
 * compared with one literal. On the button path, button2 goes back to FrmUKeST, and button1 shows
 * a loading image and starts timer1, whose first tick opens FrmUKeTN. The four picture buttons
 * start hidden in the designer and form a second path. PicID confirms the number and swaps itself
 * and PicQuitLogin for PicStartSign and PicReExamId, which either open FrmUKeTN or swap back. Each
 * navigation shows the next form with the same main form and then closes this one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Data.OleDb;

namespace GalneRa
{
	public class FrmUKeLT : System.Windows.Forms.Form
	{
		private FrmUKeMain pFrmUKeMain;
        private PictureBox PicID;
        private PictureBox PicQuitLogin;
        private Label label5;
        private Label label6;
        private PictureBox PicStartSign;
        private PictureBox PicReExamId;
        private Label label1;
        private Button button1;
        private Button button2;
        private Label TxtLoginID;
        private Timer timer1;

        /// <summary>
        /// Counter advanced by timer1_Tick; it is never reset, so it reaches 3000 only once and the
        /// form navigates only once.
        /// </summary>
        int Lood_Int = 0;

        private System.ComponentModel.IContainer components = null;
        
		public FrmUKeLT(FrmUKeMain pFrmUKeMain)
		{
			//
			// Required for Windows Form Designer support
			//
			this.pFrmUKeMain = pFrmUKeMain;
			InitializeComponent();
		}

		/// <summary>
		/// Compares the shown number with the fixed exam number; a mismatch clears the name, ID and
		/// number fields. A match asks for Yes/No confirmation with a fixed name and ID. Yes fills
		/// the labels and replaces PicID and PicQuitLogin with PicStartSign and PicReExamId, while
		/// No clears the fields as a mismatch does.
		/// </summary>
		private void PicID_Click(object sender, System.EventArgs e)
		{        
            DialogResult dr;
            if (TxtLoginID.Text != "6530010110010001")
            {
                dr = MessageBox.Show("考号不正确，请重新输入考号! 本模拟软件中考号为：6530010110010001", "全国计算机等级考试", MessageBoxButtons.OK);
                if (dr == DialogResult.OK)
                {
                    label5.Text = "";
                    label6.Text = "";
                    TxtLoginID.Text = "";
                }
            }
            else
            {
                dr = MessageBox.Show("您输入的准考证号是：" + "6530010110010001" + '\n' + "您的姓名是：" + "练习者" + '\n' + "您的身份证号是：" + "111111111111111111" + '\n' + "请问是否正确？", "登录提示", MessageBoxButtons.YesNo); ;
                if (dr == DialogResult.Yes)
                {
                    label5.Text = "练习者";
                    label6.Text = "111111111111111111";
                    PicStartSign.Visible = true;
                    PicReExamId.Visible = true;
                    PicID.Visible = false;
                    PicQuitLogin.Visible = false;
                }
                else
                {
                    label5.Text = "";
                    label6.Text = "";
                    TxtLoginID.Text = "";
                }
            }
		}

		/// <summary>
		/// Returns to FrmUKeST with the same main form; the new form is shown before this one
		/// closes.
		/// </summary>
		private void PicQuitLogin_Click(object sender, System.EventArgs e)
		{
			FrmUKeST pFrmUKeST = new FrmUKeST(pFrmUKeMain);
			pFrmUKeST.Show();
			this.Close();
		}

		/// <summary>
		/// Undoes the swap made by a confirmed PicID_Click so the number can be confirmed again.
		/// </summary>
		private void PicReExamId_Click(object sender, System.EventArgs e)
		{
			this.PicStartSign.Visible = false;
			this.PicReExamId.Visible = false;
			this.PicID.Visible = true;
			this.PicQuitLogin.Visible = true;
		}

		/// <summary>
		/// label1 stays hidden until button1 starts the loading step; the two labels start with
		/// placeholder text.
		/// </summary>
		private void FrmUKeLT_Load(object sender, System.EventArgs e)
		{
            label1.Visible = false;
			label5.Text = "模拟考试";
			label6.Text = "111111111111111111";
		}

		/// <summary>
		/// Goes straight to FrmUKeTN with no loading delay, unlike button1_Click.
		/// </summary>
		private void PicStartSign_Click(object sender, System.EventArgs e)
		{
			this.PicStartSign.Visible = false;
			this.PicReExamId.Visible = false;
			this.PicQuitLogin.Visible = false;
			this.PicID.Visible = false;
            label1.Visible = true;
          
			FrmUKeTN pFrmUKeTN = new FrmUKeTN(pFrmUKeMain);
			pFrmUKeTN .Show();
			this.Close();
		}

		private void PicStartSign_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicStartSign_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicReExamId_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicReExamId_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicQuitLogin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicQuitLogin_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicID_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void PicID_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

        /// <summary>
        /// button1 rests at DeepSkyBlue, stays that color on hover and turns MediumSeaGreen while
        /// pressed; leaving restores the resting color, so the pressed color lasts until the mouse
        /// leaves.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)
        {
            button1.BackColor = Color.DeepSkyBlue;
        }

        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
            button1.BackColor = Color.MediumSeaGreen;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            button1.BackColor = Color.DeepSkyBlue;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            FrmUKeST pFrmUKeST = new FrmUKeST(pFrmUKeMain);
            pFrmUKeST.Show();
            this.Close();
        }

        /// <summary>
        /// Hides the picture buttons, shows label1 with the Lood image as a loading display, and
        /// enables timer1, whose 1000 ms interval sets the delay before FrmUKeTN opens.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.PicStartSign.Visible = false;
            this.PicReExamId.Visible = false;
            this.PicQuitLogin.Visible = false;
            this.PicID.Visible = false;

            label1.Visible = true;
            label1.Image = Properties.Resources.Lood;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Within one tick the loop adds 1 to Lood_Int up to 3001 times. Starting from 0, the count
        /// hits 3000 when i is 2999, so the first tick, about a second after button1_Click, stops
        /// the timer, shows FrmUKeTN and closes this form. The final pass leaves Lood_Int at 3001.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i <= 3000; i++)
            {
                Lood_Int = Lood_Int + 1;
                if (Lood_Int == 3000)
                {
                  timer1.Enabled = false;
                  FrmUKeTN pFrmUKeTN = new FrmUKeTN(pFrmUKeMain);
                  pFrmUKeTN.Show();
                  this.Close();
                }  
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer1 is created inside components, so Dispose releases it together with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUKeLT));
            this.PicID = new System.Windows.Forms.PictureBox();
            this.PicQuitLogin = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.PicStartSign = new System.Windows.Forms.PictureBox();
            this.PicReExamId = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.TxtLoginID = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PicID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicQuitLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicStartSign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicReExamId)).BeginInit();
            this.SuspendLayout();
            // 
            // PicID
            // 
            this.PicID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicID.Location = new System.Drawing.Point(188, 489);
            this.PicID.Name = "PicID";
            this.PicID.Size = new System.Drawing.Size(137, 35);
            this.PicID.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicID.TabIndex = 0;
            this.PicID.TabStop = false;
            this.PicID.Visible = false;
            this.PicID.Click += new System.EventHandler(this.PicID_Click);
            this.PicID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicID_MouseMove);
            this.PicID.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicID_MouseUp);
            // 
            // PicQuitLogin
            // 
            this.PicQuitLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicQuitLogin.Location = new System.Drawing.Point(409, 489);
            this.PicQuitLogin.Name = "PicQuitLogin";
            this.PicQuitLogin.Size = new System.Drawing.Size(137, 35);
            this.PicQuitLogin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicQuitLogin.TabIndex = 1;
            this.PicQuitLogin.TabStop = false;
            this.PicQuitLogin.Visible = false;
            this.PicQuitLogin.Click += new System.EventHandler(this.PicQuitLogin_Click);
            this.PicQuitLogin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicQuitLogin_MouseMove);
            this.PicQuitLogin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicQuitLogin_MouseUp);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(421, 292);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(237, 30);
            this.label5.TabIndex = 5;
            this.label5.Text = "111";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label6.Location = new System.Drawing.Point(421, 348);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(237, 30);
            this.label6.TabIndex = 5;
            this.label6.Text = "222";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PicStartSign
            // 
            this.PicStartSign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicStartSign.Location = new System.Drawing.Point(50, 489);
            this.PicStartSign.Name = "PicStartSign";
            this.PicStartSign.Size = new System.Drawing.Size(137, 35);
            this.PicStartSign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicStartSign.TabIndex = 6;
            this.PicStartSign.TabStop = false;
            this.PicStartSign.Visible = false;
            this.PicStartSign.Click += new System.EventHandler(this.PicStartSign_Click);
            this.PicStartSign.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicStartSign_MouseMove);
            this.PicStartSign.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicStartSign_MouseUp);
            // 
            // PicReExamId
            // 
            this.PicReExamId.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicReExamId.Location = new System.Drawing.Point(552, 489);
            this.PicReExamId.Name = "PicReExamId";
            this.PicReExamId.Size = new System.Drawing.Size(137, 35);
            this.PicReExamId.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicReExamId.TabIndex = 7;
            this.PicReExamId.TabStop = false;
            this.PicReExamId.Visible = false;
            this.PicReExamId.Click += new System.EventHandler(this.PicReExamId_Click);
            this.PicReExamId.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicReExamId_MouseMove);
            this.PicReExamId.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicReExamId_MouseUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Yellow;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(268, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(450, 283);
            this.label1.TabIndex = 8;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(457, 538);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(153, 44);
            this.button1.TabIndex = 12;
            this.button1.Text = "下一步";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button1_MouseDown);
            this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(298, 539);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(153, 44);
            this.button2.TabIndex = 13;
            this.button2.Text = "重输准考证号";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TxtLoginID
            // 
            this.TxtLoginID.BackColor = System.Drawing.Color.Transparent;
            this.TxtLoginID.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtLoginID.ForeColor = System.Drawing.Color.Gray;
            this.TxtLoginID.Location = new System.Drawing.Point(421, 236);
            this.TxtLoginID.Name = "TxtLoginID";
            this.TxtLoginID.Size = new System.Drawing.Size(237, 30);
            this.TxtLoginID.TabIndex = 14;
            this.TxtLoginID.Text = "6530010110010001";
            this.TxtLoginID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmUKeLT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(888, 657);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxtLoginID);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.PicReExamId);
            this.Controls.Add(this.PicStartSign);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PicQuitLogin);
            this.Controls.Add(this.PicID);
            this.ForeColor = System.Drawing.SystemColors.Window;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUKeLT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新思路等考通-全国计算机等级考试学习软件_二级MS Office高级应用";
            this.Load += new System.EventHandler(this.FrmUKeLT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PicID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicQuitLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicStartSign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicReExamId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
