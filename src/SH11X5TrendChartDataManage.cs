/*
 * Saves and reads trend-chart records through the usp_SH11X5TrendChartData stored procedures and
 * the GP_11x5_ShangHaiTrendChartData table, with every DbHelper call bound to the InterfaceId
 * given at construction. Save turns the five statistic arrays into strings before sending them.
 * Both read paths reverse this by passing each row to a LoadEntity overload that splits those
 * strings on '|'. ToList(TrendChartSearchField) buffers the list procedure's rows in a DataTable
 * and maps them with the DataRow overload. GetTrendChartDataByTerm runs a parameterised single-row
 * query through sp_executesql and maps the row with the IDataReader overload.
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
    /// 走势图（上海11选5）数据库操作类
    /// </summary>
    public class SH11X5TrendChartDataManage : Repository<TrendChartData>, ISH11X5TrendChartDataService
    {
        /// <summary>
        /// interfaceId goes to the base Repository and comes back as InterfaceId, the first
        /// argument of every DbHelper call below, so all queries of one instance use the same
        /// value.
        /// </summary>
        public SH11X5TrendChartDataManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// 添加走势图数据(重复数据则修改)
        /// </summary>
        /// <param name="entity">需要操作的数据实体</param>
        public override bool Save(TrendChartData entity)
        {
            // Parameters are matched to usp_SH11X5TrendChartData_save by name, so a renamed
            // parameter must also change in the procedure. The five statistic arrays are each made
            // into one string with ArrayToString. The LoadEntity overloads split those columns on
            // '|', so the stored text must use that separator for a save and a later read to give
            // back the same arrays.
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
            // The procedure's first returned value is converted with ObjectToInt, and only a
            // result greater than zero counts as success; a returned 0 or a negative number gives
            // false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_SH11X5TrendChartData_save", parm)) > 0;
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
            // The list is created before the query, so a procedure that returns no rows gives the
            // caller an empty list rather than null.
            IList<TrendChartData> list = new List<TrendChartData>();
            // Six search fields are passed by name, with StartTerm and EndTerm going out as
            // @startQi and @endQi. How Record, Year and the term range narrow the rows is decided
            // inside usp_SH11X5TrendChartData_list_select.
            DbParameter[] parm = 
            {
                DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double,   4, entity.ChartId),
                DbHelper.MakeInParam(InterfaceId, "@ChartType",DbType.Double, 4,entity.ChartType),
                DbHelper.MakeInParam(InterfaceId, "@Record", DbType.Double,   4, entity.Record),
                DbHelper.MakeInParam(InterfaceId, "@startQi", DbType.Double,   4, entity.StartTerm),
                DbHelper.MakeInParam(InterfaceId, "@endQi", DbType.Double,   4, entity.EndTerm),
                DbHelper.MakeInParam(InterfaceId, "@Year", DbType.Double,   4, entity.Year)
            };
            // The whole result is read into a DataTable first, so each row is mapped by the
            // DataRow overload of LoadEntity, not the reader overload.
            using (DataTable dataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_SH11X5TrendChartData_list_select", parm))
            {
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Entities keep the row order in which the procedure returns them.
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
            // Stays null when no row matches, and that null is what callers receive for a missing
            // term.
            TrendChartData entity = null;
            // A fixed statement with @cid, @qi and @chartType placeholders. The values are bound
            // as parameters rather than joined into the text, and TOP 1 limits the result to a
            // single row.
            string sql =
                 "SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] " +
                 "FROM [dbo].[GP_11x5_ShangHaiTrendChartData] " +
                 "WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC";
            // sp_executesql takes the statement as @statement, the placeholder declarations as
            // @params, and then each placeholder's value by name. The declarations type all three
            // as int, so the long term and the chartType enum are converted to int on the server.
            // A term above 2,147,483,647 cannot be passed this way.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam  (InterfaceId, "@statement", DbType.Int64,500,sql),
                DbHelper.MakeInParam  (InterfaceId, "@params", DbType.Int64,50,"@cid int,@qi int,@chartType int"),
                DbHelper.MakeInParam  (InterfaceId, "@cid", DbType.Double,4,chartId),
                DbHelper.MakeInParam  (InterfaceId, "@qi", DbType.Double, 4,term),
                DbHelper.MakeInParam  (InterfaceId, "@chartType", DbType.Double, 4,chartType)
            };
            // CommandType.StoredProcedure makes the system procedure sp_executesql the command,
            // with the array above as its arguments.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // Because of TOP 1, the loop body runs at most once and builds a single entity
                // from the current reader row.
                while (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// 加载单个实体
        /// </summary>
        /// <param name="dr">数据集</param>
        /// <returns></returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Columns are read by name, so the list procedure must return every column used here.
            // Id, ChartId, Term and RecordCount pass through TypeConverter.ObjectToInt.
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // Each statistic column is split on '|'. For example, "3|0|12" becomes {"3","0","12"},
            // while an empty or DBNull column gives an array with one empty string, not an empty
            // array.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split('|');
            entity.AllTimes = dr["AllTimes"].ToString().Split('|');
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split('|');
            entity.LastMiss = dr["LastMiss"].ToString().Split('|');
            entity.LocalMiss = dr["LocalMiss"].ToString().Split('|');
            // Leading and trailing whitespace is trimmed from HtmlData.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse accepts a member name or numeric text. A stored number parses even when
            // no member has that value, but other text that matches no name throws
            // ArgumentException, and the whole mapping fails.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"]);
            return entity;
        }

        /// <summary>
        /// Applies the same mapping as the DataRow overload to the current row of an open reader,
        /// after GetTrendChartDataByTerm's Read has returned true. When a column changes, both
        /// overloads must be changed the same way.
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
    }
}
