/*
 * Stores and reads per-term trend-chart records for the Jiangsu K3 table using the inherited
 * DbHelper and InterfaceId. Save binds an entity's fields to a save stored procedure, flattening
 * five string arrays into text. ToList passes search fields to a list procedure and maps each
 * returned row. GetTrendChartDataByTerm reads GP_K3_JiangSuTrendChartData directly through
 * sp_executesql for one chart, type and term. Both read paths go through the LoadEntity overloads,
 * which split the array columns back apart on '|'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.TrendChartData;
using Lottery.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 江苏快三高频走势图数据(GP_K3_JiangSuTrendChartData)操作类
    /// </summary>
    public class JSK3TrendChartDataManage : Repository<TrendChartData>, IJSK3TrendChartDataService
    {

        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="interfaceId">数据库接口服务ID</param>
        public JSK3TrendChartDataManage(String interfaceId)
            : base(interfaceId)
        { }

        #region 2.基本方法

        #region 2.2 Insert(添加) +override bool Save(TrendChartData entity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">待添加的实体</param>
        /// <returns>添加成功与否的标识</returns>
        public override bool Save(TrendChartData entity)
        {
            // The five array properties become single strings through ArrayToString. LoadEntity
            // rebuilds them by splitting on '|', so the stored text must use that separator to
            // round-trip: for example, "3|0|12" loads back as {"3","0","12"}.
            DbParameter[] parms = new DbParameter[]
			{
                DbHelper.MakeInParam(InterfaceId,"@ChartId", DbType.Double,4,entity.ChartId),
                DbHelper.MakeInParam(InterfaceId,"@Term", DbType.Double,4,entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@RecordCount", DbType.Double,0,entity.RecordCount),
                DbHelper.MakeInParam(InterfaceId,"@AllMaxMiss", DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId,"@AllTimes", DbType.Int64,0,entity.AllTimes.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId,"@AllAvgMiss", DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId,"@LastMiss", DbType.Int64,0,entity.LastMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId,"@LocalMiss", DbType.Int64,0,entity.LocalMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId,"@HtmlData", DbType.Int64,0,entity.HtmlData),
                DbHelper.MakeInParam(InterfaceId,"@ChartType", DbType.Double,4,entity.ChartType)
			};
            // The scalar the procedure returns is converted to an int, and only a value above zero
            // counts as success; zero or a negative value gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_JSK3TrendChartData_save", parms)) > 0;
        }
        #endregion

        #endregion

        #region 自定义方法

        #region IList<TrendChartData> ToList(TrendChartSearchField entity) + public IList<TrendChartData> ToList(TrendChartSearchField entity)
        /// <summary>
        /// 获取江苏快三走势图信息集合
        /// </summary>
        /// <param name="entity">江苏快三走势图查询条件实体类</param>
        /// <returns>江苏快三走势图实体类List<TrendChartData>集合</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // The list is created before the query, so a result with no rows gives the caller an
            // empty list rather than null.
            IList<TrendChartData> trendChartDataList = new List<TrendChartData>();
            // Start and end term, record count and year are only forwarded here; the filtering
            // itself happens inside the procedure.
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId,"@ChartId", DbType.Double, 4,entity.ChartId),
                    DbHelper.MakeInParam(InterfaceId,"@ChartType",DbType.Double, 4,entity.ChartType),
                    DbHelper.MakeInParam(InterfaceId,"@Record",DbType.Double, 4,entity.Record),
                    DbHelper.MakeInParam(InterfaceId,"@startQi",DbType.Double, 4,entity.StartTerm),
                    DbHelper.MakeInParam(InterfaceId,"@endQi",DbType.Double, 4,entity.EndTerm),
                    DbHelper.MakeInParam(InterfaceId,"@Year",DbType.Double, 4,entity.Year)                    
                };
            // The using block disposes the table even when LoadEntity throws partway through, for
            // instance on an unparsable ChartType.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_JSK3TrendChartData_list_select", parms))
            {
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows are mapped in the order the procedure returns them, each through
                        // the DataRow overload of LoadEntity.
                        trendChartDataList.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return trendChartDataList;
        }
        #endregion

        #region TrendChartData GetTrendChartDataByTerm(int chartId,TrendChartType chartType, long term) + public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        /// <summary>
        /// 根据彩种id查询属性数据
        /// </summary>
        /// <param name="chartId">彩种ID</param>
        /// <param name="chartType">彩种走势图类型</param>
        /// <param name="term">期数标识</param>
        /// <returns>查询彩种实体类</returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Remains null when no row matches, and null is what the caller then receives.
            TrendChartData entity = null;
            // sp_executesql receives the SQL text as @statement and the inner parameter
            // declarations as @params, then the values for @cid, @qi and @chartType by name, so
            // the values are bound rather than pasted into the query text. TOP 1 caps the result
            // at one row.
            DbParameter[] parms =
				{
                    DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_K3_JiangSuTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                    DbHelper.MakeInParam(InterfaceId,"@cid", DbType.Double, 4, chartId),
                    DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term),
                    DbHelper.MakeInParam(InterfaceId,"@chartType", DbType.Double, 4, chartType)
                };
            // The command type is StoredProcedure because the system procedure sp_executesql is
            // what actually runs; the SELECT executes inside it.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // Because of TOP 1 this loop runs at most once; if more rows came back, the last
                // one read would win.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }
        #endregion

        #endregion

        #region 3.方法重载

        #region 3.1 得到实体信息 protected override TrendChartData LoadEntity(DataRow dr)
        /// <summary>
        /// 得到实体信息
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>实体</returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Each array column is split on '|'; an empty column gives a one-element array holding
            // an empty string. HtmlData is trimmed of surrounding whitespace. Enum.Parse accepts
            // the ChartType text as a name or a number and throws on empty or unknown names.
            // DateTime.MinValue is the fallback passed for Addtime.
            var entity = new TrendChartData
            {
                Id = dr["Id"].ObjectToInt(),
                ChartId = dr["ChartId"].ObjectToInt(),
                Term = dr["Term"].ObjectToInt(),
                RecordCount = dr["RecordCount"].ObjectToInt(),
                AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|'),
                AllTimes = dr["AllTimes"].ToString().Split('|'),
                AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|'),
                LastMiss = dr["LastMiss"].ToString().Split('|'),
                LocalMiss = dr["LocalMiss"].ToString().Split('|'),
                HtmlData = dr["HtmlData"].ToString().Trim(),
                ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString()),
                Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue)
            };
            return entity;
        }
        #endregion

        #region 3.2 得到实体信息 protected override TrendChartData LoadEntity(IDataReader reader)
        /// <summary>
        /// 得到实体信息
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>实体</returns>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Does the same mapping as the DataRow overload, but from the reader's current row, so
            // call it only after Read() has returned true. A column change must be made in both
            // overloads, because ToList uses one and GetTrendChartDataByTerm the other.
            var entity = new TrendChartData
            {
                Id = reader["Id"].ObjectToInt(),
                ChartId = reader["ChartId"].ObjectToInt(),
                Term = reader["Term"].ObjectToInt(),
                RecordCount = reader["RecordCount"].ObjectToInt(),
                AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|'),
                AllTimes = reader["AllTimes"].ToString().Split('|'),
                AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|'),
                LastMiss = reader["LastMiss"].ToString().Split('|'),
                LocalMiss = reader["LocalMiss"].ToString().Split('|'),
                HtmlData = reader["HtmlData"].ToString().Trim(),
                ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString()),
                Addtime = reader["Addtime"].ObjectToDateTime(DateTime.MinValue)
            };
            return entity;
        }
        #endregion

        #endregion
    }
}
