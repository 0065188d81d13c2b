/*
 * Persists and reads trend-chart statistics rows kept in the DT_TCFJ36X7TrendChartData table. Save
 * writes one entity through usp_TCFJ36X7TrendChartData_save. The search ToList reads many rows via
 * usp_TCFJ36X7TrendChartData_list_select into a DataTable. GetTrendChartDataByTerm fetches a
 * single row by chart, type and term with a parameterized SELECT run by sp_executesql. The DataRow
 * and IDataReader versions of LoadEntity share identical column handling, so both must stay in
 * step with each other and with the columns Save sends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.TrendChartData;

namespace Lottery.Data.SqlServer
{
	/// <summary>
	/// 福建36选7走势图数据数据访问类
	/// </summary>
	public class TCFJ36X7TrendChartDataManage : Repository<TrendChartData>, ITCFJ36X7TrendChartDataService
	{
        #region 构造
        /// <summary>
        /// The interfaceId is stored by the base repository and passed as InterfaceId to every
        /// DbHelper call below.
        /// </summary>
        public TCFJ36X7TrendChartDataManage(string interfaceId) : base(interfaceId) { }
        #endregion

		#region ITrendChartDataService 成员
		/// <summary>
		/// Saves one chart row and judges success by the scalar the save procedure returns, not by
		/// affected rows.
		/// </summary>
		public override bool Save(TrendChartData entity)
		{
			// The statistics arrays are joined with ArrayToString for storage. LoadEntity splits
			// them back on '|', so that separator must be what ends up in the columns for a read
			// to return the same arrays.
			DbParameter[] parms ={
                                   DbHelper.MakeInParam(InterfaceId, "@ChartId",System.Data.DbType.Double,4,entity.ChartId),
                                   DbHelper.MakeInParam(InterfaceId, "@Term",System.Data.DbType.Double,4,entity.Term),
                                   DbHelper.MakeInParam(InterfaceId, "@RecordCount",System.Data.DbType.Double,0,entity.RecordCount),
                                   DbHelper.MakeInParam(InterfaceId, "@AllMaxMiss",System.Data.DbType.Int64,0,entity.AllMaxMiss.ArrayToString()),
                                   DbHelper.MakeInParam(InterfaceId, "@AllTimes",System.Data.DbType.Int64,0,entity.AllTimes.ArrayToString()),
                                   DbHelper.MakeInParam(InterfaceId, "@AllAvgMiss",System.Data.DbType.Int64,0,entity.AllAvgMiss.ArrayToString()),
                                   DbHelper.MakeInParam(InterfaceId, "@LastMiss",System.Data.DbType.Int64,0,entity.LastMiss.ArrayToString()),
                                   DbHelper.MakeInParam(InterfaceId, "@LocalMiss",System.Data.DbType.Int64,0,entity.LocalMiss.ArrayToString()),
                                   DbHelper.MakeInParam(InterfaceId, "@HtmlData",System.Data.DbType.Int64,0,entity.HtmlData),
                                   DbHelper.MakeInParam(InterfaceId, "@ChartType",System.Data.DbType.Double,4,entity.ChartType)
			                       };
		    // The scalar is converted with ObjectToInt and compared with zero: a result of 1
		    // yields true, and 0 or below yields false.
		    return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCFJ36X7TrendChartData_save", parms)) > 0;
		}

		public override bool Update(TrendChartData entity)
		{
			throw new NotImplementedException();
		}

		public override bool Delete(int Id)
		{
			throw new NotImplementedException();
		}

		public override TrendChartData Get<TKey>(TKey key)
		{
			throw new NotImplementedException();
		}

		public override IList<TrendChartData> ToList()
		{
			throw new NotImplementedException();
		}

		public override IList<TrendChartData> ToList(TrendChartData entity)
		{
			throw new NotImplementedException();
		}

		public override IList<TrendChartData> ToPaging(TrendChartData entity, int pageSize, int pageIndex, out int recordCount)
		{
			throw new NotImplementedException();
		}

        /// <summary>
        /// 按搜索条件获取走势图数据
        /// </summary>
        /// <param name="entity">搜索条件</param>
        /// <returns>走势图数据列表</returns>
        public IList<TrendChartData> ToList(TrendChartSearchField entity)
        {
            // Created up front so the method returns an empty list, never null, when the procedure
            // finds nothing.
            IList<TrendChartData> list = new List<TrendChartData>();
            // Names must match the list_select procedure's parameters. StartTerm maps to @startQi
            // and EndTerm to @endQi, and Record and Year are sent unchanged.
            DbParameter[] parms = {
                                   DbHelper.MakeInParam(InterfaceId, "@ChartId",System.Data.DbType.Double,4,entity.ChartId),
                                   DbHelper.MakeInParam(InterfaceId, "@ChartType",System.Data.DbType.Double,4,entity.ChartType),
                                   DbHelper.MakeInParam(InterfaceId, "@Record",System.Data.DbType.Double,4,entity.Record),
                                   DbHelper.MakeInParam(InterfaceId, "@startQi",System.Data.DbType.Double,4,entity.StartTerm),
                                   DbHelper.MakeInParam(InterfaceId, "@endQi",System.Data.DbType.Double,4,entity.EndTerm),
                                   DbHelper.MakeInParam(InterfaceId, "@Year",System.Data.DbType.Double,4,entity.Year)
			                       };
            // All matched rows are buffered in a DataTable before any entity is built.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TCFJ36X7TrendChartData_list_select", parms))
            {
                // Each row is converted through the DataRow overload of LoadEntity, keeping the
                // procedure's row order.
                if (dt != null && 0 < dt.Rows.Count)
                    foreach (DataRow dr in dt.Rows)
                        list.Add(LoadEntity(dr));
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取指定期数的走势图数据
        /// 编写存储过程sp_executesql，执行动态语句，便于分表
        /// </summary>
        /// <param name="chartId">走势图ID</param>
        /// <param name="chartType">走势图类型</param>
        /// <param name="term">期数</param>
        /// <returns>走势图数据</returns>
        public TrendChartData GetTrendChartDataByTerm(int chartId,TrendChartType chartType,long term)
        {
            // Remains null if no row has the given chart id, chart type and term, and that null is
            // returned.
            TrendChartData entity = null;
            // Only the table name is written into the SQL text. The three filter values are passed
            // as parameters whose types @params declares, so sp_executesql binds @cid, @qi and
            // @chartType by name.
            DbParameter[] parms ={
			                       DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,500,"SELECT TOP 1 [Id] ,[ChartId] ,[Term],[RecordCount],[AllMaxMiss] ,[AllTimes],[AllAvgMiss] ,[LastMiss] ,[LocalMiss],[HtmlData],[ChartType],[Addtime] FROM [dbo].[DT_TCFJ36X7TrendChartData] WHERE [ChartId]=@cid AND [Term]=@qi AND [ChartType]=@chartType ORDER BY [Term] ASC"),
			                       DbHelper.MakeInParam(InterfaceId, "@params",DbType.Int64,50,"@cid int,@qi int,@chartType int"),
			                       DbHelper.MakeInParam(InterfaceId, "@cid",DbType.Double,4,chartId),
                                   DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4,term),
                                   DbHelper.MakeInParam(InterfaceId, "@chartType",DbType.Double,4,chartType)
			                    };
            // Calls sp_executesql as a stored procedure, which runs the @statement text using the
            // values declared in @params.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.[sp_executesql]", parms))
            {
                // With TOP 1 at most one row comes back, so this loop builds zero or one entity
                // using the IDataReader overload.
                while (dr.Read())
                    entity = LoadEntity(dr);
                dr.Close();
            }
            return entity;
        }
		#endregion

        #region 辅助方法
        /// <summary>
        /// 从DataRow读取数据
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>实体类</returns>
        protected override TrendChartData LoadEntity(DataRow dr)
        {
            // Builds the entity from one DataRow. Asking for a column the procedure does not
            // return throws, so the select must include every column read here.
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(dr["RecordCount"]);
            // The statistics text is split on '|'. A NULL or empty value gives an array with one
            // empty string rather than an empty array.
            entity.AllMaxMiss = dr["AllMaxMiss"].ToString().Split(new char[1] { '|' });
            entity.AllTimes = dr["AllTimes"].ToString().Split(new char[1] { '|' });
            entity.AllAvgMiss = dr["AllAvgMiss"].ToString().Split(new char[1] { '|' });
            entity.LastMiss = dr["LastMiss"].ToString().Split(new char[1] { '|' });
            entity.LocalMiss = dr["LocalMiss"].ToString().Split(new char[1] { '|' });
            // Surrounding whitespace is removed from the stored HTML.
            entity.HtmlData = dr["HtmlData"].ToString().Trim();
            // Enum.Parse takes either a member name or a number in text: "2" gives the member with
            // value 2, and an unknown name throws ArgumentException.
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
            // DateTime.MinValue is given as the fallback, marking rows whose Addtime could not be
            // read.
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }
        /// <summary>
        /// 从DataReader读取数据
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>实体类</returns>
        protected override TrendChartData LoadEntity(System.Data.IDataReader reader)
        {
            // Mirrors the DataRow overload against the reader's current row. The two are used by
            // different read paths, so column changes belong in both.
            TrendChartData entity = new TrendChartData();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
            entity.RecordCount = TypeConverter.ObjectToInt(reader["RecordCount"]);
            entity.AllMaxMiss = reader["AllMaxMiss"].ToString().Split(new char[1] { '|' });
            entity.AllTimes = reader["AllTimes"].ToString().Split(new char[1] { '|' });
            entity.AllAvgMiss = reader["AllAvgMiss"].ToString().Split(new char[1] { '|' });
            entity.LastMiss = reader["LastMiss"].ToString().Split(new char[1] { '|' });
            entity.LocalMiss = reader["LocalMiss"].ToString().Split(new char[1] { '|' });
            entity.HtmlData = reader["HtmlData"].ToString().Trim();
            entity.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }
        #endregion
    }
}
