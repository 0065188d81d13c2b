/*
 * Reads and writes draw records in the GP_QYH_ShanDong table, where each row holds an Id, a term
 * number, five open codes and two timestamps. Save calls a stored procedure, while Delete and Get
 * work by Id and the list methods query by term or by calendar day. Every DbHelper call receives
 * the InterfaceId passed to the constructor. Most term-based queries run through sp_executesql, so
 * the term is bound as @qi rather than pasted into the SQL text. Each list method copies the five
 * code columns, in order, into the entity's OpenCode list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for GP_QYH_ShanDong rows. It overrides the generic Save, Delete, Get, ToList and
    /// LoadEntity members and adds the query methods of IQYHShanDongService.
    /// </summary>
    public class QYHShanDongManage : Repository<QYHInfo_ShanDong>, IQYHShanDongService
    {

        /// <summary>
        /// The interfaceId is handed to the base Repository and comes back as InterfaceId, which is
        /// the first argument of every DbHelper call in this class.
        /// </summary>
        public QYHShanDongManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends the term, the five codes and both times to the stored procedure
        /// ugp_QYH_ShanDong_save. No Id is passed, so the procedure gets no Id to match on.
        /// </summary>
        public override bool Save(QYHInfo_ShanDong entity)
        {
            DbParameter[] parms = {
					DbHelper.MakeInParam(InterfaceId,"@Term", DbType.AnsiString, 8, entity.Term),					
					DbHelper.MakeInParam(InterfaceId,"@OpenCode1", DbType.Double, 4, entity.OpenCode1),					
					DbHelper.MakeInParam(InterfaceId,"@OpenCode2", DbType.Double, 4, entity.OpenCode2),					
					DbHelper.MakeInParam(InterfaceId,"@OpenCode3", DbType.Double, 4, entity.OpenCode3),					
					DbHelper.MakeInParam(InterfaceId,"@OpenCode4", DbType.Double, 4, entity.OpenCode4),					
					DbHelper.MakeInParam(InterfaceId,"@OpenCode5", DbType.Double, 4, entity.OpenCode5),					
					DbHelper.MakeInParam(InterfaceId,"@OpenTime", DbType.Currency, 8, entity.OpenTime),					
					DbHelper.MakeInParam(InterfaceId,"@Addtime", DbType.Currency, 8, entity.Addtime)					
					};
            // The procedure's single scalar result is converted to an int. Only a value above zero
            // counts as success.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId,CommandType.StoredProcedure, "ugp_QYH_ShanDong_save", parms)) > 0;
        }

        public override bool Delete(int Id)
        {
            string sql = string.Empty;
            DbParameter[] parms = new DbParameter[]	{
					DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double,4,Id)
                }; 
            sql = string.Format("DELETE GP_QYH_ShanDong WHERE Id = @Id");
            // ExecuteNonQuery returns the affected row count, so an Id with no matching row gives
            // 0 and the method returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId,CommandType.Text, sql, parms)) > 0;
        }

        /// <summary>
        /// Looks up one row by Id and maps it through the IDataReader overload of LoadEntity. It
        /// returns null when no row matches.
        /// </summary>
        public override QYHInfo_ShanDong Get<TKey>(TKey key)
        {
            QYHInfo_ShanDong entity = null;
            DbParameter[] parms = new DbParameter[]	{ DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double,4, key) }; 
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId,CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_QYH_ShanDong] WHERE [Id]= @Id", parms))
            {
                // Only the first row is read. Because of TOP 1, at most one row can come back
                // anyway.
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Loads the whole table in ascending term order. This mapping fills Term, the five codes
        /// and OpenTime, but leaves Id and Addtime at their defaults.
        /// </summary>
        public override IList<QYHInfo_ShanDong> ToList()
        {
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_QYH_ShanDong] ORDER BY [Term] asc";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,sql))
            {

                if (dt != null)
                {
                    // An empty or null table skips the loop, so the caller gets an empty list and
                    // never null.
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            QYHInfo_ShanDong item = new QYHInfo_ShanDong()
                            {
                                Term = Convert.ToInt64(dr["Term"]),
                                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                                OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                                OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                            };
                            // OpenCode mirrors the five columns in column order. For example,
                            // codes 3, 7, 1, 9 and 5 give the list [3, 7, 1, 9, 5].
                            item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                            list.Add(item);
                        }
                    }
                    dt.Dispose();
                }
            }
            return list;
        }

        /// <summary>
        /// Maps every column of a DataRow, including Id and Addtime. DateTime.MinValue is passed as
        /// the fallback for both time columns. The OpenCode list is not filled here.
        /// </summary>
        protected override QYHInfo_ShanDong LoadEntity(DataRow dr)
        {
            QYHInfo_ShanDong entity = new QYHInfo_ShanDong();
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
        /// Does the same mapping as the DataRow overload, but for a live reader. Get relies on it,
        /// and it does not fill the OpenCode list either.
        /// </summary>
        protected override QYHInfo_ShanDong LoadEntity(IDataReader reader)
        {
            QYHInfo_ShanDong entity = new QYHInfo_ShanDong();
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
        /// Returns only the term, open time and add time of the row with the highest term, and no
        /// codes. It returns null when the table is empty.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            string sql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_QYH_ShanDong] ORDER BY [Term] DESC";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId,CommandType.Text, sql))
            {
                if (dr.Read())
                {
                    // Both times fall back to DateTime.MinValue when the column cannot be
                    // converted.
                    entity = new LotteryOpenCode() { Term = Convert.ToInt64(dr["Term"]), OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue), Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue) };
                }
                dr.Close();
            }
            return entity;
        }

        /// <summary>
        /// Returns at most two rows with a term at or below the given one, newest first. For term
        /// 1001 with rows 999, 1000 and 1001 present, the result is [1001, 1000]. If 1001 is
        /// missing, the result is [1000, 999].
        /// </summary>
        public IList<QYHInfo_ShanDong> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();
            
            // sp_executesql takes the statement text, a declaration of its parameters, and then
            // the parameter values by name. Here @qi is declared as bigint.
            DbParameter[] parms = {
					DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_QYH_ShanDong] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
					DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi bigint"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.AnsiString,11,term)
					};           
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // The reader is drained completely, which yields zero, one or two items.
                while (dr.Read())
                {
                    QYHInfo_ShanDong item = new QYHInfo_ShanDong()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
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
        /// Returns every row from the given term onward in ascending order. OpenTime is not
        /// selected, so it stays at its default.
        /// </summary>
        public IList<QYHInfo_ShanDong> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();

            // @qi is declared as int inside the statement, so the term value is bound to an int
            // parameter on the server side.
            DbParameter[] parms = {
					DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_QYH_ShanDong] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
					DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
					};
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    QYHInfo_ShanDong item = new QYHInfo_ShanDong()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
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
        /// Builds trend-chart data newest first. It adds an optional year or term-range filter and
        /// a row cap on top of the base condition that the term is at or above the given one.
        /// </summary>
        public IList<QYHInfo_ShanDong> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();
            int numRepeat = (fields == null) ? 0 : fields.NumRepeat;
            string whereSql = "";
            int record = 0;
            if (fields != null)
            {
                // A year filter takes precedence over a start/end range. Year 15 yields "Term
                // between 15000 and 16000", and BETWEEN includes both ends.
                if (fields.Year > 0)
                {
                    whereSql = whereSql + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back into the caller's fields object, so the caller sees
                    // the cap of 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // The range is used only when both ends are positive. Otherwise control falls
                    // through to the default cap.
                    whereSql = whereSql + " and Term between " + (fields.StartTerm).ToString() + " and " + (fields.EndTerm).ToString() + " ";
                    fields.Record = 1500;
                }

                else if (fields.Record == 0)
                {
                    // With no filter and no Record set, the cap defaults to 30 rows. A nonzero
                    // Record supplied by the caller is kept as is.
                    fields.Record = 30;
                }
                // When fields is null, record stays 0, so no TOP clause is added and every
                // matching row is returned.
                record = fields.Record;
            }
            string top = "";
            // Only a positive record produces a TOP clause. Zero or a negative Record leaves the
            // query uncapped.
            if (record > 0) top = " top (" + record.ToString() + ")";
            // The statement requires OpenCode1 > -1, which drops rows whose first code is
            // negative. Because the sort is descending, TOP keeps the newest terms: with term 0
            // and the default cap, the 30 highest terms are returned.
            DbParameter[] parms = {
					DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 2000, "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_QYH_ShanDong] WHERE  OpenCode1 > -1 and [Term]>=@qi " + whereSql + " ORDER BY [Term] DESC"),
					DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
					};            
            // Unlike the other sp_executesql calls, this one loads the results into a DataTable. A
            // null or empty table gives an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql",parms))
            {

                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            QYHInfo_ShanDong item = new QYHInfo_ShanDong()
                            {
                                Term = Convert.ToInt64(dr["Term"]),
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
            }
            return list;
        }

        /// <summary>
        /// Returns up to two rows at or after the given term in ascending order, which is the term
        /// itself if present and the next one after it. For term 1001 with rows 1001, 1002 and
        /// 1003, the result is [1001, 1002].
        /// </summary>
        public IList<QYHInfo_ShanDong> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();

            DbParameter[] parms = {
					DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_QYH_ShanDong] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
					DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
					};
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A term at or beyond the last stored one yields one item or none.
                while (dr.Read())
                {
                    QYHInfo_ShanDong item = new QYHInfo_ShanDong()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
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
        /// Selects the rows whose OpenTime falls within the calendar day of SearchTime, ordered by
        /// term. The bounds are pasted into the SQL as text in DateTime's default string form. The
        /// lower bound is strict, so a row stamped exactly at midnight is excluded.
        /// </summary>
        public IList<QYHInfo_ShanDong> ToListByYear(DateTime SearchTime)
        {
            DateTime dtStart = SearchTime.Date;
            // For SearchTime at 10:30 on some day, dtStart is 00:00 of that day and dtEnd is 00:00
            // of the following day.
            DateTime dtEnd = SearchTime.AddDays(1).Date;//sql语句搜索使用小于
            string sql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_QYH_ShanDong] WHERE [OpenTime]>'" + dtStart + "' AND [Opentime]<'" + dtEnd + "' ORDER BY [Term] asc";            
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,sql))
            {

                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Id and Addtime are not read here, so they stay at their defaults.
                            // Term goes through ObjectToInt rather than Convert.ToInt64.
                            QYHInfo_ShanDong item = new QYHInfo_ShanDong()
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
            }
            return list;
        }

        /// <summary>
        /// Returns one calendar day's rows, with both bounds inclusive, together with their Id. The
        /// bounds are pasted into the SQL as text, just as in ToListByYear.
        /// </summary>
        public IList<QYHInfo_ShanDong> GetListByDate(DateTime Date)
        {
            DateTime dtStart = Date.Date;
            // For a Date at 15:00, the window runs from 00:00:00 to 23:59:59 of that same day,
            // because one second is subtracted from the next midnight.
            DateTime dtEnd = Date.Date.AddDays(1).AddSeconds(-1);
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_QYH_ShanDong] WHERE [OpenTime]>='" + dtStart + "' AND [Opentime]<='" + dtEnd + "' ORDER BY [Term] asc";
            IList<QYHInfo_ShanDong> list = new List<QYHInfo_ShanDong>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,sql))
            {

                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Addtime is selected by the query but not copied into the entity.
                            QYHInfo_ShanDong item = new QYHInfo_ShanDong()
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
                            item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                            list.Add(item);
                        }
                    }
                    dt.Dispose();
                }
            }
            return list;
        }

    }
}
