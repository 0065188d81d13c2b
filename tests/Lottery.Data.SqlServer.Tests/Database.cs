using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using SqlServerStandIn;
using Xunit;

// Every test class loads the scripts into the one database file that the config names.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// A fresh database for one test class: the stand-in registered as a program registers it,
    /// the file the config names emptied, and every script of db/ loaded into it.
    /// </summary>
    public class Database
    {
        public const string InterfaceId = "lottery";

        public Database()
        {
            DbProviderFactories.RegisterFactory("SqlServerStandIn", SqlServerStandInFactory.Instance);
            string connectionString = ConfigurationManager.ConnectionStrings[InterfaceId].ConnectionString;
            string file = new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"].ToString();
            File.Delete(file);
            SqlServerStandInFactory.ExecuteScriptFiles(connectionString, Path.Combine(AppContext.BaseDirectory, "db"));
        }
    }
}
