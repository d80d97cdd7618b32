// Stands in for Microsoft SQL Server: one client connection of SqlServerStandIn (TDS 7.x messages in,
// result tokens out), its transaction, and the T-SQL it runs on SQLite.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace StandIns
{
    /// <summary>
    /// Each instance serves one client connection: it reads TDS packets, answers pre-login and
    /// login, and runs batches and RPC calls on its own SQLite connection to the shared file.
    /// Unlike SQL Server, each statement runs as SQLite SQL after a few text rewrites, and a
    /// column's type is guessed from its declared type, a CAST or its values.
    /// </summary>
    internal class TdsSession : IDisposable
    {
        /// <summary>A stored procedure: its body and its parameters as { "@name", type, default literal or null }.</summary>
        internal class Proc
        {
            public string Body;
            public List<string[]> Params;
        }

        const RegexOptions IS = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        readonly SqlServerStandIn server;
        readonly Stream net;
        readonly SqliteConnection db;
        readonly MemoryStream buf = new MemoryStream();
        readonly BinaryWriter w;
        int packetSize = 4096;
        long tran, lastTran; // transaction descriptor, 0 when none
        bool rpc;            // the request is an RPC: results end with DONEINPROC, the call with DONEPROC
        long mark;           // end of the last whole token in buf
        long affected;
        int sets;

        public TdsSession(SqlServerStandIn server, Stream net)
        {
            this.server = server;
            this.net = net;
            w = new BinaryWriter(buf);
            db = new SqliteConnection(server.ConnectionString);
            db.Open();
        }

        public void Dispose() => db.Dispose(); // rolls back an open transaction

        /// <summary>Runs one batch of a .sql file at start; errors throw.</summary>
        public void Load(string batch)
        {
            Call(batch, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            buf.SetLength(0);
        }

        public void Run()
        {
            byte type;
            byte[] msg;
            while ((msg = Read(out type)) != null)
            {
                buf.SetLength(0);
                mark = affected = sets = 0;
                rpc = type == 3;
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(msg); break;
                        case 1:
                            int h = BitConverter.ToInt32(msg, 0); // ALL_HEADERS
                            Call(Encoding.Unicode.GetString(msg, h, msg.Length - h), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
                            Final();
                            break;
                        case 3: Rpc(msg); Final(); break;
                        case 14: TransactionRequest(msg); break;
                        case 6: Done(0xFD, 0x20, 0, 0); break; // attention
                    }
                }
                catch (Exception e)
                {
                    buf.SetLength(mark);
                    // Every failure is reported as error 50000 with the SQLite message, while SQL
                    // Server sends its own numbers (2627 for a duplicate key, for example). Code
                    // that checks SqlException.Number therefore sees only 50000 here.
                    Error(50000, e.Message);
                    Done(rpc ? 0xFE : 0xFD, 0x02, 0, 0);
                }
                Send();
            }
        }

        // ---- packets ----

        byte[] Read(out byte type)
        {
            var msg = new MemoryStream();
            type = 0;
            while (true)
            {
                var h = ReadExact(8);
                if (h == null) return null;
                type = h[0];
                var body = ReadExact((h[2] << 8 | h[3]) - 8);
                if (body == null) return null;
                msg.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) return msg.ToArray(); // end of message
            }
        }

        byte[] ReadExact(int n)
        {
            var b = new byte[n];
            for (int o = 0, k; o < n; o += k)
                if ((k = net.Read(b, o, n - o)) <= 0) return null;
            return b;
        }

        void Send()
        {
            var data = buf.ToArray();
            int o = 0, max = packetSize - 8;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - o);
                bool last = o + n >= data.Length;
                net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
                net.Write(data, o, n);
                o += n;
            } while (o < data.Length);
        }

        // ---- login and transactions ----

        void PreLogin()
        {
            // VERSION, ENCRYPTION = NOT_SUP, INSTOPT, THREADID, MARS
            byte[][] options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            // Encryption is answered as not supported, so the client must connect with encryption
            // off. A client that demands encryption fails here, though it would succeed against
            // SQL Server.
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write((byte)i);
                w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                w.Write((byte)0); w.Write((byte)options[i].Length);
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (var o in options) w.Write(o);
        }

        void Login(byte[] p)
        {
            // No user name or password is checked, and any database name is echoed back, unlike
            // SQL Server, which authenticates the login and rejects an unknown database.
            string database = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), BitConverter.ToUInt16(p, 70) * 2);
            Env(1, U(database == "" ? "master" : database), U("master"), true);
            Env(7, Collation, new byte[0], false);
            Env(4, U(packetSize.ToString()), U(BitConverter.ToInt32(p, 8).ToString()), true);
            var prog = U("Microsoft SQL Server");
            w.Write((byte)0xAD); // LOGINACK
            w.Write((ushort)(10 + prog.Length));
            w.Write((byte)1);
            w.Write(new[] { p[7], p[6], p[5], p[4] }); // the TDS version the client asked for
            w.Write((byte)(prog.Length / 2)); w.Write(prog);
            w.Write(new byte[] { 16, 0, 0, 0 });
            Done(0xFD, 0, 0, 0);
        }

        void TransactionRequest(byte[] p)
        {
            int kind = BitConverter.ToUInt16(p, BitConverter.ToInt32(p, 0));
            var none = new byte[0];
            if (kind == 5) // begin
            {
                Exec("BEGIN");
                tran = ++lastTran;
                Env(8, BitConverter.GetBytes(tran), none, false);
            }
            else if (kind == 7 || kind == 8) // commit, rollback
            {
                var old = BitConverter.GetBytes(tran);
                if (tran != 0) Exec(kind == 7 ? "COMMIT" : "ROLLBACK");
                tran = 0;
                Env((byte)(kind == 7 ? 9 : 10), none, old, false);
            }
            Done(0xFD, 0, 0, 0);
        }

        void Exec(string sql)
        {
            using (var cmd = new SqliteCommand(sql, db)) cmd.ExecuteNonQuery();
        }

        // ---- calls ----

        void Rpc(byte[] p)
        {
            int h = BitConverter.ToInt32(p, 0);
            var r = new BinaryReader(new MemoryStream(p, h, p.Length - h));
            int len = r.ReadUInt16();
            string name = len == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(r.ReadBytes(len * 2));
            r.ReadUInt16(); // option flags
            var unnamed = new List<object>();
            var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (r.BaseStream.Position < r.BaseStream.Length && p[h + r.BaseStream.Position] < 0x80)
            {
                string pn = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte(); // status flags
                var v = ReadValue(r);
                if (pn == "") unnamed.Add(v);
                else named["@" + pn.TrimStart('@')] = v;
            }
            // The @params declaration is dropped, so parameters keep the types their values
            // arrived with, whereas SQL Server converts them to the declared types.
            if (Clean(name).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                object stmt;
                if (named.TryGetValue("@stmt", out stmt)) named.Remove("@stmt");
                else stmt = unnamed[0];
                named.Remove("@params");
                Call((string)stmt, named);
            }
            else Call(name, named);
        }

        /// <summary>Runs a batch, RPC name or statement: a call of a procedure (by placeholder or by
        /// its name as the first word), or else SQL.</summary>
        void Call(string text, Dictionary<string, object> named)
        {
            var m = Regex.Match(text, @"^\s*(?:EXEC(?:UTE)?\s+)?(q\d{10})(.*)$", IS);
            if (m.Success)
            {
                RunProc(m.Groups[1].Value, Args(Regex.Replace(m.Groups[2].Value, @"q\d{10}", ",")), named);
                return;
            }
            m = Regex.Match(text, @"^\s*(?:EXEC(?:UTE)?\s+)?([\w\.\[\]]+)(.*)$", IS);
            if (m.Success && (server.Procs.ContainsKey(Clean(m.Groups[1].Value)) || m.Groups[2].Value.Trim() == ""))
                RunProc(m.Groups[1].Value, Args(m.Groups[2].Value), named);
            else
                RunSql(text, named);
        }

        void RunProc(string name, List<object> positional, Dictionary<string, object> named)
        {
            Proc proc;
            if (!server.Procs.TryGetValue(Clean(name), out proc))
                throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
            var args = new Dictionary<string, object>(named, StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < proc.Params.Count; i++)
            {
                var p = proc.Params[i];
                object v;
                if (!args.TryGetValue(p[0], out v))
                    v = i < positional.Count ? positional[i] : Literal(p[2] ?? "NULL");
                args[p[0]] = Coerce(v, p[1]);
            }
            RunSql(proc.Body, args);
        }

        void RunSql(string sql, Dictionary<string, object> args)
        {
            // CREATE PROCEDURE only records the text in Procs, so the body is not checked until it
            // is called. OUTPUT parameters never send a value back.
            var def = Regex.Match(sql, @"^(?:\s+|--[^\n]*)*CREATE\s+PROC(?:EDURE)?\s+([^\s(]+)(.*?)\bAS\b(.*)$", IS);
            if (def.Success)
            {
                var ps = new List<string[]>();
                foreach (Match p in Regex.Matches(def.Groups[2].Value, @"(@\w+)\s+(\w+(?:\s*\([^)]*\))?)(?:\s*=\s*('(?:[^']|'')*'|[^,\s)]+))?"))
                    ps.Add(new[] { p.Groups[1].Value, p.Groups[2].Value, p.Groups[3].Success ? p.Groups[3].Value : null });
                string body = Regex.Replace(def.Groups[3].Value, @"^\s*BEGIN\b(.*)\bEND\s*;?\s*$", "$1", IS);
                server.Procs[Clean(def.Groups[1].Value)] = new Proc { Body = body, Params = ps };
                return;
            }
            sql = Rewrite(sql);
            if (sql.Trim() == "") return;
            using (var cmd = new SqliteCommand(sql, db))
            {
                foreach (var a in args) cmd.Parameters.Add(new SqliteParameter(a.Key, ToSqlite(a.Value)));
                using (var r = cmd.ExecuteReader())
                {
                    do
                        if (r.FieldCount > 0) Result(r, sql);
                    while (r.NextResult());
                    affected += Math.Max(0, r.RecordsAffected);
                }
            }
        }

        /// <summary>The T-SQL that SQLite lacks, in SQLite's words.</summary>
        static string Rewrite(string sql)
        {
            // Only these three functions are translated, and any other T-SQL (TOP, DATEADD)
            // reaches SQLite unchanged. SCOPE_IDENTITY becomes last_insert_rowid, which is the
            // connection's last insert and is not limited to the current scope as in SQL Server.
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", IS);
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", IS);
            return Regex.Replace(sql, @"\bISNULL\s*\(", "ifnull(", IS);
        }

        static string Clean(string name) =>
            Regex.Replace(name.Replace("[", "").Replace("]", "").Trim(), @"^dbo\.", "", RegexOptions.IgnoreCase);

        static List<object> Args(string text) =>
            Regex.Matches(text, @"(?:'(?:[^']|'')*'|[^,])+").Cast<Match>()
                .Select(a => a.Value.Trim()).Where(a => a != "").Select(Literal).ToList();

        static object Literal(string t)
        {
            var m = Regex.Match(t, @"^'((?:[^']|'')*)'$", RegexOptions.Singleline);
            if (m.Success) return m.Groups[1].Value.Replace("''", "'");
            return t.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : t;
        }

        /// <summary>A text argument of a numeric parameter becomes a number.</summary>
        static object Coerce(object v, string type)
        {
            char k = Kind(type);
            double d;
            if (v is string && "ilbdf".IndexOf(k) >= 0 && double.TryParse(((string)v).Trim(), NumberStyles.Float, Inv, out d))
                return k == 'd' || k == 'f' ? (object)d : (long)d;
            return v;
        }

        static object ToSqlite(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
            // Decimals reach SQLite as doubles, so digits beyond a double's precision are rounded,
            // while SQL Server stores decimals exactly.
            if (v is decimal) return Convert.ToDouble(v);
            if (v is int) return Convert.ToInt64(v);
            return v ?? DBNull.Value;
        }

        /// <summary>i int, l bigint, b bit, d decimal, f float, t datetime, s nvarchar, ? unknown.</summary>
        static char Kind(string t)
        {
            t = (t ?? "").ToLowerInvariant();
            if (t.Contains("bigint")) return 'l';
            if (t.Contains("int")) return 'i';
            if (t.StartsWith("bit") || t.StartsWith("bool")) return 'b';
            if (t.StartsWith("dec") || t.StartsWith("num") || t.Contains("money")) return 'd';
            if (t.StartsWith("float") || t.StartsWith("real") || t.StartsWith("double")) return 'f';
            if (t.Contains("date") || t.Contains("time")) return 't';
            return t == "" ? '?' : 's';
        }

        // ---- results ----

        void Result(SqliteDataReader r, string sql)
        {
            int n = r.FieldCount;
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[n];
                r.GetValues(row);
                rows.Add(row);
            }
            var kinds = new char[n];
            var prec = new byte[n];
            var scale = new byte[n];
            w.Write((byte)0x81); // COLMETADATA
            w.Write((ushort)n);
            for (int i = 0; i < n; i++)
            {
                string name = r.GetName(i), type = r.GetDataTypeName(i);
                if (Kind(type) == '?') // an expression: CAST(... AS type) AS name, else by its values
                {
                    var cast = Regex.Match(sql, @"CAST\s*\((?:[^()]|\([^()]*\))*?\s+AS\s+(\w+(?:\s*\([\d\s,]+\))?)\s*\)\s*(?:AS\s+)?\[?" + Regex.Escape(name) + @"\b", IS);
                    // When no type is declared, SQL Server would type the column by its
                    // expression, but here the data decides. For example, COUNT(*) comes back as
                    // int while every value fits in 32 bits and as bigint otherwise, and a column
                    // with no non-null value is typed int.
                    var vals = rows.Select(x => x[i]).Where(v => !(v is DBNull)).ToList();
                    type = cast.Success ? cast.Groups[1].Value
                        : vals.Count == 0 ? "int"
                        : vals.All(v => v is long) ? (vals.All(v => (long)v == (int)(long)v) ? "int" : "bigint")
                        : vals.All(v => v is long || v is double) ? "float" : "nvarchar";
                }
                char k = kinds[i] = Kind(type);
                w.Write(0);               // user type
                w.Write((ushort)0x0009);  // nullable
                switch (k)
                {
                    case 'i': case 'l': w.Write((byte)0x26); w.Write((byte)(k == 'i' ? 4 : 8)); break;
                    case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                    case 'f': w.Write((byte)0x6D); w.Write((byte)8); break;
                    case 't': w.Write((byte)0x6F); w.Write((byte)8); break;
                    case 'd':
                        var ps = Regex.Match(type, @"\((\d+)\s*(?:,\s*(\d+))?");
                        prec[i] = (byte)Math.Min(38, ps.Success ? int.Parse(ps.Groups[1].Value) : type.ToLower().Contains("money") ? 19 : 18);
                        scale[i] = (byte)Math.Min(28, ps.Groups[2].Success ? int.Parse(ps.Groups[2].Value) : type.ToLower().Contains("money") ? 4 : 0);
                        w.Write((byte)0x6A); w.Write((byte)17); w.Write(prec[i]); w.Write(scale[i]);
                        break;
                    default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break; // nvarchar(max)
                }
                var nb = U(name);
                w.Write((byte)(nb.Length / 2)); w.Write(nb);
            }
            foreach (var row in rows)
            {
                w.Write((byte)0xD1); // ROW
                for (int i = 0; i < n; i++) Value(kinds[i], prec[i], scale[i], row[i]);
            }
            Done(rpc ? 0xFF : 0xFD, 0x11, 0xC1, rows.Count); // more, count; SELECT
            sets++;
        }

        void Value(char k, byte prec, byte scale, object v)
        {
            bool isNull = v == null || v is DBNull;
            if (k == 's')
            {
                if (isNull) { w.Write(ulong.MaxValue); return; } // PLP NULL
                var b = U(Convert.ToString(v, Inv));
                w.Write((ulong)b.Length);
                if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0); // last chunk
                return;
            }
            if (isNull) { w.Write((byte)0); return; }
            switch (k)
            {
                case 'i': w.Write((byte)4); w.Write(Convert.ToInt32(v, Inv)); break;
                case 'l': w.Write((byte)8); w.Write(Convert.ToInt64(v, Inv)); break;
                case 'b': w.Write((byte)1); w.Write((byte)(Convert.ToDecimal(v, Inv) != 0 ? 1 : 0)); break;
                case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(v, Inv)); break;
                case 't':
                    var t = v is DateTime ? (DateTime)v : DateTime.Parse(Convert.ToString(v, Inv), Inv);
                    w.Write((byte)8);
                    w.Write((t.Date - Epoch).Days);
                    w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3)); // 1/300 s
                    break;
                case 'd':
                    var d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Math.Round(Convert.ToDecimal(v, Inv), scale)), prec, scale);
                    w.Write((byte)17);
                    w.Write((byte)(d.IsPositive ? 1 : 0));
                    foreach (int x in d.Data) w.Write(x);
                    break;
            }
        }

        /// <summary>An RPC parameter value with its TYPE_INFO: int, datetime, decimal or nvarchar(n).</summary>
        static object ReadValue(BinaryReader r)
        {
            byte t = r.ReadByte();
            switch (t)
            {
                case 0x26: case 0x6F: // INTN, DATETIMN
                {
                    r.ReadByte();
                    var b = r.ReadBytes(r.ReadByte());
                    if (b.Length == 0) return null;
                    if (t == 0x6F) return Epoch.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                    return BitConverter.ToInt32(b, 0);
                }
                case 0x6C: // NUMERICN, as SqlClient sends a decimal
                {
                    r.ReadByte();
                    byte prec = r.ReadByte(), scale = r.ReadByte();
                    int len = r.ReadByte();
                    if (len == 0) return null;
                    bool positive = r.ReadByte() == 1;
                    var data = new int[4];
                    for (int i = 0; i < (len - 1) / 4; i++) data[i] = r.ReadInt32();
                    return new SqlDecimal(prec, scale, positive, data).Value;
                }
                case 0xE7: // NVARCHAR
                {
                    r.ReadBytes(7); // max length, collation
                    int len = r.ReadUInt16();
                    return len == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(len));
                }
                // Only int, datetime, decimal and nvarchar parameters are read; others, such as
                // bit, float or varbinary, throw here, though SQL Server accepts them.
                default: throw new NotSupportedException("Parameter type 0x" + t.ToString("X2") + " is not supported.");
            }
        }

        // ---- tokens ----

        void Final()
        {
            // The return status is always 0, so a RETURN value inside a procedure body is not
            // reported as SQL Server would report it.
            if (rpc) { w.Write((byte)0x79); w.Write(0); } // RETURNSTATUS
            Done(rpc ? 0xFE : 0xFD, affected > 0 || sets == 0 ? 0x10 : 0, 0, affected);
        }

        void Done(int token, int status, int command, long count)
        {
            w.Write((byte)token);
            w.Write((ushort)status);
            w.Write((ushort)command);
            w.Write(count);
            mark = buf.Length;
        }

        void Env(byte type, byte[] now, byte[] old, bool text)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + now.Length + old.Length));
            w.Write(type);
            w.Write((byte)(text ? now.Length / 2 : now.Length)); w.Write(now);
            w.Write((byte)(text ? old.Length / 2 : old.Length)); w.Write(old);
        }

        void Error(int number, string message)
        {
            var m = U(message.Length > 4000 ? message.Substring(0, 4000) : message);
            var server = U("standin");
            w.Write((byte)0xAA);
            w.Write((ushort)(14 + m.Length + server.Length));
            w.Write(number);
            w.Write((byte)1);  // state
            w.Write((byte)16); // class: raises SqlException
            w.Write((ushort)(m.Length / 2)); w.Write(m);
            w.Write((byte)(server.Length / 2)); w.Write(server);
            w.Write((byte)0);  // procedure name
            w.Write(1);        // line
        }

        static byte[] U(string s) => Encoding.Unicode.GetBytes(s);
    }
}
