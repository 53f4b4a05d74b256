/*
 * Runs the member card service's batch import and PubCom's lookup helpers against the Database
 * fixture. vip builds a full VIPCard row whose card number is also the phone, with money and
 * discount given as text for the database to convert. The import is all or nothing. A row with an
 * unknown column, or text that will not convert to a number, makes the call throw and saves no
 * card from the batch, not even the ones before the bad row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RalmeRex;
using Xunit;

public class CrmSvcTests : IClassFixture<Database>
{
    private static Hashtable vip(string number)
    {
        // CardMoney and CardDiscount are strings, so a non-numeric value fails only when the
        // database converts it.
        return new Hashtable { { "courtID", 1 }, { "CardNumber", number }, { "ClientTel", number }, { "ClientName", "赵" }, { "CardPassword", "" }, { "ClientGender", "男" },
            { "CardDiscount", "95" }, { "CardType", "1" }, { "CardMoney", "100" }, { "CreateTime", DateTime.Now }, { "UpdateTime", DateTime.Now }, { "amt", 0 }, { "CancelTimes", 0 } };
    }

    [Fact]
    public void BatchImportSavesEveryCardOrNone()
    {
        PubCom.crmSvc.batchImportVip(new List<Hashtable> { vip("1001"), vip("1002") });
        Assert.Equal(100m, PubCom.crmSvc.getVIPCardDetailsByCardNumber("1002")["CardMoney"]);

        Hashtable bad = vip("1004");
        bad.Add("NoSuchColumn", 1);
        // The bad card comes second, so the null lookup for 1003 shows the earlier insert was
        // rolled back too.
        Assert.ThrowsAny<Exception>(() => PubCom.crmSvc.batchImportVip(new List<Hashtable> { vip("1003"), bad }));
        Assert.Null(PubCom.crmSvc.getVIPCardDetailsByCardNumber("1003"));
    }

    [Fact]
    public void BatchImportSavesNoneWhenACardsMoneyIsText()
    {
        Hashtable text = vip("1006");
        text["CardMoney"] = "abc";
        text["CardDiscount"] = "九折";
        Exception ex = Assert.ThrowsAny<Exception>(() => PubCom.crmSvc.batchImportVip(new List<Hashtable> { vip("1005"), text, vip("1007") }));
        // The message is the SQL Server conversion error, passed to the caller unchanged.
        Assert.StartsWith("Error converting data type varchar to numeric.", ex.Message);
        Assert.Null(PubCom.crmSvc.getVIPCardDetailsByCardNumber("1005"));
    }

    [Fact]
    public void PubComListsCardTypesRowsAndWeekdays()
    {
        Assert.Equal("1", PubCom.getVIPCardTypeList()["普通卡"]);
        Assert.Equal("普通卡", PubCom.ListSelect("select CardTypeName from VIPCardType where CardType=1").Rows[0][0]);
        // Two Mondays a week apart give the same getWeek value, and the following Tuesday gives a
        // different one.
        Assert.Equal(PubCom.getWeek("2026-12-07"), PubCom.getWeek("2026-12-14"));
        Assert.NotEqual(PubCom.getWeek("2026-12-14"), PubCom.getWeek("2026-12-15"));
    }
}
