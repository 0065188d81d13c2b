// A stand-in for SQL Server (SQL Server does not run on these machines): the T-SQL tokenizer and
// the parser that splits a batch into statements.
using System.Text;

namespace SqlServerStandIn;

internal enum K { Word, Name, Str, Num, Var, Global, Op }

internal sealed class Tok
{
    public K Kind;
    public string Text = "", Value = "";
    public int Pos, End;
    public bool Is(string w) => Kind == K.Word && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => Kind == K.Op && Text == o;
    /// <summary>The name without brackets or quotes.</summary>
    public string Ident => Kind == K.Name ? Value : Text;
    public override string ToString() => Text;
}

internal static class Lexer
{
    public static List<Tok> Lex(string s)
    {
        var list = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int depth = 0;
                do
                {
                    if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                    else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                    else i++;
                } while (depth > 0 && i < n);
                continue;
            }
            var t = new Tok { Pos = i };
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
            {
                i += c == '\'' ? 1 : 2;
                t.Kind = K.Str; t.Value = Quoted(s, ref i, '\'');
            }
            else if (c == '[' || c == '"')
            {
                // Double quotes always delimit an identifier here, because SET QUOTED_IDENTIFIER
                // is ignored. SQL Server reads them as a string when that option is OFF.
                i++;
                t.Kind = K.Name; t.Value = Quoted(s, ref i, c == '[' ? ']' : '"');
            }
            else if (c == '@')
            {
                i++;
                bool global = i < n && s[i] == '@';
                if (global) i++;
                while (i < n && IsIdent(s[i])) i++;
                t.Kind = global ? K.Global : K.Var;
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                {
                    i += 2;
                    while (i < n && char.IsDigit(s[i])) i++;
                }
                // A binary literal such as 0x1F is not read as one token here: it becomes the
                // number 0 followed by the word x1F.
                t.Kind = K.Num;
            }
            else if (char.IsLetter(c) || c == '_' || c == '#')
            {
                while (i < n && IsIdent(s[i])) i++;
                t.Kind = K.Word;
            }
            else
            {
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                // Compound assignment operators such as += and -= come out here as two
                // one-character operators, while SQL Server takes each as one operator.
                i += two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" ? 2 : 1;
                t.Kind = K.Op;
            }
            t.End = i;
            t.Text = s.Substring(t.Pos, i - t.Pos);
            list.Add(t);
        }
        return list;
    }

    static bool IsIdent(char c) => char.IsLetterOrDigit(c) || c is '_' or '#' or '$';

    static string Quoted(string s, ref int i, char close)
    {
        var sb = new StringBuilder();
        while (true)
        {
            if (i >= s.Length) throw new SqlServerStandInException("Unclosed quotation mark or bracket in: " + s);
            if (s[i] == close)
            {
                if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                i++;
                return sb.ToString();
            }
            sb.Append(s[i++]);
        }
    }
}

/// <summary>One statement: Kind is SQL, IF, BLOCK, DECLARE, SET, NOCOUNT, EXEC, RETURN, PROC or NOP.</summary>
internal sealed class Stmt
{
    public string Kind = "NOP";
    public List<Tok> T = new();
    public Stmt? Then, Else;
    public List<Stmt> Body = new();
    public bool On;
    public string Name = "", Params = "", Text = "";
}

