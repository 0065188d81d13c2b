/*
 * Reads and writes trend chart records in the DT_FCHB30X5TrendChartData table through DbHelper.
 * Save sends every field of a TrendChartData to a save stored procedure, with the five array
 * properties flattened to text, and reports success when the returned scalar is positive. ToList
 * runs a list procedure filtered by the search fields and maps each DataRow.
 * GetTrendChartDataByTerm runs a parameterized SELECT through sp_executesql and maps at most one
 * reader row. Both read paths rely on LoadEntity overloads that convert columns the same way,
 * splitting the array columns on '|'.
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
    /// 操作数据库:FCHB30X5TrendChartData
    /// 表对象:DT_FCHB30X5TrendChartData
    /// </summary>
    public class FCHB30X5TrendChartDataManage :
        Repository<TrendChartData>
        , IFCHB30X5TrendChartDataService
    {
        /// <summary>
        /// Hands interfaceId to the Repository base; every DbHelper call in this class passes
        /// InterfaceId as its first argument.
        /// </summary>
        public FCHB30X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        public override bool Save(TrendChartData entity)
        {
            // The five array properties go to the procedure as text through ArrayToString.
            // LoadEntity later rebuilds them by splitting on '|', so the stored text must use '|'
            // between items for a save-then-load round trip to return the same elements.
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
            // The scalar is converted to int and compared with zero: a result of 1 gives true,
            // while 0 or a negative value gives false.
            return
                DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCHB30X5TrendChartData_save", cmdParms)
                    .ObjectToInt() > 0;
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Starts empty and is returned unchanged when nothing comes back, so callers get an
            // empty list rather than null.
            IList<TrendChartData> list = new List<TrendChartData>();
            // StartTerm and EndTerm are bound as @startQi and @endQi, and the other search fields
            // are bound under their own names.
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
               "usp_FCHB30X5TrendChartData_list_select", cmdParms))
            {
                // Mapping is skipped when no table came back or the table has zero rows.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Entities keep the row order the procedure returns, one per row, built by
                        // the DataRow overload of LoadEntity.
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
            // Stays null when no row matches the chart id, term and chart type, and that null is
            // returned.
            TrendChartData entity = null;

            // The SELECT text and its parameter declarations go to sp_executesql as @statement and
            // @params, with @cid, @qi and @chartType bound as values, so the three filters are not
            // spliced into the SQL text.
            var cmdParms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64,500, @"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FCHB30X5TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,50, "@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam(InterfaceId, "@cid", DbType.Double, 4, chartId),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                DbHelper.MakeInParam(InterfaceId, "@chartType", DbType.Double, 4, chartType)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", cmdParms))
            {
                // TOP 1 allows at most one row, so the loop runs zero or one times.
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
            // Columns are looked up by name, so the result set must contain every column read
            // here; a missing one throws and no entity is produced.
            entity.Id = dr["Id"].ObjectToInt();
            entity.ChartId = dr["ChartId"].ObjectToInt();
            entity.Term = dr["Term"].ObjectToInt();
            entity.RecordCount = dr["RecordCount"].ObjectToInt();
            // A stored "3|0|12" becomes {"3","0","12"}; a NULL column reads as DBNull, whose
            // ToString is empty, so it yields a one-element array holding "" rather than an empty
            // array.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or a numeric string, so a stored "2" maps to value
            // 2 even if no member has that value; an empty (NULL) or unknown name throws
            // ArgumentException.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is passed to ObjectToDateTime as its fallback value.
            entity.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return entity;
        }

        /// <param name="reader">表数据IDataReader</param>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Performs the same conversions as the DataRow overload, reading the reader's current
            // row, so it is called only after Read has returned true, as GetTrendChartDataByTerm
            // does.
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
