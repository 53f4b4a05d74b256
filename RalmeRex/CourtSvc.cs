/*
 * Reads and writes a venue's data through PubCom.dao: the court profile, time-slot prices, per-day
 * sale bookings, date-range whole bookings, goods, VIP card balances and court pictures. getCourt
 * copies one Court row into this object's fields, and the properties expose them read-only. Almost
 * every other method builds SQL text scoped to PubCom.userInfo.CourtID and either returns a
 * DataTable or collects statements in a list that goes to a single ExecSQLs call. Date arguments
 * are first normalised to yyyy-MM-dd so they compare as text in SQL. SystemHub.isOnline picks
 * between two code paths and SQL function sets.
 */
using System;
using System.Collections.Generic;
using DataAccessLayer;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace RalmeRex
{
    /// <summary>
    /// Only getCourt fills the profile fields (insertCourt also sets courtID, on the shared
    /// PubCom.courtSvc instance). The query methods never read these fields; they take the current
    /// court from PubCom.userInfo.CourtID instead.
    /// </summary>
    public class CourtSvc
    {
        private string courtName = null;

        public string CourtName
        {
            get { return courtName; }
        }
        private string courtType = null;

        public string CourtType
        {
            get { return courtType; }
        }
        private int courtNumber = 0;

        public int CourtNumber
        {
            get { return courtNumber; }
        }
        private string begTime = null;

        public string BegTime
        {
            get { return begTime; }
        }
        private string endTime = null;

        public string EndTime
        {
            get { return endTime; }
        }
        private int initFlag = 0;

        public int InitFlag
        {
            get { return initFlag; }
        }
        /// <summary>
        /// Set by getCourt from the loaded row, and by insertCourt on PubCom.courtSvc when the
        /// stored procedure returns the new id.
        /// </summary>
        private int courtID = 0;//场馆ID

        public int CourtID
        {
            get { return courtID; }
        }

        /// <summary>
        /// Code values joined to pcctv.id in getCourt; the matching display names go into
        /// provinceText, cityText and areaText.
        /// </summary>
        public string province = null;

        public string Province
        {
            get { return province; }
        }

        public string city = null;

        public string City
        {
            get { return city; }
        }

        public string area = null;

        public string Area
        {
            get { return area; }
        }

        public string provinceText = null;

        public string ProvinceText
        {
            get { return provinceText; }
        }

        public string cityText = null;

        public string CityText
        {
            get { return cityText; }
        }

        public string areaText = null;

        public string AreaText
        {
            get { return areaText; }
        }


        public string courtAddress = null;

        public string CourtAddress
        {
            get { return courtAddress; }
        }
        public string contactPerson = null;

        public string ContactPerson
        {
            get { return contactPerson; }
        }
        public string contactTel = null;

        public string ContactTel
        {
            get { return contactTel; }
        }
        public string contactTel1 = null;

        public string ContactTel1
        {
            get { return contactTel1; }
        }

        /// <summary>
        /// Filled only when SystemHub.isOnline is true, because only then does getCourt select
        /// these columns; offline they keep their previous value.
        /// </summary>
        public string bankusername = null;

        public string BankUserName
        {
            get { return bankusername; }
        }

        public string bankname = null;

        public string BankName
        {
            get { return bankname; }
        }

        public string bankaccount = null;

        public string BankAccount
        {
            get { return bankaccount; }
        }

        /// <summary>
        /// Read with a direct int cast in getCourt, so the column must not be NULL.
        /// </summary>
        public int printFlag = 0;

        public int PrintFlag
        {
            get { return printFlag; }
        }

        private int siteNumber = 0;

        public int SiteNumber
        {
            get { return siteNumber; }
        }
        private string pDate = null;

        public string PDate
        {
            get { return pDate; }
        }
        private string endPDate = null;

        public string EndPDate
        {
            get { return endPDate; }
        }
        private string pTime = null;

        public string PTime
        {
            get { return pTime; }
        }
        private int sitePrice = 0;

        public int SitePrice
        {
            get { return sitePrice; }
        }
        private string setupUserCode = null;

        public string SetupUserCode
        {
            get { return setupUserCode; }
        }
        private string setupDateTime = null;

        public string SetupDateTime
        {
            get { return setupDateTime; }
        }

        private string type = null;

        public string Type
        {
            get { return type; }
        }

        public CourtSvc()
        {

        }
        /// <summary>
        /// cid must parse as an int or int.Parse throws FormatException before any query runs. When
        /// no row matches, only courtName becomes "" and every other field keeps its earlier value,
        /// so callers detect "not found" by an empty CourtName.
        /// </summary>
        public void getCourt(string cid)
        {
            string sql = "Select CourtID,CourtName,CourtType,CourtNumber,BegTime,EndTime,InitFlag,Province,City,Area,CourtAddress,ContactPerson,ContactTel,ContactTel1,printFlag, ";
            // The bank columns are added only online, and the read further down is guarded by the
            // same flag. Both checks must stay in step, or the row indexer throws for a missing
            // column.
            if (SystemHub.isOnline)
            {
                sql = sql + "bankusername,bankname,bankaccount,";
            }
            // Each correlated subquery turns a code into its pcctv name. A code with no match
            // gives DB NULL, which ToString below turns into "".
            sql = sql + "(select pcctvname from pcctv where id=Province) as ProvinceText,";
            sql = sql + "(select pcctvname from pcctv where id=City) as CityText,";
            sql = sql + "(select pcctvname from pcctv where id=Area) as AreaText";
            sql = sql + " from Court where CourtID=" + int.Parse(cid);
            DataTable dt = PubCom.dao.ExecQuery(sql);

            if (dt == null || dt.Rows.Count == 0)
            {
                courtName = "";
            }
            else
            {
                DataRow row = dt.Rows[0];
                // The direct casts need non-NULL values of exactly that type, or they throw
                // InvalidCastException. The ToString reads further down instead turn DBNull into
                // "".
                courtID =(int)row["CourtID"];
                courtName = (string)row["CourtName"];
                courtType = (string)row["CourtType"];
                courtNumber = (int)row["CourtNumber"];
                begTime = (string)row["BegTime"];
                endTime = (string)row["EndTime"];
                initFlag = (int)row["InitFlag"];

                province = row["Province"].ToString();
                city = row["City"].ToString();
                area = row["Area"].ToString();

                provinceText = row["ProvinceText"].ToString();
                cityText = row["CityText"].ToString();
                areaText = row["AreaText"].ToString();

                courtAddress = row["CourtAddress"].ToString();
                contactPerson = row["ContactPerson"].ToString();
                contactTel = row["ContactTel"].ToString();
                contactTel1 = row["ContactTel1"].ToString();
                printFlag = (int)row["printFlag"];
                if (SystemHub.isOnline)
                {
                    bankusername = (string)row["bankusername"];
                    bankname = (string)row["bankname"];
                    bankaccount = (string)row["bankaccount"];
                }
            }
        }
        /// <summary>
        /// Returns 1 when court cid has ContactTel equal to the given number, else 0; only the row
        /// count matters. A null ContactTel becomes '' in the SQL, because escapeSql passes null
        /// through and string concatenation treats null as empty.
        /// </summary>
        public int getCourtByContactTel(string cid, string ContactTel)
        {
            string sql = "Select CourtID,ContactTel  ";

            sql = sql + " from Court where CourtID=" + int.Parse(cid) + " and ContactTel='" + escapeSql(ContactTel) + "'";

            DataTable dt = PubCom.dao.ExecQuery(sql);

            if (dt == null || dt.Rows.Count == 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// For each (SiteNumber, PTime, typess) group, subquery b finds the newest SetupDateTime
        /// among price rows whose PDate..EndPDate range covers pdate. The outer join keeps only the
        /// rows carrying that newest stamp, so a later price setting shadows earlier overlapping
        /// ones.
        /// </summary>
        public DataTable getPrice(string pdate,int types)
        {
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");

            string sql = "select  a.SitePrice,a.SiteNumber,a.PTime,a.PDate,a.SetupDateTime ";
            sql = sql + " from SitePrice a, (select SiteNumber,PTime,typess,MAX(SetupDateTime) as maxdate from SitePrice ";
            sql = sql + " where CourtID=" + PubCom.userInfo.CourtID + " and  PDate <= '" + pdate + "'" + " and EndPDate>='" + pdate + "'";
            // Type codes '1', '2' and '3' always qualify; the caller's types value is added as one
            // more allowed code. The same filter appears in the outer query, so both sides pick
            // from the same rows.
            sql = sql + " and  (typess in ('1','2','3') or typess='" + Convert.ToString(types) + "')";
            sql = sql + " group by SiteNumber,PTime,typess) b ";

            sql = sql + " where a.CourtID=" + PubCom.userInfo.CourtID + " and  a.PDate <= '" + pdate + "'" + " and a.EndPDate>='" + pdate + "'";
            sql = sql + " and a.SiteNumber= b.SiteNumber and a.PTime=b.PTime and a.SetupDateTime =b.maxdate ";
            // Sorting ascending by SetupDateTime puts the newest settings last in the returned
            // table.
            sql = sql + " and a.Typess=b.Typess and (a.typess in ('1','2','3') or a.typess='" + Convert.ToString(types) + "') ORDER BY SetupDateTime ";

            return PubCom.dao.ExecQuery(sql);
        }
        /// <summary>
        /// Returns the single newest price for one site and time slot, with the same date-range and
        /// type filter as getPrice. Example: rows at 50 set earlier and 60 set later, both covering
        /// the date, give "60" because of DESC ordering and TOP 1. With no matching row it returns
        /// "0" as text.
        /// </summary>
        public string getSitePrice(string pdate, string pTime, int siteNumber,int types)
        {
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");

            string sql = "select TOP 1  a.SitePrice,a.SiteNumber,a.PTime,a.PDate,a.SetupDateTime ";
            sql = sql + " from SitePrice a ";

            sql = sql + " where  a.CourtID=" + PubCom.userInfo.CourtID + " and a.PDate <= '" + pdate + "'" + " and a.EndPDate>='" + pdate + "'";
            sql = sql + "  and a.pTime='" + escapeSql(pTime) + "' and a.siteNumber=" + siteNumber;
            sql = sql + "  and (a.typess in ('1','2','3') or a.typess='" + Convert.ToString(types) + "') ORDER BY SetupDateTime DESC ";
            
            DataTable dt = PubCom.dao.ExecQuery(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["SitePrice"].ToString();
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// Lists every slot of the current court's sale records dated exactly pdate, one row per
        /// SaleRecordSiteDetail, leaving out headers with docstatus 9.
        /// </summary>
        public DataTable getOrder(string pdate)
        {
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,sitenumber,playtime,siteprice,docstatus,payed,openflag,payfromflag from SaleRecord a,SaleRecordSiteDetail b  ";
            sql = sql + " where courtID=" + PubCom.userInfo.CourtID + " and a.doccode=b.doccode  ";
            sql = sql + " and a.docdate = '" + pdate + "'  and docstatus<>9 order by sitenumber ";
            return PubCom.dao.ExecQuery(sql);
        }
        /// <summary>
        /// Whole bookings are matched by range, docdate &lt;= pdate &lt;= docdateend, unlike
        /// getOrder's exact date. A date listed in WholeRecordCancel for that doccode drops the
        /// booking for that day only. The constant 0 payfromflag gives these rows that column as
        /// getOrder's rows have it.
        /// </summary>
        public DataTable getWhole(string pdate)
        {
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,sitenumber,playtime,siteprice,docstatus,a.docdate,a.wholetype,0 as payfromflag from WholeRecord a,WholeRecordSiteDetail b  ";
            sql = sql + " where courtID=" + PubCom.userInfo.CourtID + " and a.doccode=b.doccode  ";
            sql = sql + " and  a.docdate <= '" + pdate + "'" + " and  a.docdateend>='" + pdate + "'" + " and docstatus<>9 ";
            // insertWholeRecordCancel writes the per-date rows this NOT IN checks against.
            sql = sql + " and '"+pdate+"' not in(select docdate from WholeRecordCancel w where w.doccode=a.doccode)";
            sql = sql + " order by sitenumber ";
            return PubCom.dao.ExecQuery(sql);
        }
        /// <summary>
        /// Offline, the court row and its user row are inserted as two statements in one ExecSQLs
        /// batch. Online, both go to the dbo.CreateCourt stored procedure, and the returned CourtID
        /// is stored on the shared PubCom.courtSvc instance rather than on this one.
        /// </summary>
        public void insertCourt(Hashtable courtValues,Hashtable userValues)
        {
            try
            {
                if (!SystemHub.isOnline)
                {
                    List<string> sqls = new List<string>();
                    sqls.Add(SQLHelper.generateInsertSQL("Court", courtValues));
                    sqls.Add(SQLHelper.generateInsertSQL("CourtUsers", userValues));

                    PubCom.dao.ExecSQLs(sqls);
                }
                else
                {
                    // Only CourtName is converted with ToString; the other values are passed as
                    // stored in the Hashtable.
                    SqlParameter paraCourtName = new SqlParameter("@CourtName", courtValues["CourtName"].ToString());
                    SqlParameter paraCourtType = new SqlParameter("@CourtType", courtValues["CourtType"]);
                    SqlParameter paraCourtAddress = new SqlParameter("@CourtAddress", courtValues["CourtAddress"]);
                    SqlParameter paraContactPerson = new SqlParameter("@ContactPerson", courtValues["ContactPerson"]);
                    SqlParameter paraContactTel = new SqlParameter("@ContactTel", courtValues["ContactTel"]);
                    SqlParameter paraContactTel1 = new SqlParameter("@ContactTel1", courtValues["ContactTel1"]);
                    SqlParameter paraProvince = new SqlParameter("@Province", courtValues["Province"]);
                    SqlParameter paraCity = new SqlParameter("@City", courtValues["City"]);
                    SqlParameter paraArea = new SqlParameter("@Area", courtValues["Area"]);

                    SqlParameter paraUserCode = new SqlParameter("@UserCode", userValues["UserCode"]);
                    SqlParameter paraUserPwd = new SqlParameter("@UserPwd", userValues["UserPwd"]);

                    SqlParameter[] paras = {paraCourtName,paraCourtType,paraCourtAddress,paraContactPerson,paraContactTel,paraContactTel1,paraProvince,paraCity,paraArea,paraUserCode,paraUserPwd};
                    DataTable dt = PubCom.dao.ExecQuery("dbo.CreateCourt", CommandType.StoredProcedure, paras);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Nothing is assigned when the procedure returns no rows, so courtID keeps
                        // its previous value.
                        PubCom.courtSvc.courtID = int.Parse(dt.Rows[0]["CourtID"].ToString());
                    }
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// keyValues becomes the WHERE part and courtValues the SET part of the statement built by
        /// SQLHelper.generateUpdateSQL.
        /// </summary>
        public void updateCourt(Hashtable courtValues, Hashtable keyValues)
        {
            try
            {
                List<string> sqls = new List<string>();

                sqls.Add(SQLHelper.generateUpdateSQL("Court", courtValues,keyValues));

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts one SitePrice row. Older rows are not removed; getPrice and getSitePrice later
        /// prefer the newest SetupDateTime.
        /// </summary>
        public void insertPrice(Hashtable courtValues)
        {
            try
            {
                List<string> sqls = new List<string>();
                sqls.Add(SQLHelper.generateInsertSQL("SitePrice", courtValues));
                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// header must hold clienttel, clientname and docdate. header must not yet hold the key
        /// courtid, because Hashtable.Add throws ArgumentException on a duplicate key. Each details
        /// entry becomes one SaleRecordSiteDetail insert, and they run in the same ExecSQLs call as
        /// the header.
        /// </summary>
        public void insertSaleRecord(Hashtable header, List<Hashtable> details)
        {
            try
            {
                // A non-empty phone number with no VIP card yet creates a card whose number is
                // that phone, with discount 100 and zero money, amt and CancelTimes. The card is
                // then read back to put its CardID into header. If a card already exists, header's
                // vipcardid is left as the caller set it.
                if (header["clienttel"].ToString() != "")
                {
                    DataRow dr = PubCom.crmSvc.getVIPCardDetailsByCardNumber(header["clienttel"].ToString());
                    if (null == dr)
                    {
                        Hashtable values = new Hashtable();
                        values.Add("courtid", PubCom.userInfo.CourtID);
                        values.Add("CardType", 1);
                        values.Add("CardNumber", header["clienttel"].ToString());
                        values.Add("CardPassword", "");
                        values.Add("ClientName", header["clientname"].ToString());
                        values.Add("ClientGender", "男");
                        values.Add("ClientTel", header["clienttel"].ToString());
                        values.Add("CardDiscount", 100);
                        values.Add("CreateTime", DateTime.Now);
                        values.Add("UpdateTime", DateTime.Now);
                        values.Add("CardMoney", 0);
                        values.Add("amt", 0);
                        values.Add("CancelTimes", 0);


                        PubCom.crmSvc.insertVIPCard(values);

                        DataRow dr2 = PubCom.crmSvc.getVIPCardDetailsByCardNumber(header["clienttel"].ToString());
                        header["vipcardid"] = int.Parse(dr2["CardID"].ToString());
                    }
                }
                List<string> sqls = new List<string>();


                // The date is rewritten as yyyy-MM-dd so the exact-date comparisons in getOrder,
                // getOpening and autoOpenOrder match it.
                header["docdate"] = Convert.ToDateTime(header["docdate"]).ToString("yyyy-MM-dd");
                header.Add("courtid", PubCom.userInfo.CourtID);
                sqls.Add(SQLHelper.generateInsertSQL("SaleRecord", header));
                foreach (Hashtable ht in details)
                {
                    sqls.Add(SQLHelper.generateInsertSQL("SaleRecordSiteDetail", ht));
                }

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Batches three kinds of change into one ExecSQLs call. Each new goods line is inserted
        /// and its quantity taken off stock. Existing goods lines and existing site lines are
        /// updated by ID, where each dictionary key must parse as an int.
        /// </summary>
        public void insertSaleRecordGoods(List<Hashtable> details, Dictionary<string, Hashtable> updateGoodsDetails, Dictionary<string, Hashtable> updateSiteDetails)
        {
            try
            {
                List<string> sqls = new List<string>();

                foreach (Hashtable ht in details)
                {
                    sqls.Add(SQLHelper.generateInsertSQL("SaleRecordGoodsDetail", ht));

                    int goodqty = int.Parse(ht["goodqty"].ToString());
                    // Stock is matched by GoodsName within the current court. Example: goodqty 3
                    // for "Water" gives GoodsQty=GoodsQty-3 on every Goods row of that court with
                    // that name.
                    sqls.Add("update Goods set GoodsQty=GoodsQty-"+goodqty+"  where courtID=" + PubCom.userInfo.CourtID + " and GoodsName='" + escapeSql(ht["goodsname"].ToString()) + "'");
                }

                foreach (KeyValuePair<string, Hashtable> kvp in updateGoodsDetails)
                {
                    
                    Hashtable keyValues = new Hashtable();
                    keyValues.Add("ID", int.Parse(kvp.Key));

                    sqls.Add(SQLHelper.generateUpdateSQL("SaleRecordGoodsDetail", kvp.Value, keyValues));

                }

                foreach (KeyValuePair<string, Hashtable> kvp in updateSiteDetails)
                {
                    Hashtable keyValues = new Hashtable();
                    keyValues.Add("ID", int.Parse(kvp.Key));
                    sqls.Add(SQLHelper.generateUpdateSQL("SaleRecordSiteDetail", kvp.Value, keyValues));
                }


                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same VIP-card step as insertSaleRecord. The header also needs docdateend, since the
        /// stored range docdate..docdateend is what getWhole, hasWhole, hasLock and autoOpenOrder
        /// compare against.
        /// </summary>
        public void insertWholeRecord(Hashtable header, List<Hashtable> details)
        {
            try
            {
                if (header["clienttel"].ToString() != "")
                {
                    DataRow dr = PubCom.crmSvc.getVIPCardDetailsByCardNumber(header["clienttel"].ToString());
                    if (null == dr)
                    {
                        Hashtable values = new Hashtable();
                        values.Add("courtid", PubCom.userInfo.CourtID);
                        values.Add("CardType", 1);
                        values.Add("CardNumber", header["clienttel"].ToString());
                        values.Add("CardPassword", "");
                        values.Add("ClientName", header["clientname"].ToString());
                        values.Add("ClientGender", "男");
                        values.Add("ClientTel", header["clienttel"].ToString());
                        values.Add("CardDiscount", 100);
                        values.Add("CreateTime", DateTime.Now);
                        values.Add("UpdateTime", DateTime.Now);
                        values.Add("CardMoney", 0);
                        values.Add("amt", 0);
                        values.Add("CancelTimes", 0);

                        PubCom.crmSvc.insertVIPCard(values);

                        DataRow dr2 = PubCom.crmSvc.getVIPCardDetailsByCardNumber(header["clienttel"].ToString());
                        header["vipcardid"] = int.Parse(dr2["CardID"].ToString());
                    }
                }
                List<string> sqls = new List<string>();


                header["docdate"] = Convert.ToDateTime(header["docdate"]).ToString("yyyy-MM-dd");
                header["docdateend"] = Convert.ToDateTime(header["docdateend"]).ToString("yyyy-MM-dd");
                header.Add("courtid", PubCom.userInfo.CourtID);
                sqls.Add(SQLHelper.generateInsertSQL("WholeRecord", header));
                foreach (Hashtable ht in details)
                {
                    sqls.Add(SQLHelper.generateInsertSQL("WholeRecordSiteDetail", ht));
                }

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the first SaleRecord of the current court with this doccode, or null when none
        /// matches.
        /// </summary>
        public DataRow getSaleRecordHeaderByDocCode(string docCode)
        {
            try
            {
                string sql = "select * from SaleRecord where  courtID=" + PubCom.userInfo.CourtID+" and  doccode='" + escapeSql(docCode) + "'";
                DataTable dt = PubCom.dao.ExecQuery(sql);

                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike the header lookup, the detail queries filter only by doccode, not by court.
        /// </summary>
        public DataTable getSaleRecordDetailByDocCode(string docCode)
        {
            try
            {
                string sql = "select * from SaleRecordSiteDetail where doccode='" + escapeSql(docCode) + "'";
                return PubCom.dao.ExecQuery(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable getSaleRecordGoodsDetailByDocCode(string docCode)
        {
            try
            {
                string sql = "select * from SaleRecordGoodsDetail where doccode='" + escapeSql(docCode) + "'";
                return PubCom.dao.ExecQuery(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the first WholeRecord with this doccode, or null. There is no court filter here,
        /// unlike getSaleRecordHeaderByDocCode.
        /// </summary>
        public DataRow getWholeRecordHeaderByDocCode(string docCode)
        {
            try
            {
                string sql = "select * from WholeRecord where doccode='" + escapeSql(docCode) + "'";
                DataTable dt = PubCom.dao.ExecQuery(sql);

                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable getWholeRecordDetailByDocCode(string docCode)
        {
            try
            {
                string sql = "select * from WholeRecordSiteDetail where doccode='" + escapeSql(docCode) + "'";
                return PubCom.dao.ExecQuery(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void updateSaleRecord(Hashtable values, Hashtable keyValues)
        {
            try
            {
                List<string> sqls = new List<string>();

                sqls.Add(SQLHelper.generateUpdateSQL("SaleRecord", values, keyValues));

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same update as the two-argument overload, plus CancelTimes on the VIP card goes up by
        /// one in the same batch.
        /// </summary>
        public void updateSaleRecord(Hashtable values, Hashtable keyValues,int vipCardID)
        {
            try
            {
                List<string> sqls = new List<string>();

                sqls.Add(SQLHelper.generateUpdateSQL("SaleRecord", values, keyValues));
                sqls.Add("update VIPCard set [CancelTimes]=[CancelTimes]+1  where CardID=" + vipCardID + "");

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates the whole booking and adds one to the card's CancelTimes in one batch, mirroring
        /// the three-argument updateSaleRecord.
        /// </summary>
        public void updateWholeRecord(Hashtable values, Hashtable keyValues,int vipCardID)
        {
            try
            {
                List<string> sqls = new List<string>();

                sqls.Add(SQLHelper.generateUpdateSQL("WholeRecord", values, keyValues));
                sqls.Add("update VIPCard set [CancelTimes]=[CancelTimes]+1  where CardID=" + vipCardID + "");

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        public void updateWholeRecord(Hashtable values, Hashtable keyValues)
        {
            try
            {
                List<string> sqls = new List<string>();

                sqls.Add(SQLHelper.generateUpdateSQL("WholeRecord", values, keyValues));

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Groups the open, unpaid, not-status-9 sale details of one date into one row per
        /// document. Each row carries its lowest site number, latest playtime text and summed
        /// price. Example: slots of 40 and 60 on sites 2 and 3 give sitenumber 2 and amt 100.
        /// </summary>
        public DataTable getOpening(string pdate)
        {
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,min(sitenumber) as sitenumber,max(playtime) as playtime,sum(siteprice) as amt,a.clientname,a.payfromflag from SaleRecord a,SaleRecordSiteDetail b  ";
            sql = sql + " where  courtID=" + PubCom.userInfo.CourtID + " and  a.doccode=b.doccode  ";
            sql = sql + " and a.docdate = '" + pdate + "'  and openflag=1 and payed=0  and docstatus<>9 group by a.doccode,a.clientname,a.payfromflag order by min(sitenumber),max(playtime) ";
            return PubCom.dao.ExecQuery(sql);
        }
        /// <summary>
        /// Records a top-up and raises the card balance by the paid plus bonus amounts. header must
        /// not already hold courtID, and czamt and zsamt must parse as doubles.
        /// </summary>
        public void insertCardMoney(Hashtable header)
        {
            try
            {
                List<string> sqls = new List<string>();

                header.Add("courtID", PubCom.userInfo.CourtID);
                header["docdate"] = Convert.ToDateTime(header["docdate"]).ToString("yyyy-MM-dd");
                
                sqls.Add(SQLHelper.generateInsertSQL("cardmoneyrecord", header));
                // Example: czamt 100 and zsamt 20 give total 120, so CardMoney=CardMoney+120 for
                // header's vipcardid.
                double total = double.Parse(header["czamt"].ToString()) + double.Parse(header["zsamt"].ToString());
                sqls.Add("update VIPCard set CardMoney=CardMoney+" + total + "  where CardID=" + header["vipcardid"] + "");


                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates the sale record, takes the card-paid part off the card balance, and adds the
        /// full totalAmount to the card's amt. Example: vipcardpaymoney 50 and totalAmount 80
        /// subtract 50 from CardMoney and add 80 to amt. values must contain vipcardpaymoney.
        /// </summary>
        public void fkSaleRecord(Hashtable values,Hashtable keyValues,int vipcardid,string totalAmount)
        {
            try
            {
                List<string> sqls = new List<string>();
                sqls.Add(SQLHelper.generateUpdateSQL("SaleRecord", values, keyValues));

                double vipcardpaymoney = double.Parse(values["vipcardpaymoney"].ToString());
                double total = double.Parse(totalAmount);
                // Zero or negative card payments skip the balance statement, but the amt statement
                // below always runs.
                if (vipcardpaymoney > 0)
                {
                    sqls.Add("update VIPCard set CardMoney=CardMoney-" + vipcardpaymoney + "  where CardID=" + vipcardid + "");
                }
                sqls.Add("update VIPCard set amt=amt+" + total + "  where CardID=" + vipcardid + "");

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Only goods with GoodsToShow=1 are returned; getAllGoods returns all of the court's
        /// goods.
        /// </summary>
        public DataTable getGoods()
        {
            string sql = "select * from  Goods where courtID=" + PubCom.userInfo.CourtID+" and GoodsToShow=1 order by GoodsID ";
            return PubCom.dao.ExecQuery(sql);
        }
        public DataTable getAllGoods()
        {
            string sql = "select * from  Goods where courtID=" + PubCom.userInfo.CourtID + " order by GoodsID ";
            return PubCom.dao.ExecQuery(sql);
        }
        /// <summary>
        /// All inserts come before all updates in the batch. Update keys are GoodsID values given
        /// as strings and must parse as ints.
        /// </summary>
        public void editGoods(List<Hashtable> insertDetails, Dictionary<string,Hashtable> updateDetails)
        {
            try
            {
                List<string> sqls = new List<string>();

                foreach (Hashtable ht in insertDetails)
                {
                    sqls.Add(SQLHelper.generateInsertSQL("Goods", ht));
                }

                foreach (KeyValuePair<string, Hashtable> kvp in updateDetails)
                {

                    Hashtable keyValues = new Hashtable();
                    keyValues.Add("GoodsID", int.Parse(kvp.Key));

                    sqls.Add(SQLHelper.generateUpdateSQL("Goods", kvp.Value, keyValues));

                }

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// One WholeRecordCancel row removes a single date from a whole booking's range for
        /// getWhole, hasWhole, hasLock and autoOpenOrder, without touching the booking itself. The
        /// card's CancelTimes rises in the same batch.
        /// </summary>
        public void insertWholeRecordCancel(Hashtable header,int vipCardID)
        {

            try
            {
                List<string> sqls = new List<string>();

                header["docdate"] = Convert.ToDateTime(header["docdate"]).ToString("yyyy-MM-dd");

                sqls.Add(SQLHelper.generateInsertSQL("WholeRecordCancel", header));
                sqls.Add("update VIPCard set [CancelTimes]=[CancelTimes]+1  where CardID=" + vipCardID + "");

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Opens bookings whose start hour has been reached on pDate. hour is parsed and reprinted,
        /// so "08" becomes "8". Unpaid, unopened sale records of the court dated pDate with
        /// docstatus 1 or 2 are flagged open when any of their slots starts at or before that hour.
        /// Whole bookings in force that day are copied into new open sale records.
        /// </summary>
        public void autoOpenOrder(string pDate,string hour)
        {
            try
            {
                List<string> sqls = new List<string>();

                pDate = Convert.ToDateTime(pDate).ToString("yyyy-MM-dd");
                hour = int.Parse(hour).ToString();

                string sql = "update SaleRecord set openflag=1 where  courtID=" + PubCom.userInfo.CourtID + " and  docdate='" + pDate + "' and (docstatus=1 or docstatus=2) and payed=0 and openflag=0 ";
                // The start hour is the playtime text before the first ':'. Offline it is found
                // with InStr, online with the T-SQL CHARINDEX, so each branch must stay in its own
                // dialect. Example: "7:00-\n8:00" gives 7, which passes for hour 8.
                if (!SystemHub.isOnline)
                    sql = sql + " and doccode in(select doccode from SaleRecordSiteDetail where Left([playtime],InStr([playtime],':')-1)<=" + hour + ")";
                else
                    sql = sql + " and doccode in(select doccode from SaleRecordSiteDetail where Left([playtime],CHARINDEX(':',playtime)-1)<=" + hour + ")";
                // The update is added first, and the copies inserted below are written with
                // openflag already 1.
                sqls.Add(sql);


                string sql2 = "select distinct a.doccode,a.docdate from WholeRecord a,WholeRecordSiteDetail b  ";
                sql2 = sql2 + " where  courtID=" + PubCom.userInfo.CourtID + " and  a.doccode=b.doccode  ";
                sql2 = sql2 + " and  a.docdate <= '" + pDate + "'" + " and  a.docdateend>='" + pDate + "'" + " and docstatus=3 ";
                sql2 = sql2 + " and '" + pDate + "' not in(select docdate from WholeRecordCancel w where w.doccode=a.doccode)";
                // Skips whole bookings already copied for this date, found by a SaleRecord with
                // doccode 'H'+doccode. This keeps repeated calls from inserting the same copy
                // twice.
                sql2 = sql2 + " and '" + pDate + "' not in(select docdate from SaleRecord s where s.doccode='H'+a.doccode)";
                if (!SystemHub.isOnline)
                    sql2 = sql2 + " and Left([playtime],InStr([playtime],':')-1)<=" + hour;
                else
                    sql2 = sql2 + " and Left([playtime],CHARINDEX(':',playtime)-1)<=" + hour;
                sql2 = sql2 + " order by a.doccode ";

                DataTable dt = PubCom.dao.ExecQuery(sql2);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A whole booking is copied only when its start docdate has the same
                        // PubCom.getWeek value as pDate; others are skipped for this day.
                        if (PubCom.getWeek(dt.Rows[i]["docdate"].ToString()) != PubCom.getWeek(pDate))
                            continue;

                       
                        string docCode = "H";
                        string sql3 = "insert into SaleRecord(doccode,docdate,courtID,vipcardid,clientname,clienttel,docfromflag,docstatus,payed,payfromflag,cashpaymoney,creditcardpaymoney,vipcardpaymoney,userid,opttime,openflag)";
                        // The copy keeps the whole booking's customer and card, is dated pDate
                        // with docstatus 3, has every payment amount zero and payed 0, and is
                        // stamped with the current time. Its site details are copied under the
                        // same 'H'-prefixed doccode, so the two inserts must use the same prefix.
                        sql3 = sql3 + " select '" + docCode + "'+doccode,'" + pDate + "',courtID,vipcardid,clientname,clienttel,0,3,0,0,0,0,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1 from WholeRecord where doccode='" + dt.Rows[i]["doccode"].ToString() + "'";

                        sqls.Add(sql3);

                        string sql4 = "insert into SaleRecordSiteDetail(doccode,sitenumber,playtime,siteprice)";

                        sql4 = sql4 + " select '" + docCode + "'+doccode,sitenumber,playtime,siteprice from WholeRecordSiteDetail where doccode='" + dt.Rows[i]["doccode"].ToString() + "'";
                        sqls.Add(sql4);
                    }
                }
                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns true when some docstatus 2 sale record on pdate for this site covers the
        /// one-hour slot pt. The playtime filter is applied in code rather than SQL. pt must match
        /// the built text exactly, including the newline after '-' and the trailing space.
        /// </summary>
        public bool hasOpen(string pdate, string sitenumber, string pt)
        {
            bool hasOpen = false;
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,sitenumber,playtime,siteprice,docstatus,payed,openflag from SaleRecord a,SaleRecordSiteDetail b  ";
            sql = sql + " where  courtID=" + PubCom.userInfo.CourtID + " and a.doccode=b.doccode  ";
            sql = sql + " and a.docdate = '" + pdate + "'  and docstatus=2 and b.sitenumber=" + int.Parse(sitenumber) + " order by sitenumber ";

            DataTable dt = PubCom.dao.ExecQuery(sql);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    
                    string playtime = (string)dt.Rows[i]["playtime"];
                    // Example: "9:00-\n11:30" splits into "9:00" and "\n11:30", which become
                    // "9:00" and "11:30" after removing newlines and trimming.
                    string[] times = playtime.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    string begin = times[0].Replace("\n", "").Trim();
                    string end = times[1].Replace("\n", "").Trim();

                    string[] beginParts = begin.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] endParts = end.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                    int beginHour = int.Parse(beginParts[0]);

                    int endHour = int.Parse(endParts[0]);
                    // A partial end hour counts as a whole one: 11:30 gives endHour 12, while
                    // 11:00 stays 11.
                    if(endParts[1]!="00")
                        endHour++;

                    // With begin 9 and end 12 the loop builds "9:00-\n10:00 ", "10:00-\n11:00 "
                    // and "11:00-\n12:00 ", returning on the first that equals pt.
                    for (int j = 1; j <= (endHour - beginHour); j++)
                    {
                        string slot = (beginHour + j-1) + ":00-\n" + (beginHour + j) + ":00 ";
                        if (slot == pt)
                        {
                            hasOpen = true;
                            return hasOpen;
                        }
                    }
                    
                }
            }
            
            return hasOpen;
        }
        /// <summary>
        /// True when any sale record other than docstatus 9 on pdate already holds this site and
        /// this exact playtime text.
        /// </summary>
        public bool hasOrder(string pdate, string sitenumber,string playtime)
        {
            bool hasOrder = false;
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,sitenumber,playtime,siteprice,docstatus,payed,openflag from SaleRecord a,SaleRecordSiteDetail b  ";
            sql = sql + " where  courtID=" + PubCom.userInfo.CourtID + " and a.doccode=b.doccode  ";
            sql = sql + " and a.docdate = '" + pdate + "'  and docstatus<>9 and b.sitenumber=" + int.Parse(sitenumber)+" and b.playtime='"+escapeSql(playtime)+"' order by sitenumber ";

            DataTable dt = PubCom.dao.ExecQuery(sql);

            if (dt.Rows.Count > 0)
                hasOrder = true;

            return hasOrder;
        }
        /// <summary>
        /// Finds docstatus 3 whole bookings covering pdate, not cancelled that day, for this site
        /// and playtime. The result is true only if one of them has the same PubCom.getWeek value
        /// for its start docdate as pdate, the same test autoOpenOrder uses.
        /// </summary>
        public bool hasWhole(string pdate, string sitenumber, string playtime)
        {
            bool hasWhole = false;
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,sitenumber,playtime,siteprice,docstatus,a.docdate,a.wholetype from WholeRecord a,WholeRecordSiteDetail b  ";
            sql = sql + " where  courtID=" + PubCom.userInfo.CourtID + " and a.doccode=b.doccode  ";
            sql = sql + " and  a.docdate <= '" + pdate + "'" + " and  a.docdateend>='" + pdate + "'" + " and docstatus=3 ";
            sql = sql + " and '"+ pdate +"' not in(select docdate from WholeRecordCancel w where w.doccode=a.doccode) ";

            sql = sql + " and b.sitenumber=" + int.Parse(sitenumber) + " and b.playtime='" + escapeSql(playtime) +"'";
            sql = sql + " order by sitenumber ";

            DataTable dt = PubCom.dao.ExecQuery(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if(PubCom.getWeek(dt.Rows[i]["docdate"].ToString())==PubCom.getWeek(pdate))
                    hasWhole = true;
            }

            return hasWhole;
        }
        /// <summary>
        /// Like hasWhole but for docstatus 4 whole bookings, and without the getWeek comparison:
        /// any matching row in range makes it true.
        /// </summary>
        public bool hasLock(string pdate, string sitenumber, string playtime)
        {
            bool hasLock = false;
            pdate = Convert.ToDateTime(pdate).ToString("yyyy-MM-dd");
            string sql = "select a.doccode,sitenumber,playtime,siteprice,docstatus,a.docdate,a.wholetype from WholeRecord a,WholeRecordSiteDetail b  ";
            sql = sql + " where  courtID=" + PubCom.userInfo.CourtID + " and a.doccode=b.doccode  ";
            sql = sql + " and  a.docdate <= '" + pdate + "'" + " and  a.docdateend>='" + pdate + "'" + " and docstatus=4 ";
            sql = sql + " and '" + pdate + "' not in(select docdate from WholeRecordCancel w where w.doccode=a.doccode) ";

            sql = sql + " and b.sitenumber=" + int.Parse(sitenumber) + " and b.playtime='" + escapeSql(playtime) + "'";
            sql = sql + " order by sitenumber ";

            DataTable dt = PubCom.dao.ExecQuery(sql);
            if (dt.Rows.Count > 0)
            {
                hasLock = true;
            }

            return hasLock;
        }
        /// <summary>
        /// Returns the first card money record with this doccode, or null.
        /// </summary>
        public DataRow getCardmoneyrecord(string docCode)
        {
            try
            {
                string sql = "select * from cardmoneyrecord where doccode='" + escapeSql(docCode) + "'";
                DataTable dt = PubCom.dao.ExecQuery(sql);

                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts through dao.Insert with the given column values instead of building SQL here.
        /// </summary>
        public void insertCourtPic(Hashtable values)
        {
            PubCom.dao.Insert("CourtPic", values);
        }
        public DataTable getCourtPicByCourtID(string CourtID)
        {

            try
            {

                // CourtID must parse as an int; pictures come back ordered by seq.
                string sql = "select * from CourtPic where CourtID=" + int.Parse(CourtID) + "  order by seq ";
                return PubCom.dao.ExecQuery(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Deletes the CourtPic rows matching keys through dao.Delete.
        /// </summary>
        public void deleteCourtPic(Hashtable keys)
        {
            PubCom.dao.Delete("dbo.CourtPic", keys);
        }
        /// <summary>
        /// Replaces the court's user rows: the delete by key runs before the insert in one batch,
        /// so the new row does not collide with the old one. The batch then clears RPwd for that
        /// court. key must hold a CourtID that parses as an int.
        /// </summary>
        public void updateCourtUser(Hashtable key, Hashtable userValues)
        {
            try
            {
                List<string> sqls = new List<string>();

                sqls.Add(SQLHelper.generateDeleteSQL("CourtUsers", key));
                sqls.Add(SQLHelper.generateInsertSQL("CourtUsers", userValues));

                sqls.Add("update  RPwd set RPwd='' where  CourtID=" + int.Parse(key["CourtID"].ToString()));

                PubCom.dao.ExecSQLs(sqls);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: O'Brien
        /// becomes O''Brien. null is returned as null, and concatenating it gives an empty literal
        /// ''.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
