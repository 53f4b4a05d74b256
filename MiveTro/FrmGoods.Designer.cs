namespace MiveTro
{
    partial class FrmGoods
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGoods));
            this.timerMessage = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timerTime = new System.Windows.Forms.Timer(this.components);
            this.panelM = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GridViewListGoods = new System.Windows.Forms.DataGridView();
            this.panelM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewListGoods)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            // 
            // timerTime
            // 
            this.timerTime.Enabled = true;
            this.timerTime.Interval = 1000;
            // 
            // panelM
            // 
            this.panelM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelM.Controls.Add(this.btnOK);
            this.panelM.Controls.Add(this.btnCancel);
            this.panelM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelM.Location = new System.Drawing.Point(0, 461);
            this.panelM.Name = "panelM";
            this.panelM.Size = new System.Drawing.Size(725, 67);
            this.panelM.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.btnOK.Font = new System.Drawing.Font("宋体", 14.25F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            this.btnOK.Location = new System.Drawing.Point(204, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(132, 47);
            this.btnOK.TabIndex = 271;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            this.btnCancel.Location = new System.Drawing.Point(386, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(132, 47);
            this.btnCancel.TabIndex = 270;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GridViewListGoods
            // 
            this.GridViewListGoods.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.GridViewListGoods.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GridViewListGoods.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridViewListGoods.BackgroundColor = System.Drawing.Color.White;
            this.GridViewListGoods.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewListGoods.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GridViewListGoods.ColumnHeadersHeight = 28;
            this.GridViewListGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewListGoods.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridViewListGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewListGoods.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GridViewListGoods.EnableHeadersVisualStyles = false;
            this.GridViewListGoods.Location = new System.Drawing.Point(0, 0);
            this.GridViewListGoods.Name = "GridViewListGoods";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewListGoods.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.GridViewListGoods.RowHeadersVisible = false;
            this.GridViewListGoods.RowHeadersWidth = 40;
            this.GridViewListGoods.RowTemplate.Height = 30;
            this.GridViewListGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridViewListGoods.Size = new System.Drawing.Size(725, 461);
            this.GridViewListGoods.TabIndex = 266;
            this.GridViewListGoods.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.GridViewListGoods_CellBeginEdit);
            this.GridViewListGoods.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridViewListGoods_CellClick);
            this.GridViewListGoods.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridViewListGoods_CellEndEdit);
            // 
            // FrmGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(725, 528);
            this.Controls.Add(this.GridViewListGoods);
            this.Controls.Add(this.panelM);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmGoods";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品维护";
            this.Load += new System.EventHandler(this.FrmGoods_Load);
            this.panelM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewListGoods)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timerTime;
        private System.Windows.Forms.Panel panelM;
        private System.Windows.Forms.DataGridView GridViewListGoods;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
