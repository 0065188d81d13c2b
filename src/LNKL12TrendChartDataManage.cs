/*
 * Writes and reads trend chart rows for one table through DbHelper, and every call passes the
 * InterfaceId given at construction. Save sends one TrendChartData to a save procedure. ToList
 * loads a filtered set through a list procedure. GetTrendChartDataByTerm fetches one term with a
 * parameterized query run by sp_executesql. Both read paths end in a LoadEntity overload, so the
 * two mappings must stay column-for-column identical.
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
    public class LNKL12TrendChartDataManage : Repository<TrendChartData>, ILNKL12TrendChartDataService
    {

        /// <summary>
        /// The interfaceId goes to the base repository and comes back as InterfaceId, which every
        /// DbHelper call below passes first.
        /// </summary>
        public LNKL12TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        { }

        #region Base Methods

        /// <summary>
        /// 添加新信息
        /// </summary>
        /// <param name="entity">信息实体类</param>
        /// <returns>添加成功返回真，相反失败</returns>
        public override bool Save(TrendChartData entity)
        {
            // The five arrays are flattened with ArrayToString before sending. LoadEntity splits
            // those columns on '|', so the joined text must use that separator for an array to
            // read back element by element.
            DbParameter[] parms ={
					                        DbHelper.MakeInParam(InterfaceId,"@ChartId", DbType.Double, 4, entity.ChartId),
											DbHelper.MakeInParam(InterfaceId,"@Term", DbType.Double, 4, entity.Term),
											DbHelper.MakeInParam(InterfaceId,"@RecordCount", DbType.Double, 0, entity.RecordCount),
											DbHelper.MakeInParam(InterfaceId,"@AllMaxMiss", DbType.Int64, 0, entity.AllMaxMiss.ArrayToString()),
											DbHelper.MakeInParam(InterfaceId,"@AllTimes", DbType.Int64, 0, entity.AllTimes.ArrayToString()),
											DbHelper.MakeInParam(InterfaceId,"@AllAvgMiss", DbType.Int64, 0, entity.AllAvgMiss.ArrayToString()),
											DbHelper.MakeInParam(InterfaceId,"@LastMiss", DbType.Int64, 0, entity.LastMiss.ArrayToString()),
											DbHelper.MakeInParam(InterfaceId,"@LocalMiss", DbType.Int64, 0, entity.LocalMiss.ArrayToString()),
											DbHelper.MakeInParam(InterfaceId,"@HtmlData", DbType.Int64, 0, entity.HtmlData),
											DbHelper.MakeInParam(InterfaceId,"@ChartType", DbType.Double, 4, entity.ChartType),
					  };
            // The scalar the procedure returns is converted with ObjectToInt. Any value above zero
            // gives true, and zero or a negative value gives false.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_LNKL12TrendChartData_save", parms).ObjectToInt() > 0;
        }

        #endregion
        #region 扩展方法

        /// <summary>
        /// 获取用户条件下的列表
        /// </summary>
        /// <param name="entity">筛选实体</param>
        /// <returns>信息实体类集合</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Created up front so the caller always gets a list, empty when nothing matches and
            // never null.
            IList<TrendChartData> result = new List<TrendChartData>();
            DbParameter[] parms ={
										DbHelper.MakeInParam(InterfaceId,"@ChartId", DbType.Double, 4, entity.ChartId),
                                        DbHelper.MakeInParam(InterfaceId,"@ChartType", DbType.Double, 4, entity.ChartType),
										DbHelper.MakeInParam(InterfaceId,"@Record", DbType.Double, 4, entity.Record),
										DbHelper.MakeInParam(InterfaceId,"@startQi", DbType.Double, 4, entity.StartTerm),
										DbHelper.MakeInParam(InterfaceId,"@endQi", DbType.Double, 4, entity.EndTerm),
										DbHelper.MakeInParam(InterfaceId,"@Year", DbType.Double, 4, entity.Year)
			          };
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_LNKL12TrendChartData_list_select", parms))
            {
                // A null table or one with no rows skips the loop and leaves the result empty.
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        result.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 获取指定期数的单条数据
        /// </summary>
        /// <param name="chartId">走势图ID</param>
        /// <param name="chartType">走势图类型</param>
        /// <param name="term">期数</param>
        /// <returns>信息实体类</returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            TrendChartData entity = null;
            // The query runs through sp_executesql. @statement holds the SELECT, @params declares
            // @cid, @qi and @chartType, and the three values that follow bind to those names. A
            // renamed placeholder must change in all three places.
            DbParameter[] parms ={
										DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 500, "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[GP_LNKL12TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
										DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 50, "@cid int,@qi int,@chartType int"),
										DbHelper.MakeInParam(InterfaceId,"@cid", DbType.Double, 4, chartId),
                                        DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term),
                                        DbHelper.MakeInParam(InterfaceId,"@chartType", DbType.Double, 4, chartType)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // TOP 1 allows at most one row, but the loop keeps whatever row is read last.
                while (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            // Null when no row matches the chart id, term and chart type, so callers must check
            // before use.
            return entity;
        }

        #endregion
        #region Reader

        /// <summary>
        /// 把 DataRow 装载入 TrendChartData 实体类
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>TrendChartData 实体类</returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Each pipe-joined column becomes a string array. An empty or DBNull column, whose
            // ToString is empty, gives a one-element array holding an empty string. Enum.Parse
            // accepts a member name or numeric text and throws for anything else.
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

        /// <summary>
        /// 把 IDataReader 装载入 TrendChartData 实体类
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>TrendChartData 实体类</returns>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, applied to the reader's current row, which is
            // the row GetTrendChartDataByTerm reads.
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
    }
}
