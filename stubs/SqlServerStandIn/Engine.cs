// A stand-in for SQL Server (SQL Server does not run on these machines): runs T-SQL batches and
// procedures statement by statement on SQLite, keeping variables, result sets and row counts as
// SQL Server does. Procedures and IDENTITY columns are kept in two tables of the SQLite file.
using System.Data;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

internal sealed class Var
{
    public string? Type;
    public object? Value;
}

/// <summary>The variables of one batch, procedure call or dynamic statement.</summary>
internal sealed class Scope
{
    public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public bool NoCount, Returned;
    public object? Ret, Identity;

    public static string Norm(string name) => name.StartsWith('@') ? name : "@" + name;
    public bool TryGet(string name, out Var v) => Vars.TryGetValue(Norm(name), out v!);
    public object? Get(string name) =>
        TryGet(name, out var v) ? v.Value : throw new SqlServerStandInException($"Must declare the scalar variable \"{Norm(name)}\".");
    public void Set(string name, object? value)
    {
        if (!TryGet(name, out var v)) throw new SqlServerStandInException($"Must declare the scalar variable \"{Norm(name)}\".");
        v.Value = Values.Coerce(value, v.Type);
    }
}

/// <summary>An argument of a procedure call; Out receives the value of an OUTPUT parameter.</summary>
internal sealed record Arg(string? Name, object? Value, Action<object?>? Out);

internal sealed record ParamDecl(string Name, string Type, List<Tok>? Default, bool Output);

internal sealed class Engine
{
    readonly sqlite3 db;
    public readonly List<DataTable> Results = new();
    public int Affected = -1;
    long rowCount;
    object? lastIdentity;

    public Engine(SqliteConnection connection) { db = connection.Handle!; }

    static Exception Err(string m) => new SqlServerStandInException(m);

    /// <summary>Run once per opened connection: pragmas and the stand-in's own tables.</summary>
    public static void Prepare(SqliteConnection c)
    {
        raw.sqlite3_busy_timeout(c.Handle, 30000);
        foreach (var sql in new[]
        {
            "PRAGMA synchronous = OFF",
            "PRAGMA journal_mode = MEMORY",
            "CREATE TABLE IF NOT EXISTS __standin_procedures (name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT NOT NULL, body TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS __standin_identity (tbl TEXT PRIMARY KEY COLLATE NOCASE, col TEXT NOT NULL)",
        })
            if (raw.sqlite3_exec(c.Handle, sql) != 0) throw Err(raw.sqlite3_errmsg(c.Handle).utf8_to_string());
    }

    // ---- SQLite ----

