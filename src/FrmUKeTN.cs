using System;
using System.Windows.Forms;

namespace GalneRa
{
	/// <summary>
	/// The notice shown before the exam.
	/// </summary>
	public class FrmUKeTN : System.Windows.Forms.Form
	{
		private FrmUKeMain pFrmUKeMain;

        private System.ComponentModel.IContainer components = null;

		public FrmUKeTN(FrmUKeMain pFrmUKeMain)
		{
			this.pFrmUKeMain = pFrmUKeMain;
			InitializeComponent();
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
            this.SuspendLayout();
            // 
            // FrmUKeTN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 400);
            this.Name = "FrmUKeTN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRa - 二级MS Office高级应用";
            this.ResumeLayout(false);
        }
	}
}
