/*
 * A fixed-size modal dialog that shows one message with an OK button; ShowForm builds it, blocks
 * until the user closes it, then disposes it.
 */
namespace RalmeRexFrm {
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// 提示框: kind "e" 错误, "o" 成功
  /// </summary>
  public class FrmMessageBox : Form {
    private Label labelMessage;
    private Button buttonOk;

    public FrmMessageBox(string text, string kind) {
      InitializeComponent();
      this.labelMessage.Text = text;
      // Any kind other than "e" gets the success title and the label's default colour.
      if (kind == "e") {
        this.Text = "错误";
        this.labelMessage.ForeColor = Color.Red;
      } else {
        this.Text = "成功";
      }
    }

    public static void ShowForm(string text, string kind) {
      using (FrmMessageBox frm = new FrmMessageBox(text, kind)) {
        frm.ShowDialog();
      }
    }

    private void InitializeComponent() {
      this.labelMessage = new Label();
      this.buttonOk = new Button();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      this.labelMessage.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      this.labelMessage.Location = new Point(20, 20);
      this.labelMessage.Name = "labelMessage";
      this.labelMessage.Size = new Size(436, 100);
      this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // buttonOk
      // 
      this.buttonOk.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonOk.DialogResult = DialogResult.OK;
      this.buttonOk.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      this.buttonOk.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonOk.Location = new Point(175, 138);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new Size(126, 52);
      this.buttonOk.Text = "确定";
      this.buttonOk.UseVisualStyleBackColor = false;
      // 
      // FrmMessageBox
      // 
      this.AcceptButton = this.buttonOk;
      this.BackColor = Color.FromArgb(241, 246, 255);
      this.ClientSize = new Size(476, 211);
      this.Controls.Add(this.labelMessage);
      this.Controls.Add(this.buttonOk);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmMessageBox";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
    }
  }
}
