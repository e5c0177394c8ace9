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
            // FrmUKeMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 400);
            this.Controls.Add(this.LabTitle);
            this.MaximizeBox = false;
            this.Name = "FrmUKeMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRa - 二级MS Office高级应用";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LabTitle;
    }
}
