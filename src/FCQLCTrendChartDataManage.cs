/*
 * Keeps trend chart records for one lottery table, going through DbHelper on the connection that
 * the Repository base holds as InterfaceId. Save turns the five array fields into text and calls a
 * save procedure. ToList buffers a search procedure's result and maps it row by row.
 * GetTrendChartDataByTerm sends a fixed SELECT to sp_executesql and maps the reader. The two
 * LoadEntity overloads hold the same mapping, split the array columns on '|', and must change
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
    public class FCQLCTrendChartDataManage : Repository<TrendChartData>, IFCQLCTrendChartDataService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">数据库链接实例ID</param>
        public FCQLCTrendChartDataManage(string interfaceId) : base(interfaceId)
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
            // Names have to match the save procedure's parameters. ArrayToString must join with
            // '|', because that is the separator LoadEntity splits on when reading these columns
            // back.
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

            // Success means the procedure's first returned value converts to a number above zero:
            // 2 gives true, 0 gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCQLCTrendChartData_save", parameters)) > 0;
        }

        /// <summary>
        /// 根据查询条件获取走势图数据列表
        /// </summary>
        /// <param name="entity">查询条件</param>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Returned even when no rows come back, so callers get an empty list instead of null.
            IList<TrendChartData> lst = new List<TrendChartData>();

            // Record, the term range and Year are passed unchanged; the list procedure applies
            // them.
            DbParameter[] parameters ={
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType" , DbType.Double , 4 , entity.ChartType ),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
            };
            // A DataTable holds the full result, which is why the DataRow overload of LoadEntity
            // is used here.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_FCQLCTrendChartData_list_select", parameters))
            {
                // A null or empty table adds nothing.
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
            // Null is returned when chart, play type and term match no row.
            TrendChartData result = null;

            // Values reach the statement only as the typed parameters declared in @params. The
            // selected columns are exactly those both LoadEntity overloads read.
            DbParameter[] parameters ={                 
                DbHelper.MakeInParam(InterfaceId, "@statement" , DbType.Int64 , 500 , "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FCQLCTrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC" ),
                DbHelper.MakeInParam(InterfaceId, "@params" , DbType.Int64 , 50 , "@cid int,@qi int,@chartType int" ),                                                        
                DbHelper.MakeInParam(InterfaceId, "@cid" , DbType.Double , 4 , chartId ),
                DbHelper.MakeInParam(InterfaceId, "@qi" , DbType.Double , 4 , term ),
                DbHelper.MakeInParam(InterfaceId, "@chartType" , DbType.Double , 4 , chartType )
            };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parameters))
            {
                // With TOP 1 the loop body runs at most once.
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
            // Used by GetTrendChartDataByTerm; must be kept identical to the DataRow overload
            // below.
            TrendChartData entity = new TrendChartData();

            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            // Splitting an empty or NULL column gives one empty-string entry, not zero entries;
            // "0|12|5" gives three.
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split(new[] { '|' });
            entity.AllTimes = reader["AllTimes"].ToString().Split(new[] { '|' });
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split(new[] { '|' });
            entity.LastMiss = reader["LastMiss"].ToString().Split(new[] { '|' });
            entity.LocalMiss = reader["LocalMiss"].ToString().Split(new[] { '|' });
            // Only HtmlData is trimmed of surrounding whitespace.
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            // A numeric string always parses, defined member or not, so "4" becomes
            // (TrendChartType)4. A name that is not a member, or an empty value, throws.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            // Falls back to DateTime.MinValue, the default passed in.
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// 加载实体
        /// </summary>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Used by ToList; a column absent from the procedure's result makes the indexer throw.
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
