/*
 * Reads and writes the VIPCard table through the shared PubCom.dao. A card is looked up by number
 * only within the court of PubCom.userInfo, so that user must be filled in first. Inserts pass
 * each card's Hashtable to the data layer; a batch is first turned into one insert statement per
 * card and then sent as a single list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

namespace RalmeRex
{
    /// <summary>
    /// 会员卡
    /// </summary>
    public class CrmSvc
    {
        public DataRow getVIPCardDetailsByCardNumber(string cardNumber)
        {
            DataTable dt = PubCom.dao.ExecQuery("select * from VIPCard where courtID=@CourtID and CardNumber=@CardNumber", CommandType.Text,
                new SqlParameter("@CourtID", PubCom.userInfo.CourtID), new SqlParameter("@CardNumber", cardNumber));
            // Gives null when no card matches; if several rows match, only the first comes back.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public void insertVIPCard(Hashtable values)
        {
            PubCom.dao.Insert("VIPCard", values);
        }

        /// <summary>
        /// 批量导入, one transaction: a card that fails leaves none saved.
        /// </summary>
        public void batchImportVip(List<Hashtable> data)
        {
            List<string> sqls = new List<string>();
            foreach (Hashtable values in data)
            {
                sqls.Add(SQLHelper.generateInsertSQL("VIPCard", values));
            }
            PubCom.dao.ExecSQLs(sqls);
        }
    }
}
