/*
 * Reads and writes draw records in the GP_KL8_BeiJing table, passing base.InterfaceId to every
 * DbHelper call. Reads come in four shapes: one row by Id through LoadEntity, the header of the
 * highest term for a catch job, term-ordered lists for a one-day OpenTime window, and a short
 * window of terms ending at a given term for trend charts. The list methods map columns inline and
 * also build the OpenCode list from OpenCode1 to OpenCode21. Writes are Delete by Id and Save,
 * which hands every field to a stored procedure. Apart from InterfaceId no state is shared, and
 * each method opens and disposes its own reader, so calls need no particular order.
 */
namespace Lottery.Data.SqlServer.Frequency
{
    using Lottery.Common;
    using Lottery.Data;
    using Lottery.Entity;
    using Lottery.Entity.Lottery;
    using Lottery.Entity.Lottery.Frequency;
    using Lottery.Entity.Lottery.LotterySearchField;
    using Lottery.Interface;
    using Lottery.Interface.Infrastructure.Lottery.Frequency;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Repository for KL8Info_BeiJing rows. It overrides the base Delete, Get, Save and both
    /// LoadEntity overloads, and adds the list and catch queries that IKL8BeiJingService expects.
    /// </summary>
    public class KL8BeiJingManage : Repository<KL8Info_BeiJing>, IKL8BeiJingService, IRepository<KL8Info_BeiJing>
    {
        /// <summary>
        /// The interfaceId goes to the base class and comes back as base.InterfaceId in every query
        /// below, so one instance always talks to the same configured source.
        /// </summary>
        public KL8BeiJingManage(string interfaceId) : base(interfaceId)
        {
        }

        public override bool Delete(int Id)
        {
            string cmdText = string.Empty;
            // The Id is bound as a parameter rather than written into the SQL text.
            DbParameter[] dparams = new DbParameter[] { DbHelper.MakeInParam(base.InterfaceId, "@Id", DbType.Double, 4, Id) };
            // The format string has no placeholders and the argument array is empty, so
            // string.Format returns the text unchanged.
            cmdText = string.Format("DELETE GP_KL8_BeiJing WHERE Id = @Id", new object[0]);
            // Returns true when at least one row was deleted. An Id that matches no row gives an
            // affected count of 0, and the result is false rather than an exception.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(base.InterfaceId, CommandType.Text, cmdText, dparams)) > 0);
        }

        public override KL8Info_BeiJing Get<TKey>(TKey key)
        {
            KL8Info_BeiJing info = null;
            DbParameter[] dparams = new DbParameter[] { DbHelper.MakeInParam(base.InterfaceId, "@Id", DbType.Double, 4, key) };
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1  [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenCode11],[OpenCode12],[OpenCode13],[OpenCode14],[OpenCode15],[OpenCode16],[OpenCode17],[OpenCode18],[OpenCode19],[OpenCode20],[OpenCode21],[OpenTime],[Addtime] FROM [GP_KL8_BeiJing] WHERE [Id]= @Id", dparams))
            {
                // Only the first row is read; TOP 1 already limits the result to one row.
                if (reader.Read())
                {
                    // The reader is on a row at this point, which LoadEntity(IDataReader) requires
                    // because it reads columns by name from the current row.
                    info = this.LoadEntity(reader);
                }
                reader.Dispose();
            }
            return info;
        }

