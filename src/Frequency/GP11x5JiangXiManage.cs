/*
 * Reads and writes draw records in the GP_11x5_JiangXi table, where each row holds a term number,
 * five drawn codes, an open time and an add time. Every database call goes through DbHelper with
 * the InterfaceId given to the constructor, which is the only state the methods share. Saving goes
 * through the stored procedure ugp_11x5_JiangXi_save. The lookups and range queries run inline
 * SQL, some directly and some wrapped in dbo.sp_executesql with a typed @qi parameter. They map
 * each row into GP11x5Info_JiangXi and copy the five codes into its OpenCode list in draw order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Lottery.Entity;
using Lottery.Interface;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery;
using Lottery.Data.SqlServer;
using Lottery.Common;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency 
{
    /// <summary>
    /// 11选5数据访问类
    /// </summary>
    public partial class GP11x5JiangXiManage : Repository<GP11x5Info_JiangXi>, I11x5JiangXiService
    {
        # region 构造函数
        /// <summary>
        /// The interfaceId is handed to the base repository, and every DbHelper call in this class
        /// passes this.InterfaceId back, so it decides which database all the queries below reach.
        /// </summary>
        public GP11x5JiangXiManage(string interfaceId)
            : base(interfaceId)
        { }
        # endregion

        # region 基础方法===========================================
        /// <summary>
        /// 创建数据实体
        /// </summary>
        /// <param name="entity">11xxxx赛事实体</param>
        /// <returns>创建数量</returns>
        public override bool Save(GP11x5Info_JiangXi entity)
        {
            // The nine parameter names must match what ugp_11x5_JiangXi_save declares. Renaming or
            // dropping one here breaks the procedure call, not this compile.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                 DbHelper.MakeInParam(this.InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
			};

            // The procedure's scalar result is converted with TypeConverter.ObjectToInt and only a
            // value above zero counts as success. A null result or a non-numeric one is treated as
            // a failed save through that conversion.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "ugp_11x5_JiangXi_save", parameters)) > 0);
        }
        /// <summary>
        /// 根据编号删除数据实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>数量</returns>
        public override bool Delete(int Id)
        {
            // The SQL string is fixed. string.Format is called with no arguments, so the text
            // passes through unchanged and the Id travels only as the @Id parameter.
            string strSql = string.Empty;
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@Id",DbType.Double,4,Id)
			};
            strSql = string.Format("DELETE GP_11x5_JiangXi WHERE Id = @Id");

            // ExecuteNonQuery reports the affected row count, so the method returns true when at
            // least one row with that Id was deleted and false when none matched.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, strSql, parameters)) > 0);
        }

        /// <summary>
        /// 根据编号获取数据实体
        /// </summary>
        /// <param name="key">11xxxx赛事编号</param>
        /// <returns>实体</returns>
        public override GP11x5Info_JiangXi Get<TKey>(TKey key)
        {
            GP11x5Info_JiangXi entity = null;
            // TOP 1 on [Id] yields at most one row. The column list must include every column
            // LoadEntity(IDataReader) reads, or that indexer lookup fails at run time.
            string strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangXi] WHERE [Id]= @Id";

            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@Id",DbType.Double,4,key)
			};
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, strSql, parameters))
            {
                // When no row has this Id, Read returns false, entity stays null and the caller
                // gets null rather than an empty object.
                if (rdr.Read())
                {
                    // LoadEntity fills Id, Term, the five codes and both times, but it does not
                    // build the OpenCode list. Callers of Get therefore see OpenCode in whatever
                    // state the entity's own initialiser leaves it.
                    entity = this.LoadEntity(rdr);
                }
                rdr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// 获取全部数据实体集
        /// </summary>
        /// <returns>赛事实体集</returns>
        public override IList<GP11x5Info_JiangXi> ToList()
        {
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();
            // This reads the whole table ordered by ascending term with no paging, so the result
            // size grows with the table. It uses the DbHelper overload without a CommandType.
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangXi] ORDER BY [Term] asc";
            using (DataTable dataSource = DbHelper.ExecuteDatatable(this.InterfaceId, strSql))
            {
                // A null table or an empty one both fall through to returning the empty list
                // created above, so callers never receive null from this method.
                if (dataSource != null && dataSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSource.Rows)
                    {
                        // Only the term, the codes and OpenTime are mapped here. Id and Addtime
                        // are selected but left at their defaults on the returned entities.
                        GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        // OpenCode is a fresh list built from OpenCode1..5 in that order, so index
                        // 0 is the first drawn code. Later edits to the list do not change the
                        // individual OpenCode fields.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dataSource.Dispose();
            }
            return list;
        }

        # endregion

        # region 非基础方法===================

        /// <summary>
        /// 将读取器数据赋予11xxxx实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override GP11x5Info_JiangXi LoadEntity(DataRow dr)
        {
            // This overload reads the same columns as the IDataReader overload below. A column
            // added to one must be added to the other to keep both mappings in step.
            GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Term goes through Convert.ToInt64 rather than TypeConverter. A DBNull term throws an
            // InvalidCastException instead of falling back to a default the way the code columns
            // do.
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // A null or unparsable OpenTime or Addtime becomes DateTime.MinValue, so callers can
            // test for that value to spot a missing time.
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// 将读取器数据赋予11xxxx实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override GP11x5Info_JiangXi LoadEntity(IDataReader reader)
        {
            // This is the reader-based twin of the DataRow mapping above and has the same rules:
            // Convert.ToInt64 for Term, and DateTime.MinValue for missing times. Get is the method
            // in this class that uses it.
            GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi();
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
        # endregion

        #region 业务实现
        /// <summary>
        /// 采集专用，获取最新的期号及开奖时间
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            // Ordering by [Term] DESC with TOP 1 returns the highest term, not the newest
            // OpenTime. Only the term and the two times are fetched, because the caller needs just
            // the latest issue and when it opened.
            string strSql = " SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_JiangXi] ORDER BY [Term] DESC";

            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, strSql))
            {
                if (rdr.Read())
                {
                    // Only Term, OpenTime and Addtime are set on the LotteryOpenCode. When the
                    // table is empty, Read is false and the method returns null.
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(rdr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(rdr["Addtime"], DateTime.MinValue)
                    };
                }
                rdr.Close();
            }
            return entity;
        }

        /// <summary>
        /// 根据期数得到前一个期开奖数据
        /// 读取2条数据。
        /// 历史开奖
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<GP11x5Info_JiangXi> ToListForTrend(long term, LotterySearchField fields)
        {
            // The statement is run through dbo.sp_executesql. @statement holds the SQL text,
            // @params declares "@qi int", and @qi carries the term, so the term is bound as a
            // parameter rather than spliced into the text.
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();

            // 一次读取二条记录，针对遗漏值计算
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_JiangXi] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
			};

            // The query takes rows with Term <= term in descending order, capped at two. If term T
            // exists the list is [T, the term before T]. If T is missing it is the two nearest
            // earlier terms, and at the very first term it holds one entry.
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // Rows come back newest first, so list[0] is the requested term and list[1] is the
                // earlier one. The missing-value logic that uses this pair depends on that order.
                while (rdr.Read())
                {
                    GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(rdr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(rdr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"]),
                    };
                    // Each entity gets its own OpenCode list in draw order, the same as ToList
                    // builds. Id and Addtime are not read in this query.
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }
                rdr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 大于等于这个期数
        /// 
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_JiangXi> GetListToEnd(long term, LotterySearchField fields)
        {
            // The fields argument is never read, so every row from term onward comes back with no
            // cap. The result is in ascending term order, the opposite of the
            // TrendChartSearchField overload.
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();

            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiangXi] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
			};

            // The query is run the same way as ToListForTrend through sp_executesql with @qi.
            // OpenTime is not selected here, so the returned entities keep the default open time.
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (rdr.Read())
                {
                    GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(rdr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(rdr["OpenCode5"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }
                rdr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 大于等于这个期数
        /// 
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_JiangXi> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();

            // NumRepeat is read from fields but nothing below uses it. When fields is null the
            // method skips the filtering block entirely.
            int NumRepeat = fields == null ? 0 : fields.NumRepeat;
            string sWhere = "";
            int record = 0;
            // The options are checked in a fixed order: a year wins over a term range, and a term
            // range wins over a plain record count. Each of the first two branches overwrites
            // fields.Record with 1500. The caller's object is changed, and later reads of
            // fields.Record will see 1500.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // A year is turned into a term range by multiplying by 1000. For example, Year
                    // 2015 gives "and Term between 2015000 and 2016000", so this relies on terms
                    // being the year followed by three digits.
                    sWhere = sWhere + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // The explicit range is used only when StartTerm and EndTerm are both
                    // positive. If only one is set, the code falls through to the record-count
                    // branch.
                    sWhere = sWhere + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // When neither a year nor a range is given and the caller left Record at 0,
                    // the default is the 30 most recent rows. A nonzero Record supplied by the
                    // caller is kept as it is.
                    fields.Record = 30;
                }
                record = fields.Record;
            }

            string strTop = "";
            // When record is 0, which happens only when fields is null, no TOP clause is added and
            // every matching row is returned.
            if (record > 0)
                strTop = " top (" + record.ToString() + ")";

            // The year or range text is appended straight into the statement, while the term still
            // goes in as @qi. "OpenCode1 > -1" drops rows whose first code is -1. With DESC plus
            // TOP, the capped result is the most recent terms at or above term, listed newest
            // first.
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,2000,"SELECT "+strTop+" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiangXi] WHERE  OpenCode1 > -1 and [Term]>=@qi "+sWhere+" ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
			};

            using (DataTable dataSource = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dataSource != null && dataSource.Rows.Count > 0)
                {
                    // Only the term and the five codes are mapped. Id, OpenTime and Addtime stay
                    // at their defaults on these trend entities.
                    foreach (DataRow dr in dataSource.Rows)
                    {
                        GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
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
                dataSource.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 历史开奖走势
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_JiangXi> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // This mirrors ToListForTrend but looks forward. It takes Term >= term in ascending
            // order, capped at two, so for term T the list is [T, the term after T], or a single
            // entry when T is the latest.
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();

            // 一次读取二条记录，针对遗漏值计算
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiangXi] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
			};

            // As in the other sp_executesql calls, @params must keep declaring @qi, because the
            // statement text refers to it. The fields argument is not used.
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (rdr.Read())
                {
                    GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(rdr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(rdr["OpenCode5"])
                    };
                    // The OpenCode list is rebuilt from the five scalar fields in draw order, as
                    // every other query method here does.
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }
                rdr.Dispose();
            }
            return list;
        }


        /// <summary>
        /// 根据年份查询开奖信息
        /// </summary>
        /// <returns></returns>
        public IList<GP11x5Info_JiangXi> ToListByYear(DateTime SearchTime)
        {
            // Despite the method name, the window is a single calendar day. StartTime is midnight
            // of SearchTime's date, and EndTime is midnight of the next day.
            DateTime StartTime = SearchTime.Date;
            DateTime EndTime = SearchTime.AddDays(1).Date;
            // Both comparisons are strict, so a draw stamped exactly at midnight at the start of
            // the day is left out. GetListByDate below includes that instant by using >=.
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangXi] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@StartTime",DbType.DateTime,8,StartTime),
                DbHelper.MakeInParam(this.InterfaceId,"@EndTime",DbType.DateTime,8,EndTime)
			};
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();
            using (DataTable dataSource = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, strSql, parameters))
            {
                if (dataSource != null && dataSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSource.Rows)
                    {
                        // Id and Addtime are selected by the SQL but not mapped. Only the term,
                        // the codes and the open time reach the caller.
                        GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dataSource.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期查询出开奖信息
        /// </summary>
        /// <returns></returns>
        public IList<GP11x5Info_JiangXi> GetListByDate(DateTime Date)
        {
            DateTime StartDate = Date.Date;
            // The end bound is the last second of the day: midnight of the next day minus one
            // second, for example 23:59:59. Together with >= and <=, this covers the whole day
            // from midnight onward.
            DateTime EndDate = Date.Date.AddDays(1);
            EndDate = EndDate.AddSeconds(-1);
            // Results are ordered by term, not by open time. Within one day both should normally
            // rise together, but the ordering a caller sees comes from [Term].
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangXi] WHERE [OpenTime]>=@StartDate AND [Opentime]<=@EndDate ORDER BY [Term] asc";
            DbParameter[] parameters = { 
				DbHelper.MakeInParam(this.InterfaceId,"@StartDate",DbType.DateTime,8,StartDate),
                DbHelper.MakeInParam(this.InterfaceId,"@EndDate",DbType.DateTime,8,EndDate)
			};
            IList<GP11x5Info_JiangXi> list = new List<GP11x5Info_JiangXi>();
            using (DataTable dataSource = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, strSql, parameters))
            {
                if (dataSource != null && dataSource.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSource.Rows)
                    {
                        // Unlike ToListByYear, this mapping also copies Id, so callers can pass
                        // those entities on to Get or Delete. Addtime is still left unset.
                        GP11x5Info_JiangXi entity = new GP11x5Info_JiangXi
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dataSource.Dispose();
            }
            return list;
        }
        #endregion
    }
}
