/*
 * Prompts for a password and compares the trimmed entry with PubCom.userInfo.ReportPwd. A match
 * sets canLogin and closes the form. A mismatch shows an error through FrmMessageBox and keeps the
 * form open for another try. The caller reads canLogin after the form closes.
 */
namespace MiveTro {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.ComponentModel;
  using RalmeRex;
  using RalmeRexFrm;

  /// <summary>
  /// 录入财务报表密码界面
  /// </summary>
  public class FrmReportLogin : Form   {
    private Button buttonOk;
    private Label label3;
    private TextBox TextBoxPassword;
    private Button buttonExit;
    /// <summary>
    /// Stays false unless a password matched, including when the user cancels.
    /// </summary>
    public bool canLogin = false;

    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 构造函数
    /// </summary>
    public FrmReportLogin() {
      //
      // Windows 窗体设计器支持所必需的
      //
      InitializeComponent();
    }

    #region 释放资源处理
    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Windows 窗体设计器生成的代码
    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportLogin));
      this.buttonOk = new Button();
      this.label3 = new System.Windows.Forms.Label();
      this.TextBoxPassword = new TextBox();
      this.buttonExit = new Button();
      this.SuspendLayout();
      // 
      // buttonOk
      // 
      this.buttonOk.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonOk.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      this.buttonOk.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonOk.Location = new Point(100, 138);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new Size(126, 52);
      this.buttonOk.TabIndex = 50;
      this.buttonOk.Text = "确定";
      this.buttonOk.UseVisualStyleBackColor = false;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      this.label3.Location = new System.Drawing.Point(41, 24);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(133, 19);
      this.label3.TabIndex = 56;
      this.label3.Text = "财务报表密码:";
      // 
      // TextBoxPassword
      // 
      this.TextBoxPassword.BackColor = Color.White;
      this.TextBoxPassword.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      this.TextBoxPassword.Location = new Point(89, 68);
      this.TextBoxPassword.Name = "TextBoxPassword";
      this.TextBoxPassword.PasswordChar = '*';
      this.TextBoxPassword.Size = new Size(322, 29);
      this.TextBoxPassword.TabIndex = 0;
      this.TextBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxOriginalPassword_KeyDown);
      // 
      // buttonExit
      // 
      this.buttonExit.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonExit.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      this.buttonExit.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonExit.Location = new Point(264, 138);
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new Size(126, 52);
      this.buttonExit.TabIndex = 57;
      this.buttonExit.Text = "取消";
      this.buttonExit.UseVisualStyleBackColor = false;
      this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
      // 
      // FrmReportLogin
      // 
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(241, 246, 255);
      this.ClientSize = new Size(476, 231);
      this.Controls.Add(this.buttonExit);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.TextBoxPassword);
      this.Controls.Add(this.buttonOk);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "FrmReportLogin";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "录入财务报表密码";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
    private void buttonExit_Click(object sender, EventArgs e) {
      // Closing here leaves canLogin false.
      this.Close();
    }
    private void buttonOk_Click(object sender, EventArgs e) {
      try {
        // Leading and trailing spaces in the entry are ignored. A mismatch is thrown so the catch
        // below shows the message.
        if (this.TextBoxPassword.Text.Trim() != PubCom.userInfo.ReportPwd) {
          throw new Exception("密码不正确，请重新录入");
        }
        this.canLogin = true;
        this.Close();
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }
    private void TextBoxOriginalPassword_KeyDown(object sender, KeyEventArgs e) {
      try {
        // Runs the same check as buttonOk_Click when Enter is pressed; other keys are ignored.
        if (e.KeyCode == Keys.Enter) {
          if (this.TextBoxPassword.Text.Trim() != PubCom.userInfo.ReportPwd) {
            throw new Exception("密码不正确，请重新录入");
          }
          this.canLogin = true;
          this.Close();
        }
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }


  }
}