internal sealed class Parser
{
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "BEGIN", "END", "DECLARE", "SET", "EXEC", "EXECUTE",
        "RETURN", "CREATE", "ALTER", "DROP", "WHILE", "PRINT", "COMMIT", "ROLLBACK", "TRUNCATE", "USE",
    };

    readonly List<Tok> t;
    readonly string src;
    int p;

    Parser(string s) { src = s; t = Lexer.Lex(s); }

    public static List<Stmt> Parse(string s)
    {
        var ps = new Parser(s);
        var list = new List<Stmt>();
        while (ps.p < ps.t.Count)
        {
            var st = ps.Statement();
            if (st != null) list.Add(st);
        }
        return list;
    }

    Tok Peek(int o = 0) => p + o < t.Count ? t[p + o] : new Tok { Kind = K.Op };

    static Exception Err(string m) => new SqlServerStandInException(m);

    Stmt Next()
    {
        while (true)
        {
            if (p >= t.Count) throw Err("A statement was expected at the end of the batch.");
            var st = Statement();
            if (st != null) return st;
        }
    }

    Stmt? Statement()
    {
        var k = t[p];
        if (k.IsOp(";")) { p++; return null; }
        if (k.Kind != K.Word) throw Err($"Incorrect syntax near '{k.Text}'.");
        switch (k.Text.ToUpperInvariant())
        {
            // BEGIN always opens a BEGIN…END block here, so BEGIN TRAN, BEGIN TRANSACTION and
            // BEGIN TRY fail on the word after BEGIN, though SQL Server accepts them.
            case "BEGIN":
                p++;
                var block = new Stmt { Kind = "BLOCK" };
                while (true)
                {
                    if (p >= t.Count) throw Err("BEGIN without a matching END.");
                    if (t[p].Is("END")) { p++; return block; }
                    var s = Statement();
                    if (s != null) block.Body.Add(s);
                }
            case "IF":
                p++;
                var iff = new Stmt { Kind = "IF", T = Until(false) };
                iff.Then = Next();
                while (Peek().IsOp(";")) p++;
                if (Peek().Is("ELSE")) { p++; iff.Else = Next(); }
                return iff;
            case "DECLARE":
                p++;
                return new Stmt { Kind = "DECLARE", T = Until(false) };
            case "SET":
                p++;
                if (Peek().Kind == K.Var) return new Stmt { Kind = "SET", T = Until(false) };
                var opt = Until(false);
                if (opt.Count > 0 && opt[0].Is("NOCOUNT")) return new Stmt { Kind = "NOCOUNT", On = opt[^1].Is("ON") };
                return new Stmt(); // other SET options (ANSI_NULLS, QUOTED_IDENTIFIER, …) change nothing here
            case "EXEC":
            case "EXECUTE":
                p++;
                return new Stmt { Kind = "EXEC", T = Until(false) };
            case "RETURN":
                p++;
                bool bare = p >= t.Count || t[p].IsOp(";") || (t[p].Kind == K.Word && Starters.Contains(t[p].Text));
                return new Stmt { Kind = "RETURN", T = bare ? new() : Until(false) };
            case "CREATE":
            case "ALTER":
                int q = p + 1;
                if (Peek(1).Is("OR")) q += 2;
                if (q < t.Count && (t[q].Is("PROC") || t[q].Is("PROCEDURE"))) return Procedure(q + 1);
                return new Stmt { Kind = "SQL", T = Until(true) };
            case "SELECT":
            case "INSERT":
            case "UPDATE":
            case "DELETE":
                return new Stmt { Kind = "SQL", T = Until(true) };
            default:
                throw Err($"The stand-in does not support the statement starting '{k.Text}'.");
        }
    }

    /// <summary>CREATE PROCEDURE takes the rest of the batch: name, parameters up to AS, body after it.</summary>
    Stmt Procedure(int q)
    {
        int n = Translator.DottedName(t, q, out var name);
        int depth = 0, a = n + 1;
        for (; a < t.Count; a++)
        {
            if (t[a].IsOp("(")) depth++;
            else if (t[a].IsOp(")")) depth--;
            else if (depth == 0 && t[a].Is("AS")) break;
        }
        if (a >= t.Count) throw Err($"CREATE PROCEDURE {name}: AS was not found.");
        int from = n + 1 < t.Count ? t[n + 1].Pos : t[n].End;
        p = t.Count;
        return new Stmt { Kind = "PROC", Name = name, Params = src.Substring(from, t[a].Pos - from), Text = src.Substring(t[a].End) };
    }

    /// <summary>Reads tokens up to the start of the next statement at paren depth 0.</summary>
    List<Tok> Until(bool first)
    {
        int s = p, depth = 0, cases = 0;
        bool insert = first && t[p].Is("INSERT"), update = first && t[p].Is("UPDATE"), body = false;
        if (first) p++;
        for (; p < t.Count; p++)
        {
            var k = t[p];
            if (k.IsOp("(")) depth++;
            else if (k.IsOp(")")) depth--;
            if (depth > 0) continue;
            if (k.IsOp(";")) break;
            if (k.Kind != K.Word) continue;
            if (k.Is("CASE")) { cases++; continue; }
            if (cases > 0 && k.Is("END")) { cases--; continue; }
            if (cases > 0 && k.Is("ELSE")) continue;
            if (insert && k.Is("VALUES")) body = true;
            if (!Starters.Contains(k.Text)) continue;
            var prev = t[p - 1];
            if (k.Is("SELECT") && ((insert && !body) || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")))
            {
                body = true;
                continue;
            }
            if (k.Is("SET") && update && !body) { body = true; continue; }
            break;
        }
        return t.GetRange(s, p - s);
    }
}
