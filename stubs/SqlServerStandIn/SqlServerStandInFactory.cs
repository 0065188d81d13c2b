// A stand-in for SQL Server (SQL Server does not run on these machines): the ADO.NET provider
// (factory, connection, command, parameters, reader, data adapter) that runs T-SQL on SQLite.
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>Register with DbProviderFactories.RegisterFactory("SqlServerStandIn", SqlServerStandInFactory.Instance).</summary>
public sealed class SqlServerStandInFactory : DbProviderFactory
{
    public const string ProviderName = "SqlServerStandIn";
    public static readonly SqlServerStandInFactory Instance = new();

    public override DbConnection CreateConnection() => new SqlServerStandInConnection();
    public override DbCommand CreateCommand() => new SqlServerStandInCommand();
    public override DbParameter CreateParameter() => new SqlServerStandInParameter();
    public override DbDataAdapter CreateDataAdapter() => new SqlServerStandInDataAdapter();

    /// <summary>Registers the factory under the name "SqlServerStandIn".</summary>
    public static void Register() => DbProviderFactories.RegisterFactory(ProviderName, Instance);

    /// <summary>Runs a T-SQL script: its batches are split on lines holding only GO.</summary>
    public static void ExecuteScript(DbConnection connection, string script)
    {
        bool open = connection.State != ConnectionState.Open;
        if (open) connection.Open();
        try
        {
            var batches = Regex.Split(script, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            int line = 1;
            foreach (var batch in batches)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(batch)) continue;
                    using var cmd = connection.CreateCommand();
                    cmd.CommandText = batch;
                    cmd.ExecuteNonQuery();
                }
                catch (DbException ex)
                {
                    throw new SqlServerStandInException($"Script batch starting at line {line}: {ex.Message}", ex);
                }
                finally
                {
                    line += batch.Count(c => c == '\n') + 1;
                }
            }
        }
        finally
        {
            if (open) connection.Close();
        }
    }

    /// <summary>Runs a T-SQL script on the SQLite file of the connection string ("Data Source=file").</summary>
    public static void ExecuteScript(string connectionString, string script)
    {
        using var c = new SqlServerStandInConnection(connectionString);
        ExecuteScript(c, script);
    }

    /// <summary>Runs every *.sql file of a folder, in name order.</summary>
    public static void ExecuteScriptFiles(string connectionString, string folder)
    {
        foreach (var f in Directory.GetFiles(folder, "*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal))
        {
            try { ExecuteScript(connectionString, File.ReadAllText(f)); }
            catch (DbException ex) { throw new SqlServerStandInException($"{Path.GetFileName(f)}: {ex.Message}", ex); }
        }
    }
}

public sealed class SqlServerStandInException : DbException
{
    public SqlServerStandInException(string message, Exception? inner = null) : base(message, inner) { }
}

public sealed class SqlServerStandInConnection : DbConnection
{
    string connectionString = "";
    internal SqliteConnection? Inner;

    public SqlServerStandInConnection() { }
    public SqlServerStandInConnection(string connectionString) { this.connectionString = connectionString; }

    [AllowNull]
    public override string ConnectionString
    {
        get => connectionString;
        set => connectionString = Inner == null ? value ?? "" : throw new InvalidOperationException("The connection is open.");
    }

    /// <summary>
    /// A fixed "main" whatever the connection string says, where SqlConnection.Database gives the
    /// name of the current database.
    /// </summary>
    public override string Database => "main";
    public override string DataSource => new SqliteConnectionStringBuilder(connectionString).DataSource;
    /// <summary>
    /// A fixed text, where SqlConnection.ServerVersion gives the server's version number.
    /// </summary>
    public override string ServerVersion => "SqlServerStandIn";
    public override ConnectionState State => Inner == null ? ConnectionState.Closed : ConnectionState.Open;

    /// <summary>
    /// Always throws, where SqlConnection.ChangeDatabase switches the open connection to another
    /// database.
    /// </summary>
    public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

    public override void Open()
    {
        if (Inner != null) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
        // Unpooled unless the string says otherwise, so that a deleted file gives a fresh database.
        var b = new SqliteConnectionStringBuilder(connectionString);
        if (!new DbConnectionStringBuilder { ConnectionString = connectionString }.ContainsKey("Pooling")) b.Pooling = false;
        var c = new SqliteConnection(b.ToString());
        c.Open();
        try { Engine.Prepare(c); }
        catch { c.Dispose(); throw; }
        Inner = c;
        OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
    }

    public override void Close()
    {
        if (Inner == null) return;
        Inner.Dispose();
        Inner = null;
        OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) Close();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Every isolation level throws here, where SqlConnection starts a transaction.
    /// </summary>
    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
        throw new NotSupportedException("The stand-in has no transactions: the project's code uses none.");

    protected override DbCommand CreateDbCommand() => new SqlServerStandInCommand { Connection = this };
}

public sealed class SqlServerStandInCommand : DbCommand
{
    SqlServerStandInConnection? connection;
    readonly SqlServerStandInParameterCollection parameters = new();

    [AllowNull] public override string CommandText { get; set; } = "";
    /// <summary>
    /// Stored but never read by Run, so no command times out; SqlCommand aborts one that runs
    /// longer than this many seconds.
    /// </summary>
    public override int CommandTimeout { get; set; } = 30;
    public override CommandType CommandType { get; set; } = CommandType.Text;
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
    public new SqlServerStandInParameterCollection Parameters => parameters;
    protected override DbParameterCollection DbParameterCollection => parameters;
    /// <summary>
    /// Kept but never read, so the command runs outside any transaction, unlike SqlCommand, which
    /// runs inside the one it is given.
    /// </summary>
    protected override DbTransaction? DbTransaction { get; set; }

    protected override DbConnection? DbConnection
    {
        get => connection;
        set => connection = value == null ? null : value as SqlServerStandInConnection
            ?? throw new InvalidCastException("A SqlServerStandInCommand needs a SqlServerStandInConnection.");
    }

    /// <summary>
    /// Does nothing, where SqlCommand.Cancel tries to stop a running command.
    /// </summary>
    public override void Cancel() { }
    /// <summary>
    /// Does nothing, where SqlCommand.Prepare makes a prepared statement on the server.
    /// </summary>
    public override void Prepare() { }
    protected override DbParameter CreateDbParameter() => new SqlServerStandInParameter();

    Engine Run()
    {
        var inner = connection?.Inner ?? throw new InvalidOperationException("The command needs an open and available Connection. The connection's current state is closed.");
        var e = new Engine(inner);
        var args = new List<Arg>();
        foreach (DbParameter p in parameters)
        {
            if (p.Direction == ParameterDirection.ReturnValue) continue;
            bool output = p.Direction is ParameterDirection.Output or ParameterDirection.InputOutput;
            args.Add(new Arg(string.IsNullOrEmpty(p.ParameterName) ? null : p.ParameterName,
                p.Direction == ParameterDirection.Output ? null : Values.FromClr(p.Value),
                output ? v => p.Value = v ?? DBNull.Value : null));
        }
        var scope = new Scope();
        if (CommandType == CommandType.StoredProcedure)
        {
            var toks = Lexer.Lex(CommandText);
            Translator.DottedName(toks, 0, out var name);
            var ret = e.Call(name, args, scope);
            foreach (DbParameter p in parameters)
                if (p.Direction == ParameterDirection.ReturnValue) p.Value = System.Convert.ToInt32(ret ?? 0L);
        }
        else if (CommandType == CommandType.Text)
        {
            foreach (var a in args) scope.Vars[Scope.Norm(a.Name ?? "")] = new Var { Value = a.Value };
            e.RunBatch(CommandText, scope);
            foreach (var a in args) a.Out?.Invoke(scope.Vars[Scope.Norm(a.Name ?? "")].Value);
        }
        else throw new NotSupportedException($"CommandType {CommandType} is not supported.");
        return e;
    }

    public override int ExecuteNonQuery() => Run().Affected;

    public override object? ExecuteScalar()
    {
        var e = Run();
        return e.Results.Count > 0 && e.Results[0].Rows.Count > 0 ? e.Results[0].Rows[0][0] : null;
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        var e = Run();
        return new SqlServerStandInDataReader(e.Results, e.Affected, behavior.HasFlag(CommandBehavior.CloseConnection) ? connection : null);
    }
}

public sealed class SqlServerStandInParameter : DbParameter
{
    public SqlServerStandInParameter() { }
    public SqlServerStandInParameter(string name, object? value) { ParameterName = name; Value = value; }

    /// <summary>Kept as given; the value's own type decides how it binds.</summary>
    public override DbType DbType { get; set; } = DbType.String;
    public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    public override bool IsNullable { get; set; }
    [AllowNull] public override string ParameterName { get; set; } = "";
    public override int Size { get; set; }
    [AllowNull] public override string SourceColumn { get; set; } = "";
    public override bool SourceColumnNullMapping { get; set; }
    public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
    public override object? Value { get; set; }
    public override void ResetDbType() => DbType = DbType.String;
}

public sealed class SqlServerStandInParameterCollection : DbParameterCollection
{
    readonly List<DbParameter> items = new();

    static DbParameter Cast(object? v) => v as DbParameter ?? throw new InvalidCastException("Only DbParameter objects can be added.");
    static bool Same(string a, string b) => string.Equals(a.TrimStart('@'), b.TrimStart('@'), StringComparison.OrdinalIgnoreCase);

    int Find(string name) => IndexOf(name) is var i && i >= 0 ? i : throw new IndexOutOfRangeException($"No parameter named {name}.");

    public override int Count => items.Count;
    public override object SyncRoot => items;
    public override int Add(object value) { items.Add(Cast(value)); return items.Count - 1; }
    public SqlServerStandInParameter AddWithValue(string name, object? value)
    {
        var p = new SqlServerStandInParameter(name, value);
        items.Add(p);
        return p;
    }
    public override void AddRange(Array values) { foreach (var v in values) Add(v); }
    public override void Clear() => items.Clear();
    public override bool Contains(object value) => value is DbParameter p && items.Contains(p);
    public override bool Contains(string value) => IndexOf(value) >= 0;
    public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
    public override IEnumerator GetEnumerator() => items.GetEnumerator();
    protected override DbParameter GetParameter(int index) => items[index];
    protected override DbParameter GetParameter(string parameterName) => items[Find(parameterName)];
    public override int IndexOf(object value) => value is DbParameter p ? items.IndexOf(p) : -1;
    public override int IndexOf(string parameterName) => items.FindIndex(p => Same(p.ParameterName, parameterName));
    public override void Insert(int index, object value) => items.Insert(index, Cast(value));
    public override void Remove(object value) => items.Remove(Cast(value));
    public override void RemoveAt(int index) => items.RemoveAt(index);
    public override void RemoveAt(string parameterName) => items.RemoveAt(Find(parameterName));
    protected override void SetParameter(int index, DbParameter value) => items[index] = value;
    protected override void SetParameter(string parameterName, DbParameter value) => items[Find(parameterName)] = value;
}

/// <summary>The result sets of a command, read after it has run; closing it closes the connection
/// when the command was run with CommandBehavior.CloseConnection.</summary>
public sealed class SqlServerStandInDataReader : DbDataReader
{
    readonly DataTableReader r;
    readonly int affected;
    readonly DbConnection? closeWith;
    bool closed;

    internal SqlServerStandInDataReader(List<DataTable> tables, int affected, DbConnection? closeWith)
    {
        r = new DataTableReader(tables.Count > 0 ? tables.ToArray() : new[] { new DataTable() });
        this.affected = affected;
        this.closeWith = closeWith;
    }

    public override void Close()
    {
        if (closed) return;
        closed = true;
        r.Close();
        closeWith?.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) Close();
        base.Dispose(disposing);
    }

    public override int Depth => 0;
    public override int FieldCount => r.FieldCount;
    public override bool HasRows => r.HasRows;
    public override bool IsClosed => closed;
    public override int RecordsAffected => affected;
    public override object this[int ordinal] => r[ordinal];
    public override object this[string name] => r[name];
    public override bool GetBoolean(int ordinal) => r.GetBoolean(ordinal);
    public override byte GetByte(int ordinal) => r.GetByte(ordinal);
    public override long GetBytes(int ordinal, long dataOffset, byte[]? buffer, int bufferOffset, int length) => r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
    public override char GetChar(int ordinal) => r.GetChar(ordinal);
    public override long GetChars(int ordinal, long dataOffset, char[]? buffer, int bufferOffset, int length) => r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
    public override string GetDataTypeName(int ordinal) => r.GetDataTypeName(ordinal);
    public override DateTime GetDateTime(int ordinal) => r.GetDateTime(ordinal);
    public override decimal GetDecimal(int ordinal) => r.GetDecimal(ordinal);
    public override double GetDouble(int ordinal) => r.GetDouble(ordinal);
    public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    [return: DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.PublicProperties)]
    public override Type GetFieldType(int ordinal) => r.GetFieldType(ordinal);
    public override float GetFloat(int ordinal) => r.GetFloat(ordinal);
    public override Guid GetGuid(int ordinal) => r.GetGuid(ordinal);
    public override short GetInt16(int ordinal) => r.GetInt16(ordinal);
    public override int GetInt32(int ordinal) => r.GetInt32(ordinal);
    public override long GetInt64(int ordinal) => r.GetInt64(ordinal);
    public override string GetName(int ordinal) => r.GetName(ordinal);
    public override int GetOrdinal(string name) => r.GetOrdinal(name);
    public override DataTable? GetSchemaTable() => r.GetSchemaTable();
    public override string GetString(int ordinal) => r.GetString(ordinal);
    public override object GetValue(int ordinal) => r.GetValue(ordinal);
    public override int GetValues(object[] values) => r.GetValues(values);
    public override bool IsDBNull(int ordinal) => r.IsDBNull(ordinal);
    public override bool NextResult() => r.NextResult();
    public override bool Read() => r.Read();
}

