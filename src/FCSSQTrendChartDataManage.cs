/*
 * Saves and reads trend chart records for one lottery table through DbHelper, on the connection
 * the Repository base exposes as InterfaceId. Save joins the five array fields to text and hands
 * all fields to a save procedure. ToList collects a search procedure's rows through the DataRow
 * mapping. GetTrendChartDataByTerm executes a fixed parameterised SELECT with sp_executesql and
 * uses the IDataReader mapping. Both mappings split the array columns on '|' and must be edited
 * together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 走势图数据处理类
    /// </summary>
    public class FCSSQTrendChartDataManage : Repository<TrendChartData>, IFCSSQTrendChartDataService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">数据库链接实例ID</param>
        public FCSSQTrendChartDataManage(string interfaceId) : base(interfaceId)
        {

        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="entity">走势图数据</param>
        public override bool Save(TrendChartData entity)
        {
            // Each name must match a parameter of the save procedure. Because reads split on '|',
            // ArrayToString has to join with the same character or the arrays come back as one
            // entry.
            DbParameter[] parameters ={                                         
                DbHelper.MakeInParam(InterfaceId, "@ChartId" , DbType.Double ,4 , entity.ChartId ),
                DbHelper.MakeInParam(InterfaceId, "@Term" , DbType.Double ,4 , entity.Term ),
                DbHelper.MakeInParam(InterfaceId, "@RecordCount" , DbType.Double , 0 , entity.RecordCount ),
                DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss" , DbType.Int64 , 0 , entity.AllMaxMiss.ArrayToString() ),
                DbHelper.MakeInParam(InterfaceId, "@AllTimes" , DbType.Int64 , 0 , entity.AllTimes.ArrayToString() ),
                DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss" , DbType.Int64 , 0 , entity.AllAvgMiss.ArrayToString() ),                                
                DbHelper.MakeInParam(InterfaceId, "@LastMiss" , DbType.Int64 , 0 , entity.LastMiss.ArrayToString() ),
                DbHelper.MakeInParam(InterfaceId, "@LocalMiss" , DbType.Int64 , 0 , entity.LocalMiss.ArrayToString() ),
                DbHelper.MakeInParam(InterfaceId, "@HtmlData" , DbType.Int64 , 0 , entity.HtmlData ),
                DbHelper.MakeInParam(InterfaceId, "@ChartType" , DbType.Double , 4 , entity.ChartType )
            };

            // True only when the scalar the procedure returns converts to a positive number; 1
            // gives true, 0 gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCSSQTrendChartData_save", parameters)) > 0;
        }

        /// <summary>
        /// 根据查询条件获取走势图数据列表
        /// </summary>
        /// <param name="entity">查询条件</param>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Holds the mapped rows; never null, so an empty search yields an empty list.
            IList<TrendChartData> lst = new List<TrendChartData>();

            // The list procedure alone decides how Record, the start and end terms and Year filter
            // the rows.
            DbParameter[] parameters ={
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType" , DbType.Double , 4 , entity.ChartType ),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
            };
            // Buffering into a DataTable is why rows are mapped by the DataRow overload.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_FCSSQTrendChartData_list_select", parameters))
            {
                // No rows, or a null table, leaves the list empty.
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lst.Add(LoadEntity(dr));
                    }
                }

                dt.Dispose();
            }

            return lst;
        }

        /// <summary>
        /// 查看某彩种某玩法某期的走势图数据
        /// </summary>
        /// <param name="chartId">彩种</param>
        /// <param name="chartType">玩法</param>
        /// <param name="term">期</param>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Null signals that no record exists for this chart, play type and term.
            TrendChartData result = null;

            // The chart, term and type values are bound as typed parameters declared in @params
            // instead of being placed in the text. The column list feeds both LoadEntity
            // overloads.
            DbParameter[] parameters ={                 
                DbHelper.MakeInParam(InterfaceId, "@statement" , DbType.Int64 , 500 , "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FCSSQTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC" ),
                DbHelper.MakeInParam(InterfaceId, "@params" , DbType.Int64 , 50 , "@cid int,@qi int,@chartType int" ),                                                        
                DbHelper.MakeInParam(InterfaceId, "@cid" , DbType.Double , 4 , chartId ),
                DbHelper.MakeInParam(InterfaceId, "@qi" , DbType.Double , 4 , term ),
                DbHelper.MakeInParam(InterfaceId, "@chartType" , DbType.Double , 4 , chartType )
            };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parameters))
            {
                // TOP 1 caps the result at one row, so at most one entity is built.
                while (dr.Read())
                {
                    result = LoadEntity(dr);
                }

                dr.Close();
            }

            return result;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加载实体
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Reader counterpart used by GetTrendChartDataByTerm; keep it identical to the DataRow
            // overload.
            TrendChartData entity = new TrendChartData();

            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            // NULL or empty text splits into one "" entry; "1|2|3" splits into three.
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split(new[] { '|' });
            entity.AllTimes = reader["AllTimes"].ToString().Split(new[] { '|' });
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split(new[] { '|' });
            entity.LastMiss = reader["LastMiss"].ToString().Split(new[] { '|' });
            entity.LocalMiss = reader["LocalMiss"].ToString().Split(new[] { '|' });
            // Trimmed, unlike the split columns, whose last entry keeps any trailing space.
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            // Numeric text always parses, so "6" becomes (TrendChartType)6 whether defined or not.
            // Unknown names or an empty value throw.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            // DateTime.MinValue is the fallback given to ObjectToDateTime.
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// 加载实体
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Used by ToList; every column read here must be in the list procedure's result, or
            // the indexer throws.
            TrendChartData entity = new TrendChartData();

            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split(new[] { '|' });
            entity.AllTimes = dr["AllTimes"].ToString().Split(new[] { '|' });
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split(new[] { '|' });
            entity.LastMiss = dr["LastMiss"].ToString().Split(new[] { '|' });
            entity.LocalMiss = dr["LocalMiss"].ToString().Split(new[] { '|' });
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }
        #endregion
    }
}
