/*
 * Stores and loads trend chart records for the DT_FCHD11X5TrendChartData table through DbHelper.
 * Save passes each TrendChartData field to a save stored procedure, turning the five array
 * properties into text, and treats a positive scalar result as success. ToList calls a list
 * procedure with the search fields and maps every returned DataRow. GetTrendChartDataByTerm sends
 * a parameterized SELECT to sp_executesql and maps at most one row from a reader. Both read paths
 * use LoadEntity overloads with identical column conversions, including splitting the array
 * columns on '|'.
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
    /// 操作数据库:FCHD11X5TrendChartData
    /// 表对象:DT_FCHD11X5TrendChartData
    /// </summary>
    public class FCHD11X5TrendChartDataManage :
        Repository<TrendChartData>
        , IFCHD11X5TrendChartDataService
    {
        /// <summary>
        /// The interfaceId goes to the Repository base, and each DbHelper call here passes
        /// InterfaceId first.
        /// </summary>
        public FCHD11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        public override bool Save(TrendChartData entity)
        {
            // The array properties are written as text through ArrayToString. Because LoadEntity
            // splits these columns on '|', that separator must sit between items for saved arrays
            // to load back with the same elements.
            var cmdParms = new[]
            {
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
            // The returned scalar becomes an int: 1 yields true, while 0 or a negative number
            // yields false.
            return
                DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCHD11X5TrendChartData_save",cmdParms)
                    .ObjectToInt() > 0;
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // This list is returned as is when no rows arrive, giving callers an empty list
            // instead of null.
            IList<TrendChartData> list = new List<TrendChartData>();
            // The search fields map to procedure parameters, with StartTerm sent as @startQi and
            // EndTerm sent as @endQi.
            var cmdParms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType",  DbType.Double, 4, entity.ChartType),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
            };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure,
               "usp_FCHD11X5TrendChartData_list_select", cmdParms))
            {
                // Neither a missing table nor an empty one reaches the mapping loop.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each row becomes one entity through the DataRow LoadEntity, in the order
                        // the procedure returned it.
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取指定ID,Qi的TrendChartData数据
        /// </summary>
        /// <param name="chartId">玩法ID</param>
        /// <param name="term">期号</param>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Remains null if no row has this chart id, term and chart type, and the caller then
            // receives null.
            TrendChartData entity = null;

            // sp_executesql receives the query as @statement and the declarations as @params,
            // while @cid, @qi and @chartType carry the values, keeping the filters out of the SQL
            // text.
            var cmdParms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64,500, @"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FCHD11X5TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,50, "@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", cmdParms))
            {
                // With TOP 1 the reader holds zero or one row, so at most one entity is built.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
               
                reader.Close();
                
            }
            return entity;
        }

        /// <param name="dr">表数据DataRow</param>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData entity = new TrendChartData();
            // Each value is read by column name, so a result set lacking any of these columns
            // makes the lookup throw.
            entity.Id = dr["Id"].ObjectToInt();
            entity.ChartId = dr["ChartId"].ObjectToInt();
            entity.Term = dr["Term"].ObjectToInt();
            entity.RecordCount = dr["RecordCount"].ObjectToInt();
            // For example, "5|1|9" splits into {"5","1","9"}; a NULL column gives DBNull, whose
            // ToString is empty, so the result is {""}, not an empty array.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // A numeric string such as "2" parses to value 2 even without a matching member, but
            // an empty value from NULL or an unknown name makes Enum.Parse throw
            // ArgumentException.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is the fallback value handed to ObjectToDateTime.
            entity.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return entity;
        }

        /// <param name="reader">表数据IDataReader</param>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Mirrors the DataRow overload on the reader's current row, so it must run only after
            // Read returned true, which the loop in GetTrendChartDataByTerm ensures.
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
