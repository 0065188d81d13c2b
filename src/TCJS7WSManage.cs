/*
 * Reads and writes draw records in the DT_TCJS7WS table, where each row holds a Term number, seven
 * open codes, an open time, a Detail text and an add time. Save keeps one row per Term: it updates
 * the row if that Term exists and inserts one if not. Delete first removes the
 * DT_TCJS7WSTrendChartData rows that share the draw's Term, then the draw row itself. The read
 * methods turn rows into TCJS7WSInfo objects and also fill the OpenCode list with the seven codes
 * in order. All calls go through DbHelper with the InterfaceId handed to the base repository by
 * the constructor, and the term-based lookups run their SQL through sp_executesql with the term
 * bound as @qi.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery;

namespace Lottery.Data.SqlServer 
{

    /// <summary>
    /// 七位数开奖数据操作类
    /// </summary>
    public class TCJS7WSManage : Repository<TCJS7WSInfo>, ITCJS7WSService
    {
        #region 通用方法
        /// <summary>
        /// 初始化
        /// </summary>
        public TCJS7WSManage(string interfaceId)
            : base(interfaceId)
        {
        }
        #endregion

        #region 基础操作
        /// <summary>
        /// 插入或更新记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override bool Save(TCJS7WSInfo entity)
        {
            // One parameter array serves whichever of the UPDATE or INSERT runs, because both
            // statements use the same parameter names.
            DbParameter[] parms;
            parms = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode6",DbType.Double,4,entity.OpenCode6),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode7",DbType.Double,4,entity.OpenCode7),
                DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,0,entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId,"@Detail",DbType.Int64,500,entity.Detail)
            };
            // Set to true only when the lookup below finds a row whose Id converts to a positive
            // number. In that case the update branch returns straight away.
            bool exists = false;
            // The lookup needs only @Term, so it gets its own one-element array instead of the
            // full set in parms.
            DbParameter[] termParms = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term)
            };

            // This lookup decides between UPDATE and INSERT. With no matching Term, exists stays
            // false and control falls through to the INSERT below.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 Id FROM [DT_TCJS7WS] WHERE [Term]= @Term", termParms))
            {
                if (reader.Read())
                {
                    // A row counts as found only if its first column is non-null and its Id
                    // converts to more than zero. Any other row leaves exists false, so an INSERT
                    // follows.
                    if (reader[0] != null && TypeConverter.ObjectToInt(reader["Id"]) > 0)
                    {
                        exists = true;
                        // The Id read by the lookup is written into the WHERE text, for example Id
                        // 42 gives "WHERE Id = 42", while every column value is bound through
                        // parms. AddTime is reset to the server's current time on each update, so
                        // it records the last save and not the first one.
                        string stringSql = string.Format(@"UPDATE DT_TCJS7WS SET Term = @Term,
                                                               OpenCode1 = @OpenCode1,
                                                               OpenCode2 = @OpenCode2,
                                                               OpenCode3 = @OpenCode3,
                                                               OpenCode4 = @OpenCode4,
                                                               OpenCode5 = @OpenCode5,
                                                               OpenCode6 = @OpenCode6,
                                                               OpenCode7 = @OpenCode7,
                                                               OpenTime = @OpenTime,
                                                               Detail = @Detail,
                                                               AddTime = GETDATE()
                                                        WHERE Id = {0}", reader["Id"].ToString());

                        // Runs while the lookup reader is still open. Returns true when at least
                        // one row was changed, and leaving through the using block disposes the
                        // reader.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, stringSql, parms)) > 0;

                    }
                }
            }

            if (!exists)
            {
                // The INSERT has no column list, so it fills columns by position. The SELECT order
                // (Term, the seven codes, OpenTime, the server time, then Detail) must match the
                // table's column order. This differs from the UPDATE's order, which names each
                // column and so does not depend on position.
                string stringSql = string.Format(@"INSERT INTO DT_TCJS7WS
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenTime,GETDATE(),@Detail");
                // True when the insert reports at least one affected row.
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, stringSql, parms)) > 0;
            }
            return false;
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override bool Delete(int Id)
        {
            string stringSql = string.Empty;
            DbParameter[] parms;
            // The same @Id parameter array is passed to both DELETE statements below.
            parms = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)
			};


            // Trend rows are found by joining on the draw's Term through its Id. This delete has
            // to run while the draw row still exists, because once that row is gone the join
            // matches nothing and the trend rows stay behind.
            stringSql = string.Format(@"
                                    DELETE A FROM DT_TCJS7WSTrendChartData A
                                    INNER JOIN DT_TCJS7WS B ON A.Term = B.Term
                                    WHERE B.Id = @Id");

            // The draw row is removed once the trend delete has run, whether or not it found any
            // trend rows. A draw with no trend data is removed as well.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, stringSql, parms);
            // The result reflects only this second delete. An Id with no draw row returns false,
            // and in that case the first statement has removed nothing either.
            stringSql = string.Format("DELETE DT_TCJS7WS WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, stringSql, parms)) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="key">对象键值</param>
        /// <returns></returns>
        public override TCJS7WSInfo Get<TKey>(TKey key)
        {
            // Stays null when no row has the given Id, so callers get null for a missing key.
            TCJS7WSInfo entity = null;
            // The generic key is bound as @Id exactly as passed. The query compares it only
            // against the Id column.
            DbParameter[] parms = {
									 DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
								  };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime] FROM [DT_TCJS7WS] WHERE [Id]= @Id", parms))
            {
                if (reader.Read())
                {
                    // With TOP 1, at most one row is read, and it is mapped by the shared
                    // LoadEntity.
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public override IList<TCJS7WSInfo> ToPaging(TCJS7WSInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();
            // "1=1 " lets further conditions be appended with a leading AND, whether or not any
            // are added.
            string strWhere = "1=1 ";
            if (entity != null)
            {
                // A Term filter is added only for a non-null entity whose Term is positive. For
                // example, Term 19001 gives the filter "1=1  AND [Term]=19001", and any other
                // value pages through all rows.
                if (entity.Term > 0) strWhere += " AND [Term]=" + entity.Term;
            }
            // Stays 0 if the procedure does not return a second result set holding a count.
            recordCount = 0;
            string strField = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime]";
            string strOrder = "Term desc";
            string strTable = "DT_TCJS7WS";
            // usp_st_page takes the table, field list, sort order and filter as text, plus the
            // page size and page index. Rows come back with the highest Term first.
            DbParameter[] parms = {
									DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
									DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
									DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,strTable),
									DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,strField),
									DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,strOrder),
									DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,strWhere)
								  };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                // The first result set holds the rows of the requested page.
                while (reader.Read())
                {
                    lists.Add(LoadEntity(reader));
                }
                // The total count is read from the first column of the next result set as an
                // Int32.
                if (reader.NextResult() && reader.Read())
                {
                    recordCount = reader.GetInt32(0);
                }
                reader.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// 实体对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override TCJS7WSInfo LoadEntity(IDataReader dr)
        {

            // Both date columns fall back to DateTime.MinValue when they cannot be converted.
            // Detail uses ToString, which turns a database null into an empty string.
            TCJS7WSInfo entity = new TCJS7WSInfo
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
                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], DateTime.MinValue),
                Detail = dr["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            // OpenCode copies the seven separate codes in order, so OpenCode[0] is OpenCode1 and
            // OpenCode[6] is OpenCode7. Each read method in this class builds the list the same
            // way.
            entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
            return entity;
        }
        #endregion

        #region 拓展方法

        /// <summary>
        /// Returns at most two rows: the given term, if present, and the newest earlier term, with
        /// the highest first. For example, term 19050 with rows 19049 and 19050 in the table gives
        /// [19050, 19049], and a term earlier than every row gives an empty list.
        /// </summary>
        public IList<TCJS7WSInfo> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();

            // sp_executesql receives the statement text, the declaration "@qi int" and then the
            // value of @qi. The statement's placeholder, that declaration and the third
            // parameter's name must all match.
            DbParameter[] parms = {
									DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCJS7WS] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
									DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								  };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    // Only the selected columns are mapped. Id, Detail and Addtime keep their
                    // default values on these objects.
                    TCJS7WSInfo item = new TCJS7WSInfo
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"]),
                    };
                    item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                    lists.Add(item);
                }
                reader.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Returns every row with Term at or after the given term, oldest first, with no row limit.
        /// Id, Detail and Addtime are left at their defaults.
        /// </summary>
        public IList<TCJS7WSInfo> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();

            DbParameter[] parms = {
									DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCJS7WS] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
									DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								  };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    TCJS7WSInfo item = new TCJS7WSInfo
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"]),
                    };
                    item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                    lists.Add(item);
                }
                reader.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Builds a filter and a row limit from fields, then returns rows with Term at or after the
        /// given term, newest first.
        /// </summary>
        public IList<TCJS7WSInfo> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();

            string strWhere = "";
            // When fields is null, record stays 0, so no TOP is added and every matching row is
            // returned.
            int record = 0;
            if (fields != null)
            {
                // A Year filter takes precedence over a term range. Year 19 gives "Term between
                // 19000 and 20000", with both ends included.
                if (fields.Year > 0)
                {
                    strWhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back into the caller's fields object, so the caller sees
                    // 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // The range is used only when both ends are positive. Otherwise the method
                    // falls back to the Record default below.
                    strWhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0) { fields.Record = 30; }
                // A caller-supplied nonzero Record is kept as it is when neither filter applies.
                record = fields.Record;
            }

            string strTop = "";
            // Only a positive record adds TOP, so a negative Record returns all matching rows.
            if (record > 0) strTop = " top (" + record.ToString() + ")";

            // OpenCode1 > -1 drops rows whose first code is negative. Because rows are ordered
            // newest first, TOP keeps the latest terms; for example, Record 30 yields the 30
            // highest terms at or after @qi.
            DbParameter[] parms = {
									DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,"SELECT " + strTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCJS7WS] WHERE  OpenCode1 > -1 and [Term]>=@qi "+strWhere+" ORDER BY [Term] DESC"),
									DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								  };

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null or empty table returns an empty list and not null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        TCJS7WSInfo item = new TCJS7WSInfo
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]),

                        };
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                        lists.Add(item);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Returns every draw oldest first. Each object gets Term, the seven codes, Detail and
        /// OpenTime.
        /// </summary>
        public override IList<TCJS7WSInfo> ToList()
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime],[Detail] FROM [DT_TCJS7WS] ORDER BY [Term] ASC"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        TCJS7WSInfo item = new TCJS7WSInfo
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                            Detail = row["Detail"].ToString(),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]),
                        };
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                        lists.Add(item);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Mirror of ToListForTrend: returns at most two rows with Term at or after the given term,
        /// lowest first. For example, term 19050 gives [19050, 19051] when both exist, and a term
        /// after every row gives an empty list.
        /// </summary>
        public IList<TCJS7WSInfo> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();

            DbParameter[] parms = {
									DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCJS7WS] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
									DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								  };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    TCJS7WSInfo item = new TCJS7WSInfo
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"]),
                    };
                    item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                    lists.Add(item);
                }
                reader.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Returns the row with the highest Term, or null when the table is empty. Only Term, the
        /// seven codes and OpenTime are copied onto the result.
        /// </summary>
        public TCJS7WSInfo GetMaxTermInfo()
        {
            IList<TCJS7WSInfo> lists = new List<TCJS7WSInfo>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Addtime] FROM [DT_TCJS7WS] ORDER BY [Term] desc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        TCJS7WSInfo item = new TCJS7WSInfo
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]),
                        };
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                        lists.Add(item);
                    }
                }
                dt.Dispose();
            }
            // Because of TOP 1 the list holds at most one item, so this is either that row or
            // null.
            return lists.Count > 0 ? lists[0] : null;
        }
        #endregion
    }
}
