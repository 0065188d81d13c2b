/*
 * Reads and writes chart CSS style configuration rows in the DT_ChartCssConfig table and arranges
 * them into a two-level tree. Save runs a stored procedure, Delete runs a parameterised statement
 * through sp_executesql, ToList reads every row, and ToPaging reads one page through a paging
 * procedure. Every row is mapped by LoadEntity. When a row has ParentId 0, LoadEntity calls
 * GetChild to attach the rows whose ParentId equals that row's Id. GetChild keeps each non-empty
 * child list in the shared cache under a key built from the parent Id, so later loads of the same
 * parent skip the query.
 */
using Lottery.Cache;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.TrendChart;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Interface.Infrastructure.TrendChart;

namespace Lottery.Data.SqlServer 
{
    /// <summary>
    /// 走势图表项CSS样式配置数据访问实现
    /// </summary>
    public class ChartCssConfigManage : Repository<ChartCssConfigInfo>, IChartCssConfigService
    {
        /// <summary>
        /// The interfaceId goes to the base repository and comes back as InterfaceId, which every
        /// DbHelper call in this class passes along.
        /// </summary>
        public ChartCssConfigManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region 增删改
        /// <summary>
        /// 插入走势图表项CSS样式实体数据
        /// </summary>
        /// <param name="entity">需要插入的走势图表项CSS样式实体</param>
        /// <returns>操作成功返回true，否则返回false</returns>
        public override bool Save(ChartCssConfigInfo entity)
        {
            // The procedure receives every column, Id included, so its scalar result is the only
            // signal of success.
            DbParameter[] param =new DbParameter[]
			{
                 DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, entity.Id),
					DbHelper.MakeInParam(InterfaceId, "@Name", DbType.Int64, 50, entity.Name),
					DbHelper.MakeInParam(InterfaceId, "@FuntionTypeCss", DbType.Double, 4,
						entity.FuntionTypeCss),
					DbHelper.MakeInParam(InterfaceId, "@ParentId", DbType.Double, 4, entity.ParentId),
					DbHelper.MakeInParam(InterfaceId, "@startNum", DbType.Double, 4, entity.startNum),
					DbHelper.MakeInParam(InterfaceId, "@endNum", DbType.Double, 4, entity.endNum),
					DbHelper.MakeInParam(InterfaceId, "@MissCssName", DbType.Int64, 50, entity.MissCssName),
					DbHelper.MakeInParam(InterfaceId, "@NumberCssName", DbType.Int64, 50,
						entity.NumberCssName),
					DbHelper.MakeInParam(InterfaceId, "@DataAnalysisCssName", DbType.Int64, 50,
						entity.DataAnalysisCssName),
					DbHelper.MakeInParam(InterfaceId, "@DataAnalysisImgName", DbType.Int64, 50,
						entity.DataAnalysisImgName), DbHelper.MakeInParam(InterfaceId, "@LineColor", DbType.Int64, 50, entity.LineColor),
					DbHelper.MakeInParam(InterfaceId, "@Extend1", DbType.Int64, 50, entity.Extend1),
					DbHelper.MakeInParam(InterfaceId, "@Extend2", DbType.Int64, 50, entity.Extend2),
					DbHelper.MakeInParam(InterfaceId, "@Extend3", DbType.Int64, 50, entity.Extend3),
					DbHelper.MakeInParam(InterfaceId, "@Extend4", DbType.Int64, 50, entity.Extend4),
					DbHelper.MakeInParam(InterfaceId, "@Extend5", DbType.Int64, 50, entity.Extend5),
					DbHelper.MakeInParam(InterfaceId, "@Descript", DbType.Int64, 500, entity.Descript)                  
			};

            // True only when the procedure's scalar result converts to a positive integer; any
            // other result gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "[usp_DT_ChartCssConfig_save]", param)) > 0;
        }

