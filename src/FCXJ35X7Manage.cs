/*
 * Reads and writes lottery draw records in the SQL Server table DT_FCXJ35X7 through DbHelper,
 * using the connection named by the InterfaceId that the base Repository holds. Each record has a
 * term number, eight open codes, an open time and a detail string. Save keys records by Term and
 * either updates the existing row or inserts a new one. Delete also clears the matching rows in
 * DT_FCXJ35X7TrendChartData. The read methods map rows into FCXJ35X7Info and fill its OpenCode
 * list from the eight code columns. Paging goes through the usp_st_page procedure, and the trend
 * queries go through sp_executesql with the term bound as @qi.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity.Lottery;
using Lottery.Interface.Infrastructure.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 福彩35选7的业务
    /// </summary>
    public class FCXJ35X7Manage : Repository<FCXJ35X7Info>, IFCXJ35X7Service
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">数据库链接id</param>
        public FCXJ35X7Manage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <returns>是否成功</returns>
        public override bool Save(FCXJ35X7Info entity)
        {
            #region 参数

            // The UPDATE and INSERT below share this one array, so a column added to either
            // statement also needs its parameter here.
            DbParameter[] parm = new DbParameter[]
                         {
							DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double,4,entity.Term),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double,4,entity.OpenCode1),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double,4,entity.OpenCode2),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double,4,entity.OpenCode3),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double,4,entity.OpenCode4),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double,4,entity.OpenCode5),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode6", DbType.Double,4,entity.OpenCode6),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode7", DbType.Double,4,entity.OpenCode7),
							DbHelper.MakeInParam(InterfaceId, "@OpenCode8", DbType.Double,4,entity.OpenCode8),
							DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency,0,entity.OpenTime),
							DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64,500,entity.Detail)
                          };

            #endregion

            // Stays false unless an existing row for this term is found; the insert branch below
            // runs only while it is still false.
            bool isOk = false;

            // The lookup gets its own one-parameter array, which leaves the full parm array free
            // for the later write.
            DbParameter[] termParm = new DbParameter[]
              {
                  DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double,4,entity.Term)
              };

            // Term works as the natural key here. The lookup takes at most one matching row, and
            // whether it has an Id decides between update and insert.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, @"SELECT TOP 1 Id FROM [DT_FCXJ35X7] WHERE [Term]= @Term", termParm))
            {
                if (dr.Read())
                {
                    // A row whose Id converts to 0 or less counts as not found, so control falls
                    // through to the insert.
                    if (dr[0] != null && TypeConverter.ObjectToInt(dr["Id"]) > 0)
                    {
                        isOk = true;

                        // Id is read from the row just fetched and written into the SQL text,
                        // while every other value, Term included, is bound as a parameter. AddTime
                        // is reset to the server's current time on every update, so saving a term
                        // again also refreshes that timestamp.
                        string sql = string.Format(@"UPDATE DT_FCXJ35X7 SET Term = @Term,
                                                               OpenCode1 = @OpenCode1,
                                                               OpenCode2 = @OpenCode2,
                                                               OpenCode3 = @OpenCode3,
                                                               OpenCode4 = @OpenCode4,
                                                               OpenCode5 = @OpenCode5,
                                                               OpenCode6 = @OpenCode6,
                                                               OpenCode7 = @OpenCode7,
                                                               OpenCode8 = @OpenCode8,
                                                               OpenTime = @OpenTime,
                                                               Detail = @Detail,
                                                               AddTime = GETDATE()
                                                        WHERE Id = {0}", dr["Id"].ToString());

                        // Success means the update affected at least one row. The method returns
                        // here and never reaches the insert.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parm)) > 0;
                    }
                }
            }

            if (!isOk)
            {
                // The INSERT has no column list, so values go to the table's columns by position.
                // Their order (Term, eight codes, OpenTime, server time for AddTime, Detail) must
                // therefore follow the table definition, with Id left to the database.
                string insertSql = string.Format(@"INSERT INTO DT_FCXJ35X7
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenCode8,@OpenTime,GETDATE(),@Detail");
                // Returns true when the insert affected at least one row.
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, insertSql, parm)) > 0;
            }

            return false;

        }

        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns>是否成功</returns>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;

            // Both delete statements below bind this same array.
            DbParameter[] parm = new DbParameter[]
                         {
								 DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double,4,Id)
                          };
            // Trend-chart rows are found through the draw's Term by joining to the draw table.
            // They must be removed first, because once the draw row is gone the join matches
            // nothing.
            sql = string.Format(@"
                                    DELETE A FROM DT_FCXJ35X7TrendChartData A
                                    INNER JOIN DT_FCXJ35X7 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");

            // The draw row is deleted whether or not any trend-chart rows were removed.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parm);
            sql = string.Format(@"DELETE DT_FCXJ35X7 WHERE Id = @Id");

            // The result reflects only the draw-row delete: true when a row with this Id existed
            // and was removed.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parm)) > 0;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="key">关键字</param>
        /// <returns>实体</returns>
        public override FCXJ35X7Info Get<TKey>(TKey key)
        {
            FCXJ35X7Info info = null;

            #region 参数
            // The generic key is bound as @Id and compared with the Id column, so callers pass the
            // row's Id and not its term.
            DbParameter[] parm = new DbParameter[]
                          {
							 DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double,4,key)
                          };
            #endregion

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Detail],[Addtime] FROM [DT_FCXJ35X7] WHERE [Id]= @Id", parm))
            {
                // If no row has this Id, the reader yields nothing and the method returns null.
                if (dr.Read())
                {
                    info = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return info;
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="entity">实体条件</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>泛型集</returns>
        public override IList<FCXJ35X7Info> ToPaging(FCXJ35X7Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();
            //分页CS
            string where = @"1=1 ";
            // A null entity, or a Term of 0 or less, leaves the filter at 1=1, so every row is
            // paged.
            if (entity != null)
            {
                // The numeric Term is appended to the where text directly, because the whole
                // clause reaches the paging procedure as one string. For Term 15050 the filter
                // becomes "1=1  AND [Term]=15050".
                if (entity.Term > 0) where += " AND [Term]=" + entity.Term;
            }

            recordCount = 0;
            string field = @"[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Detail],[Addtime]";
            // Pages run from the highest term down.
            string orderField = "Term desc";
            string tableName = "DT_FCXJ35X7";
            // usp_st_page receives the table, column list, order and filter as text and builds the
            // query itself. pageSize and pageIndex are passed through unchanged, so page numbering
            // follows that procedure.
            DbParameter[] parm = new DbParameter[]
                         {
							DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Double,4,pageSize),
							DbHelper.MakeInParam(InterfaceId, "@page", DbType.Double,4,pageIndex),
							DbHelper.MakeInParam(InterfaceId, "@tableName", DbType.Int64,500,tableName),
							DbHelper.MakeInParam(InterfaceId, "@field", DbType.Int64,1000,field),
							DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.Int64,50,orderField),
							DbHelper.MakeInParam(InterfaceId, "@where", DbType.Int64,2000,where)
							 };

            // The procedure returns two result sets: first the rows of the requested page, then
            // one row holding the total record count.
            using (var dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parm))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                // If the second result set is missing or empty, recordCount stays 0 even when page
                // rows were returned.
                if (dr.NextResult())
                {
                    if (dr.Read())
                    {
                        recordCount = dr.GetInt32(0);
                    }
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 载入对象
        /// </summary>
        /// <param name="dr">数据流</param>
        /// <returns>对象实体</returns>
        protected override FCXJ35X7Info LoadEntity(IDataReader dr)
        {
            // Expects a reader positioned on a row that includes Id, Detail and Addtime, as the
            // Get and ToPaging queries select. The trend readers build their entities inline
            // because their queries leave those columns out. Both dates take DateTime.MinValue as
            // the supplied fallback, and a DBNull Detail becomes an empty string through ToString.
            var info = new FCXJ35X7Info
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
                OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], DateTime.MinValue),
                Detail = dr["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };

            // The OpenCode list here holds all eight codes, OpenCode1 to OpenCode8, as the other
            // readers in this class do.
            info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };

            return info;

        }

        /// <summary>
        /// 获取指定条件的task信息（走势图专用）
        /// </summary>
        /// <param name="term">奖期数</param>
        /// <param name="fields">条件</param>
        /// <returns>模板实体集</returns>
        public IList<FCXJ35X7Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();

            // The SELECT is sent as text to sp_executesql with @qi declared in @params, so the
            // term is bound and not concatenated.
            DbParameter[] parm = new DbParameter[]
                          {
            								   DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_FCXJ35X7] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
            								   DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10,"@qi int"),
            								   DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double,4,term)
                           };

            // Yields at most two rows with Term at or below the given term, newest first. If terms
            // 15047, 15049 and 15051 exist and term is 15050, the rows are 15049 and then 15047.
            // If 15050 itself exists, it comes first.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parm))
            {
                while (dr.Read())
                {
                    // Id, Detail and AddTime are not selected, so those properties keep their
                    // defaults. OpenTime is converted without an explicit fallback value.
                    var info = new FCXJ35X7Info
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                    list.Add(info);
                }
                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 获取指定条件的task信息（走势图专用）
        /// </summary>
        /// <param name="term">奖期数</param>
        /// <param name="fields">条件</param>
        /// <returns>模板实体集</returns>
        public IList<FCXJ35X7Info> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();

            // Returns every row from the given term onward, oldest first, with no row limit, so a
            // small term returns the whole table.
            DbParameter[] parm = new DbParameter[]
                          {
            								   DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_FCXJ35X7] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
            								   DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10,"@qi int"),
            								   DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double,4,term)
                           };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parm))
            {
                while (dr.Read())
                {
                    var info = new FCXJ35X7Info
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                    list.Add(info);
                }
                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Builds a trend-chart row set from the given term onward. It is narrowed by year, by term
        /// range or by a row count taken from fields, and ordered newest first.
        /// </summary>
        public IList<FCXJ35X7Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();

            var numRepeat = fields == null ? 0 : fields.NumRepeat;


            string swhere = "";
            int iRecord = 0;
            // With null fields, iRecord stays 0, no TOP is applied, and every row from term onward
            // is returned.
            if (fields != null)
            {
                // The year filter covers Year*1000 through (Year+1)*1000 inclusive; for Year 20
                // that is terms 20000 to 21000. A year wins over a term range when both are set.
                if (fields.Year > 0)
                {
                    //按年查
                    swhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Writes back into the caller's fields object. Year and range queries are
                    // capped at 1500 rows, replacing any Record the caller supplied.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    //按期数查
                    swhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    // A range applies only when both StartTerm and EndTerm are positive. If just
                    // one is set, the code falls to the Record check below.
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // Reached only when there is no year and no complete range. A Record of 0
                    // becomes the latest 30 draws, and a caller's nonzero Record is kept.
                    fields.Record = 30;
                }

                iRecord = fields.Record;
            }
            string top = "";
            // A Record of 0 or less leaves TOP out entirely.
            if (iRecord > 0) top = " top (" + iRecord.ToString() + ")";

            // The TOP count and the year or range bounds are concatenated into the statement, and
            // only @qi is bound. The condition OpenCode1 > -1 drops rows whose first code is
            // negative. Because rows are sorted newest first, TOP keeps the most recent draws that
            // pass the filter.
            DbParameter[] parm = new DbParameter[]
                          {
            								   DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64,2000,"SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_FCXJ35X7] WHERE  OpenCode1 > -1 and [Term]>=@qi " + swhere + " ORDER BY [Term] DESC"),
            								   DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10,"@qi int"),
            								   DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double,4,term)
                           };

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parm))
            {
                // A null table, or one with no rows, leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow sr in dt.Rows)
                    {
                        var info = new FCXJ35X7Info
                        {
                            Term = TypeConverter.ObjectToInt(sr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(sr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(sr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(sr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(sr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(sr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(sr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(sr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(sr["OpenCode8"]),
                            OpenTime = TypeConverter.ObjectToDateTime(sr["Opentime"])
                        };
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        list.Add(info);
                    }
                }

                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 获取List
        /// </summary>
        /// <returns>实体集</returns>
        public override IList<FCXJ35X7Info> ToList()
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();

            // Loads the whole table, oldest term first. Entities carry Term, the eight codes,
            // OpenTime and Detail.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime],[Detail] FROM [DT_FCXJ35X7] ORDER BY [Term] ASC"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow sr in dt.Rows)
                    {
                        var info = new FCXJ35X7Info
                        {
                            Term = TypeConverter.ObjectToInt(sr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(sr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(sr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(sr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(sr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(sr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(sr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(sr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(sr["OpenCode8"]),
                            Detail = sr["Detail"].ToString(),
                            OpenTime = TypeConverter.ObjectToDateTime(sr["Opentime"])
                        };
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        list.Add(info);
                    }
                }

                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 获取指定条件的task信息（走势图专用）
        /// </summary>
        /// <param name="term">奖期数</param>
        /// <param name="fields">条件</param>
        /// <returns>模板实体集</returns>
        public IList<FCXJ35X7Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();

            // Works like ToListForTrend in the other direction. It yields at most two rows with
            // Term at or above the given term, oldest first: the term itself if stored, then the
            // next stored term.
            DbParameter[] parm = new DbParameter[]
                          {
            								   DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_FCXJ35X7] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
            								   DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10,"@qi int"),
            								   DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double,4,term)
                           };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parm))
            {
                while (dr.Read())
                {
                    var info = new FCXJ35X7Info
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                    list.Add(info);
                }
                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Returns the draw with the highest Term, or null when the table is empty. The entity
        /// carries Term, the eight codes and OpenTime, and the list only carries that single row
        /// out of the DataTable loop.
        /// </summary>
        public FCXJ35X7Info GetMaxTermInfo()
        {
            IList<FCXJ35X7Info> list = new List<FCXJ35X7Info>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [DT_FCXJ35X7] ORDER BY [Term] desc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow sr in dt.Rows)
                    {
                        var info = new FCXJ35X7Info
                        {
                            Term = TypeConverter.ObjectToInt(sr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(sr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(sr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(sr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(sr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(sr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(sr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(sr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(sr["OpenCode8"]),
                            OpenTime = TypeConverter.ObjectToDateTime(sr["Opentime"])
                        };

                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };

                        list.Add(info);
                    }
                }

                dt.Dispose();
            }

            return list.Count > 0 ? list[0] : null;
        }
    }
}
