/*
 * Turns hashtables of column names and values into insert, update and delete text, writing each
 * value through toLiteral and inserting table and column names unchanged. Column order follows
 * Hashtable enumeration, not the order in which entries were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace DataAccessLayer
{
    /// <summary>
    /// Builds the insert, update and delete statements that DAO and the services run as they are,
    /// so every value is written into the text as a SQL literal.
    /// </summary>
    public static class SQLHelper
    {
        public static string generateInsertSQL(string tableName, Hashtable values)
        {
            List<string> columns = new List<string>();
            List<string> literals = new List<string>();
            foreach (DictionaryEntry entry in values)
            {
                columns.Add(entry.Key.ToString());
                literals.Add(toLiteral(entry.Value));
            }
            // Columns and literals are filled in the same loop, so they stay paired: {Qty:3,
            // Name:"a'b"} gives insert into T(Qty,Name) values(3,'a''b'), in whichever order the
            // table enumerates.
            return "insert into " + tableName + "(" + string.Join(",", columns) + ") values(" + string.Join(",", literals) + ")";
        }

        public static string generateUpdateSQL(string tableName, Hashtable values, Hashtable keys)
        {
            return "update " + tableName + " set " + join(values, ",") + where(keys);
        }

        /// <summary>
        /// keys null deletes every row.
        /// </summary>
        public static string generateDeleteSQL(string tableName, Hashtable keys)
        {
            return "delete from " + tableName + where(keys);
        }

        private static string where(Hashtable keys)
        {
            // null keys give no where clause; DAO never passes an empty map here.
            return keys == null ? "" : " where " + join(keys, " and ");
        }

        private static string join(Hashtable pairs, string separator)
        {
            List<string> parts = new List<string>();
            foreach (DictionaryEntry entry in pairs)
            {
                parts.Add(entry.Key + "=" + toLiteral(entry.Value));
            }
            return string.Join(separator, parts);
        }

        /// <summary>
        /// null and DBNull become NULL, and dates become a quoted yyyy-MM-dd HH:mm:ss. The listed
        /// numeric types become invariant-culture digits, so 1.5 never becomes 1,5. Anything else
        /// is its ToString in quotes with each ' doubled, so true gives 'True'.
        /// </summary>
        private static string toLiteral(object value)
        {
            if (value == null || value is DBNull)
                return "NULL";
            if (value is DateTime)
                return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            if (value is int || value is long || value is short || value is double || value is decimal || value is float)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }
    }
}
