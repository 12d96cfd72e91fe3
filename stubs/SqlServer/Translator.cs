// Stand-in for SQL Server (TDS server forwarding to PostgreSQL): rewrites the T-SQL dialect the SIC
// program sends into PostgreSQL. Token based: split a batch into statements, classify each one
// (procedure call, transaction, declare, variable-assigning select, session option ...) and rewrite
// expressions (isnull, top, convert, datepart, like, [names], 'aliases', three-part names, @params).
using System.Text;

namespace SqlServerStandIn;

enum K { Ws, Str, Ident, QIdent, Num, Param, Op, Raw }

class Tok(K kind, string text)
{
    public K Kind = kind;
    public string Text = text;   // Str: unescaped value; QIdent: name without brackets; others: as written
    public string Low => Text.ToLowerInvariant();
    public bool Is(string word) => Kind == K.Ident && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == K.Op && Text == op;
    public override string ToString() => Text;
}

/// <summary>A statement ready to run: SQL text with $n placeholders and the @names bound to them.</summary>
record PgSql(string Sql, List<string> Params, HashSet<string>? Names = null, bool Untyped = false);

/// <summary>Argument of a procedure call: a named or positional literal, variable or null.</summary>
record ProcArg(string? Name, string? Literal, string? Var);

static class Translator
{
    // ---------------------------------------------------------------- tokenizer
    public static List<Tok> Tokenize(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            // A block comment ends at the first closing marker, so nested block comments are not
            // supported, unlike SQL Server, which allows a block comment inside another.
            if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; r.Add(new Tok(K.Ws, " ")); }
            else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; r.Add(new Tok(K.Ws, " ")); }
            else if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; r.Add(new Tok(K.Ws, " ")); }
            else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'' && (i == 0 || !IsWordChar(s[i - 1]))))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder(); i++;
                while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                r.Add(new Tok(K.Str, sb.ToString()));
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                r.Add(new Tok(K.QIdent, sb.ToString()));
            }
            else if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                int st = i + 2; i = st; while (i < n && Uri.IsHexDigit(s[i])) i++;
                r.Add(new Tok(K.Raw, $"'\\x{s[st..i]}'::bytea"));
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int st = i; while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                r.Add(new Tok(K.Num, s[st..i]));
            }
            else if (c == '@') { int st = i; i++; while (i < n && (IsWordChar(s[i]) || s[i] == '@')) i++; r.Add(new Tok(K.Param, s[st..i])); }
            else if (IsWordChar(c) && !char.IsDigit(c)) { int st = i; while (i < n && IsWordChar(s[i])) i++; r.Add(new Tok(K.Ident, s[st..i])); }
            else
            {
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two is "<>" or "!=" or ">=" or "<=" or "!<" or "!>") { r.Add(new Tok(K.Op, two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; }
                else { r.Add(new Tok(K.Op, c.ToString())); i++; }
            }
        }
        return r;
    }

    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    // ---------------------------------------------------------------- statement split
    static readonly HashSet<string> StmtStart = new(StringComparer.OrdinalIgnoreCase)
    { "select", "insert", "update", "delete", "exec", "execute", "set", "declare", "begin", "commit", "rollback", "revert", "use", "print", "truncate" };

    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var res = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0;
        string first = ""; Tok? prev = null;
        void Flush() { if (cur.Any(t => t.Kind != K.Ws)) res.Add(cur); cur = new(); first = ""; prev = null; }
        foreach (var t in toks)
        {
            if (t.IsOp("(")) depth++;
            if (t.IsOp(")")) depth--;
            if (depth == 0 && t.IsOp(";")) { Flush(); continue; }
            if (depth == 0 && t.Kind == K.Ident && StmtStart.Contains(t.Text) && first != "" && !(first is "create" or "alter" or "with" or "if" or "while"))
            {
                string w = t.Low, p = prev?.Low ?? "";
                bool split = w switch
                {
                    "select" => first != "insert" && p is not ("union" or "all" or "except" or "intersect" or "(" ),
                    "set" => first != "update",
                    "begin" or "commit" or "rollback" => true,
                    "exec" or "execute" => first != "insert",
                    "update" or "delete" or "insert" => true,
                    _ => true,
                };
                if (split) Flush();
            }
            if (t.Kind != K.Ws) { if (first == "") first = t.Kind == K.Ident ? t.Low : "?"; prev = t; }
            cur.Add(t);
        }
        Flush();
        return res;
    }

    public static List<Tok> Sig(List<Tok> t) => t.Where(x => x.Kind != K.Ws).ToList();

    // ---------------------------------------------------------------- procedure call: exec [@rc=] name args
    public static (string Name, List<ProcArg> Args) ParseExec(List<Tok> sig)
    {
        int i = 1;
        if (i + 1 < sig.Count && sig[i].Kind == K.Param && sig[i + 1].IsOp("=")) i += 2;
        var parts = new List<string>();
        while (i < sig.Count && (sig[i].Kind is K.Ident or K.QIdent))
        {
            parts.Add(sig[i].Text); i++;
            if (i < sig.Count && sig[i].IsOp(".")) { i++; while (i < sig.Count && sig[i].IsOp(".")) { parts.Add("dbo"); i++; } } else break;
        }
        var args = new List<ProcArg>();
        while (i < sig.Count)
        {
            string? name = null;
            if (sig[i].Kind == K.Param && i + 1 < sig.Count && sig[i + 1].IsOp("=")) { name = sig[i].Text; i += 2; }
            var sb = new StringBuilder(); string? lit = null, var = null; bool isDefault = false;
            for (; i < sig.Count && !sig[i].IsOp(","); i++)
            {
                var t = sig[i];
                if (t.Is("output") || t.Is("out")) continue;
                if (t.Kind == K.Param) var = t.Text;
                else if (t.Is("null")) lit = null;
                else if (t.Is("default")) isDefault = true;
                else if (t.Kind == K.Str) lit = t.Text;
                else sb.Append(t.Text);   // numbers, signs
            }
            if (sb.Length > 0) lit = sb.ToString();
            i++;
            // A DEFAULT argument is left out of the list entirely, so a positional argument after
            // it moves up one place, whereas SQL Server keeps every positional argument in its own
            // slot.
            if (!isDefault) args.Add(new ProcArg(name, lit, var));
        }
        return (ProcName(parts), args);
    }

    public static string ProcName(List<string> parts)
    {
        if (parts.Count >= 3) parts = new List<string> { parts[0].Equals("datoscomunes", StringComparison.OrdinalIgnoreCase) ? "datoscomunes" : parts[^2], parts[^1] };
        return string.Join(".", parts.Select(p => "\"" + p.ToLowerInvariant().Replace("\"", "\"\"") + "\""));
    }

    // ---------------------------------------------------------------- expression rewriting
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    { "select","from","where","and","or","not","in","is","null","like","ilike","between","as","on","join","inner","left","right","outer","full",
      "cross","group","order","by","having","union","all","distinct","case","when","then","else","end","exists","asc","desc","top","insert",
      "into","values","update","set","delete","with","any","some","true","false","escape","collate","limit","offset","percent","current_timestamp",
      "session_user","current_user","localtimestamp" };

    /// <summary>Rewrites one T-SQL statement (tokens) to PostgreSQL. Params collects the @names in $n order.</summary>
    public static PgSql ToSql(List<Tok> input, bool ansiNullsOff, Func<string, string?> sysVar)
    {
        var t = Sig(input);
        var pars = new List<string>();
        // three-part names: DatosComunes.dbo.x -> datoscomunes.x, SIC.dbo.x -> dbo.x, db..x
        for (int i = 0; i + 3 < t.Count; i++)
        {
            if (t[i].Kind is not (K.Ident or K.QIdent) || !t[i + 1].IsOp(".")) continue;
            int j = i + 2; string schema;
            if (t[j].IsOp(".")) { schema = "dbo"; j++; }
            else if (t[j].Kind is K.Ident or K.QIdent && j + 2 < t.Count && t[j + 1].IsOp(".") && t[j + 2].Kind is K.Ident or K.QIdent) { schema = t[j].Text; j += 2; }
            else continue;
            if (t[i].Text.Equals("datoscomunes", StringComparison.OrdinalIgnoreCase)) schema = "datoscomunes";
            t.RemoveRange(i, j - i);
            t.InsertRange(i, new[] { new Tok(K.QIdent, schema.ToLowerInvariant()), new Tok(K.Op, ".") });
        }
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            bool call = i + 1 < t.Count && t[i + 1].IsOp("(");
            if (k.Kind == K.Ident && call && !Keywords.Contains(k.Text))
            {
                switch (k.Low)
                {
                    case "isnull": k.Kind = K.Raw; k.Text = "coalesce"; break;
                    case "suser_sname": case "suser_name":
                        if (i + 2 < t.Count && t[i + 2].IsOp(")")) { t.RemoveRange(i + 1, 2); k.Kind = K.Raw; k.Text = "session_user"; }
                        break;
                    case "user_name": if (i + 2 < t.Count && t[i + 2].IsOp(")")) { t.RemoveRange(i + 1, 2); k.Kind = K.Raw; k.Text = "current_user"; } break;
                    case "newid": k.Kind = K.Raw; k.Text = "gen_random_uuid"; break;
                    case "datepart": case "datename": case "dateadd": case "datediff":
                        if (i + 2 < t.Count && t[i + 2].Kind == K.Ident) t[i + 2] = new Tok(K.Str, t[i + 2].Low);
                        break;
                    case "convert": RewriteConvert(t, i); break;
                    case "cast": RewriteCast(t, i); break;
                }
            }
            else if (k.Is("system_user") || k.Is("user")) { k.Kind = K.Raw; k.Text = k.Is("user") ? "current_user" : "session_user"; }
            else if (k.Is("like")) { k.Kind = K.Raw; k.Text = "ilike"; }
            else if (k.Is("top") && i > 0 && (t[i - 1].Is("select") || t[i - 1].Is("distinct") || t[i - 1].Is("all"))) { RewriteTop(t, i); i--; }
            else if (k.Kind == K.Str && i > 0 && t[i - 1].Is("as")) k.Kind = K.QIdent;
            else if (k.Is("with") && call && i + 2 < t.Count && (t[i + 2].Is("nolock") || t[i + 2].Is("readuncommitted") || t[i + 2].Is("rowlock") || t[i + 2].Is("updlock")))
            { int e = Close(t, i + 1); t.RemoveRange(i, e - i + 1); i--; }
            else if (k.Is("table_name") && i + 2 < t.Count && t[i + 1].IsOp("=") && t[i + 2].Kind == K.Str
                     && t.Any(x => x.Is("information_schema")))
            { t.Insert(i, new Tok(K.Raw, "lower(")); t.Insert(i + 2, new Tok(K.Raw, ")")); t[i + 4] = new Tok(K.Raw, $"lower('{t[i + 4].Text.Replace("'", "''")}')"); i += 4; }
            else if (ansiNullsOff && k.Kind == K.Op && k.Text is "=" or "<>" or "!=" && i + 1 < t.Count && t[i + 1].Is("null"))
            { k.Kind = K.Raw; k.Text = k.Text == "=" ? "is" : "is not"; }
            else if (ansiNullsOff && k.Is("in") && i + 2 < t.Count && t[i + 1].IsOp("(") && t[i + 2].Is("select") && i > 0 && !t[i - 1].Is("not"))
                i = RewriteInNullSafe(t, i);
        }
        // emit
        var allRels = new HashSet<string>(t.Where(x => x.Kind is K.Ident or K.QIdent && Catalog.IsRelation(x.Text)).Select(x => x.Low));
        var aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 1; i < t.Count; i++)
            if (t[i - 1].Is("as") && t[i].Kind is K.Ident or K.QIdent) aliases.TryAdd(t[i].Text, t[i].Text);
        // which tokens name a table: after from/join/update/into, after a comma in a from list, after schema., before .column
        var relPos = new bool[t.Count];
        var aliasRel = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);   // table alias -> table
        var fromStack = new Stack<bool>(); bool inFrom = false;
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; var p1 = i > 0 ? t[i - 1] : null;
            if (k.IsOp("(")) { fromStack.Push(inFrom); inFrom = false; }
            else if (k.IsOp(")") && fromStack.Count > 0) inFrom = fromStack.Pop();
            else if (k.Kind == K.Ident && FromStart.Contains(k.Text)) inFrom = true;
            else if (k.Kind == K.Ident && FromEnd.Contains(k.Text)) inFrom = false;
            relPos[i] = k.Kind is K.Ident or K.QIdent && (i + 1 < t.Count && t[i + 1].IsOp(".")
                || inFrom && p1 != null && (p1.Kind == K.Ident && FromStart.Contains(p1.Text) || p1.IsOp(","))
                || p1 != null && p1.IsOp(".") && i > 1 && t[i - 2].Text.ToLowerInvariant() is "dbo" or "datoscomunes");
            if (inFrom && relPos[i] && Catalog.IsRelation(k.Text))
            {
                int j = i + 1 < t.Count && t[i + 1].Is("as") ? i + 2 : i + 1;
                if (j < t.Count && t[j].Kind == K.Ident && !Keywords.Contains(t[j].Text) && !FromEnd.Contains(t[j].Text)) aliasRel[t[j].Text] = k.Low;
            }
        }
        var sb = new StringBuilder();
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; var p1 = i > 0 ? t[i - 1] : null;
            bool rel = relPos[i];
            var rels = allRels;
            // alias.column: only the columns of that alias's table
            if (p1 != null && p1.IsOp(".") && i > 1 && (aliasRel.TryGetValue(t[i - 2].Text, out var ar) || Catalog.IsRelation(ar = t[i - 2].Low)) && !relPos[i])
                rels = new HashSet<string> { ar };
            string txt = k.Kind switch
            {
                K.Str => "'" + k.Text.Replace("'", "''") + "'",
                K.QIdent or K.Str when p1 != null && p1.Is("as") => Quote(k.Text),
                K.Ident when p1 != null && p1.Is("as") && !Keywords.Contains(k.Text) => Quote(k.Text),
                K.QIdent => Quote(Catalog.Resolve(k.Text, rels, rel) ?? (aliases.TryGetValue(k.Text, out var a1) ? a1 : k.Text)),
                K.Ident when !Keywords.Contains(k.Text) && !(i + 1 < t.Count && t[i + 1].IsOp("(")) =>
                    Catalog.Resolve(k.Text, rels, rel) is string r ? Quote(r) : aliases.TryGetValue(k.Text, out var a2) ? Quote(a2) : k.Text,
                K.Param when k.Text.StartsWith("@@") => sysVar(k.Low) ?? throw new TsqlException(137, $"Must declare the scalar variable \"{k.Text}\"."),
                K.Param => "$" + ParamIndex(pars, k.Low),
                _ => k.Text,
            };
            if (sb.Length > 0 && NeedsSpace(sb[^1], txt)) sb.Append(' ');
            sb.Append(txt);
        }
        // names a result column may legitimately carry (others are PostgreSQL's names for expressions: SQL Server gives none)
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < t.Count; i++)
            if (t[i].Kind is K.QIdent or K.Str || (t[i].Kind == K.Ident && !(i + 1 < t.Count && t[i + 1].IsOp("(")))) names.Add(t[i].Text);
        foreach (var a in aliases.Values) names.Add(a);
        return new PgSql(sb.ToString(), pars, names);
    }

    static readonly HashSet<string> FromStart = new(StringComparer.OrdinalIgnoreCase) { "from", "join", "update", "into" };
    static readonly HashSet<string> FromEnd = new(StringComparer.OrdinalIgnoreCase)
    { "where", "on", "group", "order", "having", "select", "set", "values", "union", "except", "intersect", "using" };

    static int ParamIndex(List<string> pars, string name)
    {
        int ix = pars.IndexOf(name);
        if (ix < 0) { pars.Add(name); ix = pars.Count - 1; }
        return ix + 1;
    }

    static bool NeedsSpace(char last, string next) =>
        next.Length > 0 && !(last is '.' or '(' || next[0] is '.' or ',' or ')' || next.StartsWith("::"));

    public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    /// <summary>Index of the ")" matching the "(" at open.</summary>
    static int Close(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")") && --d == 0) return i; }
        return t.Count - 1;
    }

    /// <summary>Top-level comma-separated pieces between open+1 and close-1, as [start,end) ranges.</summary>
    static List<(int S, int E)> Args(List<Tok> t, int open, int close)
    {
        var r = new List<(int, int)>(); int d = 0, st = open + 1;
        for (int i = open + 1; i < close; i++)
        {
            if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].IsOp(",")) { r.Add((st, i)); st = i + 1; }
        }
        r.Add((st, close));
        return r;
    }

    /// <summary>T-SQL type name tokens -> (kind, PostgreSQL type): kind s = string, t = date/time, o = other.</summary>
    public static (char Kind, string Pg) MapType(List<Tok> ty)
    {
        // Length modifiers are dropped for the string types, so converting or casting to
        // varchar(3) passes no length on, unlike SQL Server, which cuts the value to the given
        // length (and to 30 when convert gives none).
        string name = ty.Count > 0 ? ty[0].Low : "varchar";
        string mods = string.Concat(ty.Skip(1).Select(x => x.Text)).ToLowerInvariant();
        // tinyint maps to smallint, so values below 0 or above 255 are accepted, unlike SQL
        // Server, which raises an arithmetic overflow for them.
        return name switch
        {
            "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "sysname" => ('s', "text"),
            "datetime" or "smalldatetime" or "datetime2" => ('t', "timestamp"),
            "date" => ('t', "date"),
            "time" => ('o', "time"),
            "bit" => ('o', "boolean"),
            "tinyint" => ('o', "smallint"),
            "money" or "smallmoney" => ('o', "numeric(19,4)"),
            "float" => ('o', "double precision"),
            "real" => ('o', "real"),
            "varbinary" or "binary" or "image" => ('o', "bytea"),
            "uniqueidentifier" => ('o', "uuid"),
            "decimal" or "numeric" => ('o', "numeric" + mods),
            _ => ('o', name + mods),
        };
    }

    // convert(type, expr [, style]) -> tsql_str(expr[, style]) | tsql_datetime(expr) | cast(expr as pgtype)
    static void RewriteConvert(List<Tok> t, int i)
    {
        int close = Close(t, i + 1);
        var a = Args(t, i + 1, close);
        if (a.Count < 2) return;
        var (kind, pg) = MapType(t.GetRange(a[0].S, a[0].E - a[0].S));
        var expr = t.GetRange(a[1].S, a[1].E - a[1].S);
        var style = a.Count > 2 ? t.GetRange(a[2].S, a[2].E - a[2].S) : null;
        var repl = new List<Tok>();
        // For date and time targets the style argument is not passed on, unlike SQL Server, where
        // the style chooses the date format used by the conversion.
        if (kind == 's') { repl.Add(new Tok(K.Raw, "tsql_str(")); repl.AddRange(expr); if (style != null) { repl.Add(new Tok(K.Op, ",")); repl.AddRange(style); } repl.Add(new Tok(K.Raw, ")")); }
        else if (kind == 't') { repl.Add(new Tok(K.Raw, "tsql_datetime(")); repl.AddRange(expr); repl.Add(new Tok(K.Raw, ")::" + pg)); }
        else { repl.Add(new Tok(K.Raw, "cast(")); repl.AddRange(expr); repl.Add(new Tok(K.Raw, " as " + pg + ")")); }
        t.RemoveRange(i, close - i + 1);
        t.InsertRange(i, repl);
    }

    // cast(expr as type) with T-SQL type names
    static void RewriteCast(List<Tok> t, int i)
    {
        int close = Close(t, i + 1), d = 0, asIx = -1;
        for (int j = i + 2; j < close; j++)
        {
            if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
            else if (d == 0 && t[j].Is("as")) asIx = j;
        }
        if (asIx < 0) return;
        var (kind, pg) = MapType(t.GetRange(asIx + 1, close - asIx - 1));
        var expr = t.GetRange(i + 2, asIx - i - 2);
        var repl = new List<Tok> { new(K.Raw, kind == 's' ? "tsql_str(" : kind == 't' ? "tsql_datetime(" : "cast(") };
        repl.AddRange(expr);
        repl.Add(new Tok(K.Raw, kind == 's' ? ")" : kind == 't' ? ")::" + pg : " as " + pg + ")"));
        t.RemoveRange(i, close - i + 1);
        t.InsertRange(i, repl);
    }

    // select [distinct] top N | top (N) [percent] ... -> ... limit N at the end of the same query level
    static void RewriteTop(List<Tok> t, int i)
    {
        int end = i + 1; string n;
        if (end < t.Count && t[end].IsOp("(")) { int c = Close(t, end); n = string.Concat(t.GetRange(end + 1, c - end - 1).Select(x => x.Kind == K.Param ? x.Text : x.Text)); end = c + 1; }
        else { n = t[end].Text; end++; }
        // PERCENT is skipped and N becomes a plain row limit, unlike SQL Server, where TOP N
        // PERCENT returns that percentage of the rows.
        if (end < t.Count && t[end].Is("percent")) end++;
        var ntoks = Tokenize(n);
        t.RemoveRange(i, end - i);
        int d = 0, pos = t.Count;
        for (int j = i; j < t.Count; j++)
        {
            if (t[j].IsOp("(")) d++;
            else if (t[j].IsOp(")")) { if (d == 0) { pos = j; break; } d--; }
            else if (d == 0 && (t[j].Is("union") || t[j].Is("except") || t[j].Is("intersect"))) { pos = j; break; }
        }
        t.Insert(pos, new Tok(K.Raw, " limit"));
        t.InsertRange(pos + 1, ntoks.Where(x => x.Kind != K.Ws));
    }

    // with ansi_nulls off: A in (select B ...) also matches NULL = NULL
    static int RewriteInNullSafe(List<Tok> t, int i)
    {
        int st = i - 1;
        while (st - 2 >= 0 && t[st - 1].IsOp(".") && t[st - 2].Kind is K.Ident or K.QIdent) st -= 2;
        if (t[st].Kind is not (K.Ident or K.QIdent)) return i;
        var lhs = t.GetRange(st, i - st);
        int close = Close(t, i + 1);
        var sub = t.GetRange(i + 2, close - i - 2);
        var repl = new List<Tok> { new(K.Raw, "exists (select 1 from (") };
        repl.AddRange(sub);
        repl.Add(new Tok(K.Raw, ") _an(v) where _an.v is not distinct from "));
        repl.AddRange(lhs);
        repl.Add(new Tok(K.Raw, ")"));
        t.RemoveRange(st, close - st + 1);
        t.InsertRange(st, repl);
        return st + 1;
    }
}

class TsqlException(int number, string message) : Exception(message)
{
    public int Number = number;
}
