/*
 * Moves TrendToolInfo records to and from the database only through stored procedures. Each public
 * method builds a SqlParameter array, calls DbHelper with the connection named by InterfaceId, and
 * turns returned DataTable rows into entities through LoadEntity. Save and Delete report success
 * when the procedure's scalar result converts to a number above zero. The two LoadEntity overloads
 * share one column mapping that converts each value from its string form, with explicit fallbacks
 * for some fields.
 */
using System.Collections.Generic;
using System.Data;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.TrendTool;
using Lottery.Interface.Infrastructure.TrendTool;

namespace Lottery.Data.SqlServer
{
    public class TrendToolManage : Repository<TrendToolInfo>, ITrendToolService
    {
        public TrendToolManage(string interfaceId)
            : base(interfaceId)
        {

        }

        /// <summary>
        /// Every editable field, Id included, is sent to the procedure, but CreateTime and
        /// LastUpdate are not, so those timestamps are left to the database side.
        /// </summary>
        public override bool Save(TrendToolInfo entity)
        {
            var sqlParameterArray = new[]{
                new System.Data.SqlClient.SqlParameter("@ID", entity.Id),
                new System.Data.SqlClient.SqlParameter("@ToolName", entity.ToolName),
                new System.Data.SqlClient.SqlParameter("@Title", entity.Title),
                new System.Data.SqlClient.SqlParameter("@Remark", entity.Remark),
                new System.Data.SqlClient.SqlParameter("@PageID", entity.PageID),
                new System.Data.SqlClient.SqlParameter("@ParentID", entity.ParentID),
                new System.Data.SqlClient.SqlParameter("@ItemValue", entity.ItemValue),
                new System.Data.SqlClient.SqlParameter("@FilterCodeType", entity.FilterCodeType),
                new System.Data.SqlClient.SqlParameter("@ItemCount", entity.ItemCount),
                new System.Data.SqlClient.SqlParameter("@IndexStart", entity.IndexStart),
                new System.Data.SqlClient.SqlParameter("@IndexEnd", entity.IndexEnd),
                new System.Data.SqlClient.SqlParameter("@TemplateHTML", entity.TemplateHTML),
                new System.Data.SqlClient.SqlParameter("@HTML", entity.HTML),
                new System.Data.SqlClient.SqlParameter("@STATUS", entity.Status),
                new System.Data.SqlClient.SqlParameter("@FilterFunEnum", entity.FilterFunEnum),
                new System.Data.SqlClient.SqlParameter("@IsSaveData", entity.IsSaveData),
                new System.Data.SqlClient.SqlParameter("@ToolOrder", entity.ToolOrder)
            };
            // The scalar is converted with ObjectToInt and compared with zero, so a returned 1
            // yields true and a returned 0 or -1 yields false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TrendTool_Save", sqlParameterArray)) > 0;
        }

        public override bool Delete(int id)
        {
            var sqlParameterArray = new[]{
                new System.Data.SqlClient.SqlParameter("@Id", id)
            };
            // Success follows the same rule as Save: the procedure's scalar must convert to a
            // number above zero.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TrendTool_del", sqlParameterArray)) > 0;
        }

        public override TrendToolInfo Get<TKey>(TKey key)
        {
            var sqlParameterArray = new[]{
                new System.Data.SqlClient.SqlParameter("@ID", key)
            };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TrendTool_Select", sqlParameterArray))
            {
                // When the table is null or empty, a blank TrendToolInfo is returned instead of
                // null, so callers must check its fields to detect a miss.
                var item = new TrendToolInfo();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row is mapped, and any further rows the procedure returns are
                    // ignored.
                    DataRow dr = dt.Rows[0];
                    item = LoadEntity(dr);
                }
                return item;
            }
        }

