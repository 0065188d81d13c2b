/*
 * Persists and queries trend chart rows for one table through DbHelper, and the InterfaceId given
 * at construction accompanies every call. Save turns the five string-array fields into text with
 * ArrayToString and passes the full row to a save procedure. ToList sends search fields to a list
 * procedure and maps each returned row to an entity. GetTrendChartDataByTerm reads one row by
 * passing a fixed SELECT and bound values to sp_executesql. The array columns are rebuilt in the
 * two LoadEntity overloads by splitting on '|': ToList maps through the DataRow one, and the term
 * lookup maps through the IDataReader one.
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
    public class CQKL10TrendChartDataManage : Repository<TrendChartData>, ICQKL10TrendChartDataService, Lottery.Interface.IRepository<TrendChartData>
    {
        /// <summary>
        /// The identifier is passed to the base repository and read back as InterfaceId, the first
        /// argument of each DbHelper call here.
        /// </summary>
        public CQKL10TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        { }
        /// <summary>
        /// Writes every field as a parameter of one procedure call. The array fields go through
        /// ArrayToString, and LoadEntity splits those columns on '|', so both sides must agree on
        /// that separator.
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
            // A scalar that ObjectToInt turns into a value above zero means true; 0 or less means
            // false.
            return (DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_CQKL10TrendChartData_save", parm)).ObjectToInt() > 0;
        }
        /// <summary>
        /// Forwards ChartId, ChartType, Record, StartTerm, EndTerm and Year to the list procedure,
        /// which applies them; rows are mapped in the order it returns them.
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
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_CQKL10TrendChartData_list_select", parm))
            {
                // An empty table leaves the list empty, so callers get an empty list instead of
                // null.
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
                                  DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_CQKL10TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                  DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                  DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                  DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                              };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parm))
            {
                // TOP 1 limits the result to one row, so item is either that row's entity or still
                // null when nothing matches.
                while (reader.Read())
                {
                    item = LoadEntity(reader);
                }
                reader.Close();
            }
            return item;
        }
        /// <summary>
        /// DataRow mapping for ToList. Its column list has to match the IDataReader overload and
        /// the SELECT above, since both lookups are expected to yield the same entity shape.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // The '|' split turns "0|7|2" into "0", "7" and "2"; an empty or NULL column yields
            // one empty element, not zero elements.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            // HtmlData alone is trimmed of surrounding whitespace; the other text columns are kept
            // as read.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse reads either a member name or numeric text, so "1" becomes TrendChartType
            // value 1. Empty or unknown names throw.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is supplied as the fallback value for Addtime.
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;

        }
        /// <summary>
        /// IDataReader mapping for GetTrendChartDataByTerm. The reader must already be on a row,
        /// which the preceding Read call ensures.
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
