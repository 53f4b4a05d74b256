/*
 * Lists the logged-in venue's records for one day that used a single payment column, plus top-ups
 * for cash and bank card. The caller must set paytype and pDate before showing the form, because
 * Load reads them once.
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
  /// 报表明细: one day's records paid one way (paytype 0 现金, 1 银行卡, 2 会员卡), counted as
  /// FrmReport counts them
  /// </summary>
  public class FrmReportDetail : Form {
    public int paytype = 0;
    public string pDate = "";
    private DataGridView GridViewList;

    public FrmReportDetail() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.GridViewList = new DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewList)).BeginInit();
      this.SuspendLayout();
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
      // FrmReportDetail
      // 
      this.BackColor = Color.FromArgb(241, 246, 255);
      this.ClientSize = new Size(700, 450);
      this.Controls.Add(this.GridViewList);
      this.Name = "FrmReportDetail";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "报表明细";
      this.Load += new System.EventHandler(this.FrmReportDetail_Load);
      ((System.ComponentModel.ISupportInitialize)(this.GridViewList)).EndInit();
      this.ResumeLayout(false);
    }

    private void FrmReportDetail_Load(object sender, EventArgs e) {
      try {
        // paytype selects the amount column; for example, 1 gives creditcardpaymoney. A value
        // outside 0–2 throws, and only the error box appears.
        string col = new string[] { "cashpaymoney", "creditcardpaymoney", "vipcardpaymoney" }[paytype];
        string sql = "select doccode as 单号,docdate as 日期,clientname as 客户,clienttel as 电话," + col + " as 金额 from SaleRecord";
        sql += " where CourtID=@CourtID and docdate=@docdate and docstatus<>9 and " + col + "<>0";
        if (SystemHub.isOnline) {
          sql += " and payed=1 and payfromflag=0";
        }
        if (paytype != 2) {
          // Top-ups are paid in cash or by bank card, and the report counts them in those columns.
          sql += " union all select doccode,docdate,'充值','', " + col + " from cardmoneyrecord where CourtID=@CourtID and docdate=@docdate and " + col + "<>0";
        }
        this.Text = "报表明细 " + pDate;
        // pDate is bound as @docdate, so it must be written the same way docdate values are
        // stored.
        this.GridViewList.DataSource = PubCom.dao.ExecQuery(sql, CommandType.Text,
          new SqlParameter("@CourtID", PubCom.userInfo.CourtID), new SqlParameter("@docdate", pDate));
      } catch (Exception ex) {
        FrmMessageBox.ShowForm(ex.Message, "e");
      }
    }
  }
}
