/*
 * Notice shown before the mock exam. Its button reads every group number of the real-exam table,
 * draws one at random, sets the shared PublicCls state and opens the exam window, then closes
 * itself.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Data.OleDb;

namespace GalneRa
{
	/// <summary>
	/// The notice shown before the exam. Its button opens the exam window on a drawn question group.
	/// </summary>
	public class FrmUKeTN : System.Windows.Forms.Form
	{
		private FrmUKeMain pFrmUKeMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        private System.ComponentModel.IContainer components = null;

		public FrmUKeTN(FrmUKeMain pFrmUKeMain)
		{
			//
			// Required for Windows Form Designer support
			//
			this.pFrmUKeMain = pFrmUKeMain;
			InitializeComponent();
		}

		/// <summary>
		/// Draws a question group of the real-exam table and opens the exam window on its Word
		/// part.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			System.Collections.ArrayList groups = new System.Collections.ArrayList();
			OleDbCommand Cmd = new OleDbCommand("select GroupID from " + pFrmUKeMain.OperTableNameZT, pFrmUKeMain.MyConn);
			OleDbDataReader Datar = Cmd.ExecuteReader();
			while (Datar.Read())
			{
				groups.Add(Convert.ToInt32(Datar["GroupID"]));
			}
			Datar.Close();

			// Bool_XZZT makes the exam window read the real-exam table; PubSubID 4 starts it on
			// the Word part.
			PublicCls.Bool_XZZT = true;
			// Next(n) returns 0 to n-1, e.g. groups {3, 7, 9} give index 0, 1 or 2; with no rows
			// Next(0) returns 0 and indexing the empty list throws.
			PublicCls.PublicTopicID = (int)groups[new Random().Next(groups.Count)];
			PublicCls.PubSubID = 4;
			FrmUKeSBKS pFrmUKeSBKS = new FrmUKeSBKS(pFrmUKeMain);
			pFrmUKeSBKS.Show();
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
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(40, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 140);
            this.label1.Text = "考试须知：\n\n1. 考生文件夹中的文件即为答题文件，请在其中作答并保存。\n2. 答题结束后单击“评分”查看得分。";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(215, 220);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(153, 44);
            this.button1.Text = "开始答题";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmUKeTN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 320);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "FrmUKeTN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRa - 二级MS Office高级应用";
            this.ResumeLayout(false);
        }
	}
}
