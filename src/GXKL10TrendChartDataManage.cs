/*
 * Stores and reads trend-chart rows for one lottery game in SQL Server, sending every call through
 * DbHelper with the InterfaceId that the constructor hands to the base repository. Save writes an
 * entity through a stored procedure. ToList fetches a filtered set through another procedure.
 * GetTrendChartDataByTerm runs a fixed parameterised query on GP_GXKL10TrendChartData through
 * sp_executesql. Both read paths build entities with the LoadEntity overload that matches their
 * source, so the column names read there must match what the procedure and the query return.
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
    /// 广西快乐10分走势图接口
    /// </summary>
    public class GXKL10TrendChartDataManage : Repository<TrendChartData>, IGXKL10TrendChartDataService
    {
        /// <summary>
        /// The id is passed to the base class and comes back as InterfaceId, which every DbHelper
        /// call in this class receives as its first argument.
        /// </summary>
        public GXKL10TrendChartDataManage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// 保存玩走势图数据
        /// </summary>
        /// <param name="entity">走势图实体对象</param>
        /// <returns>是否保存成功</returns>
        public override bool Save(TrendChartData entity)
        {
            // The five array properties are flattened with ArrayToString before sending.
            // LoadEntity later splits the same columns on '|', so the stored text must separate
            // items with '|' (for example "3|0|12") for the arrays to come back with the same
            // items.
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
            // The procedure's first returned value is converted with ObjectToInt, and only a
            // result above zero counts as success. Zero or a negative value yields false.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_GXKL10TrendChartData_save", prams).ObjectToInt() > 0;
        }

        /// <summary>
        ///  根据条件搜索彩种走势
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // The list is created before the query, so a search with no matching rows returns an
            // empty list rather than null.
            IList<TrendChartData> list = new List<TrendChartData>();
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                                      DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                                      DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                                      DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                                      DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                                      DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
                                  };
            // The procedure receives the chart id, chart type, record count, term range and year,
            // and it does the filtering itself. Rows are added in the order the procedure returns
            // them, with no sorting here.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_GXKL10TrendChartData_list_select", prams))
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
            // The SQL text and its @params declaration are sent as values to sp_executesql, which
            // binds @cid, @qi and @chartType by name. The names in the statement, in the
            // declaration and in the three value parameters must therefore stay identical.
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_GXKL10TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                                      DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                                      DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                                      DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType)
                                  };
            // TOP 1 limits the result to at most one row, so the loop assigns entity once on a
            // match. When no row matches, entity stays null and null is returned.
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
            // Maps one row from the list procedure. Every column named here must be present,
            // because the DataRow indexer throws when a column is missing.
            TrendChartData entity = new TrendChartData();
            entity.Id = dr["Id"].ObjectToInt();
            entity.ChartId = dr["ChartId"].ObjectToInt();
            entity.Term = dr["Term"].ObjectToInt();
            entity.RecordCount = dr["RecordCount"].ObjectToInt();
            // Split keeps empty pieces, so "5||2" gives three items with an empty middle one, and
            // an empty column gives a one-item array holding "".
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts the stored value as either a member name or a number, and it
            // throws if the value is empty or is an unknown name.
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
            // Uses the same mapping as the DataRow overload but serves the single-row query. Keep
            // the two overloads in step when a column is added or renamed.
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
