/*
 * Stores and fetches trend chart records for one lottery table through DbHelper, using the
 * connection named by InterfaceId from the Repository base. Save flattens the entity's five array
 * fields into text and passes everything to a save procedure. ToList runs a search procedure and
 * maps each DataRow. GetTrendChartDataByTerm runs one parameterised SELECT through sp_executesql
 * and maps it with the IDataReader overload. Both LoadEntity overloads split the array columns on
 * '|', so they must stay in step with each other and with the selected columns.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 走势图数据处理类
    /// </summary>
    public class FCNY36X7TrendChartDataManage : Repository<TrendChartData>, IFCNY36X7TrendChartDataService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">数据库链接实例ID</param>
        public FCNY36X7TrendChartDataManage(string interfaceId) : base(interfaceId)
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
            // Parameter names must match those the save procedure declares. LoadEntity splits the
            // five array columns on '|', so the text ArrayToString produces must use that
            // separator for each element to come back as its own entry.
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

            // ExecuteScalar yields the first column of the first returned row. A value that
            // converts to 1 gives true; 0 gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCNY36X7TrendChartData_save", parameters)) > 0;
        }

        /// <summary>
        /// 根据查询条件获取走势图数据列表
        /// </summary>
        /// <param name="entity">查询条件</param>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Created up front so the caller gets an empty list, never null, when nothing matches.
            IList<TrendChartData> lst = new List<TrendChartData>();

            // How Record, the start and end terms and Year narrow the rows is decided inside the
            // list procedure; the values are passed as they are.
            DbParameter[] parameters ={
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType" , DbType.Double , 4 , entity.ChartType ),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double, 4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double, 4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double, 4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double, 4, entity.Year)
            };
            // The whole result is buffered in a DataTable, so rows go through the DataRow overload
            // of LoadEntity.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_FCNY36X7TrendChartData_list_select", parameters))
            {
                // A null table or one with no rows leaves the list empty.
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
            // Remains null when no row has this chart, play type and term.
            TrendChartData result = null;

            // The SELECT text is fixed and the three values are bound through @params rather than
            // joined into the text. The column list must match what both LoadEntity overloads
            // read.
            DbParameter[] parameters ={                 
                DbHelper.MakeInParam(InterfaceId, "@statement" , DbType.Int64 , 500 , "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_FCNY36X7TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC" ),
                DbHelper.MakeInParam(InterfaceId, "@params" , DbType.Int64 , 50 , "@cid int,@qi int,@chartType int" ),                                                        
                DbHelper.MakeInParam(InterfaceId, "@cid" , DbType.Double , 4 , chartId ),
                DbHelper.MakeInParam(InterfaceId, "@qi" , DbType.Double , 4 , term ),
                DbHelper.MakeInParam(InterfaceId, "@chartType" , DbType.Double , 4 , chartType )
            };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parameters))
            {
                // TOP 1 allows at most one row, so the body runs once or not at all.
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
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // A column missing from the list procedure's result makes the indexer throw.
            TrendChartData entity = new TrendChartData();

            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // An empty or NULL column (DBNull prints as an empty string) gives a one-element array
            // holding "", not an empty array; "3|7" gives two entries.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split(new[] { '|' });
            entity.AllTimes = dr["AllTimes"].ToString().Split(new[] { '|' });
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split(new[] { '|' });
            entity.LastMiss = dr["LastMiss"].ToString().Split(new[] { '|' });
            entity.LocalMiss = dr["LocalMiss"].ToString().Split(new[] { '|' });
            // Only HtmlData is trimmed; a trailing space in a split column stays in its last
            // entry.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse takes a member name or a number. A stored 9 becomes (TrendChartType)9
            // even if no member has that value, while unknown text or an empty column throws.
            entity.ChartType =(TrendChartType) Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());                       
            // DateTime.MinValue is the fallback handed to ObjectToDateTime.
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// 加载实体
        /// </summary>
        protected override TrendChartData LoadEntity(IDataReader reader)
        {
            // Reader twin of the DataRow overload, used by GetTrendChartDataByTerm; a mapping
            // change must be made in both.
            TrendChartData entity = new TrendChartData();

            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split(new[] { '|' });
            entity.AllTimes = reader["AllTimes"].ToString().Split(new[] { '|' });
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split(new[] { '|' });
            entity.LastMiss = reader["LastMiss"].ToString().Split(new[] { '|' });
            entity.LocalMiss = reader["LocalMiss"].ToString().Split(new[] { '|' });
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType =(TrendChartType) Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());                       
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }
        #endregion
    }
}
