/*
 * Reads and writes draw records in the GP_11x5_HuBei table. Each record holds a term number, five
 * open codes and open and add times. Save writes through one stored procedure. The read methods
 * either run fixed SQL text or pass a parameterized statement to sp_executesql. They copy each row
 * into a GP11x5Info_HuBei and also pack the five codes into its OpenCode list in column order.
 * Every DbHelper call is given InterfaceId, the value the constructor hands to the Repository
 * base, and several contract members throw NotSupportedException instead of touching the table.
 */
namespace Lottery.Data.SqlServer.Frequency
{
    using System;
    using System.Collections.Generic;
    using Lottery.Common;
    using Lottery.Data;
    using Lottery.Data.SqlServer;
    using Lottery.Entity;
    using Lottery.Entity.Lottery;
    using Lottery.Entity.Lottery.Frequency;
    using Lottery.Entity.Lottery.LotterySearchField;
    using Lottery.Interface.Infrastructure;
    using System.Data;
    using Lottery.Interface.Infrastructure.Lottery.Frequency;
    using System.Data.Common;

    /// <summary>
    /// Serves both the generic repository contract and I11x5HuBeiService, whose queries take a term
    /// number and return the draws at, before or after it.
    /// </summary>
    public class GP11x5HuBeiManage : Repository<GP11x5Info_HuBei>, I11x5HuBeiService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GP11x5HuBeiManage" /> class.
        /// </summary>
        /// <param name="interfaceId">The interface id.</param>
        public GP11x5HuBeiManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #endregion

