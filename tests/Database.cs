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

    public Database()
    {
        Server = new TdsServer(0, File, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "Schema.sql"));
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
