/*
 * Drives the WinForms screens against the StartDatabase fixture. A Gui.OnDialog handler is
 * registered before the click or call that opens the matching form, and it fills in and closes
 * that form. Gui.Messages collects message box texts as "kind:text" for comparison. StartTests
 * starts the program through Main. The goods, report and member-import tests open their forms
 * directly, on seeded data, and then check the database once the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Cells;
using BellaNex;
using MiveTro;
using RalmeRex;
using Xunit;

public class StartTests : IClassFixture<StartDatabase>
{
    private readonly StartDatabase db;

    public StartTests(StartDatabase db)
    {
        this.db = db;
    }

    [Fact]
    public void MainLoadsTheVenueAndOperatorOfTheSettingsFileAndOpensTheThreeScreens()
    {
        // The fixture's connection string is written into the SConfig.xml beside the test
        // binaries, so Main connects to the test database.
        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SConfig.xml");
        SConfig config = SConfig.LoadConfig(file);
        config.AdoKey = db.ConnectionString;
        config.SaveConfig(file);
        // A fresh UserInfo and CourtSvc mean the values asserted below can only have been loaded
        // by Main.
        PubCom.userInfo = new UserInfo();
        PubCom.courtSvc = new CourtSvc();
        List<string> opened = new List<string>();
        // The handler for FrmMain is registered before Main runs. It opens the goods,
        // report-password and import screens in turn, records each name and closes each at once,
        // then closes the main form so Main returns.
        Gui.OnDialog<FrmMain>(main =>
        {
            Gui.OnDialog<FrmGoods>(f => { opened.Add(f.Name); f.Close(); });
            Gui.Click(main, "buttonGoods");
            Gui.OnDialog<FrmReportPwd>(f => { opened.Add(f.Name); f.Close(); });
            Gui.Click(main, "buttonReport");
            Gui.OnDialog<FrmVIPIm>(f => { opened.Add(f.Name); f.Close(); });
            Gui.Click(main, "buttonVIPIm");
            main.Close();
        });
        // Main is a non-public static method, so it is called through reflection.
        typeof(SConfig).Assembly.GetType("BellaNex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        Assert.True(SystemHub.isOnline);
        // Main is expected to load venue 1, operator op and an empty report password.
        Assert.Equal(new object[] { 1, "op", "" }, new object[] { PubCom.userInfo.CourtID, PubCom.userInfo.UserCode, PubCom.userInfo.ReportPwd });
        Assert.Equal("东城羽毛球馆", PubCom.courtSvc.CourtName);
        Assert.Equal(new[] { "FrmGoods", "FrmReportPwd", "FrmVIPIm" }, opened);
    }
}

public class GoodsTests : IClassFixture<StartDatabase>
{
    private static object scalar(string sql)
    {
        return PubCom.dao.ExecQuery(sql).Rows[0][0];
    }

    [Fact]
    public void GoodsAreListedAddedEditedAndSaved()
    {
        // Goods start from a single shown water row with price 2 and stock 10.
        PubCom.dao.ExecNonQuery("delete from Goods;insert into Goods(courtID,GoodsName,GoodsShortCode,GoodsPrice,GoodsQty,GoodsToShow) values(1,'水','s',2,10,1)");
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmGoods form = new FrmGoods())
        {
            form.Show();
            DataGridView grid = Gui.Find<DataGridView>(form, "GridViewListGoods");
            // The shown flag appears as "√", and the grid keeps one blank row for new goods, so it
            // has 2 rows.
            Assert.Equal(new[] { "水", "s", "2.00", "10", "√" }, Gui.Row(grid, 0, 5));
            Assert.Equal(2, grid.Rows.Count);

            // Gui.Type takes the column and then the row. Typing a name into the blank row adds a
            // new blank row, giving 3 rows.
            Gui.Type(grid, 0, 1, "可乐");
            Assert.Equal(3, grid.Rows.Count);
            Gui.Type(grid, 1, 1, "kl");
            Gui.Type(grid, 2, 1, "3");
            Gui.Type(grid, 3, 1, "24");
            // Column 2 is the price, so water changes to 2.5.
            Gui.Type(grid, 2, 0, "2.5");
            // Clicking column 4 toggles the shown flag, turning it on for cola and off for water,
            // which the GoodsToShow check of 0 confirms.
            Gui.ClickCell(grid, 4, 1);
            Gui.ClickCell(grid, 4, 0);
            Gui.Type(grid, 0, 2, "");
            Gui.Click(form, "btnOK");
            Assert.Equal(new[] { "成功:保存成功" }, messages.Texts);
            // After saving, cola's price shows as 3.00.
            Assert.Equal(new[] { "可乐", "kl", "3.00", "24", "√" }, Gui.Row(grid, 1, 5));
        }
        Assert.Equal(2.5m, scalar("select GoodsPrice from Goods where GoodsName='水'"));
        Assert.Equal(0, scalar("select GoodsToShow from Goods where GoodsName='水'"));
        Assert.Equal(24, scalar("select GoodsQty from Goods where GoodsName='可乐'"));
    }

    [Fact]
    public void ARowMissingItsPriceShowsTheErrorAndSavesNothing()
    {
        PubCom.dao.ExecNonQuery("delete from Goods");
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmGoods form = new FrmGoods())
        {
            form.Show();
            DataGridView grid = Gui.Find<DataGridView>(form, "GridViewListGoods");
            // The row gets a name, a short code and a stock but no price in column 2, so the save
            // stops with an error and writes no row.
            Gui.Type(grid, 0, 0, "茶");
            Gui.Type(grid, 1, 0, "c");
            Gui.Type(grid, 3, 0, "5");
            Gui.Click(form, "btnOK");
            Assert.Equal(new[] { "错误:请输入完整的商品信息" }, messages.Texts);
        }
        Assert.Equal(0, PubCom.dao.ExecQuery("select * from Goods").Rows.Count);
    }
}

public class ReportTests : IClassFixture<StartDatabase>
{
    public ReportTests()
    {
        // One batch clears the tables and seeds report password abc. D1 on the 13th is paid 100
        // cash, 50 bank card and 30 member card, with 10 water at 3. D2 on the 14th is paid 80
        // cash. J1 on the 14th has payfromflag 1 and its site price is 90. C1 on the 14th is a 200
        // cash top-up, and D0 and C0 on the 12th are 100 each.
        PubCom.dao.ExecSQLs(new List<string> {
            "delete from SaleRecord", "delete from SaleRecordSiteDetail", "delete from SaleRecordGoodsDetail", "delete from cardmoneyrecord", "delete from RPwd",
            "insert into RPwd(CourtID,RPwd) values(1,'abc')",
            "insert into SaleRecord(doccode,docdate,courtID,clientname,clienttel,docstatus,payed,payfromflag,cashpaymoney,creditcardpaymoney,vipcardpaymoney) values('D1','2026-12-13',1,'李','139',1,1,0,100,50,30)",
            "insert into SaleRecord(doccode,docdate,courtID,clientname,clienttel,docstatus,payed,payfromflag,cashpaymoney,creditcardpaymoney,vipcardpaymoney) values('D2','2026-12-14',1,'王','137',1,1,0,80,0,0)",
            "insert into SaleRecord(doccode,docdate,courtID,clientname,clienttel,docstatus,payed,payfromflag,cashpaymoney,creditcardpaymoney,vipcardpaymoney) values('J1','2026-12-14',1,'赵','136',1,1,1,0,0,0)",
            "insert into SaleRecordSiteDetail(doccode,sitenumber,playtime,siteprice) values('D1',1,'9:00-10:00',150)",
            "insert into SaleRecordSiteDetail(doccode,sitenumber,playtime,siteprice) values('J1',3,'18:00-19:00',90)",
            "insert into SaleRecordGoodsDetail(doccode,goodsname,goodsprice,goodqty) values('D1','水',3,10)",
            "insert into cardmoneyrecord(doccode,docdate,courtID,vipcardid,czamt,zsamt,cashpaymoney,creditcardpaymoney) values('C1','2026-12-14',1,1,200,20,200,0)",
            // on 2026-12-12 sales and top-ups have equal figures
            "insert into SaleRecord(doccode,docdate,courtID,clientname,clienttel,docstatus,payed,payfromflag,cashpaymoney,creditcardpaymoney,vipcardpaymoney) values('D0','2026-12-12',1,'李','139',1,1,0,100,0,0)",
            "insert into cardmoneyrecord(doccode,docdate,courtID,vipcardid,czamt,zsamt,cashpaymoney,creditcardpaymoney) values('C0','2026-12-12',1,1,100,0,100,0)" });
        // The in-memory password matches the seeded RPwd row, so the login accepts abc.
        PubCom.userInfo.ReportPwd = "abc";
    }

    /// <summary>Opens the report through its login, a wrong password first.</summary>
    private static FrmReport open(Gui.Messages messages)
    {
        // The login opens while FrmReport is shown, so the handler is registered first. A wrong
        // password, then a blank one under another user code, each produce an error before abc is
        // accepted.
        Gui.OnDialog<FrmReportLogin>(login =>
        {
            Gui.SetText(login, "TextBoxPassword", "x");
            Gui.Click(login, "buttonOk");
            Assert.False(login.canLogin);
            // the password is asked of every user
            string user = PubCom.userInfo.UserCode;
            PubCom.userInfo.UserCode = "elneVik";
            Gui.SetText(login, "TextBoxPassword", "");
            Gui.Click(login, "buttonOk");
            PubCom.userInfo.UserCode = user;
            Gui.SetText(login, "TextBoxPassword", "abc");
            Gui.Click(login, "buttonOk");
        });
        FrmReport form = new FrmReport();
        form.Show();
        Assert.Equal(new[] { "错误:密码不正确，请重新录入", "错误:密码不正确，请重新录入" }, messages.Texts);
        return form;
    }

    [Fact]
    public void WithNoPasswordTheReportAsksForOneAndSavesIt()
    {
        // With no password held or stored, showing the report opens FrmReportPwd instead. After p1
        // is saved, the report form is expected to be disposed.
        PubCom.userInfo.ReportPwd = "";
        PubCom.dao.ExecNonQuery("delete from RPwd");
        using (Gui.Messages messages = new Gui.Messages())
        {
            Gui.OnDialog<FrmReportPwd>(pwd =>
            {
                Gui.SetText(pwd, "TextBoxNewPassword", "p1");
                Gui.SetText(pwd, "TextBoxConfirmPassword", "p1");
                Gui.Click(pwd, "buttonOk");
            });
            FrmReport form = new FrmReport();
            form.Show();
            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "成功:密码已保存" }, messages.Texts);
        }
        Assert.Equal("p1", PubCom.userInfo.ReportPwd);
        Assert.Equal("p1", PubCom.dao.ExecQuery("select RPwd from RPwd where CourtID=1").Rows[0][0]);
    }

    [Fact]
    public void ChangingThePasswordChecksTheOldOneAndTheRepeat()
    {
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmReportPwd form = new FrmReportPwd())
        {
            form.Show();
            // The first attempt has the wrong original password. The second has a mismatched
            // confirmation and must leave abc in place. Only the third saves p2.
            Gui.SetText(form, "TextBoxOriginalPassword", "x");
            Gui.SetText(form, "TextBoxNewPassword", "p2");
            Gui.SetText(form, "TextBoxConfirmPassword", "p2");
            Gui.Click(form, "buttonOk");
            Gui.SetText(form, "TextBoxOriginalPassword", "abc");
            Gui.SetText(form, "TextBoxConfirmPassword", "p3");
            Gui.Click(form, "buttonOk");
            Assert.Equal("abc", PubCom.userInfo.ReportPwd);
            Gui.SetText(form, "TextBoxConfirmPassword", "p2");
            Gui.Click(form, "buttonOk");
            Assert.Equal(new[] { "错误:原密码不正确，请重新录入", "错误:两次录入的新密码不一致", "成功:密码已保存" }, messages.Texts);
        }
        Assert.Equal("p2", PubCom.dao.ExecQuery("select RPwd from RPwd where CourtID=1").Rows[0][0]);
    }

    [Fact]
    public void ADateRangeGivesARowADayAndTheTotalsAndACellOpensItsDetail()
    {
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmReport form = open(messages))
        {
            Gui.Find<DateTimePicker>(form, "TextBoxRecordTimeStart").Value = new DateTime(2026, 12, 12);
            Gui.Find<DateTimePicker>(form, "TextBoxRecordTimeTo").Value = new DateTime(2026, 12, 14);
            Gui.Click(form, "btnOK");
            DataGridView grid = Gui.Find<DataGridView>(form, "GridViewListReport");
            // amt, cash, bank card, member card, top-ups, rental (amt - top-ups - goods), goods
            Assert.Equal(new[] { "2026-12-14", "280", "280", "0", "0", "200", "80", "0" }, Gui.Row(grid, 0, 8));
            Assert.Equal(new[] { "2026-12-13", "180", "100", "50", "30", "0", "150", "30" }, Gui.Row(grid, 1, 8));
            Assert.Equal(new[] { "2026-12-12", "200", "200", "0", "0", "100", "100", "0" }, Gui.Row(grid, 2, 8));
            Assert.Equal(new[] { "合计", "660", "580", "50", "30", "300", "330", "30" }, Gui.Row(grid, 3, 8));

            List<string> details = new List<string>();
            // Columns 2, 3 and 4 give paytype 0, 1 and 2, that is cash, bank card and member card.
            // The cash cell is clicked on the 14th and the two card cells on the 13th.
            foreach (int column in new[] { 2, 3, 4 })
            {
                Gui.OnDialog<FrmReportDetail>(detail =>
                {
                    foreach (DataRow row in ((DataTable)Gui.Find<DataGridView>(detail, "GridViewList").DataSource).Rows)
                        details.Add(detail.paytype + ":" + row[0] + "=" + row[4]);
                    detail.Close();
                });
                Gui.ClickCell(grid, column, column == 2 ? 0 : 1);
            }
            Assert.Equal(new[] { "0:D2=80.00", "0:C1=200.00", "1:D1=50.00", "2:D1=30.00" }, details);
        }
    }

    [Fact]
    public void TheVenueEditShowsItsNewValuesInTheLabels()
    {
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmReport form = open(messages))
        {
            Gui.OnDialog<FrmEditCourt>(edit =>
            {
                Assert.Equal("东城羽毛球馆", Gui.Find<TextBox>(edit, "TextBoxCourtName").Text);
                Gui.SetText(edit, "TextBoxCourtName", "西城网球馆");
                Gui.SetText(edit, "TextBoxContactTel", "13911111111");
                Gui.Click(edit, "buttonOk");
            });
            Gui.Click(form, "buttonEditCourt");
            Assert.Equal("西城网球馆", Gui.Find<Label>(form, "labelCourtName").Text);
            Assert.Equal("13911111111", Gui.Find<Label>(form, "labelContactTel").Text);
            // The address label joins the region names and the street with two spaces between
            // them.
            Assert.Equal("北京市  市辖区  东城区  东直门大街1号", Gui.Find<Label>(form, "labelAddress").Text);
        }
        Assert.Equal("西城网球馆", PubCom.dao.ExecQuery("select CourtName from Court where CourtID=1").Rows[0][0]);
    }

    [Fact]
    public void TheOnlineOrdersListShowsTheOrdersTakenOnline()
    {
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmReport form = open(messages))
        {
            Assert.True(Gui.Find<Button>(form, "buttonJS").Visible);
            List<string> orders = new List<string>();
            Gui.OnDialog<FrmReportJS>(js =>
            {
                Gui.Find<DateTimePicker>(js, "TextBoxRecordTimeStart").Value = new DateTime(2026, 12, 1);
                Gui.Find<DateTimePicker>(js, "TextBoxRecordTimeTo").Value = new DateTime(2026, 12, 31);
                Gui.Click(js, "btnOK");
                foreach (DataRow row in ((DataTable)Gui.Find<DataGridView>(js, "GridViewList").DataSource).Rows)
                    orders.Add(row[0] + " " + row[1] + " " + Convert.ToDouble(row[4]));
                js.Close();
            });
            Gui.Click(form, "buttonJS");
            Assert.Equal(new[] { "J1 2026-12-14 90" }, orders);
        }
    }
}

public class MemberImportTests : IClassFixture<StartDatabase>
{
    /// <summary>
    /// Each line holds card number, name, money, card type name and discount, then a trailing tab
    /// and CRLF, which is the exact text the workbook is expected to produce.
    /// </summary>
    private const string batch = "13900000001\t钱\t100\t普通卡\t95\t\r\n13900000002\t孙\t0\t普通卡\t100\t\r\n";

    private static int cards()
    {
        return PubCom.dao.ExecQuery("select * from VIPCard").Rows.Count;
    }

    [Fact]
    public void AWorkbookReadThroughTheStandInFillsTheText()
    {
        using (FrmVIPIm form = new FrmVIPIm())
        {
            form.Show();
            form.GetImportExcelText(new Workbook(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "members.xlsx")));
            Assert.Equal(batch, Gui.Find<TextBox>(form, "TextBoxInput").Text);
        }
    }

    [Fact]
    public void AGoodBatchIsSavedAsMemberCardsWithTheCardTypeMapped()
    {
        PubCom.dao.ExecNonQuery("delete from VIPCard");
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmVIPIm form = new FrmVIPIm())
        {
            form.Show();
            // the discount may be left empty
            Gui.SetText(form, "TextBoxInput", batch + "13900000003\t李\t50\t普通卡\t\t\r\n");
            Gui.Click(form, "buttonOk");
            Assert.Equal(new[] { "成功:保存完成" }, messages.Texts);
        }
        DataRow card = PubCom.crmSvc.getVIPCardDetailsByCardNumber("13900000001");
        // The card type name is mapped to its code 1, money comes back as decimal and the discount
        // as 95.
        Assert.Equal(new object[] { 1, "钱", 100m, 95 }, new[] { card["CardType"], card["ClientName"], card["CardMoney"], card["CardDiscount"] });
        Assert.Equal(3, cards());
    }

    [Fact]
    public void ShortLinesRepeatedNumbersAndUnknownCardTypesAreReportedAndNothingIsSaved()
    {
        PubCom.dao.ExecNonQuery("delete from VIPCard");
        string[] bad = { "13900000003\t李\t100", "13900000001\t周\t100\t普通卡\t90", "13900000004\t吴\t100\t金卡\t90" };
        string[] reported = { "行2 格式错误", "行2VIP卡号13900000001在文件中重复导入", "金卡" };
        for (int i = 0; i < bad.Length; i++)
        {
            using (Gui.Messages messages = new Gui.Messages())
            using (FrmVIPIm form = new FrmVIPIm())
            {
                form.Show();
                Gui.SetText(form, "TextBoxInput", "13900000001\t钱\t100\t普通卡\t95\n" + bad[i]);
                Gui.Click(form, "buttonOk");
                Assert.StartsWith("错误:", Assert.Single(messages.Texts));
                Assert.Contains(reported[i], messages.Texts[0]);
            }
        }
        // Nothing is written in any of the three cases, so the table stays empty.
        Assert.Equal(0, cards());
    }

    [Fact]
    public void TheTemplateIsCopiedWhereChosen()
    {
        string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        using (Gui.Messages messages = new Gui.Messages())
        using (FrmVIPIm form = new FrmVIPIm())
        {
            form.Show();
            // The save dialog is found by its title. The empty combo box receives the target path
            // and Save is clicked.
            Gui.OnDialog<Form>(dialog =>
            {
                foreach (Control control in dialog.Controls)
                    if (control is ComboBox && control.Text == "") control.Text = target;
                foreach (Control control in dialog.Controls)
                    if (control is Button && control.Text == "Save") ((Button)control).PerformClick();
            }, "保存文件");
            Gui.Click(form, "buttonDownLoad");
            Assert.Equal(new[] { "成功:下载完成" }, messages.Texts);
        }
        Assert.Equal("卡号/手机", new Workbook(target).Worksheets[0].Cells[0, 0].StringValue);
        // MaxColumn is zero-based, so 4 means the template has five columns.
        Assert.Equal(4, new Workbook(target).Worksheets[0].Cells.MaxColumn);
        File.Delete(target);
    }
}
