/*
 * Shows a per-day revenue summary for the logged-in court, split by payment method and by
 * recharge, site rental and goods, with a totals row at the end. On load the form fills the court
 * header, sets the start date one month back, and puts a report password dialog in front of the
 * report, closing itself if that step is not passed. The query button builds one SQL statement in
 * one of two dialects depending on SystemHub.isOnline, runs it through PubCom.ListSelect and
 * copies each row into the grid by column name. Clicking a cash, bank card or membership card cell
 * of a day row opens a detail dialog for that day and payment type. Other buttons open the
 * password, court editing and online order dialogs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RalmeRex;

namespace MiveTro
{
    public partial class FrmReport : Form
    {
        public FrmReport()
        {
            InitializeComponent();
            // Columns are built here, after InitializeComponent has created the grid, because
            // Query and the cell click handler depend on the names and positions set up in
            // initGridViewList.
            initGridViewList();
        }

        #region 初始化界面

        private void initGridViewList()
        {
            GridViewListReport.AutoGenerateColumns = false;
            // Setting ColumnCount to 8 creates eight plain text columns at once. Their order
            // matters, since GridViewListReport_CellClick reads the date from index 0 and maps
            // indexes 2, 3 and 4 to payment types.
            GridViewListReport.ColumnCount = 8;
            GridViewListReport.Columns[0].HeaderText = "日期";
            // DataPropertyName matches the SQL column alias, and Name is the key Query uses to
            // fill each cell, so these names must match the aliases in both SQL dialects.
            GridViewListReport.Columns[0].DataPropertyName = "docdate";
            GridViewListReport.Columns[0].Name = "docdate";

            GridViewListReport.Columns[1].HeaderText = "金额";
            GridViewListReport.Columns[1].DataPropertyName = "amt";
            GridViewListReport.Columns[1].Name = "amt";

            GridViewListReport.Columns[2].HeaderText = "现金";
            GridViewListReport.Columns[2].DataPropertyName = "cash";
            GridViewListReport.Columns[2].Name = "cash";

            GridViewListReport.Columns[3].HeaderText = "银行卡";
            GridViewListReport.Columns[3].DataPropertyName = "creditcard";
            GridViewListReport.Columns[3].Name = "creditcard";

            GridViewListReport.Columns[4].HeaderText = "会员卡消费";
            GridViewListReport.Columns[4].DataPropertyName = "vipcardpay";
            GridViewListReport.Columns[4].Name = "vipcardpay";

            GridViewListReport.Columns[5].HeaderText = "充值";
            GridViewListReport.Columns[5].DataPropertyName = "czamt";
            GridViewListReport.Columns[5].Name = "czamt";

            
            // This column is not filled from the query's siteamt; Query works out the value for
            // each day from the other totals.
            GridViewListReport.Columns[6].HeaderText = "场租";
            GridViewListReport.Columns[6].DataPropertyName = "siteamt";
            GridViewListReport.Columns[6].Name = "siteamt";

            GridViewListReport.Columns[7].HeaderText = "商品";
            GridViewListReport.Columns[7].DataPropertyName = "goodamt";
            GridViewListReport.Columns[7].Name = "goodamt";

            // Read-only, so the EditOnEnter mode set in the designer does not open cells for
            // editing.
            GridViewListReport.ReadOnly = true;
        }
        #endregion

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void FrmReport_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the start is moved back a month; the end picker keeps its initial value,
                // which for a DateTimePicker is the current date, so the default range runs from a
                // month ago to today.
                TextBoxRecordTimeStart.Value = DateTime.Today.AddMonths(-1);
                // The online order button is shown only in online mode.
                buttonJS.Visible = SystemHub.isOnline;
                showCourt();

                // With ReportPwd empty, the dialog for setting a password opens and the report
                // closes after it in every case. Otherwise the login dialog must leave canLogin
                // true for the form to stay open.
                if (PubCom.userInfo.ReportPwd == "")
                {
                    FrmReportPwd frm = new FrmReportPwd();
                    frm.ShowDialog();
                    frm.Dispose();
                    this.Close();
                }
                else
                {
                    FrmReportLogin frm = new FrmReportLogin();
                    frm.ShowDialog();
                    if (frm.canLogin == false)
                    {
                        frm.Dispose();
                        this.Close();
                    }
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors while filling the court labels or showing the dialogs are displayed in a
                // message box and not rethrown out of the Load event.
                RalmeRexFrm.FrmMessageBox.ShowForm(ex.Message, "e");
            }
        }

        private void showCourt()
        {
            this.labelCourtName.Text = PubCom.courtSvc.CourtName;
            this.labelCourtType.Text = PubCom.courtSvc.CourtType;
            // Province, city, area and street address are joined with two spaces between each
            // part.
            this.labelAddress.Text = PubCom.courtSvc.ProvinceText + "  " + PubCom.courtSvc.CityText + "  "
                + PubCom.courtSvc.AreaText + "  " + PubCom.courtSvc.CourtAddress;
            this.labelContactPerson.Text = PubCom.courtSvc.ContactPerson;
            this.labelContactTel.Text = PubCom.courtSvc.ContactTel;
            this.labelContactTel1.Text = PubCom.courtSvc.ContactTel1;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void Query()
        {
            try
            {
                string sql = "";
                // SystemHub.isOnline selects between two dialects of the same query. This branch
                // uses isnull(x,0) and also requires payfromflag=0 in every SaleRecord filter.
                if (SystemHub.isOnline == true)
                {
                    // The result has one row per day. amt, cash, creditcard and vipcardpay come
                    // from the derived table d, while czamt, siteamt and goodamt are joined on by
                    // date and turned from null to zero for days that have none.
                    sql = "select d.docdate , round(sum(d.amt),2) as amt,round(sum(d.cash),2) as cash,round(sum(d.creditcard),2) as creditcard,round(sum(d.vipcardpay),2) as vipcardpay , ";
                    sql += "sum(isnull(czamt,0)) as czamt,sum(isnull(siteamt,0)) as siteamt,sum(isnull(goodamt,0)) as goodamt from ";
                    sql += "(select dd.docdate , sum(dd.amt) as amt,sum(dd.cash) as cash,sum(dd.creditcard) as creditcard,sum(dd.vipcardpay) as vipcardpay from ";
                    // Each sale adds its cash, bank card and membership card payments to amt.
                    // Records with docstatus 9 and unpaid records are left out.
                    sql += "(select docdate , sum(cashpaymoney+creditcardpaymoney+vipcardpaymoney) as amt, sum(cashpaymoney) as cash,sum(creditcardpaymoney) as creditcard,sum(vipcardpaymoney) as vipcardpay ";
                    sql += " from SaleRecord ";
                    sql += " where  payed=1 and payfromflag=0 and   docstatus<>9 and CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and docdate <= '" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by docdate ";
                    // The outer group by dd.docdate merges the two sources into one row per day.
                    sql += " union all select docdate, sum(cashpaymoney+creditcardpaymoney) as amt, sum(cashpaymoney) as cash,sum(creditcardpaymoney) as creditcard,0 as vipcardpay ";
                    // Card recharges also count toward amt, cash and creditcard, with vipcardpay
                    // fixed at 0, so a day's amt already includes its czamt.
                    sql += " from cardmoneyrecord ";
                    sql += " where CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and docdate <='" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by docdate ";
                    sql += ") dd  group by dd.docdate) d left join ";
                    // czamt repeats the cardmoneyrecord total as a separate column, so the grid
                    // can show recharges apart and subtract them when it works out the site
                    // figure.
                    sql += "(select docdate, sum(cashpaymoney+creditcardpaymoney) as czamt from cardmoneyrecord";
                    sql += " where CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and docdate <='" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by docdate ";
                    sql += ") cz on d.docdate=cz.docdate  left  join ";
                    // Site revenue is the sum of siteprice over the site detail lines of each paid
                    // sale, matched through doccode.
                    sql += "(select a.docdate , sum(b.siteprice) as siteamt ";
                    sql += " from SaleRecord a,SaleRecordSiteDetail b ";
                    sql += " where a.doccode=b.doccode and a.docstatus<>9  and a.payed=1 and a.payfromflag=0  and a.CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and a.docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and a.docdate <= '" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by a.docdate ) site on d.docdate=site.docdate left join ";
                    // Goods revenue is price times quantity, summed over the goods lines of each
                    // paid sale.
                    sql += "(select a.docdate , sum(b.goodsprice*b.goodqty) as goodamt ";
                    sql += " from SaleRecord a,SaleRecordGoodsDetail b ";
                    sql += " where a.doccode=b.doccode and a.docstatus<>9  and a.payed=1 and a.payfromflag=0  and a.CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and a.docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and a.docdate <= '" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by a.docdate ) good ";
                    sql += " on  d.docdate=good.docdate ";
                    // d already holds one row per day and each joined table is grouped by date, so
                    // this outer group by sums single rows and leaves the amounts unchanged.
                    // Newest days come first.
                    sql += "  group by d.docdate   order by d.docdate desc ";
                }
                else
                {
                    // Second dialect: iif(IsNull(x),0,x) and the parentheses nested around each
                    // join follow Access-style SQL, which needs multiple joins in parentheses. The
                    // filters match the online branch except that payfromflag is not tested.
                    sql = "select d.docdate ,round(sum(d.amt),2) as amt,round(sum(d.cash),2) as cash,round(sum(d.creditcard),2) as creditcard,round(sum(d.vipcardpay),2) as vipcardpay , ";
                    sql += "sum(iif(IsNull(czamt),0,czamt)) as czamt,sum(iif(IsNull(siteamt),0,siteamt)) as siteamt,sum(iif(IsNull(goodamt),0,goodamt)) as goodamt from ";
                    sql += "((((select dd.docdate , sum(dd.amt) as amt,sum(dd.cash) as cash,sum(dd.creditcard) as creditcard,sum(dd.vipcardpay) as vipcardpay from ";
                    sql += "(select docdate , sum(cashpaymoney+creditcardpaymoney+vipcardpaymoney) as amt, sum(cashpaymoney) as cash,sum(creditcardpaymoney) as creditcard,sum(vipcardpaymoney) as vipcardpay ";
                    sql += " from SaleRecord ";
                    // Only paid sales count, as in the site and goods sums below.
                    sql += " where docstatus<>9 and payed=1 and CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and docdate <= '" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by docdate ";
                    sql += " union all select docdate, sum(cashpaymoney+creditcardpaymoney) as amt, sum(cashpaymoney) as cash,sum(creditcardpaymoney) as creditcard,0 as vipcardpay ";
                    sql += " from cardmoneyrecord ";
                    sql += " where CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and docdate <='" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by docdate ";
                    sql += ") dd  group by dd.docdate) d  left join ";
                    sql += "(select docdate, sum(cashpaymoney+creditcardpaymoney) as czamt from cardmoneyrecord";
                    sql += " where CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and docdate <='" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by docdate ";
                    sql += ") cz on d.docdate=cz.docdate)  left  join ";
                    sql += "(select a.docdate , sum(b.siteprice) as siteamt ";
                    sql += " from SaleRecord a,SaleRecordSiteDetail b ";
                    sql += " where a.doccode=b.doccode and a.docstatus<>9  and a.payed=1  and a.CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and a.docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and a.docdate <= '" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by a.docdate ) site on d.docdate=site.docdate) left join ";
                    sql += "(select a.docdate , sum(b.goodsprice*b.goodqty) as goodamt ";
                    sql += " from SaleRecord a,SaleRecordGoodsDetail b ";
                    sql += " where a.doccode=b.doccode and a.docstatus<>9  and a.payed=1 and a.CourtID = " + PubCom.userInfo.CourtID.ToString();
                    sql += " and a.docdate >= '" + TextBoxRecordTimeStart.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " and a.docdate <= '" + TextBoxRecordTimeTo.Value.ToString("yyyy-MM-dd") + "'";
                    sql += " group by a.docdate ) good ";
                    sql += " on  d.docdate=good.docdate)  ";
                    sql += "  group by d.docdate   order by d.docdate desc ";
                }

                DataTable dt = PubCom.ListSelect(sql);

                // Setting RowCount to 0 drops the previous query's rows, including its totals row,
                // before the grid is refilled.
                GridViewListReport.RowCount = 0;

                // These are running totals for the final row. The site total is decimal because it
                // adds up the decimal vsiteamt.
                double dblAmt = 0;
                double dblCash= 0;
                double dblCreditCard= 0;
                double dblVipCardPay= 0;
                double dblCzamt= 0;
                decimal decSiteamt= 0;
                double dblGoodamt = 0;

                // If the table is null or has no rows, the grid stays empty and no totals row is
                // added.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        GridViewListReport.Rows.Add();
                        // AllowUserToAddRows is off, so the row just added is always the last one.
                        int rowIndex = GridViewListReport.Rows.Count - 1;

                        GridViewListReport.Rows[rowIndex].Cells["docdate"].Value = dt.Rows[i]["docdate"].ToString();
                        GridViewListReport.Rows[rowIndex].Cells["amt"].Value = dt.Rows[i]["amt"].ToString();
                        GridViewListReport.Rows[rowIndex].Cells["cash"].Value = dt.Rows[i]["cash"].ToString();
                        GridViewListReport.Rows[rowIndex].Cells["creditcard"].Value = dt.Rows[i]["creditcard"].ToString();
                        GridViewListReport.Rows[rowIndex].Cells["vipcardpay"].Value = dt.Rows[i]["vipcardpay"].ToString();
                        GridViewListReport.Rows[rowIndex].Cells["czamt"].Value = dt.Rows[i]["czamt"].ToString();
                        GridViewListReport.Rows[rowIndex].Cells["goodamt"].Value = dt.Rows[i]["goodamt"].ToString();
                        // The site column is amt minus czamt minus goodamt rather than the query's
                        // siteamt. For example, amt 500, czamt 200 and goodamt 50 give 250. A
                        // value that does not parse, such as a DBNull turned into an empty string,
                        // throws and stops the whole fill.
                        decimal vsiteamt = decimal.Parse(dt.Rows[i]["amt"].ToString()) - decimal.Parse(dt.Rows[i]["czamt"].ToString()) - decimal.Parse(dt.Rows[i]["goodamt"].ToString());
                        GridViewListReport.Rows[rowIndex].Cells["siteamt"].Value = vsiteamt;

                        dblAmt += double.Parse(dt.Rows[i]["amt"].ToString());
                        dblCash += double.Parse(dt.Rows[i]["cash"].ToString());
                        dblCreditCard += double.Parse(dt.Rows[i]["creditcard"].ToString());
                        dblVipCardPay += double.Parse(dt.Rows[i]["vipcardpay"].ToString());
                        dblCzamt += double.Parse(dt.Rows[i]["czamt"].ToString());
                        decSiteamt += vsiteamt;
                        dblGoodamt += double.Parse(dt.Rows[i]["goodamt"].ToString());
                    }

                    // The totals row labelled 合计 is added last, and the cell click handler relies
                    // on it being the final row.
                    GridViewListReport.Rows.Add();
                    int j = GridViewListReport.Rows.Count - 1;
                    GridViewListReport.Rows[j].Cells["docdate"].Value = "合计";
                    GridViewListReport.Rows[j].Cells["amt"].Value = dblAmt;
                    GridViewListReport.Rows[j].Cells["cash"].Value = dblCash;
                    GridViewListReport.Rows[j].Cells["creditcard"].Value =dblCreditCard;
                    GridViewListReport.Rows[j].Cells["vipcardpay"].Value = dblVipCardPay;
                    GridViewListReport.Rows[j].Cells["czamt"].Value = dblCzamt;
                    GridViewListReport.Rows[j].Cells["siteamt"].Value = decSiteamt;
                    GridViewListReport.Rows[j].Cells["goodamt"].Value = dblGoodamt;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go back to btnOK_Click, which resets the cursor and shows the
                // message.
                throw ex;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset on both the success path and the error path.
                this.Cursor = Cursors.WaitCursor;
                Query();//查询资料
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                RalmeRexFrm.FrmMessageBox.ShowForm(ex.Message, "e");
            }
        }

        private void buttonPwd_Click(object sender, EventArgs e)
        {
            // Opens the password dialog on demand. Unlike the load path, the report stays open
            // afterwards.
            FrmReportPwd frm = new FrmReportPwd();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void GridViewListReport_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rows 0 to RowCount-2 are day rows; the last row is the totals row and has no single
            // date. With 3 day rows plus totals, RowCount is 4 and only rows 0 to 2 respond. An
            // empty grid gives a RowCount of 0, so no click passes this check.
            if (e.RowIndex >= 0 && e.RowIndex < GridViewListReport.RowCount-1)
            {
                // Columns 2, 3 and 4 are cash, creditcard and vipcardpay, which map to paytype 0,
                // 1 and 2.
                if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
                {

                    FrmReportDetail frm = new FrmReportDetail();
                    int paytype = 0;
                    if (e.ColumnIndex == 3) paytype = 1;
                    if (e.ColumnIndex == 4) paytype = 2;
                    frm.paytype = paytype;
                    // The date is passed as the text shown in column 0, which is the ToString of
                    // the docdate value from the query.
                    frm.pDate = GridViewListReport[0, e.RowIndex].Value.ToString();
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
        }

        private void buttonEditCourt_Click(object sender, EventArgs e)
        {
            FrmEditCourt frm = new FrmEditCourt();
            frm.ShowDialog();
            frm.Dispose();
            // The labels are refreshed after the dialog closes, so changes made there appear at
            // once.
            this.showCourt();
        }

        private void buttonJS_Click(object sender, EventArgs e)
        {
            // This button is visible only when SystemHub.isOnline was true at load.
            FrmReportJS frm = new FrmReportJS();
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
