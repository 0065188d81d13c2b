/*
 * Writes and reads trend-chart rows for one 11x5 game in SQL Server, and each call passes through
 * DbHelper with the InterfaceId set up by the constructor. Save hands an entity to a save
 * procedure. ToList asks a list procedure for a filtered set. GetTrendChartDataByTerm fetches one
 * row from GP_11x5_HuBeiTrendChartData by running a parameterised statement through sp_executesql.
 * The two read paths turn rows into entities with the LoadEntity overload for their source, so the
 * columns read there must match the procedure output and the SELECT list.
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
    /// 11x5湖北走势图接口
    /// </summary>
    public class HB11X5TrendChartDataManage : Repository<TrendChartData>, IHB11X5TrendChartDataService
    {
        /// <summary>
        /// The base class keeps this id and exposes it as InterfaceId, which is the first argument
        /// of every DbHelper call here.
        /// </summary>
        public HB11X5TrendChartDataManage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// 保存玩走势图数据
        /// </summary>
        /// <param name="entity">走势图实体对象</param>
        /// <returns>是否保存成功</returns>
        public override bool Save(TrendChartData entity)
        {
            // ArrayToString flattens each array property into one value. LoadEntity splits the
            // same columns on '|', so the stored text needs '|' between items (for example
            // "2|0|6") for the arrays to read back with the same items.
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
            // The scalar the procedure returns is converted by ObjectToInt, and the save counts as
            // successful only if the result is above zero.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_HB11X5TrendChartData_save", prams).ObjectToInt() > 0;
        }

        /// <summary>
        ///  根据条件搜索彩种走势
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // The empty list is created up front, so callers get an empty list, not null, when
            // nothing matches.
            IList<TrendChartData> list = new List<TrendChartData>();
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                                      DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                                      DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                                      DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                                      DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                                      DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
                                  };
            // The procedure is given the chart id, chart type, record count, term range and year,
            // and it chooses the matching rows. They are appended in the order returned, with no
            // sort here.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_HB11X5TrendChartData_list_select", prams))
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
            // The statement and its @params declaration travel as plain values to sp_executesql,
            // which then binds @cid, @qi and @chartType by name. Those names must agree across the
            // statement, the declaration and the value parameters.
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_HuBeiTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                                      DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                                      DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                                      DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType)
                                  };
            // TOP 1 caps the result at one row, so the loop assigns entity at most once. No match
            // leaves entity null, and null is returned.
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
            // Converts one list row into an entity. The DataRow indexer throws if any column named
            // here is missing from the procedure's result.
            TrendChartData entity = new TrendChartData();
            entity.Id = dr["Id"].ObjectToInt();
            entity.ChartId = dr["ChartId"].ObjectToInt();
            entity.Term = dr["Term"].ObjectToInt();
            entity.RecordCount = dr["RecordCount"].ObjectToInt();
            // Split retains empty pieces, so "8||3" yields three items with an empty middle, and
            // an empty column yields one item equal to "".
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or a number as text, and it throws for an empty
            // value or a name the enum does not define.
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
            // Performs the same mapping as the DataRow overload, for rows read by
            // GetTrendChartDataByTerm. Keep both overloads reading the same columns.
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
