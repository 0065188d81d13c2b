/*
 * Reads and writes trend chart rows of DT_FC3DTrendChartData through a Repository base, with one
 * TrendChartData per row. Save hands the entity to a save procedure and reports success from the
 * scalar it returns. ToList fetches a filtered set through a list procedure and maps each DataRow.
 * GetTrendChartDataByTerm runs a parameterized query via sp_executesql and maps at most one reader
 * row. The five miss and count arrays travel as text: Save flattens them with ArrayToString and
 * both LoadEntity overloads split them back on '|', so both directions must use that separator.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Keeps no state of its own; every database call is routed by InterfaceId.
    /// </summary>
    public class FC3DTrendChartDataManage : Repository<TrendChartData>, IFC3DTrendChartDataService
    {

        /// <summary>
        /// Passes interfaceId to the Repository base; InterfaceId, given first to each DbHelper
        /// call below, is not declared here and so comes from that base.
        /// </summary>
        public FC3DTrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }


        public override bool Save(TrendChartData entity)
        {
            // Parameter names must match those of usp_FC3DTrendChartData_save; the arrays go in as
            // flattened strings and HtmlData goes in unchanged.
            DbParameter[] parms = {
                
				DbHelper.MakeInParam(InterfaceId, "@ChartId",DbType.Double,4,entity.ChartId),
				DbHelper.MakeInParam(InterfaceId, "@Term",DbType.Double,4,entity.Term),
				DbHelper.MakeInParam(InterfaceId, "@RecordCount",DbType.Double,0,entity.RecordCount),
				DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss",DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
				DbHelper.MakeInParam(InterfaceId, "@AllTimes",DbType.Int64,0,entity.AllTimes.ArrayToString()),
				DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss",DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
				DbHelper.MakeInParam(InterfaceId, "@LastMiss",DbType.Int64,0,entity.LastMiss.ArrayToString()),
				DbHelper.MakeInParam(InterfaceId, "@LocalMiss",DbType.Int64,0,entity.LocalMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@HtmlData",DbType.Int64,0,entity.HtmlData),
				DbHelper.MakeInParam(InterfaceId, "@ChartType",DbType.Double,4,entity.ChartType)
            };
            // Returns true only when the procedure's scalar converts to an integer above zero; a
            // result of 0 or a negative number reports false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FC3DTrendChartData_save", parms)) > 0;
        }

        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Starts empty, so callers get an empty list rather than null when the procedure
            // returns no rows.
            IList<TrendChartData> list = new List<TrendChartData>();
            // StartTerm and EndTerm are bound as @startQi and @endQi; how Record, Year and the
            // term range narrow the rows is decided inside usp_FC3DTrendChartData_list_select.
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId, "@ChartId",DbType.Double,4,entity.ChartId),
				DbHelper.MakeInParam(InterfaceId, "@ChartType",DbType.Double,4,entity.ChartType),
				DbHelper.MakeInParam(InterfaceId, "@Record",DbType.Double,4,entity.Record),
				DbHelper.MakeInParam(InterfaceId, "@startQi",DbType.Double,4,entity.StartTerm),
				DbHelper.MakeInParam(InterfaceId, "@endQi",DbType.Double,4,entity.EndTerm),
				DbHelper.MakeInParam(InterfaceId, "@Year",DbType.Double,4,entity.Year)
            };
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_FC3DTrendChartData_list_select", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Uses the DataRow overload of LoadEntity; rows are added in the order the
                        // procedure returns them.
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;
            // The SQL text goes in as @statement and its parameter declarations as @params, so
            // sp_executesql binds chartId, term and chartType as values instead of splicing them
            // into the query.
            DbParameter[] parms = {
				DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FC3DTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
				DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam(InterfaceId, "@cid",DbType.Double,4,chartId),
				DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4,term),
				DbHelper.MakeInParam(InterfaceId, "@chartType",DbType.Double,4,chartType)
            };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // TOP 1 caps the result at one row, so entity is set at most once; with no match
                // it stays null and null is returned.
                while (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            return entity;
        }


        /// <summary>
        /// Mirrors the DataRow overload below field for field; a column added to one must be added
        /// to the other and to the SELECT list in GetTrendChartDataByTerm, since the reader is
        /// indexed by those names.
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            // Splitting "3|0|12" on '|' gives three strings; an empty or NULL column gives a
            // one-element array holding an empty string, not an empty array.
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = reader["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = reader["LastMiss"].ToString().Split('|');
            entity.LocalMiss = reader["LocalMiss"].ToString().Split('|');
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or a numeric string such as "2"; an empty value or
            // an unknown name throws ArgumentException, so a NULL ChartType fails the whole load.
            entity.ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            // DateTime.MinValue is passed as the fallback for Addtime.
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], System.DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// Called by ToList for each DataTable row; keep it identical to the IDataReader overload
        /// above.
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)System.Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], System.DateTime.MinValue);
            return entity;
        }

    }
}
