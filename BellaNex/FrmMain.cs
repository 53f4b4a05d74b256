/*
 * Shows a small fixed-size window with three buttons built in one loop from parallel arrays, so
 * index i ties a button to its text, name and click handler; each handler opens its screen modally
 * and disposes it after it closes.
 */
namespace BellaNex {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using MiveTro;

  /// <summary>
  /// 主界面: opens the goods, report and member import screens
  /// </summary>
  public class FrmMain : Form {
    private Button buttonGoods;
    private Button buttonReport;
    private Button buttonVIPIm;

    public FrmMain() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.buttonGoods = new Button();
      this.buttonReport = new Button();
      this.buttonVIPIm = new Button();
      this.SuspendLayout();
      Button[] buttons = { this.buttonGoods, this.buttonReport, this.buttonVIPIm };
      string[] texts = { "商品维护", "报表", "会员导入" };
      string[] names = { "buttonGoods", "buttonReport", "buttonVIPIm" };
      EventHandler[] clicks = { this.buttonGoods_Click, this.buttonReport_Click, this.buttonVIPIm_Click };
      for (int i = 0; i < buttons.Length; i++) {
        buttons[i].BackColor = Color.FromArgb(241, 246, 255);
        buttons[i].Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
        buttons[i].ForeColor = Color.FromArgb(63, 86, 135);
        buttons[i].Location = new Point(30 + i * 150, 40);
        buttons[i].Name = names[i];
        buttons[i].Size = new Size(132, 60);
        buttons[i].TabIndex = i;
        buttons[i].Text = texts[i];
        buttons[i].UseVisualStyleBackColor = false;
        buttons[i].Click += clicks[i];
        this.Controls.Add(buttons[i]);
      }
      // 
      // FrmMain
      // 
      this.BackColor = Color.White;
      this.ClientSize = new Size(510, 140);
      this.MaximizeBox = false;
      this.Name = "FrmMain";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "场馆管理";
      this.ResumeLayout(false);
    }

    private void buttonGoods_Click(object sender, EventArgs e) {
      FrmGoods frm = new FrmGoods();
      frm.ShowDialog();
      frm.Dispose();
    }

    private void buttonReport_Click(object sender, EventArgs e) {
      FrmReport frm = new FrmReport();
      frm.ShowDialog();
      frm.Dispose();
    }

    private void buttonVIPIm_Click(object sender, EventArgs e) {
      FrmVIPIm frm = new FrmVIPIm();
      frm.ShowDialog();
      frm.Dispose();
    }
  }
}
