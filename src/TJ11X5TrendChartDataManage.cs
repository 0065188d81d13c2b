/*
 * Stores and reads TJ11X5 trend chart rows, each identified by chart id, chart type and term. Save
 * turns the entity's five array properties into strings and passes them with the scalar fields to
 * a save procedure. ToList runs a search procedure and maps every returned row.
 * GetTrendChartDataByTerm runs one parameterized SELECT through sp_executesql. Both read paths
 * share the column mapping in the two LoadEntity overloads, so a column added to one overload must
 * also be added to the other.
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
    /// InterfaceId comes from the Repository base, which the constructor supplies with the given
    /// interface id; every DbHelper call here receives it unchanged as its first argument.
    /// </summary>
    public class TJ11X5TrendChartDataManage : Repository<TrendChartData>, ITJ11X5TrendChartDataService
    {
        public TJ11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        public override bool Save(TrendChartData entity)
        {
            // Parameter names must match those of usp_TJ11X5TrendChartData_save. Each array
            // property is collapsed to one string by ArrayToString. LoadEntity later splits those
            // strings on '|', so the saved format and the read-side separator must agree.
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
            // The scalar the procedure returns is converted with ObjectToInt. Only a value above
            // zero counts as saved, so a zero or negative result makes Save return false.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TJ11X5TrendChartData_save", parameters).ObjectToInt() > 0;
        }

        /// <summary>
        /// Returns the rows that usp_TJ11X5TrendChartData_list_select picks for the chart id, chart
        /// type, record count, term range and year in the search fields. How those filters combine
        /// is decided inside the procedure.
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

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TJ11X5TrendChartData_list_select", parames))
            {
                // A null table or one with no rows leaves the list empty, so callers get an empty
                // list rather than null. Rows keep the order in which the procedure returned them.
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
        /// Returns the one row that matches chartId, chartType and term exactly, or null when no
        /// such row exists.
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId,TrendChartType chartType,long term)
        {
            TrendChartData trendChartData = null;
            // sp_executesql receives the SQL text as @statement and the declarations of its inner
            // parameters as @params. The three values after them bind by name to @cid, @qi and
            // @chartType, all of which are declared int inside the statement.
            DbParameter[] parames ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_TianJinTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                   DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                   DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                                    };
            using(IDataReader reader= DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parames))
            {
                // TOP 1 limits the result to one row, so this loop runs at most once.
                while (reader.Read())
                {
                    trendChartData = LoadEntity(reader);
                } 
                reader.Close(); 
            }

            return trendChartData;
        }

        /// <summary>
        /// Maps one row from the list procedure into a new entity. The row must carry every column
        /// named below.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData trendChartData = new TrendChartData();
            trendChartData.Id = dr["Id"].ObjectToInt();
            trendChartData.ChartId = dr["ChartId"].ObjectToInt();
            trendChartData.Term = dr["Term"].ObjectToInt();
            trendChartData.RecordCount = dr["RecordCount"].ObjectToInt();
            // Each array column is split on '|'. For example, "4|0|11" becomes "4", "0" and "11",
            // while an empty value becomes a one-element array holding an empty string.
            trendChartData.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            trendChartData.AllTimes = dr["AllTimes"].ToString().Split('|');
            trendChartData.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            trendChartData.LastMiss = dr["LastMiss"].ToString().Split('|');
            trendChartData.LocalMiss =  dr["LocalMiss"].ToString().Split('|');
            trendChartData.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or its numeric text, so a stored 2 parses as the
            // enum value 2. Empty or unknown text throws ArgumentException.
            trendChartData.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            trendChartData.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue); 
            return trendChartData;
        }

        /// <summary>
        /// Uses the same mapping as the DataRow overload, reading from the reader's current row. It
        /// must therefore be called only after Read has returned true.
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
