// Part of the SQL Server stand-in: one client session. Runs T-SQL batches and RPC calls on the
// database's SQLite file: variables, IF/ELSE, BEGIN/END, SET options, EXEC, result sets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// Runs one client's T-SQL against a per-database SQLite file. Batch text is lexed and parsed
    /// into statements that Run and RunSimple execute, while expressions and queries are rewritten
    /// into SQLite SQL and run with the session's variables bound as parameters. Result sets, row
    /// counts, return statuses and errors go out through the TokenWriter that RunBatch or RunRpc
    /// stores. Each procedure call gets a fresh variable scope, which is restored afterwards, and
    /// SQLite functions registered on the connection read and write those variables. Open sessions
    /// are kept in a shared table that the connection system view lists.
    /// </summary>
    class Var
    {
        public object Value;
        public string Type;
    }

    class ReturnSignal : Exception { public int Code; }

    class Session : IDisposable
    {
        static readonly ConcurrentDictionary<int, Session> Live = new ConcurrentDictionary<int, Session>();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public readonly int Spid;
        public readonly string Login, Host, App;
        readonly int hostPid;
        readonly IPEndPoint remote, local;
        readonly DateTime connected = DateTime.Now;
        public string Database;
        public SqliteConnection Db;
        Dictionary<string, Var> vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        TokenWriter w;
        bool noCount, fmtOnly, noExec;
        int procDepth;
        long rowCount;

        public Session(int spid, string login, string host, int hostPid, string app, IPEndPoint remote, IPEndPoint local)
        {
            Spid = spid; Login = login; Host = host; this.hostPid = hostPid; App = app; this.remote = remote; this.local = local;
            Live[spid] = this;
        }

        public void Dispose()
        {
            Live.TryRemove(Spid, out _);
            Db?.Dispose();
        }

        public void Reset()
        {
            if (SQLitePCL.raw.sqlite3_get_autocommit(Db.Handle) == 0) Execute("ROLLBACK");
            vars.Clear();
            noCount = fmtOnly = noExec = false;
        }

        public void Use(string name, TokenWriter tw)
        {
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("..") || name.Length == 0)
                throw new SqlError(911, "Database '" + name + "' does not exist.");
            string file = Path.Combine(Program.DataDir, name + ".db");
            var db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 30 }.ToString());
            lock (Live)
            {
                bool fresh = !File.Exists(file);
                db.Open();
                Execute("PRAGMA journal_mode=WAL", db);
                Register(db);
                // Unlike SQL Server, which raises error 911 for a database that does not exist, a
                // name with no file gets a new SQLite file here, and the schema is created in it
                // unless the name is master.
                if (fresh && !name.Equals("master", StringComparison.OrdinalIgnoreCase)) Schema.Create(db);
            }
            string old = Database ?? "master";
            Db?.Dispose();
            Db = db;
            Database = name;
            tw.EnvChange(1, name, old);
        }

        // ---- entry points -------------------------------------------------------------------

        public void RunBatch(string text, TokenWriter tw)
        {
            w = tw;
            try
            {
                foreach (Stmt s in Sql.Parse(Sql.Lex(text))) Run(s);
            }
            catch (ReturnSignal) { }
            catch (SqlError e) { tw.Error(e.Number, e.Message); tw.Done(0xFD, 2, 0, 0); return; }
            catch (Exception e) { var x = Translate(e); tw.Error(x.Number, x.Message); tw.Done(0xFD, 2, 0, 0); return; }
            tw.Done(0xFD, 0, 0, 0);
        }

        public void RunRpc(string name, List<Param> ps, TokenWriter tw)
        {
            w = tw;
            try
            {
                string proc = ProcName(name);
                if (Procedures.Functions.TryGetValue(proc, out var fn) && !fn.Table)
                {
                    var saved = vars;
                    vars = ps.ToDictionary(p => p.Name.TrimStart('@'), p => new Var { Value = p.Value, Type = p.Type }, StringComparer.OrdinalIgnoreCase);
                    object v;
                    try { v = Scalar(Sql.Rewrite(Sql.Lex("select " + proc + "(" + string.Join(",", ps.Select(p => "@" + p.Name.TrimStart('@'))) + ")"), this), null); }
                    finally { vars = saved; }
                    tw.ReturnValue(new Param { Name = "", Type = "nvarchar", Value = v }, true);
                    return;
                }
                int rc = Call(proc, ps);
                tw.ReturnStatus(rc);
                foreach (Param p in ps.Where(p => p.Output)) tw.ReturnValue(p, false);
            }
            catch (Exception e) { throw Translate(e); }
        }

        public void Execute(string sql) => Execute(sql, Db);

        static void Execute(string sql, SqliteConnection db)
        {
            using (var c = db.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); }
        }

        static string ProcName(string name)
        {
            var t = Sql.Lex(name);
            return t[t.Count - 1].T;
        }

        static SqlError Translate(Exception e)
        {
            if (e is SqlError se) return se;
            string m = e.Message;
            var g = Regex.Match(m, "no such table: (?:main\\.)?([\\w$#]+)");
            if (g.Success) return new SqlError(208, "Invalid object name '" + g.Groups[1].Value + "'.");
            g = Regex.Match(m, "no such column: ([\\w$#.]+)");
            if (g.Success) return new SqlError(207, "Invalid column name '" + g.Groups[1].Value + "'.");
            g = Regex.Match(m, "NOT NULL constraint failed: (\\w+)\\.(\\w+)");
            if (g.Success) return new SqlError(515, "Cannot insert the value NULL into column '" + g.Groups[2].Value + "', table '" + g.Groups[1].Value + "'; column does not allow nulls. INSERT fails.");
            if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. " + m);
            g = Regex.Match(m, "Must add values for the following parameters: (@\\w+)");
            if (g.Success) return new SqlError(137, "Must declare the scalar variable \"" + g.Groups[1].Value + "\".");
            // Any other SQLite error is reported as number 102, which SQL Server uses for
            // incorrect syntax.
            return new SqlError(102, m);
        }

        // ---- procedures ---------------------------------------------------------------------

        /// <summary>Runs a procedure; outputs are written back into ps; returns the return code.</summary>
        int Call(string proc, List<Param> ps)
        {
            var saved = vars;
            procDepth++;
            try
            {
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                    if (ps.Count > 1)
                        foreach (var d in Declarations(Sql.Lex(ToText(ps[1].Value))))
                            vars[d.Key] = new Var { Type = d.Value.Type };
                    foreach (Param p in ps.Skip(2))
                        vars[p.Name.TrimStart('@')] = new Var { Value = p.Value, Type = vars.TryGetValue(p.Name.TrimStart('@'), out var dv) ? dv.Type : p.Type };
                    try { foreach (Stmt s in Sql.Parse(Sql.Lex(ToText(ps[0].Value)))) Run(s); }
                    catch (ReturnSignal) { }
                    foreach (Param p in ps.Skip(2).Where(p => p.Output)) p.Value = vars[p.Name.TrimStart('@')].Value;
                    return 0;
                }
                if (!Procedures.Procs.TryGetValue(proc, out var pr))
                    throw new SqlError(2812, "Could not find stored procedure '" + proc + "'.");
                var decl = Declarations(Sql.Lex(pr.Signature)).ToList();
                var args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                var bound = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < ps.Count; i++)
                {
                    string n = ps[i].Name.TrimStart('@');
                    if (!decl.Any(d => d.Key.Equals(n, StringComparison.OrdinalIgnoreCase)))
                    {
                        if (n.Length > 0 && i >= decl.Count) throw new SqlError(8145, "@" + n + " is not a parameter for procedure " + proc + ".");
                        n = decl[i].Key;
                    }
                    bound[n] = ps[i];
                }
                foreach (var d in decl)
                    args[d.Key] = bound.TryGetValue(d.Key, out var p) ? Convert(d.Value.Type, p.Value) : null;
                vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                int rc = pr.Body(this, args);
                foreach (var b in bound.Where(b => b.Value.Output)) b.Value.Value = args[b.Key];
                return rc;
            }
            finally
            {
                vars = saved;
                procDepth--;
            }
        }

        /// <summary>"@a int, @b varchar(max) OUTPUT" as name -> declared type (and the = default, ignored).</summary>
        static IEnumerable<KeyValuePair<string, Var>> Declarations(List<Tok> t)
        {
            int i = 0;
            while (i < t.Count)
            {
                if (t[i].K != 'V') { i++; continue; }
                string name = t[i++].T;
                if (i < t.Count && t[i].Is("AS")) i++;
                string type = "";
                int d = 0;
                for (; i < t.Count && !(d == 0 && (t[i].Op(",") || t[i].Op("=") || t[i].Is("OUTPUT") || t[i].Is("OUT"))); i++)
                {
                    if (t[i].Op("(")) d++;
                    if (t[i].Op(")")) d--;
                    type += t[i].T;
                }
                while (i < t.Count && !t[i].Op(",")) i++;
                yield return new KeyValuePair<string, Var>(name, new Var { Type = type.ToLowerInvariant() });
            }
        }

        // ---- statements ---------------------------------------------------------------------

        void Run(Stmt st)
        {
            switch (st)
            {
                case BlockStmt b:
                    foreach (Stmt s in b.Body) Run(s);
                    break;
                case IfStmt f:
                    if (noExec) break;
                    if (System.Convert.ToInt64(Scalar(Sql.Rewrite(Wrap("SELECT CASE WHEN", f.Cond, "THEN 1 ELSE 0 END"), this), null)) == 1) { if (f.Then != null) Run(f.Then); }
                    else if (f.Else != null) Run(f.Else);
                    break;
                case SimpleStmt s:
                    RunSimple(s.T);
                    break;
            }
        }

        static List<Tok> Wrap(string before, List<Tok> t, string after)
        {
            var r = Sql.Lex(before);
            r.AddRange(t);
            r.AddRange(Sql.Lex(after));
            return r;
        }

        int DoneToken => procDepth > 0 ? 0xFF : 0xFD;

        void RunSimple(List<Tok> t)
        {
            string head = t[0].T.ToUpperInvariant();
            if (head == "SET" && t.Count > 1 && t[1].Is("NOEXEC")) { noExec = t.Count > 2 && t[2].Is("ON"); return; }
            if (noExec) return;
            switch (head)
            {
                case "DECLARE":
                    foreach (var d in Declarations(t.Skip(1).ToList())) vars[d.Key] = d.Value;
                    for (int i = 1; i < t.Count; i++)
                        if (t[i].K == 'V' && i + 1 < t.Count)
                        {
                            int eq = t.FindIndex(i, x => x.Op("=") || x.Op(","));
                            if (eq > 0 && t[eq].Op("="))
                            {
                                int end = t.FindIndex(eq, x => x.Op(","));
                                Assign(t[i].T, Eval(t.GetRange(eq + 1, (end < 0 ? t.Count : end) - eq - 1)));
                            }
                        }
                    return;
                case "SET":
                    if (t.Count > 2 && t[1].K == 'V' && t[2].Op("=")) { Assign(t[1].T, Eval(t.GetRange(3, t.Count - 3))); return; }
                    if (t.Count > 2 && t[1].Is("NOCOUNT")) noCount = t[2].Is("ON");
                    if (t.Count > 2 && t[1].Is("FMTONLY")) fmtOnly = t[2].Is("ON");
                    return;
                case "SELECT":
                    if (t.Count > 2 && t[1].K == 'V' && t[2].Op("=")) { AssignSelect(t); return; }
                    SendQuery(Sql.Rewrite(t, this), null, null);
                    return;
                case "INSERT": case "UPDATE": case "DELETE":
                    {
                        if (fmtOnly) return;
                        long n = Run(Sql.Rewrite(t, this), null);
                        rowCount = n;
                        if (!noCount) w.Done(DoneToken, 0x11, head == "INSERT" ? 0xC3 : head == "UPDATE" ? 0xC5 : 0xC4, n);
                        return;
                    }
                case "EXEC": case "EXECUTE": Exec(t); return;
                case "RETURN":
                    throw new ReturnSignal { Code = t.Count > 1 ? (int)System.Convert.ToInt64(ToNumber(Eval(t.GetRange(1, t.Count - 1)))) : 0 };
                case "USE": Use(t[1].T, w); return;
                // Transactions do not nest here: a second BEGIN while one is open fails in SQLite,
                // unlike SQL Server, where it raises @@TRANCOUNT to 2.
                case "BEGIN": Execute("BEGIN IMMEDIATE"); return;
                case "COMMIT": case "ROLLBACK": Execute(head); return;
                // PRINT sends nothing to the client here, while SQL Server sends its text as an
                // informational message; TRUNCATE TABLE runs as a plain DELETE of all rows,
                // without the identity reseed that SQL Server performs.
                case "PRINT": case "TRUNCATE":
                    if (head == "TRUNCATE") Run("DELETE FROM " + Sql.Text(t.Skip(2)), null);
                    return;
            }
            throw new SqlError(102, "Incorrect syntax near '" + t[0].T + "'.");
        }

        object Eval(List<Tok> expr) => Scalar(Sql.Rewrite(Wrap("SELECT", expr, ""), this), null);

        void Assign(string name, object value)
        {
            if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, "Must declare the scalar variable \"@" + name + "\".");
            v.Value = Convert(v.Type, value);
        }

        /// <summary>SELECT @a = expr, @b = expr FROM ...: every row assigns in turn, as in T-SQL.</summary>
        void AssignSelect(List<Tok> t)
        {
            var targets = new List<string>();
            var r = new List<Tok> { t[0] };
            int i = 1, d = 0;
            while (i < t.Count)
            {
                if (d == 0 && t[i].K == 'V' && i + 1 < t.Count && t[i + 1].Op("=") && (r.Count == 1 || r[r.Count - 1].Op(",")))
                {
                    targets.Add(t[i].T);
                    r.AddRange(Sql.Lex("tsql_set('" + t[i].T + "',"));
                    i += 2;
                    for (; i < t.Count; i++)
                    {
                        if (t[i].Op("(")) d++;
                        if (t[i].Op(")")) d--;
                        if (d == 0 && (t[i].Op(",") || t[i].Is("FROM") || t[i].Is("WHERE") || t[i].Is("ORDER"))) break;
                        r.Add(t[i]);
                    }
                    r.Add(new Tok('O', ")"));
                    if (i < t.Count && t[i].Op(",")) { r.Add(t[i]); i++; }
                    continue;
                }
                r.Add(t[i++]);
            }
            for (int j = 0; j < r.Count; j++)
                if (r[j].K == 'V' && targets.Contains(r[j].T, StringComparer.OrdinalIgnoreCase))
                {
                    string name = r[j].T;
                    r.RemoveAt(j);
                    r.InsertRange(j, Sql.Lex("tsql_get('" + name + "')"));
                }
            using (var c = Command(Sql.Rewrite(r, this), null))
            using (var rd = c.ExecuteReader())
                while (rd.Read()) { }
        }

        void Exec(List<Tok> t)
        {
            int i = 1;
            string retVar = null;
            if (t[i].K == 'V' && t[i + 1].Op("=")) { retVar = t[i].T; i += 2; }
            string name = t[i].T;
            for (i++; i + 1 < t.Count && t[i].Op("."); i += 2) name = t[i + 1].T;
            var ps = new List<Param>();
            var outs = new Dictionary<Param, string>();
            for (int a = i; a < t.Count;)
            {
                int e = a, d = 0;
                for (; e < t.Count && !(d == 0 && t[e].Op(",")); e++)
                {
                    if (t[e].Op("(")) d++;
                    if (t[e].Op(")")) d--;
                }
                var arg = t.GetRange(a, e - a);
                var p = new Param { Ordinal = ps.Count, Name = "" };
                if (arg.Count > 2 && arg[0].K == 'V' && arg[1].Op("=")) { p.Name = arg[0].T; arg = arg.Skip(2).ToList(); }
                if (arg.Count > 1 && (arg[arg.Count - 1].Is("OUTPUT") || arg[arg.Count - 1].Is("OUT")))
                {
                    arg.RemoveAt(arg.Count - 1);
                    p.Output = true;
                    if (arg.Count == 1 && arg[0].K == 'V') outs[p] = arg[0].T;
                }
                p.Value = arg.Count == 1 && arg[0].K == 'V' ? Get(arg[0].T) : Eval(arg);
                p.Type = p.Value is long ? "bigint" : p.Value is double ? "float" : "nvarchar(max)";
                ps.Add(p);
                a = e + 1;
            }
            int rc = Call(name, ps);
            foreach (var o in outs) Assign(o.Value, o.Key.Value);
            if (retVar != null) Assign(retVar, (long)rc);
            w.ReturnStatus(rc);
            w.Done(procDepth > 0 ? 0xFF : 0xFE, 0x01, 0xE0, 0);
        }

        object Get(string name)
        {
            if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, "Must declare the scalar variable \"@" + name + "\".");
            return v.Value;
        }

        // ---- SQLite access (also used by the procedures, in SQLite's dialect) ----------------

        static readonly Regex Params = new Regex(@"'(?:[^']|'')*'|@([\w$#]+)");

        SqliteCommand Command(string sql, IDictionary<string, object> args)
        {
            FillSystemTables(sql);
            var c = Db.CreateCommand();
            c.CommandText = Params.Replace(sql, m => m.Groups[1].Success ? "@" + m.Groups[1].Value.ToLowerInvariant() : m.Value);
            foreach (var v in vars) c.Parameters.AddWithValue("@" + v.Key.ToLowerInvariant(), ToDb(v.Value.Value));
            if (args != null)
                foreach (var a in args)
                    if (!c.Parameters.Contains("@" + a.Key.ToLowerInvariant())) c.Parameters.AddWithValue("@" + a.Key.ToLowerInvariant(), ToDb(a.Value));
            return c;
        }

        public long Run(string sql, IDictionary<string, object> args)
        {
            if (fmtOnly) return 0;
            using (var c = Command(sql, args)) return c.ExecuteNonQuery();
        }

        public object Scalar(string sql, IDictionary<string, object> args)
        {
            using (var c = Command(sql, args))
            {
                object v = c.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        public List<object[]> Rows(string sql, IDictionary<string, object> args)
        {
            var r = new List<object[]>();
            using (var c = Command(sql, args))
            using (var rd = c.ExecuteReader())
                while (rd.Read())
                {
                    var row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    for (int i = 0; i < row.Length; i++) if (row[i] is DBNull) row[i] = null;
                    r.Add(row);
                }
            return r;
        }

        // Names SQLite gives unnamed expressions (SELECT 1, count(*), @v ...); T-SQL leaves those empty.
        static readonly Regex Unnamed = new Regex(@"[()'""*/+\-%<>=|,@]|^[\d.]*$|^NULL$", RegexOptions.IgnoreCase);

        /// <summary>Runs a query and sends it as a result set; types may be given ("int", "decimal", ...).</summary>
        public void SendQuery(string sql, IDictionary<string, object> args, string[] types)
        {
            var rows = new List<object[]>();
            string[] decl, cols;
            using (var c = Command(sql, args))
            using (var rd = c.ExecuteReader())
            {
                int n = rd.FieldCount;
                cols = new string[n];
                decl = new string[n];
                for (int i = 0; i < n; i++)
                {
                    cols[i] = rd.GetName(i);
                    try { decl[i] = rd.GetDataTypeName(i).ToUpperInvariant(); } catch (Exception) { decl[i] = ""; }
                }
                while (rd.Read())
                {
                    var row = new object[n];
                    rd.GetValues(row);
                    for (int i = 0; i < n; i++) if (row[i] is DBNull) row[i] = null;
                    rows.Add(row);
                }
            }
            for (int i = 0; i < cols.Length; i++) if (Unnamed.IsMatch(cols[i])) cols[i] = "";
            types = types ?? decl.Select((d, i) => ColumnType(d, rows.Select(r => r[i]).ToList())).ToArray();
            w.ColMetadata(cols, types);
            if (!fmtOnly) foreach (var r in rows) w.Row(types, r);
            rowCount = fmtOnly ? 0 : rows.Count;
            w.Done(DoneToken, noCount ? 0x01 : 0x11, 0xC1, rowCount);
        }

        static string ColumnType(string decl, List<object> values)
        {
            var vals = values.Where(v => v != null).ToList();
            bool numeric = vals.All(v => !(v is string) || double.TryParse((string)v, NumberStyles.Float, Inv, out _)) && !vals.Any(v => v is byte[]);
            bool dates = vals.All(v => ToDate(v) != null);
            bool longText = vals.Any(v => v is string s && s.Length > 4000);
            switch (decl)
            {
                case "INTEGER":
                    // INTEGER PRIMARY KEY columns, and expressions whose first value is an integer.
                    if (!numeric) break;
                    if (vals.Any(v => v is double d && d != Math.Floor(d))) return "float";
                    return vals.All(v => Math.Abs(System.Convert.ToDouble(ToNumber(v), Inv)) <= int.MaxValue) ? "int" : "bigint";
                case "INT": case "BIGINT": case "SMALLINT": case "TINYINT": case "BIT":
                case "DECIMAL": case "NUMERIC": case "MONEY": case "SMALLMONEY": case "FLOAT": case "DOUBLE":
                    if (numeric) return decl == "NUMERIC" ? "decimal" : decl == "SMALLMONEY" ? "money" : decl == "DOUBLE" ? "float" : decl.ToLowerInvariant();
                    break;
                case "DATETIME": case "DATE": case "SMALLDATETIME": case "DATETIME2":
                    if (dates) return "datetime";
                    break;
                case "VARBINARY": case "IMAGE": case "BINARY":
                    return vals.Any(v => v is byte[] b && b.Length > 8000) ? "varbinary(max)" : "varbinary";
                case "UNIQUEIDENTIFIER": return "uniqueidentifier";
            }
            if (decl != "" && decl != "INTEGER" && decl != "REAL" && decl != "TEXT" && decl != "BLOB" && decl != "NULL")
                return longText ? "nvarchar(max)" : "nvarchar";
            if (vals.Count == 0) return "nvarchar";
            if (vals.All(v => v is long)) return vals.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? "int" : "bigint";
            if (vals.All(v => v is long || v is double)) return "float";
            if (vals.All(v => v is byte[])) return "varbinary(max)";
            if (vals.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d"))) return "datetime";
            return longText ? "nvarchar(max)" : "nvarchar";
        }

        // ---- system views filled on use ------------------------------------------------------

        void FillSystemTables(string sql)
        {
            string s = sql.ToLowerInvariant();
            if (s.Contains("sys_databases"))
            {
                Refill("sys_databases", "name NVARCHAR(128) COLLATE NOCASE, database_id INT",
                    new[] { "master" }.Concat(Directory.GetFiles(Program.DataDir, "*.db").Select(Path.GetFileNameWithoutExtension))
                    .Distinct(StringComparer.OrdinalIgnoreCase).Select((n, i) => new object[] { n, i + 1 }));
            }
            if (s.Contains("sys_dm_exec_connections"))
            {
                Refill("sys_dm_exec_connections", "session_id INT, connect_time DATETIME, net_transport NVARCHAR(40), protocol_type NVARCHAR(40), auth_scheme NVARCHAR(40), client_net_address NVARCHAR(48), client_tcp_port INT, local_net_address NVARCHAR(48), local_tcp_port INT",
                    Live.Values.Select(x => new object[] { x.Spid, FormatDate(x.connected), "TCP", "TSQL", "SQL", x.remote.Address.ToString(), x.remote.Port, x.local.Address.ToString(), x.local.Port }));
            }
            if (s.Contains("sysobjects") || s.Contains("syscolumns") || s.Contains("systypes"))
            {
                var objects = new List<object[]>();
                var columns = new List<object[]>();
                foreach (var m in Rows("SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'", null))
                    objects.Add(new object[] { objects.Count + 1, m[0], (string)m[1] == "table" ? "U" : "V" });
                foreach (var p in Procedures.Procs)
                {
                    int id = objects.Count + 1;
                    objects.Add(new object[] { id, p.Key, "P" });
                    int col = 1;
                    foreach (var d in Declarations(Sql.Lex(p.Value.Signature)))
                    {
                        string bt = Regex.Replace(d.Value.Type, "\\(.*", "");
                        int len = d.Value.Type.Contains("max") ? -1 : Regex.Match(d.Value.Type, "\\((\\d+)").Success ? int.Parse(Regex.Match(d.Value.Type, "\\((\\d+)").Groups[1].Value) : 4;
                        int xtype = TypeIds.TryGetValue(bt, out int x) ? x : 167;
                        int bytes = bt.StartsWith("n") && len > 0 ? len * 2 : len;
                        columns.Add(new object[] { id, "@" + d.Key, xtype, len, bytes, Regex.IsMatch(p.Value.Signature, "@" + d.Key + "\\b[^,]*\\bOUT", RegexOptions.IgnoreCase) ? 1 : 0, 1, col++ });
                    }
                }
                foreach (var f in Procedures.Functions) objects.Add(new object[] { objects.Count + 1, f.Key, f.Value.Table ? "TF" : "FN" });
                Refill("sysobjects", "id INT, name NVARCHAR(128) COLLATE NOCASE, xtype NVARCHAR(2) COLLATE NOCASE", objects);
                Refill("syscolumns", "id INT, name NVARCHAR(128) COLLATE NOCASE, xtype INT, prec INT, length INT, isoutparam INT, number INT, colid INT", columns);
                Refill("systypes", "name NVARCHAR(128) COLLATE NOCASE, xtype INT, xusertype INT", TypeIds.Select(k => new object[] { k.Key, k.Value, k.Value }));
            }
        }

        static readonly Dictionary<string, int> TypeIds = new Dictionary<string, int> {
            ["int"] = 56, ["bigint"] = 127, ["smallint"] = 52, ["tinyint"] = 48, ["bit"] = 104, ["decimal"] = 106, ["numeric"] = 108,
            ["money"] = 60, ["float"] = 62, ["datetime"] = 61, ["date"] = 40, ["varchar"] = 167, ["nvarchar"] = 231, ["char"] = 175,
            ["nchar"] = 239, ["varbinary"] = 165, ["xml"] = 241, ["uniqueidentifier"] = 36 };

        void Refill(string table, string columns, IEnumerable<object[]> rows)
        {
            Execute("CREATE TEMP TABLE IF NOT EXISTS " + table + " (" + columns + ")");
            Execute("DELETE FROM temp." + table);
            int n = columns.Split(',').Length;
            foreach (var r in rows)
                using (var c = Db.CreateCommand())
                {
                    c.CommandText = "INSERT INTO temp." + table + " VALUES (" + string.Join(",", Enumerable.Range(0, n).Select(i => "@p" + i)) + ")";
                    for (int i = 0; i < n; i++) c.Parameters.AddWithValue("@p" + i, r[i] ?? DBNull.Value);
                    c.ExecuteNonQuery();
                }
        }

        public Tok Global(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "SPID": return new Tok('N', Spid.ToString(Inv));
                case "IDENTITY": return new Tok('W', "last_insert_rowid()");
                // Only INSERT, UPDATE, DELETE and result sets change rowCount here; in SQL Server,
                // SET, USE, PRINT and transaction statements reset @@ROWCOUNT to 0, and variable
                // assignments set it as well.
                case "ROWCOUNT": return new Tok('N', rowCount.ToString(Inv));
                // Gives at most 1 here, unlike SQL Server, where nested BEGIN TRAN statements
                // raise the count.
                case "TRANCOUNT": return new Tok('N', Db.Handle != null && SQLitePCL.raw.sqlite3_get_autocommit(Db.Handle) == 0 ? "1" : "0");
                // Always 0 here, unlike SQL Server, where @@ERROR holds the error number of the
                // last statement.
                case "ERROR": return new Tok('N', "0");
                case "VERSION": return new Tok('S', "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (stand-in on SQLite)");
                case "SERVERNAME": case "SERVICENAME": return new Tok('S', "127.0.0.1");
                case "LANGUAGE": return new Tok('S', "polski");
            }
            return new Tok('W', "NULL");
        }

        public string Info(string name)
        {
            switch (name)
            {
                case "HOST_ID": return hostPid.ToString(Inv);
                case "HOST_NAME": return Host;
                case "DB_NAME": return Database;
                case "APP_NAME": return App;
                // Every session is user dbo here; SQL Server returns the database user that the
                // login maps to.
                case "USER_NAME": return "dbo";
            }
            return Login;
        }

        // ---- SQLite functions for the rewritten T-SQL ----------------------------------------

        void Register(SqliteConnection db)
        {
            db.CreateFunction("tsql_getdate", () => FormatDate(DateTime.Now));
            db.CreateFunction("tsql_convert", (object[] a) => Convert(ToText(a[0]), N(a[1]), a.Length > 2 && N(a[2]) != null ? (int?)System.Convert.ToInt32(ToNumber(a[2])) : null));
            db.CreateFunction("tsql_plus", (object a, object b) => Plus(N(a), N(b), 1));
            db.CreateFunction("tsql_minus", (object a, object b) => Plus(N(a), N(b), -1));
            db.CreateFunction("tsql_len", (object a) => N(a) == null ? null : (object)(long)ToText(a).TrimEnd(' ').Length);
            // Matching ignores case here whatever the collation, while SQL Server follows the
            // collation of the inputs.
            db.CreateFunction("tsql_charindex", (object[] a) => N(a[0]) == null || N(a[1]) == null ? null : (object)(long)(ToText(a[1]).IndexOf(ToText(a[0]), a.Length > 2 ? Math.Max(0, System.Convert.ToInt32(ToNumber(a[2])) - 1) : 0, StringComparison.OrdinalIgnoreCase) + 1));
            db.CreateFunction("tsql_set", (string name, object v) => { Assign(name, N(v)); return N(v); });
            db.CreateFunction("tsql_get", (string name) => Get(name));
            db.CreateFunction("year", (object d) => ToDate(N(d))?.Year);
            db.CreateFunction("month", (object d) => ToDate(N(d))?.Month);
            db.CreateFunction("day", (object d) => ToDate(N(d))?.Day);
            // Gives 0 for every object and property here; SQL Server looks the property up and
            // returns NULL for invalid input.
            db.CreateFunction("objectproperty", (object id, object p) => 0L);
            db.CreateFunction("suser_sname", () => Login);
            db.CreateFunction("connectionproperty", (string name) => name == "client_net_address" ? remote.Address.ToString()
                : name == "local_net_address" ? local.Address.ToString() : name == "local_tcp_port" ? (object)(long)local.Port
                : name == "net_transport" ? "TCP" : name == "protocol_type" ? "TSQL" : name == "auth_scheme" ? "SQL" : null);
            db.CreateFunction("tsql_dbname", () => Database);
        }

        static object N(object v) => v is DBNull ? null : v;

        static object Plus(object a, object b, int sign)
        {
            if (a == null || b == null) return null;
            // Two strings are not always joined here: '2020-01-01' + '1' becomes a date one day
            // later, while SQL Server concatenates any two strings, giving '2020-01-011'.
            if (sign > 0 && a is string sa && b is string sb && (ToDate(sa) == null || !IsNumber(sb))) return sa + sb;
            DateTime? da = a is string ? ToDate(a) : null;
            if (da != null && IsNumber(b)) return FormatDate(da.Value.AddDays(sign * System.Convert.ToDouble(ToNumber(b), Inv)));
            if (da != null && sign < 0 && ToDate(b) is DateTime db) return (da.Value - db).TotalDays;
            // A number plus a non-numeric string is concatenated here, so 'a' + 1 gives 'a1'; SQL
            // Server converts the string to int and fails with error 245.
            if (!IsNumber(a) || !IsNumber(b)) return sign > 0 ? ToText(a) + ToText(b) : throw new SqlError(8114, "Error converting data type varchar to numeric.");
            object x = ToNumber(a), y = ToNumber(b);
            if (x is long lx && y is long ly) return lx + sign * ly;
            return System.Convert.ToDouble(x, Inv) + sign * System.Convert.ToDouble(y, Inv);
        }

        // ---- values ---------------------------------------------------------------------------

        public static string FormatDate(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        static bool IsNumber(object v) => v is long || v is double || v is int || v is decimal || (v is string s && double.TryParse(s, NumberStyles.Float, Inv, out _));

        public static object ToNumber(object v)
        {
            switch (v)
            {
                case null: return null;
                case bool b: return b ? 1L : 0L;
                case string s:
                    if (long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out long l)) return l;
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out double d)) return d;
                    if (ToDate(s) is DateTime dt) return (dt - new DateTime(1900, 1, 1)).TotalDays;
                    throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
                case int i: return (long)i;
                case short sh: return (long)sh;
                case byte by: return (long)by;
                case decimal m: return (double)m;
                case float f: return (double)f;
            }
            return v;
        }

        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return null;
                case double d: return d.ToString("0.##########", Inv);
                case byte[] b: return System.Text.Encoding.UTF8.GetString(b);
                case IFormattable f: return f.ToString(null, Inv);
            }
            return v.ToString();
        }

        static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "dd.MM.yyyy", "yyyyMMdd HH:mm:ss" };

        public static DateTime? ToDate(object v)
        {
            if (v is DateTime dt) return dt;
            if (v is string s && DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.None, out DateTime d)) return d;
            return null;
        }

        static object ToDb(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                case DateTime d: return FormatDate(d);
                case decimal m: return (double)m;
                case Guid g: return g.ToString();
                case int i: return (long)i;
                case short s: return (long)s;
                case byte by: return (long)by;
                case float f: return (double)f;
            }
            return v;
        }

        /// <summary>CONVERT(type, value[, style]) and the conversion of values to declared types.</summary>
        public static object Convert(string type, object v, int? style = null)
        {
            if (v == null || type == null) return v;
            string t = type.ToLowerInvariant().Replace(" ", "");
            string bt = Regex.Replace(t, "\\(.*", "");
            switch (bt)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit":
                    {
                        object n = ToNumber(v);
                        long l = n is double d ? (long)Math.Truncate(d) : System.Convert.ToInt64(n, Inv);
                        return bt == "bit" ? (l != 0 ? 1L : 0L) : l;
                    }
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    {
                        object n = ToNumber(v);
                        double d = System.Convert.ToDouble(n, Inv);
                        var sc = Regex.Match(t, "\\(\\d+,(\\d+)\\)");
                        if (sc.Success) d = Math.Round(d, int.Parse(sc.Groups[1].Value));
                        else if (bt == "decimal" || bt == "numeric") d = Math.Round(d);
                        return d;
                    }
                case "datetime": case "date": case "smalldatetime": case "datetime2":
                    {
                        DateTime d;
                        if (v is long || v is double) d = new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v, Inv));
                        else if (style == 104 && DateTime.TryParseExact(ToText(v), "dd.MM.yyyy", Inv, DateTimeStyles.None, out var d104)) d = d104;
                        else d = ToDate(v) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                        return FormatDate(bt == "date" ? d.Date : d);
                    }
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "xml": case "sysname":
                    {
                        string s;
                        DateTime? d = v is string ? null : ToDate(v);
                        if (v is string str && style != null) d = ToDate(str);
                        if (d != null && style != null)
                        {
                            // Styles not listed here fall back to "yyyy-MM-dd HH:mm:ss"; in SQL
                            // Server, style 0, for example, gives "mon dd yyyy hh:miAM".
                            string f = style == 112 ? "yyyyMMdd" : style == 104 ? "dd.MM.yyyy" : style == 103 ? "dd/MM/yyyy" : style == 108 ? "HH:mm:ss"
                                : style == 23 ? "yyyy-MM-dd" : style == 121 || style == 126 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss";
                            s = d.Value.ToString(f, Inv);
                        }
                        else s = ToText(v);
                        // A string type with no length is not cut here, while SQL Server's CONVERT
                        // and CAST give varchar without a length a default of 30 characters.
                        var len = Regex.Match(t, "\\((\\d+)\\)");
                        if (len.Success && s.Length > int.Parse(len.Groups[1].Value)) s = s.Substring(0, int.Parse(len.Groups[1].Value));
                        return s;
                    }
                case "varbinary": case "binary": case "image":
                    return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(ToText(v));
                case "uniqueidentifier": return ToText(v);
            }
            return v;
        }
    }
}
