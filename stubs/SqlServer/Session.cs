// Stand-in for SQL Server (TDS server forwarding to PostgreSQL): one client session. Logs in to
// PostgreSQL with the client's credentials, runs SQL batches, RPCs (sp_executesql, procedures) and
// transaction requests, and converts PostgreSQL results and errors into SQL Server's.
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

/// <summary>Catalog of dbo/datoscomunes relations and columns: maps names case-insensitively to their exact spelling.</summary>
static class Catalog
{
    static Dictionary<string, string> rels = new();
    static Dictionary<string, List<(string Name, HashSet<string> Rels)>> cols = new();
    static DateTime loadedAt = DateTime.MinValue;
    static readonly object lk = new();
    public static bool Stale => DateTime.UtcNow - loadedAt > TimeSpan.FromSeconds(2);

    public static void Load(NpgsqlConnection c, bool force = false)
    {
        lock (lk)
        {
            if (!force && loadedAt != DateTime.MinValue) return;
            var r = new Dictionary<string, string>();
            var cl = new Dictionary<string, List<(string, HashSet<string>)>>();
            foreach (var s in new[] { "dbo", "datoscomunes", "public", "information_schema", "pg_catalog" }) r[s] = s;
            using var cmd = new NpgsqlCommand(@"select c.relname::text, a.attname::text from pg_class c
                join pg_namespace n on n.oid = c.relnamespace
                left join pg_attribute a on a.attrelid = c.oid and a.attnum > 0 and not a.attisdropped
                where n.nspname in ('dbo','datoscomunes') and c.relkind in ('r','v','m','p','f')", c);
            using var rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                string rel = rd.GetString(0); r.TryAdd(rel.ToLowerInvariant(), rel);
                if (rd.IsDBNull(1)) continue;
                string col = rd.GetString(1), low = col.ToLowerInvariant();
                if (!cl.TryGetValue(low, out var list)) cl[low] = list = new();
                int ix = list.FindIndex(x => x.Item1 == col);
                if (ix < 0) list.Add((col, new HashSet<string> { rel.ToLowerInvariant() })); else list[ix].Item2.Add(rel.ToLowerInvariant());
            }
            rels = r; cols = cl; loadedAt = DateTime.UtcNow;
        }
    }

    public static bool IsRelation(string name) => rels.ContainsKey(name.ToLowerInvariant());

    /// <summary>Exact spelling of a name, preferring columns of the relations named in the statement.</summary>
    public static string? Resolve(string name, HashSet<string> stmtRels, bool preferRelation)
    {
        string low = name.ToLowerInvariant();
        if (preferRelation && rels.TryGetValue(low, out var rel)) return rel;
        if (cols.TryGetValue(low, out var list))
        {
            var ctx = list.Where(c => c.Rels.Overlaps(stmtRels)).ToList();
            var pool = ctx.Count > 0 ? ctx : list;
            if (pool.Count == 1) return pool[0].Name;
            return pool.FirstOrDefault(c => c.Name == name).Name ?? pool.FirstOrDefault(c => c.Name == low).Name ?? pool[0].Name;
        }
        return rels.TryGetValue(low, out rel) ? rel : null;
    }
}

class Var(string type, NpgsqlDbType db)
{
    public string Type = type;
    public NpgsqlDbType Db = db;
    public object Value = DBNull.Value;
}

class Session(TcpClient client)
{
    public static int PgPort = 5433;
    public static bool Trace = Environment.GetEnvironmentVariable("SIC_STANDIN_TRACE") == "1";
    readonly TdsStream tds = new(client.GetStream());
    NpgsqlConnection? pg;
    string user = "";
    bool inTx, ansiNullsOff;
    long txId, lastRows;
    /// <summary>
    /// Declared variables last for the whole session until a reset, whereas in SQL Server a
    /// variable exists only within the batch that declares it.
    /// </summary>
    readonly Dictionary<string, Var> vars = new();
    Dictionary<string, object> rpcParams = new();

