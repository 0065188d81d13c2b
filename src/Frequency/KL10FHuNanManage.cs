/*
 * Reads and writes draw records in the GP_KL10F_HuNan table, each holding a term number, eight
 * opening numbers, an open time and an add time, through DbHelper calls that all pass
 * this.InterfaceId. KL10FHuNanManage supplies the Repository overrides (save through a stored
 * procedure, delete, fetch by id, full list, row mapping) plus query methods for collection, trend
 * charts and per-day views. Every list-returning method maps each row itself and then copies the
 * eight numbers, in column order, into the OpenCode list. The LoadEntity mappers used by Get leave
 * that list unset. The term-based trend queries run through sp_executesql with the term bound as
 * @qi.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Lottery.Data;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Data.SqlServer.Frequency;
using Lottery.Common;
using Lottery.Entity.Lottery;
using Lottery.Cache;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 快乐十分、湖南快乐十分 彩种数据管理层
    /// </summary>
    public class KL10FHuNanManage : Repository<KL10FInfo_HuNan>, IKL10FHuNanService
    {
        #region 基本数据管理 - 继承Repository
        /// <summary>
        /// The interface id goes to the base Repository and comes back as InterfaceId, which every
        /// DbHelper call in this class receives.
        /// </summary>
        public KL10FHuNanManage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// Sends the term, the eight numbers and both times to the stored procedure
        /// ugp_KL10F_HuNan_save. entity.Id is neither sent nor updated from the result.
        /// </summary>
        public override bool Save(KL10FInfo_HuNan entity)
        {
            DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId,"@Term", DbType.AnsiString, 8, entity.Term),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode1", DbType.Double, 4, entity.OpenCode1),
				DbHelper.MakeInParam(this.InterfaceId,"@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode4", DbType.Double, 4, entity.OpenCode4),
				DbHelper.MakeInParam(this.InterfaceId,"@OpenCode5", DbType.Double, 4, entity.OpenCode5),
				DbHelper.MakeInParam(this.InterfaceId,"@OpenCode6", DbType.Double, 4, entity.OpenCode6),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode7", DbType.Double, 4, entity.OpenCode7),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode8", DbType.Double, 4, entity.OpenCode8),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                DbHelper.MakeInParam(this.InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
			};
            // The procedure's scalar result is turned into an int, and only a positive value
            // counts as success. For example, a returned 57 gives true and a returned 0 gives
            // false.
            int id = TypeConverter.ObjectToInt(
                DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "ugp_KL10F_HuNan_save", parms));
            return id > 0;
        }

        /// <summary>
        /// Deletes by primary key with a parameterised statement. The result is true only when at
        /// least one row was affected, so an unknown id gives false rather than an error.
        /// </summary>
        public override bool Delete(int Id)
        {
            string commandText = String.Empty;
            DbParameter[] parms = new DbParameter[]{
				DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, Id)
			};
            commandText = string.Format("DELETE GP_KL10F_HuNan WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, commandText, parms)) > 0;
        }

        public override KL10FInfo_HuNan Get<TKey>(TKey key)
        {
            KL10FInfo_HuNan entity = null;
            DbParameter[] parms = new DbParameter[]{
				DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, key)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text,
                "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_HuNan] WHERE [Id]= @Id", parms))
            {
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Returns the whole table ordered by Term ascending. Only Term and the eight numbers are
        /// set; Id, OpenTime and Addtime keep their default values. A null or empty table yields an
        /// empty list, never null.
        /// </summary>
        public override IList<KL10FInfo_HuNan> ToList()
        {
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_HuNan] ORDER BY [Term] asc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KL10FInfo_HuNan info = new KL10FInfo_HuNan()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                        };
                        // The list index follows the column number: index 0 is OpenCode1 and index
                        // 7 is OpenCode8. Code that reads OpenCode by position depends on this
                        // order.
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        lists.Add(info);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// Maps every column of a DataRow, including Id and both times. Term goes through
        /// Convert.ToInt64, which throws on DBNull. The two times are converted with
        /// DateTime.MinValue passed as the fallback.
        /// </summary>
        protected override KL10FInfo_HuNan LoadEntity(DataRow dr)
        {
            KL10FInfo_HuNan entity = new KL10FInfo_HuNan();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
            entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
            entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// 装载一个实体对象
        /// </summary>
        protected override KL10FInfo_HuNan LoadEntity(IDataReader reader)
        {
            // Mirrors the DataRow mapper column for column. A column added to the table must be
            // mapped in both overloads, or Get and DataRow-based loads will disagree.
            KL10FInfo_HuNan entity = new KL10FInfo_HuNan();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            entity.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
            entity.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
            entity.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }
        #endregion

        #region 各种专用方法
        /// <summary>
        /// 获取最近一次记录 - 用于采集服务使用
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // The newest record is chosen by OpenTime, not by Term, and only Term, OpenTime and
            // Addtime are read. An empty table leaves model null, so callers must handle a null
            // result.
            LotteryOpenCode model = null;
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL10F_HuNan] ORDER BY [OpenTime] DESC"))
            {
                if (dr.Read())
                {
                    model = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),
                    };
                }
                dr.Close();
            }
            return model;
        }
        #endregion

        #region 趋势分析
        /// <summary>
        /// 取出2期的数据
        /// </summary>
        /// <returns></returns>
        public IList<KL10FInfo_HuNan> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows with Term at or before the given term, newest first,
            // including OpenTime. For example, with stored terms 98, 99 and 101 and term 100, the
            // result is 99 then 98.
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            // The SQL text and the "@qi int" declaration go to sp_executesql as @statement and
            // @params, so the term is bound as a parameter and not spliced into the text.
            DbParameter[] parms = new DbParameter[]{
                        DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_HuNan] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                        DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    KL10FInfo_HuNan info = new KL10FInfo_HuNan()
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
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                    lists.Add(info);
                }
                dr.Dispose();
            }
            return lists;
        }
        
        /// <summary>
        /// 根据期号，取出指定开奖结果
        /// </summary>
        /// <returns></returns>
        public IList<KL10FInfo_HuNan> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term onward in ascending Term order, with no row
            // limit. OpenTime and Id are not read.
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            DbParameter[] parms = new DbParameter[]{
                        DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_HuNan] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                        DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                        DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    KL10FInfo_HuNan info = new KL10FInfo_HuNan()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                    lists.Add(info);
                }
                dr.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// 根据期号，取出指定开奖结果
        /// </summary>
        /// <returns></returns>
        public IList<KL10FInfo_HuNan> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds the trend-chart query from the search options. The options pick a term window
            // and a row limit, and rows come back newest first.
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            int numRepeat = fields == null ? 0 : fields.NumRepeat;
            string strWhere = "";
            int record = 0;
            // The branches below are exclusive and checked in order: a positive Year wins over a
            // start/end range, and the default limit applies only when neither filter is set.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Year becomes a Term range that is inclusive at both ends. For example, Year
                    // 2015 adds "Term between 2015000 and 2016000". The limit is then raised to
                    // 1500 rows.
                    strWhere += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    fields.Record = 1500;
                }

                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Applies only when Year is not positive and both StartTerm and EndTerm are
                    // positive. The limit is raised to 1500 rows here as well.
                    strWhere += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }

                else if (fields.Record == 0)
                {
                    // With no filter and no explicit Record, the limit defaults to 30. A caller's
                    // nonzero Record is kept as is.
                    fields.Record = 30;
                }

                // The limit is read back after the branches, and those branches write into the
                // caller's fields object. A caller reusing that object will see Record changed,
                // for example to 1500 or 30.
                record = fields.Record;
            }
            string recordTop = "";
            // record stays 0 only when fields is null, and then no TOP clause is added, so every
            // qualifying row is returned.
            if (record > 0)
                recordTop = " top (" + record + ")";
            // Only rows with OpenCode1 above -1 and Term at or after @qi qualify, plus any range
            // from strWhere. Ordering by Term DESC makes TOP keep the newest rows. For example,
            // Record 30 with term 0 returns the latest 30 qualifying draws.
            DbParameter[] parms = new DbParameter[]{
                        DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,2000,"SELECT " + recordTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_HuNan] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strWhere + " ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                        DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4, term)
			};
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {

                        KL10FInfo_HuNan info = new KL10FInfo_HuNan()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        lists.Add(info);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }

        /// <summary>
        /// 取出2期的数据
        /// </summary>
        /// <returns></returns>
        public IList<KL10FInfo_HuNan> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows from the given term onward, oldest first. For example, with
            // stored terms 99, 100, 101 and 102 and term 100, the result is 100 then 101.
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            DbParameter[] parms = new DbParameter[]{
                        DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_HuNan] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                        DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                        DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
						
			};
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    KL10FInfo_HuNan info = new KL10FInfo_HuNan()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                    lists.Add(info);
                }
                dr.Dispose();
            }
            return lists;
        }
        #endregion

        #region 投注区走势图 - 根据日期取数据
        /// <summary>
        /// 根据日期取当天数据
        /// </summary>
        public IList<KL10FInfo_HuNan> ToListByYear(DateTime SearchTime)
        {
            // Covers one calendar day, not a year. The start is the day's midnight. For example,
            // SearchTime at 14:20 gives Start at 00:00 that day and End at 00:00 the next day.
            DateTime Start = SearchTime.Date;
            DateTime End = SearchTime.AddDays(1).Date;
            // Both comparisons are strict, so a draw whose OpenTime is exactly the day's midnight
            // falls outside the window. Rows come back in ascending Term order with OpenTime
            // included.
            string strSQL = @"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_HuNan] WHERE [OpenTime]>@Start AND [Opentime]<@End ORDER BY [Term] asc";
            DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId,"@Start",DbType.DateTime,8,Start),
                DbHelper.MakeInParam(this.InterfaceId,"@End",DbType.DateTime,8,End)
            };
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, strSQL, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {

                        KL10FInfo_HuNan info = new KL10FInfo_HuNan()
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
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        lists.Add(info);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }
        #endregion

        #region 获取一天内的信息
        /// <summary>
        /// 根据某一天获取记录
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<KL10FInfo_HuNan> GetListByDate(DateTime Date)
        {
            // Covers one calendar day with inclusive bounds. End is 23:59:59, so a time in the
            // last fraction of that second is left out, while a draw at exactly midnight is
            // included, unlike ToListByYear.
            DateTime Start = Date.Date;
            DateTime End = Date.Date.AddDays(1).AddSeconds(-1);
            // This per-day query also reads Id. Each result therefore carries its primary key,
            // which Delete accepts.
            string strSQL = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_HuNan] WHERE [OpenTime]>=@Start AND [Opentime]<=@End ORDER BY [Term] asc";
            DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId,"@Start",DbType.DateTime,8,Start),
                DbHelper.MakeInParam(this.InterfaceId,"@End",DbType.DateTime,8,End)
            };
            IList<KL10FInfo_HuNan> lists = new List<KL10FInfo_HuNan>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, strSQL, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KL10FInfo_HuNan info = new KL10FInfo_HuNan()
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
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        lists.Add(info);
                    }
                }
                dt.Dispose();
            }
            return lists;
        }
        #endregion
    }
}
