/*
 * Stores and queries lottery draw records in the DT_FCQLC table. Each record holds a term number,
 * eight integer open codes, an open time, the ShiJiHao and KaiJiHao strings and a detail text.
 * Writes and deletes go through stored procedures, and their scalar result is read as a success
 * flag. Reads use inline SQL, a paging procedure, or sp_executesql with a bound @qi term
 * parameter. Every row read becomes an FCQLCInfo whose OpenCode list repeats OpenCode1 through
 * OpenCode8 in that order. The interface id given to the constructor is passed with every DbHelper
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 福彩七乐彩数据管理类
    /// </summary>
    public class FCQLCManage : Repository<FCQLCInfo>, IFCQLCService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">当前开发的接口Id</param>
        public FCQLCManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region IRepository 成员

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity">要添加的实体</param>
        public override bool Save(FCQLCInfo entity)
        {
            // Builds one parameter per stored column. Id and Addtime are not sent, so the
            // procedure must supply or ignore them.
            var parms = new[]
                            {
                                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Int32, 4, entity.Term),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Int32, 4, entity.OpenCode1),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Int32, 4, entity.OpenCode2),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Int32, 4, entity.OpenCode3),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Int32, 4, entity.OpenCode4),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Int32, 4, entity.OpenCode5),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode6", DbType.Int32, 4, entity.OpenCode6),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode7", DbType.Int32, 4, entity.OpenCode7),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode8", DbType.Int32, 4, entity.OpenCode8),
                                DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.DateTime, 0, entity.OpenTime),
                                DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.String, 40, entity.ShiJiHao),
                                DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.String, 40, entity.KaiJiHao),
                                DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.String, 500, entity.Detail)
                            };
            // The procedure's scalar result is converted to int, and only a value above zero
            // counts as success. A result that converts to zero or less returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCQLC_save", parms)) > 0;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">要更新的实体</param>
        public override bool Update(FCQLCInfo entity)
        {
            // Uses the same thirteen parameters as Save, in the same order and with the same
            // sizes. Id is not among them, so any match to an existing row must rely on the values
            // sent, such as Term.
            var parms = new[]
                            {
                                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Int32, 4, entity.Term),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Int32, 4, entity.OpenCode1),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Int32, 4, entity.OpenCode2),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Int32, 4, entity.OpenCode3),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Int32, 4, entity.OpenCode4),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Int32, 4, entity.OpenCode5),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode6", DbType.Int32, 4, entity.OpenCode6),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode7", DbType.Int32, 4, entity.OpenCode7),
                                DbHelper.MakeInParam(InterfaceId, "@OpenCode8", DbType.Int32, 4, entity.OpenCode8),
                                DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.DateTime, 0, entity.OpenTime),
                                DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.String, 40, entity.ShiJiHao),
                                DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.String, 40, entity.KaiJiHao),
                                DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.String, 500, entity.Detail)
                            };
            // Calls the same usp_FCQLC_save procedure as Save. From this side, Save and Update
            // send identical requests and read the result the same way.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCQLC_save", parms)) > 0;
        }

        /// <summary>
        /// 通过指定的Key删除数据
        /// </summary>
        /// <param name="id">要删除的Key</param>
        public override bool Delete(int id)
        {
            // The row is identified only by its integer Id, not by Term.
            var parms = new[]
                            {
                                DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Int32, 4, id),
                            };
            // Succeeds only when the scalar returned by usp_FCQLC_delete converts to a positive
            // int.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FCQLC_Delete", parms)) > 0;
        }

        /// <summary>
        /// 通过指定的Key获取对应的实体
        /// </summary>
        /// <typeparam name="TKey">指定的Key</typeparam>
        /// <param name="key">指定的Key</param>
        /// <returns>返回获取到的实体</returns>
        public override FCQLCInfo Get<TKey>(TKey key)
        {
            // Stays null when no row matches, so callers get null rather than an exception for an
            // unknown id.
            FCQLCInfo model = null;
            // TOP 1 limits the read to a single row even if Id were not unique.
            var sql = @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],
[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_FCQLC] WHERE Id= @Id";
            // The generic key is bound as a four-byte Int32. It must therefore convert to an int
            // at execution time, whatever TKey is.
            var spar = new[]
                              {   
			                   DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Int32,4, key)
				             };
            // Uses the IDataReader overload of LoadEntity, which reads all fifteen selected
            // columns by name.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql, spar))
            {
                // Reads at most one row. A missing id skips the load and returns the null set
                // above.
                if (reader.Read())
                {
                    model = LoadEntity(reader);
                }
                reader.Dispose();
                return model;
            }
        }
        /// <summary>
        /// 获取列表中所有实体
        /// </summary>
        /// <returns>返回实体列表</returns>
        public override IList<FCQLCInfo> ToList()
        {
            // Returns an empty list, not null, when the table has no rows.
            IList<FCQLCInfo> list = new List<FCQLCInfo>();
            // Loads every row, oldest term first, with no limit.
            var sql  = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],
[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_FCQLC] ORDER BY [Term] ASC";
            using (var ds = DbHelper.ExecuteDatatable(InterfaceId, sql))
            {
                // A null table or a table with no rows leaves the list empty.
                if (ds != null && 0 < ds.Rows.Count)
                {
                    foreach (DataRow dr in ds.Rows)
                    {
                        list.Add(LoadEntity(dr));
                    }
                }
                ds.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取列表中满足所提供的条件的所有实体
        /// </summary>
        /// <param name="entity">要获取的实体</param>
        /// <param name="pageSize">每页数据大小</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>返回实体列表</returns>
        public override IList<FCQLCInfo> ToPaging(FCQLCInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            #region  构造查询条件
            // Starts with an always-true condition so that each filter can be appended with a
            // leading AND. For example, Term 5 gives "1=1  AND [Term]=5".
            var where = "1=1 ";
            if (entity != null)
            {
                // Only a positive Term filters. A null entity, or a Term of zero or less, returns
                // every row.
                if (entity.Term>0) where += " AND [Term]=" + entity.Term ;
            }
            #endregion 构造查询条件 

            // Stays zero if the paging procedure returns no second result set.
            recordCount = 0;
            // The column list must contain every column that LoadEntity(IDataReader) reads by
            // name.
            var fields = @"[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            // Pages are ordered newest term first, unlike ToList, which sorts ascending.
            var orderField = "[Term] DESC";
            var tableName = "DT_FCQLC";
            // usp_st_page receives the table, column list, order and filter as strings. pageIndex
            // is passed as @page, so its base, zero or one, is decided by that procedure.
            var spars =
                new[]
                    {
                        DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Int32, 4, pageSize),
                        DbHelper.MakeInParam(InterfaceId, "@page", DbType.Int32, 4, pageIndex),
                        DbHelper.MakeInParam(InterfaceId, "@tableName", DbType.String, 500, tableName),
                        DbHelper.MakeInParam(InterfaceId, "@field", DbType.String, 1000, fields),
                        DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.String, 50, orderField),
                        DbHelper.MakeInParam(InterfaceId, "@where", DbType.String, 2000, where)
                    };
            IList<FCQLCInfo> entites = new List<FCQLCInfo>();
            // The procedure is read as two result sets: first the page rows, then the total count.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", spars))
            {
                // Each row in the first result set becomes one entity, in the order the procedure
                // returns them.
                while (reader.Read())
                {
                    entites.Add(LoadEntity(reader));
                }
                // Moves to the second result set, which holds the total row count for the filter,
                // not just this page.
                if (reader.NextResult())
                {
                    if (reader.Read())
                    {
                        // Reads the first column as an int. A count returned as another numeric
                        // type would fail here.
                        recordCount = reader.GetInt32(0);
                    }
                }

                reader.Dispose();
            }
            return entites;
        }

        /// <summary>
        /// 通过DataRow加载实体
        /// </summary>
        /// <param name="dr">包含数据的DataRow</param>
        /// <returns>返回加载了数据的实体</returns>
        protected override FCQLCInfo LoadEntity(DataRow dr)
        {
            // Each integer column goes through TypeConverter.ObjectToInt. The two date columns
            // pass DateTime.MinValue as the default value. The ShiJiHao and KaiJiHao strings are
            // trimmed, but Detail is kept as stored.
            var entity = new FCQLCInfo
                             {
                               Id = TypeConverter.ObjectToInt(dr["Id"]),Term = TypeConverter.ObjectToInt(dr["Term"]),OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue), ShiJiHao = dr["ShiJiHao"].ToString().Trim(), KaiJiHao = dr["KaiJiHao"].ToString().Trim(), Detail = dr["Detail"].ToString(), Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),   
                             };
            // Built after the initializer because it reads the OpenCode properties set there. The
            // order is OpenCode1 through OpenCode8, so index 7 holds OpenCode8.
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
            return entity;
        }
        /// <summary>
        /// 通过IDataReader加载实体
        /// </summary>
        /// <param name="reader">包含数据的IDataReader</param>
        /// <returns>返回加载了数据的实体</returns>
        protected override FCQLCInfo LoadEntity(IDataReader reader)
        {
            // Mirrors the DataRow overload column for column. Changes to the mapping must be made
            // in both so that Get, ToList and ToPaging return matching entities.
            var entity = new FCQLCInfo
                             {
                               Id = TypeConverter.ObjectToInt(reader["Id"]),Term = TypeConverter.ObjectToInt(reader["Term"]),OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]),OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue), ShiJiHao = reader["ShiJiHao"].ToString().Trim(), KaiJiHao = reader["KaiJiHao"].ToString().Trim(), Detail = reader["Detail"].ToString(), Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),   
                             };
            // Same eight-element list as the DataRow overload, in the same order.
            entity.OpenCode = new List<int>{entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5,entity.OpenCode6,entity.OpenCode7,entity.OpenCode8};
            return entity;
        }

        /// <summary>
        /// 获取开奖走势
        /// </summary>
        /// <param name="term">期号</param>
        /// <param name="fields">需要获取的字段</param>
        /// <returns>返回开奖结果列表</returns>
        public IList<FCQLCInfo> ToListForTrend(long term, LotterySearchField fields)
        {
            // An empty list means no term at or before the requested one exists.
            IList<FCQLCInfo> dataList = new List<FCQLCInfo>();
            // Selects only the draw columns. Id, OpenTime, Detail and Addtime stay at their
            // defaults on the returned entities.
            const string sql =
                @"SELECT TOP 2  OpenCode8, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7 ";
            // The statement is run through sp_executesql, with @params declaring @qi as int and
            // @qi bound to the term, so the term is not spliced into the SQL text.
            var pars = new[]
                       {
                           DbHelper.MakeInParam(InterfaceId, "@statement", DbType.String, 0, sql + " FROM DT_FCQLC WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                           DbHelper.MakeInParam(InterfaceId, "@params", DbType.String, 10, "@qi int"),
                           DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Int32, 4, term)
                       };
            // Returns up to two rows, newest first, at or before the term. With terms 101, 102 and
            // 103 stored and term 102, the result is 102 then 101; with term 100 it is empty.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pars))
            {
                while (reader.Read())
                {
                    // Reads only the columns this statement selects. The LoadEntity overloads
                    // cannot be used here because they also read Id, OpenTime, Detail and Addtime.
                    var data = new FCQLCInfo
                                    {
                                        Term = TypeConverter.ObjectToInt(reader["Term"]), OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]), OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]), OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]), OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]), OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]), OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]), OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]), OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]), ShiJiHao = reader["ShiJiHao"].ToString().Trim(), KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                                    };
                    // Same OpenCode1 to OpenCode8 ordering as LoadEntity, so trend consumers can
                    // index the list the same way.
                    data.OpenCode = new List<int>{data.OpenCode1,data.OpenCode2,data.OpenCode3,data.OpenCode4,data.OpenCode5,data.OpenCode6,data.OpenCode7,data.OpenCode8};
                    dataList.Add(data);
                }
                reader.Close();
            }
            return dataList;
        }

        /// <summary>
        /// 获取下一期开奖走势
        /// </summary>
        /// <param name="term">期号</param>
        /// <param name="fields">需要获取的字段</param>
        /// <returns>返回开奖结果列表</returns>
        public IList<FCQLCInfo> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<FCQLCInfo> dataList = new List<FCQLCInfo>();
            // Same column set as ToListForTrend. The two methods differ only in the direction of
            // the comparison and the sort.
            const string sql =
                @"SELECT TOP 2  OpenCode8, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7 ";
            // Looks forward from the term. With terms 101, 102 and 103 stored and term 102, the
            // result is 102 then 103, oldest first; with term 104 it is empty.
            var pars = new[]
                       {
                           DbHelper.MakeInParam(InterfaceId, "@statement", DbType.String, 0, sql + " FROM DT_FCQLC WHERE [Term]>=@qi ORDER BY [Term] ASC"),
                           DbHelper.MakeInParam(InterfaceId, "@params", DbType.String, 10, "@qi int"),
                           DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Int32, 4, term)
                       };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pars))
            {
                while (reader.Read())
                {
                    var data = new FCQLCInfo
                                    {
                                        Term = TypeConverter.ObjectToInt(reader["Term"]), OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]), OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]), OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]), OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]), OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]), OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]), OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]), OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]), ShiJiHao = reader["ShiJiHao"].ToString().Trim(), KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                                    };
                    data.OpenCode = new List<int> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5, data.OpenCode6, data.OpenCode7, data.OpenCode8 };
                    dataList.Add(data);
                }

                reader.Dispose();
            }
            return dataList;
        }
        /// <summary>
        /// 获取指定期号以来的所有开奖
        /// </summary>
        /// <param name="term">期号</param>
        /// <param name="fields">需要获取的字段</param>
        /// <returns>返回开奖结果列表</returns>
        public IList<FCQLCInfo> GetListToEnd(long term, LotterySearchField fields)
        {
            // No TOP clause, so every row from the term onward is returned.
            const string sql =
                @"SELECT OpenCode8, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7 ";
            // Binds the term through sp_executesql the same way as the two trend methods.
            var pars = new[]
                       {
                           DbHelper.MakeInParam(InterfaceId, "@statement", DbType.String, 200, sql + " FROM DT_FCQLC " +
                                                                                 " WHERE [Term]>=@qi" + " ORDER BY [Term] ASC"),
                           DbHelper.MakeInParam(InterfaceId, "@params", DbType.String, 10, "@qi int"),
                           DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Int32, 4, term)
                       };
            IList<FCQLCInfo> dataList = new List<FCQLCInfo>();
            // Loads the whole result into a DataTable instead of streaming it. With terms 101, 102
            // and 103 stored and term 102, the rows are 102 and 103 in ascending order.
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pars))
            {
                // A null table or an empty result returns an empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Fills the same narrow set of fields as the trend methods. Id, OpenTime,
                        // Detail and Addtime remain unset.
                        var data = new FCQLCInfo
                                        {
                                            Term = TypeConverter.ObjectToInt(dr["Term"]), OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]), OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]), OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]), OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]), OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]), OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]), OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]), OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]), ShiJiHao = dr["ShiJiHao"].ToString().Trim(), KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                                        };
                        data.OpenCode = new List<int> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5, data.OpenCode6, data.OpenCode7, data.OpenCode8 };
                        dataList.Add(data);
                    }
                }
                dt.Dispose();
            }
            return dataList;
        }
        #endregion IRepository 成员
    }
}
