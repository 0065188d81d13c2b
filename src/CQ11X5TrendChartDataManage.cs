/*
 * Saves and loads trend chart rows for one table through DbHelper, and each call carries the
 * InterfaceId fixed in the constructor. Save joins the five string-array fields with ArrayToString
 * and passes the row to a save procedure. ToList hands a set of search fields to a list procedure
 * and maps every returned row. GetTrendChartDataByTerm sends a fixed SELECT with bound values to
 * sp_executesql for a single row. Two LoadEntity overloads do the mapping and split the array
 * columns back apart on '|'. The DataRow overload serves ToList and the IDataReader overload
 * serves the single-term lookup.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.TrendChartData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Lottery.Data.SqlServer
{
    public class CQ11X5TrendChartDataManage : Repository<TrendChartData>, ICQ11X5TrendChartDataService, Lottery.Interface.IRepository<TrendChartData>
    {
        /// <summary>
        /// The identifier is handed to the base repository and read back as InterfaceId in every
        /// DbHelper call below.
        /// </summary>
        public CQ11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        { }
        /// <summary>
        /// All entity fields travel in one parameter set. The array fields are written with
        /// ArrayToString and read back by splitting on '|', so the two formats must stay
        /// compatible.
        /// </summary>
        public override bool Save(Entity.TrendChartData entity)
        {
            DbParameter[] parm ={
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
            // Returns true only when ObjectToInt of the procedure's scalar result is greater than
            // zero; zero or a negative result means false.
            return (DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_CQ11X5TrendChartData_save", parm)).ObjectToInt() > 0;
        }
        /// <summary>
        /// The six search values go to the list procedure unchanged; which rows match is decided
        /// there, not in this method.
        /// </summary>
        public IList<Entity.TrendChartData> ToList(TrendChartSearchField entity)
        {
            IList<TrendChartData> list = new List<TrendChartData>();
            DbParameter[] parm ={
                                   DbHelper.MakeInParam(InterfaceId,"@ChartId",DbType.Double,4,entity.ChartId),
                                   DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double,4,entity.ChartType),
                                   DbHelper.MakeInParam(InterfaceId,"@Record",DbType.Double,4,entity.Record),
                                   DbHelper.MakeInParam(InterfaceId,"@startQi",DbType.Double,4,entity.StartTerm),
                                   DbHelper.MakeInParam(InterfaceId,"@endQi",DbType.Double,4,entity.EndTerm),
                                   DbHelper.MakeInParam(InterfaceId,"@Year",DbType.Double,4,entity.Year)
                               };
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_CQ11X5TrendChartData_list_select", parm))
            {
                // With no rows the loop is skipped and an empty list is returned, never null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        list.Add(LoadEntity(row));
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData item = null;
            DbParameter[] parm ={
                                  DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_ChongQingTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                  DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                  DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                  DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                              };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parm))
            {
                // The SELECT is TOP 1, so at most one row is read, and null is returned when
                // nothing matches.
                while (reader.Read())
                {
                    item = LoadEntity(reader);
                }
                reader.Close();
            }
            return item;
        }
        /// <summary>
        /// DataRow mapping used by ToList. It must read exactly the columns the IDataReader
        /// overload reads, and those named in the SELECT above, or the two lookups will disagree.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // Each array column is split on '|': "5|1|9" gives "5", "1" and "9", and an empty or
            // NULL value gives a single empty element.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            // HtmlData is trimmed of leading and trailing whitespace; the other text columns are
            // not.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse takes the name or numeric text of the chart type, so "3" becomes
            // TrendChartType value 3. Empty text throws.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is the fallback passed for Addtime.
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;

        }
        /// <summary>
        /// IDataReader mapping used by GetTrendChartDataByTerm. It is called only after a
        /// successful Read, so the reader is on a row when the columns are read.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            TrendChartData entity = new TrendChartData();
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
