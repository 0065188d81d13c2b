// A stand-in for SQL Server (SQL Server does not run on these machines): how values move between
// .NET, T-SQL variables and SQLite. Inside, a value is null, long, double, string or byte[];
// a datetime is text "yyyy-MM-dd HH:mm:ss.fff" (local time), which sorts and compares as a date.
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

internal static class Values
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    public const string NowSql = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly Regex DateText = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

    static readonly Regex IsoDate = new(@"^(?:\d{4}[-/]\d{1,2}[-/]\d{1,2}|\d{1,2}/\d{1,2}/\d{4})(?:[T ]\d{1,2}:\d{2}(?::\d{2}(?:\.\d{1,7})?)?(?: ?[AP]M)?)?$");

    /// <summary>A string literal written as a date ('2015-03-07', '2015-03-07T10:00:00', or
    /// '03/07/2015 10:00:00', month first as SQL Server's us_english reads it) in the stored form,
    /// as SQL Server converts it when it meets a datetime.</summary>
    public static string DateLiteral(string s) =>
        IsoDate.IsMatch(s) && DateTime.TryParse(s, Inv, DateTimeStyles.None, out var d) ? d.ToString(DateFormat, Inv) : s;

    /// <summary>
    /// Decimal is carried as double and loses its exact precision, and a DateTimeOffset is moved to
    /// local time with its offset dropped. SQL Server keeps both.
    /// </summary>
    public static object? FromClr(object? v) => v switch
    {
        null or DBNull => null,
        bool b => b ? 1L : 0L,
        DateTime d => d.ToString(DateFormat, Inv),
        DateTimeOffset d => d.LocalDateTime.ToString(DateFormat, Inv),
        string or byte[] => v,
        char c => c.ToString(),
        Enum => System.Convert.ToInt64(v, Inv),
        sbyte or byte or short or ushort or int or uint or long or ulong => System.Convert.ToInt64(v, Inv),
        float or double or decimal => System.Convert.ToDouble(v, Inv),
        _ => System.Convert.ToString(v, Inv),
    };

    public static string? ToText(object? v) => v switch
    {
        null => null,
        string s => s,
        double d => d.ToString("G15", Inv),
        byte[] b => System.Text.Encoding.UTF8.GetString(b),
        _ => System.Convert.ToString(v, Inv),
    };

    /// <summary>The family of a T-SQL type name: int, bit, float, datetime, date, text or "".</summary>
    public static string BaseType(string? type)
    {
        if (type == null) return "";
        string b = type.Split('(')[0].Trim().Trim('[', ']').ToLowerInvariant();
        return b switch
        {
            "int" or "integer" or "bigint" or "smallint" or "tinyint" => "int",
            "bit" => "bit",
            "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney" => "float",
            "datetime" or "smalldatetime" or "datetime2" => "datetime",
            "date" => "date",
            "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" => "text",
            _ => "",
        };
    }

    public static bool IsText(string? type) => BaseType(type) == "text";

    static int? Length(string type)
    {
        var m = Regex.Match(type, @"\(\s*(\d+)\s*\)");
        return m.Success ? int.Parse(m.Groups[1].Value) : null;
    }

    public static DateTime ParseDate(string s) =>
        DateTime.TryParseExact(s, DateFormat, Inv, DateTimeStyles.None, out var d) ? d : DateTime.Parse(s, Inv);

    static double ToNumber(object v) => v switch
    {
        long l => l,
        double d => d,
        string s => double.Parse(s.Trim(), NumberStyles.Float, Inv),
        _ => System.Convert.ToDouble(v, Inv),
    };

    /// <summary>Converts a value to a declared T-SQL type, as assigning it to a variable or parameter does.</summary>
    public static object? Coerce(object? v, string? type)
    {
        if (v == null || type == null) return v;
        switch (BaseType(type))
        {
            case "int":
                // There is no range check by width: 300 stays 300 in a tinyint, where SQL Server
                // raises an arithmetic overflow.
                if (v is long) return v;
                if (v is string si && long.TryParse(si.Trim(), NumberStyles.Integer, Inv, out var l)) return l;
                // A string such as '2.7' is parsed as a number and truncated to 2 here, while SQL
                // Server rejects that conversion to int.
                return (long)Math.Truncate(ToNumber(v));
            case "bit":
                if (v is string sb && bool.TryParse(sb, out var b)) return b ? 1L : 0L;
                return ToNumber(v) != 0 ? 1L : 0L;
            case "float":
                // Decimal and numeric values are not rounded to their declared scale, so 1.005 in
                // a decimal(10,2) stays unrounded, where SQL Server would round it.
                return ToNumber(v);
            case "datetime":
            case "date":
                var d = v is string sd ? ParseDate(sd) : DateTime.FromOADate(ToNumber(v) + 2);
                return (BaseType(type) == "date" ? d.Date : d).ToString(DateFormat, Inv);
            case "text":
                string s = ToText(v)!;
                // A text type with no length gets no limit here, though DECLARE @v varchar holds a
                // single character in SQL Server.
                return Length(type) is int n && s.Length > n ? s[..n] : s;
            default:
                return v;
        }
    }

    /// <summary>The .NET type SQL Server gives a column of this declared type, or null.</summary>
    static Type? ClrType(string? decl)
    {
        if (decl == null) return null;
        return decl.Split('(')[0].Trim().ToLowerInvariant() switch
        {
            "int" or "integer" => typeof(int),
            "bigint" => typeof(long),
            "smallint" => typeof(short),
            "tinyint" => typeof(byte),
            "bit" => typeof(bool),
            "datetime" or "smalldatetime" or "date" or "datetime2" => typeof(DateTime),
            "float" or "real" => typeof(double),
            "decimal" or "numeric" or "money" or "smallmoney" => typeof(decimal),
            "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" => typeof(string),
            "binary" or "varbinary" or "image" => typeof(byte[]),
            _ => null,
        };
    }

    /// <summary>Builds the result set SQL Server would return from SQLite's columns and rows.</summary>
    public static DataTable ToTable(Result r)
    {
        var dt = new DataTable();
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int c = 0; c < r.Names.Length; c++)
        {
            var vals = r.Rows.Select(x => x[c]).Where(x => x != null).ToList();
            var type = ClrType(r.Decl[c]) ?? (vals.Count == 0 ? typeof(object)
                : vals.All(x => x is long l && l >= int.MinValue && l <= int.MaxValue) ? typeof(int)
                : vals.All(x => x is long) ? typeof(long)
                : vals.All(x => x is long or double) ? typeof(double)
                : vals.All(x => x is string s && DateText.IsMatch(s)) ? typeof(DateTime)
                : vals.All(x => x is byte[]) ? typeof(byte[]) : typeof(string));
            string name = r.Names[c];
            for (int k = 1; name.Length > 0 && !names.Add(name); k++) name = r.Names[c] + k;
            dt.Columns.Add(name, type);
        }
        foreach (var row in r.Rows)
        {
            var o = new object[row.Length];
            for (int c = 0; c < row.Length; c++)
            {
                var type = dt.Columns[c].DataType;
                try { o[c] = row[c] == null ? DBNull.Value : ToClr(row[c]!, type); }
                catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
                {
                    throw new SqlServerStandInException($"Column '{r.Names[c]}' holds '{row[c]}', which is not a {r.Decl[c] ?? type.Name}.", ex);
                }
            }
            dt.Rows.Add(o);
        }
        dt.AcceptChanges();
        return dt;
    }

    static object ToClr(object v, Type type)
    {
        if (type == typeof(object)) return v;
        if (type == typeof(string)) return ToText(v)!;
        if (type == typeof(DateTime)) return v is string s ? ParseDate(s) : DateTime.FromOADate(ToNumber(v) + 2);
        if (type == typeof(bool)) return v is string b && bool.TryParse(b, out var x) ? x : ToNumber(v) != 0;
        if (type == typeof(byte[])) return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(ToText(v)!);
        if (type == typeof(decimal)) return v is string ds ? decimal.Parse(ds, NumberStyles.Float, Inv) : System.Convert.ToDecimal(v, Inv);
        if (v is string n) v = ToNumber(n);
        if (type == typeof(double)) return System.Convert.ToDouble(v, Inv);
        if (v is double f && f != Math.Truncate(f)) throw new InvalidCastException();
        return System.Convert.ChangeType(v, type, Inv);
    }
}

/// <summary>What SQLite gave for one statement.</summary>
internal sealed class Result
{
    public string[] Names = Array.Empty<string>();
    public string?[] Decl = Array.Empty<string?>();
    public List<object?[]> Rows = new();
    public int Changes;
}