        /// <summary>
        /// 删除指定id的走势图表项CSS样式
        /// </summary>
        /// <param name="Id">走势图表项CSS样式编号</param>
        /// <returns>操作成功返回true，否则返回false</returns>
        public override bool Delete(int Id)
        {
            // The DELETE text and its parameter declaration go to sp_executesql, and @params
            // declares @Id as int for that statement.
            DbParameter[] param = new DbParameter[]
			{
					DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,50,  @"DELETE FROM [DT_ChartCssConfig] WHERE [Id]=@Id"),
					DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10, "@Id int"),
					DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
			};

            // True when at least one row was removed, so an Id with no matching row returns false.
            return DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", param) > 0;
        }
        #endregion

        /// <summary>
        /// 获得走势图表项CSS样式列表
        /// </summary>
        /// <returns>返回走势图表项CSS样式列表</returns>
        public override IList<ChartCssConfigInfo> ToList()
        {
            IList<ChartCssConfigInfo> lists = new List<ChartCssConfigInfo>();
            // The column list must include every name that LoadEntity indexes, or reading a row
            // fails.
            string SQL_SELECT = "SELECT [ID],[Name],[FuntionTypeCss],[ParentId],[startNum],[endNum],[MissCssName],[NumberCssName],[LineColor],[DataAnalysisCssName],[DataAnalysisImgName],[Extend1],[Extend2],[Extend3],[Extend4],[Extend5],[Descript] FROM [DT_ChartCssConfig]";

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, SQL_SELECT))
            {
                while (reader.Read())
                {
                    // For a top-level row (ParentId 0), LoadEntity also loads that row's children,
                    // possibly with a second query while this reader is still open.
                    lists.Add(LoadEntity(reader));
                }
                reader.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// 获得走势图表项CSS样式列表
        /// </summary>
        /// <param name="entity">数据筛选条件的Entity</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="recordCount">总记录</param>
        /// <returns>返回走势图表项CSS样式列表</returns>
        public override IList<ChartCssConfigInfo> ToPaging(ChartCssConfigInfo entity, int pageSize, int pageIndex,out int recordCount)
        {
            
            // The "1=1 " base lets each optional filter be appended with a plain AND.
            string filterWhere = "1=1 ";
            if(entity!=null)
            {
                // Single quotes are doubled so the name stays inside the string literal, for
                // example O'K becomes [Name] Like '%O''K%'. A null Name passes the != "" test and
                // produces LIKE '%%', which matches every non-null Name.
                if(entity.Name!="") filterWhere+=" AND [Name] Like '%"+(entity.Name ?? string.Empty).Replace("'", "''")+"%'";
            }
            // The out value must be set before any exit, and it stays 0 if the procedure returns
            // no count result set.
            recordCount = 0;

            string field = "[ID],[Name],[FuntionTypeCss],[ParentId],[startNum],[endNum],[MissCssName],[NumberCssName],[LineColor],[DataAnalysisCssName],[DataAnalysisImgName],[Extend1],[Extend2],[Extend3],[Extend4],[Extend5],[Descript]";
            // Rows are returned in ascending ID order, so the same page index gives a stable page.
            string orderField = "ID Asc";
            string tablename = "DT_ChartCssConfig";

            // usp_st_page builds its query from the table name, field list, order and where text
            // given here, with @page taking the caller's pageIndex.
            DbParameter[] param = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Double, 4, pageSize),
                DbHelper.MakeInParam(InterfaceId, "@page", DbType.Double, 4, pageIndex),
                DbHelper.MakeInParam(InterfaceId, "@tableName",DbType.Int64, 500, tablename),
                DbHelper.MakeInParam(InterfaceId, "@field", DbType.Int64, 1000, field),
                DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.Int64, 50, orderField),
                DbHelper.MakeInParam(InterfaceId, "@where", DbType.Int64, 2000, filterWhere)
            };

            IList<ChartCssConfigInfo> lists = new List<ChartCssConfigInfo>();
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", param))
            {
                while (reader.Read())
                {
                    lists.Add(LoadEntity(reader));
                }
                // The paging procedure returns the page rows first, then a second result set whose
                // first column holds the total row count.
                if (reader.NextResult() && reader.Read())
                {
                    recordCount = reader.GetInt32(0);
                }
                reader.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// 装载走势图表项CSS样式实体
        /// </summary>
        protected override ChartCssConfigInfo LoadEntity(DataRow dr)
        {
            ChartCssConfigInfo model = new ChartCssConfigInfo();
            // Both LoadEntity overloads map the same columns the same way, so a change to one must
            // also be made in the other.
            model.Id = TypeConverter.ObjectToInt(dr["ID"]);
            model.Extend1 = dr["Extend1"].ToString();
            model.Extend2 = dr["Extend2"].ToString();
            model.Extend3 = dr["Extend3"].ToString();
            model.Extend4 = dr["Extend4"].ToString();
            model.Extend5 = dr["Extend5"].ToString();
            model.Descript = dr["Descript"].ToString();
            model.Name = dr["Name"].ToString();
            model.FuntionTypeCss = TypeConverter.ObjectToInt(dr["FuntionTypeCss"]);
            model.ParentId = TypeConverter.ObjectToInt(dr["ParentId"]);
            model.startNum = TypeConverter.ObjectToInt(dr["startNum"]);
            model.endNum = TypeConverter.ObjectToInt(dr["endNum"]);
            model.MissCssName = dr["MissCssName"].ToString();
            model.NumberCssName = dr["NumberCssName"].ToString();
            model.LineColor = dr["LineColor"].ToString();
            model.DataAnalysisCssName = dr["DataAnalysisCssName"].ToString();
            model.DataAnalysisImgName = dr["DataAnalysisImgName"].ToString();
            // Only top-level rows get a ChildList, and GetChild is called with ParentId 0, which
            // is the only value it queries for. A child row with a non-zero ParentId does not
            // query further, so the tree stops at two levels.
            if (model.ParentId == 0)
            {
                // A parent with no children gets null here, not an empty list.
                model.ChildList = GetChild(model.ParentId, model.Id);
            }
            return model;
        }

        /// <summary>
        /// 装载走势图表项CSS样式实体
        /// </summary>
        protected override ChartCssConfigInfo LoadEntity(IDataReader reader)
        {
			ChartCssConfigInfo model = new ChartCssConfigInfo();
			model.Id = TypeConverter.ObjectToInt(reader["ID"]);
			model.Extend1 = reader["Extend1"].ToString();
			model.Extend2 = reader["Extend2"].ToString();
			model.Extend3 = reader["Extend3"].ToString();
			model.Extend4 = reader["Extend4"].ToString();
			model.Extend5 = reader["Extend5"].ToString();
			model.Descript = reader["Descript"].ToString();
			model.Name = reader["Name"].ToString();
			model.FuntionTypeCss = TypeConverter.ObjectToInt(reader["FuntionTypeCss"]);
			model.ParentId = TypeConverter.ObjectToInt(reader["ParentId"]);
			model.startNum = TypeConverter.ObjectToInt(reader["startNum"]);
			model.endNum = TypeConverter.ObjectToInt(reader["endNum"]);
			model.MissCssName = reader["MissCssName"].ToString();
			model.NumberCssName = reader["NumberCssName"].ToString();
			model.LineColor = reader["LineColor"].ToString();
			model.DataAnalysisCssName = reader["DataAnalysisCssName"].ToString();
			model.DataAnalysisImgName = reader["DataAnalysisImgName"].ToString();
			// Same parent check as the DataRow overload: children are attached only to rows whose
			// ParentId is 0.
			if (model.ParentId == 0)
			{
				model.ChildList = GetChild(model.ParentId, model.Id);
			}
			return model;
        }
        
        /// <summary>
        /// 获得子类
        /// </summary>
        protected List<ChartCssConfigInfo> GetChild(int ParentId,int Id)
        {
            // Any non-zero ParentId skips the whole lookup and returns null.
            if(ParentId==0)
            {
				// The key is per parent, for example Id 7 gives "ChartCssConfigInfo_Cache_Key_7",
				// so each parent's child list is cached separately.
				string cacheKey = "ChartCssConfigInfo_Cache_Key_" + Id;
				List<ChartCssConfigInfo> lists = CBCache.GetCacheService().GetObject(cacheKey)
					as List<ChartCssConfigInfo>;
				// A cache miss, or an entry that is not a List<ChartCssConfigInfo>, falls through
				// to the database query.
				if (null == lists)
				{
					lists = new List<ChartCssConfigInfo>();
					 DbParameter[] param = new DbParameter[] 
					{
					 	 DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
					};

					// Children are ordered by startNum, and the cached list keeps that order.
					const string SQL_SELECT = "SELECT [ID],[Name],[FuntionTypeCss],[ParentId],[startNum],[endNum],[MissCssName],[NumberCssName],[LineColor],[DataAnalysisCssName],[DataAnalysisImgName],[Extend1],[Extend2],[Extend3],[Extend4],[Extend5],[Descript] FROM [DT_ChartCssConfig] Where ParentId=@Id order by startNum";

					using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, SQL_SELECT, param))
					{
						while (reader.Read())
						{
							// Each child passes through LoadEntity, which looks for grandchildren
							// only if that child's own ParentId is 0.
							lists.Add(LoadEntity(reader));
						}
						reader.Dispose();
					}
					// An empty result is neither cached nor returned, so a parent with no children
					// is queried again on every load.
					if (lists.Count > 0)
					{
						// The list is stored with the value 3600 as its cache lifetime, and the
						// same instance is returned, so callers share the cached list object.
						CBCache.GetCacheService().AddObject(cacheKey, lists, 3600);
						return lists;
					}
				}
				else
				{
					return lists;
				}
              
            }
            // Reached when ParentId is non-zero or when no children were found.
            return null;
        } 
    }
}
