// Stand-in for SQL Server, for local runs and tests only: it is not part of the product and not a
// SQL Server. It listens on 127.0.0.1:1433, speaks TDS 7.4 to System.Data.SqlClient (no TLS: the
// pre-login answers encryption NOT_SUP) and runs every request on MariaDB through MySqlConnector.
//   mono SqlServerStandIn.exe [--port 1433] [--mysql "Server=127.0.0.1;Port=3307;User ID=privenex;Password=privenex"] [--verbose]
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string MySql = "Server=127.0.0.1;Port=3307;User ID=privenex;Password=privenex";
        public static bool Verbose;

        static int Main(string[] args)
        {
            int port = 1433;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--mysql" && i + 1 < args.Length) MySql = args[++i];
                else if (args[i] == "--verbose") Verbose = true;
            }
            Verbose |= Environment.GetEnvironmentVariable("STANDIN_VERBOSE") == "1";
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("SQL Server stand-in listening on 127.0.0.1:" + port + ", MariaDB: " + new MySqlConnectionStringBuilder(MySql) { Password = "" }.ConnectionString);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(new Session(client).Run) { IsBackground = true }.Start();
            }
        }

        static readonly object LogLock = new object();
        public static void Log(string s) { lock (LogLock) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s); }
    }

    /// <summary>One client connection, with its own MariaDB connection.</summary>
    class Session
    {
        static int nextId;
        readonly TcpClient tcp; readonly Stream net; readonly Wr w = new Wr();
        readonly int id = Interlocked.Increment(ref nextId);
        MySqlConnection my; string database = "";
        int packetSize = 4096; byte packetId = 1;
        long tranId; bool inTran; long rowCount; long prepared;
        readonly Dictionary<string, List<(string Name, string Mode)>> procs = new Dictionary<string, List<(string, string)>>(StringComparer.OrdinalIgnoreCase);

        public Session(TcpClient c) { tcp = c; net = c.GetStream(); }

        public void Run()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                while (true)
                {
                    var msg = ReadMessage(out byte type, out byte status);
                    if (msg == null) break;
                    // On a reset-connection request this stub only rolls back an open transaction.
                    // SQL Server's connection reset also clears the rest of the session state,
                    // such as temporary tables and SET options.
                    if ((status & 0x18) != 0 && inTran) { Exec("ROLLBACK"); inTran = false; } // RESETCONNECTION
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(msg)) return; break;
                        case 0x01: Batch(msg); break;
                        case 0x03: Rpc(msg); break;
                        case 0x0E: Tm(msg); break;
                        // An attention is only acknowledged. Requests run one after another on
                        // this thread, so nothing is cancelled, whereas SQL Server stops the
                        // request in progress.
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break; // attention: acknowledge
                        default: w.Error(50000, 16, "The stand-in does not handle TDS message type " + type); w.Done(0xFD, 2, 0, 0); break;
                    }
                    w.Send(net, 4, packetSize, ref packetId);
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Program.Log("#" + id + " connection failed: " + e); }
            finally { try { my?.Dispose(); } catch { } tcp.Close(); }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            type = 0; status = 0;
            var ms = new MemoryStream(); var h = new byte[8]; bool first = true;
            while (true)
            {
                if (!ReadFull(h, 8)) return null;
                if (first) { type = h[0]; status = h[1]; first = false; }
                var body = new byte[(h[2] << 8 | h[3]) - 8];
                if (!ReadFull(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool ReadFull(byte[] b, int n)
        {
            for (int p = 0, k; p < n; p += k) if ((k = net.Read(b, p, n - p)) <= 0) return false;
            return true;
        }

        // ---------------- login ----------------

        void PreLogin()
        {
            var opts = new List<(byte, byte[])> { (0, new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            int off = opts.Count * 5 + 1;
            foreach (var (tok, data) in opts) { w.U8(tok); w.U8((byte)(off >> 8)); w.U8((byte)off); w.U8(0); w.U8((byte)data.Length); off += data.Length; }
            w.U8(0xFF);
            foreach (var (_, data) in opts) w.Bytes(data);
        }

        bool Login(byte[] m)
        {
            // Only the packet size, database and user name are read from the login record; the
            // password is never checked. SQL Server would reject a wrong login with error 18456,
            // while here only a failing MariaDB connection does.
            int requested = BitConverter.ToInt32(m, 8);
            database = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
            string user = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 40), BitConverter.ToUInt16(m, 42) * 2);
            try
            {
                var cs = new MySqlConnectionStringBuilder(Program.MySql)
                {
                    Database = database.ToLowerInvariant(), AllowUserVariables = true, IgnoreCommandTransaction = true, Pooling = false,
                    GuidFormat = MySqlGuidFormat.None, ConvertZeroDateTime = true, NoBackslashEscapes = true, DefaultCommandTimeout = 0,
                    CharacterSet = "utf8mb4", SslMode = MySqlSslMode.None,
                };
                my = new MySqlConnection(cs.ConnectionString);
                my.Open();
                Exec("SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')");
            }
            catch (Exception e)
            {
                Program.Log("#" + id + " login to '" + database + "' failed: " + e.Message);
                // One error, 18456, so that SqlClient does not retry the login until its timeout.
                w.Error(18456, 14, "Cannot open database \"" + database + "\" requested by the login. Login failed for user '" + user + "'. (" + e.Message + ")");
                w.Done(0xFD, 2, 0, 0);
                w.Send(net, 4, packetSize, ref packetId);
                return false;
            }
            if (Program.Verbose) Program.Log("#" + id + " login to " + database);
            w.EnvChange(1, database, "master");
            w.EnvChangeBin(7, TdsTypes.Collation, new byte[0]);
            w.Sized(0xAD, () => { w.U8(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVarChar("Microsoft SQL Server"); w.Bytes(new byte[] { 11, 0, 0x0C, 0x38 }); });
            int size = requested >= 512 && requested <= 32767 ? requested : 4096;
            w.EnvChange(4, size.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            w.Send(net, 4, packetSize, ref packetId);
            packetSize = size;
            return true;
        }

        // ---------------- requests ----------------

        void Batch(byte[] m)
        {
            var r = new Rd(m); r.SkipAllHeaders();
            string sql = Encoding.Unicode.GetString(m, r.P, m.Length - r.P);
            bool ok = RunText(sql, null, false);
            w.Done(0xFD, ok ? 0 : 2, 0, 0);
        }

        /// <summary>Runs a T-SQL text statement by statement; false after an error (already written).</summary>
        bool RunText(string sql, Dictionary<string, object> ps, bool inProc)
        {
            if (Program.Verbose) Program.Log("#" + id + " T-SQL: " + sql);
            byte done = (byte)(inProc ? 0xFF : 0xFD);
            var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (ps != null) foreach (var k in ps.Keys) names[k] = "@_p" + names.Count;
            try
            {
                foreach (var st in TSql.Split(TSql.Lex(sql)))
                {
                    string words = TSql.Words(st);
                    if (Transaction(words)) { w.Done(done, 1, 0, 0); continue; }
                    // These SET options are accepted and ignored, whereas SQL Server applies them;
                    // for example, SET NOCOUNT ON there stops row counts from being reported.
                    if (System.Text.RegularExpressions.Regex.IsMatch(words, "^SET (NOCOUNT|XACT_ABORT|ANSI_\\w+|QUOTED_IDENTIFIER|ARITHABORT|NO_BROWSETABLE|FMTONLY|CONCAT_NULL_YIELDS_NULL|DATEFORMAT|LANGUAGE|TEXTSIZE)\\b"))
                    { w.Done(done, 1, 0, 0); continue; }
                    string my = TSql.Translate(st, v => names.TryGetValue(v.Substring(1), out var n) ? n : null, Sys);
                    if (Program.Verbose) Program.Log("#" + id + " MariaDB: " + my);
                    var cmd = Command(my);
                    if (ps != null) foreach (var kv in ps) cmd.Parameters.AddWithValue(names[kv.Key], kv.Value);
                    int cur = words.StartsWith("INSERT") ? 0xC3 : words.StartsWith("UPDATE") ? 0xC5 : words.StartsWith("DELETE") ? 0xC4 : 0xC1;
                    Execute(cmd, done, cur);
                }
                return true;
            }
            catch (Exception e) { Fail(e); return false; }
        }

        string Sys(string name)
        {
            switch (name)
            {
                case "ROWCOUNT": return rowCount.ToString();
                case "IDENTITY": return "LAST_INSERT_ID()";
                // @@TRANCOUNT is only ever 0 or 1 here. A BEGIN TRAN inside a transaction starts a
                // new MariaDB transaction, which implicitly commits the open one, whereas SQL
                // Server nests transactions and counts them.
                case "TRANCOUNT": return inTran ? "1" : "0";
                // @@ERROR is always 0 here; in SQL Server it holds the number of the last
                // statement's error.
                case "ERROR": return "0";
                // A fixed text, not the real version string SQL Server returns.
                case "VERSION": return "'Microsoft SQL Server 2012 (stand-in on MariaDB)'";
                case "SPID": return "CONNECTION_ID()";
            }
            return null;
        }

        /// <summary>BEGIN TRAN / COMMIT / ROLLBACK / SAVE TRAN sent as text.</summary>
        bool Transaction(string words)
        {
            var p = words.Split(' ');
            bool tranWord = p.Length > 1 && (p[1] == "TRAN" || p[1] == "TRANSACTION" || p[1] == "WORK");
            string name = p.Length > (tranWord ? 2 : 1) ? p[tranWord ? 2 : 1] : "";
            if (p[0] == "BEGIN" && tranWord) BeginTran(0);
            else if (p[0] == "COMMIT") CommitTran();
            else if (p[0] == "ROLLBACK") { if (name != "") Exec("ROLLBACK TO SAVEPOINT `" + name + "`"); else RollbackTran(); }
            else if (p[0] == "SAVE" && tranWord) Exec("SAVEPOINT `" + name + "`");
            else return false;
            return true;
        }

        void Rpc(byte[] m)
        {
            try { RpcCalls(m); }
            catch (Exception e) { Fail(e); w.Done(0xFE, 2, 0xE0, 0); } // a request the stand-in cannot read
        }

        void RpcCalls(byte[] m)
        {
            var r = new Rd(m); r.SkipAllHeaders();
            while (!r.End)
            {
                int nameLen = r.U16();
                string proc = nameLen == 0xFFFF ? null : r.Str(nameLen);
                int procId = nameLen == 0xFFFF ? r.U16() : 0;
                r.U16(); // option flags
                var ps = new List<(string Name, bool Out, TypeInfo Type, object Value)>();
                while (!r.End && r.B[r.P] != 0xFF && r.B[r.P] != 0xFE && r.B[r.P] != 0x80)
                {
                    string name = r.BVarChar(); byte status = r.U8();
                    var ti = TdsTypes.ReadTypeInfo(r);
                    ps.Add((name, (status & 1) != 0, ti, TdsTypes.ReadValue(r, ti)));
                }
                bool more = !r.End; if (more) r.U8();
                bool ok;
                string bare = proc == null ? null : Unquote(proc);
                if (procId == 10 || (bare != null && bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)))
                {
                    var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var p in ps.Skip(2)) values[p.Name.Trim().TrimStart('@')] = p.Value;
                    ok = ps.Count > 0 && RunText(Convert.ToString(ps[0].Value), values, true);
                    if (ok) { w.U8(0x79); w.I32(0); } // RETURNSTATUS 0
                }
                else if (bare != null) ok = Call(bare, ps);
                else { w.Error(50000, 16, "The stand-in handles no RPC procedure id " + procId + " (only sp_executesql)"); ok = false; }
                w.Done(0xFE, (more ? 1 : 0) | (ok ? 0 : 2), 0xE0, 0);
            }
        }

        static string Unquote(string name)
        {
            var parts = name.Split('.').Select(x => x.Trim().Trim('[', ']', '`', '"')).ToArray();
            return parts[parts.Length - 1];
        }

        /// <summary>A stored procedure: CALL it with each p_&lt;Name&gt; bound to the client's @&lt;Name&gt;.</summary>
        bool Call(string proc, List<(string Name, bool Out, TypeInfo Type, object Value)> ps)
        {
            try
            {
                if (!procs.TryGetValue(proc, out var formal))
                {
                    formal = new List<(string, string)>();
                    var c = Command("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() " +
                                    "AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION");
                    c.Parameters.AddWithValue("@n", proc);
                    using (var rd = c.ExecuteReader()) while (rd.Read()) formal.Add((rd.GetString(0), rd.GetString(1)));
                    procs[proc] = formal;
                }
                string Key(string n) => n.Trim().TrimStart('@').Trim();
                foreach (var p in ps)
                    if (!formal.Any(f => f.Name.Length > 2 && f.Name.Substring(2).Equals(Key(p.Name), StringComparison.OrdinalIgnoreCase)))
                        throw new StandInException(8145, p.Name.Trim() + " is not a parameter for procedure " + proc + " (the stand-in looks for p_" + Key(p.Name) + ").");
                var cmd = Command(""); var args = new List<string>(); var outs = new List<(int Ordinal, string Var)>(); var pre = new List<string>();
                for (int i = 0; i < formal.Count; i++)
                {
                    string key = formal[i].Name.Length > 2 ? formal[i].Name.Substring(2) : formal[i].Name;
                    int k = ps.FindIndex(p => Key(p.Name).Equals(key, StringComparison.OrdinalIgnoreCase));
                    // A formal parameter the client did not send is passed as NULL. SQL Server
                    // instead raises error 201 when a parameter without a default is missing.
                    object v = k < 0 ? DBNull.Value : ps[k].Value;
                    if (formal[i].Mode == "IN") { args.Add("@_a" + i); cmd.Parameters.AddWithValue("@_a" + i, v); continue; }
                    string var = "@_o" + i;
                    cmd.Parameters.AddWithValue("@_a" + i, v);
                    pre.Add("SET " + var + " = " + (formal[i].Mode == "INOUT" ? "@_a" + i : "NULL"));
                    args.Add(var);
                    if (k >= 0 && ps[k].Out) outs.Add((k, var));
                }
                if (pre.Count > 0) { cmd.CommandText = string.Join("; ", pre); cmd.ExecuteNonQuery(); }
                cmd.CommandText = "CALL `" + proc + "`(" + string.Join(", ", args) + ")";
                if (Program.Verbose) Program.Log("#" + id + " MariaDB: " + cmd.CommandText + " -- " + string.Join(", ", cmd.Parameters.Cast<MySqlParameter>().Select(p => p.ParameterName + "=" + p.Value)));
                Execute(cmd, 0xFF, 0xC5);
                var outValues = new object[outs.Count];
                if (outs.Count > 0)
                    using (var rd = Command("SELECT " + string.Join(", ", outs.Select(o => o.Var))).ExecuteReader())
                        if (rd.Read()) for (int i = 0; i < outs.Count; i++) outValues[i] = rd.GetValue(i);
                w.U8(0x79); w.I32(0);
                for (int i = 0; i < outs.Count; i++)
                {
                    var p = ps[outs[i].Ordinal];
                    w.ReturnValue(outs[i].Ordinal, p.Name, p.Type.ToCol(), outValues[i]);
                }
                // Input-output parameters the procedure does not declare OUT come back unchanged.
                foreach (var (p, k) in ps.Select((p, k) => (p, k)).Where(x => x.p.Out && !outs.Any(o => o.Ordinal == x.k)))
                    w.ReturnValue(k, p.Name, p.Type.ToCol(), p.Value);
                return true;
            }
            catch (Exception e) { Fail(e, proc); return false; }
        }

        /// <summary>Runs one MariaDB command and writes all its result sets and its row count.</summary>
        void Execute(MySqlCommand cmd, byte done, int curCmd)
        {
            // The binary protocol hands back a FLOAT's full value, the text protocol only 6 significant
            // digits: so the command is prepared where MariaDB allows it and it reads no user variable
            // (MySqlConnector would take one for a parameter). The numbered comment makes each text
            // new, so that no prepared statement runs twice: on a second run MariaDB skips the column
            // definitions and MySqlConnector's cached ones may have been overwritten meanwhile.
            // The statements are freed with the connection (start-db.sh raises max_prepared_stmt_count).
            if (!System.Text.RegularExpressions.Regex.IsMatch(cmd.CommandText, @"(?<![@\w])@(?!@|_[pa]\d)"))
            {
                cmd.CommandText += "\n/* " + (++prepared) + " */";
                try { cmd.Prepare(); } catch (MySqlException) { }
            }
            using (var rd = cmd.ExecuteReader())
            {
                long rows = -1;
                do
                {
                    if (rd.FieldCount == 0) continue;
                    var cols = Columns(rd.GetSchemaTable());
                    w.ColMetadata(cols);
                    var vals = new object[cols.Count]; rows = 0;
                    while (rd.Read())
                    {
                        for (int i = 0; i < vals.Length; i++) vals[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                        w.Row(cols, vals); rows++;
                    }
                    w.Done(done, 0x11, 0xC1, rows);
                } while (rd.NextResult());
                rd.Close();
                if (rows >= 0 && curCmd == 0xC1) rowCount = rows;
                else { rowCount = Math.Max(0, rd.RecordsAffected); w.Done(done, 0x11, curCmd, rowCount); }
            }
        }

        /// <summary>MariaDB result columns → the SQL Server types that SqlClient and EF expect.</summary>
        static List<Col> Columns(DataTable schema)
        {
            var cols = new List<Col>();
            foreach (DataRow c in schema.Rows)
            {
                var t = (MySqlDbType)Convert.ToInt32(c["ProviderType"]);
                int size = c["ColumnSize"] is DBNull ? -1 : Convert.ToInt32(c["ColumnSize"]);
                bool computed = c["BaseTableName"] is DBNull || string.IsNullOrEmpty(c["BaseTableName"] as string);
                int prec = c["NumericPrecision"] is DBNull ? 18 : Convert.ToInt32(c["NumericPrecision"]);
                int scale = c["NumericScale"] is DBNull ? 0 : Convert.ToInt32(c["NumericScale"]);
                Col col;
                switch (t)
                {
                    case MySqlDbType.Bool: col = new Col(K.Bit); break;
                    case MySqlDbType.Bit: col = size <= 1 ? new Col(K.Bit) : new Col(K.Int, 8); break;
                    case MySqlDbType.Byte: case MySqlDbType.Int16: case MySqlDbType.Year: col = new Col(K.Int, 2); break;
                    case MySqlDbType.UByte: col = new Col(K.Int, 1); break;
                    case MySqlDbType.UInt16: case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.UInt32: col = new Col(K.Int, 4); break;
                    // COUNT(*) and other computed integers are int, as in SQL Server; BIGINT table columns stay bigint.
                    case MySqlDbType.Int64: case MySqlDbType.UInt64: col = new Col(K.Int, computed || size != 20 ? 4 : 8); break;
                    case MySqlDbType.Float: col = new Col(K.Real); break;
                    case MySqlDbType.Double: col = new Col(K.Float); break;
                    case MySqlDbType.Decimal: case MySqlDbType.NewDecimal:
                        col = prec == 1 && scale == 0 ? new Col(K.Bit) : new Col(K.Dec) { Prec = (byte)Math.Max(1, Math.Min(38, prec)), Scale = (byte)Math.Min(scale, Math.Min(38, prec)) };
                        break;
                    case MySqlDbType.DateTime: case MySqlDbType.Date: case MySqlDbType.Newdate: case MySqlDbType.Timestamp: col = new Col(K.DateTime); break;
                    case MySqlDbType.Time: col = new Col(K.Time); break;
                    case MySqlDbType.TinyBlob: case MySqlDbType.Blob: case MySqlDbType.MediumBlob: case MySqlDbType.LongBlob:
                    case MySqlDbType.Binary: case MySqlDbType.VarBinary: case MySqlDbType.Geometry:
                        col = new Col(K.VarBinary, size > 0 && size <= 8000 ? size : -1); break;
                    case MySqlDbType.Null: col = new Col(K.Int, 4); break;
                    default: col = new Col(K.NVarChar, size > 0 && size <= 4000 ? size : -1); break;
                }
                col.Name = c["ColumnName"] as string ?? "";
                cols.Add(col);
            }
            return cols;
        }

        // ---------------- transactions ----------------

        void Tm(byte[] m)
        {
            var r = new Rd(m); r.SkipAllHeaders();
            int req = r.U16();
            try
            {
                switch (req)
                {
                    case 5: { int iso = r.U8(); BeginTran(iso); break; }
                    case 7: { r.BVarChar(); int flags = r.U8(); CommitTran(); if ((flags & 1) != 0) BeginTran(r.U8()); break; }
                    case 8:
                        {
                            string name = r.BVarChar(); int flags = r.End ? 0 : r.U8();
                            if (name != "") Exec("ROLLBACK TO SAVEPOINT `" + name + "`"); else RollbackTran();
                            if ((flags & 1) != 0) BeginTran(r.U8());
                            break;
                        }
                    case 9: Exec("SAVEPOINT `" + r.BVarChar() + "`"); break;
                    default: throw new StandInException(50000, "The stand-in handles no transaction manager request " + req);
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e) { Fail(e); w.Done(0xFD, 2, 0, 0); }
        }

        byte[] Descriptor() => BitConverter.GetBytes(tranId);

        void BeginTran(int iso)
        {
            string level = iso == 1 ? "READ UNCOMMITTED" : iso == 2 ? "READ COMMITTED" : iso == 3 || iso == 5 ? "REPEATABLE READ" : iso == 4 ? "SERIALIZABLE" : null;
            if (level != null) Exec("SET TRANSACTION ISOLATION LEVEL " + level);
            Exec("START TRANSACTION");
            inTran = true; tranId = ((long)id << 32) + (++tranCount);
            w.EnvChangeBin(8, Descriptor(), new byte[0]);
        }
        int tranCount;

        void CommitTran() { Exec("COMMIT"); if (inTran) w.EnvChangeBin(9, new byte[0], Descriptor()); inTran = false; }
        void RollbackTran() { Exec("ROLLBACK"); if (inTran) w.EnvChangeBin(10, new byte[0], Descriptor()); inTran = false; }

        // ---------------- helpers ----------------

        MySqlCommand Command(string sql) => new MySqlCommand(sql, my) { CommandTimeout = 0 };
        void Exec(string sql) { using (var c = Command(sql)) c.ExecuteNonQuery(); }

        void Fail(Exception e, string proc = "")
        {
            int number = e is MySqlException me && me.Number > 0 ? me.Number : e is StandInException se ? se.Number : 50000;
            string msg = e is MySqlException || e is StandInException ? e.Message : e.GetType().Name + ": " + e.Message;
            Program.Log("#" + id + " error " + number + ": " + msg + (e is MySqlException || e is StandInException ? "" : "\n" + e.StackTrace));
            w.Error(number, 16, msg, proc);
            if (my.State != ConnectionState.Open) { try { my.Close(); my.Open(); Exec("SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')"); } catch { } inTran = false; }
        }
    }

    class StandInException : Exception
    {
        public readonly int Number;
        public StandInException(int number, string msg) : base(msg) { Number = number; }
    }
}
