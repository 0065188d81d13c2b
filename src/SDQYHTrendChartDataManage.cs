/*
 * Saves and reads SDQYH trend-chart records in SQL Server for ISDQYHTrendChartDataService, passing
 * the base class's InterfaceId into each DbHelper call. Save sends the entity to
 * usp_SDQYHTrendChartData_save. ToList maps the rows of usp_SDQYHTrendChartData_list_select.
 * GetTrendChartDataByTerm runs a parameterized SELECT on GP_SDQYHTrendChartData through
 * sp_executesql. The term here is handled as a 64-bit value: it is bound as an 11-character string
 * and read back with Convert.ToInt64. The miss and count arrays travel as pipe-separated text that
 * both LoadEntity overloads split again.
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
    /// Implements ISDQYHTrendChartDataService over Repository&lt;TrendChartData&gt;, taking
    /// InterfaceId and the loader hooks from the base class.
    /// </summary>
    public class SDQYHTrendChartDataManage : Repository<TrendChartData>, ISDQYHTrendChartDataService
    {
        /// <summary>
        /// Called when [construction].
        /// </summary>
        /// <param name="interfaceId">The interface id.</param>
        public SDQYHTrendChartDataManage(string interfaceId) : base(interfaceId)
        { }

        /// <summary>
        /// 保存实例
        /// </summary>
        /// <param name="entity">转换实体</param>
        /// <returns>返回实体对象</returns>
        public override bool Save(TrendChartData entity)
        {
            // Term is bound as an AnsiString of up to 11 characters, so a term of at most 11
            // digits passes through whole. The array fields are flattened by ArrayToString to
            // match the '|' split used when loading.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 11, entity.Term),
                DbHelper.MakeInParam(InterfaceId, "@RecordCount", DbType.Double, 0, entity.RecordCount),
                DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss", DbType.Int64, 0, entity.AllMaxMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@AllTimes", DbType.Int64, 0, entity.AllTimes.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss", DbType.Int64, 0, entity.AllAvgMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@LastMiss", DbType.Int64, 0, entity.LastMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@LocalMiss", DbType.Int64, 0, entity.LocalMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@HtmlData", DbType.Int64, 0,entity.HtmlData),
                DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType)
            };
            // Returns true only when ObjectToInt of the procedure's scalar is above zero.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_SDQYHTrendChartData_save", parms).ObjectToInt() > 0;
        }

        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <param name="entity">转换实体</param>
        /// <returns>实体集合</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // An empty list, never null, is what a search with no matches returns.
            IList<TrendChartData> result = new List<TrendChartData>();
            // StartTerm and EndTerm are bound as @startQi and @endQi. The procedure combines them
            // with ChartId, ChartType, Record and Year to choose the rows.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
            };
            // Every row is converted to an entity inside this block, before the table is disposed.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_SDQYHTrendChartData_list_select", parms))
            {
                // Zero rows skips mapping and leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // The DataRow overload reads Term with Convert.ToInt64, so list results
                        // keep the full 64-bit term.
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
            // Remains null when no row matches.
            TrendChartData entity = null;
            // The @params declaration types @qi as bigint, while the value is bound as a string of
            // up to 11 characters. sp_executesql converts that text to bigint when it binds the
            // placeholder, so a term such as 12345678901 is compared as a number.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_SDQYHTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi bigint,@chartType int"),
                DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.AnsiString, 11, term),
                DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType),
            };
            // The statement runs through sp_executesql called as a stored procedure, and its
            // columns are consumed by LoadEntity(IDataReader).
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // TOP 1 means at most one row, so this loop loads the entity at most once.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            // Gives back the single record for that term, or null if none exists.
            return entity;
        }

        /// <summary>
        /// 实体数据装载
        /// </summary>
        /// <param name="dr">IDataRecord</param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Term goes through Convert.ToInt64, which keeps values beyond the int range but
            // throws on a DBNull column. The other columns map as in the sibling repositories:
            // '|'-split arrays, trimmed HtmlData, an Enum.Parse for ChartType, and
            // DateTime.MinValue as the Addtime fallback.
            TrendChartData entity = new TrendChartData
            {
                Id = dr["Id"].ObjectToInt(),
                ChartId = dr["ChartId"].ObjectToInt(),
                Term = System.Convert.ToInt64(dr["Term"]),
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
            // Keeps the same mapping as the DataRow overload, including the Convert.ToInt64 read
            // of Term, so the list and single-term paths produce identical entities.
            TrendChartData entity = new TrendChartData
            {
                Id = reader["Id"].ObjectToInt(),
                ChartId = reader["ChartId"].ObjectToInt(),
                Term = System.Convert.ToInt64(reader["Term"]),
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
