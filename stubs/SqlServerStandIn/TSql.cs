// Stand-in for SQL Server, for local runs and tests only (not a product part): rewrites the T-SQL
// forms that the project and Entity Framework 6 send into MariaDB SQL. Only those forms; this is
// no general T-SQL translator.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Lex cuts a batch into tokens (brackets, double quotes and backticks yield the bare name;
    /// comments become a single space), Split groups them into statements at top-level ';' or at a
    /// keyword that opens a new statement, and Translate rewrites one such group. Translate walks
    /// the tokens once, turning quoted names into backticks, dropping the dbo prefix, mapping
    /// variables through the callbacks, and rewriting CAST. It turns TOP into a LIMIT that it emits
    /// at the closing parenthesis of the same nesting level, or at the end.
    /// </summary>
    static class TSql
    {
        public enum T { Ws, Word, Quoted, Str, Num, Var, Sys, Op }
        public struct Tok
        {
            public T K; public string S; public string U; // U: upper-case text of words
            public override string ToString() => S;
        }

        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>(); int i = 0, n = s.Length;
            void Add(T k, string t) => r.Add(new Tok { K = k, S = t, U = k == T.Word ? t.ToUpperInvariant() : t });
            while (i < n)
            {
                char c = s[i]; int st = i;
                if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; Add(T.Ws, s.Substring(st, i - st)); }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; Add(T.Ws, " "); }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; Add(T.Ws, " "); }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    int b = i++;
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i += 2; else break; } else i++; }
                    i = Math.Min(i + 1, n); Add(T.Str, s.Substring(b, i - b));
                }
                else if (c == '[' || c == '"' || c == '`')
                {
                    char close = c == '[' ? ']' : c; var sb = new StringBuilder(); i++;
                    while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; } else break; } else sb.Append(s[i++]); }
                    i++; Add(T.Quoted, sb.ToString());
                }
                else if (c == '@')
                {
                    bool sys = i + 1 < n && s[i + 1] == '@'; i += sys ? 2 : 1;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    Add(sys ? T.Sys : T.Var, s.Substring(st, i - st));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                    Add(T.Num, s.Substring(st, i - st));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    Add(T.Word, s.Substring(st, i - st));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    int len = two == "<=" || two == ">=" || two == "<>" || two == "!=" ? 2 : 1;
                    i += len; Add(T.Op, s.Substring(st, len));
                }
            }
            return r;
        }

        /// <summary>Splits a batch into statements: at ';' and where a new statement plainly starts
        /// (T-SQL needs no separator, e.g. EF's "INSERT ... VALUES (...)\nSELECT ...").</summary>
        public static List<List<Tok>> Split(List<Tok> toks)
        {
            var res = new List<List<Tok>>(); var cur = new List<Tok>();
            int depth = 0; string first = null, prev = null; bool body = false;
            void Flush() { if (cur.Any(t => t.K != T.Ws)) res.Add(cur); cur = new List<Tok>(); first = null; prev = null; body = false; }
            foreach (var t in toks)
            {
                if (t.K == T.Op && t.S == "(") depth++;
                if (t.K == T.Op && t.S == ")") depth--;
                if (depth == 0 && t.K == T.Op && t.S == ";") { Flush(); continue; }
                if (depth == 0 && t.K == T.Word)
                {
                    if (first != null && Starts(t.U, first, prev, body)) Flush();
                    if (first == null) first = t.U;
                    else if (t.U == "VALUES" || t.U == "SELECT" || t.U == "DEFAULT") body = true;
                }
                cur.Add(t);
                if (t.K != T.Ws) prev = t.U;
            }
            Flush();
            return res;
        }

        static bool Starts(string u, string first, string prev, bool body)
        {
            if (first == "CREATE" || first == "ALTER" || prev == "ON" || prev == "FOR") return false;
            switch (u)
            {
                case "SELECT":
                    if (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT") return false;
                    return !((first == "INSERT" || first == "WITH") && !body);
                case "INSERT": case "UPDATE": case "DELETE": return !(first == "WITH" && !body);
                case "SET": return first != "UPDATE" && prev != "CHARACTER" && prev != "TRANSACTION";
                case "DECLARE": case "EXEC": case "EXECUTE": case "TRUNCATE": case "COMMIT": case "ROLLBACK": case "SAVE":
                case "BEGIN": case "DROP": case "CREATE": case "ALTER": case "PRINT": case "USE":
                    return true;
            }
            return false;
        }

        public static string Words(List<Tok> st) => string.Join(" ", st.Where(t => t.K != T.Ws).Select(t => t.K == T.Word ? t.U : t.S));

        /// <summary>Rewrites one statement. vars maps a T-SQL variable (with @, any case) to its
        /// MySqlConnector name or returns null to keep it; sys answers @@NAME.</summary>
        public static string Translate(List<Tok> ts, Func<string, string> vars, Func<string, string> sys)
        {
            var sb = new StringBuilder();
            var limits = new Stack<string>(); limits.Push(null);
            bool isDelete = false;
            int Next(int i) { i++; while (i < ts.Count && ts[i].K == T.Ws) i++; return i; }
            int Close(int open) { int d = 0; for (int j = open; j < ts.Count; j++) { if (ts[j].S == "(" && ts[j].K == T.Op) d++; else if (ts[j].S == ")" && ts[j].K == T.Op && --d == 0) return j; } return ts.Count - 1; }
            string Sub(int from, int to) => Translate(ts.GetRange(from, Math.Max(0, to - from)), vars, sys);
            string prevSig = null;

            for (int i = 0; i < ts.Count; i++)
            {
                var t = ts[i];
                int nx = Next(i);
                var next = nx < ts.Count ? ts[nx] : default(Tok);
                bool call = next.K == T.Op && next.S == "(";
                switch (t.K)
                {
                    case T.Ws: sb.Append(t.S); continue;
                    case T.Str: sb.Append(t.S); break;
                    case T.Quoted:
                        if (t.S.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next.S == ".") { i = nx; continue; }
                        sb.Append('`').Append(t.S.Replace("`", "``")).Append('`'); break;
                    case T.Var: sb.Append(vars(t.S) ?? t.S); break;
                    case T.Sys: sb.Append(sys(t.S.Substring(2).ToUpperInvariant()) ?? t.S); break;
                    case T.Op:
                        if (t.S == "(") limits.Push(null);
                        else if (t.S == ")" && limits.Count > 1) { var l = limits.Pop(); if (l != null) sb.Append(" LIMIT ").Append(l).Append(' '); }
                        sb.Append(t.S); break;
                    case T.Word:
                        if (t.U == "DBO" && next.S == ".") { i = nx; continue; }
                        if (t.U == "DELETE" && prevSig == null) { isDelete = true; sb.Append("DELETE"); if (next.U != "FROM" && next.U != "TOP") sb.Append(" FROM"); break; }
                        if (t.U == "TOP" && (prevSig == "SELECT" || prevSig == "DISTINCT" || prevSig == "ALL" || prevSig == "UPDATE" || isDelete && prevSig == "DELETE"))
                        {
                            string lim; int end;
                            if (call) { end = Close(nx); lim = Sub(nx + 1, end).Trim(); }
                            else { end = nx; lim = next.K == T.Var ? vars(next.S) ?? next.S : next.S; }
                            int a = Next(end);
                            // TOP n PERCENT and TOP n WITH TIES are both consumed into a plain
                            // LIMIT n, unlike SQL Server, which returns that percentage of the
                            // rows or adds the rows tied with the last one; so TOP 10 PERCENT
                            // gives LIMIT 10.
                            if (a < ts.Count && ts[a].U == "PERCENT") end = a;
                            else if (a < ts.Count && ts[a].U == "WITH" && Next(a) < ts.Count && ts[Next(a)].U == "TIES") end = Next(a);
                            limits.Pop(); limits.Push(lim);
                            if (isDelete && prevSig == "DELETE" && Next(end) < ts.Count && ts[Next(end)].U != "FROM") sb.Append(" FROM");
                            i = end; continue;
                        }
                        if (call && t.U == "SCOPE_IDENTITY") { sb.Append("LAST_INSERT_ID"); break; }
                        if (call && t.U == "SERVERPROPERTY")
                        {
                            int end = Close(nx);
                            string what = string.Concat(ts.GetRange(nx + 1, end - nx - 1).Where(x => x.K == T.Str).Select(x => x.S)).Trim('\'').ToUpperInvariant();
                            // SERVERPROPERTY gives fixed values here for EngineEdition,
                            // ProductVersion and Edition, and NULL for every other property, where
                            // SQL Server reports the running server's own values, including for
                            // valid names outside these three.
                            sb.Append(what == "ENGINEEDITION" ? "3" : what == "PRODUCTVERSION" ? "'11.0.3128.0'" : what == "EDITION" ? "'Standard Edition (64-bit)'" : "NULL");
                            i = end; prevSig = ")"; continue;
                        }
                        if (call && t.U == "CAST")
                        {
                            int end = Close(nx), d = 0, asAt = -1;
                            for (int j = nx + 1; j < end; j++)
                            {
                                if (ts[j].S == "(") d++; else if (ts[j].S == ")") d--;
                                else if (d == 0 && ts[j].U == "AS") asAt = j;
                            }
                            if (asAt > 0)
                            {
                                string expr = Sub(nx + 1, asAt);
                                string type = string.Concat(ts.GetRange(asAt + 1, end - asAt - 1).Where(x => x.K != T.Ws).Select(x => x.U ?? x.S));
                                sb.Append(CastTo(expr, type));
                                i = end; prevSig = ")"; continue;
                            }
                        }
                        sb.Append(t.S); break;
                    default: sb.Append(t.S); break;
                }
                prevSig = t.K == T.Word ? t.U : t.S;
            }
            while (limits.Count > 0) { var l = limits.Pop(); if (l != null) sb.Append(" LIMIT ").Append(l); }
            return sb.ToString();
        }

        /// <summary>CAST(x AS bit) answers DECIMAL(1,0): the stand-in types such a column as bit.</summary>
        static string CastTo(string expr, string type)
        {
            string bare = type.Split('(')[0], args = type.Length > bare.Length ? type.Substring(bare.Length) : "";
            switch (bare)
            {
                case "BIT": return "CAST((" + expr + ")<>0 AS DECIMAL(1,0))";
                case "INT": case "INTEGER": case "BIGINT": case "SMALLINT": case "TINYINT": return "CAST(" + expr + " AS SIGNED)";
                case "NVARCHAR": case "VARCHAR": case "NCHAR": case "CHAR": case "NTEXT": case "TEXT": case "SYSNAME": case "UNIQUEIDENTIFIER":
                    return "CAST(" + expr + " AS CHAR" + (args.Contains("MAX") || args == "" ? "" : args) + ")";
                // All four date-time types become DATETIME(3), with milliseconds and no offset,
                // whereas SQL Server's datetime2 and datetimeoffset keep up to 100-nanosecond
                // precision and datetimeoffset keeps its time-zone offset.
                case "DATETIME": case "DATETIME2": case "SMALLDATETIME": case "DATETIMEOFFSET": return "CAST(" + expr + " AS DATETIME(3))";
                case "FLOAT": return "CAST(" + expr + " AS DOUBLE)";
                case "REAL": return "CAST(" + expr + " AS FLOAT)";
                case "MONEY": return "CAST(" + expr + " AS DECIMAL(19,4))";
                case "NUMERIC": return "CAST(" + expr + " AS DECIMAL" + args + ")";
                case "VARBINARY": case "BINARY": case "IMAGE": return "CAST(" + expr + " AS BINARY)";
                default: return "CAST(" + expr + " AS " + type + ")";
            }
        }
    }
}
