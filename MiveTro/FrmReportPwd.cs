/*
 * Sets or changes the financial report password for the logged-in venue, storing it in the RPwd
 * table and in the shared user info.
 */
namespace MiveTro {
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using System.Drawing;
  using System.Windows.Forms;
  using RalmeRex;
  using RalmeRexFrm;

  /// <summary>
  /// 设置财务报表密码界面: the old password is asked only when one is set
  /// </summary>
  public class FrmReportPwd : Form {
    private Label label1;
    private Label label2;
    private Label label3;
    private TextBox TextBoxOriginalPassword;
    private TextBox TextBoxNewPassword;
    private TextBox TextBoxConfirmPassword;
    private Button buttonOk;
    private Button buttonExit;

    public FrmReportPwd() {
      InitializeComponent();
      this.TextBoxOriginalPassword.Enabled = PubCom.userInfo.ReportPwd != "";
    }

    private void InitializeComponent() {
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.TextBoxOriginalPassword = new TextBox();
      this.TextBoxNewPassword = new TextBox();
      this.TextBoxConfirmPassword = new TextBox();
      this.buttonOk = new Button();
      this.buttonExit = new Button();
      this.SuspendLayout();
      Font font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      // 
      // labels and password boxes
      // 
      Label[] labels = { this.label1, this.label2, this.label3 };
      TextBox[] boxes = { this.TextBoxOriginalPassword, this.TextBoxNewPassword, this.TextBoxConfirmPassword };
      string[] texts = { "原密码:", "新密码:", "确认新密码:" };
      string[] names = { "TextBoxOriginalPassword", "TextBoxNewPassword", "TextBoxConfirmPassword" };
      for (int i = 0; i < labels.Length; i++) {
        labels[i].AutoSize = true;
        labels[i].Font = font;
        labels[i].Location = new Point(30, 27 + i * 45);
        labels[i].Text = texts[i];
        boxes[i].Font = font;
        boxes[i].Location = new Point(150, 24 + i * 45);
        boxes[i].Name = names[i];
        boxes[i].PasswordChar = '*';
        boxes[i].Size = new Size(280, 29);
        boxes[i].TabIndex = i;
        this.Controls.Add(labels[i]);
        this.Controls.Add(boxes[i]);
      }
      // 
      // buttonOk
      // 
      this.buttonOk.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonOk.Font = font;
      this.buttonOk.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonOk.Location = new Point(100, 168);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new Size(126, 52);
      this.buttonOk.TabIndex = 3;
      this.buttonOk.Text = "确定";
      this.buttonOk.UseVisualStyleBackColor = false;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // buttonExit
      // 
      this.buttonExit.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonExit.Font = font;
      this.buttonExit.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonExit.Location = new Point(264, 168);
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new Size(126, 52);
      this.buttonExit.TabIndex = 4;
      this.buttonExit.Text = "取消";
      this.buttonExit.UseVisualStyleBackColor = false;
      this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
      // 
      // FrmReportPwd
      // 
      this.BackColor = Color.FromArgb(241, 246, 255);
      this.ClientSize = new Size(476, 241);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.buttonExit);
      this.MaximizeBox = false;
      this.Name = "FrmReportPwd";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "财务报表密码";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void buttonExit_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void buttonOk_Click(object sender, EventArgs e) {
      try {
        string pwd = this.TextBoxNewPassword.Text.Trim();
        // The old password is checked first, then that the new one is not blank and matches its
        // confirmation. Each failure throws, and the catch shows the message and keeps the form
        // open.
        if (PubCom.userInfo.ReportPwd != "" && this.TextBoxOriginalPassword.Text.Trim() != PubCom.userInfo.ReportPwd) {
          throw new Exception("原密码不正确，请重新录入");
        }
        if (pwd == "" || pwd != this.TextBoxConfirmPassword.Text.Trim()) {
          throw new Exception("两次录入的新密码不一致");
        }
        SqlParameter[] paras = { new SqlParameter("@CourtID", PubCom.userInfo.CourtID), new SqlParameter("@RPwd", pwd) };
        // Updates the venue's row, or inserts one when no row changed, so the first save creates
        // it.
        if (PubCom.dao.ExecNonQuery("update RPwd set RPwd=@RPwd where CourtID=@CourtID", CommandType.Text, paras) == 0) {
          // New parameters are needed because, on SQL Server, the first ones stay in the earlier
          // command's collection, and a SqlParameter cannot join a second one.
          paras = new SqlParameter[] { new SqlParameter("@CourtID", PubCom.userInfo.CourtID), new SqlParameter("@RPwd", pwd) };
          PubCom.dao.ExecNonQuery("insert into RPwd(CourtID,RPwd) values(@CourtID,@RPwd)", CommandType.Text, paras);
        }
        // Updated in memory so a later change in this session is checked against the new password.
        PubCom.userInfo.ReportPwd = pwd;
        FrmMessageBox.ShowForm("密码已保存", "o");
        this.Close();
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }
  }
}
