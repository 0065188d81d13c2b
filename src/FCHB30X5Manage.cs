/*
 * Reads lottery draw records from the DT_FCHB30X5 table and turns each row into an FCHB30X5Info.
 * Each record's five numbered codes are also gathered into its OpenCode list. Four of the queries
 * run through dbo.sp_executesql, passing the SQL text, its inner parameter declaration and the @qi
 * term value as separate parameters, so the term is bound by name. ToList and GetMaxTermInfo run
 * fixed SQL strings. The TrendChartSearchField overload also appends TOP and range clauses built
 * as text. Each method opens and disposes its own reader or table, so calls share nothing except
 * the InterfaceId passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Data;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Interface.Infrastructure.Lottery;
using LotterySearchField = Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository for this draw table that implements IFCHB30X5Service; ToList replaces the base
    /// class's listing with the query and column mapping below.
    /// </summary>
    public class FCHB30X5Manage : Repository<FCHB30X5Info>, IFCHB30X5Service
    {
        /// <summary>
        /// The id goes to the base class, and every DbHelper call in this class passes it back as
        /// this.InterfaceId.
        /// </summary>
        public FCHB30X5Manage(string interfaceId)
            : base(interfaceId)
        { }

        /// <summary>
        /// 获取指定记数走势图数据
        /// </summary>
        /// <param name="term">期号</param>
        /// <param name="fields">查询记录字段参数类</param>
        /// <returns></returns>
        public IList<FCHB30X5Info> ToListForTrend(long term, LotterySearchField.LotterySearchField fields)
        {
            // The list starts empty, so when no row matches the caller gets an empty list, never
            // null.
            IList<FCHB30X5Info> list = new List<FCHB30X5Info>();

            // sp_executesql takes the statement, then the declaration "@qi int", then the value
            // bound to @qi, so term must fit in an int. TOP 2 with Term <= @qi in descending order
            // yields the requested term and the nearest earlier one, newest first. For example,
            // term 1005 with stored terms 1003 and 1005 returns 1005, then 1003.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 200,
                                                           "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB30X5] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
                                  };

            // The reader is read forward once, so the list keeps the order set by the ORDER BY
            // clause.
            using (IDataReader dataReader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dataReader.Read())
                {
                    FCHB30X5Info item = new FCHB30X5Info
                                            {
                                                Term = TypeConverter.ObjectToInt(dataReader["Term"]),

                                                OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                                                OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                                                OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                                                OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                                                OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                                                OpenTime = TypeConverter.ObjectToDateTime(dataReader["Opentime"])
                                            };

                    // OpenCode repeats the five fields in column order 1 to 5, so callers can loop
                    // over the positions.
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };

                    list.Add(item);
                }
                dataReader.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 获取指定开奖记录
        /// </summary>
        /// <param name="term">开始期号，到最新</param>
        /// <param name="fields">查询记录字段参数类</param>
        /// <returns></returns>
        public IList<FCHB30X5Info> GetListToEnd(long term, LotterySearchField.LotterySearchField fields)
        {
            IList<FCHB30X5Info> list = new List<FCHB30X5Info>();

            // Same binding as above but with no TOP: every record from term up to the newest,
            // oldest first. The list is empty when term is above the highest stored term.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 200,
                                                           "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB30X5] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
                                  };

            using (IDataReader dataReader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dataReader.Read())
                {
                    FCHB30X5Info item = new FCHB30X5Info
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["Opentime"])
                    };

                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };

                    list.Add(item);
                }
                dataReader.Dispose();
            }

            return list;
        }


        /// <summary>
        /// 获取指定开奖记录
        /// </summary>
        /// <param name="term">开始期号，到最新</param>
        /// <param name="fields">查询记录字段参数类</param>
        /// <returns></returns>
        public IList<FCHB30X5Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<FCHB30X5Info> list = new List<FCHB30X5Info>();

            // swhere collects extra AND clauses appended after the term lower bound. Record stays
            // 0 when fields is null, which leaves the query without a TOP cap.
            var swhere = "";
            var Record = 0;
            if (fields != null)
            {
                // Year takes precedence over a term range. Year 2016 becomes "Term between 2016000
                // and 2017000", which is inclusive at both ends. This assumes terms are the year
                // times 1000 plus a sequence number.
                if (fields.Year > 0)
                {
                    swhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // This assignment writes into the caller's fields object, so the caller sees
                    // Record = 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when Year is not set and both bounds are positive. BETWEEN
                    // includes both StartTerm and EndTerm, and @qi still applies as a further
                    // lower bound.
                    swhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year or range and no explicit count, the default is the 30 most
                    // recent rows. Any positive Record the caller supplied is kept unchanged.
                    fields.Record = 30;
                }
                Record = fields.Record;
            }

            string top = "";
            // Only a positive Record adds TOP, so a null fields object or a negative Record
            // returns every matching row.
            if (Record > 0)
                top += " top (" + Record.ToString() + ")";

            // OpenCode1 > -1 drops rows whose first code is negative. Because the order is
            // descending, TOP keeps the newest rows. For example, Record 30 with no range gives
            // the 30 latest draws at or after term, newest first.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 2000,
                                                           "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB30X5] WHERE  OpenCode1 > -1 and [Term]>=@qi " + swhere + " ORDER BY [Term] DESC"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
                                  };
            // This overload fills a DataTable instead of streaming a reader. A null or empty table
            // produces an empty list.
            using (System.Data.DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        FCHB30X5Info item = new FCHB30X5Info
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 读取所有数据
        /// </summary>
        /// <returns></returns>
        public override IList<FCHB30X5Info> ToList()
        {
            IList<FCHB30X5Info> list = new List<FCHB30X5Info>();

            // Loads the whole table, oldest term first. This is the only method here that maps the
            // Detail column. A NULL Detail becomes DBNull's ToString text rather than null.
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime],[Detail] FROM [DT_FCHB30X5] ORDER BY [Term] ASC";

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        FCHB30X5Info item = new FCHB30X5Info
                                                {
                                                    Term = TypeConverter.ObjectToInt(dr["Term"]), 
                                                    OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]), 
                                                    OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]), 
                                                    OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                                    OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                                                    OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]), Detail = dr["Detail"].ToString(),
                                                    OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                                                };
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取指定期号和
        /// </summary>
        /// <param name="term">开始期号</param>
        /// <param name="fields">查询记录字段参数类</param>
        /// <returns></returns>
        public IList<FCHB30X5Info> ToListForNextTrend(long term, LotterySearchField.LotterySearchField fields)
        {
            IList<FCHB30X5Info> list = new List<FCHB30X5Info>();

            // Mirror of ToListForTrend: TOP 2 with Term >= @qi in ascending order returns the
            // requested term and the next later one, oldest first. For example, term 1005 with
            // stored terms 1005 and 1007 returns 1005, then 1007.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64, 400,
                                                           "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB30X5] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4, term)
                                  };

            // Rows arrive in ascending term order, so index 0 holds the starting term when it
            // exists.
            using (IDataReader dataReader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dataReader.Read())
                {
                    FCHB30X5Info item = new FCHB30X5Info
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["Opentime"])
                    };

                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };

                    list.Add(item);
                }
                dataReader.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Fetches the single record with the highest Term, or null when the table has no rows.
        /// Callers must check for null before using the result.
        /// </summary>
        public FCHB30X5Info GetMaxTermInfo()
        {
            IList<FCHB30X5Info> list = new List<FCHB30X5Info>();

            // The query selects [OpenTime], but the mapping below reads "Opentime". DataRow column
            // lookup falls back to a case-insensitive match, so both names find the same column.
            string strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [DT_FCHB30X5] ORDER BY [Term] desc";

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        FCHB30X5Info item = new FCHB30X5Info
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            // TOP 1 limits the list to at most one row. The list is used only to hand back that
            // row or null.
            return list.Count > 0 ? list[0] : null;
        }
    }
}
