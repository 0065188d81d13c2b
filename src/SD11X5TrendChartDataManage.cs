/*
 * Saves and reads Shandong 11x5 trend-chart records in SQL Server for the
 * ISD11X5TrendChartDataService contract, with every DbHelper call carrying the InterfaceId held by
 * the Repository base. Writes go to usp_SD11X5TrendChartData_save. List reads go to
 * usp_SD11X5TrendChartData_list_select. A single-term read goes to a parameterized SELECT on
 * GP_11x5_ShanDongTrendChartData executed through sp_executesql. The two LoadEntity overloads
 * share one column mapping that turns pipe-separated text columns into arrays, so rows from either
 * read path come out in the same shape.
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
    /// Implements ISD11X5TrendChartDataService on top of Repository&lt;TrendChartData&gt;, with the
    /// repository plumbing coming from the base class.
    /// </summary>
    public class SD11X5TrendChartDataManage : Repository<TrendChartData>, ISD11X5TrendChartDataService
    {
        /// <summary>
        /// Called when [construction].
        /// </summary>
        /// <param name="interfaceId">The interface id.</param>
        public SD11X5TrendChartDataManage(string interfaceId) : base(interfaceId)
        { }

        /// <summary>
        /// 保存实例
        /// </summary>
        /// <param name="entity">转换实体</param>
        /// <returns>返回实体对象</returns>
        public override bool Save(TrendChartData entity)
        {
            // Ten values are bound in the order the save procedure declares them. The five miss
            // and count arrays are flattened with ArrayToString, and the loaders split that text
            // on '|' when reading it back.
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
            // Success means the procedure's scalar, run through ObjectToInt, is greater than zero.
            // Any other result, including zero, returns false.
            return DbHelper.ExecuteScalar(InterfaceId,CommandType.StoredProcedure, "usp_SD11X5TrendChartData_save", parms).ObjectToInt() > 0;
        }

        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <param name="entity">转换实体</param>
        /// <returns>实体集合</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Starts empty, so callers get a list with no items, never null, when no rows match.
            IList<TrendChartData> result = new List<TrendChartData>();
            // The range is given by StartTerm and EndTerm, bound as @startQi and @endQi, together
            // with ChartId, ChartType, Record and Year. The filtering itself is done by the list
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
            // The table lives only inside this block, and every row is turned into an entity
            // before the block ends.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_SD11X5TrendChartData_list_select", parms))
            {
                // A table with zero rows skips the mapping loop entirely.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Rows are mapped by the DataRow overload, in the order the procedure
                        // returns them.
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
            // Null is the result when no row matches the chart id, chart type and term.
            TrendChartData entity = null;
            // The SELECT text, its placeholder declarations and the three values are handed to
            // sp_executesql as separate parameters, so chartId, term and chartType are bound
            // rather than concatenated into the query.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_ShanDongTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType),
            };
            // sp_executesql is called like any stored procedure. The reader it returns is read
            // column by column in LoadEntity(IDataReader).
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // With TOP 1 in the statement there is at most one row, so the loop body runs at
                // most once.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            // Returns the single matching record, or null when the term has no stored chart.
            return entity;
        }

        /// <summary>
        /// 实体数据装载
        /// </summary>
        /// <param name="dr">IDataRecord</param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // The miss and count columns are split on '|'. For example, "1|4|0|7" gives four
            // strings, and an empty column gives one empty string. Addtime falls back to
            // DateTime.MinValue through ObjectToDateTime, and Enum.Parse throws on a ChartType
            // value that is not defined.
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
            // Uses the same field mapping as the DataRow overload, so both loaders must be changed
            // together whenever a column changes.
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