    public void Run()
    {
        try
        {
            while (true)
            {
                var m = tds.Read();
                var w = new TdsWriter();
                if ((m.Status & 0x18) != 0 && pg != null) { Reset((m.Status & 0x08) != 0); w.EnvChangeBytes(18, Array.Empty<byte>(), Array.Empty<byte>()); }
                switch (m.Type)
                {
                    case 18: PreLogin(); continue;
                    case 16: if (!Login(m.Data)) return; continue;
                    case 1:
                    {
                        var r = new TdsReader(m.Data); r.SkipAllHeaders();
                        Batch(Encoding.Unicode.GetString(m.Data, r.Pos, m.Data.Length - r.Pos), w, false);
                        w.FinishBatch();
                        break;
                    }
                    case 3: Rpc(m.Data, w); break;
                    case 14: Tm(m.Data, w); break;
                    case 6: w.Done(0xFD, TdsWriter.DoneAttn, 0); break;
                    default: w.Message(true, 50001, $"Unsupported TDS message type {m.Type}"); w.Done(0xFD, TdsWriter.DoneError, 0); break;
                }
                tds.Write(4, w.ToArray());
            }
        }
        catch (Exception e) when (e is EndOfStreamException or IOException or SocketException) { }
        catch (Exception e) { Console.Error.WriteLine($"session error: {e}"); }
        finally
        {
            try { pg?.Dispose(); } catch { }
            client.Dispose();
        }
    }

