/*
 * Persists and loads trend-chart snapshots for one lottery game in SQL Server. Saving and range
 * queries go through stored procedures, and the single-term lookup runs a parameterised SELECT on
 * GP_KL12_ZheJiangTrendChartData via sp_executesql. Both read paths end in a LoadEntity overload,
 * which rebuilds the pipe-separated miss arrays and parses the chart type. Each DbHelper call is
 * routed with the InterfaceId passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Lottery.Common;
using Lottery.Entity;
using System.Data;
using System.Data.Common;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository implementing IZJKLCTrendChartDataService on top of
    /// Repository&lt;TrendChartData&gt;. It supplies Save and both row-mapping hooks, and adds the
    /// range query and the single-term lookup.
    /// </summary>
    public class ZJKLCTrendChartDataManage : Repository<TrendChartData>, IZJKLCTrendChartDataService
    {
        /// <summary>
        /// The base class receives the id, and each DbHelper call below supplies InterfaceId as its
        /// first argument.
        /// </summary>
        public ZJKLCTrendChartDataManage(string interfaceId) : base(interfaceId) { }
        /// <summary>
        /// Calls usp_ZheJiangTrendChartData_save with every stored field of the entity. It returns
        /// true only when the scalar result, converted to int, is above zero: 1 gives true and 0
        /// gives false. The miss arrays go out through ArrayToString and must come back
        /// '|'-separated to round-trip through LoadEntity.
        /// </summary>
        public override bool Save(TrendChartData entity)
        {
            DbParameter[] parameters = {
                                DbHelper.MakeInParam(InterfaceId,"@ChartId",  DbType.Double, 4, entity.ChartId),
                                DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double, 4, entity.Term),
                                DbHelper.MakeInParam(InterfaceId,"@RecordCount",DbType.Double, 0, entity.RecordCount),
                                DbHelper.MakeInParam(InterfaceId,"@AllMaxMiss",DbType.Int64,0, entity.AllMaxMiss.ArrayToString()),
                                DbHelper.MakeInParam(InterfaceId,"@AllTimes",DbType.Int64,0, entity.AllTimes.ArrayToString()),
                                DbHelper.MakeInParam(InterfaceId,"@AllAvgMiss",DbType.Int64,0, entity.AllAvgMiss.ArrayToString()),
                                DbHelper.MakeInParam(InterfaceId,"@LastMiss",DbType.Int64,0, entity.LastMiss.ArrayToString()),
                                DbHelper.MakeInParam(InterfaceId,"@LocalMiss",DbType.Int64,0, entity.LocalMiss.ArrayToString()),
                                DbHelper.MakeInParam(InterfaceId,"@HtmlData",DbType.Int64,0, entity.HtmlData),
                                DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double, 4, entity.ChartType),};
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_ZheJiangTrendChartData_save", parameters).ToInt() > 0;
        }
        /// <summary>
        /// Runs usp_ZheJiangTrendChartData_list_select with chart id, chart type, record count,
        /// term range and year. It builds one entity per returned row, in the order the procedure
        /// returns them. With no rows, the result is an empty list.
        /// </summary>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<TrendChartData> list = new List<TrendChartData>();
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@ChartId",  DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double, 4, entity.ChartType),
                DbHelper.MakeInParam(InterfaceId,"@Record",DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId,"@startQi",DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId,"@Year",DbType.Double,4,entity.Year)};
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_ZheJiangTrendChartData_list_select", parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        list.Add(LoadEntity(dr));       //加载实体列表
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Finds the snapshot for a given chart id, chart type and term. The result stays null if
        /// nothing matches.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;
            // sp_executesql receives the statement and the @params signature as parameters, and
            // the three values are bound by name. Because @qi is declared int, a term outside the
            // int range cannot be matched.
            DbParameter[] parameters ={
                                      DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_KL12_ZheJiangTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                      DbHelper.MakeInParam(InterfaceId,"@cid",  DbType.Double, 4, chartId),
                                      DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4, term),
                                      DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double, 4, chartType)
                                };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parameters))
            {
                // The query returns at most one row, so at most one entity is built here.
                while (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            return entity;
        }
        /// <summary>
        /// Builds an entity from a DataTable row for ToList. Any column added here needs the same
        /// change in the reader overload.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            var entity = new TrendChartData();
            entity.Id = dr["Id"].ToInt();
            entity.ChartId = dr["ChartId"].ToInt();
            entity.Term = dr["Term"].ToInt();
            entity.RecordCount = dr["RecordCount"].ToInt();
            // For example, "0|5|7" yields three strings; an empty or NULL value yields one empty
            // string.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // A numeric string such as "1" parses to enum value 1 even if no member is defined for
            // it. An empty value throws ArgumentException.
            entity.ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = dr["Addtime"].ToDateTime();
            return entity;
        }
        /// <summary>
        /// Mirrors the DataRow mapping for the current reader row. GetTrendChartDataByTerm relies
        /// on it.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            var entity = new TrendChartData();
            entity.Id = reader["Id"].ToInt();
            entity.ChartId = reader["ChartId"].ToInt();
            entity.Term = reader["Term"].ToInt();
            entity.RecordCount = reader["RecordCount"].ToInt();
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = reader["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = reader["LastMiss"].ToString().Split('|');
            entity.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            entity.Addtime = reader["Addtime"].ToDateTime();
            return entity;
        }
    }
}
