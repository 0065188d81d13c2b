/*
 * Saves and reads trend chart rows for the FCXJ35X7 game through the base repository's DbHelper.
 * Save sends an entity's scalar fields and five string arrays to a save stored procedure.
 * ToList(TrendChartSearchField) and GetTrendChartDataByTerm read rows back, and both pass each row
 * to a LoadEntity overload that rebuilds the arrays by splitting on '|'. Each database call is
 * routed with the InterfaceId given to the constructor, so one instance stays bound to one
 * connection setting.
 */
namespace Lottery.Data.SqlServer
{
    using Lottery.Common;
    using Lottery.Entity;
    using Lottery.Interface;
    using Lottery.Interface.Infrastructure.TrendChartData;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

	/// <summary>
	/// Gets DbHelper, InterfaceId and the LoadEntity hooks from Repository&lt;TrendChartData&gt;,
	/// and serves both the game-specific service interface and the generic repository contract.
	/// </summary>
	public class FCXJ35X7TrendChartDataManage : Repository<TrendChartData>, IFCXJ35X7TrendChartDataService, IRepository<TrendChartData>
	{
		/// <summary>
		/// The id goes to the base class and is then passed as base.InterfaceId to every
		/// MakeInParam and Execute call below.
		/// </summary>
		public FCXJ35X7TrendChartDataManage(string interfaceId) : base(interfaceId)
		{
		}

        public override bool Save(TrendChartData entity)
        {
            // The five array properties are each flattened to one string with ArrayToString before
            // binding, because LoadEntity reads those columns back as '|'-split text.
            DbParameter[] commandParameters = new DbParameter[] { base.DbHelper.MakeInParam(base.InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId), base.DbHelper.MakeInParam(base.InterfaceId, "@Term", DbType.Double, 4, entity.Term), base.DbHelper.MakeInParam(base.InterfaceId, "@RecordCount", DbType.Double, 0, entity.RecordCount), base.DbHelper.MakeInParam(base.InterfaceId, "@AllMaxMiss", DbType.Int64, 0, entity.AllMaxMiss.ArrayToString()), base.DbHelper.MakeInParam(base.InterfaceId, "@AllTimes", DbType.Int64, 0, entity.AllTimes.ArrayToString()), base.DbHelper.MakeInParam(base.InterfaceId, "@AllAvgMiss", DbType.Int64, 0, entity.AllAvgMiss.ArrayToString()), base.DbHelper.MakeInParam(base.InterfaceId, "@LastMiss", DbType.Int64, 0, entity.LastMiss.ArrayToString()), base.DbHelper.MakeInParam(base.InterfaceId, "@LocalMiss", DbType.Int64, 0, entity.LocalMiss.ArrayToString()), base.DbHelper.MakeInParam(base.InterfaceId, "@HtmlData", DbType.Int64, 0, entity.HtmlData), base.DbHelper.MakeInParam(base.InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType) };
            // Success depends on the scalar the save procedure returns: after ObjectToInt, a value
            // of 1 or more gives true, and 0 or any negative value gives false.
            return (base.DbHelper.ExecuteScalar(base.InterfaceId, CommandType.StoredProcedure, "usp_FCXJ35X7TrendChartData_save", commandParameters).ObjectToInt() > 0);
        }

        public override bool Update(TrendChartData entity)
        {
            throw new NotImplementedException();
        }

        public override bool Delete(int Id)
        {
            throw new NotImplementedException();
        }

        public override TrendChartData Get<TKey>(TKey key)
        {
            throw new NotImplementedException();
        }

        public override IList<TrendChartData> ToList()
        {
            throw new NotImplementedException();
        }

        public override IList<TrendChartData> ToList(TrendChartData entity)
        {
            throw new NotImplementedException();
        }

