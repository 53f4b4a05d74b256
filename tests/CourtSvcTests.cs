/*
 * Runs the court service held in PubCom against the Database fixture, covering venues, slot
 * prices, single and season bookings, goods checkout, card top-ups and venue pictures. The helpers
 * build the Hashtable rows the service takes: booking makes an unpaid SaleRecord header, site
 * makes its one site-detail row, card finds a member card by phone and scalar reads the first cell
 * of a query. Several tests depend on call order. A booking with a phone leaves a member card that
 * card then reads, and autoOpenOrder acts on records inserted earlier in the same test. Play times
 * keep the form "9:00-\n10:00 ", with a line break and a trailing space, and every call in a test
 * uses the same text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using RalmeRex;
using Xunit;

public class CourtSvcTests : IClassFixture<Database>
{
    /// <summary>
    /// svc reads PubCom.courtSvc on every access, so all tests share that one instance, including
    /// the venue fields that getCourt loads into it.
    /// </summary>
    private static CourtSvc svc { get { return PubCom.courtSvc; } }

    /// <summary>
    /// The lookup returns a DataRow, or null when no card has that number, and card indexes it at
    /// once. A phone with no card therefore throws here instead of returning 0.
    /// </summary>
    private static int card(string tel)
    {
        return (int)PubCom.crmSvc.getVIPCardDetailsByCardNumber(tel)["CardID"];
    }

    private static object scalar(string sql)
    {
        // Indexing Rows[0] throws on an empty result, so scalar is used only where a row must
        // exist.
        return PubCom.dao.ExecQuery(sql).Rows[0][0];
    }

    private static Hashtable booking(string doccode, string docdate, string tel)
    {
        // Every booking starts as status 1, unpaid, not opened, with vipcardid 0. The service then
        // writes the card it finds or makes for the phone back into this Hashtable.
        return new Hashtable { { "doccode", doccode }, { "docdate", docdate }, { "clientname", "李" }, { "clienttel", tel }, { "vipcardid", 0 }, { "docstatus", 1 }, { "payed", 0 }, { "payfromflag", 0 }, { "openflag", 0 } };
    }

    private static List<Hashtable> site(string doccode, int sitenumber, string playtime, int price)
    {
        // The list always has one element, so each booking covers a single site number and one
        // play time.
        return new List<Hashtable> { new Hashtable { { "doccode", doccode }, { "sitenumber", sitenumber }, { "playtime", playtime }, { "siteprice", price } } };
    }

    [Fact]
    public void Venues()
    {
        // The region rows nest by code prefix (11, 1101, 110101), and getCourt turns the venue's
        // Province, City and Area codes into the ProvinceText, CityText and AreaText checked
        // below.
        PubCom.dao.ExecNonQuery("insert into pcctv(id,pcctvname) values('11','北京');insert into pcctv(id,pcctvname) values('1101','北京市');insert into pcctv(id,pcctvname) values('110101','东城区')");
        Hashtable court = new Hashtable { { "CourtName", "一号馆" }, { "CourtType", "羽毛球" }, { "CourtAddress", "路1号" }, { "ContactPerson", "张" }, { "ContactTel", "138" }, { "ContactTel1", "010" }, { "Province", "11" }, { "City", "1101" }, { "Area", "110101" } };
        // insertCourt takes the venue row and then the operator's login, and it leaves the new id
        // in svc.CourtID, which the rest of this test reads.
        svc.insertCourt(court, new Hashtable { { "UserCode", "op" }, { "UserPwd", "" } });
        string id = svc.CourtID.ToString();
        Assert.True(svc.CourtID > 0);

        svc.getCourt(id);
        Assert.Equal(new[] { "一号馆", "羽毛球", "北京", "北京市", "东城区", "路1号", "张", "138", "010" },
            new[] { svc.CourtName, svc.CourtType, svc.ProvinceText, svc.CityText, svc.AreaText, svc.CourtAddress, svc.ContactPerson, svc.ContactTel, svc.ContactTel1 });
        // getCourtByContactTel gives 1 when the phone matches the venue's ContactTel and 0
        // otherwise.
        Assert.Equal(1, svc.getCourtByContactTel(id, "138"));
        Assert.Equal(0, svc.getCourtByContactTel(id, "139"));

        // updateCourt takes the columns to set first and the key columns second, so only CourtName
        // changes.
        svc.updateCourt(new Hashtable { { "CourtName", "二号馆" } }, new Hashtable { { "CourtID", svc.CourtID } });
        // a second phone, address and area left null load as empty
        PubCom.dao.ExecNonQuery("update Court set ContactTel1=null,CourtAddress=null,Area=null where CourtID=" + id);
        svc.getCourt(id);
        Assert.Equal("二号馆", svc.CourtName);
        Assert.Equal(new[] { "", "", "" }, new[] { svc.ContactTel1, svc.CourtAddress, svc.AreaText });

        // This RPwd row gives updateCourtUser a stored report password to clear. The test expects
        // it to be blank afterwards and the operator code to become op2.
        PubCom.dao.ExecNonQuery("insert into RPwd(CourtID,RPwd) values(" + id + ",'123')");
        svc.updateCourtUser(new Hashtable { { "CourtID", svc.CourtID } }, new Hashtable { { "CourtID", svc.CourtID }, { "UserCode", "op2" }, { "UserPwd", "x" } });
        Assert.Equal("", scalar("select RPwd from RPwd where CourtID=" + id));
        Assert.Equal("op2", scalar("select UserCode from CourtUsers where CourtID=" + id));
    }

    [Fact]
    public void SitePrices()
    {
        // Both rows cover the same venue, site, date range and slot. SetupDateTime takes its
        // minute from price / 10, so 50 is set at 8:05 and 60 at 8:06, making 60 the later setup.
        foreach (int price in new[] { 50, 60 })
            svc.insertPrice(new Hashtable { { "CourtID", 1 }, { "SiteNumber", 1 }, { "PDate", "2026-12-01" }, { "EndPDate", "2026-12-31" }, { "PTime", "9:00-\n10:00 " }, { "SitePrice", price }, { "typess", "1" }, { "SetupUserCode", "op" }, { "SetupDateTime", new DateTime(2026, 12, 1, 8, price / 10, 0) } });
        // A date inside the range yields a single row, and the test expects it to be the later-set
        // price of 60.
        DataTable prices = svc.getPrice("2026-12-14", 1);
        Assert.Single(prices.Rows);
        Assert.Equal(60m, prices.Rows[0]["SitePrice"]);
        // getSitePrice answers with text formatted to two decimals. Changing the third argument to
        // 2, which matches no price row, gives "0" rather than "0.00".
        Assert.Equal("60.00", svc.getSitePrice("2026-12-14", "9:00-\n10:00 ", 1, 1));
        Assert.Equal("0", svc.getSitePrice("2026-12-14", "9:00-\n10:00 ", 2, 1));
    }

    [Fact]
    public void Bookings()
    {
        Hashtable header = booking("D1", "2026-12-14", "13900000000");
        svc.insertSaleRecord(header, site("D1", 1, "9:00-\n11:00 ", 100));
        int cardId = card("13900000000");
        // insertSaleRecord writes the card id into the caller's header, which is why the Hashtable
        // is kept in a variable.
        Assert.Equal(cardId, header["vipcardid"]);
        Assert.Equal("D1", svc.getOrder("2026-12-14").Rows[0]["doccode"]);
        // hasOrder takes the site number as a string and matches the exact play-time text.
        Assert.True(svc.hasOrder("2026-12-14", "1", "9:00-\n11:00 "));
        Assert.False(svc.hasOrder("2026-12-14", "2", "9:00-\n11:00 "));

        // The arguments are the values to set, the keys and the card. Cancelling with status 2 is
        // expected to raise the card's CancelTimes from 0 to 1.
        svc.updateSaleRecord(new Hashtable { { "docstatus", 2 }, { "openflag", 1 } }, new Hashtable { { "doccode", "D1" } }, cardId);
        Assert.Equal(1, scalar("select CancelTimes from VIPCard where CardID=" + cardId));
        // The booking runs 9:00–11:00, so the hour 10:00–11:00 inside it counts as open.
        // 11:00–12:00 starts where the booking ends and does not.
        Assert.True(svc.hasOpen("2026-12-14", "1", "10:00-\n11:00 "));
        Assert.False(svc.hasOpen("2026-12-14", "1", "11:00-\n12:00 "));
        DataTable opening = svc.getOpening("2026-12-14");
        // The amount goes through Convert.ToDecimal because the type of the amt column is left
        // open here.
        Assert.Equal(100m, Convert.ToDecimal(opening.Rows[0]["amt"]));
    }

    [Fact]
    public void SeasonBookings()
    {
        // 2026-12-07 and 2026-12-14 are Mondays
        Hashtable whole = new Hashtable { { "doccode", "W1" }, { "docdate", "2026-12-07" }, { "docdateend", "2026-12-31" }, { "clientname", "王" }, { "clienttel", "13700000000" }, { "vipcardid", 0 }, { "wholetype", 1 }, { "docstatus", 3 } };
        // W1 is a season booking with status 3 and a client on site 2. W2, made next, has status 4
        // with no client and price 0, and only W2 should count for hasLock.
        svc.insertWholeRecord(whole, site("W1", 2, "8:00-\n9:00 ", 80));
        Hashtable locked = new Hashtable { { "doccode", "W2" }, { "docdate", "2026-12-07" }, { "docdateend", "2026-12-31" }, { "clientname", "" }, { "clienttel", "" }, { "vipcardid", 0 }, { "wholetype", 1 }, { "docstatus", 4 } };
        svc.insertWholeRecord(locked, site("W2", 3, "8:00-\n9:00 ", 0));
        // The 14th falls on the same weekday as W1's start and matches. The 15th, a Tuesday, does
        // not.
        Assert.True(svc.hasWhole("2026-12-14", "2", "8:00-\n9:00 "));
        Assert.False(svc.hasWhole("2026-12-15", "2", "8:00-\n9:00 "));
        // W3 (Tuesdays) and W4 (Mondays) book one slot
        svc.insertWholeRecord(new Hashtable { { "doccode", "W3" }, { "docdate", "2026-12-08" }, { "docdateend", "2026-12-31" }, { "clientname", "" }, { "clienttel", "" }, { "vipcardid", 0 }, { "wholetype", 1 }, { "docstatus", 3 } }, site("W3", 5, "22:00-\n23:00 ", 80));
        svc.insertWholeRecord(new Hashtable { { "doccode", "W4" }, { "docdate", "2026-12-07" }, { "docdateend", "2026-12-31" }, { "clientname", "" }, { "clienttel", "" }, { "vipcardid", 0 }, { "wholetype", 1 }, { "docstatus", 3 } }, site("W4", 5, "22:00-\n23:00 ", 80));
        // W3 holds the same slot on Tuesdays only. hasWhole still finds W4 for Monday the 14th.
        Assert.True(svc.hasWhole("2026-12-14", "5", "22:00-\n23:00 "));
        // The test expects the status-4 block on site 3 to count on Tuesday the 15th even though
        // W2 starts on a Monday. Site 2 carries only the status-3 W1 and is not locked.
        Assert.True(svc.hasLock("2026-12-15", "3", "8:00-\n9:00 "));
        Assert.False(svc.hasLock("2026-12-15", "2", "8:00-\n9:00 "));

        // The cancel names one date. W1 still lists for the 14th and drops out only for the 21st.
        svc.insertWholeRecordCancel(new Hashtable { { "doccode", "W1" }, { "docdate", "2026-12-21" } }, card("13700000000"));
        Assert.Equal(1, svc.getWhole("2026-12-14").Select("doccode='W1'").Length);
        Assert.Empty(svc.getWhole("2026-12-21").Select("doccode='W1'"));

        svc.insertSaleRecord(booking("E8", "2026-12-14", ""), site("E8", 4, "8:00-\n9:00 ", 50));
        svc.insertSaleRecord(booking("E10", "2026-12-14", ""), site("E10", 4, "10:00-\n11:00 ", 50));
        // With "9" as the second argument, E8 at 8:00 is opened and E10 at 10:00 stays closed. The
        // same call also writes W1's slot for that date as SaleRecord HW1, keeping status 3 and
        // price 80.
        svc.autoOpenOrder("2026-12-14", "9");
        Assert.Equal(1, scalar("select openflag from SaleRecord where doccode='E8'"));
        Assert.Equal(0, scalar("select openflag from SaleRecord where doccode='E10'"));
        Assert.Equal(80m, scalar("select siteprice from SaleRecordSiteDetail where doccode='HW1'"));
        Assert.Equal(3, scalar("select docstatus from SaleRecord where doccode='HW1'"));

        svc.insertSaleRecord(booking("E28", "2026-12-28", ""), site("E28", 4, "8:00-\n9:00 ", 50));
        // The 28th is another Monday. Running the call again adds a second HW1 header and site row
        // for that date and leaves the one for the 14th, so each count is 2.
        svc.autoOpenOrder("2026-12-28", "9");
        Assert.Equal(1, scalar("select openflag from SaleRecord where doccode='E28'"));
        Assert.Equal(2, scalar("select count(*) from SaleRecord where doccode='HW1' and docdate in ('2026-12-14','2026-12-28')"));
        Assert.Equal(2, scalar("select count(*) from SaleRecordSiteDetail where doccode='HW1'"));
    }

    [Fact]
    public void Checkout()
    {
        // The first list holds new goods and the dictionary holds edits, empty here. Cola has
        // GoodsToShow 0, so getGoods lists only water.
        svc.editGoods(new List<Hashtable> {
            new Hashtable { { "courtID", 1 }, { "GoodsName", "水" }, { "GoodsShortCode", "s" }, { "GoodsPrice", "2" }, { "GoodsQty", "10" }, { "GoodsToShow", 1 } },
            new Hashtable { { "courtID", 1 }, { "GoodsName", "可乐" }, { "GoodsShortCode", "kl" }, { "GoodsPrice", "3" }, { "GoodsQty", "10" }, { "GoodsToShow", 0 } } },
            new Dictionary<string, Hashtable>());
        DataTable shown = svc.getGoods();
        Assert.Single(shown.Rows);
        Assert.Equal("水", shown.Rows[0]["GoodsName"]);

        svc.insertSaleRecord(booking("G1", "2026-12-14", "13600000000"), site("G1", 1, "9:00-\n10:00 ", 100));
        // Selling 3 water lowers its stock from 10 to 7.
        svc.insertSaleRecordGoods(new List<Hashtable> { new Hashtable { { "doccode", "G1" }, { "goodsname", "水" }, { "goodsprice", 2 }, { "goodqty", 3 } } },
            new Dictionary<string, Hashtable>(), new Dictionary<string, Hashtable>());
        Assert.Equal(7, scalar("select GoodsQty from Goods where GoodsName='水'"));

        int cardId = card("13600000000");
        PubCom.dao.ExecNonQuery("update VIPCard set CardMoney=50 where CardID=" + cardId);
        // Paying 30 from the member card takes CardMoney from 50 to 20. The card's amt ends at
        // 106, the value of the last argument, which equals 76 cash plus 30 card.
        svc.fkSaleRecord(new Hashtable { { "payed", 1 }, { "cashpaymoney", 76 }, { "vipcardpaymoney", 30 } }, new Hashtable { { "doccode", "G1" } }, cardId, "106");
        Assert.Equal(20m, scalar("select CardMoney from VIPCard where CardID=" + cardId));
        Assert.Equal(106m, scalar("select amt from VIPCard where CardID=" + cardId));
        Assert.Equal(1, scalar("select payed from SaleRecord where doccode='G1'"));
    }

    [Fact]
    public void CardTopUp()
    {
        svc.insertSaleRecord(booking("T1", "2026-12-14", "13500000000"), site("T1", 1, "9:00-\n10:00 ", 100));
        int cardId = card("13500000000");
        // The card made by the booking is expected to end at 120, that is czamt 100 plus zsamt 20.
        svc.insertCardMoney(new Hashtable { { "doccode", "C1" }, { "docdate", "2026-12-14" }, { "vipcardid", cardId }, { "czamt", 100 }, { "zsamt", 20 }, { "cashpaymoney", 100 }, { "creditcardpaymoney", 0 } });
        Assert.Equal(120m, scalar("select CardMoney from VIPCard where CardID=" + cardId));
        Assert.Equal(100m, svc.getCardmoneyrecord("C1")["czamt"]);
        // An unknown doccode gives null instead of throwing.
        Assert.Null(svc.getCardmoneyrecord("C2"));
    }

    [Fact]
    public void VenuePictures()
    {
        // The pictures are inserted out of seq order, and the listing is expected to come back
        // sorted by seq, so a.jpg comes first.
        svc.insertCourtPic(new Hashtable { { "CourtID", 9 }, { "seq", 2 }, { "PicPath", "b.jpg" } });
        svc.insertCourtPic(new Hashtable { { "CourtID", 9 }, { "seq", 1 }, { "PicPath", "a.jpg" } });
        DataTable pics = svc.getCourtPicByCourtID("9");
        Assert.Equal(new object[] { "a.jpg", "b.jpg" }, new[] { pics.Rows[0]["PicPath"], pics.Rows[1]["PicPath"] });
        // Deleting by PicPath alone removes a.jpg and leaves one row for venue 9.
        svc.deleteCourtPic(new Hashtable { { "PicPath", "a.jpg" } });
        Assert.Single(svc.getCourtPicByCourtID("9").Rows);
    }
}
