/*
 * Writes and reads trend chart records through DbHelper, passing on every call the interface id
 * that the constructor gives to the base repository. Save sends one record to a save procedure.
 * The search ToList fills a DataTable from a list procedure and maps each row with
 * LoadEntity(DataRow). GetTrendChartDataByTerm runs one parameterised SELECT through sp_executesql
 * and maps the result with LoadEntity(IDataReader). The two LoadEntity overloads share one column
 * mapping, so a column change belongs in both and in the SELECT list; the remaining inherited
 * members throw NotSupportedException.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.TrendChartData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 河北11选5走势图数据入库管理实现。
    /// </summary>
    public class HeB11X5TrendChartDataManage : Repository<TrendChartData>, IHeB11X5TrendChartDataService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="interfaceId">接口ID。</param>
        public HeB11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }
        #endregion

        #region 基本方法
        /// <summary>
        /// 保存走势图数据。
        /// </summary>
        /// <param name="entity">河北11选5走势图实体。</param>
        /// <returns>保存成功返回true，否则返回false。</returns>
        public override bool Save(TrendChartData entity)
        {
            // LoadEntity splits the five array columns on '|', so a value stored as "3|0|12" reads
            // back as the elements "3", "0" and "12".
            DbParameter[] parms = 
            { 
                DbHelper.MakeInParam(InterfaceId,"@ChartId", DbType.Double, 4, entity.ChartId), 
                DbHelper.MakeInParam(InterfaceId,"@Term", DbType.Double, 4, entity.Term), 
                DbHelper.MakeInParam(InterfaceId,"@RecordCount", DbType.Double, 0, entity.RecordCount), 
                DbHelper.MakeInParam(InterfaceId,"@AllMaxMiss", DbType.Int64, 0,entity.AllMaxMiss.ArrayToString()), 
                DbHelper.MakeInParam(InterfaceId,"@AllTimes", DbType.Int64, 0,entity.AllTimes.ArrayToString()), 
                DbHelper.MakeInParam(InterfaceId,"@AllAvgMiss", DbType.Int64, 0,entity.AllAvgMiss.ArrayToString()), 
                DbHelper.MakeInParam(InterfaceId,"@LastMiss", DbType.Int64, 0,entity.LastMiss.ArrayToString()), 
                DbHelper.MakeInParam(InterfaceId,"@LocalMiss", DbType.Int64, 0,entity.LocalMiss.ArrayToString()), 
                DbHelper.MakeInParam(InterfaceId,"@HtmlData", DbType.Int64, 0,entity.HtmlData), 
                DbHelper.MakeInParam(InterfaceId,"@ChartType", DbType.Double, 4, entity.ChartType), 
            };
            // True only when the procedure's scalar result converts to a number above zero: a
            // returned 1 gives true and a returned 0 gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_Heb11X5TrendChartData_save", parms)) > 0;
        }
        /// <summary>
        /// 更新走势图数据。
        /// </summary>
        /// <param name="entity">河北11选5走势图实体。</param>
        /// <returns>更新成功返回true，否则返回false。</returns>
        public override bool Update(TrendChartData entity)
        {
            // Rows are only written through Save here; Update throws rather than returning false.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 根据Id删除走势图数据。
        /// </summary>
        /// <param name="Id">走势图数据ID值。</param>
        /// <returns>删除成功返回true，否则返回false。</returns>
        public override bool Delete(int Id)
        {
            // Delete throws instead of returning false.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 通过Id加载走势图数据。
        /// </summary>
        /// <param name="key">走势图数据Id。</param>
        /// <returns>成功返回走势图实体，否则返回null。</returns>
        public override TrendChartData Get<TKey>(TKey key)
        {
            // Loading by key throws; GetTrendChartDataByTerm fetches one record by chart id, chart
            // type and term instead.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 获取走势图类型集合。
        /// </summary>
        /// <returns>返回河北11选5走势图实体集合。</returns>
        public override IList<TrendChartData> ToList()
        {
            // The unfiltered list also throws.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 获取走势图类型集合。
        /// </summary>
        /// <param name="entity">河北11选5走势图实体。</param>
        /// <returns>返回河北11选5走势图实体集合。</returns>
        public override IList<TrendChartData> ToList(TrendChartData entity)
        {
            // Throws, unlike the ToList overload below that takes TrendChartSearchField.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 获取走势图类型分页集合。
        /// </summary>
        /// <param name="entity">河北11选5走势图实体。</param>
        /// <param name="recordCount">记录数。</param>
        /// <param name="pageSize">每页显示个数。</param>
        /// <param name="pageIndex">页码。</param>
        /// <returns>返回返回河北11选5走势图实体集合。</returns>
        public override IList<TrendChartData> ToPaging(TrendChartData entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// 走势图数据搜索。
        /// </summary>
        /// <param name="entity">统计实体。</param>
        /// <returns>返回走势图数据集合。</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // A search with no rows returns this empty list, not null.
            IList<TrendChartData> list = new List<TrendChartData>();
            // Six filters are bound by name; how each one narrows the rows is decided inside
            // usp_HeB11X5TrendChartData_list_select.
            DbParameter[] parms = 
            { 
                DbHelper.MakeInParam(InterfaceId,"@ChartId", DbType.Double, 4, entity.ChartId), 
                DbHelper.MakeInParam(InterfaceId,"@ChartType", DbType.Double, 4, entity.ChartType), 
                DbHelper.MakeInParam(InterfaceId,"@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId,"@startQi", DbType.Double, 4,entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId,"@endQi", DbType.Double, 4,entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId,"@Year", DbType.Double, 4,entity.Year), 
            };
            // The DataTable holds the whole result in memory, so rows are mapped after the query
            // has finished.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_HeB11X5TrendChartData_list_select", parms))
            {
                // A null table and an empty one both fall through to the empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows are appended in the order the procedure returned them; a ChartType
                        // text that Enum.Parse cannot read throws here and ends the whole search.
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 根据指定期次和彩种编号获取走势图数据。
        /// </summary>
        /// <param name="chartId">走势图编号。</param>
        /// <param name="chartType">当前走势图类型。</param>
        /// <param name="term">期次。</param>
        /// <returns>返回指定条件的走势图实体或者null。</returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Stays null when no row matches, which is the not-found result callers get.
            TrendChartData tcdEntity = null;
            // sp_executesql receives the SQL text in @statement, the declaration of its parameters
            // in @params, and then the values @cid, @qi and @chartType under those names, so the
            // values are bound rather than written into the SQL. TOP 1 allows at most one row.
            DbParameter[] parms = 
            { 
                DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_11x5_HeBeiTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam(InterfaceId,"@cid", DbType.Double, 4, chartId), 
                DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4,term), 
                DbHelper.MakeInParam(InterfaceId,"@chartType", DbType.Double, 4,chartType), 
            };
            // The SELECT runs inside the system procedure sp_executesql, hence
            // CommandType.StoredProcedure.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // Because of TOP 1 the body runs at most once; the variable keeps the last row
                // read.
                while (dr.Read())
                {
                    tcdEntity = LoadEntity(dr);
                }
                dr.Close();
            }
            // Either the single matching record or null.
            return tcdEntity;
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 实体装载。
        /// </summary>
        /// <param name="dr">数据行。</param>
        /// <returns>返回装载的实体。</returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Ids and counts go through TypeConverter, the five array columns are split on '|',
            // and HtmlData is trimmed. ChartType is parsed from text, so a stored "3" becomes the
            // member with value 3, while text that is neither a number nor a member name makes
            // Enum.Parse throw. Addtime passes DateTime.MinValue as the converter's default.
            TrendChartData tcEntity = new TrendChartData
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                ChartId = TypeConverter.ObjectToInt(dr["ChartId"]),
                Term = TypeConverter.ObjectToInt(dr["Term"]),
                RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]),
                AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|'),
                AllTimes = dr["AllTimes"].ToString().Split('|'),
                AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|'),
                LastMiss = dr["LastMiss"].ToString().Split('|'),
                LocalMiss = dr["LocalMiss"].ToString().Split('|'),
                HtmlData = dr["HtmlData"].ToString().Trim(),
                ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString()),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            return tcEntity;
        }
        /// <summary>
        /// 实体装载。
        /// </summary>
        /// <param name="reader">Reader读取器。</param>
        /// <returns>返回装载的实体。</returns>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, read from the reader's current row, so it is
            // only valid after Read has returned true.
            TrendChartData tcEntity = new TrendChartData()
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                ChartId = TypeConverter.ObjectToInt(reader["ChartId"]),
                Term = TypeConverter.ObjectToInt(reader["Term"]),
                RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]),
                AllMaxMiss = reader["AllMaxMiss"].ToString().Split('|'),
                AllTimes = reader["AllTimes"].ToString().Split('|'),
                AllAvgMiss = reader["AllAvgMiss"].ToString().Split('|'),
                LastMiss = reader["LastMiss"].ToString().Split('|'),
                LocalMiss = reader["LocalMiss"].ToString().Split('|'),
                HtmlData = reader["HtmlData"].ToString().Trim(),
                ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString()),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
            return tcEntity;
        }
        #endregion
    }
}
