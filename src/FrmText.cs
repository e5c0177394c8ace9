/*
 * Shows one stored evaluation text as read-only rich text in a small window. On load it picks a
 * table name from the main form according to PublicCls.Bool_XZZT. It then reads the rows whose
 * GroupID equals PublicCls.PublicTopicID and loads the RTF column chosen by PublicCls.PubSubID.
 * Resizing the window resizes the text box with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Data.OleDb;

namespace GalneRa
{
	public class FrmText : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main form that supplies the table names and the OleDb connection used by Load;
		/// ExecuteReader needs that connection open before this form loads.
		/// </summary>
		private FrmUKeMain pFrmUKeMain;
        private RichTextBox AnswerTextBox;

        private System.ComponentModel.IContainer components = null;

		public FrmText(FrmUKeMain pFrmUKeMain)
		{
			//
			// Required for Windows Form Designer support
			//
			this.pFrmUKeMain = pFrmUKeMain;
			InitializeComponent();
		}

		private void FrmText_Load(object sender, System.EventArgs e)
		{        
            string OperTableNameT="";
            if (PublicCls.Bool_XZZT)
            {
                OperTableNameT = pFrmUKeMain.OperTableNameZT;
            }
            else
            {
                OperTableNameT = pFrmUKeMain.OperTableName;
            }

            // The table name is joined into the SQL text, while GroupID goes in as a positional ?
            // parameter; OleDb binds by position, so the name given below is only a label.
            OleDbCommand Cmd = new OleDbCommand("select * from " + OperTableNameT + " where GroupID = ?", pFrmUKeMain.MyConn);
            Cmd.Parameters.AddWithValue("@GroupID", PublicCls.PublicTopicID);
            OleDbDataReader Datar = Cmd.ExecuteReader();

            // Each matching row overwrites the box, so the last row read is shown. With no rows,
            // or a PubSubID other than 2, 4, 5, 6 or 7, the box stays empty.
            while (Datar.Read())
            {
                if (PublicCls.PubSubID == 2)
                {

                    AnswerTextBox.Rtf = Convert.ToString(Datar["OpeEva"]);
                    // Rtf read back is the control's regenerated RTF. The chain collapses doubled
                    // paragraph breaks, drops a break just before a closing brace, then collapses
                    // again because Replace does not rescan its output: three breaks in a row
                    // become two, then one.
                    AnswerTextBox.Rtf = AnswerTextBox.Rtf.Replace("\\par\r\n\\par\r\n", "\\par\r\n").Replace("\\par\r\n}\r\n", "").Replace("\\par\r\n\\par\r\n", "\\par\r\n");

                }
                else if(PublicCls.PubSubID == 4)
                {
                    AnswerTextBox.Rtf = Convert.ToString(Datar["WordEva"]);
                    AnswerTextBox.Rtf = AnswerTextBox.Rtf.Replace("\\par\r\n\\par\r\n", "\\par\r\n").Replace("\\par\r\n}\r\n", "").Replace("\\par\r\n\\par\r\n", "\\par\r\n");
                }
                else if(PublicCls.PubSubID == 5)
                {
                    AnswerTextBox.Rtf = Convert.ToString(Datar["ExcelEva"]);
                    AnswerTextBox.Rtf = AnswerTextBox.Rtf.Replace("\\par\r\n\\par\r\n", "\\par\r\n").Replace("\\par\r\n}\r\n", "").Replace("\\par\r\n\\par\r\n", "\\par\r\n");
                }
                else if(PublicCls.PubSubID == 6)
                {
                    AnswerTextBox.Rtf = Convert.ToString(Datar["PPTEva"]);
                    AnswerTextBox.Rtf = AnswerTextBox.Rtf.Replace("\\par\r\n\\par\r\n", "\\par\r\n").Replace("\\par\r\n}\r\n", "").Replace("\\par\r\n\\par\r\n", "\\par\r\n");
                }
                else if(PublicCls.PubSubID == 7)
                {
                    AnswerTextBox.Rtf = Convert.ToString(Datar["IntEva"]);
                    AnswerTextBox.Rtf = AnswerTextBox.Rtf.Replace("\\par\r\n\\par\r\n", "\\par\r\n").Replace("\\par\r\n}\r\n", "").Replace("\\par\r\n\\par\r\n", "\\par\r\n");
                }
            }
            Datar.Close();
		}

		private void FrmText_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the box 11 pixels narrower and 36 shorter than the whole window, border and
			// title bar included: a 600 by 400 window gives a 589 by 364 box.
			AnswerTextBox.Width = (this.Width - 11);
			AnswerTextBox.Height = (this.Height - 36);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmText));
            this.AnswerTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // AnswerTextBox
            // 
            this.AnswerTextBox.BackColor = System.Drawing.Color.White;
            this.AnswerTextBox.Location = new System.Drawing.Point(1, 2);
            this.AnswerTextBox.Name = "AnswerTextBox";
            this.AnswerTextBox.ReadOnly = true;
            this.AnswerTextBox.Size = new System.Drawing.Size(480, 330);
            this.AnswerTextBox.TabIndex = 1;
            this.AnswerTextBox.Text = "";
            // 
            // FrmText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(483, 335);
            this.Controls.Add(this.AnswerTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmText";
            this.Text = "新思路等考通-全国计算机等级考试学习软件_二级MS Office高级应用";
            this.Load += new System.EventHandler(this.FrmText_Load);
            this.SizeChanged += new System.EventHandler(this.FrmText_SizeChanged);
            this.ResumeLayout(false);
        }
	}
}
