/*
 * Reads and writes five-number draw records in the GP_11x5_ShanDong table through the shared
 * DbHelper, with every call routed by the InterfaceId held by the base repository. Save goes
 * through a stored procedure, Delete and Get run plain SQL, and the trend queries pass their
 * SELECT text plus a declared @qi parameter to sp_executesql. Each list method maps rows into
 * entities itself, copying the five OpenCode columns into both the numbered properties and an
 * ordered OpenCode list. The two LoadEntity overloads do a full mapping that includes Id and
 * Addtime, and Get uses the reader overload. Apart from InterfaceId, none of the methods shown
 * reads or writes instance state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for GP11x5Info_ShanDong entities that also serves I11x5ShanDongService; every
    /// query in it targets the single table GP_11x5_ShanDong.
    /// </summary>
    public class GP11x5ShanDongManage : Repository<GP11x5Info_ShanDong>, I11x5ShanDongService
    {
        #region 构造函数

        /// <summary>
        /// The interfaceId goes to the base class and comes back as InterfaceId, which every
        /// DbHelper call below uses to choose its connection.
        /// </summary>
        public GP11x5ShanDongManage(string interfaceId) : base(interfaceId)
        {
        }

        #endregion

        #region IRepository<GP11x5Info_ShanDong>成员

        /// <summary>
        /// Sends every entity field except Id to the ugp_11x5_ShanDong_save procedure, so the
        /// procedure decides whether a row is inserted or matched.
        /// </summary>
        public override bool Save(GP11x5Info_ShanDong entity)
        {
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@Term",DbType.AnsiString,8,entity.Term), 
                DbHelper.MakeInParam(InterfaceId, "@OpenCode1",DbType.Double,4,entity.OpenCode1),  
                DbHelper.MakeInParam(InterfaceId, "@OpenCode2",DbType.Double,4,entity.OpenCode2), 
                DbHelper.MakeInParam(InterfaceId, "@OpenCode3",DbType.Double,4,entity.OpenCode3),  
                DbHelper.MakeInParam(InterfaceId, "@OpenCode4",DbType.Double,4,entity.OpenCode4),  
                DbHelper.MakeInParam(InterfaceId, "@OpenCode5",DbType.Double,4,entity.OpenCode5),  
                DbHelper.MakeInParam(InterfaceId, "@OpenTime",DbType.Currency,8,entity.OpenTime), 
                DbHelper.MakeInParam(InterfaceId, "@Addtime",DbType.Currency,8,entity.Addtime)
            };
            // Only the first column of the first row returned by the procedure is read; a value of
            // 0 or below makes Save report false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId,CommandType.StoredProcedure, "ugp_11x5_ShanDong_save", parms)) > 0;
        }

        /// <summary>
        /// Removes one draw by its identity column and reports whether any row was affected.
        /// </summary>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;

            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@Id",DbType.Double,4,Id)
            };
            strSql = string.Format(@"DELETE GP_11x5_ShanDong WHERE Id = @Id");
            // The affected-row count is 0 when no row has this Id, so deleting a missing or
            // already deleted record returns false rather than throwing.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId,CommandType.Text, strSql, parms)) > 0;
        }

        public override GP11x5Info_ShanDong Get<TKey>(TKey key)
        {
            GP11x5Info_ShanDong entity = null;
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@Id",DbType.Double,4,key)
            };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ShanDong] WHERE [Id]= @Id", parms))
            {
                // Only the first row is read; with no match, entity stays null and that null is
                // what the caller receives.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Loads the whole table in ascending Term order and returns an empty list when it has no
        /// rows; Id and Addtime are not filled here, unlike LoadEntity.
        /// </summary>
        public override IList<GP11x5Info_ShanDong> ToList()
        {
            IList<GP11x5Info_ShanDong> infos = new List<GP11x5Info_ShanDong>();
            using (DataTable Dt = DbHelper.ExecuteDatatable(InterfaceId,"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ShanDong] ORDER BY [Term] asc"))
            {
                if (Dt != null && 0 < Dt.Rows.Count)
                {
                    foreach (DataRow dr in Dt.Rows)
                    {
                        // DataRow lookup by name falls back to a case-insensitive match, so
                        // "Opentime" resolves to the OpenTime column.
                        var entity = new GP11x5Info_ShanDong
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // The list keeps column order 1 to 5, so a row with codes 3, 7, 1, 11, 5
                        // gives [3, 7, 1, 11, 5]; callers that index OpenCode depend on this
                        // order.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        infos.Add(entity);
                    }
                }
                Dt.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Full mapping of a row, including Id and Addtime. Term goes through Convert.ToInt64,
        /// which throws on a DBNull Term, while NULL dates fall back to DateTime.MinValue.
        /// </summary>
        protected override GP11x5Info_ShanDong LoadEntity(DataRow dr)
        {
            var entity = new GP11x5Info_ShanDong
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
        /// Same mapping as the DataRow overload, read by column name; Get relies on it, so its
        /// SELECT list must keep every column named here.
        /// </summary>
        protected override GP11x5Info_ShanDong LoadEntity(IDataReader reader)
        {
            var entity = new GP11x5Info_ShanDong()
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

        #endregion

        #region I11x5ShanDongService 成员

        /// <summary>
        /// 获取最新开奖号码供采集使用
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Only Term and the two timestamps are selected, and the highest Term wins: with terms
            // 1001 and 1002 stored, 1002 is returned. An empty table leaves info null.
            LotteryOpenCode info = null;
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_ShanDong] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    info = new LotteryOpenCode() { Term = Convert.ToInt64(reader["Term"]), OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue), Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue) };
                }
                reader.Close();
            }
            return info;
        }

        public IList<GP11x5Info_ShanDong> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows at or below the given term, newest first. With stored terms
            // 103, 104 and 106 and term 105, it yields [104, 103].
            var infos = new List<GP11x5Info_ShanDong>();

            /* 为了防止SQL注入 用此方式替代字符串拼接 */
            var parms = new [] { 
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, @"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_ShanDong] WHERE [Term]<=@qi ORDER BY [Term] DESC"), 
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, @"@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            // sp_executesql receives the fixed statement, a declaration string that types @qi as
            // int, and the @qi value. Only the term changes between calls.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_ShanDong
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    infos.Add(entity);
                }
                reader.Dispose();
            }
            return infos;
        }

        public IList<GP11x5Info_ShanDong> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term upward in ascending order with no row limit.
            // OpenTime is not selected, so it stays at its default.
            var infos = new List<GP11x5Info_ShanDong>();

            /* 为了防止SQL注入 用此方式替代字符串拼接 */
            var parms = new [] {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, @"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ShanDong] WHERE [Term] >= @qi ORDER BY [Term] ASC"), 
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, @"@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_ShanDong
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    infos.Add(entity);
                }
                reader.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Builds an optional TOP clause and an extra Term range from fields, then returns the
        /// matching rows newest first. The chosen row limit is written back into fields.Record, so
        /// the caller sees the value actually used.
        /// </summary>
        public IList<GP11x5Info_ShanDong> GetListToEnd(long term, TrendChartSearchField fields)
        {
            var infos = new List<GP11x5Info_ShanDong>();

            var searchField = "";
            var top = 0;
            
            // With fields null there is no TOP and no extra filter, so every row from term upward
            // is returned.
            if (fields != null)
            {
                // Year maps to a Term window. Year 17 gives "between 17000 and 18000", and BETWEEN
                // includes both ends, so term 18000 also matches. The cap becomes 1500 rows.
                if (fields.Year > 0)
                {
                    searchField += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // An explicit term range is used only when both ends are positive. It is also
                    // capped at 1500 rows, and a Year above zero takes precedence over it.
                    searchField += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0) { fields.Record = 30; }

                top = fields.Record;
            }

            var show = "";
            // A top of zero or below adds no TOP clause, so the row count is then limited only by
            // the WHERE conditions.
            if (top > 0) show = " top (" + top + ")";

            /* 为了防止SQL注入 用此方式替代字符串拼接 */
            var parms = new [] { 
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + show + @" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ShanDong] WHERE  OpenCode1 > -1 and [Term]>=@qi " + searchField + @" ORDER BY [Term] DESC"), 
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, @"@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            // The Year or StartTerm/EndTerm bounds are numbers concatenated into the statement
            // text, and only @qi is passed as a parameter. OpenCode1 > -1 drops rows whose first
            // code is negative. DESC ordering makes TOP keep the newest draws.
            using (DataTable Dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (Dt != null && 0 < Dt.Rows.Count)
                {
                    foreach (DataRow dr in Dt.Rows)
                    {
                        var entity = new GP11x5Info_ShanDong
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        infos.Add(entity);
                    }
                }
                Dt.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// 历史走势图：取指定期数起（含）的两期
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_ShanDong> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows at or above the given term in ascending order. With stored
            // terms 104, 105 and 107 and term 105, it yields [105, 107].
            var infos = new List<GP11x5Info_ShanDong>();

            /* 为了防止SQL注入 用此方式替代字符串拼接 */
            var parms = new [] { 
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, @"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ShanDong] WHERE [Term]>=@qi  ORDER BY [Term] ASC"), 
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, @"@qi int"), 
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_ShanDong
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    infos.Add(entity);
                }
                reader.Dispose();
            }
            return infos;
        }

        public IList<GP11x5Info_ShanDong> ToListByYear(DateTime SearchTime)
        {
            // The window covers a single calendar day, with both bounds exclusive. A SearchTime of
            // 14:30 matches OpenTime values after 00:00 of that day and before 00:00 of the next,
            // so a draw stamped exactly at midnight is not returned.
            DateTime StartTime = SearchTime.Date;
            DateTime EndTime = SearchTime.AddDays(1).Date;
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ShanDong] WHERE [OpenTime]>@StartTime AND [Opentime]<@EntTime ORDER BY [Term] asc";
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@StartTime", DbType.Currency, 8, StartTime),
                DbHelper.MakeInParam(InterfaceId, "@EntTime", DbType.Currency, 8, EndTime)
            };
            IList<GP11x5Info_ShanDong> infos = new List<GP11x5Info_ShanDong>();
            // Rows come back in ascending Term order. Id and Addtime are selected but not copied
            // into the entities.
            using (var Dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (Dt != null && 0 < Dt.Rows.Count)
                {
                    foreach (DataRow dr in Dt.Rows)
                    {
                        var entity = new GP11x5Info_ShanDong
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        infos.Add(entity);
                    }
                }
                Dt.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// 获取指定日期的开奖数据
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<GP11x5Info_ShanDong> GetListByDate(DateTime Date)
        {
            // Both bounds are inclusive, and the end is 23:59:59 of the same day, so a draw at
            // exactly 00:00 is included here. This differs from ToListByYear, which excludes it.
            DateTime StartTime = Date.Date;
            DateTime EndTime = Date.Date.AddDays(1).AddSeconds(-1);
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ShanDong] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EntTime ORDER BY [Term] asc";
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@StartTime", DbType.Currency, 8, StartTime),
                DbHelper.MakeInParam(InterfaceId, "@EntTime", DbType.Currency, 8, EndTime)
            };
            var infos = new List<GP11x5Info_ShanDong>();
            using (var Dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (Dt != null && 0 < Dt.Rows.Count)
                {
                    foreach (DataRow dr in Dt.Rows)
                    {
                        // This mapping fills Id but not Addtime, and an empty result yields an
                        // empty list rather than null.
                        var entity = new GP11x5Info_ShanDong
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        infos.Add(entity);
                    }
                }
                Dt.Dispose();
            }
            return infos;
        }

        #endregion
    }
}