    void PreLogin()
    {
        var w = new TdsWriter();
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int off = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++) { w.U8(i); w.U8(off >> 8); w.U8(off); w.U8(0); w.U8(data[i].Length); off += data[i].Length; }
        w.U8(0xFF);
        foreach (var d in data) w.Raw(d);
        tds.Write(4, w.ToArray());
    }

    bool Login(byte[] d)
    {
        string Field(int i)
        {
            int off = BitConverter.ToUInt16(d, 36 + 4 * i), len = BitConverter.ToUInt16(d, 38 + 4 * i);
            return Encoding.Unicode.GetString(d, off, len * 2);
        }
        int packetSize = BitConverter.ToInt32(d, 8);
        user = Field(1).ToLowerInvariant();   // SQL logins are case-insensitive; PostgreSQL roles are lowercase
        int poff = BitConverter.ToUInt16(d, 44), plen = BitConverter.ToUInt16(d, 46);
        var pw = new byte[plen * 2];
        for (int i = 0; i < pw.Length; i++) { int b = d[poff + i] ^ 0xA5; pw[i] = (byte)((b << 4 | b >> 4) & 0xFF); }
        string password = Encoding.Unicode.GetString(pw);
        var w = new TdsWriter();
        try
        {
            var cs = new NpgsqlConnectionStringBuilder
            {
                Host = "127.0.0.1", Port = PgPort, Database = "sic", Username = user, Password = password, Pooling = false,
                SearchPath = "dbo,public", Options = "-c datestyle=ISO,DMY", IncludeErrorDetail = true, CommandTimeout = 0,
                ApplicationName = "sic-standin",
            };
            pg = new NpgsqlConnection(cs.ConnectionString);
            pg.Open();
            Catalog.Load(pg);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"login of '{user}' refused: {e.Message}");
            w.Message(true, 18456, $"Login failed for user '{user}'.", 14);
            w.Done(0xFD, TdsWriter.DoneError, 0);
            tds.Write(4, w.ToArray());
            return false;
        }
        // The database named in the login record is ignored and the context is always reported as
        // SIC, whereas SQL Server opens the requested database or fails the login.
        w.EnvChange(1, "SIC", "master");
        w.Message(false, 5701, "Changed database context to 'SIC'.", 0, 2);
        w.EnvChangeBytes(7, TdsWriter.Collation, Array.Empty<byte>());
        w.EnvChange(2, "Español", "us_english");
        w.LoginAck();
        if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        tds.Write(4, w.ToArray());
        tds.PacketSize = packetSize;
        return true;
    }

    void Reset(bool rollback)
    {
        if (rollback && inTx) { Exec("ROLLBACK"); inTx = false; }
        try { Exec("RESET ROLE"); } catch { }
        vars.Clear(); ansiNullsOff = false;
    }

    void Exec(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }

    // ------------------------------------------------------------------ transactions
    void Begin(TdsWriter w)
    {
        // Only one level of transaction is kept, so a nested BEGIN TRAN adds nothing and any
        // COMMIT commits everything, whereas SQL Server counts the nesting in @@TRANCOUNT and only
        // the outermost COMMIT commits.
        if (!inTx) { Exec("BEGIN"); inTx = true; txId++; }
        w.EnvChangeBytes(8, BitConverter.GetBytes(txId), Array.Empty<byte>());
    }

    void End(TdsWriter w, bool commit)
    {
        if (inTx) { Exec(commit ? "COMMIT" : "ROLLBACK"); inTx = false; }
        w.EnvChangeBytes(commit ? (byte)9 : (byte)10, Array.Empty<byte>(), BitConverter.GetBytes(txId));
    }

    void Tm(byte[] d, TdsWriter w)
    {
        var r = new TdsReader(d); r.SkipAllHeaders();
        int type = r.U16();
        try
        {
            switch (type)
            {
                case 5: Begin(w); break;                                   // TM_BEGIN_XACT
                case 7: case 8:                                            // TM_COMMIT_XACT / TM_ROLLBACK_XACT
                {
                    string name = r.Eof ? "" : r.BVarChar();
                    if (type == 8 && name != "" && inTx) Exec($"ROLLBACK TO SAVEPOINT {Translator.Quote(name)}");
                    else End(w, type == 7);
                    break;
                }
                case 9: Exec($"SAVEPOINT {Translator.Quote(r.BVarChar())}"); break;   // TM_SAVE_XACT
            }
            w.Done(0xFD, 0, 0);
        }
        catch (Exception e) { Error(w, e, 0xFD); }
    }

    // ------------------------------------------------------------------ RPC
    void Rpc(byte[] d, TdsWriter w)
    {
        var r = new TdsReader(d); r.SkipAllHeaders();
        int nameLen = r.U16();
        string name = ""; int procId = 0;
        if (nameLen == 0xFFFF) procId = r.U16(); else name = r.UStr(nameLen);
        r.U16();
        var ps = new List<(string Name, object Value)>();
        try
        {
            // Reading stops at a batch separator byte, so only the first RPC in a message runs,
            // whereas SQL Server runs each RPC of the message in turn.
            while (!r.Eof && r.Pos < d.Length) { string pn = r.BVarChar(); r.U8(); ps.Add((pn, r.TypedValue())); if (!r.Eof && d[r.Pos] is 0xFF or 0x80) break; }
        }
        catch (Exception e) { Error(w, e, 0xFF); w.ReturnStatus(-6); w.Done(0xFE, TdsWriter.DoneError, 0, 0xE0); return; }
        bool ok;
        string lname = name.ToLowerInvariant();
        if (procId == 10 || lname is "sp_executesql" or "sys.sp_executesql")
        {
            rpcParams = new Dictionary<string, object>();
            // The parameter declaration string (the second argument) is skipped, so values keep
            // the types they arrived with, whereas SQL Server types them from that declaration.
            for (int i = 2; i < ps.Count; i++) rpcParams[ps[i].Name.ToLowerInvariant()] = ps[i].Value;
            ok = Batch(ps.Count > 0 ? ps[0].Value as string ?? "" : "", w, true);
        }
        else if (procId != 0 || lname.EndsWith("sp_reset_connection"))
        {
            // Any other numbered system procedure, such as a prepare or cursor call, does nothing
            // and reports success, whereas SQL Server actually runs it.
            if (procId == 0) Reset(true);
            ok = true;
        }
        else
        {
            var parts = Translator.Split(Translator.Tokenize(name)).SelectMany(x => x).Where(t => t.Kind is K.Ident or K.QIdent).Select(t => t.Text).ToList();
            rpcParams = new Dictionary<string, object>();
            var args = new List<ProcArg>();
            foreach (var p in ps)
            {
                string pn = p.Name == "" ? "@p" + args.Count : p.Name.ToLowerInvariant();
                rpcParams[pn] = p.Value;
                args.Add(new ProcArg(p.Name == "" ? null : p.Name, null, pn));
            }
            ok = Run(() => CallProc(Translator.ProcName(parts), args), w, 0xFF, 0xE0);
        }
        rpcParams = new();
        // The return status is only 0 or -6 here, whereas SQL Server sends the value the procedure
        // returned.
        w.ReturnStatus(ok ? 0 : -6);
        w.Done(0xFE, ok ? 0 : TdsWriter.DoneError, 0, 0xE0);
    }

    /// <summary>Argument names and types of a procedure (PostgreSQL function), to turn '' into NULL for non-text arguments.</summary>
    (string[] Names, string[] Types) Signature(string name)
    {
        var parts = name.Split("\".\"").Select(x => x.Trim('"')).ToArray();
        using var cmd = new NpgsqlCommand(@"select coalesce(p.proargnames, '{}'::text[]), array(select format_type(t, null) from unnest(p.proargtypes) t)
            from pg_proc p join pg_namespace n on n.oid = p.pronamespace
            where p.proname = $2 and n.nspname = any(case when $1 = '' then current_schemas(false) else array[$1] end) limit 1", pg);
        cmd.Parameters.Add(new NpgsqlParameter { Value = parts.Length > 1 ? parts[0] : "" });
        cmd.Parameters.Add(new NpgsqlParameter { Value = parts[^1] });
        using var rd = cmd.ExecuteReader();
        return rd.Read() ? (rd.GetFieldValue<string[]>(0), rd.GetFieldValue<string[]>(1)) : (Array.Empty<string>(), Array.Empty<string>());
    }

    PgSql CallProc(string name, List<ProcArg> args)
    {
        var sb = new StringBuilder($"select * from {name}(");
        var pars = new List<string>();
        var sig = args.Any(a => a.Literal == "" || a.Var != null && rpcParams.TryGetValue(a.Var.ToLowerInvariant(), out var v) && v is "") ? Signature(name) : default;
        for (int i = 0; i < args.Count; i++)
        {
            var a = args[i];
            string key = a.Var ?? $"@lit{i}";
            if (a.Var == null) rpcParams[key] = a.Literal == null ? DBNull.Value : a.Literal;
            if (sig.Types != null && rpcParams.TryGetValue(key.ToLowerInvariant(), out var val) && val is "")
            {
                // SQL Server converts '' to 0 / 1900-01-01 for non-text parameters; the procedures take NULL instead
                int ix = a.Name == null ? i : Array.IndexOf(sig.Names, a.Name.TrimStart('@').ToLowerInvariant());
                if (ix >= 0 && ix < sig.Types.Length && !(sig.Types[ix] is "text" or "character varying" or "character" or "bpchar"))
                    rpcParams[key.ToLowerInvariant()] = DBNull.Value;
            }
            if (i > 0) sb.Append(", ");
            if (a.Name != null) sb.Append(Translator.Quote(a.Name.TrimStart('@').ToLowerInvariant())).Append(" => ");
            pars.Add(key.ToLowerInvariant());
            sb.Append('$').Append(pars.Count);
        }
        return new PgSql(sb.Append(')').ToString(), pars, null, true);
    }

    // ------------------------------------------------------------------ batches
    /// <summary>Runs every statement of a T-SQL batch; stops at the first error. Returns false on error.</summary>
    bool Batch(string sql, TdsWriter w, bool inRpc)
    {
        byte done = inRpc ? (byte)0xFF : (byte)0xFD;
        List<List<Tok>> stmts;
        try { stmts = Translator.Split(Translator.Tokenize(sql)); }
        catch (Exception e) { Error(w, e, done); return false; }
        // The first failing statement ends the batch, whereas SQL Server goes on with the next
        // statement after statement-level errors such as a key violation.
        foreach (var st in stmts)
        {
            var sig = Translator.Sig(st);
            string w0 = sig[0].Low, w1 = sig.Count > 1 ? sig[1].Low : "";
            try
            {
                if (w0 == "set" && sig.Count > 1 && sig[1].Kind == K.Param)
                {
                    var expr = st.SkipWhile(t => !t.IsOp("=")).Skip(1).ToList();
                    if (!Assign(new List<string> { sig[1].Low }, new List<Tok> { new(K.Ident, "select"), new(K.Ws, " ") }.Concat(expr).ToList(), w, done)) return false;
                }
                else if (w0 == "set")
                {
                    // Of all SET options only ANSI_NULLS has an effect here; NOCOUNT, XACT_ABORT,
                    // DATEFORMAT and the rest are ignored, so row counts are still sent when a
                    // client has set NOCOUNT ON.
                    if (w1 == "ansi_nulls") ansiNullsOff = sig.Count > 2 && sig[2].Is("off");
                }
                else if (w0 == "use" || w0 == "print") { }
                else if (w0 == "declare") { if (!Declare(sig, w, done)) return false; }
                else if ((w0 == "exec" || w0 == "execute") && w1 == "as")
                {
                    var who = sig.FirstOrDefault(t => t.Kind == K.Str)?.Text ?? "";
                    Exec($"SET ROLE {Translator.Quote(who.ToLowerInvariant())}");
                }
                else if (w0 == "revert") Exec("RESET ROLE");
                else if (w0 == "begin" && w1 is "tran" or "transaction" or "") Begin(w);
                else if (w0 is "commit" or "rollback")
                {
                    if (w0 == "rollback" && sig.Count > 2 && w1 is "tran" or "transaction" && inTx && !sig[2].Is("transaction")) Exec($"ROLLBACK TO SAVEPOINT {Translator.Quote(sig[2].Text)}");
                    else End(w, w0 == "commit");
                    w.Done(done, TdsWriter.DoneMore, 0);
                }
                else if (w0 == "save") Exec($"SAVEPOINT {Translator.Quote(sig[^1].Text)}");
                else if (w0 == "exec" || w0 == "execute")
                {
                    var (name, args) = Translator.ParseExec(sig);
                    if (!Run(() => CallProc(name, args), w, done, 0xE0)) return false;
                }
                else if (w0 == "select" && SelectAssigns(sig, out var names, out var rest))
                { if (!Assign(names, rest, w, done)) return false; }
                else
                {
                    int cur = w0 switch { "insert" => 0xC3, "update" => 0xC5, "delete" => 0xC4, "select" => 0xC1, _ => 0xC6 };
                    if (!Run(() => Translator.ToSql(st, ansiNullsOff, SysVar), w, done, cur)) return false;
                    if (w0 is "create" or "alter" or "drop") Catalog.Load(pg!, true);
                }
            }
            catch (Exception e) { Error(w, e, done); return false; }
        }
        return true;
    }

    string? SysVar(string name) => name switch
    {
        "@@rowcount" => lastRows.ToString(),
        "@@trancount" => inTx ? "1" : "0",
        "@@identity" => "lastval()",
        "@@error" => "0",
        "@@spid" => "pg_backend_pid()",
        "@@version" => "'Microsoft SQL Server 2019 (stand-in on PostgreSQL)'",
        "@@servername" => "'SIC\\SQLEXPRESS'",
        _ => null,
    };

    // select @a = x, @b = y from ... : returns the names and the plain select
    static bool SelectAssigns(List<Tok> sig, out List<string> names, out List<Tok> rest)
    {
        names = new(); rest = new();
        if (sig.Count < 3 || sig[1].Kind != K.Param || !sig[2].IsOp("=")) return false;
        int d = 0; bool inList = true;
        for (int i = 0; i < sig.Count; i++)
        {
            var t = sig[i];
            if (t.IsOp("(")) d++; else if (t.IsOp(")")) d--;
            if (d == 0 && t.Is("from")) inList = false;
            if (inList && d == 0 && t.Kind == K.Param && i + 1 < sig.Count && sig[i + 1].IsOp("=") && (sig[i - 1].Is("select") || sig[i - 1].IsOp(",")))
            { names.Add(t.Low); i++; continue; }
            rest.Add(t);
        }
        return true;
    }

    bool Declare(List<Tok> sig, TdsWriter w, byte done)
    {
        int i = 1;
        while (i < sig.Count)
        {
            if (sig[i].Kind != K.Param) { i++; continue; }
            string name = sig[i].Low; i++;
            if (i < sig.Count && sig[i].Is("as")) i++;
            var ty = new List<Tok>(); int d = 0;
            while (i < sig.Count && !(d == 0 && (sig[i].IsOp(",") || sig[i].IsOp("="))))
            { if (sig[i].IsOp("(")) d++; else if (sig[i].IsOp(")")) d--; ty.Add(sig[i]); i++; }
            var (kind, pgType) = Translator.MapType(ty);
            vars[name] = new Var(pgType, pgType switch
            {
                "integer" or "int" => NpgsqlDbType.Integer, "smallint" => NpgsqlDbType.Smallint, "bigint" => NpgsqlDbType.Bigint,
                "boolean" => NpgsqlDbType.Boolean, "timestamp" => NpgsqlDbType.Timestamp, "date" => NpgsqlDbType.Date,
                "double precision" or "real" => NpgsqlDbType.Double, "bytea" => NpgsqlDbType.Bytea, "text" => NpgsqlDbType.Text,
                _ => pgType.StartsWith("numeric") ? NpgsqlDbType.Numeric : NpgsqlDbType.Unknown,
            });
            if (i < sig.Count && sig[i].IsOp("="))
            {
                i++; var expr = new List<Tok> { new(K.Ident, "select"), new(K.Ws, " ") }; d = 0;
                while (i < sig.Count && !(d == 0 && sig[i].IsOp(","))) { if (sig[i].IsOp("(")) d++; else if (sig[i].IsOp(")")) d--; expr.Add(sig[i]); expr.Add(new Tok(K.Ws, " ")); i++; }
                if (!Assign(new List<string> { name }, expr, w, done)) return false;
            }
        }
        return true;
    }

    /// <summary>Runs a select and stores the last row's values into the variables.</summary>
    bool Assign(List<string> names, List<Tok> select, TdsWriter w, byte done)
    {
        var q = Translator.ToSql(select, ansiNullsOff, SysVar);
        foreach (var n in names) if (!vars.ContainsKey(n)) throw new TsqlException(137, $"Must declare the scalar variable \"{n}\".");
        return WithSavepoint(() =>
        {
            using var cmd = Command(q);
            using var rd = cmd.ExecuteReader();
            while (rd.Read())
                for (int i = 0; i < names.Count && i < rd.FieldCount; i++) vars[names[i]].Value = rd.IsDBNull(i) ? DBNull.Value : Coerce(rd.GetValue(i), vars[names[i]].Db);
        }, w, done);
    }

    /// <summary>Converts a value to the CLR type of a declared variable (as SQL Server converts on assignment).</summary>
    static object Coerce(object v, NpgsqlDbType t)
    {
        // A value that cannot be converted is stored unchanged, whereas SQL Server raises a
        // conversion error on the assignment.
        try
        {
            var inv = CultureInfo.InvariantCulture;
            return t switch
            {
                NpgsqlDbType.Integer => (object)(int)decimal.Truncate(Convert.ToDecimal(v, inv)),
                NpgsqlDbType.Smallint => (short)decimal.Truncate(Convert.ToDecimal(v, inv)),
                NpgsqlDbType.Bigint => (long)decimal.Truncate(Convert.ToDecimal(v, inv)),
                NpgsqlDbType.Numeric => Convert.ToDecimal(v, inv),
                NpgsqlDbType.Double => Convert.ToDouble(v, inv),
                NpgsqlDbType.Boolean => v is string s ? s is "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(v, inv),
                NpgsqlDbType.Text => v is IFormattable f ? f.ToString(null, inv) : v.ToString()!,
                _ => v,
            };
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException) { return v; }
    }

    NpgsqlCommand Command(PgSql q)
    {
        if (Trace) Console.WriteLine($"[{user}] {q.Sql}  -- {string.Join(", ", q.Params)}");
        var cmd = new NpgsqlCommand(q.Sql, pg);
        foreach (var n in q.Params)
        {
            if (rpcParams.TryGetValue(n, out var v)) cmd.Parameters.Add(q.Untyped ? Untyped(v) : Typed(v));
            else if (vars.TryGetValue(n, out var var))
                cmd.Parameters.Add(var.Db == NpgsqlDbType.Unknown || var.Value is string ? Untyped(var.Value) : new NpgsqlParameter { NpgsqlDbType = var.Db, Value = var.Value });
            else throw new TsqlException(137, $"Must declare the scalar variable \"{n}\".");
        }
        return cmd;
    }

    /// <summary>Numbers, bits and dates keep their type in statements; strings go untyped (SQL Server converts them implicitly).</summary>
    static NpgsqlParameter Typed(object v)
    {
        NpgsqlDbType? t = v switch
        {
            int => NpgsqlDbType.Integer, short or byte => NpgsqlDbType.Smallint, long => NpgsqlDbType.Bigint, decimal => NpgsqlDbType.Numeric,
            double => NpgsqlDbType.Double, float => NpgsqlDbType.Real, bool => NpgsqlDbType.Boolean, DateTime => NpgsqlDbType.Timestamp,
            _ => null,
        };
        return t == null ? Untyped(v) : new NpgsqlParameter { NpgsqlDbType = t.Value, Value = v is byte b ? (short)b : v };
    }

    /// <summary>A value sent as text of unknown type, so PostgreSQL infers the type from the context (as SQL Server converts implicitly).</summary>
    static NpgsqlParameter Untyped(object v)
    {
        if (v is byte[]) return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Bytea, Value = v };
        object text = v switch
        {
            DBNull or null => DBNull.Value,
            bool b => b ? "1" : "0",
            DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => v.ToString()!,
        };
        return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = text };
    }

    bool WithSavepoint(Action a, TdsWriter w, byte done, bool retry = false)
    {
        if (inTx) Exec("SAVEPOINT sic_stmt");
        try
        {
            a();
            if (inTx) Exec("RELEASE SAVEPOINT sic_stmt");
            return true;
        }
        catch (Exception e)
        {
            if (inTx) try { Exec("ROLLBACK TO SAVEPOINT sic_stmt"); Exec("RELEASE SAVEPOINT sic_stmt"); } catch { }
            if (e is PostgresException pe && pe.SqlState is "42P01" or "42703" or "42883" && Catalog.Stale && retry)
            {
                // the catalog may predate objects created outside the stand-in: reload and retry once
                Catalog.Load(pg!, true);
                throw new RetryException();
            }
            Error(w, e, done);
            return false;
        }
    }

    class RetryException : Exception { }

    /// <summary>Translates (lazily, so a stale catalog can be reloaded), runs and sends the results of one statement.</summary>
    bool Run(Func<PgSql> translate, TdsWriter w, byte done, int curCmd)
    {
        for (int attempt = 0; ; attempt++)
        {
            var q = translate();
            try
            {
                return WithSavepoint(() =>
                {
                    using var cmd = Command(q);
                    using var rd = cmd.ExecuteReader();
                    bool any = false;
                    do
                    {
                        if (rd.FieldCount == 0) continue;
                        if (rd.FieldCount == 1 && rd.GetDataTypeName(0) == "void") { while (rd.Read()) { } continue; }
                        any = true;
                        lastRows = SendResult(rd, w, q.Names);
                        w.Done(done, TdsWriter.DoneMore | TdsWriter.DoneCount, lastRows, 0xC1);
                    } while (rd.NextResult());
                    if (!any)
                    {
                        lastRows = Math.Max(rd.RecordsAffected, 0);
                        w.Done(done, TdsWriter.DoneMore | (rd.RecordsAffected >= 0 ? TdsWriter.DoneCount : 0), lastRows, curCmd);
                    }
                }, w, done, attempt == 0);
            }
            catch (RetryException) when (attempt == 0) { }
            catch (RetryException) { return false; }
        }
    }

    static long SendResult(NpgsqlDataReader rd, TdsWriter w, HashSet<string>? names)
    {
        int n = rd.FieldCount;
        var schema = rd.GetColumnSchema();
        var rows = new List<object?[]>();
        while (rd.Read())
        {
            var row = new object?[n];
            for (int i = 0; i < n; i++)
            {
                if (rd.IsDBNull(i)) continue;
                try { row[i] = rd.GetValue(i); }
                catch { try { row[i] = rd.GetFieldValue<double>(i); } catch { row[i] = rd.GetFieldValue<string>(i); } }
                row[i] = row[i] switch
                {
                    DateOnly d => d.ToDateTime(TimeOnly.MinValue),
                    DateTimeOffset o => o.LocalDateTime,
                    DateTime { Kind: DateTimeKind.Utc } u => u.ToLocalTime(),
                    _ => row[i],
                };
            }
            rows.Add(row);
        }
        var cols = new List<TdsColumn>();
        for (int i = 0; i < n; i++)
        {
            string name = rd.GetName(i);
            var c = new TdsColumn { Name = name == "?column?" || (names != null && schema[i].TableOID == 0 && !names.Contains(name)) ? "" : name };
            var vals = rows.Select(r => r[i]).Where(v => v != null).ToList();
            var first = vals.FirstOrDefault();
            Type ft;
            try { ft = first?.GetType() ?? rd.GetFieldType(i); } catch { ft = typeof(string); }
            if (ft == typeof(bool)) c.Kind = 'b';
            else if (ft == typeof(short) || ft == typeof(byte) || ft == typeof(sbyte)) { c.Kind = 'i'; c.Size = 2; }
            else if (ft == typeof(int)) { c.Kind = 'i'; c.Size = 4; }
            else if (ft == typeof(long))
            {
                c.Kind = 'i';
                bool computed = schema[i].TableOID == 0;
                c.Size = computed && vals.All(v => Convert.ToInt64(v) is >= int.MinValue and <= int.MaxValue) ? 4 : 8;
            }
            else if (ft == typeof(decimal) && vals.All(v => v is decimal))
            {
                c.Kind = 'd';
                int? p = schema[i].NumericPrecision, s = schema[i].NumericScale;
                if (p is > 0 and <= 38 && s is >= 0) { c.Precision = (byte)p; c.Scale = (byte)s; }
                else c.Scale = (byte)Math.Min(28, vals.Count == 0 ? 0 : vals.Max(v => TdsWriter.ScaleOf((decimal)v!)));
            }
            else if (ft == typeof(double) || ft == typeof(float)) c.Kind = 'f';
            else if (ft == typeof(DateTime)) c.Kind = 't';
            else if (ft == typeof(byte[])) c.Kind = 'x';
            else c.Kind = 's';
            if (c.Kind == 's')
            {
                foreach (var r in rows)
                    if (r[i] != null && r[i] is not string)
                        r[i] = r[i] switch { IFormattable f => f.ToString(null, CultureInfo.InvariantCulture), Array a => string.Join(",", a.Cast<object>()), _ => r[i]!.ToString() };
                c.Size = rows.Any(r => r[i] is string s && s.Length > 4000) ? 0 : 4000;
            }
            cols.Add(c);
        }
        w.ColMetadata(cols);
        foreach (var r in rows) w.Row(cols, r);
        return rows.Count;
    }

    // ------------------------------------------------------------------ errors
    void Error(TdsWriter w, Exception e, byte done)
    {
        var (num, msg) = MapError(e);
        if (num == 50001) Console.Error.WriteLine($"[{user}] {msg}");
        w.Message(true, num, msg);
        w.Done(done, TdsWriter.DoneError | (done == 0xFD ? 0 : TdsWriter.DoneMore), 0);
        if (e is NpgsqlException { IsTransient: true } && pg?.State != System.Data.ConnectionState.Open) throw new IOException("PostgreSQL connection lost");
    }

    static (int, string) MapError(Exception e)
    {
        if (e is TsqlException t) return (t.Number, t.Message);
        if (e is not PostgresException p) return (50001, e.Message);
        string Quoted(string m) { var x = Regex.Match(m, "\"([^\"]+)\""); return x.Success ? x.Groups[1].Value : m; }
        // Only these PostgreSQL states map to a SQL Server error number; every other state comes
        // back as 50001 with PostgreSQL's own message text.
        switch (p.SqlState)
        {
            case "P0001": return (50000, p.MessageText);
            case "23505":
            {
                string kind = p.ConstraintName?.EndsWith("_pkey") == true ? "PRIMARY KEY" : "UNIQUE KEY";
                var v = Regex.Match(p.Detail ?? "", @"=\((.*)\) already exists");
                return (2627, $"Violation of {kind} constraint '{p.ConstraintName}'. Cannot insert duplicate key in object 'dbo.{p.TableName}'. The duplicate key value is ({v.Groups[1].Value}).");
            }
            case "23503": return (547, $"The statement conflicted with the FOREIGN KEY constraint \"{p.ConstraintName}\". The conflict occurred in table \"dbo.{p.TableName}\". ({p.MessageText})");
            case "23502": return (515, $"Cannot insert the value NULL into column '{p.ColumnName}', table 'dbo.{p.TableName}'; column does not allow nulls. INSERT fails.");
            case "42P01": return (208, $"Invalid object name '{Quoted(p.MessageText)}'.");
            case "42883":
                var f = Regex.Match(p.MessageText, @"function (\S+)\(");
                return f.Success ? (208, $"Invalid object name '{f.Groups[1].Value}'. ({p.MessageText})") : (50001, p.MessageText);
            case "42703": return (207, $"Invalid column name '{Quoted(p.MessageText)}'.");
            case "22P02": case "22007": case "22008": return (245, $"Conversion failed: {p.MessageText}");
            case "22012": return (8134, "Divide by zero error encountered.");
            case "28P01": case "28000": return (18456, p.MessageText);
            case "42501": return (229, $"The permission was denied: {p.MessageText}");
            default: return (50001, p.MessageText);
        }
    }
}
