/*
 * Saves and reads SCKL12 trend-chart records in SQL Server through the shared Repository base,
 * passing InterfaceId into every DbHelper call. Save sends an entity's fields to the
 * usp_SCKL12TrendChartData_save procedure. ToList runs usp_SCKL12TrendChartData_list_select and
 * maps every returned row. GetTrendChartDataByTerm runs a parameterized SELECT on
 * GP_SCKL12TrendChartData through sp_executesql. Both read paths end in a LoadEntity overload, one
 * for DataRow and one for IDataReader, which split the pipe-separated miss and count columns back
 * into string arrays. The class keeps no state of its own beyond what the base constructor
 * receives.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Implements ISCKL12TrendChartDataService on top of Repository&lt;TrendChartData&gt;, so
    /// callers reach SCKL12 chart data through the interface while the base class supplies
    /// InterfaceId and DbHelper access.
    /// </summary>
    public class SCKL12TrendChartDataManage : Repository<TrendChartData>, ISCKL12TrendChartDataService
    {

        /// <summary>
        /// Called when [construction].
        /// </summary>
        /// <param name="interfaceId">The interface id.</param>
        public SCKL12TrendChartDataManage(string interfaceId) : base(interfaceId)
        { }

        /// <summary>
        /// 保存实例
        /// </summary>
        /// <param name="entity">转换实体</param>
        /// <returns>返回实体对象</returns>
        public override bool Save(TrendChartData entity)
        {
            // Each array property is flattened by ArrayToString before it is bound, and the
            // loaders later split that column text on '|', so the two sides must agree on the
            // separator for a save-then-load round trip to give back the same arrays.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                DbHelper.MakeInParam(InterfaceId, "@RecordCount", DbType.Double, 0, entity.RecordCount),
                DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss", DbType.Int64, 0, entity.AllMaxMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@AllTimes", DbType.Int64, 0, entity.AllTimes.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss", DbType.Int64, 0, entity.AllAvgMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@LastMiss", DbType.Int64, 0, entity.LastMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@LocalMiss", DbType.Int64, 0, entity.LocalMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@HtmlData", DbType.Int64, 0,entity.HtmlData),
                DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType)
            };
            // The procedure's scalar result is converted with ObjectToInt, and only a value above
            // zero counts as success; a result of zero or below makes Save return false.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_SCKL12TrendChartData_save", parms).ObjectToInt() > 0;
        }

        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <param name="entity">转换实体</param>
        /// <returns>实体集合</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // The list is created before the query runs, so a search that matches nothing returns
            // an empty list rather than null.
            IList<TrendChartData> result = new List<TrendChartData>();
            // The search field's StartTerm and EndTerm are bound as @startQi and @endQi; which
            // rows come back, and how Record and Year narrow them, is decided inside the
            // procedure.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
            };
            // The using block disposes the table after the rows have been copied into entities, so
            // nothing returned by this method depends on the DataTable.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_SCKL12TrendChartData_list_select", parms))
            {
                // When the table has no rows the loop is skipped and the empty list is returned.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each row goes through the DataRow overload of LoadEntity, so list
                        // results and single-term results are shaped by the same column mapping.
                        result.Add(LoadEntity(row));
                    }
                }
                dt.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 获取分彩走勢數據
        /// </summary>
        /// <param name="chartId">彩種編號</param>
        /// <param name="chartType">圖類型</param>
        /// <param name="term">期數</param>
        /// <returns></returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Stays null unless the reader yields a row, which is how callers learn that no record
            // exists for the given term.
            TrendChartData entity = null;
            // sp_executesql receives the statement text, a declaration string for its
            // placeholders, and then one value per placeholder. The values are bound as
            // parameters, not pasted into the SQL text.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_SCKL12TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType),
            };
            // The system procedure is invoked as a stored procedure, and the column list in the
            // statement must match the names read in LoadEntity(IDataReader).
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // TOP 1 limits the result to at most one row, so the loop runs once or not at all.
                // If more rows ever came back, the last one read would win.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// 实体数据装载
        /// </summary>
        /// <param name="dr">IDataRecord</param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Each miss or count column is split on '|'. For example, "3|0|12" becomes
            // ["3","0","12"], and an empty column becomes a one-element array holding an empty
            // string. Enum.Parse accepts the ChartType column as either a name or a number and
            // throws if the value matches neither.
            TrendChartData entity = new TrendChartData
            {
                Id = dr["Id"].ObjectToInt(),
                ChartId = dr["ChartId"].ObjectToInt(),
                Term = dr["Term"].ObjectToInt(),
                RecordCount = dr["RecordCount"].ObjectToInt(),
                AllMaxMiss = dr["AllMaxMiss"].ToString().Split(new[] { '|' }),
                AllTimes = dr["AllTimes"].ToString().Split(new[] { '|' }),
                AllAvgMiss = dr["AllAvgMiss"].ToString().Split(new[] { '|' }),
                LastMiss = dr["LastMiss"].ToString().Split(new[] { '|' }),
                LocalMiss = dr["LocalMiss"].ToString().Split(new[] { '|' }),
                HtmlData = dr["HtmlData"].ToString().Trim(),
                ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString()),
                Addtime = dr["Addtime"].ObjectToDateTime(System.DateTime.MinValue),
            };

            return entity;
        }

        /// <summary>
        /// 实体数据装载
        /// </summary>
        /// <param name="reader">IDataRecord</param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Mirrors the DataRow overload field for field. A column added or renamed in one
            // loader has to be changed in the other, and in the SELECT list, or reads will fail.
            TrendChartData entity = new TrendChartData
            {
                Id = reader["Id"].ObjectToInt(),
                ChartId = reader["ChartId"].ObjectToInt(),
                Term = reader["Term"].ObjectToInt(),
                RecordCount = reader["RecordCount"].ObjectToInt(),
                AllMaxMiss = reader["AllMaxMiss"].ToString().Split(new[] { '|' }),
                AllTimes = reader["AllTimes"].ToString().Split(new[] { '|' }),
                AllAvgMiss = reader["AllAvgMiss"].ToString().Split(new[] { '|' }),
                LastMiss = reader["LastMiss"].ToString().Split(new[] { '|' }),
                LocalMiss = reader["LocalMiss"].ToString().Split(new[] { '|' }),
                HtmlData = reader["HtmlData"].ToString().Trim(),
                ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString()),
                Addtime = reader["Addtime"].ObjectToDateTime(System.DateTime.MinValue),
            };

            return entity;
        }

    }
}