    public Result Run(string sql, IReadOnlyDictionary<string, object?>? binds = null)
    {
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) throw Fail(sql);
        using (st)
        {
            for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
            {
                string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                object? v = binds != null && binds.TryGetValue(name, out var x) ? x : throw Err($"No value for {name} in: {sql}");
                _ = v switch
                {
                    null => raw.sqlite3_bind_null(st, i),
                    long l => raw.sqlite3_bind_int64(st, i, l),
                    double d => raw.sqlite3_bind_double(st, i, d),
                    byte[] b => raw.sqlite3_bind_blob(st, i, b),
                    _ => raw.sqlite3_bind_text(st, i, Values.ToText(v)),
                };
            }
            int n = raw.sqlite3_column_count(st);
            var r = new Result { Names = new string[n], Decl = new string?[n] };
            for (int c = 0; c < n; c++)
            {
                r.Names[c] = raw.sqlite3_column_name(st, c).utf8_to_string() ?? "";
                r.Decl[c] = raw.sqlite3_column_decltype(st, c).utf8_to_string();
            }
            int rc;
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                var row = new object?[n];
                for (int c = 0; c < n; c++)
                    row[c] = raw.sqlite3_column_type(st, c) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, c),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, c),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, c).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, c).ToArray(),
                        _ => null,
                    };
                r.Rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw Fail(sql);
            r.Changes = raw.sqlite3_changes(db);
            return r;
        }
    }

    Exception Fail(string sql) => Err($"{raw.sqlite3_errmsg(db).utf8_to_string()} [SQLite text: {sql.Trim()}]");

    readonly Dictionary<string, string?> identity = new(StringComparer.OrdinalIgnoreCase);

    string? IdentityColumn(string table)
    {
        if (!identity.TryGetValue(table, out var col))
        {
            var r = Run("SELECT col FROM __standin_identity WHERE tbl = @t", new Dictionary<string, object?> { ["@t"] = table });
            identity[table] = col = r.Rows.Count > 0 ? (string?)r.Rows[0][0] : null;
        }
        return col;
    }

    /// <summary>The columns that an INSERT without a column list fills: all but the IDENTITY one.</summary>
    public List<string> InsertColumns(string table)
    {
        var r = Run($"PRAGMA table_info([{table}])");
        if (r.Rows.Count == 0) throw Err($"Invalid object name '{table}'.");
        var id = IdentityColumn(table);
        return r.Rows.Select(x => (string)x[1]!).Where(c => !c.Equals(id, StringComparison.OrdinalIgnoreCase)).ToList();
    }

    public object? Global(string name) => name.ToUpperInvariant() switch
    {
        "@@ROWCOUNT" => rowCount,
        "@@IDENTITY" => lastIdentity,
        "@@ERROR" or "@@TRANCOUNT" => 0L,
        _ => throw Err($"{name} is not supported."),
    };

    // ---- statements ----

    public void RunBatch(string sql, Scope s)
    {
        foreach (var st in Parser.Parse(sql))
        {
            Exec(st, s);
            if (s.Returned) break;
        }
    }

    void Exec(Stmt st, Scope s)
    {
        switch (st.Kind)
        {
            case "BLOCK":
                foreach (var b in st.Body)
                {
                    Exec(b, s);
                    if (s.Returned) return;
                }
                break;
            case "IF":
                if (Condition(st.T, s)) Exec(st.Then!, s);
                else if (st.Else != null) Exec(st.Else, s);
                break;
            case "DECLARE":
                foreach (var (a, b) in Translator.Split(st.T, 0, st.T.Count))
                {
                    int i = a + 1, eq = a + 1;
                    if (st.T[i].Is("AS")) i++;
                    while (eq < b && !st.T[eq].IsOp("=")) eq++;
                    string type = string.Concat(st.T.Skip(i).Take(eq - i).Select(x => x.Text));
                    // A table variable throws here, though SQL Server accepts DECLARE @name TABLE
                    // (...).
                    if (type.Equals("TABLE", StringComparison.OrdinalIgnoreCase) || type.StartsWith("TABLE(", StringComparison.OrdinalIgnoreCase))
                        throw Err("Table variables are not supported.");
                    object? init = eq < b ? Eval(st.T.GetRange(eq + 1, b - eq - 1), s) : null;
                    s.Vars[Scope.Norm(st.T[a].Text)] = new Var { Type = type, Value = Values.Coerce(init, type) };
                }
                break;
            case "SET":
                // A SET that reaches here in any form but @variable = expression throws, so a
                // compound assignment such as SET @n += 1, which SQL Server accepts, fails.
                if (st.T.Count < 3 || !st.T[1].IsOp("=")) throw Err("Only SET @variable = expression is supported.");
                s.Set(st.T[0].Text, Eval(st.T.GetRange(2, st.T.Count - 2), s));
                rowCount = 1;
                break;
            case "NOCOUNT":
                s.NoCount = st.On;
                break;
            case "EXEC":
                ExecStatement(st.T, s);
                break;
            case "RETURN":
                s.Ret = st.T.Count > 0 ? Eval(st.T, s) : null;
                s.Returned = true;
                break;
            case "PROC":
                Parser.Parse(st.Text); // syntax errors show at CREATE, as in SQL Server
                ParamDecls(st.Params);
                // INSERT OR REPLACE quietly replaces a procedure of the same name, where SQL
                // Server's CREATE PROCEDURE fails when that name already exists.
                Run("INSERT OR REPLACE INTO __standin_procedures (name, params, body) VALUES (@n, @p, @b)",
                    new Dictionary<string, object?> { ["@n"] = st.Name, ["@p"] = st.Params, ["@b"] = st.Text });
                break;
            case "SQL":
                Sql(st.T, s);
                break;
        }
    }

    bool Condition(List<Tok> t, Scope s)
    {
        var tr = new Translator(this, s);
        var r = Run($"SELECT CASE WHEN {tr.Range(t, 0, t.Count)} THEN 1 ELSE 0 END", tr.Binds);
        return r.Rows[0][0] is long l && l == 1;
    }

    void Sql(List<Tok> t, Scope s)
    {
        switch (t[0].Text.ToUpperInvariant())
        {
            case "CREATE":
                // Only CREATE TABLE is handled; CREATE INDEX, CREATE VIEW and other CREATE forms
                // that reach here throw, though SQL Server runs them.
                if (!t[1].Is("TABLE")) throw Err($"CREATE {t[1].Text} is not supported.");
                CreateTable(t, s);
                return;
            case "SELECT":
                if (AssignSelect(t, s)) return;
                break;
        }
        var tr = new Translator(this, s);
        var sql = tr.Statement(t, out var insertTable);
        var r = Run(sql, tr.Binds);
        if (t[0].Is("SELECT"))
        {
            Results.Add(Values.ToTable(r));
            rowCount = r.Rows.Count;
            return;
        }
        rowCount = r.Changes;
        if (!s.NoCount) Affected = Math.Max(Affected, 0) + r.Changes;
        if (insertTable != null && r.Changes > 0 && IdentityColumn(insertTable) != null)
            s.Identity = lastIdentity = raw.sqlite3_last_insert_rowid(db);
    }

    /// <summary>SELECT @a = x, @b = y FROM …: assigns from the last row and returns no result set.</summary>
    bool AssignSelect(List<Tok> t, Scope s)
    {
        int q = 1;
        if (q < t.Count && (t[q].Is("DISTINCT") || t[q].Is("ALL"))) q++;
        if (q < t.Count && t[q].Is("TOP")) q = t[q + 1].IsOp("(") ? Translator.Match(t, q + 1) + 1 : q + 2;
        if (!(q + 1 < t.Count && t[q].Kind == K.Var && t[q + 1].IsOp("="))) return false;
        var kept = t.GetRange(0, q);
        var targets = new List<string>();
        int d = 0;
        for (int i = q; i < t.Count; i++)
        {
            var k = t[i];
            bool itemStart = i == q || (d == 0 && t[i - 1].IsOp(","));
            if (itemStart && k.Kind == K.Var && i + 1 < t.Count && t[i + 1].IsOp("=")) { targets.Add(k.Text); i++; continue; }
            if (k.IsOp("(")) d++;
            else if (k.IsOp(")")) d--;
            kept.Add(k);
            if (d == 0 && (k.Is("FROM") || k.Is("WHERE") || k.Is("GROUP") || k.Is("ORDER")))
            {
                kept.AddRange(t.Skip(i + 1));
                break;
            }
        }
        var tr = new Translator(this, s);
        var r = Run(tr.Range(kept, 0, kept.Count), tr.Binds);
        if (r.Rows.Count > 0)
            for (int c = 0; c < targets.Count; c++) s.Set(targets[c], r.Rows[^1][c]);
        rowCount = r.Rows.Count;
        return true;
    }

    void CreateTable(List<Tok> t, Scope s)
    {
        int n = Translator.DottedName(t, 2, out var table);
        if (n + 1 >= t.Count || !t[n + 1].IsOp("(")) throw Err($"CREATE TABLE {table}: '(' expected.");
        int close = Translator.Match(t, n + 1);
        var tr = new Translator(this, s);
        var defs = new List<string>();
        var keys = new List<(bool Primary, List<string> Cols)>();
        string? ident = null;
        int pkAt = -1;
        foreach (var (a, b) in Translator.Split(t, n + 2, close))
        {
            int i = a;
            if (t[i].Is("CONSTRAINT")) i += 2;
            if (t[i].Is("PRIMARY") || t[i].Is("UNIQUE"))
            {
                bool primary = t[i].Is("PRIMARY");
                i += primary ? 2 : 1;
                while (!t[i].IsOp("(")) i++;
                var cols = t.Skip(i + 1).Take(Translator.Match(t, i) - i - 1)
                    .Where(x => x.Kind == K.Name || (x.Kind == K.Word && !x.Is("ASC") && !x.Is("DESC"))).Select(x => x.Ident).ToList();
                keys.Add((primary, cols));
                continue;
            }
            // FOREIGN KEY and CHECK table constraints are dropped, so nothing enforces them,
            // unlike SQL Server, which rejects rows that break them.
            if (t[i].Is("FOREIGN") || t[i].Is("CHECK")) continue;
            string col = t[i++].Ident, type = t[i++].Ident;
            if (i < b && t[i].IsOp("("))
            {
                int m = Translator.Match(t, i);
                if (!t[i + 1].Is("MAX")) type += "(" + string.Join(",", t.Skip(i + 1).Take(m - i - 1).Where(x => x.Kind == K.Num).Select(x => x.Text)) + ")";
                i = m + 1;
            }
            var attrs = "";
            bool isIdent = false;
            while (i < b)
            {
                var k = t[i];
                // IDENTITY's seed and increment are skipped and the column becomes an
                // AUTOINCREMENT rowid, so IDENTITY(100, 10) still numbers 1, 2, 3 in an empty
                // table, where SQL Server gives 100, 110, 120.
                if (k.Is("IDENTITY")) { isIdent = true; i = i + 1 < b && t[i + 1].IsOp("(") ? Translator.Match(t, i + 1) + 1 : i + 1; }
                else if (k.Is("PRIMARY")) { pkAt = defs.Count; i += 2; }
                else if (k.Is("CONSTRAINT") || k.Is("COLLATE")) i += 2;
                else if (k.Is("NOT")) { attrs += " NOT NULL"; i += 2; }
                else if (k.Is("UNIQUE")) { attrs += " UNIQUE"; i++; }
                else if (k.Is("DEFAULT"))
                {
                    int e = i + 1;
                    if (t[e].IsOp("-") || t[e].IsOp("+")) e++;
                    if (t[e].IsOp("(")) e = Translator.Match(t, e);
                    else if (e + 1 < b && t[e + 1].IsOp("(")) e = Translator.Match(t, e + 1);
                    attrs += " DEFAULT (" + tr.Range(t, i + 1, e + 1) + " )";
                    i = e + 1;
                }
                else i++; // NULL, CLUSTERED, ROWGUIDCOL, …
            }
            if (isIdent)
            {
                if (ident != null) throw Err($"Table '{table}' has more than one IDENTITY column.");
                ident = col;
                defs.Add($"[{col}] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
                if (pkAt == defs.Count - 1) pkAt = -1;
            }
            else defs.Add($"[{col}] {type}{attrs}{(Values.IsText(type) ? " COLLATE NOCASE" : "")}");
        }
        if (pkAt >= 0) defs[pkAt] += ident == null ? " PRIMARY KEY" : " UNIQUE";
        foreach (var (primary, cols) in keys)
        {
            if (primary && ident != null && cols.Count == 1 && cols[0].Equals(ident, StringComparison.OrdinalIgnoreCase)) continue;
            defs.Add((primary && ident == null && pkAt < 0 ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", cols.Select(c => "[" + c + "]")) + ")");
        }
        Run($"CREATE TABLE [{table}] ({string.Join(", ", defs)})", tr.Binds);
        if (ident != null)
            Run("INSERT OR REPLACE INTO __standin_identity (tbl, col) VALUES (@t, @c)", new Dictionary<string, object?> { ["@t"] = table, ["@c"] = ident });
        identity.Remove(table);
    }

    // ---- EXEC, procedures, sp_executesql ----

    void ExecStatement(List<Tok> t, Scope s)
    {
        if (t[0].IsOp("("))
        {
            int j = Translator.Match(t, 0);
            string sql = Values.ToText(Eval(t.GetRange(1, j - 1), s)) ?? "";
            RunBatch(sql, new Scope { NoCount = s.NoCount });
            return;
        }
        int i = 0;
        string? retVar = null;
        if (t[0].Kind == K.Var && t.Count > 1 && t[1].IsOp("=")) { retVar = t[0].Text; i = 2; }
        int n = Translator.DottedName(t, i, out var name);
        var args = new List<Arg>();
        foreach (var (a, b) in Translator.Split(t, n + 1, t.Count))
        {
            int x = a, e = b;
            string? argName = null;
            if (t[x].Kind == K.Var && x + 1 < b && t[x + 1].IsOp("=")) { argName = t[x].Text; x += 2; }
            bool output = t[e - 1].Is("OUTPUT") || t[e - 1].Is("OUT");
            if (output) e--;
            if (t[x].Is("DEFAULT")) continue;
            var target = t[x];
            args.Add(new Arg(argName, Eval(t.GetRange(x, e - x), s), output && target.Kind == K.Var ? v => s.Set(target.Text, v) : null));
        }
        var ret = Call(name, args, s);
        if (retVar != null) s.Set(retVar, ret);
    }

    /// <summary>Calls a procedure (or sp_executesql) by name; returns its RETURN value.</summary>
    public object? Call(string name, List<Arg> args, Scope caller)
    {
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) return ExecuteSql(args, caller);
        var r = Run("SELECT params, body FROM __standin_procedures WHERE name = @n", new Dictionary<string, object?> { ["@n"] = name });
        if (r.Rows.Count == 0) throw Err($"Could not find stored procedure '{name}'.");
        var decls = ParamDecls((string)r.Rows[0][0]!);
        var sc = new Scope { NoCount = caller.NoCount };
        var used = new bool[args.Count];
        var outs = new List<(Arg, string)>();
        for (int k = 0; k < decls.Count; k++)
        {
            var d = decls[k];
            int ai = args.FindIndex(x => x.Name != null && Scope.Norm(x.Name).Equals(d.Name, StringComparison.OrdinalIgnoreCase));
            if (ai < 0 && k < args.Count && args[k].Name == null) ai = k;
            // An argument marked OUTPUT for a parameter not declared OUTPUT is simply not written
            // back here, where SQL Server rejects the call with an error.
            if (ai >= 0) { used[ai] = true; if (d.Output && args[ai].Out != null) outs.Add((args[ai], d.Name)); }
            // A parameter with no argument and no default gets NULL here, where SQL Server fails
            // the call because the parameter was not supplied.
            object? v = ai >= 0 ? args[ai].Value : d.Default != null ? Eval(d.Default, sc) : null;
            sc.Vars[d.Name] = new Var { Type = d.Type, Value = Values.Coerce(v, d.Type) };
        }
        for (int k = 0; k < args.Count; k++)
            if (!used[k])
                throw Err(args[k].Name != null
                    ? $"{Scope.Norm(args[k].Name!)} is not a parameter for procedure {name}."
                    : $"Procedure or function {name} has too many arguments specified.");
        RunBatch((string)r.Rows[0][1]!, sc);
        foreach (var (a, v) in outs) a.Out!(sc.Vars[v].Value);
        return sc.Ret ?? 0L;
    }

    object? ExecuteSql(List<Arg> args, Scope caller)
    {
        bool Named(Arg a, params string[] names) => a.Name != null && names.Contains(Scope.Norm(a.Name), StringComparer.OrdinalIgnoreCase);
        var stmt = args.FirstOrDefault(a => Named(a, "@stmt", "@statement")) ?? (args.Count > 0 && args[0].Name == null ? args[0] : null)
            ?? throw Err("sp_executesql needs a statement.");
        var decl = args.FirstOrDefault(a => Named(a, "@params")) ?? (args.Count > 1 && args[1].Name == null ? args[1] : null);
        var decls = decl?.Value is string ds ? ParamDecls(ds) : new List<ParamDecl>();
        var sc = new Scope { NoCount = caller.NoCount };
        int pos = 0;
        var outs = new List<(Arg, string)>();
        foreach (var a in args)
        {
            if (a == stmt || a == decl) continue;
            string name = a.Name != null ? Scope.Norm(a.Name) : pos < decls.Count ? decls[pos].Name : throw Err("sp_executesql: too many arguments.");
            pos++;
            var d = decls.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            sc.Vars[name] = new Var { Type = d?.Type, Value = Values.Coerce(a.Value, d?.Type) };
            if (a.Out != null) outs.Add((a, name));
        }
        foreach (var d in decls)
            if (!sc.Vars.ContainsKey(d.Name)) sc.Vars[d.Name] = new Var { Type = d.Type };
        RunBatch(Values.ToText(stmt.Value) ?? "", sc);
        foreach (var (a, v) in outs) a.Out!(sc.Vars[v].Value);
        return 0L;
    }

    /// <summary>Parses "@a int, @b nvarchar(50) = N'x' OUTPUT" (a procedure's or sp_executesql's parameters).</summary>
    static List<ParamDecl> ParamDecls(string text)
    {
        var t = Lexer.Lex(text);
        int end = t.FindIndex(x => x.Is("WITH"));
        if (end >= 0) t = t.GetRange(0, end);
        if (t.Count > 0 && t[0].IsOp("(") && Translator.Match(t, 0) == t.Count - 1) t = t.GetRange(1, t.Count - 2);
        var list = new List<ParamDecl>();
        foreach (var (a, b) in Translator.Split(t, 0, t.Count))
        {
            int i = a + 1, e = b;
            if (t[i].Is("AS")) i++;
            bool output = false;
            while (e > i && (t[e - 1].Is("OUTPUT") || t[e - 1].Is("OUT") || t[e - 1].Is("READONLY"))) { output |= !t[e - 1].Is("READONLY"); e--; }
            int eq = i;
            while (eq < e && !t[eq].IsOp("=")) eq++;
            list.Add(new ParamDecl(Scope.Norm(t[a].Text), string.Concat(t.Skip(i).Take(eq - i).Select(x => x.Text)),
                eq < e ? t.GetRange(eq + 1, e - eq - 1) : null, output));
        }
        return list;
    }

    // ---- expressions ----

    /// <summary>Evaluates a SET / DECLARE / EXEC expression: string '+' is concatenation; what the
    /// evaluator does not know goes to SQLite as SELECT expr.</summary>
    public object? Eval(List<Tok> t, Scope s)
    {
        try
        {
            var ev = new Evaluator(this, s, t);
            var v = ev.Expr();
            return ev.AtEnd ? v : throw new Evaluator.Fallback();
        }
        catch (Evaluator.Fallback)
        {
            return Query(t, 0, t.Count, s);
        }
    }

    /// <summary>SELECT t[a..b) through SQLite: the first column of the first row.</summary>
    public object? Query(List<Tok> t, int a, int b, Scope s)
    {
        var tr = new Translator(this, s);
        var r = Run("SELECT " + tr.Range(t, a, b), tr.Binds);
        return r.Rows.Count > 0 ? r.Rows[0][0] : null;
    }
}
