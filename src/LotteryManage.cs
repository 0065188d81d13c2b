/*
 * Reads and writes lottery-type rows in the DT_Lottery table for the ILotteryService contract.
 * Every DbHelper call passes the base repository's InterfaceId to choose the connection. Writes
 * run stored procedures, and their scalar result decides success. Single lookups use parameterised
 * text queries, and paging hands a built WHERE clause to the shared usp_st_page procedure. Every
 * read ends in one of two LoadEntity overloads, one for DataRow and one for IDataReader, which map
 * the same eight columns so a LotteryInfo looks the same however it was fetched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Entity;
using Lottery.Entity.Basic;
using Lottery.Common;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Basic;

namespace Lottery.Data.SqlServer
{
	/// <summary>
	/// 彩种管理类
	/// </summary>
    public class LotteryManage : Repository<LotteryInfo>, ILotteryService
    {
		/// <summary>
		/// The interface id goes to the base class, which exposes it as InterfaceId for every query
		/// this class issues.
		/// </summary>
		public LotteryManage(string interfaceId) : base(interfaceId) { }
		#region ILotteryService 成员

        /// <summary>
        /// Sends Cid and the other editable fields to usp_Lottery_save; Addtime is not sent. The
        /// call reports success only when the procedure's scalar result, converted by
        /// TypeConverter.ObjectToInt, is greater than zero.
        /// </summary>
        public override bool Save(LotteryInfo entity)
        {
            DbParameter[] parms = {
				DbHelper.MakeInParam(this.InterfaceId,"@Term", DbType.Int16, 20, entity.Term),
				DbHelper.MakeInParam(this.InterfaceId,"@Cid", DbType.Double, 4, entity.Cid),
				DbHelper.MakeInParam(this.InterfaceId,"@Name", DbType.Int16, 20, entity.Name),
				DbHelper.MakeInParam(this.InterfaceId,"@Aid", DbType.Double, 4, entity.Aid),
				DbHelper.MakeInParam(this.InterfaceId,"@Frequency", DbType.Byte, 1, entity.Frequency),
				DbHelper.MakeInParam(this.InterfaceId,"@Status", DbType.Byte, 1, entity.Status),
				DbHelper.MakeInParam(this.InterfaceId,"@OrderBy",DbType.Double,4,entity.OrderBy)};
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId,CommandType.StoredProcedure,"usp_Lottery_save",parms)) > 0;
        }

        /// <summary>
        /// Removal keys on Cid, the same value LoadEntity copies into Id, so callers may pass
        /// either one.
        /// </summary>
        public override bool Delete(int id)
        {
            DbParameter[] parms = { 
				DbHelper.MakeInParam(this.InterfaceId,"@Cid", DbType.Double, 4, id)};
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId,CommandType.StoredProcedure,"usp_Lottery_Delete",parms)) > 0;
        }

        /// <summary>
        /// TOP 1 with a Cid equality returns at most one row; when nothing matches, entity stays
        /// null and null is returned rather than an empty object.
        /// </summary>
        public override LotteryInfo Get<TKey>(TKey key)
        {
            LotteryInfo entity = null;
            DbParameter[] parms = {
				DbHelper.MakeInParam(this.InterfaceId,"@Cid", DbType.Double, 4, key)
			};
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId,CommandType.Text, @"Select TOP 1 [Cid], [Name], [Term], [Aid], [Frequency], [Status], [OrderBy], [Addtime] From [DT_Lottery] WHERE Cid= @Cid", parms))
            {
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Only rows with Status=1 come back, in ascending OrderBy order, so disabled lottery types
        /// are missing here even though Get and ToPaging still return them.
        /// </summary>
        public override IList<LotteryInfo> ToList()
        {
            IList<LotteryInfo> list = new List<LotteryInfo>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, "SELECT [Cid],[Name],[Term],[Aid],[Frequency],[Status],[OrderBy],[Addtime] FROM [DT_Lottery] WHERE [Status]=1  ORDER BY [OrderBy] ASC"))
            {
                // A table with no rows leaves the list empty rather than null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Builds a WHERE fragment for usp_st_page and reads two result sets from one reader, in
        /// order: first the page rows, then the total row count.
        /// </summary>
        public override IList<LotteryInfo> ToPaging(LotteryInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            string sqlWhere = "1=1 ";
            if (entity != null)
            {
                // A null Name still passes the != "" test and is coalesced to empty, which gives
                // LIKE '%%' and matches every non-null Name. Single quotes are doubled because the
                // value is spliced into the SQL text; for example O'Hara becomes [Name] Like
                // '%O''Hara%'.
                if (entity.Name != "") sqlWhere += " AND [Name] Like '%" + (entity.Name ?? "").Replace("'", "''") + "%'";
            }
            recordCount = 0;
            string field = "Cid, Name, Term, Aid, Frequency, Status, OrderBy, Addtime";
            // Paging is fixed to Cid ascending, unlike ToList's OrderBy order, so the two methods
            // can list the same rows in different orders.
            const string sort = "Cid ASC";
            string TableName = "[DT_Lottery]";
            DbParameter[] parms = {
				DbHelper.MakeInParam(this.InterfaceId,"@pageSize", DbType.Double, 4, pageSize),
				DbHelper.MakeInParam(this.InterfaceId,"@page", DbType.Double, 4, pageIndex),
				DbHelper.MakeInParam(this.InterfaceId,"@tableName", DbType.Int64, 500, TableName),
				DbHelper.MakeInParam(this.InterfaceId,"@field", DbType.Int64, 1000, field),
                DbHelper.MakeInParam(this.InterfaceId,"@orderField",DbType.Int64,50,sort),
				DbHelper.MakeInParam(this.InterfaceId,"@where", DbType.Int64, 2000, sqlWhere)};
            IList<LotteryInfo> list = new List<LotteryInfo>();
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId,CommandType.StoredProcedure, "usp_st_page", parms))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                // recordCount stays 0 when no second result set arrives or when it has no row;
                // GetInt32 expects the count column to be a SQL int.
                if (dr.NextResult())
                {
                    if (dr.Read()) recordCount = dr.GetInt32(0);
                }
                dr.Dispose();
            }
            return list;
        }

        #endregion

        #region 加载实体

        /// <summary>
        /// 从数据行加载
        /// </summary>
        protected override LotteryInfo LoadEntity(DataRow dr)
        {
            // Id and Cid both come from the Cid column, so the repository Id always equals the
            // lottery key. Term and Name are trimmed. Frequency and Status get false as their
            // fallback, and Addtime gets DateTime.MinValue.
            LotteryInfo entity = new LotteryInfo
            {
                Id = TypeConverter.ObjectToInt(dr["Cid"]),
                Cid = TypeConverter.ObjectToInt(dr["Cid"]),
                Term = dr["Term"].ToString().Trim(),
                Name = dr["Name"].ToString().Trim(),
                Aid = TypeConverter.ObjectToInt(dr["Aid"]),
                Frequency = TypeConverter.ObjectToBool(dr["Frequency"], false),
                Status = TypeConverter.ObjectToBool(dr["Status"], false),
                OrderBy = TypeConverter.ObjectToInt(dr["OrderBy"]),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            return entity;
        }

        /// <summary>
        /// 从数据读取器加载
        /// </summary>
        protected override LotteryInfo LoadEntity(IDataReader dr)
        {
            // Mirrors the DataRow overload column for column. Any change to the mapping must be
            // made in both, because ToList uses the DataRow form while Get and ToPaging use this
            // reader form.
            LotteryInfo entity = new LotteryInfo
            {
                Id = TypeConverter.ObjectToInt(dr["Cid"]),
                Cid = TypeConverter.ObjectToInt(dr["Cid"]),
                Term = dr["Term"].ToString().Trim(),
                Name = dr["Name"].ToString().Trim(),
                Aid = TypeConverter.ObjectToInt(dr["Aid"]),
                Frequency = TypeConverter.ObjectToBool(dr["Frequency"], false),
                Status = TypeConverter.ObjectToBool(dr["Status"], false),
                OrderBy = TypeConverter.ObjectToInt(dr["OrderBy"]),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            return entity;
        }
        #endregion
    }
}
