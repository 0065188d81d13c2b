/*
 * Reads and writes the draw records in the GP_11x5_SiChuan table, where each row holds a term
 * number, five opening numbers and timestamps. Save passes a whole entity to a stored procedure.
 * The read methods either run SQL text directly or send fixed SQL through sp_executesql, with the
 * term bound as the declared @qi parameter. Every read maps each row to a GP11x5Info_SiChuan and,
 * apart from the LoadEntity overrides and GetLatestOpenCodeForCatch, also fills the OpenCode list.
 * All calls use the connection that InterfaceId names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Lottery.Data;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using System.Data.Common;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Ties the generic repository to GP11x5Info_SiChuan and implements I11x5SiChuanService. Every
    /// query goes to the connection identified by the interfaceId given to the constructor.
    /// </summary>
    public class GP11x5SiChuanManage : Repository<GP11x5Info_SiChuan>, I11x5SiChuanService
    {
        /// <summary>
        /// Passes the identifier to the base repository, which exposes it as InterfaceId for each
        /// DbHelper call in this class.
        /// </summary>
        public GP11x5SiChuanManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region 继承父类方法

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        public override bool Save(GP11x5Info_SiChuan entity)
        {
            // The five opening numbers go as separate parameters, and the OpenCode list is not
            // sent. Id is not sent either, so the procedure receives only the term, the numbers
            // and the two times.
            DbParameter[] parameters =
            {
				DbHelper.MakeInParam(this.InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
				DbHelper.MakeInParam(this.InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
			};
            // The result depends only on the scalar the procedure returns: a value of 1 gives
            // true, and a value of 0 gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "ugp_11x5_SiChuan_save", parameters)) > 0;
        }

        /// <summary>
        /// 取数据
        /// </summary>
        /// <returns></returns>
        public override IList<GP11x5Info_SiChuan> ToList()
        {
            // The list starts empty, so a query with no rows returns an empty list rather than
            // null.
            IList<GP11x5Info_SiChuan> list = new List<GP11x5Info_SiChuan>();
            string strWhere = "";
            // Reads the whole table, oldest term first; strWhere is empty, so no row is filtered
            // out.
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_SiChuan]" + strWhere + " ORDER BY [Term] asc";

            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, strSql))
            {
                // Guards against a null table as well as an empty one; either case leaves the list
                // empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the five numbers and OpenTime are copied. Id and Addtime are
                        // selected but stay at their defaults on the item.
                        GP11x5Info_SiChuan item = new GP11x5Info_SiChuan() 
                        { 
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode repeats the five numbers in column order so callers can loop
                        // over them. It is built after the initializer because it reads the
                        // properties just set there.
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 加载单个实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override GP11x5Info_SiChuan LoadEntity(DataRow dr)
        {
            // Unlike the query methods, this mapping fills Id and Addtime and falls back to
            // DateTime.MinValue for missing times, but it leaves OpenCode unset.
            GP11x5Info_SiChuan entity = new GP11x5Info_SiChuan();

            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 throws on a DBNull term, whereas the other columns go through
            // TypeConverter.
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
        /// Does the same mapping as the DataRow overload, but reads the current record of an open
        /// reader, so the caller must already have advanced it with Read.
        /// </summary>
        protected override GP11x5Info_SiChuan LoadEntity(IDataReader reader)
        {
            GP11x5Info_SiChuan entity = new GP11x5Info_SiChuan();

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

        #region 自定义方法

        /// <summary>
        /// Fetches only the newest term's number and times, not its opening numbers. Returns null
        /// when the table has no rows.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode item = null;
            // TOP 1 combined with descending order picks the row with the highest Term.
            string strSql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_SiChuan] ORDER BY [Term] DESC";

            // The using block closes the reader even if the mapping throws.
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, strSql))
            {
                if (dr.Read())
                {
                    item = new LotteryOpenCode() 
                    { 
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                    };
                }
                dr.Close();
            }

            return item;
        }

        /// <summary>
        /// Returns at most two draws at or before term, newest first, with their opening numbers
        /// and OpenTime.
        /// </summary>
        public IList<GP11x5Info_SiChuan> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_SiChuan> list = new List<GP11x5Info_SiChuan>();
            // The SQL text is fixed and the term is passed through sp_executesql as @qi, so the
            // term value never becomes part of the statement text.
            DbParameter[] parameters =
            {
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_SiChuan] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
				DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
			};
            // Example: with term 100 and stored terms 98, 99, 100 and 101, the reader yields 100
            // and then 99. With term 98, only 98 comes back.
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // Rows arrive already ordered, so list order matches the SQL ORDER BY.
                while (dr.Read())
                {
                    GP11x5Info_SiChuan item = new GP11x5Info_SiChuan() 
                    { 
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };
                    item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns every draw from term onward, oldest first, with the five numbers but without
        /// OpenTime.
        /// </summary>
        public IList<GP11x5Info_SiChuan> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_SiChuan> list = new List<GP11x5Info_SiChuan>();
            // No TOP clause is used, so the size of the result grows with the number of stored
            // terms at or above term.
            DbParameter[] parameters =
            {
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_SiChuan] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"),
				DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // Example: with term 99 and stored terms 98 to 101, the list holds 99, 100 and 101
                // in that order.
                while (dr.Read())
                {
                    GP11x5Info_SiChuan item = new GP11x5Info_SiChuan() 
                    { 
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                    };
                    item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取走势图需要的数据
        /// </summary>        
        /// <param name="term">起始期号</param>
        /// <param name="fields">查询条件</param>
        /// <returns></returns>
        public IList<GP11x5Info_SiChuan> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds one query from the search fields, then maps every returned row. Rows come
            // newest first, unlike the other GetListToEnd overload.
            IList<GP11x5Info_SiChuan> list = new List<GP11x5Info_SiChuan>();
            int iRepeat = fields == null ? 0 : fields.NumRepeat;
            string sFieldsSql = "";
            int iRecord = 0;

            // Chooses the row cap. A year or a term range forces 1500; otherwise a Record of zero
            // becomes 30, and a Record the caller set is kept. The chosen cap is written back into
            // fields, so the caller sees it after the call.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Example: Year 7 adds "and Term between 7000 and 8000", and both bounds are
                    // inclusive. Year takes priority when a term range is also set.
                    sFieldsSql += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both ends must be positive. If only one is set, this branch is skipped, and
                    // the cap then comes from Record alone.
                    sFieldsSql += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                    fields.Record = 30;

                iRecord = fields.Record;
            }
            // When fields is null, iRecord stays 0, so no TOP clause is added and every matching
            // row is returned.
            string sTop = "";
            if (iRecord > 0)
                sTop = " top (" + iRecord + ")";
            // Rows whose OpenCode1 is -1 or lower are dropped. Because of the descending order,
            // TOP keeps the latest terms. Example: Record 30 returns the 30 highest qualifying
            // terms at or above term.
            DbParameter[] parameters =
            {
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + sTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_SiChuan] WHERE  OpenCode1 > -1 and [Term]>=@qi " + sFieldsSql + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"),
				DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
			};
            // The whole result is loaded into a DataTable before any row is mapped.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // A null or empty table leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_SiChuan item = new GP11x5Info_SiChuan() 
                        { 
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Looks forward from term: it returns term itself if stored, plus the next higher term, so
        /// at most two rows in ascending order. This mirrors ToListForTrend, which looks backward.
        /// </summary>
        public IList<GP11x5Info_SiChuan> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_SiChuan> list = new List<GP11x5Info_SiChuan>();
            // Example: with term 100 and stored terms 99, 101 and 102, the result is 101 and then
            // 102, because term 100 itself is absent.
            DbParameter[] parameters =
            {
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_SiChuan] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
				DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    GP11x5Info_SiChuan item = new GP11x5Info_SiChuan() 
                    { 
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                    };
                    item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                dr.Dispose();
            }
            return list;
        }

        #region 到页面直接渲染用到的方法
        /// <summary>
        /// Returns draws whose OpenTime falls inside the calendar day of SearchTime, oldest term
        /// first.
        /// </summary>
        public IList<GP11x5Info_SiChuan> ToListByYear(DateTime SearchTime)
        {
            // Example: a SearchTime of 15:30 on a given day gives a window from that day's 00:00
            // to the next day's 00:00. Both comparisons are strict, so a draw stamped exactly at
            // the day's midnight falls outside the window.
            DateTime dtSearchTime = SearchTime.Date;
            DateTime dtSearchTimeEnd = SearchTime.AddDays(1).Date;
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_SiChuan] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] parameters =
            {
                DbHelper.MakeInParam(this.InterfaceId, "@StartTime", DbType.DateTime, 8, dtSearchTime),
                DbHelper.MakeInParam(this.InterfaceId, "@EndTime", DbType.DateTime, 8, dtSearchTimeEnd)
            };
            IList<GP11x5Info_SiChuan> list = new List<GP11x5Info_SiChuan>();

            // This is a plain text command, and the two times are bound as DateTime parameters
            // rather than written into the SQL.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, strSql, parameters))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // As in ToList, Id and Addtime are selected but not copied onto the item.
                        GP11x5Info_SiChuan item = new GP11x5Info_SiChuan() 
                        { 
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion
        #endregion
    }
}
