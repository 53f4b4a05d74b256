// Stand-in for SQL Server, which cannot be had on this machine: it listens on 127.0.0.1, speaks
// enough TDS 7.4 for Mono's SqlClient (PRELOGIN without encryption, LOGIN7 taking any login, SQL
// batches, RPC of sp_executesql and of stored procedures with their output parameters,
// transactions, ERROR tokens) and hands
// each statement on to SQLite (Mono.Data.Sqlite) in the file it is given, after turning the T-SQL
// forms the project sends into SQLite's (SqlTranslator).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TdsServer
    {
        private readonly TcpListener listener;
        private readonly string dbFile;

        /// <summary>
        /// Opens dbFile (running the scripts on it when the file is new) and serves port.
        /// </summary>
        public TdsServer(int port, string dbFile, params string[] scripts)
        {
            this.dbFile = dbFile;
            if (!File.Exists(dbFile))
            {
                using (Session session = new Session(null, dbFile))
                {
                    foreach (string script in scripts)
                        foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                            session.Run(batch, new List<SqliteParameter>(), null);
                }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        using (client)
                        using (Session session = new Session(client.GetStream(), dbFile))
                        {
                            try { session.Serve(); } catch (IOException) { } catch (ObjectDisposedException) { }
                        }
                    }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
        }

        /// <summary>
        /// SqlServer.exe port database-file [script ...]
        /// </summary>
        public static void Main(string[] args)
        {
            string[] scripts = new string[args.Length - 2];
            Array.Copy(args, 2, scripts, 0, scripts.Length);
            TdsServer server = new TdsServer(int.Parse(args[0]), args[1], scripts);
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + server.Port + " with " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// One client connection and its own SQLite connection, so a transaction is that client's.
    /// </summary>
    internal class Session : IDisposable
    {
        private static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly Stream stream;
        private readonly SqliteConnection db;
        private bool inTransaction = false;

        public Session(Stream stream, string dbFile)
        {
            this.stream = stream;
            db = new SqliteConnection("Data Source=" + dbFile + ";Journal Mode=WAL");
            db.Open();
            // Each client gets its own SQLite connection on the same file. A write blocked by
            // another connection waits at most these 10 seconds and then fails, while SQL Server's
            // own lock waits have no limit by default.
            Exec("PRAGMA busy_timeout=10000;");
            Exec("create table if not exists stub_procedures(name text primary key, body text)");
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private void Exec(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, db)) cmd.ExecuteNonQuery();
        }

        public void Serve()
        {
            byte type;
            byte[] message;
            while (ReadMessage(out type, out message))
            {
                BinaryReader r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                BinaryWriter w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(w); break;
                    case 0x01:
                        SkipHeaders(r);
                        Run(Encoding.Unicode.GetString(message, (int)r.BaseStream.Position, message.Length - (int)r.BaseStream.Position), new List<SqliteParameter>(), w);
                        break;
                    case 0x03: Rpc(r, w); break;
                    case 0x0E: Transaction(r, w); break;
                    default: Done(w, 0xFD, 0x20, 0, 0); break;
                }
                Send(((MemoryStream)w.BaseStream).ToArray());
            }
        }

        /// <summary>
        /// On a reset flag only an open transaction is rolled back here, while SQL Server resets
        /// the rest of the session's state too.
        /// </summary>
        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(header)) { message = null; return false; }
                type = header[0];
                byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(data)) { message = null; return false; }
                body.Write(data, 0, data.Length);
                // A pooled connection being handed out again starts afresh.
                if ((header[1] & 0x18) != 0 && inTransaction) { Exec("ROLLBACK"); inTransaction = false; }
                if ((header[1] & 0x01) != 0) break;
            }
            message = body.ToArray();
            return true;
        }

        private bool ReadFully(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] data)
        {
            const int size = 4096 - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(size, data.Length - offset);
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(offset + n >= data.Length ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }

        private static void SkipHeaders(BinaryReader r)
        {
            r.BaseStream.Position = r.ReadUInt32();
        }

        private static void PreLogin(BinaryWriter w)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then the terminator.
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Write((byte)i);
                w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                w.Write((byte)0); w.Write((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] value in values) w.Write(value);
        }

        private static void Login(BinaryWriter w)
        {
            // The login message is never read: the reply is always the same fixed one, naming
            // court, whatever user, password or database the message carried.
            EnvChange(w, 1, BVarChar("court"), BVarChar("master"));
            EnvChange(w, 7, Prefixed(collation), new byte[] { 0 });
            EnvChange(w, 4, BVarChar("4096"), BVarChar("4096"));
            byte[] name = BVarChar("SQL Server stand-in");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write(name);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            Done(w, 0xFD, 0, 0, 0);
        }

        private void Transaction(BinaryReader r, BinaryWriter w)
        {
            SkipHeaders(r);
            ushort request = r.ReadUInt16();
            byte[] descriptor = Prefixed(BitConverter.GetBytes(1L));
            // Request 5 begins, 7 commits and any other request rolls back. Every transaction gets
            // the same descriptor, 1, where SQL Server hands out a distinct one each time.
            if (request == 5)
            {
                Exec("BEGIN");
                inTransaction = true;
                EnvChange(w, 8, descriptor, new byte[] { 0 });
            }
            else
            {
                if (inTransaction) Exec(request == 7 ? "COMMIT" : "ROLLBACK");
                inTransaction = false;
                EnvChange(w, (byte)(request == 7 ? 9 : 10), new byte[] { 0 }, descriptor);
            }
            Done(w, 0xFD, 0, 0, 0);
        }

        private void Rpc(BinaryReader r, BinaryWriter w)
        {
            SkipHeaders(r);
            ushort length = r.ReadUInt16();
            string proc = null;
            if (length == 0xFFFF) r.ReadUInt16(); // by id: the client sends sp_executesql this way
            else proc = new string(r.ReadChars(length));
            r.ReadUInt16();
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            List<object> values = new List<object>();
            List<Output> outputs = new List<Output>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = new string(r.ReadChars(r.ReadByte()));
                byte status = r.ReadByte();
                long at = r.BaseStream.Position;
                byte[] info = r.ReadBytes(4);
                r.BaseStream.Position = at;
                object value = ReadValue(r);
                values.Add(value);
                if (name == "") continue;
                SqliteParameter parameter = new SqliteParameter(name, value);
                parameters.Add(parameter);
                if ((status & 0x01) != 0) outputs.Add(new Output(parameter, (ushort)(values.Count - 1), info));
            }
            string sql;
            // Any procedure sent by id is run as sp_executesql, whatever the id is. Its first
            // value is taken as the SQL text, and the declaration list sent with it is not used to
            // type or check the parameters as SQL Server does.
            if (proc == null)
            {
                sql = (string)values[0];
            }
            else
            {
                using (SqliteCommand cmd = new SqliteCommand("select body from stub_procedures where name=@name", db))
                {
                    cmd.Parameters.Add(new SqliteParameter("@name", SqlTranslator.ProcedureName(proc)));
                    sql = cmd.ExecuteScalar() as string;
                }
                if (sql == null)
                {
                    Error(w, "Could not find stored procedure '" + proc + "'.");
                    Done(w, 0xFE, 0x02, 0, 0);
                    return;
                }
            }
            Run(sql, parameters, w, outputs);
        }

        /// <summary>
        /// An RPC parameter passed by reference, sent back in a RETURNVALUE token as the type it came as.
        /// </summary>
        internal class Output
        {
            public readonly SqliteParameter Parameter;
            public readonly ushort Ordinal;
            public readonly Kind Kind;
            public readonly int Scale;

            public Output(SqliteParameter parameter, ushort ordinal, byte[] info)
            {
                Parameter = parameter;
                Ordinal = ordinal;
                switch (info[0])
                {
                    case 0x26: Kind = info[1] == 8 ? Kind.BigInt : Kind.Int; break;
                    case 0x68: Kind = Kind.Int; break;
                    case 0x6D: Kind = Kind.Float; break;
                    case 0x6A: case 0x6C: Kind = Kind.Decimal; Scale = info[3]; break;
                    case 0x6E: Kind = Kind.Decimal; Scale = 4; break;
                    case 0x6F: Kind = Kind.DateTime; break;
                    case 0xA5: case 0xAD: Kind = Kind.Binary; break;
                    default: Kind = Kind.Text; break;
                }
            }
        }

        /// <summary>
        /// Runs each statement of a batch on SQLite and writes its results; w null runs a script,
        /// outputs not null answers an RPC.
        /// </summary>
        public void Run(string tsql, List<SqliteParameter> parameters, BinaryWriter w, List<Output> outputs = null)
        {
            bool isRpc = outputs != null;
            try
            {
                // CREATE PROCEDURE is recognised only when the batch starts with it. The header's
                // parameter list is dropped, and the body is stored as text; on each call it runs
                // as a batch with the caller's parameters bound by name. An existing name is
                // silently replaced, where SQL Server refuses to create it again.
                string procedure = SqlTranslator.CreateProcedure(tsql);
                if (procedure != null)
                {
                    using (SqliteCommand cmd = new SqliteCommand("insert or replace into stub_procedures(name,body) values(@name,@body)", db))
                    {
                        cmd.Parameters.Add(new SqliteParameter("@name", procedure));
                        cmd.Parameters.Add(new SqliteParameter("@body", SqlTranslator.ProcedureBody(tsql)));
                        cmd.ExecuteNonQuery();
                    }
                    if (w != null) Done(w, 0xFD, 0, 0, 0);
                    return;
                }
                foreach (string translated in SqlTranslator.Translate(tsql))
                {
                    List<string> assigned = new List<string>();
                    string statement = SqlTranslator.Assignments(translated, assigned);
                    using (SqliteCommand cmd = new SqliteCommand(statement, db))
                    {
                        // A parameter is handed to a statement only when its name occurs somewhere
                        // in that statement's text, so @a is also bound where only @ab appears.
                        foreach (SqliteParameter p in parameters)
                            if (statement.IndexOf(p.ParameterName, StringComparison.OrdinalIgnoreCase) >= 0)
                                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            long count = reader.RecordsAffected;
                            ushort cmdType = 0;
                            if (assigned.Count > 0)
                            {
                                count = Assign(reader, assigned, parameters);
                            }
                            else if (reader.FieldCount > 0)
                            {
                                count = Results(reader, w);
                                cmdType = 0xC1;
                            }
                            if (w != null) Done(w, (byte)(isRpc ? 0xFF : 0xFD), 0x11, cmdType, Math.Max(count, 0));
                        }
                    }
                    if (Regex.IsMatch(statement, @"^create\s+table\s", RegexOptions.IgnoreCase)) Guard(statement);
                }
                if (w == null) return;
                if (isRpc)
                {
                    w.Write((byte)0x79); w.Write(0);
                    foreach (Output output in outputs)
                    {
                        w.Write((byte)0xAC);
                        w.Write(output.Ordinal);
                        w.Write(BVarChar(output.Parameter.ParameterName));
                        w.Write((byte)0x01);
                        w.Write(0u);
                        w.Write((ushort)0x0001);
                        TypeInfo(w, output.Kind, output.Scale);
                        WriteValue(w, output.Kind, output.Scale, output.Parameter.Value ?? DBNull.Value);
                    }
                    Done(w, 0xFE, 0, 0, 0);
                }
                else
                {
                    Done(w, 0xFD, 0, 0, 0);
                }
            }
            catch (SqliteException ex)
            {
                if (w == null) throw;
                // Mono.Data.Sqlite puts the name of SQLite's error code on a line before the message.
                Error(w, Regex.Replace(ex.Message, @"^.*\r?\n", "").Trim());
                Done(w, (byte)(isRpc ? 0xFE : 0xFD), 0x02, 0, 0);
            }
        }

        // ---- results ----

        internal enum Kind { Int, BigInt, Float, Decimal, DateTime, Text, Binary }

        private static long Results(SqliteDataReader reader, BinaryWriter w)
        {
            int n = reader.FieldCount;
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    try { row[i] = reader.GetValue(i); }
                    catch (FormatException) { row[i] = reader.GetString(i); }
                }
                rows.Add(row);
            }
            if (w == null) return rows.Count;
            Kind[] kinds = new Kind[n];
            int[] scales = new int[n];
            w.Write((byte)0x81);
            w.Write((ushort)n);
            for (int i = 0; i < n; i++)
            {
                kinds[i] = KindOf(reader.GetDataTypeName(i) ?? "", rows, i, out scales[i]);
                w.Write(0u);
                w.Write((ushort)0x0001);
                TypeInfo(w, kinds[i], scales[i]);
                w.Write(BVarChar(reader.GetName(i)));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < n; i++) WriteValue(w, kinds[i], scales[i], row[i]);
            }
            return rows.Count;
        }

        private static void TypeInfo(BinaryWriter w, Kind kind, int scale)
        {
            switch (kind)
            {
                case Kind.Int: w.Write(new byte[] { 0x26, 4 }); break;
                case Kind.BigInt: w.Write(new byte[] { 0x26, 8 }); break;
                case Kind.Float: w.Write(new byte[] { 0x6D, 8 }); break;
                // Decimals are always described with precision 38, whatever the column declared,
                // while SQL Server sends the column's own precision.
                case Kind.Decimal: w.Write(new byte[] { 0x6A, 17, 38, (byte)scale }); break;
                case Kind.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                case Kind.Text: w.Write(new byte[] { 0xE7, 0xFF, 0xFF }); w.Write(collation); break;
                default: w.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
            }
        }

        /// <summary>
        /// select @a = x, @b = y ...: the first row's values go to those parameters, as T-SQL sets variables.
        /// </summary>
        private static long Assign(SqliteDataReader reader, List<string> assigned, List<SqliteParameter> parameters)
        {
            if (!reader.Read()) return 0;
            for (int i = 0; i < assigned.Count; i++)
                foreach (SqliteParameter p in parameters)
                    if (string.Equals(p.ParameterName, assigned[i], StringComparison.OrdinalIgnoreCase)) p.Value = reader.GetValue(i);
            return 1;
        }

        /// <summary>
        /// SQL Server refuses text that is no number in an int or decimal column, and takes '' as 0 in an
        /// int one; SQLite keeps such text as it is, so triggers on the new table refuse it or make it 0.
        /// </summary>
        private void Guard(string createTable)
        {
            string table = Regex.Match(createTable, @"^create\s+table\s+\[?(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            List<string[]> columns = new List<string[]>();
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(" + table + ")", db))
            using (SqliteDataReader reader = cmd.ExecuteReader())
                while (reader.Read()) columns.Add(new[] { reader.GetString(1), reader.GetString(2).ToLowerInvariant() });
            foreach (string[] column in columns)
            {
                bool isInt = Regex.IsMatch(column[1], "^(tiny|small|big)?int$");
                if (!isInt && !Regex.IsMatch(column[1], "^(decimal|numeric|money)")) continue;
                string message = isInt ? "Conversion failed when converting the varchar value to data type int." : "Error converting data type varchar to numeric.";
                foreach (string change in new[] { "insert", "update of [" + column[0] + "]" })
                {
                    string name = "[" + table + "_" + column[0] + "_" + change.Split(' ')[0];
                    Exec("create trigger " + name + "_refused] before " + change + " on [" + table + "] when typeof(new.[" + column[0] + "])='text'"
                        + (isInt ? " and new.[" + column[0] + "]<>''" : "") + " begin select raise(abort,'" + message + "'); end");
                    if (isInt)
                        Exec("create trigger " + name + "_zero] after " + change + " on [" + table + "] when new.[" + column[0] + "]=''"
                            + " begin update [" + table + "] set [" + column[0] + "]=0 where rowid=new.rowid; end");
                }
            }
        }

        /// <summary>
        /// A column's type is found by matching substrings of SQLite's declared type name. An
        /// expression column takes its type from its values, and one with no rows or only nulls is
        /// sent as text, where SQL Server would send the expression's own type.
        /// </summary>
        private static Kind KindOf(string declared, List<object[]> rows, int column, out int scale)
        {
            declared = declared.ToLowerInvariant();
            Match m = Regex.Match(declared, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
            scale = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            if (declared.Contains("char") || declared.Contains("text")) return Kind.Text;
            if (declared.Contains("date")) return Kind.DateTime;
            if (declared.Contains("decimal") || declared.Contains("numeric") || declared.Contains("money")) return Kind.Decimal;
            if (declared.Contains("float") || declared.Contains("real")) return Kind.Float;
            if (declared.Contains("bigint")) return Kind.BigInt;
            if (declared.Contains("int") || declared.Contains("bit")) return Kind.Int;
            // an expression: its values tell
            Kind kind = Kind.Int;
            bool any = false;
            foreach (object[] row in rows)
            {
                object v = row[column];
                if (v is DBNull) continue;
                any = true;
                if (v is string) return Kind.Text;
                if (v is byte[]) return Kind.Binary;
                if (v is DateTime) return Kind.DateTime;
                if (v is double || v is float) kind = Kind.Float;
                else if (v is decimal && kind != Kind.Float) { kind = Kind.Decimal; scale = Math.Max(scale, (decimal.GetBits((decimal)v)[3] >> 16) & 0xFF); }
                else if (kind == Kind.Int && Convert.ToInt64(v) != (int)Convert.ToInt64(v)) kind = Kind.BigInt;
            }
            return any ? kind : Kind.Text;
        }

        private static void WriteValue(BinaryWriter w, Kind kind, int scale, object v)
        {
            if (v is DBNull)
            {
                if (kind == Kind.Text || kind == Kind.Binary) w.Write(ulong.MaxValue);
                else w.Write((byte)0);
                return;
            }
            switch (kind)
            {
                case Kind.Int: w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
                case Kind.BigInt: w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
                case Kind.Float: w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
                case Kind.Decimal:
                    decimal d = Math.Round(Convert.ToDecimal(v), scale);
                    decimal units = Math.Abs(d);
                    for (int i = 0; i < scale; i++) units *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(units));
                    w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
                case Kind.DateTime:
                    DateTime t = Convert.ToDateTime(v);
                    w.Write((byte)8);
                    w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    byte[] data = v is byte[] ? (byte[])v : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    w.Write((ulong)data.Length);
                    if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                    w.Write(0);
                    break;
            }
        }

        // ---- parameters ----

        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: // INTN, BITN, FLTN, DATETIMN, MONEYN
                    r.ReadByte();
                    byte len = r.ReadByte();
                    if (len == 0) return DBNull.Value;
                    byte[] b = r.ReadBytes(len);
                    if (type == 0x6D) return len == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                    // Datetime parameters reach SQLite as text cut to whole seconds, dropping the
                    // fractions that SQL Server keeps.
                    if (type == 0x6F)
                        return len == 8
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3).ToString("yyyy-MM-dd HH:mm:ss")
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2)).ToString("yyyy-MM-dd HH:mm:ss");
                    // Money parameters likewise reach SQLite as a double.
                    if (type == 0x6E) return (len == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4))) / 10000.0;
                    return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                {
                    r.ReadByte(); r.ReadByte();
                    byte scale = r.ReadByte();
                    byte size = r.ReadByte();
                    if (size == 0) return DBNull.Value;
                    bool positive = r.ReadByte() == 1;
                    byte[] m = new byte[16];
                    Array.Copy(r.ReadBytes(size - 1), m, size - 1);
                    decimal d = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, scale);
                    // Decimal parameters are handed to SQLite as double, so digits beyond a
                    // double's precision are lost, unlike SQL Server, which keeps the exact value.
                    return (double)d;
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // (n)varchar, (n)char, varbinary, binary
                {
                    ushort max = r.ReadUInt16();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text) r.ReadBytes(5);
                    byte[] data;
                    if (max == 0xFFFF)
                    {
                        if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
                        MemoryStream all = new MemoryStream();
                        for (uint chunk; (chunk = r.ReadUInt32()) != 0;) all.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
                        data = all.ToArray();
                    }
                    else
                    {
                        ushort size = r.ReadUInt16();
                        if (size == 0xFFFF) return DBNull.Value;
                        data = r.ReadBytes(size);
                    }
                    if (!text) return data;
                    // Non-Unicode text is decoded with the machine's default encoding; the
                    // collation bytes sent with the parameter are skipped and not used.
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Default.GetString(data);
                }
                case 0x63: case 0x23: // ntext, text
                {
                    r.ReadInt32(); r.ReadBytes(5);
                    int size = r.ReadInt32();
                    if (size < 0) return DBNull.Value;
                    byte[] data = r.ReadBytes(size);
                    return type == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.Default.GetString(data);
                }
                default:
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        // ---- tokens ----

        private static byte[] BVarChar(string s)
        {
            return Prefixed(Encoding.Unicode.GetBytes(s), s.Length);
        }

        private static byte[] Prefixed(byte[] data, int length = -1)
        {
            byte[] result = new byte[data.Length + 1];
            result[0] = (byte)(length < 0 ? data.Length : length);
            data.CopyTo(result, 1);
            return result;
        }

        private static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write(newValue);
            w.Write(oldValue);
        }

        private static void Done(BinaryWriter w, byte token, ushort status, ushort cmd, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(cmd);
            w.Write(count);
        }

        private static void Error(BinaryWriter w, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = BVarChar("stand-in");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length);
            w.Write(text);
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
        }
    }
}