/// <summary>A data adapter whose Update also runs with UpdateBatchSize 0 or above 1: the batched
/// commands run one by one.</summary>
public sealed class SqlServerStandInDataAdapter : DbDataAdapter
{
    List<DbCommand>? batch;
    readonly List<int> batchAffected = new();
    int batchSize = 1;

    public SqlServerStandInDataAdapter() { }
    public SqlServerStandInDataAdapter(DbCommand selectCommand) { SelectCommand = selectCommand; }

    public override int UpdateBatchSize
    {
        get => batchSize;
        set => batchSize = value >= 0 ? value : throw new ArgumentOutOfRangeException(nameof(value));
    }

    protected override void InitializeBatching() => batch = new();

    protected override int AddToBatch(IDbCommand command)
    {
        var c = new SqlServerStandInCommand
        {
            CommandText = command.CommandText,
            CommandType = command.CommandType,
            Connection = (DbConnection?)command.Connection,
            Transaction = (DbTransaction?)command.Transaction,
            UpdatedRowSource = command.UpdatedRowSource,
        };
        foreach (IDataParameter p in command.Parameters)
            c.Parameters.Add(new SqlServerStandInParameter(p.ParameterName, p.Value) { Direction = p.Direction, DbType = p.DbType, SourceColumn = p.SourceColumn });
        batch!.Add(c);
        return batch.Count - 1;
    }

    protected override int ExecuteBatch()
    {
        batchAffected.Clear();
        foreach (var c in batch!) batchAffected.Add(c.ExecuteNonQuery());
        return batchAffected.Where(n => n > 0).Sum();
    }

    protected override bool GetBatchedRecordsAffected(int commandIdentifier, out int recordsAffected, out Exception? error)
    {
        recordsAffected = batchAffected[commandIdentifier];
        error = null;
        return true;
    }

    protected override IDataParameter GetBatchedParameter(int commandIdentifier, int parameterIndex) => batch![commandIdentifier].Parameters[parameterIndex];

    protected override void ClearBatch()
    {
        batch!.Clear();
        batchAffected.Clear();
    }

    protected override void TerminateBatching() => batch = null;
}
