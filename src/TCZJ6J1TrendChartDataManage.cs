/*
 * Writes and reads trend-chart data held in the DT_TCZJ6J1TrendChartData table. Save passes one
 * entity to usp_TCZJ6J1TrendChartData_save, and ToList asks a list procedure for a filtered set.
 * GetTrendChartDataByTerm finds one record by chart, type and term through a parameterised SELECT
 * executed by sp_executesql. Both read paths build entities with LoadEntity overloads for DataRow
 * and IDataReader that map the same columns the same way. The five array fields are stored as text
 * split on '|'.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace Lottery.Data.SqlServer
{
    using System.Data.Common;
    using Lottery.Common;
    using Lottery.Data.SqlServer;
    using Lottery.Entity;
    using Lottery.Interface.Infrastructure.TrendChartData;

    /// <summary>
    /// Each public method performs exactly one DbHelper call and shares no state with the others.
    /// </summary>
    public class TCZJ6J1TrendChartDataManage : Repository<TrendChartData>, ITCZJ6J1TrendChartDataService
    {
        /// <summary>
        /// The interfaceId is stored by the base Repository and passed to each DbHelper call as
        /// this.InterfaceId.
        /// </summary>
        public TCZJ6J1TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        { }

        public override bool Save(TrendChartData entity)
        {
            // Each array is collapsed to one value by ArrayToString. Reading splits these columns
            // on '|', so the written text must use that delimiter to rebuild the same arrays.
            DbParameter[] parms = new DbParameter[]{
				 DbHelper.MakeInParam(this.InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
				 DbHelper.MakeInParam(this.InterfaceId,"@Term",DbType.Double,4,entity.Term),
				 DbHelper.MakeInParam(this.InterfaceId,"@RecordCount",DbType.Double,0,entity.RecordCount),
				 DbHelper.MakeInParam(this.InterfaceId,"@AllMaxMiss",DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
				 DbHelper.MakeInParam(this.InterfaceId,"@AllTimes",DbType.Int64,0,entity.AllTimes.ArrayToString()),
				 DbHelper.MakeInParam(this.InterfaceId,"@AllAvgMiss",DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
				 DbHelper.MakeInParam(this.InterfaceId,"@LastMiss",DbType.Int64,0,entity.LastMiss.ArrayToString()),
				 DbHelper.MakeInParam(this.InterfaceId,"@LocalMiss",DbType.Int64,0,entity.LocalMiss.ArrayToString()),
                 DbHelper.MakeInParam(this.InterfaceId,"@HtmlData",DbType.Int64,0,entity.HtmlData),               
				 DbHelper.MakeInParam(this.InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType)};

            // The method reports success only when the procedure's scalar converts to an int
            // greater than zero. Any other result gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "usp_TCZJ6J1TrendChartData_save", parms)) > 0;
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Starts empty, so an empty or null result set returns an empty list instead of null.
            IList<TrendChartData> entitys = new List<TrendChartData>();
            // Filter inputs are chart id, chart type, record count, start term, end term and year.
            // The list procedure interprets them.
            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                DbHelper.MakeInParam(this.InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType ),
                DbHelper.MakeInParam(this.InterfaceId,"@Record",DbType.Double,4,entity.Record),
                DbHelper.MakeInParam(this.InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                DbHelper.MakeInParam(this.InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                 DbHelper.MakeInParam(this.InterfaceId,"@Year",DbType.Double,4,entity.Year)};


            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "usp_TCZJ6J1TrendChartData_list_select", parameters))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dataRow in dt.Rows)
                    {
                        // The DataRow overload of LoadEntity maps each row, and the list keeps the
                        // procedure's order.
                        entitys.Add(LoadEntity(dataRow));
                    }
                }
                dt.Dispose();
            }
            return entitys;
        }

        /// <summary>
        ///  根据期号获取走势图期号数据
        /// </summary>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Null is returned untouched when no record matches.
            TrendChartData entity = null;
            // The query text and a declaration string for its three parameters go to sp_executesql
            // with the values. Chart id, term and type are thus sent as bound parameters.
            DbParameter[] parms = new DbParameter[]{
				    DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,500,
				string.Format(@"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_TCZJ6J1TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC")),
				    DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
				    DbHelper.MakeInParam(this.InterfaceId,"@cid",DbType.Double,4,chartId), 
				    DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term),
				    DbHelper.MakeInParam(this.InterfaceId,"@chartType",DbType.Double,4,chartType)
			};


            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // TOP 1 caps the result at one row. If that term has no stored record, the loop
                // never runs and null comes back.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }
        /// <summary>
        /// Used by ToList. It must match the IDataReader overload below column for column.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData model = new TrendChartData();
            model.Id = TypeConverter.ObjectToInt(dr["Id"]);
            model.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            model.Term = (long)TypeConverter.ObjectToInt(dr["Term"]);
            model.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // "4|0|9" splits into ["4","0","9"]. A NULL or empty column yields one empty string
            // element.
            model.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            model.AllTimes = dr["AllTimes"].ToString().Split('|');
            model.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            model.LastMiss = dr["LastMiss"].ToString().Split('|');
            model.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            model.HtmlData = dr["HtmlData"].ToString().Trim();
            // Accepts the member name or its numeric text. Unparseable text, including an empty
            // value, throws ArgumentException.
            model.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is the default given to ObjectToDateTime for Addtime.
            model.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return model;
        }

        /// <summary>
        /// Reader counterpart used by GetTrendChartDataByTerm. Any column change must be made here
        /// and in the DataRow overload.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            TrendChartData model = new TrendChartData();
            model.Id = TypeConverter.ObjectToInt(reader["Id"]);
            model.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            model.Term = (long)TypeConverter.ObjectToInt(reader["Term"]);
            model.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            model.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            model.AllTimes = reader["AllTimes"].ToString().Split('|');
            model.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            model.LastMiss = reader["LastMiss"].ToString().Split('|');
            model.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            // HtmlData alone is trimmed. Whitespace in the split columns is left inside their
            // array items.
            model.HtmlData = reader["HtmlData"].ToString().Trim();
            model.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            model.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return model;
        }
    }
}
