using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Lottery.Data
{
    /// <summary>
    /// Runs SQL on the connection that an interfaceId names: an entry of the config file's
    /// connectionStrings whose providerName is a registered DbProviderFactories name. Every call
    /// opens its own connection; a reader closes its connection when it is disposed. A command
    /// lets go of its parameters once run, so the same parameters can be passed again.
    /// </summary>
    public class DbHelper
    {
        static DbHelper()
        {
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlClientFactory.Instance);
        }

        public DbProviderFactory Factory(string interfaceId)
        {
            return DbProviderFactories.GetFactory(Settings(interfaceId).ProviderName);
        }

        public string ConnectionString(string interfaceId)
        {
            return Settings(interfaceId).ConnectionString;
        }

        private static ConnectionStringSettings Settings(string interfaceId)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[interfaceId];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + interfaceId + "'.");
            return settings;
        }

        /// <summary>
        /// The files pass a SqlDbType code in the DbType, or a true DbType member; no one mapping
        /// serves both, so the dbType is not given to the provider: every parameter, a SqlParameter
        /// too, takes its type from its value. A string longer than size is cut to size.
        /// </summary>
        public DbParameter MakeInParam(string interfaceId, string paramName, DbType dbType, int size, object value)
        {
            DbParameter parameter = MakeParam(interfaceId, paramName, size);
            if (value is string text && size > 0 && text.Length > size)
                value = text.Substring(0, size);
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        public DbParameter MakeInParam(string interfaceId, string paramName, SqlDbType dbType, int size, object value)
        {
            return MakeInParam(interfaceId, paramName, (DbType)dbType, size, value);
        }

        /// <summary>
        /// A parameter that a data adapter fills from the named column of each row.
        /// </summary>
        public DbParameter MakeParamByColumn(string interfaceId, string paramName, DbType dbType, int size, string sourceColumn)
        {
            DbParameter parameter = MakeParam(interfaceId, paramName, size);
            parameter.SourceColumn = sourceColumn;
            return parameter;
        }

        private DbParameter MakeParam(string interfaceId, string paramName, int size)
        {
            DbParameter parameter = Factory(interfaceId).CreateParameter();
            parameter.ParameterName = paramName;
            if (size > 0)
                parameter.Size = size;
            parameter.Direction = ParameterDirection.Input;
            return parameter;
        }

        public int ExecuteNonQuery(string interfaceId, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            using (DbConnection connection = Open(interfaceId))
            {
                DbCommand command = MakeCommand(connection, commandType, commandText, commandParameters);
                int rows = command.ExecuteNonQuery();
                command.Parameters.Clear();
                return rows;
            }
        }

        public object ExecuteScalar(string interfaceId, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            using (DbConnection connection = Open(interfaceId))
            {
                DbCommand command = MakeCommand(connection, commandType, commandText, commandParameters);
                object value = command.ExecuteScalar();
                command.Parameters.Clear();
                return value;
            }
        }

        public DbDataReader ExecuteReader(string interfaceId, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            DbConnection connection = Open(interfaceId);
            try
            {
                DbCommand command = MakeCommand(connection, commandType, commandText, commandParameters);
                DbDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                command.Parameters.Clear();
                return reader;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        public DataTable ExecuteDatatable(string interfaceId, string commandText)
        {
            return ExecuteDatatable(interfaceId, CommandType.Text, commandText);
        }

        public DataTable ExecuteDatatable(string interfaceId, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            using (DbDataReader reader = ExecuteReader(interfaceId, commandType, commandText, commandParameters))
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        private DbConnection Open(string interfaceId)
        {
            DbConnection connection = Factory(interfaceId).CreateConnection();
            connection.ConnectionString = ConnectionString(interfaceId);
            connection.Open();
            return connection;
        }

        private static DbCommand MakeCommand(DbConnection connection, CommandType commandType, string commandText, DbParameter[] commandParameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            if (commandParameters != null)
                command.Parameters.AddRange(commandParameters);
            return command;
        }
    }
}
