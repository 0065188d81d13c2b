/*
 * Stores and reads draw results for one lottery in the GP_KL12_ZheJiang table, with one row per
 * Term holding five open codes, an open time and an add time. Every query goes through DbHelper
 * with the InterfaceId passed to the base repository. Some run as plain text commands; the others
 * go through dbo.sp_executesql, which takes a statement string, a parameter declaration string and
 * the parameter value. Rows are mapped to KLCInfo_ZheJiang objects either by the LoadEntity
 * overloads or inline, and each mapped object also gets an OpenCode list holding OpenCode1 to
 * OpenCode5 in that order. Save upserts by Term, while the reads select by Id, by Term bounds or
 * ranges, by date window, or by the highest Term.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Common;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for the Zhejiang table; most members take no locks and hold no state other than
    /// the InterfaceId kept by the base class.
    /// </summary>
    public class KLCZheJiangManage : Repository<KLCInfo_ZheJiang>, IKLCZheJiangService
    {
        /// <summary>
        /// The interfaceId is only forwarded to the base constructor, and every DbHelper call below
        /// passes it back as InterfaceId.
        /// </summary>
        public KLCZheJiangManage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// Upserts one draw keyed by Term, so saving the same Term twice overwrites the first row's
        /// codes and open time instead of adding a second row.
        /// </summary>
        public override bool Save(KLCInfo_ZheJiang entity)
        {
            DbParameter[] parms ={
                DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8, entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime) };
            // The IF NOT EXISTS check and the write run together in one batch. A new Term is
            // inserted with positional values, and its add time comes from the server clock via
            // GETDATE() rather than from @Addtime. An existing Term has its five codes and
            // OpenTime updated while its Addtime is left as it was.
            string strSql = string.Format(@"IF NOT EXISTS(SELECT TOP 1 1 FROM GP_KL12_ZheJiang WHERE Term = @Term)
                                            BEGIN
	                                            INSERT INTO GP_KL12_ZheJiang
	                                            SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenTime,GETDATE()
                                            END
                                            ELSE
                                            BEGIN
	                                            UPDATE GP_KL12_ZheJiang
	                                            SET OpenCode1=@OpenCode1,OpenCode2=@OpenCode2,OpenCode3=@OpenCode3,OpenCode4=@OpenCode4,OpenCode5=@OpenCode5,OpenTime=@OpenTime
                                                WHERE Term=@Term
                                            END
                                            ");
            // The result is true when the affected-row count from the INSERT or UPDATE branch is
            // above zero, so a Term whose row was written reports true either way.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }

        /// <summary>
        /// Deletes by the row Id, not by Term; the result is false when no row has that Id.
        /// </summary>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            DbParameter[] parms ={
                                     DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)
                                 };
            strSql = string.Format(@"DELETE GP_KL12_ZheJiang WHERE Id = @Id");
            // With Id as the table's key, at most one row is removed, and a count of 0 gives
            // false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }

        public override KLCInfo_ZheJiang Get<TKey>(TKey key)
        {
            KLCInfo_ZheJiang entity = null;
            DbParameter[] para ={
                DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
                            };
            // TOP 1 together with the Id filter means the reader yields at most one row, and it is
            // mapped with the IDataReader overload of LoadEntity.
            const string strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_ZheJiang] WHERE [Id]= @Id";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, para))
            {
                // When no row matches, entity stays null, so callers get null instead of an
                // exception for an unknown Id.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Loads the whole table into memory in ascending Term order. Each object gets Term, the
        /// five codes, OpenTime and the OpenCode list, while Id and Addtime keep their defaults.
        /// </summary>
        public override IList<KLCInfo_ZheJiang> ToList()
        {
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            const string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_ZheJiang] ORDER BY [Term] asc";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                // A null table or one with no rows returns an empty list, never null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Term is read through ObjectToInt here, whereas LoadEntity reads it with
                        // Convert.ToInt64.
                        KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang { Term = TypeConverter.ObjectToInt(dr["Term"]) };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"]);
                        // The list is filled from the five already-set int fields, so it holds
                        // copies of those values; changing OpenCode1 afterwards does not change
                        // the list.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取最后插入记录的Code和OpenTime
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Returns null on an empty table. Otherwise it returns the row with the largest Term,
            // whichever row was stored last.
            LotteryOpenCode entity = null;
            // Only Term, OpenTime and Addtime are selected, because the returned LotteryOpenCode
            // carries no codes.
            const string strSql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL12_ZheJiang] ORDER BY [Term] DESC";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql))
            {
                if (reader.Read())
                {
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"],DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return entity;
        }

        //获取最后record期的数据，并按降序排列
        public IList<KLCInfo_ZheJiang> GetTopListDesc(LotterySearchField fields)
        {
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            // With no search fields the default count is 30. Otherwise TopSize is used as given,
            // and 0 makes TOP (0) return an empty list.
            int topSize = fields == null ? 30 : fields.TopSize;
            // The three parameters follow sp_executesql's layout: the statement text, the
            // declaration of @TopSize as int, and then the value. Because of this, the row count
            // is passed as a bound value instead of being spliced into the SQL text.
            DbParameter[] para ={
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,500,"SELECT TOP (@TopSize) [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_ZheJiang]  ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,15,"@TopSize int"),
                DbHelper.MakeInParam(InterfaceId,"@TopSize",DbType.Double,4,topSize)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", para))
            {
                // Rows arrive newest Term first. For example, with 30 the list holds the 30
                // highest Terms in descending order.
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Shared mapper used by Get and GetTopListDesc; the reader must already be positioned on a
        /// row that has all nine selected columns.
        /// </summary>
        protected override KLCInfo_ZheJiang LoadEntity(IDataReader reader)
        {
            KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"].ToString()),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
            return entity;
        }

        /// <summary>
        /// DataRow counterpart of the reader mapper, with the same columns and fallbacks; the row
        /// must contain Id and Addtime as well as the draw columns.
        /// </summary>
        protected override KLCInfo_ZheJiang LoadEntity(DataRow dr)
        {
            KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang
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
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
            return entity;
        }

        /// <summary>
        /// 根据起始期的查询条件获得不大于此期的2期记录
        /// </summary>
        /// <param name="term">起始期</param>
        /// <returns></returns>
        public IList<KLCInfo_ZheJiang> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            // Returns up to two rows whose Term is at most the given term, newest first. For
            // example, term 105 with stored Terms 103, 104 and 106 yields 104 and then 103. An
            // exact match is always the first row.
            DbParameter[] para ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL12_ZheJiang] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                    DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                               };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", para))
            {
                while (reader.Read())
                {
                    // OpenTime is mapped here without a fallback value, and Id and Addtime are not
                    // selected, so they keep their defaults.
                    KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang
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
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 统计表：获取从输入期到底部N期的数据
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<KLCInfo_ZheJiang> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            // Returns every row from the given term upward in ascending order, with no row limit
            // and no OpenTime, so a low term loads most of the table.
            DbParameter[] para ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_ZheJiang] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                    DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                               };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", para))
            {
                while (reader.Read())
                {
                    KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 统计表：获取从输入期到底部N期的数据
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<KLCInfo_ZheJiang> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            string sqlwhere = "";
            int topSize = 0;
            // Only one filter is applied, in this priority: Year first, then a StartTerm and
            // EndTerm pair, and finally a default of 30 when Record is 0. When Record is already
            // set, it is left unchanged.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // The year becomes a Term range. For example, Year 2015 adds "and Term between
                    // 2015000 and 2016000", which is inclusive at both ends. The text is built
                    // only from int values.
                    sqlwhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // The caller's fields object is changed here. After the call, Record reads
                    // 1500 even if the caller set another value.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both ends must be above zero for this branch; if only one is set, the code
                    // falls through to the Record default.
                    sqlwhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }
                // When fields is null, topSize stays 0. The query then has no TOP and returns
                // every row with Term >= term.
                topSize = fields.Record;
            }
            string strtop = "";
            // topSize is an int, so the TOP clause is built as text here rather than passed as a
            // parameter. For example, 30 gives " top (30)".
            if (topSize > 0) strtop = " top (" + topSize.ToString() + ")";
            // Rows with OpenCode1 of -1 or lower are left out. The term lower bound and any year
            // or range filter both apply, so the result starts at whichever bound is higher. Rows
            // are ordered newest first, so TOP keeps the highest Terms.
            DbParameter[] para ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,"SELECT " + strtop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_ZheJiang] WHERE  OpenCode1 > -1 and [Term]>=@qi " + sqlwhere + " ORDER BY [Term] DESC"),
                                    DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                               };
            // The results are read into a DataTable instead of a reader, so the connection work is
            // finished before mapping starts.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", para))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据起始期的查询条件获得不小于此期的2期记录
        /// </summary>
        /// <param name="term">起始期</param>
        /// <returns></returns>
        public IList<KLCInfo_ZheJiang> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            // Mirror of ToListForTrend going forward: up to two rows with Term at or above the
            // given term, in ascending order. For example, term 105 with stored Terms 104, 106 and
            // 107 yields 106 and then 107.
            DbParameter[] para ={
                                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_ZheJiang] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                    DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                    DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                               };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", para))
            {
                while (reader.Read())
                {
                    KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取某天的开奖信息(KYZT)
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<KLCInfo_ZheJiang> ToListByYear(DateTime SearchTime)
        {
            // The window runs from midnight of the given day to midnight of the next day, whatever
            // time of day SearchTime holds.
            DateTime dtStart = SearchTime.Date;
            DateTime dtEnd = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw stamped exactly at the day's midnight is not
            // returned, while one at 00:00:01 is.
            string strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL12_ZheJiang] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] para ={
                                    DbHelper.MakeInParam(InterfaceId,"@StartTime",DbType.Currency,8,dtStart),
                                    DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.Currency,8,dtEnd)
                               };
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, para))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang { Term = TypeConverter.ObjectToInt(dr["Term"]) };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        // The column is read as "Opentime"; DataRow lookup by name ignores case
                        // when the names differ only by case, so this finds OpenTime.
                        entity.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期查询开奖号码
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<KLCInfo_ZheJiang> GetListByDate(DateTime Date)
        {
            // The window here is inclusive, from 00:00:00 up to 23:59:59 of the given day. For
            // example, 2 March selects OpenTime values from 2 March 00:00:00 to 2 March 23:59:59.
            DateTime dtStart = Date.Date;
            DateTime dtEnd = Date.Date.AddDays(1).AddSeconds(-1);
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_ZheJiang] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] para ={
                                    DbHelper.MakeInParam(InterfaceId,"@StartTime",DbType.Currency,8,dtStart),
                                    DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.Currency,8,dtEnd)
                               };
            IList<KLCInfo_ZheJiang> list = new List<KLCInfo_ZheJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, para))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Unlike ToListByYear, Id is mapped as well, but Addtime is not, even
                        // though the query selects it.
                        KLCInfo_ZheJiang entity = new KLCInfo_ZheJiang()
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
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
    }
}
