/*
 * Reads and writes rows of the DT_TrendMissData table as TrendMissDataInfo entities, using the
 * database connection chosen by the interface id held in the base repository. ToList reads the
 * whole table through a DataTable, and GetMissDataList reads one chart's rows for one term through
 * a parameterized sp_executesql reader. Both send each row to the IDataReader form of LoadEntity,
 * which the DataRow form reaches by wrapping the row in a one-row table. BatchSave works the other
 * way: it builds an empty table from a zero-row query, fills it from the list, and lets a data
 * adapter insert each row through the save stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendMiss;
using Lottery.Entity.TrendMiss;
using Lottery.Common;
using Lottery.Data;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 矩阵走势图-数据
    /// </summary>
    public class TrendMissDataManage : Repository<TrendMissDataInfo>, ITrendMissDataService
    {
        /// <summary>
        /// The interface id goes to the base repository, and each query here uses it to pick its
        /// provider factory and connection string.
        /// </summary>
        public TrendMissDataManage(string interfaceId)
            : base(interfaceId)
        { 
        }

        #region ITrendMissDataService 成员

        public override System.Collections.Generic.IList<Entity.TrendMiss.TrendMissDataInfo> ToList()
        {
            // The result is never null; it stays empty when the table has no rows.
            IList<Entity.TrendMiss.TrendMissDataInfo> TrendMissDataList = new List<TrendMissDataInfo>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id, ChartId, Term, ItemValue, ItemSelect, OrderBy, RecordCount, Times, TimesTheory, Cycle, MaxMiss, AvgMiss, LastMiss, LocalMiss, LastMaxMiss, ContinuousTimes, ContinuousLocalTimes, ContinuousMaxTimes, ContinuousLocalMiss, ContinuousMaxMiss, ContinuousLocalProbability, ContinuousProbability, Probability, AppearingProbability, InvestmentValue, CoveringProbability  ");
            // Rows come back sorted by term ascending, and rows that share a term have no fixed
            // order among themselves.
            strSql.Append("  from DT_TrendMissData ORDER BY [Term] ASC");

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql.ToString()))
            {
                // A null or empty table skips the loop and leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        TrendMissDataList.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return TrendMissDataList;
        }

        #endregion

        #region 统计结果相关方法

        /// <summary>
        /// 批量加载统计结果
        /// </summary>
        public bool BatchSave(IList<TrendMissDataInfo> list)
        {
            // A null or empty list returns false without opening a connection. Otherwise true only
            // means that the adapter update finished without throwing.
            if (list == null || !(0 < list.Count)) return false;

            // One connection is opened here and shared by the select and insert commands. The
            // using block closes it even if Fill or Update throws.
            using (DbConnection dconn = DbHelper.Factory(InterfaceId).CreateConnection())
            {
                dconn.ConnectionString = DbHelper.ConnectionString(InterfaceId);
                dconn.Open();

                DbDataAdapter dap = DbHelper.Factory(InterfaceId).CreateDataAdapter();
                dap.SelectCommand = DbHelper.Factory(InterfaceId).CreateCommand();
                // TOP 0 returns no rows but gives Fill the table's column schema. This creates an
                // empty DataTable whose columns follow the order listed here, and Id is not among
                // them.
                dap.SelectCommand.CommandText = @"SELECT TOP 0 [ChartId],[Term],[ItemValue],[ItemSelect],[OrderBy],[RecordCount],[Times],[TimesTheory],
                    [Cycle],[MaxMiss],[AvgMiss],[LastMiss],[LocalMiss],[LastMaxMiss],[ContinuousTimes],[ContinuousLocalTimes],[ContinuousMaxTimes],
                    [ContinuousLocalMiss],[ContinuousMaxMiss],[ContinuousLocalProbability],[ContinuousProbability],[Probability],[AppearingProbability],
                    [InvestmentValue],[CoveringProbability] FROM [DT_TrendMissData]";
                dap.SelectCommand.CommandType = CommandType.Text;
                dap.SelectCommand.Connection = dconn;

                dap.InsertCommand = DbHelper.Factory(InterfaceId).CreateCommand();
                // Each staged row is sent to this stored procedure. Each parameter is bound by
                // source column name, so for example @Term takes its value from the Term column of
                // the filled table.
                dap.InsertCommand.CommandText = "usp_TrendMissData_save";
                dap.InsertCommand.CommandType = CommandType.StoredProcedure;
                dap.InsertCommand.Connection = dconn;
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ChartId", DbType.Double, 4, "ChartId"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@Term", DbType.Double, 4, "Term"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ItemValue", DbType.Int16, 40, "ItemValue"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ItemSelect", DbType.Byte, 1, "ItemSelect"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@OrderBy", DbType.Double, 4, "OrderBy"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@RecordCount", DbType.Double, 4, "RecordCount"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@Times", DbType.Double, 4, "Times"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@TimesTheory", DbType.Double, 4, "TimesTheory"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@Cycle", DbType.DateTime, 8, "Cycle"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@MaxMiss", DbType.Double, 4, "MaxMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@AvgMiss", DbType.DateTime, 8, "AvgMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@LastMiss", DbType.Double, 4, "LastMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@LocalMiss", DbType.Double, 4, "LocalMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@LastMaxMiss", DbType.Double, 4, "LastMaxMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousTimes", DbType.Double, 4, "ContinuousTimes"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousLocalTimes", DbType.Double, 4, "ContinuousLocalTimes"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousMaxTimes", DbType.Double, 4, "ContinuousMaxTimes"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousLocalMiss", DbType.Double, 4, "ContinuousLocalMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousMaxMiss", DbType.Double, 4, "ContinuousMaxMiss"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousLocalProbability", DbType.DateTime, 8, "ContinuousLocalProbability"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@ContinuousProbability", DbType.DateTime, 8, "ContinuousProbability"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@Probability", DbType.DateTime, 8, "Probability"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@AppearingProbability", DbType.DateTime, 8, "AppearingProbability"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@InvestmentValue", DbType.DateTime, 8, "InvestmentValue"));
                dap.InsertCommand.Parameters.Add(DbHelper.MakeParamByColumn(InterfaceId, "@CoveringProbability", DbType.DateTime, 8, "CoveringProbability"));
                // UpdateRowSource.None stops the adapter from copying procedure results back into
                // the rows, which batched updates require.
                dap.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
                // A batch size of 0 lets the adapter send as many rows per batch as the server can
                // take, instead of one round trip per row.
                dap.UpdateBatchSize = 0;

                DataSet ds = new DataSet();
                // Here Fill only creates the empty schema table; the TOP 0 query reads no data
                // rows.
                dap.Fill(ds);
                // The list is walked from its last item to its first, so rows enter the table, and
                // reach the procedure, in reverse list order.
                for (int i = list.Count - 1; 0 <= i; i--)
                {
                    // Rows.Add assigns values by position, so this array must keep the select's
                    // column order. For example, index 0 is ChartId, 1 is Term and 8 is Cycle.
                    object[] val ={
                            list[i].ChartId,
                            list[i].Term,
                            list[i].ItemValue,
                            list[i].ItemSelect,
                            list[i].OrderBy,
                            list[i].RecordCount,
                            list[i].Times,
                            list[i].TimesTheory,
                            list[i].Cycle,
                            list[i].MaxMiss,
                            list[i].AvgMiss,
                            list[i].LastMiss,
                            list[i].LocalMiss,
                            list[i].LastMaxMiss,
                            list[i].ContinuousTimes,
                            list[i].ContinuousLocalTimes,
                            list[i].ContinuousMaxTimes,
                            list[i].ContinuousLocalMiss,
                            list[i].ContinuousMaxMiss,
                            list[i].ContinuousLocalProbability,
                            list[i].ContinuousProbability,
                            list[i].Probability,
                            list[i].AppearingProbability,
                            list[i].InvestmentValue,
                            list[i].CoveringProbability
                        };

                    // Each new row is in the Added state, which is what routes it to the insert
                    // command during Update.
                    ds.Tables[0].Rows.Add(val);
                }

                // Update runs the save procedure once for each added row. An exception from the
                // procedure propagates out, so true is not returned.
                dap.Update(ds.Tables[0]);
                // Clearing drops the staged rows before the adapter and data set are disposed.
                ds.Tables[0].Clear();
                dap.Dispose();
                ds.Dispose();
                dconn.Close();
            }
            return true;
        }

        /// <summary>
        /// 得到遗漏数据列表
        /// </summary>
        /// <param name="charid">走势图ID</param>
        /// <param name="term">期号</param>
        public IList<TrendMissDataInfo> GetMissDataList(int charid, long term)
        {
            // The list stays empty when no row matches both the chart id and the term.
            IList<TrendMissDataInfo> MissDataList = new List<TrendMissDataInfo>();
            // The query text is passed to sp_executesql as data, with @charid and @qi declared in
            // @params. The chart id and term therefore reach the server as parameters, not as text
            // spliced into the SQL. Results are ordered by OrderBy ascending.
            DbParameter[] parms ={
                              DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT Id, ChartId, Term, ItemValue, ItemSelect, OrderBy, RecordCount, Times, TimesTheory, Cycle, MaxMiss, AvgMiss, LastMiss, LocalMiss, LastMaxMiss, ContinuousTimes, ContinuousLocalTimes, ContinuousMaxTimes, ContinuousLocalMiss, ContinuousMaxMiss, ContinuousLocalProbability, ContinuousProbability, Probability, AppearingProbability, InvestmentValue, CoveringProbability  FROM DT_TrendMissData  WHERE [ChartId]=@charid And [Term]=@qi ORDER BY [OrderBy] ASC"),
                              DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 30, "@charid int,@qi int"),
                              DbHelper.MakeInParam(InterfaceId, "@charid", DbType.Double, 4, charid),
                              DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)};
            // dbo.sp_executesql is called as a stored procedure, so the four parameters above are
            // its arguments.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    // Reader rows are mapped directly by the IDataReader overload, without the
                    // DataTable copy that ToList goes through.
                    MissDataList.Add(LoadEntity(dr));
                }
                dr.Close();
            }

            return MissDataList;
        }

        #endregion

        #region ORM loadEntity

        protected override TrendMissDataInfo LoadEntity(DataRow dr)
        {
            // ToList loads through a DataTable: the row is read through the IDataReader form,
            // which holds the column mapping.
            DataTable table = dr.Table.Clone();
            // The clone has the source columns but no rows, so after ImportRow the reader sees
            // exactly this one row and the caller's table is left as it was.
            table.ImportRow(dr);
            using (IDataReader reader = table.CreateDataReader())
            {
                // Read moves onto the single row; without this call the column indexer would have
                // no current row to read.
                reader.Read();
                return LoadEntity(reader);
            }
        }

        /// <summary>
        /// Maps columns by name, so a query may order its columns freely, but each name read here
        /// must be present in the row. Whole-number fields go through ObjectToInt. Cycle, AvgMiss
        /// and the probability and value fields are turned into text and parsed with StrToDouble,
        /// with 0 passed as the second argument.
        /// </summary>
        protected override Entity.TrendMiss.TrendMissDataInfo LoadEntity(IDataReader reader)
        {
            Lottery.Entity.TrendMiss.TrendMissDataInfo entity = new Lottery.Entity.TrendMiss.TrendMissDataInfo();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            // ItemValue is kept as trimmed text, and a database null becomes an empty string
            // because DBNull converts to "".
            entity.ItemValue = reader["ItemValue"].ToString().Trim();
            // false is passed to ObjectToBool as the second argument for the ItemSelect flag.
            entity.ItemSelect = TypeConverter.ObjectToBool(reader["ItemSelect"], false);
            entity.OrderBy = TypeConverter.ObjectToInt(reader["OrderBy"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            entity.Times = TypeConverter.ObjectToInt(reader["Times"]);
            entity.TimesTheory = TypeConverter.ObjectToInt(reader["TimesTheory"]);
            entity.Cycle = TypeConverter.StrToDouble(reader["Cycle"].ToString(), 0);
            entity.MaxMiss = TypeConverter.ObjectToInt(reader["MaxMiss"]);
            entity.AvgMiss = TypeConverter.StrToDouble(reader["AvgMiss"].ToString(), 0);
            entity.LastMiss = TypeConverter.ObjectToInt(reader["LastMiss"]);
            entity.LocalMiss = TypeConverter.ObjectToInt(reader["LocalMiss"]);
            entity.LastMaxMiss = TypeConverter.ObjectToInt(reader["LastMaxMiss"]);
            entity.ContinuousTimes = TypeConverter.ObjectToInt(reader["ContinuousTimes"]);
            entity.ContinuousLocalTimes = TypeConverter.ObjectToInt(reader["ContinuousLocalTimes"]);
            entity.ContinuousMaxTimes = TypeConverter.ObjectToInt(reader["ContinuousMaxTimes"]);
            entity.ContinuousLocalMiss = TypeConverter.ObjectToInt(reader["ContinuousLocalMiss"]);
            entity.ContinuousMaxMiss = TypeConverter.ObjectToInt(reader["ContinuousMaxMiss"]);
            entity.ContinuousLocalProbability = TypeConverter.StrToDouble(reader["ContinuousLocalProbability"].ToString(), 0);
            entity.ContinuousProbability = TypeConverter.StrToDouble(reader["ContinuousProbability"].ToString(), 0);
            entity.Probability = TypeConverter.StrToDouble(reader["Probability"].ToString(), 0);
            entity.AppearingProbability = TypeConverter.StrToDouble(reader["AppearingProbability"].ToString(), 0);
            entity.InvestmentValue = TypeConverter.StrToDouble(reader["InvestmentValue"].ToString(), 0);
            entity.CoveringProbability = TypeConverter.StrToDouble(reader["CoveringProbability"].ToString(), 0);

            return entity;
        }

        #endregion
    }
}
