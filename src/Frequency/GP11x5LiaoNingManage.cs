/*
 * Stores and reads rows of the GP_11x5_LiaoNing table, where each row holds a term number, five
 * drawn numbers, an open time and an add time. Inserts go through the ugp_11x5_LiaoNing_save
 * stored procedure, while deletes and single-row reads use inline SQL, and Get hands its reader
 * row to LoadEntity to map all nine columns. The list queries map rows by hand, mostly without Id
 * and Addtime, and copy the five codes into an OpenCode list in column order. The trend queries
 * run their SELECT through sp_executesql, with @qi declared as int and bound to the caller's term.
 * The only state is the interface id given to the constructor, which every DbHelper call in the
 * class passes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Lottery.Common;
using Lottery.Interface;
using System.Data.SqlClient;
using System.Data.Common;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 辽宁11选5数据访问类
    /// </summary>
    public class GP11x5LiaoNingManage : Repository<GP11x5Info_LiaoNing>, Lottery.Interface.Infrastructure.Lottery.Frequency.I11x5LiaoNingService
    {
        /// <summary>
        /// Nothing is set up beyond handing the id to the base repository, so an instance carries
        /// no state other than the InterfaceId used by every query below.
        /// </summary>
        public GP11x5LiaoNingManage(string interfaceId)
            : base(interfaceId)
        {
            
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override bool Save(GP11x5Info_LiaoNing entity)
        {
            // Eight inputs go to the save procedure. Id is not among them, so Save never sets the
            // row key from the entity.
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
					DbHelper.MakeInParam(this.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                    DbHelper.MakeInParam(this.InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime) };
            // The procedure's single scalar result is turned into an int, and only a value above
            // zero counts as success. Zero or a negative result returns false.
            return Lottery.Common.TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, System.Data.CommandType.StoredProcedure, "ugp_11x5_LiaoNing_save", parms)) > 0 ? true : false;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override bool Delete(int Id)
        {
            string sqlStr = string.Empty;
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@Id", DbType.Double, 4, Id)};
            // string.Format has no placeholders here, so the text is used exactly as written, and
            // the id reaches the statement only through @Id.
            sqlStr = string.Format("DELETE GP_11x5_LiaoNing WHERE Id = @Id");
            // ExecuteNonQuery gives the affected-row count. It is 1 when a row with that Id
            // existed and was removed, and 0 when none matched, which returns false.
            return Lottery.Common.TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, System.Data.CommandType.Text, sqlStr, parms)) > 0 ? true : false;
        }

        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="key"></param>
        /// <returns>实例对象</returns>
        public override GP11x5Info_LiaoNing Get<TKey>(TKey key)
        {
            // Stays null when no row has the key, so callers must check the result for null.
            GP11x5Info_LiaoNing info = null;
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@Id", DbType.Double, 4, key)};
            // Id is unique per row, so TOP 1 returns at most one row. The reader is released by
            // the using block even if mapping throws.
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, System.Data.CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_LiaoNing] WHERE [Id]= @Id", parms))
            {
                if (dr.Read())
                {
                    // The reader overload of LoadEntity looks columns up by name, so this SELECT
                    // has to keep all nine columns it lists.
                    info = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return info;
        }

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <returns></returns>
        public override IList<GP11x5Info_LiaoNing> ToList()
        {
            // The list is created before the query, so an empty table or a null DataTable gives an
            // empty list, never null.
            IList<GP11x5Info_LiaoNing> InfoList = new List<GP11x5Info_LiaoNing>();
            // Reads the whole table with no filter, oldest term first.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_LiaoNing] ORDER BY [Term] asc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not read in this loop, so they keep whatever a new
                        // entity starts with.
                        GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                        info.Term = Lottery.Common.TypeConverter.ObjectToInt(dr["Term"]);
                        info.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        info.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        info.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        info.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        info.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        info.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        // The codes keep their column order and are not sorted. For example,
                        // OpenCode1..5 of 3, 7, 1, 11, 5 give the list [3, 7, 1, 11, 5].
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        InfoList.Add(info);
                    }
                }
                dt.Dispose();
            }
            return InfoList;
        }

        #region 私有方法

        /// <summary>
        /// 读取数据行回数据实体
        /// </summary>
        /// <returns>实体</returns>
        protected override GP11x5Info_LiaoNing LoadEntity(DataRow dr)
        {
            // Maps the same nine columns as the reader overload below, for callers that hold a
            // DataRow.
            GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
            info.Id = Lottery.Common.TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 throws on a DBNull Term, unlike the TypeConverter calls around it,
            // so a row without a term fails here.
            info.Term = Convert.ToInt64(dr["Term"]);
            info.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode1"]);
            info.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode2"]);
            info.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode3"]);
            info.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode4"]);
            info.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // DateTime.MinValue is passed as the fallback for an open or add time that cannot be
            // converted.
            info.OpenTime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            info.Addtime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return info;
        }

        /// <summary>
        /// 读取数据行回数据实体
        /// </summary>
        /// <returns>实体</returns>
        protected override GP11x5Info_LiaoNing LoadEntity(IDataReader reader)
        {
            // Used by Get. It reads every column by name, so any query passed in must select Id,
            // Term, the five codes, OpenTime and Addtime.
            GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
            info.Id = Lottery.Common.TypeConverter.ObjectToInt(reader["Id"]);
            info.Term = Convert.ToInt64(reader["Term"]);
            info.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode1"]);
            info.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode2"]);
            info.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode3"]);
            info.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode4"]);
            info.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode5"]);
            info.OpenTime = Lottery.Common.TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            info.Addtime = Lottery.Common.TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return info;
        }
        #endregion 私有方法

        #region 抓取开奖代码

        /// <summary>
        /// 获取最近一期开奖的期号(自动抓取开奖数据用)
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Stays null when the table is empty, which tells the caller no draw has been stored
            // yet.
            LotteryOpenCode info = null;
            // The newest row is chosen by highest Term, not by latest OpenTime, so Term order must
            // follow draw order for this to be right.
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, System.Data.CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_LiaoNing] ORDER BY [Term] DESC"))
            {
                if (dr.Read())
                {
                    info = new LotteryOpenCode();
                    // As in LoadEntity, Convert.ToInt64 throws if Term is DBNull.
                    info.Term = Convert.ToInt64(dr["Term"]);
                    info.OpenTime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
                    info.Addtime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
                }
                // Closing here ends the reader before the using block disposes it.
                dr.Close();
            }
            return info;
        }
        #endregion

        #region 走势查询

        /// <summary>
        /// 首页走势图，应期和最近两期
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_LiaoNing> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows, newest first.
            IList<GP11x5Info_LiaoNing> list = new List<GP11x5Info_LiaoNing>();
            // Takes the requested term and the term before it. With terms 101, 102 and 103 stored,
            // passing 103 returns 103 then 102, and passing 104 returns the same two rows because
            // the comparison is <=.
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_LiaoNing] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
					DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
					DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,term)
			};
            // sp_executesql is called as a stored procedure with the statement, the declaration
            // list and the @qi value as its three parameters.
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, System.Data.CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                    info.Term = Lottery.Common.TypeConverter.ObjectToInt(dr["Term"]);
                    info.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode1"]);
                    info.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode2"]);
                    info.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode3"]);
                    info.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode4"]);
                    info.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode5"]);
                    // This overload of ObjectToDateTime takes no fallback, unlike the MinValue
                    // default used in LoadEntity.
                    info.OpenTime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["OpenTime"]);
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    list.Add(info);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 20期或50期遗漏
         /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_LiaoNing> GetListToEnd(long term, LotterySearchField fields)
        {
            // Has no row limit: every term from the given one onward is returned, oldest first, so
            // the result grows with the table.
            IList<GP11x5Info_LiaoNing> list = new List<GP11x5Info_LiaoNing>();
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_LiaoNing] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
					DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
					DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,term)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, System.Data.CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                    info.Term = TypeConverter.ObjectToInt(dr["Term"]);
                    info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                    info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                    info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                    info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                    info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                    // OpenTime is not selected here, so it is left unset on each entity.
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    list.Add(info);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 走势图，近30期或500期遗漏
         /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_LiaoNing> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_LiaoNing> list = new List<GP11x5Info_LiaoNing>();
            int numRepeat = fields == null ? 0 : fields.NumRepeat;
            string condition = ""; //条件
            // A top of 0 means no TOP clause is added. That happens when fields is null, leaving
            // every row with Term >= term and OpenCode1 > -1.
            int top = 0;
            if (fields != null)
            {
                // Year takes precedence over a term range. For example, Year 15 adds "Term between
                // 15000 and 16000". BETWEEN includes both ends, so both 15000 and 16000 can match.
                if (fields.Year > 0)
                {
                    condition += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back onto the caller's fields object, so after the call
                    // the caller sees 1500 there.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when both bounds are positive. A range with one bound missing
                    // falls through to the Record default below.
                    condition += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year or range given, a zero Record falls back to the 30 most recent
                    // rows. A non-zero Record is kept as passed, and a negative one ends up adding
                    // no TOP clause.
                    fields.Record = 30;
                }
                // top always reflects Record after the defaults above, including the 1500 forced
                // by a year or range filter.
                top = fields.Record;
            }
            string topStr = "";
            if (top > 0)
                topStr = " top (" + top.ToString() + ")";

            // Rows with OpenCode1 of -1 or lower are left out. The extra condition is appended
            // after the @qi test, and ordering by Term descending makes TOP keep the highest
            // terms. For example, Record 30 with term 100 returns the 30 highest terms at or above
            // 100.
            string sqlStr = @"SELECT " + topStr + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_LiaoNing] WHERE " +
                " OpenCode1 > -1 and [Term]>=@qi " + condition + " ORDER BY [Term] DESC";
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 2000, sqlStr),
					DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
					DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,term)
			};
            // Unlike the reader-based methods, the rows are loaded into a DataTable first, then
            // mapped.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, System.Data.CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null or empty table leaves the list empty rather than null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                        info.Term = TypeConverter.ObjectToInt(dr["Term"]);
                        info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        list.Add(info);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        public IList<GP11x5Info_LiaoNing> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows, oldest first: the requested term and the one after it.
            // With 101 to 103 stored, passing 102 gives 102 then 103, and passing 103 gives only
            // 103.
            IList<GP11x5Info_LiaoNing> list = new List<GP11x5Info_LiaoNing>();
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_LiaoNing] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
					DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
					DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, System.Data.CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                    info.Term = TypeConverter.ObjectToInt(dr["Term"]);
                    info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                    info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                    info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                    info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                    info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    list.Add(info);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期查询当天数据(投注情况页面用)
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<GP11x5Info_LiaoNing> ToListByYear(DateTime SearchTime)
        {
            // The search window runs from midnight of SearchTime's day to midnight of the next
            // day. For example, SearchTime at 15:30 gives 00:00 that day to 00:00 the following
            // day.
            DateTime StartDay = SearchTime.Date;
            DateTime EndDay = SearchTime.AddDays(1).Date;

            string sqlStr = "";
            IList<GP11x5Info_LiaoNing> InfoList = new List<GP11x5Info_LiaoNing>();
            // Rows are matched on OpenTime against the two bounds with strict comparisons and
            // returned in ascending term order.
            sqlStr = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_LiaoNing]" +
                     " WHERE [OpenTime]>@StartDay AND [Opentime]<@EndDay ORDER BY [Term] asc";
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@StartDay", DbType.DateTime, 8, StartDay),
					DbHelper.MakeInParam(this.InterfaceId, "@EndDay", DbType.DateTime, 8, EndDay)
			};
            // The window bounds travel as DateTime parameters, not as text in the SQL.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, System.Data.CommandType.Text, sqlStr, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // As in ToList, Id and Addtime are not filled in for these rows.
                        GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                        info.Term = Lottery.Common.TypeConverter.ObjectToInt(dr["Term"]);
                        info.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        info.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        info.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        info.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        info.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        info.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        InfoList.Add(info);
                    }
                }
                dt.Dispose();
            }
            return InfoList;

        }

        public IList<GP11x5Info_LiaoNing> GetListByDate(DateTime Date)
        {
            DateTime StartDay = Date.Date;
            // The end bound is one second before the next midnight, and both comparisons below are
            // inclusive. For example, a Date at 15:30 covers 00:00:00 to 23:59:59 of that day.
            DateTime EndDay = Date.Date.AddDays(1).AddSeconds(-1);

            string sqlStr = "";
            IList<GP11x5Info_LiaoNing> InfoList = new List<GP11x5Info_LiaoNing>();
            // Rows are returned in ascending term order, so the day's draws come back in sequence.
            sqlStr = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_LiaoNing]" +
                     " WHERE [OpenTime]>=@StartDay AND [Opentime]<=@EndDay ORDER BY [Term] asc";
            DbParameter[] parms = new DbParameter[]{
					DbHelper.MakeInParam(this.InterfaceId, "@StartDay", DbType.DateTime, 8, StartDay),
					DbHelper.MakeInParam(this.InterfaceId, "@EndDay", DbType.DateTime, 8, EndDay)
			};
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, System.Data.CommandType.Text, sqlStr, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_LiaoNing info = new GP11x5Info_LiaoNing();
                        // Unlike ToListByYear, this also fills Id, while Addtime is still left
                        // unread.
                        info.Id = TypeConverter.ObjectToInt(dr["Id"]);
                        info.Term = TypeConverter.ObjectToInt(dr["Term"]);
                        info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        info.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        // Builds the OpenCode list from the five codes in column order, the same
                        // way the other list methods do.
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        InfoList.Add(info);
                    }
                }
                dt.Dispose();
            }
            return InfoList;
        }
        #endregion 
    
    }
}
