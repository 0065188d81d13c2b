/*
 * Saves and reads trend-chart records through the usp_TCDLTTrendChartData stored procedures and
 * the DT_TCDLTTrendChartData table, with each DbHelper call using the InterfaceId passed in at
 * construction. Save turns the five statistic arrays into strings. The read paths split those
 * strings on '|' again inside the LoadEntity overloads. ToList(TrendChartSearchField) fills a
 * DataTable from the list procedure and maps each DataRow. GetTrendChartDataByTerm runs a
 * parameterised single-row query via sp_executesql and maps it from an IDataReader.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 走势图（体彩大乐透）数据库操作类
    /// </summary>
    public class TCDLTTrendChartDataManage : Repository<TrendChartData>, ITCDLTTrendChartDataService
    {
        /// <summary>
        /// The base Repository keeps interfaceId and exposes it as InterfaceId, the first argument
        /// of each DbHelper call here.
        /// </summary>
        public TCDLTTrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// 添加走势图数据(重复数据则修改)
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        public override bool Save(TrendChartData entity)
        {
            // usp_TCDLTTrendChartData_save receives these values by parameter name, so a name
            // change here must be matched in the procedure. Each statistic array is made into one
            // string with ArrayToString, and reading splits those columns on '|', so the stored
            // text must use that separator to read back as the same arrays.
            DbParameter[] parm = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double,   4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double,   4, entity.Term),
                DbHelper.MakeInParam(InterfaceId, "@RecordCount", DbType.Double,   0, entity.RecordCount),
                DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss", DbType.Int64,  0, entity.AllMaxMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@AllTimes", DbType.Int64,  0, entity.AllTimes.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss", DbType.Int64,  0, entity.AllAvgMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@LastMiss", DbType.Int64,  0, entity.LastMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@LocalMiss", DbType.Int64,  0, entity.LocalMiss.ArrayToString()),
                DbHelper.MakeInParam(InterfaceId, "@HtmlData",DbType.Int64, 0, entity.HtmlData),
                DbHelper.MakeInParam(InterfaceId, "@ChartType",DbType.Double, 4,entity.ChartType)
            };
            // The first value the procedure returns is converted with ObjectToInt, and only a
            // number greater than zero makes Save return true.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCDLTTrendChartData_save", parm)) > 0;
        }

        /// <summary>
        /// 修改走势图数据
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        public override bool Update(TrendChartData entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 按主键Id删除走势图数据
        /// </summary>
        /// <param name="Id">对象Id</param>
        /// <returns></returns>
        public override bool Delete(int Id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取单个走势图数据
        /// </summary>
        /// <param name="key">主键值</param>
        /// <returns></returns>
        public override TrendChartData Get<TKey>(TKey key)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取所有符合条件的走势图数据
        /// </summary>
        /// <returns>所有符合条件的数据</returns>
        public override IList<TrendChartData> ToList()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取所有符合条件的走势图数据
        /// </summary>
        /// <param name="entity">查询实体</param>
        /// <returns>所有符合条件的数据</returns>
        public override IList<TrendChartData> ToList(TrendChartData entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取所有符合条件的走势图数据
        /// </summary>
        /// <param name="entity">查询实体</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>所有符合条件的数据</returns>
        public override IList<TrendChartData> ToPaging(TrendChartData entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取所有符合条件的走势图数据
        /// </summary>
        /// <param name="entity">查询实体</param>
        /// <returns>所有符合条件的数据</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Created first so that a result with no rows still returns an empty, non-null list.
            IList<TrendChartData> list = new List<TrendChartData>();
            // Parameters are bound by name, with StartTerm and EndTerm sent as @startQi and
            // @endQi. How Record, Year and the term range are applied is decided inside
            // usp_TCDLTTrendChartData_list_select.
            DbParameter[] parm = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double,   4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType",DbType.Double, 4,entity.ChartType),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double,   4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double,   4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double,   4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double,   4, entity.Year)
            };
            // The result is buffered whole into a DataTable, so its rows are mapped through the
            // DataRow overload of LoadEntity.
            using (DataTable dataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TCDLTTrendChartData_list_select", parm))
            {
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Entities are appended in the procedure's row order.
                        list.Add(LoadEntity(dr));
                    }
                }
                dataTable.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 按条件获取数据的实体
        /// </summary>
        /// <param name="chartId">走势图表记号</param>
        /// <param name="chartType">走势图类型（默认基本，10XP）</param>
        /// <param name="term">期号</param>
        /// <returns>所有符合条件的数据</returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term)
        {
            // Returned as null when no row has this chart id, type and term.
            TrendChartData entity = null;
            // A constant statement whose only inputs are the @cid, @qi and @chartType
            // placeholders. TOP 1 keeps the result to one row at most.
            string sql =
                 "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] " +
                 "FROM [dbo].[DT_TCDLTTrendChartData] " +
                 "WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC";
            // sp_executesql gets the statement, then the placeholder declarations, then each
            // placeholder's value by name. All three are declared int, so term (a long) and the
            // chartType enum are converted to int on the server, and a term over 2,147,483,647
            // cannot be passed.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam  (InterfaceId, "@statement", DbType.Int64,500,sql),
                DbHelper.MakeInParam  (InterfaceId, "@params", DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam  (InterfaceId, "@cid", DbType.Double,4,chartId),
                DbHelper.MakeInParam  (InterfaceId, "@qi", DbType.Double, 4,term),
                DbHelper.MakeInParam  (InterfaceId, "@chartType", DbType.Double, 4,chartType)
            };
            // Running sp_executesql as a stored procedure binds the array above as its arguments.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // TOP 1 means at most one pass through this loop and at most one entity.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read and had it
        /// return true. It copies the DataRow overload below field by field, and the two must
        /// change together when a column changes.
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
            entity.LastMiss = (reader["LastMiss"].ToString()).Split('|');
            entity.LocalMiss = (reader["LocalMiss"].ToString()).Split('|');
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"]);
            return entity;
        }

        /// <summary>
        /// 加载单个实体
        /// </summary>
        /// <param name="dr">数据集</param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Columns are fetched by name, so the list procedure's result must include each of
            // them. Numeric fields pass through TypeConverter.ObjectToInt.
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // Each statistic column is split on '|'. For example, "7|2|0" gives {"7","2","0"}, and
            // an empty or DBNull value gives an array holding one empty string.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            // HtmlData is stored without leading or trailing whitespace.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or numeric text. A number parses even when no
            // member has that value, but other text with no matching name throws ArgumentException
            // and ends the mapping.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"]);
            return entity;
        }
    }
}
