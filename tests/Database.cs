using System;
using System.IO;
using DataAccessLayer;
using RalmeRex;
using SqlServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new database on the SQL Server stand-in, and PubCom pointed at it online.
/// </summary>
public class Database : IDisposable
{
    public readonly TdsServer Server;
    public readonly string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    public Database() : this("Schema.sql")
    {
    }

    protected Database(params string[] scripts)
    {
        for (int i = 0; i < scripts.Length; i++)
            scripts[i] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", scripts[i]);
        Server = new TdsServer(0, File, scripts);
        SystemHub.isOnline = true;
        PubCom.dao = new DAO(true, ConnectionString);
        PubCom.userInfo = new UserInfo { CourtID = 1, UserCode = "op" };
        PubCom.courtSvc = new CourtSvc();
    }

    public string ConnectionString
    {
        get { return "Data Source=127.0.0.1," + Server.Port + ";Initial Catalog=court;User ID=sa;Password=any;"; }
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

/// <summary>
/// A new database holding the start's venue (CourtID 1) and operator, loaded into PubCom.
/// </summary>
public class StartDatabase : Database
{
    public StartDatabase() : base("Schema.sql", "StartData.sql")
    {
        PubCom.courtSvc.getCourt("1");
    }
}
