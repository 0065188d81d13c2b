/*
 * Persists and reads the trend-chart records of the DT_TCQXCTrendChartData table. Save writes one
 * entity through usp_TCQXCTrendChartData_save, and ToList returns a filtered list from a list
 * procedure. GetTrendChartDataByTerm looks up a single record by chart, type and term with a
 * parameterised query run through sp_executesql. Both read paths rebuild entities with LoadEntity,
 * one overload for DataRow and one for IDataReader, and the two must map columns identically.
 * Array fields travel as text that LoadEntity splits on '|'.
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
    /// One repository per table. No method keeps state between calls, and each makes a single
    /// DbHelper round trip.
    /// </summary>
    public class TCQXCTrendChartDataManage : Repository<TrendChartData>, ITCQXCTrendChartDataService
    {
        /// <summary>
        /// The interfaceId goes to the base Repository and comes back as this.InterfaceId in every
        /// DbHelper call.
        /// </summary>
        public TCQXCTrendChartDataManage(string interfaceId)
            : base(interfaceId)
        { }

        public override bool Save(TrendChartData entity)
        {
            // ArrayToString turns each of the five arrays into one text value. LoadEntity splits
            // the same columns on '|', so the stored text must use that separator to round-trip.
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

            // Success means the scalar from the save procedure converts to an int above zero. Zero
            // or a negative value returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "usp_TCQXCTrendChartData_save", parms)) > 0;
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Initialised up front so the method never returns null: no rows means an empty list.
            IList<TrendChartData> entitys = new List<TrendChartData>();
            // The search field supplies chart id, chart type, a record count, a term range and a
            // year. Their combined meaning is set inside usp_TCQXCTrendChartData_list_select.
            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                DbHelper.MakeInParam(this.InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType ),
                DbHelper.MakeInParam(this.InterfaceId,"@Record",DbType.Double,4,entity.Record),
                DbHelper.MakeInParam(this.InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                DbHelper.MakeInParam(this.InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                 DbHelper.MakeInParam(this.InterfaceId,"@Year",DbType.Double,4,entity.Year)};


            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "usp_TCQXCTrendChartData_list_select", parameters))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dataRow in dt.Rows)
                    {
                        // Rows become entities through the DataRow overload, preserving the
                        // procedure's row order.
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
            // Remains null if the lookup finds nothing, and that null is returned as-is.
            TrendChartData entity = null;
            // sp_executesql receives the statement, the declaration string for @cid, @qi and
            // @chartType, and then their values. The inputs are therefore bound, not concatenated
            // into the SQL.
            DbParameter[] parms = new DbParameter[]{
				    DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,500,
				string.Format(@"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_TCQXCTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC")),
				    DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
				    DbHelper.MakeInParam(this.InterfaceId,"@cid",DbType.Double,4,chartId), 
				    DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term),
				    DbHelper.MakeInParam(this.InterfaceId,"@chartType",DbType.Double,4,chartType)
			};


            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // With TOP 1 the reader yields zero or one row. For example, a chart id whose term
                // has no stored record leaves entity at null.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }
        /// <summary>
        /// Builds an entity from the reader's current row. GetTrendChartDataByTerm uses this
        /// overload and ToList uses the DataRow one, so the two must stay identical.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            TrendChartData model = new TrendChartData();
            model.Id = TypeConverter.ObjectToInt(reader["Id"]);
            model.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            model.Term = (long)TypeConverter.ObjectToInt(reader["Term"]);
            model.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            // Splitting on '|' turns "2|7|1" into ["2","7","1"]. An empty or NULL column gives a
            // single empty string, not an empty array.
            model.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            model.AllTimes = reader["AllTimes"].ToString().Split('|');
            model.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            model.LastMiss = reader["LastMiss"].ToString().Split('|');
            model.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            model.HtmlData = reader["HtmlData"].ToString().Trim();
            // Parsing takes a member name or its numeric text. Anything else, such as an empty
            // value, makes Enum.Parse throw ArgumentException.
            model.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            // DateTime.MinValue is supplied to ObjectToDateTime as the default for this column.
            model.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return model;
        }

        /// <summary>
        /// Used by ToList. Change it together with the IDataReader overload whenever columns
        /// change.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData model = new TrendChartData();
            model.Id = TypeConverter.ObjectToInt(dr["Id"]);
            model.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            model.Term = (long)TypeConverter.ObjectToInt(dr["Term"]);
            model.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            model.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            model.AllTimes = dr["AllTimes"].ToString().Split('|');
            model.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            model.LastMiss = dr["LastMiss"].ToString().Split('|');
            model.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            // Only HtmlData is trimmed. Spaces inside the delimited columns survive the split and
            // end up in the array items.
            model.HtmlData = dr["HtmlData"].ToString().Trim();
            model.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            model.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return model;
        }
    }
}
