/*
 * Reads and writes draw records in table DT_TCQXC on top of a generic repository base, and every
 * DbHelper call receives the InterfaceId handed to the constructor. Save, Update and Delete pass
 * parameters to stored procedures and count as successful when the scalar result converts to a
 * positive int. Get, ToList and ToPaging read full rows and turn each one into a TCQXCInfo through
 * one of the two LoadEntity overloads, which also build the OpenCode list from the seven code
 * columns. The two trend queries run a parameterized statement through sp_executesql and map a
 * smaller set of columns inline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Implements ITCQXCService by overriding the repository's CRUD, listing and paging members and
    /// adding two term-range queries; it keeps no state of its own beyond what the base holds from
    /// the constructor.
    /// </summary>
    public class TCQXCManage : Repository<TCQXCInfo>, ITCQXCService
    {
        /// <summary>
        /// 初始化配置文件
        /// </summary>
        /// <param name="interfaceId">接口ID</param>
        public TCQXCManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region operate by Entity
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity">添加的实体</param>
        /// <returns>添加操作是否成功</returns>
        public override Boolean Save(TCQXCInfo entity)
        {
            // Twelve input parameters, one for each stored column except Id and Addtime, so the
            // procedure receives the term, the seven codes, the open time, the two number strings
            // and the detail text.
            DbParameter[] parms = { 
			                            DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode6",DbType.Double,4,entity.OpenCode6)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode7",DbType.Double,4,entity.OpenCode7)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,0,entity.OpenTime)
			                            ,DbHelper.MakeInParam(InterfaceId,"@ShiJiHao",DbType.Int64,0,entity.ShiJiHao)
			                            ,DbHelper.MakeInParam(InterfaceId,"@KaiJiHao",DbType.Int64,0,entity.KaiJiHao)
			                            ,DbHelper.MakeInParam(InterfaceId,"@Detail",DbType.Int64,500,entity.Detail)
		                            };
            // ExecuteScalar's result goes through TypeConverter.ObjectToInt, and the method
            // returns true only when that value is greater than zero; a zero or negative result
            // from the procedure makes the call return false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCQXC_save", parms)) > 0;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">更新的实体</param>
        /// <returns>更新操作是否成功</returns>
        public override Boolean Update(TCQXCInfo entity)
        {
            // Builds exactly the same twelve parameters as Save; Id is not among them, so the
            // entity's Id value plays no part in this call.
            DbParameter[] parms = { 
			                            DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode6",DbType.Double,4,entity.OpenCode6)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenCode7",DbType.Double,4,entity.OpenCode7)
			                            ,DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,0,entity.OpenTime)
			                            ,DbHelper.MakeInParam(InterfaceId,"@ShiJiHao",DbType.Int64,0,entity.ShiJiHao)
			                            ,DbHelper.MakeInParam(InterfaceId,"@KaiJiHao",DbType.Int64,0,entity.KaiJiHao)
			                            ,DbHelper.MakeInParam(InterfaceId,"@Detail",DbType.Int64,500,entity.Detail)
		                            };
            // As in Save, the outcome is true only when the procedure's scalar result converts to
            // an int above zero.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCQXC_save", parms)) > 0;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="id">删除实体的编号</param>
        /// <returns>删除操作是否成功</returns>
        public override Boolean Delete(int id)
        {
            // The record is addressed only by its numeric Id, passed as @Id to the delete
            // procedure.
            DbParameter[] parms = { DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, id) };
            // A procedure that returns zero, nothing convertible, or a non-positive count makes
            // this return false, so callers cannot tell a missing row apart from a failed delete.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCQXC_Delete", parms)) > 0;
        }

        /// <summary>
        /// 根据编号得到一个实体对象
        /// </summary>
        /// <typeparam name="TKey">主键类型</typeparam>
        /// <param name="key">主键</param>
        /// <returns>对象实体</returns>
        public override TCQXCInfo Get<TKey>(TKey key)
        {
            // Stays null when no row matches, so callers must check for null rather than expect an
            // empty object.
            TCQXCInfo entity = null;
            // The generic key is passed as the @Id value as given; the query compares it only
            // against the Id column.
            DbParameter[] parms = { DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key) };
            // Selects the same fourteen columns that LoadEntity reads by name, so renaming or
            // dropping a column here breaks the mapping; TOP 1 caps the result at one row even if
            // Id were not unique.
            const string sqlText = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5]," + "\r\n" +
                                   "[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_TCQXC] WHERE [Id]= @Id";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sqlText, parms))
            {
                // Only the first row is read; a failed Read leaves entity null.
                if (dr.Read())
                {
                    // Uses the IDataReader overload so the row is mapped while the reader is still
                    // open.
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }

            return entity;
        }
        #endregion

        #region IList<TCQXCInfo> 成员


        public override IList<TCQXCInfo> ToList()
        {
            // Returned as an empty list, not null, when the table has no rows.
            IList<TCQXCInfo> list = new List<TCQXCInfo>();
            // Loads the whole table with no filter, in ascending Term order, so list position
            // follows draw order.
            const string sqlText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5]," + "\r\n" +
                                   "[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_TCQXC] ORDER BY [Term] ASC";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sqlText))
            {
                // Skips the loop when the helper returns no table or an empty one, leaving the
                // list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Uses the DataRow overload, because the rows come from a filled DataTable
                        // rather than a live reader.
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Pages through the table in descending Term order; only entity.Term is used as a filter,
        /// and only when it is positive, while the other entity fields are ignored.
        /// </summary>
        public override IList<TCQXCInfo> ToPaging(TCQXCInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // Starting with "1=1 " lets each optional filter be appended with a leading AND; with
            // Term 123 the clause becomes "1=1  AND [Term]=123", and with a null entity or a Term
            // of 0 it stays "1=1 ".
            string where = "1=1 ";

            if (entity != null)
            {
                if (entity.Term > 0) where += " AND [Term]=" + entity.Term;
            }

            // Set before the query so the out value is 0 whenever the procedure returns no second
            // result set or that set is empty.
            recordCount = 0;

            // The column list has to include every column LoadEntity reads, because the
            // IDataReader overload looks each one up by name.
            const string field = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            const string orderByField = "[Term] DESC";
            const string tableName = "DT_TCQXC";

            // The paging procedure gets the page size, the page number, the table name, the column
            // list, the ORDER BY text and the WHERE text; pageIndex is passed unchanged as @page,
            // so its base (0 or 1) is set by the procedure.
            DbParameter[] parms = { DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Double, 4, pageSize), DbHelper.MakeInParam(InterfaceId, "@page", DbType.Double, 4, pageIndex), DbHelper.MakeInParam(InterfaceId, "@tableName", DbType.Int64, 500, tableName), DbHelper.MakeInParam(InterfaceId, "@field", DbType.Int64, 1000, field), DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.Int64, 50, orderByField), DbHelper.MakeInParam(InterfaceId, "@where", DbType.Int64, 2000, @where) };

            IList<TCQXCInfo> list = new List<TCQXCInfo>();
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                // The first result set holds the rows of the requested page.
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                // A second result set, if present, carries the total match count in its first
                // column.
                if (dr.NextResult())
                {
                    if (dr.Read())
                    {
                        // GetInt32 needs the count column to be an int; another type would throw
                        // here.
                        recordCount = dr.GetInt32(0);
                    }
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 从DataRow载入实体
        /// </summary>
        /// <param name="dr">datarow</param>
        /// <returns>一个实体</returns>
        protected override TCQXCInfo LoadEntity(DataRow dr)
        {
            // Unlike the trend queries, maps all fourteen columns, including Id, Detail and
            // Addtime.
            var entity = new TCQXCInfo
            {

                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = TypeConverter.ObjectToInt(dr["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                OpenTime =TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                Detail = dr["Detail"].ToString(),
                Addtime =TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),

            };
            // OpenCode repeats the seven separate codes as one list in column order 1 to 7, so
            // OpenCode[0] equals OpenCode1.
            entity.OpenCode = (new List<int> {entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7});
            return entity;
        }

        /// <summary>
        /// 从DataReader载入实体
        /// </summary>
        /// <param name="reader">datareader</param>
        /// <returns>一个实体</returns>
        protected override TCQXCInfo LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload but reads from the reader's current row, so it
            // has to be called after a successful Read and before the next one.
            var entity = new TCQXCInfo
            {

                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = TypeConverter.ObjectToInt(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                OpenTime =TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                Detail = reader["Detail"].ToString(),
                Addtime =TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),

            };
            // Keeps OpenCode in the same order as the DataRow overload, so callers see identical
            // entities whichever loading path was used.
            entity.OpenCode = (new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 });
            return entity;
        }



        #endregion



        #region 走势图数据
        /// <summary>
        /// Returns at most the two latest draws with Term not greater than the given term, newest
        /// first; the fields argument is not read.
        /// </summary>
        public IList<TCQXCInfo> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<TCQXCInfo> lists = new List<TCQXCInfo>();

            // Because of TOP 2 with Term <= @qi and a descending order, asking for term 150 with
            // draws 148, 149, 150 and 151 present returns 150 then 149.
            const string statement = "SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7" +
                                     "  FROM DT_TCQXC WHERE [Term]<=@qi ORDER BY [Term] DESC";
            // sp_executesql takes the SQL text, a declaration string naming @qi as int, and then
            // the value for @qi, so the term is bound as a parameter and never joined into the SQL
            // text.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 0, statement), 
                                      DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"), 
                                      DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term), 

                                  };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    // Only the selected columns are mapped; Id, Detail and Addtime keep their
                    // defaults on these entities.
                    var info = new TCQXCInfo
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenTime =TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                    };
                    // Builds the same ordered seven-code list as LoadEntity, so trend code can use
                    // OpenCode however the entity was loaded.
                    info.OpenCode = (new List<int> {info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7});
                    lists.Add(info);
                }
                dr.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Returns every draw whose Term is at or after the given term in ascending order, so the
        /// given term, if present, is the first element; the fields argument is not read.
        /// </summary>
        public IList<TCQXCInfo> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<TCQXCInfo> lists = new List<TCQXCInfo>();

            // With draws 148 to 151 stored and a term of 150, the result is 150 then 151.
            const string statement = "SELECT OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7" +
                                     "  FROM DT_TCQXC" +
                                     "  WHERE [Term]>=@qi ORDER BY [Term] ASC";
            // Same sp_executesql pattern as ToListForTrend: the statement, the "@qi int"
            // declaration and the bound term value.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, statement), 
                                      DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"), 
                                      DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term), 

                                  };

            // Loads the results into a DataTable rather than a reader, so the whole range is in
            // memory before any mapping starts.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null or empty table leaves the returned list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Maps the same reduced column set as ToListForTrend, so Id, Detail and
                        // Addtime are not filled here either.
                        var info = new TCQXCInfo
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenTime =TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        // Fills OpenCode from the seven codes in column order before the entity is
                        // added.
                        info.OpenCode = (new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 });
                        lists.Add(info);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }
        #endregion
    }
}
