/*
 * Writes and reads trend chart history rows for one game via DbHelper, always with the InterfaceId
 * passed to the constructor. Save converts the entity's five string arrays to single values with
 * ArrayToString and hands them, with the remaining fields, to a save stored procedure.
 * ToList(TrendChartSearchField) fetches rows from a list stored procedure, and
 * GetTrendChartDataByTerm executes a fixed SELECT through sp_executesql. Each row is turned into a
 * TrendChartData by the matching LoadEntity overload, which splits the array columns on '|' and
 * parses the chart type back into the enum.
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
    /// 江苏11选5历史数据管理
    /// </summary>
    public class JS11X5TrendChartDataManage : Repository<TrendChartData>, IJS11X5TrendChartDataService
    {
        /// <summary>
        /// interfaceId is held by the base repository and is the first argument of every DbHelper
        /// call below.
        /// </summary>
        public JS11X5TrendChartDataManage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// True is returned only when the procedure's scalar, converted to an integer, is above
        /// zero. A result of 0 or less counts as a failed save.
        /// </summary>
        public override bool Save(TrendChartData entity)
        {
            // ArrayToString turns each array property into one value. LoadEntity reads these
            // columns back by splitting on '|', so that separator must match for the elements to
            // survive a save and a read.
            var param = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                DbHelper.MakeInParam(this.InterfaceId,"@Term",DbType.Double,4,entity.Term),
                DbHelper.MakeInParam(this.InterfaceId,"@RecordCount",DbType.Double,0,entity.RecordCount),
                DbHelper.MakeInParam(this.InterfaceId,"@AllMaxMiss",DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
                DbHelper.MakeInParam(this.InterfaceId,"@AllTimes",DbType.Int64,0,entity.AllTimes.ArrayToString()),
                DbHelper.MakeInParam(this.InterfaceId,"@AllAvgMiss",DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
                DbHelper.MakeInParam(this.InterfaceId,"@LastMiss",DbType.Int64,0,entity.LastMiss.ArrayToString()),
                DbHelper.MakeInParam(this.InterfaceId,"@LocalMiss",DbType.Int64,0,entity.LocalMiss.ArrayToString()),
                DbHelper.MakeInParam(this.InterfaceId,"@HtmlData",DbType.Int64,0,entity.HtmlData),
                DbHelper.MakeInParam(this.InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType),
            };
            return DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "usp_JS11X5TrendChartData_save", param).ObjectToInt() > 0;
        }

        public override bool Update(TrendChartData entity)
        {
            throw new NotImplementedException();
        }

        public override bool Delete(int Id)
        {
            throw new NotImplementedException();
        }

        public override TrendChartData Get<TKey>(TKey key)
        {
            throw new NotImplementedException();
        }

        public override IList<TrendChartData> ToList()
        {
            throw new NotImplementedException();
        }

        public override IList<TrendChartData> ToList(TrendChartData entity)
        {
            throw new NotImplementedException();
        }

        public override IList<TrendChartData> ToPaging(TrendChartData entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotImplementedException();
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<TrendChartData> list = new List<TrendChartData>();
            // The procedure receives chart id, chart type, a record count, a start and an end
            // term, and a year, and it decides how these filters are applied.
            var param = new DbParameter[]{ 
                DbHelper.MakeInParam(this.InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                DbHelper.MakeInParam(this.InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType),
                DbHelper.MakeInParam(this.InterfaceId,"@Record",DbType.Double,4,entity.Record),
                DbHelper.MakeInParam(this.InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                DbHelper.MakeInParam(this.InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                DbHelper.MakeInParam(this.InterfaceId,"@Year",DbType.Double,4,entity.Year),
            };
            // One entity is added per returned row, in the procedure's order. When there are no
            // rows, the result is an empty list rather than null.
            using (var dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "usp_JS11X5TrendChartData_list_select", param))
            {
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
        /// 根据期数获取彩种走势图历史数据
        /// </summary>
        /// <param name="chartId"></param>
        /// <param name="chartType"></param>
        /// <param name="term"></param>
        /// <returns></returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;
            // Filter values enter the fixed SQL only as parameters. TOP 1 caps the result at one
            // row for a given chart, term and chart type.
            string statement = @"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_JiangSuTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC";
            // sp_executesql gets the query text in @statement and the declarations in @params. The
            // names @cid, @qi and @chartType must match that declaration string and the
            // placeholders in the query.
            var param = new DbParameter[]{
      DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,500,statement),
      DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
      DbHelper.MakeInParam(this.InterfaceId,"@cid",DbType.Double,4,chartId),
      DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term),
      DbHelper.MakeInParam(this.InterfaceId,"@chartType",DbType.Double,4,chartType)
    };
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", param))
            {
                // With TOP 1 this reads at most one row. If there is no match, entity is never
                // assigned and null is returned.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// Maps a row from the list procedure. For example, LocalMiss "0|4|2" becomes
        /// ["0","4","2"], while an empty value becomes a single-element array holding "", not an
        /// empty array.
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
            // HtmlData is the only column trimmed, so spaces beside '|' stay inside the split
            // elements.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or numeric text, even a number that matches no
            // member. An empty or unrecognised name throws ArgumentException and the read fails.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// Applies the DataRow mapping to the reader's current row and serves
        /// GetTrendChartDataByTerm. Its SELECT names exactly these twelve columns, so any new
        /// column must be added to the query and to both overloads.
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