        public override IList<TrendToolInfo> ToList()
        {
            // No parameters are passed, so the list procedure runs with whatever defaults it
            // declares for its filters.
            var sqlParameterArray = new System.Data.SqlClient.SqlParameter[]{
            };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TrendTool_List_Select", sqlParameterArray))
            {
                var entityList = new List<TrendToolInfo>();
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    entityList.Add(LoadEntity(dt.Rows[i]));
                }
                return entityList;
            }
        }

        /// <summary>
        /// Only Id, PageID, ParentID and Status are taken from the entity as filters, and how they
        /// narrow the result is decided inside the procedure.
        /// </summary>
        public override IList<TrendToolInfo> ToList(TrendToolInfo entity)
        {
            var sqlParameterArray = new[]{
                            new System.Data.SqlClient.SqlParameter("@Id", entity.Id),
                            new System.Data.SqlClient.SqlParameter("@PageID", entity.PageID),
                            new System.Data.SqlClient.SqlParameter("@ParentID", entity.ParentID),
                            new System.Data.SqlClient.SqlParameter("@Status", entity.Status)
                        };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TrendTool_List_Select", sqlParameterArray))
            {
                var entityList = new List<TrendToolInfo>();
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    entityList.Add(LoadEntity(dt.Rows[i]));
                }
                return entityList;
            }
        }

        /// <summary>
        /// Only entity.Id is read and is passed to the child-list procedure, so the other fields of
        /// the argument have no effect.
        /// </summary>
        public IList<TrendToolInfo> ChildToList(TrendToolInfo entity)
        {
            var sqlParameterArray = new[]{
                new System.Data.SqlClient.SqlParameter("@Id", entity.Id)
            };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "usp_TrendTool_ChildList_Select", sqlParameterArray))
            {
                var entityList = new List<TrendToolInfo>();
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    entityList.Add(LoadEntity(dt.Rows[i]));
                }
                return entityList;
            }
        }

        /// <summary>
        /// Must stay in step with the DataRow overload, because a column added to one mapping has
        /// to be added to the other. Unlike the trend type mapping, the strings here are not
        /// trimmed.
        /// </summary>
        protected override TrendToolInfo LoadEntity(IDataReader reader)
        {
            var info = new TrendToolInfo();
            info.Id = TypeConverter.ObjectToInt(reader["Id"]);
            info.ToolName = reader["ToolName"].ToString();
            info.Title = reader["Title"].ToString();
            info.Remark = reader["Remark"].ToString();
            info.PageID = TypeConverter.StrToInt(reader["PageID"].ToString());
            info.ParentID = TypeConverter.StrToInt(reader["ParentID"].ToString());
            info.ItemValue = reader["ItemValue"].ToString();
            // Each value goes through ToString first, so DBNull becomes an empty string before
            // conversion. For enums, "0" is passed as the fallback text.
            info.FilterCodeType = TypeConverter.StringToEnum<FilterCodeType>(reader["FilterCodeType"].ToString(), "0");
            info.ItemCount = TypeConverter.StrToInt(reader["ItemCount"].ToString());
            // The -1 passed here is the fallback for IndexStart and IndexEnd, so a missing index
            // reads as -1 rather than 0.
            info.IndexStart = TypeConverter.StrToInt(reader["IndexStart"].ToString(), -1);
            info.IndexEnd = TypeConverter.StrToInt(reader["IndexEnd"].ToString(), -1);
            info.TemplateHTML = reader["TemplateHTML"].ToString();
            info.HTML = reader["HTML"].ToString();
            info.Status = TypeConverter.StringToEnum<FilterStatus>(reader["Status"].ToString(), "0");
            info.FilterFunEnum = TypeConverter.StringToEnum<FilterType>(reader["FilterFunEnum"].ToString(), "0");
            info.IsSaveData = TypeConverter.StrToBool(reader["IsSaveData"].ToString(), false);
            // CreateTime and LastUpdate are read back here even though Save never writes them.
            info.CreateTime = TypeConverter.StrToDateTime(reader["CreateTime"].ToString());
            info.LastUpdate = TypeConverter.StrToDateTime(reader["LastUpdate"].ToString());
            info.ToolOrder = TypeConverter.StrToInt(reader["ToolOrder"].ToString());
            return info;
        }

        /// <summary>
        /// Applies the same column-by-column mapping as the IDataReader overload. Get and every
        /// list method use this overload, since they all work on DataTable rows.
        /// </summary>
        protected override TrendToolInfo LoadEntity(DataRow dr)
        {
            var info = new TrendToolInfo();
            info.Id = TypeConverter.ObjectToInt(dr["Id"]);
            info.ToolName = dr["ToolName"].ToString();
            info.Title = dr["Title"].ToString();
            info.Remark = dr["Remark"].ToString();
            info.PageID = TypeConverter.StrToInt(dr["PageID"].ToString());
            info.ParentID = TypeConverter.StrToInt(dr["ParentID"].ToString());
            info.ItemValue = dr["ItemValue"].ToString();
            info.FilterCodeType = TypeConverter.StringToEnum<FilterCodeType>(dr["FilterCodeType"].ToString(), "0");
            info.ItemCount = TypeConverter.StrToInt(dr["ItemCount"].ToString());
            info.IndexStart = TypeConverter.StrToInt(dr["IndexStart"].ToString(), -1);
            info.IndexEnd = TypeConverter.StrToInt(dr["IndexEnd"].ToString(), -1);
            info.TemplateHTML = dr["TemplateHTML"].ToString();
            info.HTML = dr["HTML"].ToString();
            info.Status = TypeConverter.StringToEnum<FilterStatus>(dr["Status"].ToString(), "0");
            info.FilterFunEnum = TypeConverter.StringToEnum<FilterType>(dr["FilterFunEnum"].ToString(), "0");
            info.IsSaveData = TypeConverter.StrToBool(dr["IsSaveData"].ToString(), false);
            info.CreateTime = TypeConverter.StrToDateTime(dr["CreateTime"].ToString());
            info.LastUpdate = TypeConverter.StrToDateTime(dr["LastUpdate"].ToString());
            info.ToolOrder = TypeConverter.StrToInt(dr["ToolOrder"].ToString());
            return info;
        }
    }
}
