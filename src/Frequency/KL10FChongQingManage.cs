/*
 * Reads and writes draw records of the KL10F ChongQing game in the GP_KL10F_ChongQing table
 * through DbHelper, passing the InterfaceId held by the base Repository on every call. Save goes
 * through a stored procedure. Delete and Get work on the Id column, and the list methods select
 * rows by term, by a term or year range, or by the calendar day of OpenTime. Several queries are
 * sent as dynamic SQL to dbo.sp_executesql, with the term bound to an @qi parameter. Each row
 * becomes an entity holding eight separate code fields and, in the list methods, an OpenCode list
 * built from them in order OpenCode1 to OpenCode8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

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
    /// 数据访问类:快乐十分
    /// </summary>
    public class KL10FChongQingManage : Repository<KL10FInfo_ChongQing>, IKL10FChongQingService
    {
        #region 构造函数

        /// <summary>
        /// The identifier goes to the base Repository; each DbHelper call in this class passes it
        /// back as InterfaceId.
        /// </summary>
        public KL10FChongQingManage(string interfaceId) : base(interfaceId) { }
        #endregion

        #region 基本操作

        #region 增

        /// <summary>
        /// 保存一条新开奖数据
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <returns>执行成功返回true,否则返回false</returns>
        public override bool Save(KL10FInfo_ChongQing entity)
        {
            // Every column of the entity except Id becomes an input parameter of the save
            // procedure, so Id is expected to be assigned by the database.
            DbParameter[] parameters = new DbParameter[]
			{
                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode6", DbType.Double, 4, entity.OpenCode6)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode7", DbType.Double, 4, entity.OpenCode7)
                , DbHelper.MakeInParam(InterfaceId, "@OpenCode8", DbType.Double, 4, entity.OpenCode8)
                , DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime)
                , DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
			};
            // Returns true only when the first value the procedure returns converts to an integer
            // above zero; a zero or negative result gives false.
            return Lottery.Common.TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KL10F_ChongQing_save", parameters)) > 0;
        }
        #endregion

        #region 删

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        /// <returns>执行成功返回true,否则返回false</returns>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;
            DbParameter[] parms = new DbParameter[]
			{
				DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double, 4, Id)
			};
            // Removes the row whose Id matches the @Id parameter built above.
            sql = string.Format(@"DELETE GP_KL10F_ChongQing WHERE Id = @Id");
            // ExecuteNonQuery reports the affected row count, so an Id with no matching row gives
            // 0 and the method returns false.
            return Lottery.Common.TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms)) > 0;
        }
        #endregion

        #region 查

        /// <summary>
        /// 根据主键Id查询一条数据
        /// </summary>
        /// <param name="key">主键Id</param>
        /// <returns>返回一个实体</returns>
        public override KL10FInfo_ChongQing Get<TKey>(TKey key)
        {
            // Stays null when no row has the given key, so callers must check for null.
            KL10FInfo_ChongQing entity = null;
            DbParameter[] parms = new DbParameter[]
			{
				DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double, 4, key)
			};
            // TOP 1 limits the result to a single row even if Id were not unique.
            string Sql = @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_ChongQing] WHERE [Id]= @Id";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, Sql, parms))
            {
                // Only the first row is read; it is mapped by the IDataReader overload of
                // LoadEntity.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }
        /// <summary>
        /// 以List返回全部开奖数据。
        /// </summary>
        /// <returns></returns>
        public override IList<KL10FInfo_ChongQing> ToList()
        {
            // The list starts empty and is returned empty when the table has no rows or no table
            // comes back.
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();
                // Rows come back in ascending Term order, so the oldest draw is first in the list.
                string Sql = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_ChongQing] ORDER BY [Term] asc";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, Sql))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term and the eight codes are copied; Id, OpenTime and Addtime keep
                        // their default values in entities from this method.
                        KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                            , OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"])
                            , OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"])
                            , OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                            , OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"])
                            , OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                            , OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"])
                            , OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"])
                            , OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                        };
                        // The OpenCode list keeps the eight codes in position order, for example
                        // codes 3,15,7,20,1,9,12,18 give the list [3,15,7,20,1,9,12,18].
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Maps every selected column of a DataRow, including Id and both times; the OpenCode list
        /// is not filled here, only the eight separate fields.
        /// </summary>
        protected override KL10FInfo_ChongQing LoadEntity(DataRow dr)
        {
            KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing();
            entity.Id = Lottery.Common.TypeConverter.ObjectToInt(dr["Id"]);
            // Term is read with Convert.ToInt64 here, while the list methods read it with
            // TypeConverter.ObjectToInt.
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenCode6 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode6"]);
            entity.OpenCode7 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode7"]);
            entity.OpenCode8 = Lottery.Common.TypeConverter.ObjectToInt(dr["OpenCode8"]);
            // DateTime.MinValue is passed as the default value for OpenTime and Addtime.
            entity.OpenTime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = Lottery.Common.TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        #region IRecord
        /// <summary>
        /// Same mapping as the DataRow overload, reading from the current row of an open reader;
        /// Get calls it after reader.Read() returns true.
        /// </summary>
        protected override KL10FInfo_ChongQing LoadEntity(IDataReader reader)
        {
            KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing();
            entity.Id = Lottery.Common.TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenCode4 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode4"]);
            entity.OpenCode5 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode5"]);
            entity.OpenCode6 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode6"]);
            entity.OpenCode7 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode7"]);
            entity.OpenCode8 = Lottery.Common.TypeConverter.ObjectToInt(reader["OpenCode8"]);
            entity.OpenTime = Lottery.Common.TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = Lottery.Common.TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }
        #endregion

        #region 自定义方法，返回特殊查询结果的方法。
        /// <summary>
        /// 获取最近一期开奖信息。
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Stays null when the table is empty.
            LotteryOpenCode entity = null;
            // Sorting by Term descending and taking the top row picks the record with the highest
            // term number.
            string Sql = @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL10F_ChongQing] ORDER BY [Term] DESC";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, Sql))
            {
                if (reader.Read())
                {
                    // Only Term, OpenTime and Addtime are filled; no opening codes are read.
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"])
                        , OpenTime = Common.TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue)
                        , Addtime = Common.TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// 获取基本走势——重庆快乐十分。
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<KL10FInfo_ChongQing> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();
            // sp_executesql receives the query text as @statement, the declaration "@qi int" as
            // @params, and the term value as @qi.
            DbParameter[] parameters = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 200, string.Format(@"SELECT top {0} [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_ChongQing] WHERE [Term]<=@qi ORDER BY [Term] DESC",2))
                ,DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int")
                , DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
            };

            // The query runs as the stored procedure dbo.sp_executesql rather than as plain text.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql",parameters))
            {
                // Rows arrive newest first, so the given term, if present, comes before the term
                // just below it.
                while (reader.Read())
                {
                    KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                        , OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"])
                        , OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"])
                        , OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"])
                        , OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"])
                        , OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                        , OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"])
                        , OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"])
                        , OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"])
                        , OpenTime = Common.TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    // OpenTime is copied here, unlike in ToListForNextTrend, and Id and Addtime
                    // keep their defaults.
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取某期及其下一期开奖列表——重庆快乐十分
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<KL10FInfo_ChongQing> ToListForNextTrend(long term, Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();
            // Same sp_executesql pattern as ToListForTrend, with the term condition reversed to
            // Term at or above @qi.
            DbParameter[] parameters = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 400, 
                string.Format(@"SELECT TOP {0} [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_ChongQing] WHERE [Term]>=@qi  ORDER BY [Term] ASC",2))
                ,DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int")
                , DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
            };

            // An empty result gives an empty list, never null.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql",parameters))
            {
                while (reader.Read())
                {
                    KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                        , OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"])
                        , OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"])
                        , OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"])
                        , OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"])
                        , OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                        , OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"])
                        , OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"])
                        , OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"])
                    };
                    // Entities here carry Term, the eight codes and the OpenCode list only;
                    // OpenTime is not selected.
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取某期及往后记录列表——快乐十分。
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<KL10FInfo_ChongQing> GetListToEnd(long term,LotterySearchField fields)
        {
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();
            // Selects every row from the given term upward with no row limit, in ascending Term
            // order.
            DbParameter[] parameters = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 200, 
                string.Format(@"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_ChongQing] WHERE [Term] >= @qi ORDER BY [Term] ASC",2))
                ,DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int")
                , DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
            };

            // Reading with a data reader streams all matching rows into the list one by one.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                        , OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"])
                        , OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"])
                        , OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"])
                        , OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"])
                        , OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                        , OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"])
                        , OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"])
                        , OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"])
                    };
                    // The eight codes become the OpenCode list in position order, as in the other
                    // list methods.
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };

                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取某期及往后记录列表——快乐十分。
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<KL10FInfo_ChongQing> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds the SQL from the search fields: an optional term range added to the WHERE
            // clause and a TOP limit taken from fields.Record.
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();

            string condition = "";
            // Stays 0 when fields is null, and then no TOP clause is added, so every row at or
            // above the term is returned.
            int record = 0;
            if (fields != null)
            {
                // A year takes priority over a start and end term; the term range is used only
                // when Year is 0 or less.
                if (fields.Year > 0)
                {
                    // Terms are matched as the year times 1000, for example Year 2015 gives "Term
                    // between 2015000 and 2016000"; BETWEEN includes both ends.
                    condition += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // A year search overwrites the caller's Record with 1500, so the change is
                    // visible on the passed-in object after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both StartTerm and EndTerm must be above zero for this range to apply;
                    // BETWEEN includes both ends.
                    condition += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else
                {
                    // Without a year or term range, a Record of 0 becomes 30, and any other Record
                    // value is kept as given.
                    if (fields.Record == 0)
                        fields.Record = 30;
                }
                // For example, a fields object with no year, no range and Record 0 ends here with
                // record 30, giving " top (30)".
                record = fields.Record;
            }
            string Top = "";
            // A record of 0 or less leaves Top empty, so the SELECT has no row limit.
            if (record > 0)
                Top = " top (" + record.ToString() + ")";
            // The final statement joins the TOP clause, the fixed filters OpenCode1 > -1 and Term
            // >= @qi, and the range condition, and sorts newest first.
            DbParameter[] parameters = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 2000, 
                string.Format(@"SELECT " + Top + @" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_ChongQing] WHERE  OpenCode1 > -1 and [Term]>=@qi " + condition + @" ORDER BY [Term] DESC",2))
                ,DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10, "@qi int")
                , DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
            };

            // This call fills a DataTable through sp_executesql instead of a reader; the same
            // three parameters are passed.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // A null table or one with no rows gives an empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                            , OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"])
                            , OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"])
                            , OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                            , OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"])
                            , OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                            , OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"])
                            , OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"])
                            , OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据指定的日期获取当天开奖数据
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<KL10FInfo_ChongQing> ToListByYear(DateTime SearchTime)
        {
            // start is midnight at the beginning of the day of SearchTime.
            DateTime start = SearchTime.Date;
            // end is midnight at the start of the next day; for 14:30 on any day the window runs
            // from that day's 00:00 to the next day's 00:00.
            DateTime end = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw whose OpenTime is exactly 00:00 at the start of
            // the day is not returned, and neither is one at the next midnight.
            string Sql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_ChongQing] WHERE [OpenTime]>@start AND [Opentime]<@end ORDER BY [Term] asc";
            DbParameter[] parameters = new DbParameter[]
			{
				DbHelper.MakeInParam(InterfaceId,"@start", DbType.DateTime, 8, start),
				DbHelper.MakeInParam(InterfaceId,"@end", DbType.DateTime, 8, end)
			};
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();
            // The query runs as plain text with the two DateTime parameters; results are in
            // ascending Term order.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, Sql, parameters))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // OpenTime is copied here, while Id and Addtime keep their defaults.
                        KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                            , OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"])
                            , OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"])
                            , OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                            , OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"])
                            , OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                            , OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"])
                            , OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"])
                            , OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                            , OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取指定日期的开奖号码列表
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<KL10FInfo_ChongQing> GetListByDate(DateTime Date)
        {
            // Unlike ToListByYear, the day window here uses inclusive bounds.
            DateTime start = Date.Date;
            // end is one second before the next midnight; for 14:30 on any day the window runs
            // from 00:00:00 to 23:59:59 of that day.
            DateTime end = Date.Date.AddDays(1).AddSeconds(-1);
            // With >= and <=, a draw at exactly 00:00:00 is included, but a time with a fraction
            // of a second after 23:59:59 is not.
            string Sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_ChongQing] WHERE [OpenTime]>=@start AND [Opentime]<=@end ORDER BY [Term] asc";
            DbParameter[] parameters = new DbParameter[]
			{
				DbHelper.MakeInParam(InterfaceId,"@start", DbType.DateTime, 8, start),
				DbHelper.MakeInParam(InterfaceId,"@end", DbType.DateTime, 8, end)
			};
            IList<KL10FInfo_ChongQing> list = new List<KL10FInfo_ChongQing>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, Sql, parameters))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id is copied here along with Term, the codes and OpenTime; Addtime is
                        // selected by the query but not mapped.
                        KL10FInfo_ChongQing entity = new KL10FInfo_ChongQing
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"])
                            , Term = TypeConverter.ObjectToInt(dr["Term"])
                            , OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"])
                            , OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"])
                            , OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                            , OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"])
                            , OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                            , OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"])
                            , OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"])
                            , OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                            , OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // The eight codes are collected into OpenCode in order, matching the other
                        // list methods.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        #endregion

        #endregion

        #endregion
    }
}
