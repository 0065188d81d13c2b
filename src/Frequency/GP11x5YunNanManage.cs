/*
 * Stores and queries rows of the GP_11x5_YunNan table, each holding a term number, five open
 * codes, an open time and an add time. Writes go through a stored procedure and a plain DELETE.
 * Reads either run inline SQL text, or hand a SELECT string and its parameter declaration to
 * dbo.sp_executesql so that the term is bound as @qi. Columns become GP11x5Info_YunNan objects
 * through TypeConverter, in the LoadEntity overloads or inline, and most list methods also fill
 * OpenCode with the five codes in column order. Every DbHelper call uses the InterfaceId given at
 * construction, and no other state is shared, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;

using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Common;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for GP11x5Info_YunNan that also serves the I11x5YunNanService queries; Get builds
    /// its entity through the IDataReader LoadEntity overload, while the list methods map their
    /// columns inline and choose which fields to fill.
    /// </summary>
    public class GP11x5YunNanManage : Repository<GP11x5Info_YunNan>, Lottery.Interface.Infrastructure.Lottery.Frequency.I11x5YunNanService, Lottery.Interface.IRepository<GP11x5Info_YunNan>
    {
        /// <summary>
        /// interfaceId goes to the base and comes back as InterfaceId, which every DbHelper call in
        /// this class passes first.
        /// </summary>
        public GP11x5YunNanManage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// Binds every stored field except Id to the save procedure, so the procedure decides
        /// whether a row is inserted or updated.
        /// </summary>
        public override bool Save(GP11x5Info_YunNan entity)
        {
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
            };
            // The procedure's scalar result decides success: the method returns true only when
            // that value converts to a number above zero.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_YunNan_save", parameters)) > 0;
        }

        /// <summary>
        /// Removes the row with the given Id. ExecuteNonQuery yields the count of affected rows, so
        /// the method returns false when no row had that Id.
        /// </summary>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)
            };

            strSql = string.Format("DELETE GP_11x5_YunNan WHERE Id = @Id");

            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parameters)) > 0;
        }

        public override GP11x5Info_YunNan Get<TKey>(TKey key)
        {
            GP11x5Info_YunNan entity = null;
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
            };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_YunNan] WHERE [Id]= @Id", parameters))
            {
                // TOP 1 means at most one row is read, and it is mapped with every column,
                // including Id and Addtime.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// Returns the whole table in ascending term order. Entities built here carry no Id or
        /// Addtime, only the term, the codes and OpenTime.
        /// </summary>
        public override IList<GP11x5Info_YunNan> ToList()
        {
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_YunNan] ORDER BY [Term] asc"))
            {
                // A null or empty table yields an empty list, never null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_YunNan entity = new GP11x5Info_YunNan
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode lists the five codes in column order, so index 0 is OpenCode1
                        // and index 4 is OpenCode5.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Full row mapping, including Id and Addtime. Term goes through Convert.ToInt64 and keeps
        /// its long value, and null or unreadable times fall back to DateTime.MinValue.
        /// </summary>
        protected override GP11x5Info_YunNan LoadEntity(DataRow dr)
        {
            GP11x5Info_YunNan entity = new GP11x5Info_YunNan();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, read from the current reader row. Get relies on
        /// it, so both overloads must keep the same column names.
        /// </summary>
        protected override GP11x5Info_YunNan LoadEntity(IDataReader reader)
        {
            GP11x5Info_YunNan entity = new GP11x5Info_YunNan();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// Picks the row with the highest term and fills only Term, OpenTime and Addtime. The
        /// result is null when the table has no rows.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_YunNan] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// 获取指定期号前几期的开奖记录集
        /// 根据传入的期号取前两期的开奖记录(倒序)
        /// </summary>
        /// <param name="term">当前期号</param>
        /// <returns></returns>
        public IList<GP11x5Info_YunNan> ToListForTrend(long term, LotterySearchField fields)
        {
            // Fetches the given term and the one before it, newest first. For example, with stored
            // terms 98, 99 and 100, term 100 returns 100 then 99; term 101 also returns 100 then
            // 99, because the filter is <=.
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();

            // sp_executesql receives the SELECT text as @statement, the declaration of @qi as
            // @params, and then the value of @qi. Its result set is read exactly like a plain
            // query.
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_YunNan] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    // OpenTime is filled here but Id and Addtime are not.
                    GP11x5Info_YunNan entity = new GP11x5Info_YunNan
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取指定期号起的开奖记录集
        /// 根据传入的期号取该期及之后的开奖记录
        /// </summary>
        /// <param name="term">当前期号</param>
        /// <returns></returns>
        public IList<GP11x5Info_YunNan> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term onward in ascending order. Neither OpenTime
            // nor Id is loaded.
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();

            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_YunNan] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    GP11x5Info_YunNan entity = new GP11x5Info_YunNan
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds an optional term range and a row cap from fields, then returns matching rows
        /// newest first. It writes the chosen cap back into fields.Record, so the caller can see
        /// how many rows were allowed.
        /// </summary>
        public IList<GP11x5Info_YunNan> GetListToEnd(long term, Lottery.Entity.TrendChartSearchField fields)
        {
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();
            int numRepeat = fields == null ? 0 : fields.NumRepeat;

            int record = 0;
            string sqlWhere = "";
            // The branches are checked in order: Year wins over StartTerm/EndTerm, and the default
            // of 30 applies only when neither range is given.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Terms are matched as year times 1000 plus a sequence. For example, Year 2017
                    // adds "Term between 2017000 and 2018000" (inclusive at both ends) on top of
                    // Term >= term, and raises the cap to 1500.
                    sqlWhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both StartTerm and EndTerm must be positive for this range to apply. If only
                    // one is set, the code falls through to the Record check.
                    sqlWhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // A Record that is already nonzero is kept as given; only zero becomes 30.
                    fields.Record = 30;
                }
                record = fields.Record;
            }

            string topSql = "";
            // With fields null, record stays 0 and no TOP clause is added, so every row with Term
            // >= term that passes the filter comes back.
            if (record > 0) topSql = " top (" + record.ToString() + ")";

            // OpenCode1 > -1 drops rows whose first code is negative. Because ordering is by term
            // descending, the TOP cap keeps the newest terms in range.
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,"SELECT " + topSql + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_YunNan] WHERE  OpenCode1 > -1 and [Term]>=@qi " + sqlWhere+ " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            using (DataTable dt =DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // A null or empty table yields an empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_YunNan entity = new GP11x5Info_YunNan
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据传入的期号取后一期的开奖记录
        /// </summary>
        /// <param name="term">当前期号</param>
        /// <returns></returns>
        public IList<GP11x5Info_YunNan> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Fetches the given term and the one after it in ascending order. For example, with
            // stored terms 99, 100 and 101, term 100 returns 100 then 101; if 100 is missing, it
            // returns 101 and the next one after it.
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();
            // The SELECT and @qi are passed through sp_executesql in the same way as in
            // ToListForTrend.
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_YunNan] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    GP11x5Info_YunNan entity = new GP11x5Info_YunNan
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期获取当天开奖数据
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<GP11x5Info_YunNan> ToListByYear(DateTime SearchTime)
        {
            // Covers the single calendar day that SearchTime falls on, whatever its time of day.
            // For example, 15:30 on a given day gives st as that day at 00:00 and et as the next
            // day at 00:00.
            DateTime st = SearchTime.Date;
            DateTime et = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a row opened exactly at st (midnight) is left out, while
            // every later moment that day is included.
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_YunNan] WHERE [OpenTime]>@st AND [Opentime]<@et ORDER BY [Term] asc";
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@st",DbType.Currency,8,st),
                DbHelper.MakeInParam(InterfaceId,"@et",DbType.Currency,8,et)
            };
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not loaded here, even though the SELECT returns them.
                        GP11x5Info_YunNan entity = new GP11x5Info_YunNan
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期获取历史开奖列表
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<GP11x5Info_YunNan> GetListByDate(DateTime Date)
        {
            // Also selects a single day, but with inclusive bounds from 00:00:00 to 23:59:59. A
            // row at exactly midnight is included, while an open time with a fraction of a second
            // past 23:59:59 falls outside.
            DateTime st = Date.Date;
            DateTime et = Date.Date.AddDays(1).AddSeconds(-1);
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_YunNan] WHERE [OpenTime]>=@st AND [Opentime]<=@et ORDER BY [Term] asc";
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId,"@st",DbType.Currency,8,st),
                DbHelper.MakeInParam(InterfaceId,"@et",DbType.Currency,8,et)
            };
            IList<GP11x5Info_YunNan> list = new List<GP11x5Info_YunNan>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Unlike ToListByYear, entities here carry Id; Addtime is still left
                        // unset.
                        GP11x5Info_YunNan entity = new GP11x5Info_YunNan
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
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
    }
}
