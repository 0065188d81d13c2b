/*
 * Reads and writes per-term trend chart records for one chart table through stored procedures and
 * sp_executesql, using the database selected by the InterfaceId given to the constructor. Save
 * converts the five miss and times arrays to strings with ArrayToString before binding them. The
 * two LoadEntity overloads turn each stored string back into an array by splitting on '|'. ToList
 * maps rows from a DataTable and GetTrendChartDataByTerm maps them from a data reader, so both
 * LoadEntity overloads must change together when a column is added or renamed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    public class AH11X5TrendChartDataManage : Repository<Entity.TrendChartData>, IAH11X5TrendChartDataService
    {
        /// <summary>
        /// The interfaceId passed to the base constructor becomes InterfaceId, which every DbHelper
        /// call below uses to choose the database.
        /// </summary>
        public AH11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }
        /// <summary>
        /// 插入数据表[GP_11x5_AnHuiTrendChartData]一条数据
        /// <param name="entity">实体对象</param>
        /// </summary>
        public override bool Save(Entity.TrendChartData entity)
        {
            // The five statistics arrays are flattened with ArrayToString before binding, and
            // ChartType is bound as the enum value itself.
            DbParameter[] parameters = {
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
            // The procedure's scalar result is converted to an int, and only a value above zero
            // counts as success.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_AH11X5TrendChartData_save", parameters)) > 0;
        }

        /// <summary>
        /// 得到一个对象实体集合带条件
        /// </summary>
        public IList<Entity.TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<Entity.TrendChartData> items = new List<Entity.TrendChartData>();
             // Every filter in TrendChartSearchField is passed to the list procedure, and how
             // StartTerm, EndTerm, Record and Year narrow the rows is decided inside that
             // procedure.
             DbParameter[] parameters ={DbHelper.MakeInParam(InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                                      DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType),
                                      DbHelper.MakeInParam(InterfaceId,"@Record",DbType.Double,4,entity.Record),
                                      DbHelper.MakeInParam(InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                                      DbHelper.MakeInParam(InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                                      DbHelper.MakeInParam(InterfaceId,"@Year",DbType.Double,4,entity.Year)};
      
            // The procedure's rows are loaded into a DataTable and mapped through the DataRow
            // overload of LoadEntity.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_AH11X5TrendChartData_list_select", parameters))
            {
                // When the table has no rows, items stays empty, so the caller gets an empty list
                // rather than null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        items.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return items;
        }

        public Entity.TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            Entity.TrendChartData entity = null;
             // The SELECT runs through sp_executesql: @statement holds the text, @params declares
             // the three placeholders, and the remaining parameters supply their values by
             // matching name.
             DbParameter[] parameters ={
                                      DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_AnHuiTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                      DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                      DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                      DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                                  };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parameters))
            {
                // TOP 1 limits the result to one row, so the loop assigns at most once. When no
                // row matches chartId, term and chartType, entity stays null and null is returned.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// 列实体转换
        /// <param name="dr">datarow</param>
        /// </summary>
        protected override Entity.TrendChartData LoadEntity(DataRow dr)
        {
            Entity.TrendChartData entity = new Entity.TrendChartData();
             
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // Each statistics column is split on '|', e.g. "3|0|12" becomes {"3","0","12"}. An
            // empty column still yields a one-element array holding an empty string.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts either the member name or its number as text and throws if the
            // column holds neither, so one bad row ends the whole ToList call.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is passed as the fallback value when Addtime cannot be converted.
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// 装载实体
        /// </summary>
        protected override Entity.TrendChartData LoadEntity(IDataReader reader)
        {
            Entity.TrendChartData entity = new Entity.TrendChartData();
             
            // This overload mirrors the DataRow overload field for field, and the reader must
            // return every column named here or the indexer throws.
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = reader["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = reader["LastMiss"].ToString().Split('|');
            entity.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }
    }
}