        public override IList<TrendChartData> ToPaging(TrendChartData entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotImplementedException();
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<TrendChartData> list = new List<TrendChartData>();
            // The search object supplies chart id, chart type, record count and a term range
            // (startQi to endQi) plus a year, and the list procedure does the filtering.
            DbParameter[] commandParameters = new DbParameter[] { base.DbHelper.MakeInParam(base.InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId), base.DbHelper.MakeInParam(base.InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType), base.DbHelper.MakeInParam(base.InterfaceId, "@Record", DbType.Double, 4, entity.Record), base.DbHelper.MakeInParam(base.InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm), base.DbHelper.MakeInParam(base.InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm), base.DbHelper.MakeInParam(base.InterfaceId, "@Year", DbType.Double, 4, entity.Year) };
            using (DataTable table = base.DbHelper.ExecuteDatatable(base.InterfaceId, CommandType.StoredProcedure, "usp_FCXJ35X7TrendChartData_list_select", commandParameters))
            {
                // When the procedure returns no rows the method still returns the empty list
                // created above, never null, so callers can enumerate the result directly.
                if ((table != null) && (0 < table.Rows.Count))
                {
                    foreach (DataRow row in table.Rows)
                    {
                        list.Add(this.LoadEntity(row));
                    }
                }
                table.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns the snapshot for one chart id, chart type and term, or null when no row matches
        /// all three.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData data = null;
            // The SELECT text and its parameter declarations are passed as @statement and @params
            // to sp_executesql, and the values are bound as @cid, @qi and @chartType, so chartId 3
            // and term 1001 reach the WHERE clause as values and are never spliced into the SQL
            // text.
            DbParameter[] commandParameters = new DbParameter[] { base.DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FCXJ35X7TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"), base.DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"), base.DbHelper.MakeInParam(base.InterfaceId, "@cid", DbType.Double, 4, chartId), base.DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term), base.DbHelper.MakeInParam(base.InterfaceId, "@chartType", DbType.Double, 4, chartType) };
            using (IDataReader reader = base.DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", commandParameters))
            {
                // TOP 1 limits the result to at most one row, so this loop runs once or not at all
                // and data stays null when nothing matched.
                while (reader.Read())
                {
                    data = this.LoadEntity(reader);
                }
                reader.Close();
                return data;
            }
        }

        /// <summary>
        /// Builds an entity from a DataTable row for ToList. Each miss column splits on '|', so
        /// "4|0|7" gives three elements and an empty column gives one empty element. ChartType is
        /// parsed from the column's text with Enum.Parse, which throws on text that is neither a
        /// number nor a member name. Addtime passes DateTime.MinValue to ObjectToDateTime as the
        /// fallback value.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
		{
            return new TrendChartData { Id = dr["Id"].ObjectToInt(), ChartId = dr["ChartId"].ObjectToInt(), Term = dr["Term"].ObjectToInt(), RecordCount = dr["RecordCount"].ObjectToInt(), AllMaxMiss = dr["AllMaxMiss"].ToString().Split(new char[] { '|' }), AllTimes = dr["AllTimes"].ToString().Split(new char[] { '|' }), AllAvgMiss = dr["AllAvgMiss"].ToString().Split(new char[] { '|' }), LastMiss = dr["LastMiss"].ToString().Split(new char[] { '|' }), LocalMiss = dr["LocalMiss"].ToString().Split(new char[] { '|' }), HtmlData = dr["HtmlData"].ToString().Trim(), ChartType = (TrendChartType) Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString()), Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue) };
		}

        /// <summary>
        /// Gives the same column mapping as the DataRow overload, but reads from the open reader in
        /// GetTrendChartDataByTerm, so any column change must be made in both overloads.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            return new TrendChartData { Id = reader["Id"].ObjectToInt(), ChartId = reader["ChartId"].ObjectToInt(), Term = reader["Term"].ObjectToInt(), RecordCount = reader["RecordCount"].ObjectToInt(), AllMaxMiss = reader["AllMaxMiss"].ToString().Split(new char[] { '|' }), AllTimes = reader["AllTimes"].ToString().Split(new char[] { '|' }), AllAvgMiss = reader["AllAvgMiss"].ToString().Split(new char[] { '|' }), LastMiss = reader["LastMiss"].ToString().Split(new char[] { '|' }), LocalMiss = reader["LocalMiss"].ToString().Split(new char[] { '|' }), HtmlData = reader["HtmlData"].ToString().Trim(), ChartType = (TrendChartType) Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString()), Addtime = reader["Addtime"].ObjectToDateTime(DateTime.MinValue) };
        }
    }
}
