namespace MiveTro
{
    partial class FrmVIPIm
    {
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.TextBox TextBoxInput;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.TextBox TextBoxFileName;
        private System.Windows.Forms.Button buttonInput;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label LabelFilePath;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonDownLoad;

        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVIPIm));
            this.panelLeft = new System.Windows.Forms.Panel();
            this.TextBoxInput = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonDownLoad = new System.Windows.Forms.Button();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.TextBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonInput = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.LabelFilePath = new System.Windows.Forms.Label();
            this.panelLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(241, 246, 255);
            this.panelLeft.Controls.Add(this.TextBoxInput);
            this.panelLeft.Controls.Add(this.panel1);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(8, 8);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(1101, 586);
            this.panelLeft.TabIndex = 12;
            // 
            // TextBoxInput
            // 
            this.TextBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBoxInput.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBoxInput.Location = new System.Drawing.Point(0, 75);
            this.TextBoxInput.MaxLength = int.MaxValue;
            this.TextBoxInput.Multiline = true;
            this.TextBoxInput.Name = "TextBoxInput";
            this.TextBoxInput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TextBoxInput.Size = new System.Drawing.Size(1101, 511);
            this.TextBoxInput.TabIndex = 60;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonExit);
            this.panel1.Controls.Add(this.buttonDownLoad);
            this.panel1.Controls.Add(this.buttonSelectFile);
            this.panel1.Controls.Add(this.TextBoxFileName);
            this.panel1.Controls.Add(this.buttonInput);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Controls.Add(this.LabelFilePath);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1101, 75);
            this.panel1.TabIndex = 59;
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.FromArgb(241, 246, 255);
            this.buttonExit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonExit.ForeColor = System.Drawing.Color.FromArgb(63, 86, 135);
            this.buttonExit.Location = new System.Drawing.Point(919, 12);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(106, 37);
            this.buttonExit.TabIndex = 59;
            this.buttonExit.Text = "退出";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonDownLoad
            // 
            this.buttonDownLoad.BackColor = System.Drawing.Color.FromArgb(241, 246, 255);
            this.buttonDownLoad.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDownLoad.ForeColor = System.Drawing.Color.FromArgb(63, 86, 135);
            this.buttonDownLoad.Location = new System.Drawing.Point(777, 12);
            this.buttonDownLoad.Name = "buttonDownLoad";
            this.buttonDownLoad.Size = new System.Drawing.Size(106, 37);
            this.buttonDownLoad.TabIndex = 58;
            this.buttonDownLoad.Text = "下载模板";
            this.buttonDownLoad.UseVisualStyleBackColor = false;
            this.buttonDownLoad.Click += new System.EventHandler(this.buttonDownLoad_Click);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.BackColor = System.Drawing.Color.FromArgb(241, 246, 255);
            this.buttonSelectFile.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectFile.ForeColor = System.Drawing.Color.FromArgb(63, 86, 135);
            this.buttonSelectFile.Location = new System.Drawing.Point(493, 12);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(106, 37);
            this.buttonSelectFile.TabIndex = 57;
            this.buttonSelectFile.Text = "选择文件";
            this.buttonSelectFile.UseVisualStyleBackColor = false;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // TextBoxFileName
            // 
            this.TextBoxFileName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBoxFileName.Location = new System.Drawing.Point(98, 17);
            this.TextBoxFileName.Name = "TextBoxFileName";
            this.TextBoxFileName.Size = new System.Drawing.Size(373, 26);
            this.TextBoxFileName.TabIndex = 54;
            // 
            // buttonInput
            // 
            this.buttonInput.BackColor = System.Drawing.Color.FromArgb(241, 246, 255);
            this.buttonInput.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonInput.ForeColor = System.Drawing.Color.FromArgb(63, 86, 135);
            this.buttonInput.Location = new System.Drawing.Point(995, 35);
            this.buttonInput.Name = "buttonInput";
            this.buttonInput.Size = new System.Drawing.Size(106, 37);
            this.buttonInput.TabIndex = 52;
            this.buttonInput.Text = "从文件导入";
            this.buttonInput.UseVisualStyleBackColor = false;
            this.buttonInput.Visible = false;
            this.buttonInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.FromArgb(241, 246, 255);
            this.buttonOk.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(63, 86, 135);
            this.buttonOk.Location = new System.Drawing.Point(635, 12);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(106, 37);
            this.buttonOk.TabIndex = 56;
            this.buttonOk.Text = "确认导入";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // LabelFilePath
            // 
            this.LabelFilePath.AutoSize = true;
            this.LabelFilePath.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelFilePath.Location = new System.Drawing.Point(12, 22);
            this.LabelFilePath.Name = "LabelFilePath";
            this.LabelFilePath.Size = new System.Drawing.Size(80, 16);
            this.LabelFilePath.TabIndex = 53;
            this.LabelFilePath.Text = "文件路径:";
            // 
            // FrmVIPIm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1117, 602);
            this.Controls.Add(this.panelLeft);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmVIPIm";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员导入";
            this.Load += new System.EventHandler(this.FrmVIPIm_Load);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
