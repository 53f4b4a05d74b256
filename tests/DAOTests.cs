/*
 * Runs DAO through PubCom.dao against the Database fixture: plain and parameterised statements,
 * queries into a DataTable, DataSet or Hashtable, stored procedures with output parameters, the
 * ExecSQLs batch and the Hashtable-driven Insert, Update and Delete built by SQLHelper. The
 * engine's errors reach the caller with a message naming the object it refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;
using RalmeRex;
using Xunit;

public class DAOTests : IClassFixture<Database>
{
    private static SqlParameter[] court(string name)
    {
        // court builds one parameter for each input of CreateCourt, all empty strings except the
        // venue name.
        List<SqlParameter> paras = new List<SqlParameter>();
        foreach (string p in new[] { "CourtName", "CourtType", "CourtAddress", "ContactPerson", "ContactTel", "ContactTel1", "Province", "City", "Area", "UserCode", "UserPwd" })
            paras.Add(new SqlParameter("@" + p, p == "CourtName" ? name : ""));
        return paras.ToArray();
    }

    [Fact]
    public void QueriesReturnTheRowsTheStatementsWrote()
    {
        // a DAO made later for another database leaves this one's connection alone
        new DAO(true, "Data Source=127.0.0.1,1;Initial Catalog=other;User ID=sa;Password=any;");
        // ExecNonQuery returns the number of rows affected, 1 for a single insert.
        Assert.Equal(1, PubCom.dao.ExecNonQuery("insert into pcctv(id,pcctvname) values('11','北京')"));
        Assert.Equal(1, PubCom.dao.ExecNonQuery("insert into pcctv(id,pcctvname) values(@id,@name)", CommandType.Text, new SqlParameter("@id", "12"), new SqlParameter("@name", "天津")));
        Assert.Equal("北京", PubCom.dao.ExecQuery("select id,pcctvname from pcctv where id='11'").Rows[0]["pcctvname"]);
        // GetDataSet puts its result in a table named "ds".
        Assert.Equal(2, PubCom.dao.GetDataSet("select * from pcctv").Tables["ds"].Rows.Count);
        // ExecQueryMap takes the parameter name without the @ and then its value. It returns the
        // first row as a Hashtable keyed by column, or null when nothing matches.
        Hashtable map = PubCom.dao.ExecQueryMap("select * from pcctv where id=@id", CommandType.Text, "id", "12");
        Assert.Equal("天津", map["pcctvname"]);
        Assert.Null(PubCom.dao.ExecQueryMap("select * from pcctv where id=@id", CommandType.Text, "id", "13"));
    }

    [Fact]
    public void StoredProcedureAddsTheVenueAndItsOperator()
    {
        // CreateCourt returns the new CourtID in its result set.
        DataTable dt = PubCom.dao.ExecQuery("dbo.CreateCourt", CommandType.StoredProcedure, court("一号馆"));
        int id = (int)dt.Rows[0]["CourtID"];
        SqlParameter[] paras = court("二号馆");
        PubCom.dao.ExecNonQuery("dbo.CreateCourt", ref paras);
        Assert.Equal("一号馆", PubCom.dao.ExecQuery("select CourtName from Court where CourtID=" + id).Rows[0][0]);
        // Each of the two calls adds an operator, so at least two CourtUsers rows exist from the
        // first new id upward.
        Assert.Equal(2, PubCom.dao.ExecQuery("select * from CourtUsers where CourtID>=" + id).Rows.Count);
    }

    [Fact]
    public void AProcedureHandsItsOutputParameterBack()
    {
        PubCom.dao.ExecNonQuery("create procedure dbo.CourtsIn @Province varchar(20), @N int output as select @N = count(*) from Court where Province=@Province");
        PubCom.dao.ExecNonQuery("insert into Court(CourtName,Province) values('甲','32');insert into Court(CourtName,Province) values('乙','32')");
        SqlParameter[] paras = { new SqlParameter("@Province", "32"), new SqlParameter("@N", SqlDbType.Int) { Direction = ParameterDirection.Output } };
        // The ref overload runs the name as a stored procedure, and the output value is read back
        // into paras[1].
        PubCom.dao.ExecNonQuery("dbo.CourtsIn", ref paras);
        Assert.Equal(2, paras[1].Value);
    }

    [Fact]
    public void ExecSQLsCommitsABatchAndRollsAllOfItBackWhenOneStatementFails()
    {
        // ExecSQLs returns the total of rows affected, 2 for two inserts.
        Assert.Equal(2, PubCom.dao.ExecSQLs(new List<string> { "insert into RPwd(CourtID,RPwd) values(7,'a')", "insert into RPwd(CourtID,RPwd) values(8,'b')" }));
        Assert.ThrowsAny<SqlException>(() => PubCom.dao.ExecSQLs(new List<string> { "insert into RPwd(CourtID,RPwd) values(9,'c')", "insert into NoSuchTable values(1)" }));
        // Only the rows for 7 and 8 remain, which shows the insert for 9 was rolled back with the
        // failing statement.
        Assert.Equal(2, PubCom.dao.ExecQuery("select * from RPwd where CourtID in (7,8,9)").Rows.Count);
    }

    [Fact]
    public void InsertUpdateAndDeleteGoThroughSQLHelper()
    {
        // The apostrophe in the path tests the quoting in the generated literal, and the lookup
        // below finds it with the doubled '' form.
        PubCom.dao.Insert("CourtPic", new Hashtable { { "CourtID", 5 }, { "seq", 1 }, { "PicPath", "a'b.jpg" } });
        PubCom.dao.Insert("CourtPic", new Hashtable { { "CourtID", 5 }, { "seq", 2 }, { "PicPath", "c.jpg" } });
        Assert.Equal(1, PubCom.dao.Update("CourtPic", new Hashtable { { "seq", 3 } }, new Hashtable { { "PicPath", "a'b.jpg" } }));
        Assert.Equal(3, PubCom.dao.ExecQuery("select seq from CourtPic where PicPath='a''b.jpg'").Rows[0][0]);
        Assert.Equal(1, PubCom.dao.Delete("CourtPic", new Hashtable { { "seq", 3 } }));
        // With null keys, Delete removes every row left, here just c.jpg, so it returns 1.
        Assert.Equal(1, PubCom.dao.Delete("CourtPic", null));
        Assert.Equal(0, PubCom.dao.ExecQuery("select * from CourtPic").Rows.Count);
    }

    [Fact]
    public void AStatementTheEngineRefusesReachesTheCallerWithItsMessage()
    {
        Exception ex = Assert.ThrowsAny<Exception>(() => PubCom.dao.ExecQuery("select * from NoSuchTable"));
        Assert.Contains("NoSuchTable", ex.Message);
        ex = Assert.ThrowsAny<Exception>(() => PubCom.dao.ExecNonQuery("update NoSuchTable set a=@a", CommandType.Text, new SqlParameter("@a", 1)));
        Assert.Contains("NoSuchTable", ex.Message);
        // updateCourt with null keys still builds an update, and the engine's complaint about the
        // column comes back as the exception message.
        ex = Assert.ThrowsAny<Exception>(() => PubCom.courtSvc.updateCourt(new Hashtable { { "NoSuchColumn", 1 } }, null));
        Assert.Contains("NoSuchColumn", ex.Message);
    }
}
