/*
 * Queries online bookings between two chosen dates for the logged-in venue and shows one row per
 * order with its summed site rent, newest first.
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
  /// 线上订单: bookings taken online (payfromflag 1) over a date range
  /// </summary>
  public class FrmReportJS : Form {
    private Panel panelM;
    private DateTimePicker TextBoxRecordTimeStart;
    private DateTimePicker TextBoxRecordTimeTo;
    private Button btnOK;
    private DataGridView GridViewList;

    public FrmReportJS() {
      InitializeComponent();
      // The range starts one month before today, and the end picker keeps its default of the
      // current date.
      this.TextBoxRecordTimeStart.Value = DateTime.Today.AddMonths(-1);
    }

    private void InitializeComponent() {
      this.panelM = new Panel();
      this.TextBoxRecordTimeStart = new DateTimePicker();
      this.TextBoxRecordTimeTo = new DateTimePicker();
      this.btnOK = new Button();
      this.GridViewList = new DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewList)).BeginInit();
      this.panelM.SuspendLayout();
      this.SuspendLayout();
      Font font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(134)));
      // 
      // TextBoxRecordTimeStart, TextBoxRecordTimeTo
      // 
      this.TextBoxRecordTimeStart.CustomFormat = "yyyy-MM-dd";
      this.TextBoxRecordTimeStart.Font = font;
      this.TextBoxRecordTimeStart.Format = DateTimePickerFormat.Custom;
      this.TextBoxRecordTimeStart.Location = new Point(27, 14);
      this.TextBoxRecordTimeStart.Name = "TextBoxRecordTimeStart";
      this.TextBoxRecordTimeStart.Size = new Size(167, 29);
      this.TextBoxRecordTimeTo.CustomFormat = "yyyy-MM-dd";
      this.TextBoxRecordTimeTo.Font = font;
      this.TextBoxRecordTimeTo.Format = DateTimePickerFormat.Custom;
      this.TextBoxRecordTimeTo.Location = new Point(220, 14);
      this.TextBoxRecordTimeTo.Name = "TextBoxRecordTimeTo";
      this.TextBoxRecordTimeTo.Size = new Size(167, 29);
      // 
      // btnOK
      // 
      this.btnOK.BackColor = Color.FromArgb(241, 246, 255);
      this.btnOK.Font = font;
      this.btnOK.ForeColor = Color.FromArgb(63, 86, 135);
      this.btnOK.Location = new Point(420, 6);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(132, 47);
      this.btnOK.Text = "查询";
      this.btnOK.UseVisualStyleBackColor = false;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // panelM
      // 
      this.panelM.Controls.Add(this.TextBoxRecordTimeStart);
      this.panelM.Controls.Add(this.TextBoxRecordTimeTo);
      this.panelM.Controls.Add(this.btnOK);
      this.panelM.Dock = DockStyle.Top;
      this.panelM.Name = "panelM";
      this.panelM.Size = new Size(800, 60);
      // 
      // GridViewList
      // 
      this.GridViewList.AllowUserToAddRows = false;
      this.GridViewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      this.GridViewList.BackgroundColor = Color.White;
      this.GridViewList.Dock = DockStyle.Fill;
      this.GridViewList.Name = "GridViewList";
      this.GridViewList.ReadOnly = true;
      this.GridViewList.RowHeadersVisible = false;
      // 
      // FrmReportJS
      // 
      this.BackColor = Color.FromArgb(241, 246, 255);
      this.ClientSize = new Size(800, 500);
      this.Controls.Add(this.GridViewList);
      this.Controls.Add(this.panelM);
      this.Name = "FrmReportJS";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "线上订单";
      this.panelM.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.GridViewList)).EndInit();
      this.ResumeLayout(false);
    }

    private void btnOK_Click(object sender, EventArgs e) {
      try {
        string sql = "select a.doccode as 单号,a.docdate as 日期,a.clientname as 客户,a.clienttel as 电话,sum(b.siteprice) as 场租";
        sql += " from SaleRecord a,SaleRecordSiteDetail b where a.doccode=b.doccode and a.CourtID=@CourtID and a.payfromflag=1 and a.docstatus<>9";
        // Both dates are sent as yyyy-MM-dd text and compared inclusively, so an end date before
        // the start returns no rows. Grouping on the order columns sums siteprice over each
        // order's site detail rows.
        sql += " and a.docdate>=@DateFrom and a.docdate<=@DateTo group by a.doccode,a.docdate,a.clientname,a.clienttel order by a.docdate desc";
        this.GridViewList.DataSource = PubCom.dao.ExecQuery(sql, CommandType.Text,
          new SqlParameter("@CourtID", PubCom.userInfo.CourtID),
          new SqlParameter("@DateFrom", TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd")),
          new SqlParameter("@DateTo", TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd")));
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }
  }
}
