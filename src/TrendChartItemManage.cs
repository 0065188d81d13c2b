/*
 * Stores and loads trend chart item definitions in the DT_TrendChartItem table. Save and Update
 * send the entity's fields to stored procedures. Get, the two ToList overloads and DeleteList use
 * direct SQL, and single-row deletes go through sp_executesql. The ItemString array is stored as
 * one comma-joined string and split back on read. ChartType, ClassName and FuntionType are rebuilt
 * from their column text with Enum.Parse. Lists come back in ascending OrderBy order.
 */
using Lottery.Common;
using Lottery.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Entity.TrendChart;
using Lottery.Interface.Infrastructure.TrendChart;

namespace Lottery.Data.SqlServer 
{
    /// <summary>
    /// 走势图表项数据访问实现
    /// </summary>
    public class TrendChartItemManage : Repository<TrendChartItemInfo>, ITrendChartItemService
    {
        /// <summary>
        /// The interfaceId goes to the base repository as InterfaceId, which each DbHelper call
        /// here passes along.
        /// </summary>
        public TrendChartItemManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region 增删改
        /// <summary>
        /// 插入走势图表项实体数据
        /// </summary>
        /// <param name="entity">需要插入的走势图表项实体</param>
        /// <returns>操作成功返回true，否则返回false</returns>
        public override bool Save(TrendChartItemInfo entity)
        {
            // ChartType and ClassName are sent as their integer values, which LoadEntity's
            // Enum.Parse turns back into members. ItemString is sent comma-joined, for example
            // {"01","02"} becomes "01,02".
            DbParameter[] param =new DbParameter[]
			{
                    DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
					DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, (int)entity.ChartType),
					DbHelper.MakeInParam(InterfaceId, "@ClassName", DbType.Double, 0, (int)entity.ClassName),
					DbHelper.MakeInParam(InterfaceId, "@ChartItemName", DbType.Boolean, 20,
						entity.ChartItemName),
					DbHelper.MakeInParam(InterfaceId, "@Cycle", DbType.Double, 4, entity.Cycle),
					DbHelper.MakeInParam(InterfaceId, "@ItemMinValue", DbType.Double, 4,
						entity.ItemMinValue), DbHelper.MakeInParam(InterfaceId, "@ItemMaxValue", DbType.Double, 4,
						entity.ItemMaxValue),
					DbHelper.MakeInParam(InterfaceId, "@SplitNumberOfDX", DbType.Double, 4,
						entity.SplitNumberOfDX),
					DbHelper.MakeInParam(InterfaceId, "@ItemCount", DbType.Double, 4, entity.ItemCount),
					DbHelper.MakeInParam(InterfaceId, "@ItemString", DbType.Int64, 500,
						entity.ItemString.ArrayToString(',')),
					DbHelper.MakeInParam(InterfaceId, "@IndexStart", DbType.Double, 4, entity.IndexStart),
					DbHelper.MakeInParam(InterfaceId, "@IndexEnd", DbType.Double, 4, entity.IndexEnd),
					DbHelper.MakeInParam(InterfaceId, "@DrawLine", DbType.Byte, 1, entity.DrawLine),
					DbHelper.MakeInParam(InterfaceId, "@FuntionType", DbType.Double, 4, entity.FuntionType),
					DbHelper.MakeInParam(InterfaceId, "@ChartCssId", DbType.Double, 4, entity.ChartCssId),
					DbHelper.MakeInParam(InterfaceId, "@OrderBy", DbType.Double, 4, entity.OrderBy)                  
			};

            // True only when the procedure's scalar result converts to a positive integer.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "[usp_TrendChartItem_save]", param)) > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public override bool Update(TrendChartItemInfo entity)
        {
             // The parameters are the same as in Save plus a trailing @Id, which selects the row
             // to update, so entity.Id must already hold an existing row's key.
             DbParameter[] param =new DbParameter[]
			{
                    DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId),
					DbHelper.MakeInParam(InterfaceId, "@ChartType", DbType.Double, 4, (int)entity.ChartType),
					DbHelper.MakeInParam(InterfaceId, "@ClassName", DbType.Double, 0, (int)entity.ClassName),
					DbHelper.MakeInParam(InterfaceId, "@ChartItemName", DbType.Boolean, 20,
						entity.ChartItemName),
					DbHelper.MakeInParam(InterfaceId, "@Cycle", DbType.Double, 4, entity.Cycle),
					DbHelper.MakeInParam(InterfaceId, "@ItemMinValue", DbType.Double, 4,
						entity.ItemMinValue), DbHelper.MakeInParam(InterfaceId, "@ItemMaxValue", DbType.Double, 4,
						entity.ItemMaxValue),
					DbHelper.MakeInParam(InterfaceId, "@SplitNumberOfDX", DbType.Double, 4,
						entity.SplitNumberOfDX),
					DbHelper.MakeInParam(InterfaceId, "@ItemCount", DbType.Double, 4, entity.ItemCount),
					DbHelper.MakeInParam(InterfaceId, "@ItemString", DbType.Int64, 500,
						entity.ItemString.ArrayToString(',')),
					DbHelper.MakeInParam(InterfaceId, "@IndexStart", DbType.Double, 4, entity.IndexStart),
					DbHelper.MakeInParam(InterfaceId, "@IndexEnd", DbType.Double, 4, entity.IndexEnd),
					DbHelper.MakeInParam(InterfaceId, "@DrawLine", DbType.Byte, 1, entity.DrawLine),
					DbHelper.MakeInParam(InterfaceId, "@FuntionType", DbType.Double, 4, entity.FuntionType),
					DbHelper.MakeInParam(InterfaceId, "@ChartCssId", DbType.Double, 4, entity.ChartCssId),
					DbHelper.MakeInParam(InterfaceId, "@OrderBy", DbType.Double, 4, entity.OrderBy),
					DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, entity.Id)                  
			};