        /// <summary>
        /// Returns only Term, OpenTime and Addtime of the row with the highest Term, and null when
        /// the table is empty. The open codes are not selected, so callers can compare the stored
        /// term and time but not the drawn numbers.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode code = null;
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL8_BeiJing] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    code = new LotteryOpenCode();
                    // Convert.ToInt64 throws on a DBNull Term. The two time fields below fall back
                    // to DateTime.MinValue when their values can't be converted.
                    code.Term = Convert.ToInt64(reader["Term"]);
                    code.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
                    code.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
                }
                reader.Close();
            }
            return code;
        }

        /// <summary>
        /// Returns every draw whose OpenTime falls on the calendar day of Date, ordered by Term
        /// ascending, or an empty list when there are none. Any time of day in Date is dropped
        /// first.
        /// </summary>
        public IList<KL8Info_BeiJing> GetListByDate(DateTime Date)
        {
            DateTime startTime = Date.Date;
            DateTime nextDay = Date.Date.AddDays(1.0);
            // The window runs from midnight to one second before the next midnight, with both
            // bounds inclusive. For a Date at 15:30, startTime is 00:00:00 and endTime is 23:59:59
            // of that day. A row stamped 23:59:59.5 falls outside the window.
            DateTime endTime = nextDay.AddSeconds(-1.0);
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenCode11],[OpenCode12],[OpenCode13],[OpenCode14],[OpenCode15],[OpenCode16],[OpenCode17],[OpenCode18],[OpenCode19],[OpenCode20],[OpenCode21],[OpenTime],[Addtime] FROM [GP_KL8_BeiJing] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] dparams = new DbParameter[] { DbHelper.MakeInParam(base.InterfaceId, "@StartTime", DbType.Currency, 8, startTime), DbHelper.MakeInParam(base.InterfaceId, "@EndTime", DbType.Currency, 8, endTime) };
            IList<KL8Info_BeiJing> list = new List<KL8Info_BeiJing>();
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, sql, dparams))
            {
                while (reader.Read())
                {
                    // Id and Term are read with TypeConverter.ObjectToInt, while LoadEntity reads
                    // Term with Convert.ToInt64. Addtime is not selected into the entity, so it
                    // keeps its default value.
                    KL8Info_BeiJing item = new KL8Info_BeiJing {
                        Id = TypeConverter.ObjectToInt(reader["Id"]),
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]),
                        OpenCode9 = TypeConverter.ObjectToInt(reader["OpenCode9"]),
                        OpenCode10 = TypeConverter.ObjectToInt(reader["OpenCode10"]),
                        OpenCode11 = TypeConverter.ObjectToInt(reader["OpenCode11"]),
                        OpenCode12 = TypeConverter.ObjectToInt(reader["OpenCode12"]),
                        OpenCode13 = TypeConverter.ObjectToInt(reader["OpenCode13"]),
                        OpenCode14 = TypeConverter.ObjectToInt(reader["OpenCode14"]),
                        OpenCode15 = TypeConverter.ObjectToInt(reader["OpenCode15"]),
                        OpenCode16 = TypeConverter.ObjectToInt(reader["OpenCode16"]),
                        OpenCode17 = TypeConverter.ObjectToInt(reader["OpenCode17"]),
                        OpenCode18 = TypeConverter.ObjectToInt(reader["OpenCode18"]),
                        OpenCode19 = TypeConverter.ObjectToInt(reader["OpenCode19"]),
                        OpenCode20 = TypeConverter.ObjectToInt(reader["OpenCode20"]),
                        OpenCode21 = TypeConverter.ObjectToInt(reader["OpenCode21"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"])
                    };
                    // OpenCode is built from the twenty-one single fields in order 1 to 21, so
                    // index 0 holds OpenCode1 and index 20 holds OpenCode21. Chart code that reads
                    // the list by position depends on this order.
                    item.OpenCode = new List<int>();
                    item.OpenCode.Add(item.OpenCode1);
                    item.OpenCode.Add(item.OpenCode2);
                    item.OpenCode.Add(item.OpenCode3);
                    item.OpenCode.Add(item.OpenCode4);
                    item.OpenCode.Add(item.OpenCode5);
                    item.OpenCode.Add(item.OpenCode6);
                    item.OpenCode.Add(item.OpenCode7);
                    item.OpenCode.Add(item.OpenCode8);
                    item.OpenCode.Add(item.OpenCode9);
                    item.OpenCode.Add(item.OpenCode10);
                    item.OpenCode.Add(item.OpenCode11);
                    item.OpenCode.Add(item.OpenCode12);
                    item.OpenCode.Add(item.OpenCode13);
                    item.OpenCode.Add(item.OpenCode14);
                    item.OpenCode.Add(item.OpenCode15);
                    item.OpenCode.Add(item.OpenCode16);
                    item.OpenCode.Add(item.OpenCode17);
                    item.OpenCode.Add(item.OpenCode18);
                    item.OpenCode.Add(item.OpenCode19);
                    item.OpenCode.Add(item.OpenCode20);
                    item.OpenCode.Add(item.OpenCode21);
                    // Each item is added only after its OpenCode list holds all twenty-one values.
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Maps one DataRow to an entity using the same columns and conversions as the IDataReader
        /// overload below. A column change must therefore be made in both overloads. Missing
        /// OpenTime or Addtime values become DateTime.MinValue, and the OpenCode list is left
        /// unset.
        /// </summary>
        protected override KL8Info_BeiJing LoadEntity(DataRow dr)
        {
            return new KL8Info_BeiJing { 
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = Convert.ToInt64(dr["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                OpenCode9 = TypeConverter.ObjectToInt(dr["OpenCode9"]),
                OpenCode10 = TypeConverter.ObjectToInt(dr["OpenCode10"]),
                OpenCode11 = TypeConverter.ObjectToInt(dr["OpenCode11"]),
                OpenCode12 = TypeConverter.ObjectToInt(dr["OpenCode12"]),
                OpenCode13 = TypeConverter.ObjectToInt(dr["OpenCode13"]),
                OpenCode14 = TypeConverter.ObjectToInt(dr["OpenCode14"]),
                OpenCode15 = TypeConverter.ObjectToInt(dr["OpenCode15"]),
                OpenCode16 = TypeConverter.ObjectToInt(dr["OpenCode16"]),
                OpenCode17 = TypeConverter.ObjectToInt(dr["OpenCode17"]),
                OpenCode18 = TypeConverter.ObjectToInt(dr["OpenCode18"]),
                OpenCode19 = TypeConverter.ObjectToInt(dr["OpenCode19"]),
                OpenCode20 = TypeConverter.ObjectToInt(dr["OpenCode20"]),
                OpenCode21 = TypeConverter.ObjectToInt(dr["OpenCode21"]),
                OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
        }

        /// <summary>
        /// Maps the current reader row to an entity. Get calls it after a successful Read. Term
        /// goes through Convert.ToInt64, so a DBNull term throws, while the two times default to
        /// DateTime.MinValue.
        /// </summary>
        protected override KL8Info_BeiJing LoadEntity(IDataReader reader)
        {
            return new KL8Info_BeiJing { 
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]),
                OpenCode9 = TypeConverter.ObjectToInt(reader["OpenCode9"]),
                OpenCode10 = TypeConverter.ObjectToInt(reader["OpenCode10"]),
                OpenCode11 = TypeConverter.ObjectToInt(reader["OpenCode11"]),
                OpenCode12 = TypeConverter.ObjectToInt(reader["OpenCode12"]),
                OpenCode13 = TypeConverter.ObjectToInt(reader["OpenCode13"]),
                OpenCode14 = TypeConverter.ObjectToInt(reader["OpenCode14"]),
                OpenCode15 = TypeConverter.ObjectToInt(reader["OpenCode15"]),
                OpenCode16 = TypeConverter.ObjectToInt(reader["OpenCode16"]),
                OpenCode17 = TypeConverter.ObjectToInt(reader["OpenCode17"]),
                OpenCode18 = TypeConverter.ObjectToInt(reader["OpenCode18"]),
                OpenCode19 = TypeConverter.ObjectToInt(reader["OpenCode19"]),
                OpenCode20 = TypeConverter.ObjectToInt(reader["OpenCode20"]),
                OpenCode21 = TypeConverter.ObjectToInt(reader["OpenCode21"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
        }

        /// <summary>
        /// Returns the draws of a single day around SearchTime, ordered by Term ascending. Both
        /// bounds are exclusive, unlike GetListByDate.
        /// </summary>
        public IList<KL8Info_BeiJing> ToListByYear(DateTime SearchTime)
        {
            DateTime startTime = SearchTime.Date;
            // Taking Date after AddDays gives the next midnight. For a SearchTime at 15:30,
            // startTime is 00:00 that day and endTime is 00:00 the next day. Because the SQL uses
            // > and <, a row stamped exactly at either midnight is left out.
            DateTime endTime = SearchTime.AddDays(1.0).Date;
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenCode11],[OpenCode12],[OpenCode13],[OpenCode14],[OpenCode15],[OpenCode16],[OpenCode17],[OpenCode18],[OpenCode19],[OpenCode20],[OpenCode21],[OpenTime],[Addtime] FROM [GP_KL8_BeiJing] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] dparams = new DbParameter[] { DbHelper.MakeInParam(base.InterfaceId, "@StartTime", DbType.Currency, 8, startTime), DbHelper.MakeInParam(base.InterfaceId, "@EndTime", DbType.Currency, 8, endTime) };
            IList<KL8Info_BeiJing> list = new List<KL8Info_BeiJing>();
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, sql, dparams))
            {
                while (reader.Read())
                {
                    // Id and Addtime are not read here, so each item keeps their default values.
                    // Only Term, the twenty-one codes and OpenTime are filled.
                    KL8Info_BeiJing item = new KL8Info_BeiJing {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]),
                        OpenCode9 = TypeConverter.ObjectToInt(reader["OpenCode9"]),
                        OpenCode10 = TypeConverter.ObjectToInt(reader["OpenCode10"]),
                        OpenCode11 = TypeConverter.ObjectToInt(reader["OpenCode11"]),
                        OpenCode12 = TypeConverter.ObjectToInt(reader["OpenCode12"]),
                        OpenCode13 = TypeConverter.ObjectToInt(reader["OpenCode13"]),
                        OpenCode14 = TypeConverter.ObjectToInt(reader["OpenCode14"]),
                        OpenCode15 = TypeConverter.ObjectToInt(reader["OpenCode15"]),
                        OpenCode16 = TypeConverter.ObjectToInt(reader["OpenCode16"]),
                        OpenCode17 = TypeConverter.ObjectToInt(reader["OpenCode17"]),
                        OpenCode18 = TypeConverter.ObjectToInt(reader["OpenCode18"]),
                        OpenCode19 = TypeConverter.ObjectToInt(reader["OpenCode19"]),
                        OpenCode20 = TypeConverter.ObjectToInt(reader["OpenCode20"]),
                        OpenCode21 = TypeConverter.ObjectToInt(reader["OpenCode21"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"])
                    };
                    // The list is filled in the same 1-to-21 order as in GetListByDate, so
                    // position-based readers see the same layout from either method.
                    item.OpenCode = new List<int>();
                    item.OpenCode.Add(item.OpenCode1);
                    item.OpenCode.Add(item.OpenCode2);
                    item.OpenCode.Add(item.OpenCode3);
                    item.OpenCode.Add(item.OpenCode4);
                    item.OpenCode.Add(item.OpenCode5);
                    item.OpenCode.Add(item.OpenCode6);
                    item.OpenCode.Add(item.OpenCode7);
                    item.OpenCode.Add(item.OpenCode8);
                    item.OpenCode.Add(item.OpenCode9);
                    item.OpenCode.Add(item.OpenCode10);
                    item.OpenCode.Add(item.OpenCode11);
                    item.OpenCode.Add(item.OpenCode12);
                    item.OpenCode.Add(item.OpenCode13);
                    item.OpenCode.Add(item.OpenCode14);
                    item.OpenCode.Add(item.OpenCode15);
                    item.OpenCode.Add(item.OpenCode16);
                    item.OpenCode.Add(item.OpenCode17);
                    item.OpenCode.Add(item.OpenCode18);
                    item.OpenCode.Add(item.OpenCode19);
                    item.OpenCode.Add(item.OpenCode20);
                    item.OpenCode.Add(item.OpenCode21);
                    // An empty result gives an empty list, never null.
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns at most two draws with Term up to and including term, newest first. For stored
        /// terms 998, 999 and 1000 and a term of 1000, the result is 1000 then 999. For a term of
        /// 999.5 rounded down, or any value between stored terms, it returns the two highest terms
        /// below that value. When only one row qualifies, the list has one item.
        /// </summary>
        public IList<KL8Info_BeiJing> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<KL8Info_BeiJing> list = new List<KL8Info_BeiJing>();
            // The three parameters follow the sp_executesql convention. @statement is the SQL
            // text, @params declares the inner parameter as "@qi int", and @qi carries the value.
            // Any change to the statement's parameters must be matched in the declaration string.
            DbParameter[] dparams = new DbParameter[] { DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 500, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenCode11],[OpenCode12],[OpenCode13],[OpenCode14],[OpenCode15],[OpenCode16],[OpenCode17],[OpenCode18],[OpenCode19],[OpenCode20],[OpenCode21],[OpenTime] FROM [GP_KL8_BeiJing] WHERE [Term]<=@qi ORDER BY [Term] DESC"), DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"), DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term) };
            // Running dbo.sp_executesql as a stored procedure lets the database execute the
            // parameterised statement with @qi bound. Term is never concatenated into the SQL.
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dparams))
            {
                while (reader.Read())
                {
                    // Only the selected columns are read. Id and Addtime stay at their default
                    // values, and OpenTime is converted with the single-argument ObjectToDateTime
                    // overload.
                    KL8Info_BeiJing item = new KL8Info_BeiJing {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]),
                        OpenCode9 = TypeConverter.ObjectToInt(reader["OpenCode9"]),
                        OpenCode10 = TypeConverter.ObjectToInt(reader["OpenCode10"]),
                        OpenCode11 = TypeConverter.ObjectToInt(reader["OpenCode11"]),
                        OpenCode12 = TypeConverter.ObjectToInt(reader["OpenCode12"]),
                        OpenCode13 = TypeConverter.ObjectToInt(reader["OpenCode13"]),
                        OpenCode14 = TypeConverter.ObjectToInt(reader["OpenCode14"]),
                        OpenCode15 = TypeConverter.ObjectToInt(reader["OpenCode15"]),
                        OpenCode16 = TypeConverter.ObjectToInt(reader["OpenCode16"]),
                        OpenCode17 = TypeConverter.ObjectToInt(reader["OpenCode17"]),
                        OpenCode18 = TypeConverter.ObjectToInt(reader["OpenCode18"]),
                        OpenCode19 = TypeConverter.ObjectToInt(reader["OpenCode19"]),
                        OpenCode20 = TypeConverter.ObjectToInt(reader["OpenCode20"]),
                        OpenCode21 = TypeConverter.ObjectToInt(reader["OpenCode21"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"])
                    };
                    // Same ordering rule: the list index is the code number minus one.
                    item.OpenCode = new List<int>();
                    item.OpenCode.Add(item.OpenCode1);
                    item.OpenCode.Add(item.OpenCode2);
                    item.OpenCode.Add(item.OpenCode3);
                    item.OpenCode.Add(item.OpenCode4);
                    item.OpenCode.Add(item.OpenCode5);
                    item.OpenCode.Add(item.OpenCode6);
                    item.OpenCode.Add(item.OpenCode7);
                    item.OpenCode.Add(item.OpenCode8);
                    item.OpenCode.Add(item.OpenCode9);
                    item.OpenCode.Add(item.OpenCode10);
                    item.OpenCode.Add(item.OpenCode11);
                    item.OpenCode.Add(item.OpenCode12);
                    item.OpenCode.Add(item.OpenCode13);
                    item.OpenCode.Add(item.OpenCode14);
                    item.OpenCode.Add(item.OpenCode15);
                    item.OpenCode.Add(item.OpenCode16);
                    item.OpenCode.Add(item.OpenCode17);
                    item.OpenCode.Add(item.OpenCode18);
                    item.OpenCode.Add(item.OpenCode19);
                    item.OpenCode.Add(item.OpenCode20);
                    item.OpenCode.Add(item.OpenCode21);
                    // Rows arrive in Term DESC order, so index 0 of the result is the newest draw
                    // at or below term.
                    list.Add(item);
                }
                reader.Dispose();
            }
            // The result has zero, one or two items depending on how many terms exist at or below
            // the requested one.
            return list;
        }

        /// <summary>
        /// Sends Term, the twenty-one single code fields and both times to the ugp_KL8_BeiJing_save
        /// procedure. Id and the OpenCode list are not sent, so callers must set OpenCode1 to
        /// OpenCode21 themselves. Whether the procedure inserts or updates is decided by the
        /// database.
        /// </summary>
        public override bool Save(KL8Info_BeiJing entity)
        {
            DbParameter[] dparams = new DbParameter[] { 
                DbHelper.MakeInParam(base.InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode6", DbType.Double, 4, entity.OpenCode6), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode7", DbType.Double, 4, entity.OpenCode7), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode8", DbType.Double, 4, entity.OpenCode8), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode9", DbType.Double, 4, entity.OpenCode9), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode10", DbType.Double, 4, entity.OpenCode10), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode11", DbType.Double, 4, entity.OpenCode11), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode12", DbType.Double, 4, entity.OpenCode12), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode13", DbType.Double, 4, entity.OpenCode13), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode14", DbType.Double, 4, entity.OpenCode14), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode15", DbType.Double, 4, entity.OpenCode15), 
                DbHelper.MakeInParam(base.InterfaceId, "@OpenCode16", DbType.Double, 4, entity.OpenCode16), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode17", DbType.Double, 4, entity.OpenCode17), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode18", DbType.Double, 4, entity.OpenCode18), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode19", DbType.Double, 4, entity.OpenCode19), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode20", DbType.Double, 4, entity.OpenCode20), DbHelper.MakeInParam(base.InterfaceId, "@OpenCode21", DbType.Double, 4, entity.OpenCode21), DbHelper.MakeInParam(base.InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime), DbHelper.MakeInParam(base.InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
             };
            // Success means the procedure's first returned value converts to an integer greater
            // than zero. A zero or negative value gives false without an exception.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(base.InterfaceId, CommandType.StoredProcedure, "ugp_KL8_BeiJing_save", dparams)) > 0);
        }
    }
}
