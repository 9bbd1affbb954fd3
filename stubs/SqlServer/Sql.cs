// Part of the SQL Server stand-in: reads T-SQL into statements and rewrites the T-SQL forms the
// programs use into SQLite's dialect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    /// <summary>A token: W word, Q quoted name, S string, N number, V @variable, G @@global, O operator.</summary>
    class Tok
    {
        public char K;
        public string T;
        public Tok(char k, string t) { K = k; T = t; }
        public bool Is(string word) => (K == 'W' || K == 'Q') && string.Equals(T, word, StringComparison.OrdinalIgnoreCase);
        public bool Op(string op) => K == 'O' && T == op;
        public override string ToString() => K == 'S' ? "'" + T.Replace("'", "''") + "'" : K == 'Q' ? "\"" + T.Replace("\"", "\"\"") + "\"" : K == 'V' ? "@" + T.ToLowerInvariant() : T;
    }

    abstract class Stmt { }
    class SimpleStmt : Stmt { public List<Tok> T; }
    class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }

    static class Sql
    {
        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "BEGIN", "END", "DECLARE", "SET", "EXEC", "EXECUTE",
            "RETURN", "USE", "PRINT", "COMMIT", "ROLLBACK", "WHILE", "TRUNCATE" };
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "WHERE", "AND", "OR", "NOT", "ON", "WHEN", "THEN", "ELSE", "CASE", "SET", "BY", "HAVING", "FROM",
            "IN", "LIKE", "BETWEEN", "IS", "RETURN", "VALUES", "AS", "DISTINCT", "TOP", "JOIN", "END", "ORDER", "GROUP",
            "UNION", "ASC", "DESC", "INNER", "LEFT", "RIGHT", "CROSS", "FULL", "OUTER", "LIMIT", "INTO", "COLLATE",
            "ESCAPE", "ALL", "EXISTS", "INSERT", "UPDATE", "DELETE", "EXCEPT", "INTERSECT", "WITH", "OFFSET" };
        static readonly string[] Hints = { "NOLOCK", "READUNCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "NOWAIT", "READPAST", "TABLOCK", "XLOCK", "PAGLOCK" };

        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                // The N prefix is dropped, so N'abc' and 'abc' give the same S token. SQL Server
                // types the first as nvarchar and the second as varchar.
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder();
                    // A string with no closing quote ends at the end of the text, whereas SQL
                    // Server reports an unclosed quotation mark.
                    for (i++; i < n; i++)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i++; } else { i++; break; } }
                        else sb.Append(s[i]);
                    }
                    r.Add(new Tok('S', sb.ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i++; } else { i++; break; } }
                        else sb.Append(s[i]);
                    }
                    r.Add(new Tok('Q', sb.ToString()));
                    continue;
                }
                if (c == '@')
                {
                    bool global = i + 1 < n && s[i + 1] == '@';
                    int st = i += global ? 2 : 1;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok(global ? 'G' : 'V', s.Substring(st, i - st)));
                    continue;
                }
                // A 0x binary constant lexes as the number 0 followed by a word. For example, 0x1F
                // gives N "0" and W "x1F", whereas SQL Server reads it as one varbinary constant.
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                        for (i += 2; i < n && char.IsDigit(s[i]); i++) { }
                    r.Add(new Tok('N', s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok('W', s.Substring(st, i - st)));
                    continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" || two == "!<" || two == "!>")
                {
                    r.Add(new Tok('O', two == "!<" ? ">=" : two == "!>" ? "<=" : two));
                    i += 2;
                    continue;
                }
                r.Add(new Tok('O', c.ToString()));
                i++;
            }
            return r;
        }

        public static List<Stmt> Parse(List<Tok> t)
        {
            var list = new List<Stmt>();
            int i = 0;
            while (i < t.Count)
            {
                Stmt s = ParseStatement(t, ref i);
                if (s != null) list.Add(s);
            }
            return list;
        }

        static Stmt ParseStatement(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].Op(";")) i++;
            if (i >= t.Count) return null;
            if (t[i].Is("IF"))
            {
                i++;
                var st = new IfStmt { Cond = Until(t, ref i, true) };
                st.Then = ParseStatement(t, ref i);
                while (i < t.Count && t[i].Op(";")) i++;
                if (i < t.Count && t[i].Is("ELSE")) { i++; st.Else = ParseStatement(t, ref i); }
                return st;
            }
            if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))))
            {
                i++;
                var b = new BlockStmt();
                while (i < t.Count && !t[i].Is("END"))
                {
                    Stmt s = ParseStatement(t, ref i);
                    if (s != null) b.Body.Add(s);
                    while (i < t.Count && t[i].Op(";")) i++;
                }
                i++;
                return b;
            }
            var head = t[i];
            if (head.Is("END") || head.Is("ELSE")) throw new SqlError(156, "Incorrect syntax near the keyword '" + head.T + "'.");
            var r = new List<Tok> { head };
            i++;
            if (head.Is("BEGIN") || head.Is("COMMIT") || head.Is("ROLLBACK"))
            {
                while (i < t.Count && (t[i].Is("TRAN") || t[i].Is("TRANSACTION") || t[i].Is("WORK"))) i++;
                return new SimpleStmt { T = r };
            }
            r.AddRange(Until(t, ref i, false, head));
            return new SimpleStmt { T = r };
        }

        /// <summary>Tokens up to the start of the next statement (at the outer level, outside CASE).</summary>
        static List<Tok> Until(List<Tok> t, ref int i, bool condition, Tok head = null)
        {
            var r = new List<Tok>();
            int depth = 0, cases = 0;
            bool seenSelect = false, seenSet = false;
            for (; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Op("(")) depth++;
                else if (k.Op(")")) depth--;
                else if (depth == 0 && k.Op(";")) break;
                else if (depth == 0 && k.K == 'W')
                {
                    if (k.Is("CASE")) cases++;
                    else if (k.Is("END")) { if (cases == 0) break; cases--; }
                    else if (cases == 0 && Starts.Contains(k.T))
                    {
                        Tok prev = r.Count > 0 ? r[r.Count - 1] : null;
                        bool cont = !condition && head != null && (
                            (k.Is("SELECT") && ((head.Is("INSERT") && !seenSelect) || (prev != null && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")))))
                            || (k.Is("SET") && head.Is("UPDATE") && !seenSet));
                        if (!cont) break;
                        if (k.Is("SET")) seenSet = true;
                    }
                    if (k.Is("SELECT") || k.Is("VALUES")) seenSelect = true;
                }
                r.Add(k);
            }
            return r;
        }

        public static string Text(IEnumerable<Tok> t) => string.Join(" ", t);

        static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].Op("(")) d++;
                else if (t[j].Op(")") && --d == 0) return j;
            }
            throw new SqlError(102, "Incorrect syntax: missing ')'.");
        }

        /// <summary>Splits the tokens between the brackets open..close at commas of that level.</summary>
        public static List<List<Tok>> Args(List<Tok> t, int open, int close)
        {
            var r = new List<List<Tok>> { new List<Tok>() };
            int d = 0;
            for (int j = open + 1; j < close; j++)
            {
                if (t[j].Op("(")) d++;
                if (t[j].Op(")")) d--;
                if (d == 0 && t[j].Op(",")) r.Add(new List<Tok>());
                else r[r.Count - 1].Add(t[j]);
            }
            if (r.Count == 1 && r[0].Count == 0) r.Clear();
            return r;
        }

        /// <summary>Rewrites one T-SQL statement into SQLite text.</summary>
        public static string Rewrite(List<Tok> src, Session s)
        {
            var t = new List<Tok>(src);
            ExpandFunctions(t);
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                bool call = i + 1 < t.Count && t[i + 1].Op("(");
                if ((k.Is("dbo") || k.Is("sys") || k.Is("INFORMATION_SCHEMA")) && i + 2 < t.Count && t[i + 1].Op("."))
                {
                    if (k.Is("dbo")) { t.RemoveRange(i, 2); i--; }
                    else { t[i] = new Tok('W', (k.Is("sys") ? "sys_" : "INFORMATION_SCHEMA_") + t[i + 2].T); t.RemoveRange(i + 1, 2); }
                    continue;
                }
                // Table hints are removed with their brackets and any WITH, so NOLOCK, UPDLOCK and
                // the rest change no locking here as they do in SQL Server.
                if (k.Op("(") && i + 1 < t.Count && Hints.Any(h => t[i + 1].Is(h)))
                {
                    int e = Match(t, i);
                    bool with = i > 0 && t[i - 1].Is("WITH");
                    t.RemoveRange(with ? i - 1 : i, e - i + 1 + (with ? 1 : 0));
                    i -= with ? 2 : 1;
                    continue;
                }
                if (k.K == 'G') { t[i] = s.Global(k.T); continue; }
                if (k.Is("SYSTEM_USER") || k.Is("CURRENT_USER")) { t[i] = new Tok('S', s.Login); continue; }
                if (!call || k.K != 'W') continue;
                string name = k.T.ToUpperInvariant();
                switch (name)
                {
                    case "ISNULL": t[i] = new Tok('W', "IFNULL"); break;
                    case "LEN": t[i] = new Tok('W', "tsql_len"); break;
                    case "CHARINDEX": t[i] = new Tok('W', "tsql_charindex"); break;
                    case "GETDATE": case "GETUTCDATE": case "SYSDATETIME": t[i] = new Tok('W', "tsql_getdate"); break;
                    // SQLite's last_insert_rowid covers the whole connection and gives 0 when
                    // nothing was inserted. SCOPE_IDENTITY is limited to the current scope and
                    // gives NULL in that case.
                    case "SCOPE_IDENTITY": t[i] = new Tok('W', "last_insert_rowid"); break;
                    case "HOST_ID": case "HOST_NAME": case "DB_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "APP_NAME":
                        if (t[i + 2].Op(")")) { t[i] = new Tok('S', s.Info(name)); t.RemoveRange(i + 1, 2); }
                        break;
                    case "CONVERT":
                        {
                            int e = Match(t, i + 1);
                            var a = Args(t, i + 1, e);
                            var nt = new List<Tok> { new Tok('W', "tsql_convert"), new Tok('O', "("), new Tok('S', string.Concat(a[0].Select(x => x.T))) };
                            foreach (var arg in a.Skip(1)) { nt.Add(new Tok('O', ",")); nt.AddRange(arg); }
                            nt.Add(new Tok('O', ")"));
                            t.RemoveRange(i, e - i + 1);
                            t.InsertRange(i, nt);
                            break;
                        }
                    case "CAST":
                        {
                            int e = Match(t, i + 1), d = 0, asAt = -1;
                            for (int j = i + 2; j < e; j++)
                            {
                                if (t[j].Op("(")) d++;
                                if (t[j].Op(")")) d--;
                                if (d == 0 && t[j].Is("AS")) asAt = j;
                            }
                            string type = string.Concat(t.Skip(asAt + 1).Take(e - asAt - 1).Select(x => x.T));
                            var nt = new List<Tok> { new Tok('W', "tsql_convert"), new Tok('O', "("), new Tok('S', type), new Tok('O', ",") };
                            nt.AddRange(t.Skip(i + 2).Take(asAt - i - 2));
                            nt.Add(new Tok('O', ")"));
                            t.RemoveRange(i, e - i + 1);
                            t.InsertRange(i, nt);
                            break;
                        }
                }
            }
            Top(t);
            OrderBy(t);
            if (t.Count > 1 && t[0].Is("DELETE")) Delete(t);
            PlusMinus(t);
            return Text(t);
        }

        /// <summary>Puts the bodies of the stand-in's functions in place of their calls.</summary>
        static void ExpandFunctions(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int at = i;
                if ((t[i].Is("dbo")) && i + 2 < t.Count && t[i + 1].Op(".")) at = i + 2;
                if (at + 1 >= t.Count || !t[at + 1].Op("(") || (t[at].K != 'W' && t[at].K != 'Q')) continue;
                if (!Procedures.Functions.TryGetValue(t[at].T, out var fn)) continue;
                int e = Match(t, at + 1);
                var args = Args(t, at + 1, e);
                var body = new List<Tok> { new Tok('O', "(") };
                foreach (var b in Lex(fn.Sql))
                {
                    if (b.K == 'V' && int.TryParse(b.T, out int n))
                    {
                        body.Add(new Tok('O', "("));
                        body.AddRange(n <= args.Count ? args[n - 1] : new List<Tok> { new Tok('W', "NULL") });
                        body.Add(new Tok('O', ")"));
                    }
                    else body.Add(b);
                }
                body.Add(new Tok('O', ")"));
                bool alias = fn.Table && !(e + 1 < t.Count && (t[e + 1].Is("AS") || (t[e + 1].K == 'W' && !Keywords.Contains(t[e + 1].T)) || t[e + 1].K == 'Q'));
                if (alias) body.Add(new Tok('Q', t[at].T));
                t.RemoveRange(i, e - i + 1);
                t.InsertRange(i, body);
                i--;
            }
        }

        /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n at the end of that query.</summary>
        static void Top(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("TOP") || i == 0 || !(t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT"))) continue;
                int end = i + 2;
                var n = new List<Tok>();
                if (t[i + 1].Op("(")) { end = Match(t, i + 1) + 1; n.AddRange(t.Skip(i + 2).Take(end - i - 3)); }
                else n.Add(t[i + 1]);
                t.RemoveRange(i, end - i);
                int d = 0, j = i;
                for (; j < t.Count; j++)
                {
                    if (t[j].Op("(")) d++;
                    if (t[j].Op(")") && --d < 0) break;
                    if (d == 0 && t[j].Op(";")) break;
                }
                n.Insert(0, new Tok('W', "LIMIT"));
                t.InsertRange(j, n);
            }
        }

        /// <summary>ORDER BY NAME, where the select list has x.NAME, becomes ORDER BY x.NAME (T-SQL binds it to
        /// the output column; SQLite would find it ambiguous when two joined tables have NAME).</summary>
        static void OrderBy(List<Tok> t)
        {
            int sel = t.FindIndex(k => k.Is("SELECT")), order = -1, from = -1, d = 0;
            if (sel < 0) return;
            for (int j = sel; j < t.Count; j++)
            {
                if (t[j].Op("(")) d++;
                if (t[j].Op(")")) d--;
                if (d == 0 && t[j].Is("FROM") && from < 0) from = j;
                if (d == 0 && t[j].Is("ORDER") && j + 1 < t.Count && t[j + 1].Is("BY")) order = j + 2;
            }
            if (order < 0 || from < 0) return;
            var qualified = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in Args(t, sel, from))
                if (item.Count == 3 && item[1].Op(".") && item[2].K != 'O')
                    qualified[item[2].T] = item;
            for (int j = order; j < t.Count; j++)
                if ((t[j].K == 'W' || t[j].K == 'Q') && !t[j - 1].Op(".") && !(j + 1 < t.Count && (t[j + 1].Op(".") || t[j + 1].Op("(")))
                    && qualified.TryGetValue(t[j].T, out var q))
                {
                    t.RemoveAt(j);
                    t.InsertRange(j, q);
                    j += 2;
                }
        }

        /// <summary>DELETE t WHERE ..., DELETE t FROM ... JOIN ... into SQLite's DELETE FROM.</summary>
        static void Delete(List<Tok> t)
        {
            int at = t[1].Is("FROM") ? 2 : 1;
            int from = -1, d = 0;
            for (int j = at + 1; j < t.Count; j++)
            {
                if (t[j].Op("(")) d++;
                if (t[j].Op(")")) d--;
                if (d == 0 && t[j].Is("FROM")) { from = j; break; }
            }
            if (from < 0)
            {
                if (at == 1) t.Insert(1, new Tok('W', "FROM"));
                return;
            }
            string target = t[at].T, table = target, alias = target;
            d = 0;
            for (int j = from + 1; j < t.Count; j++)
            {
                if (t[j].Op("(")) d++;
                if (t[j].Op(")")) d--;
                if (d != 0 || (t[j].K != 'W' && t[j].K != 'Q') || Keywords.Contains(t[j].T) && t[j].K == 'W') continue;
                if (!(t[j - 1].Is("FROM") || t[j - 1].Is("JOIN") || t[j - 1].Op(","))) continue;
                int a = j + 1 < t.Count && t[j + 1].Is("AS") ? j + 2 : j + 1;
                string al = a < t.Count && (t[a].K == 'Q' || (t[a].K == 'W' && !Keywords.Contains(t[a].T))) ? t[a].T : t[j].T;
                if (string.Equals(t[j].T, target, StringComparison.OrdinalIgnoreCase) || string.Equals(al, target, StringComparison.OrdinalIgnoreCase))
                {
                    table = t[j].T; alias = al;
                    break;
                }
            }
            var r = new List<Tok> { new Tok('W', "DELETE"), new Tok('W', "FROM"), new Tok('Q', table), new Tok('W', "WHERE"), new Tok('W', "rowid"),
                new Tok('W', "IN"), new Tok('O', "("), new Tok('W', "SELECT"), new Tok('Q', alias), new Tok('O', "."), new Tok('W', "rowid") };
            r.AddRange(t.Skip(from));
            r.Add(new Tok('O', ")"));
            t.Clear();
            t.AddRange(r);
        }

        static bool Primary(Tok k) => k.K == 'N' || k.K == 'S' || k.K == 'V' || k.K == 'Q' || k.Op(")") || (k.K == 'W' && (!Keywords.Contains(k.T) || k.Is("END")));

        /// <summary>T-SQL's + (numbers, text, dates) and - (numbers, dates) become tsql_plus / tsql_minus calls.</summary>
        static void PlusMinus(List<Tok> t)
        {
            while (true)
            {
                int op = -1;
                for (int i = 1; i < t.Count - 1; i++)
                    if ((t[i].Op("+") || t[i].Op("-")) && Primary(t[i - 1])) { op = i; break; }
                if (op < 0) return;
                int l = op - 1;
                while (l >= 0)
                {
                    var k = t[l];
                    if (k.Op(")"))
                    {
                        int d = 0;
                        for (; l >= 0; l--) { if (t[l].Op(")")) d++; if (t[l].Op("(") && --d == 0) break; }
                    }
                    else if (k.Is("END"))
                    {
                        int d = 0;
                        for (; l >= 0; l--) { if (t[l].Is("END")) d++; if (t[l].Is("CASE") && --d == 0) break; }
                    }
                    else if (k.K == 'O' && k.T != "*" && k.T != "/" && k.T != "%" && k.T != ".") break;
                    else if (k.K == 'W' && Keywords.Contains(k.T)) break;
                    l--;
                }
                l++;
                int r = op + 1;
                if (r < t.Count && (t[r].Op("-") || t[r].Op("+"))) r++;
                Tok last = null;
                while (r < t.Count)
                {
                    var k = t[r];
                    if (k.Op("("))
                    {
                        int e = Match(t, r);
                        r = e + 1; last = t[e];
                        continue;
                    }
                    if (k.Is("CASE"))
                    {
                        int d = 0;
                        for (; r < t.Count; r++) { if (t[r].Is("CASE")) d++; if (t[r].Is("END") && --d == 0) break; }
                        last = t[r++];
                        continue;
                    }
                    if (k.K == 'O' && k.T != "*" && k.T != "/" && k.T != "%" && k.T != ".") break;
                    if (k.K == 'W' && Keywords.Contains(k.T)) break;
                    if (last != null && Primary(last) && !last.Op(".") && (k.K == 'W' || k.K == 'Q') && !(r > 0 && t[r - 1].Op("."))) break;
                    last = k; r++;
                }
                var nt = new List<Tok> { new Tok('W', t[op].T == "+" ? "tsql_plus" : "tsql_minus"), new Tok('O', "(") };
                nt.AddRange(t.Skip(l).Take(op - l));
                nt.Add(new Tok('O', ","));
                nt.AddRange(t.Skip(op + 1).Take(r - op - 1));
                nt.Add(new Tok('O', ")"));
                t.RemoveRange(l, r - l);
                t.InsertRange(l, nt);
            }
        }
    }
}
