// A stand-in for SQL Server (SQL Server does not run on these machines): turns the tokens of one
// T-SQL statement or expression into SQLite text, with the T-SQL variables bound as parameters.
using System.Text;

namespace SqlServerStandIn;

internal sealed class Translator
{
    static readonly HashSet<string> NotAlias = new(StringComparer.OrdinalIgnoreCase)
        { "ON", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN", "WHERE", "WITH", "GROUP", "ORDER", "AS" };

    readonly Engine e;
    readonly Scope s;
    public readonly Dictionary<string, object?> Binds = new();

    public Translator(Engine e, Scope s) { this.e = e; this.s = s; }

    static Exception Err(string m) => new SqlServerStandInException(m);

    public static int Match(List<Tok> t, int i)
    {
        int d = 0;
        for (int j = i; j < t.Count; j++)
        {
            if (t[j].IsOp("(")) d++;
            else if (t[j].IsOp(")") && --d == 0) return j;
        }
        throw Err("Missing ')' in: " + string.Join(" ", t));
    }

    /// <summary>Reads a name like dbo.T or [dbo].[T]; returns the index of its last part.</summary>
    public static int DottedName(List<Tok> t, int i, out string name)
    {
        if (i >= t.Count || t[i].Kind is not (K.Word or K.Name)) throw Err("A name was expected in: " + string.Join(" ", t));
        name = t[i].Ident;
        while (i + 2 < t.Count && t[i + 1].IsOp(".") && t[i + 2].Kind is K.Word or K.Name) { i += 2; name = t[i].Ident; }
        return i;
    }

    /// <summary>Splits t[a..b) at the commas of paren depth 0.</summary>
    public static List<(int A, int B)> Split(List<Tok> t, int a, int b)
    {
        var r = new List<(int, int)>();
        int d = 0, s = a;
        for (int i = a; i < b; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].IsOp(",")) { r.Add((s, i)); s = i + 1; }
        }
        if (b > s) r.Add((s, b));
        return r;
    }

    public string Bind(string name, object? value)
    {
        var sb = new StringBuilder("@");
        foreach (char c in name.TrimStart('@')) sb.Append(char.IsLetterOrDigit(c) ? char.ToLowerInvariant(c) : '_');
        if (name.StartsWith("@@")) sb.Insert(1, "__");
        Binds[sb.ToString()] = value;
        return sb.ToString();
    }

    /// <summary>Translates a whole DML statement (the DELETE and INSERT forms SQLite lacks are rewritten).</summary>
    public string Statement(List<Tok> t, out string? insertTable)
    {
        insertTable = null;
        if (t[0].Is("DELETE") && !t[1].Is("FROM"))
        {
            int n = DottedName(t, 1, out var target);
            if (n + 1 < t.Count && t[n + 1].Is("FROM"))
                return $"DELETE FROM [{AliasTable(t, n + 1, target)}] WHERE rowid IN (SELECT {t[n].Text}.rowid {Range(t, n + 1, t.Count)})";
            return "DELETE FROM" + Range(t, 1, t.Count);
        }
        if (t[0].Is("INSERT"))
        {
            int n = DottedName(t, t[1].Is("INTO") ? 2 : 1, out var table);
            insertTable = table;
            if (n + 1 < t.Count && (t[n + 1].Is("SELECT") || t[n + 1].Is("VALUES")))
            {
                var cols = e.InsertColumns(table).Select(c => "[" + c + "]");
                return $"INSERT INTO [{table}] ({string.Join(", ", cols)})" + Range(t, n + 1, t.Count);
            }
        }
        return Range(t, 0, t.Count);
    }

    /// <summary>The table that the alias of DELETE alias FROM … names.</summary>
    static string AliasTable(List<Tok> t, int from, string alias)
    {
        int d = 0;
        for (int i = from; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            if (d != 0 || !(t[i].Is("FROM") || t[i].Is("JOIN") || t[i].IsOp(","))) continue;
            if (i + 1 >= t.Count || t[i + 1].Kind is not (K.Word or K.Name)) continue;
            int n = DottedName(t, i + 1, out var name);
            if (n + 1 < t.Count && t[n + 1].Is("AS")) n++;
            bool hasAlias = n + 1 < t.Count && (t[n + 1].Kind == K.Name || (t[n + 1].Kind == K.Word && !NotAlias.Contains(t[n + 1].Text)));
            string a = hasAlias ? t[n + 1].Ident : name;
            if (a.Equals(alias, StringComparison.OrdinalIgnoreCase)) return name;
        }
        return alias;
    }

    /// <summary>Translates t[a..b); a SELECT TOP at this paren level becomes a LIMIT at its end.</summary>
    public string Range(List<Tok> t, int a, int b)
    {
        var o = new StringBuilder();
        string? limit = null;
        for (int i = a; i < b; i++)
        {
            var k = t[i];
            bool call = i + 1 < b && t[i + 1].IsOp("(");
            if (k.Kind is K.Word or K.Name && k.Ident.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < b && t[i + 1].IsOp("."))
            {
                i++;
                continue;
            }
            if (k.IsOp("("))
            {
                int j = Match(t, i);
                o.Append(" (").Append(Range(t, i + 1, j)).Append(" )");
                i = j;
                continue;
            }
            if (k.Is("SELECT"))
            {
                o.Append(" SELECT");
                if (i + 1 < b && (t[i + 1].Is("DISTINCT") || t[i + 1].Is("ALL"))) o.Append(' ').Append(t[++i].Text);
                if (i + 1 < b && t[i + 1].Is("TOP"))
                {
                    i++;
                    string lim;
                    if (t[i + 1].IsOp("(")) { int j = Match(t, i + 1); lim = Range(t, i + 2, j); i = j; }
                    else { lim = Range(t, i + 1, i + 2); i++; }
                    if (i + 1 < b && (t[i + 1].Is("PERCENT") || t[i + 1].Is("WITH"))) throw Err("TOP … PERCENT / WITH TIES is not supported.");
                    limit ??= lim;
                }
                continue;
            }
            if (k.Kind == K.Word && call)
            {
                int j = Match(t, i + 1);
                var f = Function(k.Text.ToUpperInvariant(), t, i + 2, j);
                if (f != null) { o.Append(' ').Append(f); i = j; continue; }
            }
            switch (k.Kind)
            {
                case K.Var: o.Append(' ').Append(Bind(k.Text, s.Get(k.Text))); continue;
                case K.Global: o.Append(' ').Append(Bind(k.Text, e.Global(k.Text))); continue;
                // Every string literal shaped like a date is rewritten to the stored date form. So
                // SELECT '2015-03-07' gives '2015-03-07 00:00:00.000' here, while SQL Server
                // returns the text unchanged.
                case K.Str: o.Append(" '").Append(Values.DateLiteral(k.Value).Replace("'", "''")).Append('\''); continue;
            }
            // Only a + next to a string literal or a text variable becomes ||. Between two text
            // columns it stays +, and SQLite adds them as numbers where SQL Server would
            // concatenate them.
            if (k.IsOp("+") && (Stringy(t, i - 1) || Stringy(t, i + 1))) { o.Append(" ||"); continue; }
            o.Append(' ').Append(k.Text);
        }
        if (limit != null) o.Append(" LIMIT CAST(").Append(limit).Append(" AS INTEGER)");
        return o.ToString();
    }

    bool Stringy(List<Tok> t, int i)
    {
        if (i < 0 || i >= t.Count) return false;
        var k = t[i];
        return k.Kind == K.Str || (k.Kind == K.Var && s.TryGet(k.Text, out var v) && (v.Value is string || Values.IsText(v.Type)));
    }

    /// <summary>The SQLite form of a T-SQL function call, or null when SQLite takes it as written.</summary>
    string? Function(string name, List<Tok> t, int a, int j)
    {
        var args = Split(t, a, j);
        string A(int n) => n < args.Count ? Range(t, args[n].A, args[n].B) : throw Err($"{name} needs more arguments.");
        switch (name)
        {
            case "GETDATE": return Values.NowSql;
            case "DATEPART":
                if (!t[args[0].A].Is("dw")) throw Err($"DATEPART({t[args[0].A].Text}, …) is not supported.");
                // Sunday gives 1 here, as it does in SQL Server only under DATEFIRST 7. SET
                // DATEFIRST is parsed as a no-op, so changing it has no effect.
                return $"(CAST(strftime('%w', {A(1)}) AS INTEGER) + 1)";
            case "SCOPE_IDENTITY": return Bind("@@scope_identity", s.Identity);
            default:
                return null;
        }
    }
}
