/*
 * Runs SQL against one of two databases chosen at construction: a local Access file through OLE
 * DB, or SQL Server through a connection string the caller supplies. Every method creates, opens
 * and closes its own connection through the stored provider factory, so no connection or
 * transaction outlives a call. Query methods return detached DataTable or DataSet results, and
 * write methods return affected row counts. Insert, Update and Delete build their text through
 * SQLHelper, while parameterised calls pass SqlParameter arrays that addParameters adapts to the
 * provider.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace DataAccessLayer
{
    public class DAO : IDisposable
    {
        #region 字段
        /// <summary>
        /// Both fields are set once in the constructor and only read afterwards.
        /// </summary>
        private string connectionString;
        private DbProviderFactory provider;
        #endregion

        #region 构造函数
        /// <summary>
        /// When isOnline is false, cStr is ignored and the Jet OLE DB provider opens db\DCDB.mdb
        /// under the application's base directory; when true, cStr is used with SqlClient.
        /// GetFactory throws if the provider is not registered, so a missing provider fails here
        /// rather than on the first query.
        /// </summary>
        public DAO(bool isOnline, string cStr)
        {
            string dbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"db\DCDB.mdb");

            if (!isOnline)
            {
                connectionString = @"Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + dbFile;
                provider = DbProviderFactories.GetFactory("System.Data.OleDb");
            }
            else
            {
                connectionString = cStr;
                provider = DbProviderFactories.GetFactory("System.Data.SqlClient");
            }
        }
       
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// There is nothing to release, because each method disposes its own connection and
        /// command.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion

        #region 数据访问

        /// <summary>
        /// 获取结果集
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataSet(string SQLString)
        {
            using (DbConnection connection = provider.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                using (DbCommand command = provider.CreateCommand())
                {
                    command.Connection = connection;
                    command.CommandText = SQLString;
                    try
                    {
                        DataSet ds = new DataSet();
                        DbDataAdapter da = provider.CreateDataAdapter();
                        da.SelectCommand = command;
                        // The connection is still closed at this point: Fill opens it and closes
                        // it again when done. The filled table is stored under the name "ds".
                        da.Fill(ds, "ds");
                        return ds;
                    }
                    catch (DbException E)
                    {
                        connection.Close();
                        connection.Dispose();
                        // Callers receive a plain Exception that holds only the provider's
                        // message, with no inner exception; the other methods do the same, except
                        // ExecSQLs.
                        throw new Exception(E.Message);
                    }
                }
            }
        }
           /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sqlString">SQL语句</param>
        /// <returns></returns>
        public DataTable ExecQuery(string sqlString)
        {
            return ExecQuery(sqlString, CommandType.Text, null);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="text">SQL语句</param>
        /// <param name="cmdType">命令类型</param>
        /// <returns></returns>
        public DataTable ExecQuery(string text, CommandType cmdType)
        {
            return ExecQuery(text, cmdType, null);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="text">SQL语句</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="sqlParams">SqlParameter参数</param>
        /// <returns></returns>
        public DataTable ExecQuery(string text, CommandType cmdType, params SqlParameter[] sqlParams)
        {
            // Reads every row into a new DataTable. CommandBehavior.CloseConnection makes
            // disposing the reader close the connection, and the finally block disposes the
            // command and connection on every path.
            DataTable table = new DataTable();
            DbConnection conn = provider.CreateConnection();
            conn.ConnectionString = connectionString;
            DbCommand cmd = provider.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = cmdType;
            cmd.CommandText = text;
            addParameters(cmd, sqlParams);
            try
            {
                conn.Open();
                using (DbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    table.Load(reader);
                }
                return table;
            }
            catch (DbException E)
            {
                conn.Close();
                conn.Dispose();
                throw new Exception(E.Message);
            }
            finally
            {
                cmd.Dispose();
                conn.Dispose();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="text">SQL语句</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="keyName">键名</param>
        /// <param name="keyValue">键值</param>
        /// <returns>返回DataRow</returns>
        public DataRow ExecQuery(string text, CommandType cmdType, string keyName, object keyValue)
        {
            // keyName is passed without the @, so keyName "CourtID" binds @CourtID, and text must
            // use that placeholder.
            SqlParameter[] sqlParam = new SqlParameter[] { new SqlParameter("@" + keyName, keyValue) };
            DataTable table = ExecQuery(text, cmdType, sqlParam);
            // Returns only the first row when several match, and null when none do.
            if (table != null && table.Rows.Count > 0)
            {
                return table.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 查询指定键值对应的记录，返回HashTable
        /// </summary>
        /// <param name="text">SQL语句</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="keyName">键名</param>
        /// <param name="keyValue">键值</param>
        /// <returns></returns>
        public Hashtable ExecQueryMap(string text, CommandType cmdType, string keyName, object keyValue)
        {
            DataRow dr = ExecQuery(text, cmdType, keyName, keyValue);
            if (dr == null)
            {
                return null;
            }
            // Maps each column name to the first row's value, so fields can be read by name;
            // database NULLs arrive as DBNull.Value, and no match returns null.
            Hashtable map = new Hashtable();
            foreach (DataColumn col in dr.Table.Columns)
            {
                map.Add(col.ColumnName, dr[col]);
            }
            return map;
        }

        /// <summary>
        /// 增加/删除/修改
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public  int ExecNonQuery(string sqlString)
        {
            return ExecNonQuery(sqlString, CommandType.Text, null);
        }

        /// <summary>
        /// 增加/删除/修改
        /// </summary>
        /// <param name="text"></param>
        /// <param name="cmdType"></param>
        /// <returns></returns>
        public int ExecNonQuery(string text, CommandType cmdType)
        {
            return ExecNonQuery(text, cmdType, null);
        }
        /// <summary>
        /// 增加/删除/修改
        /// </summary>
        /// <param name="text"></param>
        /// <param name="cmdType"></param>
        /// <param name="sqlParams"></param>
        /// <returns>返回受影响的行数</returns>
        public  int ExecNonQuery(string text, CommandType cmdType, params SqlParameter[] sqlParams)
        {
            using (DbConnection connection = provider.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                using (DbCommand command = provider.CreateCommand())
                {
                    command.Connection = connection;
                    command.CommandText = text;
                    command.CommandType = cmdType; 
                    // The command may run for as many seconds as the connection's connect timeout
                    // before the provider cancels it.
                    command.CommandTimeout = connection.ConnectionTimeout;
                    addParameters(command, sqlParams);
                    try
                    {
                        connection.Open();
                        int val = command.ExecuteNonQuery();
                        connection.Close();
                        return val;
                    }
                    catch (DbException E)
                    {
                        connection.Close();
                        connection.Dispose();
                        throw new Exception(E.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 增加/删除/修改
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sqlParams"></param>
        public void ExecNonQuery(string text, ref SqlParameter[] sqlParams)
        {
            // Always runs text as a stored procedure. On SQL Server the caller's own parameter
            // objects join the command, so output values set by the procedure can be read from
            // sqlParams afterwards; on OLE DB only copies are added.
            using (DbConnection connection = provider.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                using (DbCommand command = provider.CreateCommand())
                {
                    command.Connection = connection;
                    command.CommandText = text;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandTimeout = connection.ConnectionTimeout;
                    addParameters(command, sqlParams);
                    try
                    {
                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                    catch (DbException E)
                    {
                        connection.Close();
                        connection.Dispose();
                        throw new Exception(E.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="sqlStrings"></param>
        /// <returns>返回受影响的行数</returns>
        public int ExecSQLs(IList<string> sqlStrings)
        {
            // Runs the statements in list order inside one transaction and returns the summed
            // counts; statements affecting 2, 0 and 5 rows give 7. A DbException rolls everything
            // back, and an empty list commits nothing and returns 0.
            int ret = 0;
            using (DbConnection connection = provider.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                // The connection must be open before BeginTransaction can be called.
                connection.Open();
                using (DbCommand command = provider.CreateCommand())
                {
                    command.Connection = connection;
                    using (DbTransaction trans = connection.BeginTransaction())
                    {
                        command.Transaction = trans;
                        try
                        {
                            foreach (string sql in sqlStrings)
                            {
                                // An entry that is blank or a single character after trimming is
                                // skipped and adds nothing to the count.
                                if (sql.Trim().Length > 1)
                                {
                                    command.CommandText = sql;
                                    command.CommandTimeout = connection.ConnectionTimeout;
                                    ret += command.ExecuteNonQuery();
                                }
                            }
                            trans.Commit();
                        }
                        catch (DbException E)
                        {
                            trans.Rollback();
                            connection.Close();
                            connection.Dispose();
                            // Rethrows the DbException itself instead of wrapping its message.
                            throw E;
                        }
                        return ret;
                    }
                }
            }
        }

        public int Insert(string tableName, Hashtable values)
        {
            // An empty map returns 0 without touching the database.
            if (values.Count <= 0) // check for nothing to insert
            {
                return 0;
            }
            else
            {
                return ExecNonQuery(SQLHelper.generateInsertSQL(tableName, values));
            }

        }

        public int Update(string tableName, Hashtable values, Hashtable keys)
        {
            // Returns 0 when values is empty or keys is given but empty. When keys is null, the
            // statement has no where clause and updates every row.
            if (values.Count <= 0 || (keys != null && keys.Count <= 0)) // check for nothing to update
            {
                return 0;
            }
            else
            {
                return ExecNonQuery(SQLHelper.generateUpdateSQL(tableName, values, keys));
            }

        }

        /// <summary>
        /// Delete rows in a table
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="keys">Keys are columns involved in the WHERE. null IS for delete all</param>
        /// <returns>The number of rows affected</returns>
        public int Delete(string tableName, Hashtable keys)
        {
            // An empty map deletes nothing, but null deletes every row, so a caller that wants no
            // deletion must pass an empty map.
            if (keys != null && keys.Count <= 0) // check for nothing to delete
            {
                return 0;
            }
            else
            {
                return ExecNonQuery(SQLHelper.generateDeleteSQL(tableName, keys));
            }

        }

        /// <summary>
        /// Adds the parameters to the command: as they are for SQL Server, else copied into the
        /// provider's own parameters, since an OLE DB command takes no SqlParameter.
        /// </summary>
        private void addParameters(DbCommand command, SqlParameter[] sqlParams)
        {
            // null means no parameters; the overloads without parameters rely on this.
            if (sqlParams == null) return;
            // SqlParameter objects go straight into a SqlCommand. A SqlParameter already held by
            // another command's collection cannot be added again, so each call needs fresh
            // objects.
            if (command is SqlCommand)
            {
                command.Parameters.AddRange(sqlParams);
                return;
            }
            // Only the name and value are copied for OLE DB. OLE DB binds by position rather than
            // by name, so the array must follow the order in which placeholders appear in the
            // text.
            foreach (SqlParameter sqlParam in sqlParams)
            {
                DbParameter param = command.CreateParameter();
                param.ParameterName = sqlParam.ParameterName;
                param.Value = sqlParam.Value;
                command.Parameters.Add(param);
            }
        }
        #endregion
    }
}