        #region IRepository<GP11x5Info> 成员

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity">对应的实体</param>
        public override bool Save(GP11x5Info_HuBei entity)
        {
            // Save returns true only when the procedure's scalar result converts to an integer
            // greater than zero; what that number counts is decided inside the procedure.
            const string sql = @"ugp_11x5_HuBei_save";
            // Eight named inputs are sent; Id is not among them.
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                    DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                    DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
                };
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, sql, parms)) > 0;
        }

        /// <summary>
        /// 更新对象
        /// </summary>
        /// <param name="entity">对应的实体对象实例</param>
        public override bool Update(GP11x5Info_HuBei entity)
        {
            // Update and Delete both throw, so rows written by Save cannot be changed or removed
            // through this class.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="Id">实体对象编号</param>
        public override bool Delete(int Id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 根据ID查询一个对象实体
        /// </summary>
        /// <typeparam name="TKey">主键类型</typeparam>
        /// <param name="key">主键值</param>
        public override GP11x5Info_HuBei Get<TKey>(TKey key)
        {
            // Lookup by key throws for every TKey; the term-based queries below are the way to
            // locate a draw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 列表查询
        /// </summary>
        public override IList<GP11x5Info_HuBei> ToList()
        {
             // Returns every draw in ascending term order; a null DataTable or an empty table
             // yields an empty list, not null.
             IList<GP11x5Info_HuBei> list = new List<GP11x5Info_HuBei>();

             using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HuBei] ORDER BY [Term] asc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the five codes and OpenTime are copied here; Id and Addtime
                        // are read by the query but keep their defaults, whereas LoadEntity fills
                        // all nine columns.
                        var gp = new GP11x5Info_HuBei
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode holds copies of OpenCode1 to OpenCode5 in that order, so index
                        // 0 is OpenCode1; because ints are copied, changing a numbered property
                        // later does not update the list.
                        gp.OpenCode = new List<int>
                                     {
                                         gp.OpenCode1,
                                         gp.OpenCode2,
                                         gp.OpenCode3,
                                         gp.OpenCode4,
                                         gp.OpenCode5
                                     };
                        list.Add(gp);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 列表查询
        /// </summary>
        /// <param name="entity">The entity.</param>
        public override IList<GP11x5Info_HuBei> ToList(GP11x5Info_HuBei entity)
        {
            // Filtering by an example entity, and paging in the next method, both throw
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 列表查询
        /// </summary>
        /// <param name="entity">通用搜索实体</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="recordCount">记录总数</param>
        public override IList<GP11x5Info_HuBei> ToPaging(GP11x5Info_HuBei entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Maps a full row including Id and Addtime. Term goes through Convert.ToInt64, which
        /// throws on DBNull, so a row with a null Term fails here, while the two time columns pass
        /// DateTime.MinValue as their fallback.
        /// </summary>
        protected override GP11x5Info_HuBei LoadEntity(DataRow dr)
        {
            var entity = new GP11x5Info_HuBei
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = Convert.ToInt64(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                        };
            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, read from the reader's current row; the two must
        /// change together if a column is added.
        /// </summary>
        protected override GP11x5Info_HuBei LoadEntity(IDataReader reader)
        {
            var entity = new GP11x5Info_HuBei
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
            return entity;
        }

        /// <summary>
        /// 获取最大的期号
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // TOP 1 with DESC picks the highest term; no codes are fetched, so the result carries
            // only Term, OpenTime and Addtime, and stays null when the table has no rows.
            const string sql = @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_HuBei] ORDER BY [Term] DESC";

            LotteryOpenCode openCode = null;
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql))
            {
                if (reader.Read())
                {
                    openCode = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return openCode;
        }
        /// <summary>
        /// Gets the top list desc.
        /// </summary>
        /// <param name="fields">搜索TOP数</param>
        public IList<GP11x5Info_HuBei> GetTopListDesc(LotterySearchField fields)
        {
            // Throws for any input.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 列表查询
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        public IList<GP11x5Info_HuBei> ToListForTrend(long term, LotterySearchField fields)
        {
            // Rows are listed newest first: terms at or below the given one, at most two. Example:
            // with terms 100, 101 and 102 stored, term 102 gives 102 then 101, and term 105 gives
            // the same two rows because <= reaches back to the nearest lower terms.
            IList<GP11x5Info_HuBei> list = new List<GP11x5Info_HuBei>();

            // sp_executesql takes the statement text, then a definition string declaring its
            // parameters ("@qi int"), then each declared parameter by name; here @qi carries term
            // into the WHERE clause.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200 , @"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_HuBei] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4, term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // The list keeps the order SQL returns and holds zero, one or two draws.
                while (reader.Read())
                {
                    var gp = new GP11x5Info_HuBei
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    gp.OpenCode = new List<int>
                                     {
                                         gp.OpenCode1,
                                         gp.OpenCode2,
                                         gp.OpenCode3,
                                         gp.OpenCode4,
                                         gp.OpenCode5
                                     };
                    list.Add(gp);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Gets the list to end.
        /// </summary>
        /// <param name="term">The term.</param>
        /// <param name="fields">The fields.</param>
        public IList<GP11x5Info_HuBei> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every draw from term onward in ascending order. Example: stored terms 100 to
            // 102 and term 101 give 101, 102. OpenTime is not selected, so it keeps its default.
            IList<GP11x5Info_HuBei> list = new List<GP11x5Info_HuBei>();

            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200 , @"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HuBei] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4, term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var gp = new GP11x5Info_HuBei
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    gp.OpenCode = new List<int>
                                     {
                                         gp.OpenCode1,
                                         gp.OpenCode2,
                                         gp.OpenCode3,
                                         gp.OpenCode4,
                                         gp.OpenCode5
                                     };
                    list.Add(gp);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Gets the list to end.
        /// </summary>
        /// <param name="term">The term.</param>
        /// <param name="fields">The fields.</param>
        public IList<GP11x5Info_HuBei> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds an optional extra term filter and a TOP limit from fields, then returns
            // matching draws newest first.
            IList<GP11x5Info_HuBei> list = new List<GP11x5Info_HuBei>();

            int numRepeat = fields == null ? 0 : fields.NumRepeat;

            string strTerm = "";
            var record = 0;
            // Precedence: Year wins, then a StartTerm/EndTerm pair where both are positive, else
            // Record becomes 30 only when it is 0. Each branch writes fields.Record, so the
            // caller's object comes back changed.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Example: Year 15 adds " and Term between 15000 and 16000 " and forces Record
                    // to 1500; BETWEEN is inclusive, so term 16000 itself matches.
                    strTerm += " and " + "Term" + " between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Example: StartTerm 200 and EndTerm 250 add an inclusive range from 200 to
                    // 250 with Record 1500; if either bound is 0, this branch is skipped and only
                    // the Record default applies.
                    strTerm += " and " + "Term" + " between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }
                // When fields is null, record stays 0.
                record = fields.Record;
            }

            string top = "";
            // A zero or negative record emits no TOP, so every matching row from term onward is
            // returned; record 30 gives " top (30)".
            if (record > 0)
                top = " top (" + record.ToString() + ")";
            // The range text and TOP are spliced into the statement, while term alone goes as @qi.
            // OpenCode1 > -1 drops rows whose first code is -1 or lower. With TOP and DESC
            // together, the rows kept are the highest terms in range, not the ones nearest term.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000 ,@"SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] " +
                                                                              @" FROM [GP_11x5_HuBei] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strTerm + @" ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4, term)
            };
            // A null or empty table leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var gp = new GP11x5Info_HuBei
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        gp.OpenCode = new List<int>
                                     {
                                         gp.OpenCode1,
                                         gp.OpenCode2,
                                         gp.OpenCode3,
                                         gp.OpenCode4,
                                         gp.OpenCode5
                                     };
                        list.Add(gp);
                    }
                }
                dt.Dispose();
            }
            return list;
        }


        /// <summary>
        /// Gets the max term.
        /// </summary>
        public int GetMaxTerm()
        {
            // Throws; the highest term can be read from GetLatestOpenCodeForCatch.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 后一期列表查询
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        public IList<GP11x5Info_HuBei> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Mirror of ToListForTrend: at most two rows at or after term, ascending. Example:
            // with terms 100 to 102, term 101 gives 101, 102, and term 102 gives only 102.
            // OpenTime is not selected.
            IList<GP11x5Info_HuBei> list = new List<GP11x5Info_HuBei>();

            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400 ,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] "+
