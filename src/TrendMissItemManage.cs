/*
 * Stores and loads the per-chart item settings of the DT_TrendMissItem table as TrendMissItemInfo
 * entities. Save and Update pass every field to stored procedures, joining the two string arrays
 * into comma-separated text and sending the two enums as integers. Both treat a positive scalar
 * result as success. ToList and GetMissEntity read rows back, and LoadEntity splits that text on
 * commas and parses the stored integers back into the enum types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using Lottery.Interface;
using Lottery.Interface.Infrastructure.TrendMiss;
using Lottery.Entity.TrendMiss;
using Lottery.Entity.TrendChart;
using Lottery.Common;
using Lottery.Data;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 矩阵走势图项
    /// </summary>
    public class TrendMissItemManage : Repository<TrendMissItemInfo>, ITrendMissItemService
    {
        /// <summary>
        /// The interface id goes to the base repository, and each call here uses it to reach the
        /// configured database.
        /// </summary>
        public TrendMissItemManage(string interfaceId)
            : base(interfaceId)
        { 
        }

        #region ITrendMissItemService 成员

        /// <summary>
        /// Returns true only when the first scalar from usp_TrendMissItem_save, read as an integer,
        /// is greater than 0.
        /// </summary>
        public override bool Save(Entity.TrendMiss.TrendMissItemInfo entity)
        {
            // ItemCycle and ItemString each travel as one comma-joined string; for example,
            // {"1","2","3"} becomes "1,2,3", which LoadEntity splits back. Their elements must not
            // contain commas to survive the round trip. FuntionType and ClassName are sent as
            // their integer values.
            DbParameter[] parms ={
                                     DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId), 
                                     DbHelper.MakeInParam(InterfaceId, "@Cycle", DbType.Double, 4, entity.Cycle),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemCycle", DbType.Int64, 1000, string.Join(",", entity.ItemCycle)),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemMinValue", DbType.Double, 4, entity.ItemMinValue),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemMaxValue", DbType.Double, 4, entity.ItemMaxValue),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemCount", DbType.Double, 4, entity.ItemCount),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemString", DbType.Int64, 1000, string.Join(",", entity.ItemString)),
                                     DbHelper.MakeInParam(InterfaceId, "@SplitNumberOfDX", DbType.Double, 4, entity.SplitNumberOfDX),

                                     DbHelper.MakeInParam(InterfaceId, "@IndexStart", DbType.Double, 4, entity.IndexStart),
                                     DbHelper.MakeInParam(InterfaceId, "@IndexEnd", DbType.Double, 4, entity.IndexEnd),
                                     DbHelper.MakeInParam(InterfaceId, "@FuntionType", DbType.Double, 4, (int)entity.FuntionType),
                                     DbHelper.MakeInParam(InterfaceId, "@ClassName", DbType.Double, 4, (int)entity.ClassName)
                                 };

            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "[usp_TrendMissItem_save]", parms)) > 0;
        }

        public override bool Update(Entity.TrendMiss.TrendMissItemInfo entity)
        {
            DbParameter[] parms ={
                                     DbHelper.MakeInParam(InterfaceId, "@ChartId", DbType.Double, 4, entity.ChartId), 
                                     DbHelper.MakeInParam(InterfaceId, "@Cycle", DbType.Double, 4, entity.Cycle),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemCycle", DbType.Int64, 1000, string.Join(",", entity.ItemCycle)),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemMinValue", DbType.Double, 4, entity.ItemMinValue),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemMaxValue", DbType.Double, 4, entity.ItemMaxValue),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemCount", DbType.Double, 4, entity.ItemCount),
                                     DbHelper.MakeInParam(InterfaceId, "@ItemString", DbType.Int64, 1000, string.Join(",", entity.ItemString)),
                                     DbHelper.MakeInParam(InterfaceId, "@SplitNumberOfDX", DbType.Double, 4, entity.SplitNumberOfDX),

                                     DbHelper.MakeInParam(InterfaceId, "@IndexStart", DbType.Double, 4, entity.IndexStart),
                                     DbHelper.MakeInParam(InterfaceId, "@IndexEnd", DbType.Double, 4, entity.IndexEnd),
                                     DbHelper.MakeInParam(InterfaceId, "@FuntionType", DbType.Double, 4, (int)entity.FuntionType),
                                     DbHelper.MakeInParam(InterfaceId, "@ClassName", DbType.Double, 4, (int)entity.ClassName),
                                     DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, entity.Id)
                                 };

            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "[usp_TrendMissItem_update]", parms)) > 0;
        }

        public override System.Collections.Generic.IList<Entity.TrendMiss.TrendMissItemInfo> ToList()
        {
            // The result is never null; it stays empty when the table has no rows.
            IList<Entity.TrendMiss.TrendMissItemInfo> TrendMissItemList = new List<TrendMissItemInfo>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id, ChartId, Cycle, ItemCycle, ItemMinValue, ItemMaxValue, ItemCount, ItemString, SplitNumberOfDX, IndexStart, IndexEnd, FuntionType, ClassName  ");
            strSql.Append("  from DT_TrendMissItem ORDER BY [Term] ASC");

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql.ToString()))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each row goes through the DataRow overload, which copies it into a
                        // one-row table before mapping.
                        TrendMissItemList.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return TrendMissItemList;
        }

        #endregion

        #region ORM loadEntity

        protected override TrendMissItemInfo LoadEntity(DataRow dr)
        {
            // ToList loads through a DataTable: the row is read through the IDataReader form,
            // which holds the column mapping.
            DataTable table = dr.Table.Clone();
            // The clone has the source columns but no rows, so after ImportRow the reader sees
            // exactly this one row.
            table.ImportRow(dr);
            using (IDataReader reader = table.CreateDataReader())
            {
                // Read moves onto that single row before it is mapped.
                reader.Read();
                return LoadEntity(reader);
            }
        }

        /// <summary>
        /// Rebuilds an item by column name, reversing the joins and integer casts that Save and
        /// Update apply.
        /// </summary>
        protected override Entity.TrendMiss.TrendMissItemInfo LoadEntity(IDataReader reader)
        {
            Lottery.Entity.TrendMiss.TrendMissItemInfo entity = new Lottery.Entity.TrendMiss.TrendMissItemInfo();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);

            entity.ChartId = TypeConverter.ObjectToInt(reader["ChartId"]);
            entity.Cycle = TypeConverter.ObjectToInt(reader["Cycle"]);
            // Splitting the trimmed text undoes the join in Save. A null or empty column gives a
            // one-element array holding an empty string, not an empty array.
            entity.ItemCycle = reader["ItemCycle"].ToString().Trim().Split(',');
            entity.ItemMinValue = TypeConverter.ObjectToInt(reader["ItemMinValue"]);
            entity.ItemMaxValue = TypeConverter.ObjectToInt(reader["ItemMaxValue"]);
            entity.ItemCount = TypeConverter.ObjectToInt(reader["ItemCount"]);
            entity.ItemString = reader["ItemString"].ToString().Trim().Split(',');

            entity.SplitNumberOfDX = TypeConverter.ObjectToInt(reader["SplitNumberOfDX"]);
            entity.IndexStart = TypeConverter.ObjectToInt(reader["IndexStart"]);
            entity.IndexEnd = TypeConverter.ObjectToInt(reader["IndexEnd"]);
            // The stored integer is turned back into the enum through its decimal text. Enum.Parse
            // accepts such a number even when no named member has that value.
            entity.FuntionType = (MissItemType)Enum.Parse(typeof(MissItemType), TypeConverter.ObjectToInt(reader["FuntionType"]).ToString());
            entity.ClassName = (ChartItemClassName)Enum.Parse(typeof(ChartItemClassName), TypeConverter.ObjectToInt(reader["ClassName"]).ToString());

            return entity;
        }

        /// <summary>
        /// Returns null when the chart has no item row, so callers must check for null.
        /// </summary>
        public Entity.TrendMiss.TrendMissItemInfo GetMissEntity(int chartId)
        {
            Entity.TrendMiss.TrendMissItemInfo entity = null;

            // TOP 1 has no ORDER BY, so if one chart has several item rows, which row comes back
            // is not fixed.
            DbParameter[] parms ={
                              DbHelper.MakeInParam( InterfaceId,"@statement", DbType.Int64,500,"SELECT TOP 1 Id, ChartId, Cycle, ItemCycle, ItemMinValue, ItemMaxValue, ItemCount, ItemString, SplitNumberOfDX, IndexStart, IndexEnd, FuntionType, ClassName  FROM DT_TrendMissItem  WHERE [ChartId]=@chartid"),
                              DbHelper.MakeInParam( InterfaceId,"@params", DbType.Int64,30,"@chartid int"),
                              DbHelper.MakeInParam( InterfaceId,"@chartid",DbType.Double, 4, chartId)
                          };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Only the first row is mapped, and the entity stays null when the reader has no
                // rows.
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            return entity;
        }

        #endregion
    }
}
