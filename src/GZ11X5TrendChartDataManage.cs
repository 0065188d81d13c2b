/*
 * Persists and loads trend-chart rows for one 11x5 game in SQL Server, and every query goes
 * through DbHelper with the InterfaceId supplied at construction. Save pushes an entity into a
 * stored procedure. ToList pulls a filtered set from a list procedure. GetTrendChartDataByTerm
 * reads one row from GP_11x5_GuiZhouTrendChartData with a parameterised statement run by
 * sp_executesql. Rows from both read paths become entities through the LoadEntity overload for
 * their source, so those column names must match the procedure output and the SELECT list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lottery.Entity;
using Lottery.Common;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 11x5贵州走势图接口
    /// </summary>
    public class GZ11X5TrendChartDataManage : Repository<TrendChartData>, IGZ11X5TrendChartDataService
    {
        /// <summary>
        /// The id given here is stored by the base class and read back as InterfaceId in each
        /// DbHelper call below.
        /// </summary>
        public GZ11X5TrendChartDataManage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// 保存玩走势图数据
        /// </summary>
        /// <param name="entity">走势图实体对象</param>
        /// <returns>是否保存成功</returns>
        public override bool Save(TrendChartData entity)
        {
            // The array properties are joined into strings with ArrayToString. Because LoadEntity
            // splits those columns on '|', items must be '|'-separated in the stored text (for
            // example "1|7|0") to round-trip with the same count.
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                                      DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                      DbHelper.MakeInParam(InterfaceId, "@RecordCount", DbType.Double, 0, entity.RecordCount),
                                      DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss", DbType.Int64, 0, entity.AllMaxMiss.ArrayToString()),
                                      DbHelper.MakeInParam(InterfaceId, "@AllTimes", DbType.Int64, 0, entity.AllTimes.ArrayToString()),
                                      DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss", DbType.Int64, 0, entity.AllAvgMiss.ArrayToString()),
                                      DbHelper.MakeInParam(InterfaceId, "@LastMiss", DbType.Int64, 0, entity.LastMiss.ArrayToString()),
                                      DbHelper.MakeInParam(InterfaceId, "@LocalMiss", DbType.Int64, 0, entity.LocalMiss.ArrayToString()),
                                      DbHelper.MakeInParam(InterfaceId, "@HtmlData", DbType.Int64, 0, entity.HtmlData),
                                      DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType)
                                  };
            // ObjectToInt turns the procedure's scalar result into a number, and Save reports
            // success only when that number is greater than zero.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_GZ11X5TrendChartData_save", prams).ObjectToInt() > 0;
        }

        /// <summary>
        ///  根据条件搜索彩种走势
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Because the list exists before the query runs, a search with no hits returns an
            // empty list, never null.
            IList<TrendChartData> list = new List<TrendChartData>();
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                                      DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                                      DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                                      DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                                      DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                                      DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
                                  };
            // The chart id, chart type, record count, start and end terms and year go to the
            // procedure, which decides which rows match. The list keeps the procedure's row order.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_GZ11X5TrendChartData_list_select", prams))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据期数获取走势图全部信息
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;
            // sp_executesql takes the statement and the @params type list as ordinary values and
            // then binds @cid, @qi and @chartType by name. Renaming one of these names in only one
            // place breaks the binding.
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_GuiZhouTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                                      DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                                      DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                                      DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType)
                                  };
            // With TOP 1 the reader yields no more than one row, so entity is set at most once. If
            // no row matches, the method returns null.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", prams))
            {
                while (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            return entity;
        }

        /// <summary>
        /// 加载数据实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Builds an entity from one list row. A column absent from the procedure's result
            // makes the DataRow indexer throw.
            TrendChartData entity = new TrendChartData();
            entity.Id = dr["Id"].ObjectToInt();
            entity.ChartId = dr["ChartId"].ObjectToInt();
            entity.Term = dr["Term"].ObjectToInt();
            entity.RecordCount = dr["RecordCount"].ObjectToInt();
            // Split does not drop empty entries, so "4||9" becomes three items with "" in the
            // middle, and an empty column becomes a single-item array containing "".
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts the column text as a member name or a numeric string, and it
            // throws on an empty value or an unrecognised name.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// 加载数据实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Mirrors the DataRow overload for the single-row reader path. Both must read the same
            // columns, so change them together.
            TrendChartData entity = new TrendChartData();
            entity.Id = reader["Id"].ObjectToInt();
            entity.ChartId = reader["ChartId"].ObjectToInt();
            entity.Term = reader["Term"].ObjectToInt();
            entity.RecordCount = reader["RecordCount"].ObjectToInt();
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = reader["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = reader["LastMiss"].ToString().Split('|');
            entity.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            entity.Addtime = reader["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return entity;
        }
    }
}
