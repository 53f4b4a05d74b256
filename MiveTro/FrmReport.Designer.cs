namespace MiveTro
{
    partial class FrmReport
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReport));
            this.timerMessage = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timerTime = new System.Windows.Forms.Timer(this.components);
            this.panelM = new System.Windows.Forms.Panel();
            this.buttonJS = new System.Windows.Forms.Button();
            this.labelContactTel1 = new System.Windows.Forms.Label();
            this.labelContactTel = new System.Windows.Forms.Label();
            this.labelContactPerson = new System.Windows.Forms.Label();
            this.labelCourtType = new System.Windows.Forms.Label();
            this.labelCourtName = new System.Windows.Forms.Label();
            this.buttonEditCourt = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonPwd = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.TextBoxRecordTimeTo = new System.Windows.Forms.DateTimePicker();
            this.TextBoxRecordTimeStart = new System.Windows.Forms.DateTimePicker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GridViewListReport = new System.Windows.Forms.DataGridView();
            this.panelM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewListReport)).BeginInit();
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
            this.panelM.Controls.Add(this.buttonJS);
            this.panelM.Controls.Add(this.labelContactTel1);
            this.panelM.Controls.Add(this.labelContactTel);
            this.panelM.Controls.Add(this.labelContactPerson);
            this.panelM.Controls.Add(this.labelCourtType);
            this.panelM.Controls.Add(this.labelCourtName);
            this.panelM.Controls.Add(this.buttonEditCourt);
            this.panelM.Controls.Add(this.label19);
            this.panelM.Controls.Add(this.label8);
            this.panelM.Controls.Add(this.label7);
            this.panelM.Controls.Add(this.labelAddress);
            this.panelM.Controls.Add(this.label5);
            this.panelM.Controls.Add(this.label4);
            this.panelM.Controls.Add(this.buttonPwd);
            this.panelM.Controls.Add(this.btnOK);
            this.panelM.Controls.Add(this.label12);
            this.panelM.Controls.Add(this.TextBoxRecordTimeTo);
            this.panelM.Controls.Add(this.TextBoxRecordTimeStart);
            this.panelM.Controls.Add(this.btnCancel);
            this.panelM.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelM.Location = new System.Drawing.Point(0, 0);
            this.panelM.Name = "panelM";
            this.panelM.Size = new System.Drawing.Size(1001, 180);
            this.panelM.TabIndex = 13;
            // 
            // buttonJS
            // 
            this.buttonJS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonJS.Font = new System.Drawing.Font("宋体", 14.25F);
            this.buttonJS.ForeColor = System.Drawing.Color.Black;
            this.buttonJS.Location = new System.Drawing.Point(856, 65);
            this.buttonJS.Name = "buttonJS";
            this.buttonJS.Size = new System.Drawing.Size(132, 47);
            this.buttonJS.TabIndex = 290;
            this.buttonJS.Text = "线上订单";
            this.buttonJS.UseVisualStyleBackColor = false;
            this.buttonJS.Click += new System.EventHandler(this.buttonJS_Click);
            // 
            // labelContactTel1
            // 
            this.labelContactTel1.AutoSize = true;
            this.labelContactTel1.BackColor = System.Drawing.Color.Transparent;
            this.labelContactTel1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelContactTel1.Location = new System.Drawing.Point(420, 84);
            this.labelContactTel1.Name = "labelContactTel1";
            this.labelContactTel1.Size = new System.Drawing.Size(85, 19);
            this.labelContactTel1.TabIndex = 289;
            this.labelContactTel1.Text = "订场电话";
            // 
            // labelContactTel
            // 
            this.labelContactTel.AutoSize = true;
            this.labelContactTel.BackColor = System.Drawing.Color.Transparent;
            this.labelContactTel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelContactTel.Location = new System.Drawing.Point(124, 84);
            this.labelContactTel.Name = "labelContactTel";
            this.labelContactTel.Size = new System.Drawing.Size(85, 19);
            this.labelContactTel.TabIndex = 288;
            this.labelContactTel.Text = "手机号码";
            // 
            // labelContactPerson
            // 
            this.labelContactPerson.AutoSize = true;
            this.labelContactPerson.BackColor = System.Drawing.Color.Transparent;
            this.labelContactPerson.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelContactPerson.Location = new System.Drawing.Point(711, 8);
            this.labelContactPerson.Name = "labelContactPerson";
            this.labelContactPerson.Size = new System.Drawing.Size(66, 19);
            this.labelContactPerson.TabIndex = 287;
            this.labelContactPerson.Text = "联系人";
            // 
            // labelCourtType
            // 
            this.labelCourtType.AutoSize = true;
            this.labelCourtType.BackColor = System.Drawing.Color.Transparent;
            this.labelCourtType.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCourtType.Location = new System.Drawing.Point(420, 8);
            this.labelCourtType.Name = "labelCourtType";
            this.labelCourtType.Size = new System.Drawing.Size(85, 19);
            this.labelCourtType.TabIndex = 286;
            this.labelCourtType.Text = "场馆类型";
            // 
            // labelCourtName
            // 
            this.labelCourtName.AutoSize = true;
            this.labelCourtName.BackColor = System.Drawing.Color.Transparent;
            this.labelCourtName.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCourtName.Location = new System.Drawing.Point(124, 8);
            this.labelCourtName.Name = "labelCourtName";
            this.labelCourtName.Size = new System.Drawing.Size(85, 19);
            this.labelCourtName.TabIndex = 285;
            this.labelCourtName.Text = "场馆名称";
            // 
            // buttonEditCourt
            // 
            this.buttonEditCourt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.buttonEditCourt.Font = new System.Drawing.Font("宋体", 14.25F);
            this.buttonEditCourt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            this.buttonEditCourt.Location = new System.Drawing.Point(856, 8);
            this.buttonEditCourt.Name = "buttonEditCourt";
            this.buttonEditCourt.Size = new System.Drawing.Size(132, 47);
            this.buttonEditCourt.TabIndex = 284;
            this.buttonEditCourt.Text = "修改资料";
            this.buttonEditCourt.UseVisualStyleBackColor = false;
            this.buttonEditCourt.Click += new System.EventHandler(this.buttonEditCourt_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.Location = new System.Drawing.Point(319, 84);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 19);
            this.label19.TabIndex = 283;
            this.label19.Text = "订场电话:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(23, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 19);
            this.label8.TabIndex = 282;
            this.label8.Text = "手机号码:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(623, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 19);
            this.label7.TabIndex = 281;
            this.label7.Text = "联系人:";
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.BackColor = System.Drawing.Color.Transparent;
            this.labelAddress.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAddress.Location = new System.Drawing.Point(23, 44);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(76, 19);
            this.labelAddress.TabIndex = 278;
            this.labelAddress.Text = "省市区:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(319, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 19);
            this.label5.TabIndex = 277;
            this.label5.Text = "场馆类型:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(23, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 19);
            this.label4.TabIndex = 276;
            this.label4.Text = "场馆名称:";
            // 
            // buttonPwd
            // 
            this.buttonPwd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.buttonPwd.Font = new System.Drawing.Font("宋体", 14.25F);
            this.buttonPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            this.buttonPwd.Location = new System.Drawing.Point(664, 125);
            this.buttonPwd.Name = "buttonPwd";
            this.buttonPwd.Size = new System.Drawing.Size(132, 47);
            this.buttonPwd.TabIndex = 275;
            this.buttonPwd.Text = "财务报表密码";
            this.buttonPwd.UseVisualStyleBackColor = false;
            this.buttonPwd.Click += new System.EventHandler(this.buttonPwd_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.btnOK.Font = new System.Drawing.Font("宋体", 14.25F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            this.btnOK.Location = new System.Drawing.Point(473, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(132, 47);
            this.btnOK.TabIndex = 274;
            this.btnOK.Text = "查询";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(200, 139);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 19);
            this.label12.TabIndex = 273;
            this.label12.Text = "到";
            // 
            // TextBoxRecordTimeTo
            // 
            this.TextBoxRecordTimeTo.CustomFormat = "yyyy-MM-dd";
            this.TextBoxRecordTimeTo.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBoxRecordTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TextBoxRecordTimeTo.Location = new System.Drawing.Point(245, 132);
            this.TextBoxRecordTimeTo.Name = "TextBoxRecordTimeTo";
            this.TextBoxRecordTimeTo.Size = new System.Drawing.Size(158, 29);
            this.TextBoxRecordTimeTo.TabIndex = 272;
            // 
            // TextBoxRecordTimeStart
            // 
            this.TextBoxRecordTimeStart.CustomFormat = "yyyy-MM-dd";
            this.TextBoxRecordTimeStart.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBoxRecordTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TextBoxRecordTimeStart.Location = new System.Drawing.Point(27, 132);
            this.TextBoxRecordTimeStart.Name = "TextBoxRecordTimeStart";
            this.TextBoxRecordTimeStart.Size = new System.Drawing.Size(158, 29);
            this.TextBoxRecordTimeStart.TabIndex = 271;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(86)))), ((int)(((byte)(135)))));
            this.btnCancel.Location = new System.Drawing.Point(856, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(132, 47);
            this.btnCancel.TabIndex = 270;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GridViewListReport
            // 
            this.GridViewListReport.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.GridViewListReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GridViewListReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridViewListReport.BackgroundColor = System.Drawing.Color.White;
            this.GridViewListReport.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewListReport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GridViewListReport.ColumnHeadersHeight = 28;
            this.GridViewListReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewListReport.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridViewListReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewListReport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GridViewListReport.EnableHeadersVisualStyles = false;
            this.GridViewListReport.Location = new System.Drawing.Point(0, 180);
            this.GridViewListReport.Name = "GridViewListReport";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewListReport.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.GridViewListReport.RowHeadersVisible = false;
            this.GridViewListReport.RowHeadersWidth = 40;
            this.GridViewListReport.RowTemplate.Height = 30;
            this.GridViewListReport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridViewListReport.Size = new System.Drawing.Size(1001, 422);
            this.GridViewListReport.TabIndex = 266;
            this.GridViewListReport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridViewListReport_CellClick);
            // 
            // FrmReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1001, 602);
            this.Controls.Add(this.GridViewListReport);
            this.Controls.Add(this.panelM);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报表";
            this.Load += new System.EventHandler(this.FrmReport_Load);
            this.panelM.ResumeLayout(false);
            this.panelM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewListReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timerTime;
        private System.Windows.Forms.Panel panelM;
        private System.Windows.Forms.DataGridView GridViewListReport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker TextBoxRecordTimeTo;
        private System.Windows.Forms.DateTimePicker TextBoxRecordTimeStart;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button buttonPwd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelCourtName;
        private System.Windows.Forms.Button buttonEditCourt;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelCourtType;
        private System.Windows.Forms.Label labelContactPerson;
        private System.Windows.Forms.Label labelContactTel1;
        private System.Windows.Forms.Label labelContactTel;
        private System.Windows.Forms.Button buttonJS;
    }
}