            // True only when the update procedure's scalar result converts to a positive integer.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "[usp_TrendChartItem_update]", param)) > 0;
        }

        /// <summary>
        /// 删除指定id的走势图表项
        /// </summary>
        /// <param name="Id">走势图表项编号</param>
        /// <returns>操作成功返回true，否则返回false</returns>
        public override bool Delete(int Id)
        {
            // Runs a single-row DELETE through sp_executesql, with @params declaring @Id as int.
            DbParameter[] param = new DbParameter[]
			{
					DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,50,  @"DELETE FROM [DT_TrendChartItem] WHERE [Id]=@Id"),
					DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10, "@Id int"),
					DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
			};

            // True when at least one row was deleted, so an unknown Id gives false.
            return DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", param) > 0;
        }
        #endregion

        #region 读取实体
        public override TrendChartItemInfo Get<TKey>(TKey key)
        {
            // Stays null when no row matches, so callers receive null rather than an exception for
            // an unknown key.
            TrendChartItemInfo model = null;
            const string SQL_SELECT = "SELECT [Id],[ChartId],[ChartType],[ClassName],[ChartItemName],[Cycle],[ItemMinValue],[ItemMaxValue],[SplitNumberOfDX],[ItemCount],[ItemString],[IndexStart],[IndexEnd],[DrawLine],[FuntionType],[ChartCssId],[OrderBy] FROM [DT_TrendChartItem] WHERE id= @id";
            DbParameter[] param = new DbParameter[] 
			{
				DbHelper.MakeInParam(InterfaceId, "@id", DbType.Double, 4, key)	
			};
            // The generic key is passed straight into the @id parameter, and only the first
            // matching row is read.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, SQL_SELECT, param))
            {
                if (reader.Read())
                {
                    model = LoadEntity(reader);
                }
            } 
            return model; 
        }
        #endregion 

        /// <summary>
        /// 获得走势图表项列表
        /// </summary>
        /// <returns>返回走势图表项列表</returns>
        public override IList<TrendChartItemInfo> ToList()
        {
            IList<TrendChartItemInfo> lists = new List<TrendChartItemInfo>();
            // Every item of every chart, sorted by the OrderBy column.
            const string SQL_SELECT = @"SELECT [Id],[ChartId],[ChartType],[ClassName],[ChartItemName],[Cycle],[ItemMinValue],[ItemMaxValue],[SplitNumberOfDX],[ItemCount],[ItemString],[IndexStart],[IndexEnd],[DrawLine],[FuntionType],[ChartCssId],[OrderBy] FROM [DT_TrendChartItem] ORDER BY [OrderBy] ASC";
           
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, SQL_SELECT))
            {
                while (reader.Read())
                {
                    lists.Add(LoadEntity(reader));
                }                
            }
            return lists;
        }

        /// <summary>
        /// 获得走势图表项列表
        /// </summary>
        /// <returns>返回走势图表项列表</returns>
        public override IList<TrendChartItemInfo> ToList(TrendChartItemInfo entity)
        {
            string SQL_SELECT = "SELECT [Id],[ChartId],[ChartType],[ClassName],[ChartItemName],[Cycle],[ItemMinValue],[ItemMaxValue],[SplitNumberOfDX],[ItemCount],[ItemString],[IndexStart],[IndexEnd],[DrawLine],[FuntionType],[ChartCssId],[OrderBy] FROM [DT_TrendChartItem] WHERE 1=1 ";
            // A ChartId of 0 or less adds no filter, so every item is returned.
            if (0 < entity.ChartId)
            {
                // ChartId is an int, so its decimal text is appended directly, for example ChartId
                // 5 adds " AND [ChartId]=5".
                SQL_SELECT += " AND [ChartId]=" + entity.ChartId;
            }
            // The ORDER BY comes after any filter, so the list matches the ordering of the
            // parameterless ToList.
            SQL_SELECT += " ORDER BY [OrderBy] ASC";
            IList<TrendChartItemInfo> lists = new List<TrendChartItemInfo>(); 
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId,CommandType.Text,SQL_SELECT))
            {
                while (reader.Read())
                {
                    lists.Add(LoadEntity(reader)); 
                }
            }
            return lists; 
        }

        /// <summary>
        /// 装载走势图表项实体
        /// </summary>
        protected override TrendChartItemInfo LoadEntity(IDataReader reader)
        {
            TrendChartItemInfo model=new TrendChartItemInfo();
			model.Id = TypeConverter.ObjectToInt(reader["Id"]);
			model.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
			// Enum.Parse accepts either the member name or the numeric text that Save writes, such
			// as "2". Text that is neither throws, which stops the whole list load.
			model.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), reader["ChartType"].ToString());
			model.ClassName = (ChartItemClassName)Enum.Parse(typeof(ChartItemClassName), reader["ClassName"].ToString());
			// The name is trimmed, so padding stored in the column does not reach callers.
			model.ChartItemName = reader["ChartItemName"].ToString().Trim();
			model.Cycle = TypeConverter.ObjectToInt(reader["Cycle"]);
			model.ItemMinValue = TypeConverter.ObjectToInt(reader["ItemMinValue"]);
			model.ItemMaxValue = TypeConverter.ObjectToInt(reader["ItemMaxValue"]);
			model.SplitNumberOfDX = TypeConverter.ObjectToInt(reader["SplitNumberOfDX"]);
			model.ItemCount = TypeConverter.ObjectToInt(reader["ItemCount"]); ;
			// Splitting on ',' reverses the join done in Save, so "01,02" gives {"01","02"}. An
			// empty column gives a one-element array holding "".
			model.ItemString = reader["ItemString"].ToString().Trim().Split(',');
			model.IndexStart = TypeConverter.ObjectToInt(reader["IndexStart"]);
			model.IndexEnd = TypeConverter.ObjectToInt(reader["IndexEnd"]);
			// DrawLine falls back to false when the column value cannot be read as a boolean.
			model.DrawLine = TypeConverter.ObjectToBool(reader["DrawLine"], false);
			// FuntionType is parsed like the other enums, so a stored name or number both work.
			model.FuntionType = (ChartItemType) Enum.Parse(typeof(ChartItemType),reader["FuntionType"].ToString());
			model.ChartCssId = TypeConverter.ObjectToInt(reader["ChartCssId"]);
			model.OrderBy = TypeConverter.ObjectToInt(reader["OrderBy"]);        
            return model;
        }
        
        /// <summary>
        /// 装载走势图表项实体
        /// </summary>
        protected override TrendChartItemInfo LoadEntity(DataRow dr)
        {
            // Mirrors the IDataReader overload field for field, so the two overloads must change
            // together.
            TrendChartItemInfo model=new TrendChartItemInfo();
			model.Id = TypeConverter.ObjectToInt(dr["Id"]);
			model.ChartId = TypeConverter.ObjectToInt(dr["ChartId"]);
			model.ChartType = (TrendChartType)Enum.Parse(typeof(TrendChartType), dr["ChartType"].ToString());
			model.ClassName = (ChartItemClassName)Enum.Parse(typeof(ChartItemClassName), dr["ClassName"].ToString());
			model.ChartItemName = dr["ChartItemName"].ToString().Trim();
			model.Cycle = TypeConverter.ObjectToInt(dr["Cycle"]);
			model.ItemMinValue = TypeConverter.ObjectToInt(dr["ItemMinValue"]);
			model.ItemMaxValue = TypeConverter.ObjectToInt(dr["ItemMaxValue"]);
			model.SplitNumberOfDX = TypeConverter.ObjectToInt(dr["SplitNumberOfDX"]);
			model.ItemCount = TypeConverter.ObjectToInt(dr["ItemCount"]); ;
			model.ItemString = dr["ItemString"].ToString().Trim().Split(',');
			model.IndexStart = TypeConverter.ObjectToInt(dr["IndexStart"]);
			model.IndexEnd = TypeConverter.ObjectToInt(dr["IndexEnd"]);
			model.DrawLine = TypeConverter.ObjectToBool(dr["DrawLine"], false);
			model.FuntionType = (ChartItemType) Enum.Parse(typeof(ChartItemType),dr["FuntionType"].ToString());
			model.ChartCssId = TypeConverter.ObjectToInt(dr["ChartCssId"]);
			model.OrderBy = TypeConverter.ObjectToInt(dr["OrderBy"]);
            return model;
        }

        /// <summary>
        /// 根据走势图表项类型删除
        /// </summary>
        /// <param name="chartId">走势图表类型ID</param>
        /// <returns>删除成功返回true,删除失败返回false</returns>
        public bool DeleteList(int chartId)
        {
            // Removes every item belonging to one chart in a single parameterised statement, with
            // @params declaring @chartId as int.
            DbParameter[] param = new DbParameter[] 
			{
				DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 80, @"DELETE FROM [DT_TrendChartItem] WHERE [ChartId]=@chartId"),
				DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 20, "@chartId int"),
				DbHelper.MakeInParam(InterfaceId, "@chartId", DbType.Double, 4, chartId)	
			};
            // True when at least one item was deleted, so a chart with no items returns false.
            return DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", param) > 0;	
        }
  }
}