@" FROM [GP_11x5_HuBei] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4, term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var gp = new GP11x5Info_HuBei
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    gp.OpenCode = new List<int>
                                     {
                                         gp.OpenCode1,
                                         gp.OpenCode2,
                                         gp.OpenCode3,
                                         gp.OpenCode4,
                                         gp.OpenCode5
                                     };
                    list.Add(gp);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Lists the draws of the given day.
        /// </summary>
        /// <param name="SearchTime">The search time.</param>
        public IList<GP11x5Info_HuBei> ToListByYear(DateTime SearchTime)
        {
            // The window is the calendar day of SearchTime: start is its midnight and end the next
            // midnight, whatever time of day is passed, so a 14:30 value covers that whole day.
            DateTime start = SearchTime.Date;
            DateTime end = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw whose OpenTime is exactly the start midnight is
            // not in the list.
            string strSql = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HuBei] WHERE [OpenTime]>@start" +
" AND [Opentime]<@end ORDER BY [Term] asc";
            // Both bounds are passed as sp_executesql parameters that the definition string
            // declares as datetime.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, strSql),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, "@start datetime,@end datetime"),
                DbHelper.MakeInParam(InterfaceId, "@start", DbType.Currency, 8, start),
                DbHelper.MakeInParam(InterfaceId, "@end", DbType.Currency, 8, end)
            };
            IList<GP11x5Info_HuBei> list = new List<GP11x5Info_HuBei>();
            // Results are ascending by term, and no matching rows means an empty list; Id and
            // Addtime are selected but not copied into the entities.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var gp = new GP11x5Info_HuBei
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        gp.OpenCode = new List<int>
                                     {
                                         gp.OpenCode1,
                                         gp.OpenCode2,
                                         gp.OpenCode3,
                                         gp.OpenCode4,
                                         gp.OpenCode5
                                     };
                        list.Add(gp);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion
    }
}
