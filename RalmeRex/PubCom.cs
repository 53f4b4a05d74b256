/*
 * Holds static service objects and the data access object that CrmSvc reaches through PubCom.dao,
 * plus small query helpers. dao has no initialiser here, so it must be assigned before any query
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataAccessLayer;

namespace RalmeRex
{
    /// <summary>
    /// 公共对象
    /// </summary>
    public static class PubCom
    {
        public static DAO dao;
        public static CourtSvc courtSvc = new CourtSvc();
        public static CrmSvc crmSvc = new CrmSvc();
        public static UserInfo userInfo = new UserInfo();

        /// <summary>
        /// 星期几
        /// </summary>
        public static DayOfWeek getWeek(string date)
        {
            return Convert.ToDateTime(date).DayOfWeek;
        }

        /// <summary>
        /// 会员卡类型: 名称 → 类型
        /// </summary>
        public static Dictionary<string, string> getVIPCardTypeList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            foreach (DataRow row in dao.ExecQuery("select CardType,CardTypeName from VIPCardType order by CardType").Rows)
            {
                // Names are the keys, so when two types share a name the one with the later
                // CardType wins.
                list[row["CardTypeName"].ToString()] = row["CardType"].ToString();
            }
            return list;
        }

        public static DataTable ListSelect(string sql)
        {
            return dao.ExecQuery(sql);
        }
    }
}
