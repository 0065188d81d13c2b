/*
 * Maintains DT_LotteryServer, where each row has its own Id and links a lottery type (Cid) to a
 * server (Sid), for the ILotteryServerService contract. Saving runs a stored procedure. Both
 * delete paths send a fixed DELETE through sp_executesql, so the key is bound as an int parameter
 * rather than spliced into text. Reads go through ToList, Get or the shared usp_st_page procedure,
 * and all of them use the IDataReader form of LoadEntity. The DataRow overload is not called from
 * this class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Entity.Basic;
using Lottery.Common;
using Lottery.Interface.Infrastructure.Basic;

namespace Lottery.Data.SqlServer
{
	/// <summary>
    /// 彩种与服务器关联管理类
	/// </summary>
    public class LotteryServerManage : Repository<LotteryServerInfo>, ILotteryServerService
    {
		public LotteryServerManage(string interfaceId) : base(interfaceId) { }

		#region ILotteryServerService 成员
        /// <summary>
        /// Id, Cid and Sid go to usp_LotteryServer_save, and success requires its scalar result to
        /// convert to a positive integer.
        /// </summary>
        public override bool Save(LotteryServerInfo entity)
        {
            DbParameter[] parms = { 
				DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, entity.Id),
				DbHelper.MakeInParam(this.InterfaceId,"@Cid", DbType.Double, 4, entity.Cid),
				DbHelper.MakeInParam(this.InterfaceId,"@Sid", DbType.Double, 4, entity.Sid)};
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId,CommandType.StoredProcedure,"usp_LotteryServer_save",parms)) > 0;
        }

        public override bool Delete(int Id)
		{
			DbParameter[] parms = { 
				DbHelper.MakeInParam(this.InterfaceId,"@statement", DbType.Int64, 150, "DELETE FROM DT_LotteryServer WHERE [Id]=@Id"),
				DbHelper.MakeInParam(this.InterfaceId,"@params", DbType.Int64, 10, "@Id int"),
				DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, Id)};
				return DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql" ,parms) > 0;
		}

        /// <summary>
        /// Looks up by the link's own Id, not by Cid, and returns null when no row matches.
        /// </summary>
        public override LotteryServerInfo Get<TKey>(TKey key)
        {
            LotteryServerInfo entity = null;
            DbParameter[] parms = {
				DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, key)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId,CommandType.Text, @"SELECT TOP 1 [Id],[Cid] ,[Sid] FROM  [DT_LotteryServer] WHERE Id= @Id", parms))
            {
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }

        public override IList<LotteryServerInfo> ToList()
        {
            IList<LotteryServerInfo> list = new List<LotteryServerInfo>();
            // Returns every link row without a filter, in whatever order the server yields, since
            // the query has no ORDER BY.
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId,CommandType.Text, @"SELECT [Id],[Cid],[Sid] FROM [DT_LotteryServer]"))
            {
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                reader.Dispose();
            }
            return list;
        }

        public override IList<LotteryServerInfo> ToPaging(LotteryServerInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            string sqlWhere = "1=1 ";
            // Only a positive Sid adds a filter, so Sid 0 lists all links. Sid is an int, so
            // concatenating it only ever adds digits; for example, Sid 3 gives "1=1  AND [Sid]=3".
            if (entity.Sid > 0)
            {
                sqlWhere += " AND [Sid]=" + entity.Sid;
            }
            recordCount = 0;
            string field = "[Id],[Cid],[Sid]";
            // Sorting by Sid keeps each server's links next to each other across pages; order
            // within one Sid is left to the database.
            const string sort = "Sid Asc";
            string TableName = "DT_LotteryServer";
            DbParameter[] parms = {
				DbHelper.MakeInParam(this.InterfaceId,"@pageSize", DbType.Double, 4, pageSize),
				DbHelper.MakeInParam(this.InterfaceId,"@page", DbType.Double, 4, pageIndex),
				DbHelper.MakeInParam(this.InterfaceId,"@tableName", DbType.Int64, 500, TableName),
				DbHelper.MakeInParam(this.InterfaceId,"@field", DbType.Int64, 1000, field),
                DbHelper.MakeInParam(this.InterfaceId,"@orderField",DbType.Int64,50,sort),
				DbHelper.MakeInParam(this.InterfaceId,"@where", DbType.Int64, 2000, sqlWhere)};
            IList<LotteryServerInfo> list = new List<LotteryServerInfo>();
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId,CommandType.StoredProcedure, "usp_st_page", parms))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                // As in the lottery paging, the total count comes from a second result set and
                // stays 0 when that set is absent or empty.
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
        protected override LotteryServerInfo LoadEntity(DataRow dr)
        {
            LotteryServerInfo entity = new LotteryServerInfo
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Cid = TypeConverter.ObjectToInt(dr["Cid"]),
                Sid = TypeConverter.ObjectToInt(dr["Sid"])
            };
            return entity;
        }

        /// <summary>
        /// 从数据读取器加载
        /// </summary>
        protected override LotteryServerInfo LoadEntity(IDataReader reader)
        {
            // Reads the three columns by name, so column order in the SELECT lists does not affect
            // the mapping.
            LotteryServerInfo entity = new LotteryServerInfo
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Cid = TypeConverter.ObjectToInt(reader["Cid"]),
                Sid = TypeConverter.ObjectToInt(reader["Sid"])
            };
            return entity;
        }
        #endregion
        #region ILotteryServerService 成员

        /// <summary>
        /// Removes every link of one server in a single statement, the counterpart of ToPaging's
        /// Sid filter, and returns false when the server had no links.
        /// </summary>
        public bool DeleteSid(int sid)
        {
            DbParameter[] parms = { 
				DbHelper.MakeInParam(this.InterfaceId,"@statement", DbType.Int64, 150, "DELETE FROM DT_LotteryServer WHERE [Sid]=@Sid"),
				DbHelper.MakeInParam(this.InterfaceId,"@params", DbType.Int64, 10, "@Sid int"),
				DbHelper.MakeInParam(this.InterfaceId,"@Sid", DbType.Double, 4, sid)};
            return DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms) > 0;
        }

        #endregion
    }
}
