/*
 * Saves and loads TJKL10 trend chart rows, keyed by chart id, chart type and term. Writes go to a
 * save procedure with the array properties flattened to strings. ToList reads a filtered set
 * through a search procedure, and GetTrendChartDataByTerm reads one exact row with a SELECT on
 * GP_TJKL10TrendChartData run by sp_executesql. The two LoadEntity overloads hold the same column
 * mapping and must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;


namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// The inherited InterfaceId, set from the constructor argument through the Repository base, is
    /// the first argument of every DbHelper call in this class.
    /// </summary>
    public class TJKL10TrendChartDataManage : Repository<TrendChartData>, ITJKL10TrendChartDataService
    {
        public TJKL10TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        public override bool Save(TrendChartData entity)
        {
            // These names must match the parameters of usp_TJKL10TrendChartData_save. The five
            // arrays are each passed as one ArrayToString result, which the LoadEntity overloads
            // split on '|' when the row is read back.
            DbParameter[] parameters ={
                                      DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                                      DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                      DbHelper.MakeInParam(InterfaceId, "@RecordCount", DbType.Double, 0, entity.RecordCount),
                                  DbHelper.MakeInParam(InterfaceId,"@AllMaxMiss",DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
                                  DbHelper.MakeInParam(InterfaceId,"@AllTimes",DbType.Int64,0,entity.AllTimes.ArrayToString()),
                                  DbHelper.MakeInParam(InterfaceId,"@AllAvgMiss",DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
                                  DbHelper.MakeInParam(InterfaceId,"@LastMiss",DbType.Int64,0,entity.LastMiss.ArrayToString()),
                                  DbHelper.MakeInParam(InterfaceId,"@LocalMiss",DbType.Int64,0,entity.LocalMiss.ArrayToString()),
                                  DbHelper.MakeInParam(InterfaceId,"@HtmlData",DbType.Int64,0,entity.HtmlData),
                                  DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType)                                                                 
                              };
            // The procedure's scalar result is turned into an int. Any value of zero or below,
            // including one that ObjectToInt maps to zero, reports failure.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TJKL10TrendChartData_save", parameters).ObjectToInt() > 0;
        }

        /// <summary>
        /// Collects the rows that usp_TJKL10TrendChartData_list_select returns for the search
        /// fields. The procedure itself applies the chart id, chart type, record count, term range
        /// and year filters.
        /// </summary>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<TrendChartData> list = new List<TrendChartData>();
            DbParameter[] parames ={
                                   DbHelper.MakeInParam(InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                                  DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, entity.ChartType),
                                   DbHelper.MakeInParam(InterfaceId,"@Record",DbType.Double,4,entity.Record),
                                   DbHelper.MakeInParam(InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                                   DbHelper.MakeInParam(InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                                   DbHelper.MakeInParam(InterfaceId,"@Year",DbType.Double,4,entity.Year)};

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TJKL10TrendChartData_list_select", parames))
            {
                // With a null or empty table the loop is skipped and an empty list is returned,
                // never null.
                if (dt != null && 0 < dt.Rows.Count)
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
        /// Looks up a single row by exact chart id, chart type and term. It yields null when the
        /// table has no match.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData trendChartData = null;
            // The statement and its parameter declaration travel as @statement and @params. @cid,
            // @qi and @chartType then supply the values, and the statement declares each of them
            // as int.
            DbParameter[] parames ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_TJKL10TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                   DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                   DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                                    };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parames))
            {
                // Because of TOP 1 at most one row arrives, so the result is either that row or
                // remains null.
                while (reader.Read())
                {
                    trendChartData = LoadEntity(reader);
                }
                reader.Close(); 
            }

            return trendChartData;
        }

        /// <summary>
        /// Builds an entity from one result row. Id and Addtime are not sent by Save, so those
        /// values come only from the database.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData trendChartData = new TrendChartData();
            trendChartData.Id = dr["Id"].ObjectToInt();
            trendChartData.ChartId = dr["ChartId"].ObjectToInt();
            trendChartData.Term = dr["Term"].ObjectToInt();
            trendChartData.RecordCount = dr["RecordCount"].ObjectToInt();
            // Splitting on '|' turns "7|2|0" into three strings. An empty column still gives one
            // element, an empty string.
            trendChartData.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            trendChartData.AllTimes = dr["AllTimes"].ToString().Split('|');
            trendChartData.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            trendChartData.LastMiss = dr["LastMiss"].ToString().Split('|');
            trendChartData.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            trendChartData.HtmlData = dr["HtmlData"].ToString().Trim();
            // The stored ChartType is parsed from its text. A numeric string such as "1" gives the
            // enum value 1, and an empty or unknown name throws ArgumentException.
            trendChartData.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            trendChartData.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue); 
            return trendChartData;
        }

        /// <summary>
        /// Mirrors the DataRow overload for the reader's current row. Call it only after Read has
        /// returned true.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            TrendChartData trendChartData = new TrendChartData();
            trendChartData.Id = reader["Id"].ObjectToInt();
            trendChartData.ChartId = reader["ChartId"].ObjectToInt();
            trendChartData.Term = reader["Term"].ObjectToInt();
            trendChartData.RecordCount = reader["RecordCount"].ObjectToInt();
            trendChartData.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            trendChartData.AllTimes = reader["AllTimes"].ToString().Split('|');
            trendChartData.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            trendChartData.LastMiss = reader["LastMiss"].ToString().Split('|');
            trendChartData.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            trendChartData.HtmlData = reader["HtmlData"].ToString().Trim();
            trendChartData.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            trendChartData.Addtime = reader["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return trendChartData;
        } 
    }
}
