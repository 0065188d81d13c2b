// A stand-in for SQL Server (SQL Server does not run on these machines): evaluates the scalar
// expressions of SET, DECLARE and EXEC, where '+' joins strings as in T-SQL.
using System.Globalization;

namespace SqlServerStandIn;

internal sealed class Evaluator
{
    /// <summary>Thrown for what this evaluator does not know; the caller then asks SQLite.</summary>
    public sealed class Fallback : Exception { }

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly Engine e;
    readonly Scope s;
    readonly List<Tok> t;
    int p;

    public Evaluator(Engine e, Scope s, List<Tok> t) { this.e = e; this.s = s; this.t = t; }

    public bool AtEnd => p == t.Count;

    bool At(string op) => p < t.Count && t[p].IsOp(op);

    public object? Expr()
    {
        var l = Term();
        while (At("+") || At("-")) { var op = t[p++].Text; l = Arith(op, l, Term()); }
        return l;
    }

    object? Term()
    {
        var l = Unary();
        while (At("*") || At("/") || At("%")) { var op = t[p++].Text; l = Arith(op, l, Unary()); }
        return l;
    }

    object? Unary()
    {
        if (At("-")) { p++; return Arith("-", 0L, Unary()); }
        if (At("+")) p++;
        return Primary();
    }

    object? Primary()
    {
        if (p >= t.Count) throw new Fallback();
        var k = t[p++];
        switch (k.Kind)
        {
            case K.Str: return k.Value;
            // A literal with a point or exponent becomes a double here, while SQL Server types 1.5
            // as decimal and 1e5 as float.
            case K.Num: return long.TryParse(k.Text, NumberStyles.None, Inv, out var l) ? l : double.Parse(k.Text, NumberStyles.Float, Inv);
            case K.Var: return s.Get(k.Text);
            case K.Global: return e.Global(k.Text);
        }
        if (k.IsOp("("))
        {
            int j = Translator.Match(t, p - 1), a = p;
            p = j + 1;
            return t[a].Is("SELECT") ? e.Query(t, a - 1, j + 1, s) : Sub(a, j);
        }
        if (k.Is("NULL")) return null;
        throw new Fallback();
    }

    object? Sub(int a, int b)
    {
        var ev = new Evaluator(e, s, t.GetRange(a, b - a));
        var v = ev.Expr();
        return ev.AtEnd ? v : throw new Fallback();
    }

    static double Num(object v) => v is string x ? double.Parse(x.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDouble(v, Inv);

    static object? Arith(string op, object? l, object? r)
    {
        if (l == null || r == null) return null;
        // When either side is a string, + joins text here, so '1' + 2 gives '12', where SQL Server
        // converts '1' to int and gives 3.
        if (op == "+" && (l is string || r is string)) return Values.ToText(l) + Values.ToText(r);
        if (l is string ls) l = long.TryParse(ls.Trim(), NumberStyles.Integer, Inv, out var li) ? li : Num(ls);
        if (r is string rs) r = long.TryParse(rs.Trim(), NumberStyles.Integer, Inv, out var ri) ? ri : Num(rs);
        if (l is long a && r is long b)
        {
            if ((op == "/" || op == "%") && b == 0) throw new SqlServerStandInException("Divide by zero error encountered.");
            return op switch { "+" => a + b, "-" => a - b, "*" => a * b, "/" => a / b, _ => a % b };
        }
        double x = Num(l), y = Num(r);
        if ((op == "/" || op == "%") && y == 0) throw new SqlServerStandInException("Divide by zero error encountered.");
        return op switch { "+" => x + y, "-" => x - y, "*" => x * y, "/" => x / y, _ => x % y };
    }
}
