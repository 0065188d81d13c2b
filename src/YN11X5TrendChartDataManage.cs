/*
 * Handles YN11X5 trend chart rows, each one per chart id, chart type and term. Save sends the
 * scalar fields and the flattened arrays to a save procedure and treats a positive scalar result
 * as success. ToList maps the rows of a search procedure, and GetTrendChartDataByTerm fetches one
 * row from GP_11x5_YunNanTrendChartData through sp_executesql. Both readers depend on the twin
 * LoadEntity overloads, which must list the same columns.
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
    /// Every DbHelper call passes the InterfaceId held by the Repository base, which this
    /// constructor sets from its argument.
    /// </summary>
    public class YN11X5TrendChartDataManage : Repository<TrendChartData>, IYN11X5TrendChartDataService
    {
        public YN11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        public override bool Save(TrendChartData entity)
        {
            // The parameter set must line up with usp_YN11X5TrendChartData_save. Array properties
            // go in as single ArrayToString strings, which LoadEntity expects to split on '|'.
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
            // The returned scalar is converted with ObjectToInt. A result above zero means saved;
            // zero or below returns false.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_YN11X5TrendChartData_save", parameters).ObjectToInt() > 0;
        }

        /// <summary>
        /// Hands the chart id, chart type, record count, start and end term, and year to
        /// usp_YN11X5TrendChartData_list_select. The procedure decides which rows come back.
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

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_YN11X5TrendChartData_list_select", parames))
            {
                // When the procedure returns no table or no rows, the caller receives an empty
                // list instead of null.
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
        /// Reads the one row for an exact chart id, chart type and term. The result is null if
        /// nothing matches.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData trendChartData = null;
            // sp_executesql runs the text in @statement using the declarations in @params. @cid,
            // @qi and @chartType bind by name and are each declared int in that text.
            DbParameter[] parames ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_YunNanTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                   DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                   DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                                    };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parames))
            {
                // TOP 1 guarantees at most one row, so the loop runs once or not at all.
                while (reader.Read())
                {
                    trendChartData = LoadEntity(reader);
                }  
                reader.Close(); 
            }

            return trendChartData;
        }

        /// <summary>
        /// Converts a list-procedure row into an entity. Each column named below must be present in
        /// the row.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData trendChartData = new TrendChartData();
            trendChartData.Id = dr["Id"].ObjectToInt();
            trendChartData.ChartId = dr["ChartId"].ObjectToInt();
            trendChartData.Term = dr["Term"].ObjectToInt();
            trendChartData.RecordCount = dr["RecordCount"].ObjectToInt();
            // Arrays are stored as '|'-joined text, so "5|1|9" reads back as three strings. An
            // empty value reads back as a single empty string.
            trendChartData.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            trendChartData.AllTimes = dr["AllTimes"].ToString().Split('|');
            trendChartData.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            trendChartData.LastMiss = dr["LastMiss"].ToString().Split('|');
            trendChartData.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            trendChartData.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse takes the name or the numeric text. For example, "3" maps to enum value
            // 3, while empty or unknown text throws ArgumentException.
            trendChartData.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // Addtime is never written by Save. DateTime.MinValue is passed to ObjectToDateTime as
            // its default argument.
            trendChartData.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue); 
            return trendChartData; 
        }

        /// <summary>
        /// Reader counterpart of the DataRow mapping, reading the reader's current row. Call it
        /// only after Read has returned true.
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
