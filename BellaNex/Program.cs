/*
 * Startup runs in a fixed order: settings, then the data access object, then the court lookup,
 * whose results later steps read through shared state in PubCom.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DataAccessLayer;
using RalmeRex;

namespace BellaNex
{
    /// <summary>
    /// Reads the settings beside the exe, connects, loads the venue and operator, then opens the
    /// main window.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            SConfig config = SConfig.LoadConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SConfig.xml"));
            // Online mode is chosen exactly when AdoKey is non-empty.
            SystemHub.isOnline = config.AdoKey != "";
            PubCom.dao = new DAO(SystemHub.isOnline, config.AdoKey);
            PubCom.courtSvc.getCourt(config.CourtCode);
            PubCom.userInfo.UserCode = config.UserCode;
            // CourtID is only valid after getCourt above has run.
            PubCom.userInfo.CourtID = PubCom.courtSvc.CourtID;
            DataRow pwd = PubCom.dao.ExecQuery("select RPwd from RPwd where CourtID=@CourtID", CommandType.Text, "CourtID", PubCom.userInfo.CourtID);
            // No matching row leaves the report password empty.
            PubCom.userInfo.ReportPwd = pwd == null ? "" : pwd["RPwd"].ToString();

            // These two calls must come before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
