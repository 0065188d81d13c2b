/*
 * Stores and reads trend chart rows for one table through DbHelper, and every call passes the
 * InterfaceId given at construction. Save converts the five string-array fields with ArrayToString
 * and hands the whole row to a save procedure. ToList fetches a filtered set through a list
 * procedure. GetTrendChartDataByTerm fetches one row by running a parameterized SELECT through
 * sp_executesql. Rows come back through two LoadEntity overloads that rebuild the arrays by
 * splitting on '|': ToList uses the DataRow form and the single-term lookup uses the IDataReader
 * form.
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
    public class AHK3TrendChartDataManage : Repository<TrendChartData>, IAHK3TrendChartDataService, Lottery.Interface.IRepository<TrendChartData>
    {
        /// <summary>
        /// The identifier goes to the base repository and comes back as InterfaceId, the first
        /// argument of every DbHelper call in this class.
        /// </summary>
        public AHK3TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        { }
        /// <summary>
        /// Sends every entity field as one parameter set, so the procedure receives the whole row
        /// at once. LoadEntity later splits these same array columns on '|', so whatever
        /// ArrayToString writes must split back into the original elements.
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
            // Success means the scalar, after ObjectToInt, is above zero; a result of 0 or below
            // gives false.
            return (DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_AHK3TrendChartData_save", parm)).ObjectToInt() > 0;
        }
        /// <summary>
        /// Passes ChartId, ChartType, Record, StartTerm, EndTerm and Year to the list procedure,
        /// which decides how they filter. Each returned row becomes one entity, in the order the
        /// procedure returns them.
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
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_AHK3TrendChartData_list_select", parm))
            {
                // A table with no rows skips the loop, so the caller gets an empty list rather
                // than null.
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
                                  DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_K3_AnHuiTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                                  DbHelper.MakeInParam(InterfaceId,"@cid",DbType.Double,4,chartId),
                                  DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
                                  DbHelper.MakeInParam(InterfaceId,"@chartType",DbType.Double,4,chartType)
                              };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parm))
            {
                // TOP 1 allows at most one row, so this loop runs zero or one time, and item stays
                // null when no row matches.
                while (reader.Read())
                {
                    item = LoadEntity(reader);
                }
                reader.Close();
            }
            return item;
        }
        /// <summary>
        /// Builds an entity from a DataTable row for ToList. It reads the same columns the same way
        /// as the IDataReader overload, so a column change must be made in both overloads and in
        /// the SELECT list above.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);          
            // Splitting on '|' turns a stored "3|0|12" into the elements "3", "0" and "12". An
            // empty or NULL column reads as an empty string and gives one empty element, not an
            // empty array.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');;
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');;
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');;
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');;
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');;
            // Only HtmlData is trimmed; the split array columns keep any surrounding whitespace.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts either a member name or numeric text, so a stored 2 becomes
            // TrendChartType value 2. Empty text throws and stops the whole load.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is passed as the fallback for Addtime.
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;

        }
        /// <summary>
        /// Reader-based twin of the DataRow overload, used by GetTrendChartDataByTerm. It may only
        /// run while the reader sits on a row, which the Read loop there guarantees.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');;
            entity.AllTimes = reader["AllTimes"].ToString().Split('|');;
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');;
            entity.LastMiss = reader["LastMiss"].ToString().Split('|');;
            entity.LocalMiss = reader["LocalMiss"].ToString().Split('|');;
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }
    }
}
