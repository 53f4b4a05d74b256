/*
 * Checks SQLHelper's statement builders without a database. Insert inlines each value as a
 * literal: strings quoted with apostrophes doubled, numbers bare, a DateTime as 'yyyy-MM-dd
 * HH:mm:ss' and null as NULL. Update and delete add a where clause only when keys are given, so
 * null keys make the statement cover the whole table.
 */
using System;
using System.Collections;
using DataAccessLayer;
using Xunit;

public class SQLHelperTests
{
    [Fact]
    public void InsertWritesEachValueAsALiteral()
    {
        object[] values = { "O'Brien", 3, 2.5m, new DateTime(2026, 12, 14, 9, 5, 0), null };
        string[] literals = { "'O''Brien'", "3", "2.5", "'2026-12-14 09:05:00'", "NULL" };
        // Each Hashtable has a single column, so the order of keys cannot change the expected
        // text.
        for (int i = 0; i < values.Length; i++)
        {
            Assert.Equal("insert into Goods(c) values(" + literals[i] + ")", SQLHelper.generateInsertSQL("Goods", new Hashtable { { "c", values[i] } }));
        }
    }

    [Fact]
    public void UpdateAndDeleteKeepTheirKeysAndNullKeysMeanEveryRow()
    {
        Hashtable values = new Hashtable { { "GoodsName", "水" } };
        Hashtable keys = new Hashtable { { "GoodsID", 4 } };
        Assert.Equal("update Goods set GoodsName='水' where GoodsID=4", SQLHelper.generateUpdateSQL("Goods", values, keys));
        Assert.Equal("update Goods set GoodsName='水'", SQLHelper.generateUpdateSQL("Goods", values, null));
        Assert.Equal("delete from Goods where GoodsID=4", SQLHelper.generateDeleteSQL("Goods", keys));
        Assert.Equal("delete from Goods", SQLHelper.generateDeleteSQL("Goods", null));
    }
}
