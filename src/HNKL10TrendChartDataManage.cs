/*
 * Saves and loads trend chart entries kept in the GP_HNKL10TrendChartData table: chart id, term,
 * chart type, five miss-statistic arrays and HTML text. Writing and listing go through the
 * usp_HNKL10TrendChartData procedures, and a single-term lookup runs a SELECT through
 * sp_executesql. All calls use the InterfaceId set by the constructor. Rows from both read paths
 * are turned into entities by the two LoadEntity overloads. Those overloads rebuild the miss
 * arrays by splitting on '|', so the stored columns must keep that form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository for this chart table; Save and both LoadEntity overloads override members of
    /// Repository&lt;TrendChartData&gt;.
    /// </summary>
    public class HNKL10TrendChartDataManage : Repository<TrendChartData>, IHNKL10TrendChartDataService
    {
        /// <summary>
        /// The argument is forwarded to the base class and read back as InterfaceId in each
        /// DbHelper call.
        /// </summary>
        public HNKL10TrendChartDataManage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// Calls usp_HNKL10TrendChartData_save with the entity's fields and returns true only when
        /// the scalar result converts to an int greater than zero.
        /// </summary>
        public override bool Save(TrendChartData entity)
        {
            // Miss arrays are sent as single strings from ArrayToString. The LoadEntity overloads
            // split them on '|' when reading, so the stored text needs that separator to come back
            // as the same arrays.
            DbParameter[] parms = {
														DbHelper.MakeInParam(InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
														DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term),
														DbHelper.MakeInParam(InterfaceId,"@RecordCount",DbType.Double,0,entity.RecordCount),
														DbHelper.MakeInParam(InterfaceId,"@AllMaxMiss",DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
														DbHelper.MakeInParam(InterfaceId,"@AllTimes",DbType.Int64,0,entity.AllTimes.ArrayToString()),
														DbHelper.MakeInParam(InterfaceId,"@AllAvgMiss",DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
														DbHelper.MakeInParam(InterfaceId,"@LastMiss",DbType.Int64,0,entity.LastMiss.ArrayToString()),
														DbHelper.MakeInParam(InterfaceId,"@LocalMiss",DbType.Int64,0,entity.LocalMiss.ArrayToString()),
														DbHelper.MakeInParam(InterfaceId,"@HtmlData",DbType.Int64,0,entity.HtmlData),
														DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType)
                        };
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_HNKL10TrendChartData_save", parms).ObjectToInt() > 0;
        }

        /// <summary>
        /// Lists the entries the list procedure picks from chart id, chart type, record count,
        /// start and end term, and year. No rows means an empty list rather than null.
        /// </summary>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<TrendChartData> list = new List<TrendChartData>();
            // Parameter names such as @startQi and @endQi are bound by name, so they must match
            // the procedure's own declarations.
            DbParameter[] parms =
                {DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                    DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                    DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                    DbHelper.MakeInParam(InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                    DbHelper.MakeInParam(InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
														DbHelper.MakeInParam(InterfaceId,"@Year",DbType.Double,4,entity.Year)
                };

            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_HNKL10TrendChartData_list_select", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each row goes through the DataRow overload of LoadEntity, and the list keeps
                    // the procedure's row order.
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
        /// Returns the entry for one chart id, chart type and term, or null if the table has none.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;

            // @statement holds the SQL and @params declares the named parameters it uses, while
            // @cid, @qi and @chartType carry the values. All three places must agree on names.
            var parms = new[]
                            {
                                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss]"+
                                                                                         " ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime]"+
															                             " FROM [dbo].[GP_HNKL10TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType"+
                                                                                         " ORDER BY [Term] ASC"), //查询语句
                                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),//参数	
                                DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                            };

            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // The SELECT is TOP 1, so at most one row is read and entity stays null when
                // nothing matches.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }

            return entity;
        }

        /// <summary>
        /// Builds an entity from a list-procedure row. Splitting "2|7|0" on '|' gives
        /// {"2","7","0"}, and an empty or DBNull column gives {""}.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            var entity = new TrendChartData();
            entity.Id = dr["Id"].ObjectToInt();
            entity.ChartId = dr["ChartId"].ObjectToInt();
            entity.Term = dr["Term"].ObjectToInt();
            entity.RecordCount = dr["RecordCount"].ObjectToInt();
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // The stored chart type may be a member name or its numeric text. Enum.Parse throws
            // when it is neither.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // ObjectToDateTime gets DateTime.MinValue as its fallback for this column.
            entity.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return entity;
        }
        /// <summary>
        /// Reader version used by GetTrendChartDataByTerm. It reads the same columns as the DataRow
        /// version, so a column added to one must be added to the other and to the SELECT.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            var entity = new TrendChartData();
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
