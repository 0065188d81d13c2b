/*
 * Stores and reads trend-chart snapshots for one lottery game in SQL Server. Save and ToList call
 * stored procedures, while GetTrendChartDataByTerm runs a parameterised SELECT against
 * GP_11x5_ZheJiangTrendChartData through sp_executesql. The five miss-statistic arrays are written
 * as text and rebuilt by splitting on '|' in the two LoadEntity overloads: one maps DataTable rows
 * and the other maps a live reader. Each database call passes the InterfaceId supplied at
 * construction.
 */
using System;
using System.Collections.Generic;
using Lottery.Common;
using Lottery.Entity;
using System.Data;
using Lottery.Interface.Infrastructure.TrendChartData;
using System.Data.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Concrete repository behind IZJ11X5TrendChartDataService. It overrides Save and both
    /// LoadEntity hooks of Repository&lt;TrendChartData&gt;, and adds the range query and the
    /// single-term lookup.
    /// </summary>
    public class ZJ11X5TrendChartDataManage : Repository<TrendChartData>, IZJ11X5TrendChartDataService
    {
        /// <summary>
        /// The id is handed to the base class, and every DbHelper call below passes InterfaceId
        /// back as its first argument.
        /// </summary>
        public ZJ11X5TrendChartDataManage(string interfaceId) : base(interfaceId) { }
        /// <summary>
        /// Sends the entity's fields to usp_ZJ11X5TrendChartData_save and reads the procedure's
        /// scalar result as an int. A result of 1 gives true, while 0 or a negative value gives
        /// false. The miss arrays are flattened with ArrayToString, and LoadEntity can only rebuild
        /// them if the stored text separates items with '|'.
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
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_ZJ11X5TrendChartData_save", parameters).ToInt() > 0;
        }
        /// <summary>
        /// Fetches a range of snapshots through usp_ZJ11X5TrendChartData_list_select. The range is
        /// filtered by chart id, chart type, record count, start and end term, and year. Each row
        /// is mapped with the DataRow overload of LoadEntity. When the table has no rows, the
        /// caller gets an empty list rather than null.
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
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_ZJ11X5TrendChartData_list_select", parameters))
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
        /// Looks up the snapshot for one chart id, chart type and term. It returns null when no row
        /// matches.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;
            // The SELECT text and its @params declaration reach sp_executesql as parameter values,
            // and the caller's values are bound separately, so no input is spliced into the SQL.
            // Because @params declares @qi as int, the term must fit the int range even though it
            // is taken as a long.
            DbParameter[] parameters ={
                                      DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_ZheJiangTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                      DbHelper.MakeInParam(InterfaceId,"@cid",  DbType.Double, 4, chartId),
                                      DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4, term),
                                      DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double, 4, chartType),
                                };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parameters))
            {
                // TOP 1 limits the result to at most one row, so this loop runs zero times or
                // once.
                while (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            return entity;
        }
        /// <summary>
        /// Maps one DataTable row to an entity. Its column names and conversions must stay in step
        /// with the IDataReader overload below.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            var entity = new TrendChartData();
            entity.Id = dr["Id"].ToInt();
            entity.ChartId = dr["ChartId"].ToInt();
            entity.Term = dr["Term"].ToInt();
            entity.RecordCount = dr["RecordCount"].ToInt();
            // Split turns "3|0|12" into three strings. An empty or NULL column gives a one-element
            // array holding an empty string.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or a numeric string, so a stored 2 becomes the enum
            // value 2. An empty value throws ArgumentException.
            entity.ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = dr["Addtime"].ToDateTime();
            return entity;
        }
        /// <summary>
        /// Does the same mapping as the DataRow overload, reading the current row of an open
        /// reader. GetTrendChartDataByTerm uses this overload.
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
