/*
 * Edits the current venue's record. Load copies the shared court service's fields into six text
 * boxes and three area drop-downs bound to the pcctv table. OK writes everything back keyed by
 * CourtID, reloads the service and closes. The field, label and box arrays are parallel by index,
 * and the value arrays built in Load must keep the same order.
 */
namespace MiveTro {
  using System;
  using System.Collections;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;
  using RalmeRex;
  using RalmeRexFrm;

  /// <summary>
  /// 修改场馆资料: saves the fields FrmReport shows, then reloads the shared venue service
  /// </summary>
  public class FrmEditCourt : Form {
    private static readonly string[] textFields = { "CourtName", "CourtType", "CourtAddress", "ContactPerson", "ContactTel", "ContactTel1" };
    private static readonly string[] textLabels = { "场馆名称:", "场馆类型:", "详细地址:", "联系人:", "手机号码:", "订场电话:" };
    private static readonly string[] areaFields = { "Province", "City", "Area" };
    private static readonly string[] areaLabels = { "省:", "市:", "区:" };
    private TextBox[] textBoxes = new TextBox[textFields.Length];
    private ComboBox[] comboBoxes = new ComboBox[areaFields.Length];
    private Button buttonOk;
    private Button buttonExit;

    public FrmEditCourt() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.buttonOk = new Button();
      this.buttonExit = new Button();
      this.SuspendLayout();
      Font font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      // 
      // one label and one box a field
      // 
      for (int i = 0; i < textBoxes.Length + comboBoxes.Length; i++) {
        Label label = new Label();
        label.AutoSize = true;
        label.Font = font;
        label.Location = new Point(30, 23 + i * 40);
        label.Text = i < textBoxes.Length ? textLabels[i] : areaLabels[i - textBoxes.Length];
        Control box;
        if (i < textBoxes.Length) {
          box = this.textBoxes[i] = new TextBox();
          box.Name = "TextBox" + textFields[i];
        } else {
          ComboBox combo = this.comboBoxes[i - textBoxes.Length] = new ComboBox();
          combo.DropDownStyle = ComboBoxStyle.DropDownList;
          box = combo;
          box.Name = "ComboBox" + areaFields[i - textBoxes.Length];
        }
        box.Font = font;
        box.Location = new Point(140, 20 + i * 40);
        box.Size = new Size(300, 29);
        box.TabIndex = i;
        this.Controls.Add(label);
        this.Controls.Add(box);
      }
      // 
      // buttonOk
      // 
      this.buttonOk.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonOk.Font = font;
      this.buttonOk.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonOk.Location = new Point(100, 390);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new Size(126, 52);
      this.buttonOk.Text = "确定";
      this.buttonOk.UseVisualStyleBackColor = false;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // buttonExit
      // 
      this.buttonExit.BackColor = Color.FromArgb(241, 246, 255);
      this.buttonExit.Font = font;
      this.buttonExit.ForeColor = Color.FromArgb(63, 86, 135);
      this.buttonExit.Location = new Point(264, 390);
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new Size(126, 52);
      this.buttonExit.Text = "取消";
      this.buttonExit.UseVisualStyleBackColor = false;
      this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
      // 
      // FrmEditCourt
      // 
      this.BackColor = Color.FromArgb(241, 246, 255);
      this.ClientSize = new Size(476, 460);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.buttonExit);
      this.MaximizeBox = false;
      this.Name = "FrmEditCourt";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "修改场馆资料";
      this.Load += new System.EventHandler(this.FrmEditCourt_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void FrmEditCourt_Load(object sender, EventArgs e) {
      try {
        CourtSvc court = PubCom.courtSvc;
        string[] texts = { court.CourtName, court.CourtType, court.CourtAddress, court.ContactPerson, court.ContactTel, court.ContactTel1 };
        string[] areas = { court.Province, court.City, court.Area };
        DataTable pcctv = PubCom.dao.ExecQuery("select id,pcctvname from pcctv order by id");
        for (int i = 0; i < textBoxes.Length; i++) {
          this.textBoxes[i].Text = texts[i];
        }
        for (int i = 0; i < comboBoxes.Length; i++) {
          this.comboBoxes[i].DisplayMember = "pcctvname";
          this.comboBoxes[i].ValueMember = "id";
          // Each drop-down gets its own copy, because controls bound to one data source on a form
          // share a CurrencyManager and would all move to the same row.
          this.comboBoxes[i].DataSource = pcctv.Copy();
          this.comboBoxes[i].SelectedValue = areas[i];
        }
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }

    private void buttonExit_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void buttonOk_Click(object sender, EventArgs e) {
      try {
        Hashtable values = new Hashtable();
        for (int i = 0; i < textBoxes.Length; i++) {
          values.Add(textFields[i], this.textBoxes[i].Text.Trim());
        }
        for (int i = 0; i < comboBoxes.Length; i++) {
          // An unselected drop-down has a null SelectedValue, which Convert.ToString turns into an
          // empty string.
          values.Add(areaFields[i], Convert.ToString(this.comboBoxes[i].SelectedValue));
        }
        Hashtable keys = new Hashtable();
        keys.Add("CourtID", PubCom.courtSvc.CourtID);
        PubCom.courtSvc.updateCourt(values, keys);
        // Reloads the service so later readers of PubCom.courtSvc see the saved values rather than
        // the ones loaded before the edit.
        PubCom.courtSvc.getCourt(PubCom.courtSvc.CourtID.ToString());
        FrmMessageBox.ShowForm("保存成功", "o");
        this.Close();
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }
  }
}
