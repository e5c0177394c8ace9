/*
 * Start screen of the mock exam: its one button passes the main window on to the login screen
 * FrmUKeLT and closes itself.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Data.OleDb;

namespace GalneRa
{
	/// <summary>
	/// The mock exam's start screen. Its button leads to the login screen, FrmUKeLT.
	/// </summary>
	public class FrmUKeST : System.Windows.Forms.Form
	{
		private FrmUKeMain pFrmUKeMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        private System.ComponentModel.IContainer components = null;

		public FrmUKeST(FrmUKeMain pFrmUKeMain)
		{
			//
			// Required for Windows Form Designer support
			//
			this.pFrmUKeMain = pFrmUKeMain;
			InitializeComponent();
		}

		/// <summary>
		/// Opens the login screen of the mock exam.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The main window reference travels on so later screens reach the shared connection
			// and table names; this screen closes, while the main window stays as it was.
			FrmUKeLT pFrmUKeLT = new FrmUKeLT(pFrmUKeMain);
			pFrmUKeLT.Show();
			this.Close();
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
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(40, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 60);
            this.label1.Text = "全国计算机等级考试 二级MS Office高级应用 模拟考试";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(215, 200);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(153, 44);
            this.button1.Text = "开始登录";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmUKeST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "FrmUKeST";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRa - 二级MS Office高级应用";
            this.ResumeLayout(false);
        }
	}
}
