/*
 * Stores and reads GP11x5Info_ChongQing draw records in the SQL Server table GP_11x5_ChongQing,
 * each record being a term number, five open codes and two timestamps. Writes go through the
 * ugp_11x5_ChongQing_save stored procedure. Reads are plain SELECTs, run either directly or
 * through sp_executesql with the term bound as @qi. Each list reader copies OpenCode1..OpenCode5
 * into a fresh OpenCode list in that order. The two LoadEntity overrides fill Id and Addtime but
 * not the OpenCode list. The instance holds no state beyond the InterfaceId given to the base
 * Repository, so calls can come in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lottery.Interface;
using Lottery.Entity;
using System.Data.Common;
using Lottery.Common;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Data.SqlServer.Frequency
{
    public class GP11x5ChongQingManage : Repository<GP11x5Info_ChongQing>, I11x5ChongQingService, IRepository<GP11x5Info_ChongQing>
    {
        /// <summary>
        /// interfaceId is only handed to the base; the inherited InterfaceId is the first argument
        /// of every DbHelper call in this class.
        /// </summary>
        public GP11x5ChongQingManage(string interfaceId) : base(interfaceId)
        { 
        }

        /// <summary>
        /// Sends all eight fields to the save procedure and reports success when the scalar it
        /// returns converts to an int greater than zero, so a procedure that returns nothing or
        /// zero counts as a failure.
        /// </summary>
        public override bool Save(GP11x5Info_ChongQing entity)
        {
            DbParameter[] parameters = {
                    DbHelper.MakeInParam(InterfaceId, "@Term", (DbType)SqlDbType.BigInt, 8, entity.Term),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1", (DbType)SqlDbType.Int, 4, entity.OpenCode1),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2", (DbType)SqlDbType.Int, 4, entity.OpenCode2),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode3", (DbType)SqlDbType.Int, 4, entity.OpenCode3),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode4", (DbType)SqlDbType.Int, 4, entity.OpenCode4),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode5", (DbType)SqlDbType.Int, 4, entity.OpenCode5),
                    DbHelper.MakeInParam(InterfaceId, "@OpenTime", (DbType)SqlDbType.DateTime, 8, entity.OpenTime),
                    DbHelper.MakeInParam(InterfaceId, "@Addtime", (DbType)SqlDbType.DateTime, 8, entity.Addtime)
                                         };
            // What counts as a positive result, and whether the procedure inserts or updates, is
            // decided inside ugp_11x5_ChongQing_save.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_ChongQing_save", parameters)) > 0;
        }

        /// <summary>
        /// Returns every stored draw, oldest term first, with the whole table loaded into memory at
        /// once; an empty table yields an empty list, never null.
        /// </summary>
        public override IList<GP11x5Info_ChongQing> ToList()
        {
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ChongQing] ORDER BY [Term] asc";
            IList<GP11x5Info_ChongQing> list = new List<GP11x5Info_ChongQing>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sql))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not read here, so they keep their defaults, and Term
                        // goes through ObjectToInt rather than the Int64 conversion used in
                        // LoadEntity.
                        var en = new GP11x5Info_ChongQing
                        { Term = TypeConverter.ObjectToInt(dr["Term"]), 
                          OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                          OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                          OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                          OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                          OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                          OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode is rebuilt from the five separate fields so that callers can
                        // loop over the codes in draw order.
                        en.OpenCode = new List<int>() { en.OpenCode1, en.OpenCode2, en.OpenCode3, en.OpenCode4, en.OpenCode5 };
                        list.Add(en);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Used by the base Repository to turn a DataRow into an entity. Term is read with
        /// Convert.ToInt64, which throws on DBNull, while a missing OpenTime or Addtime falls back
        /// to DateTime.MinValue.
        /// </summary>
        protected override GP11x5Info_ChongQing LoadEntity(DataRow dr)
        {
            var entity = new GP11x5Info_ChongQing();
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
        /// Does the same mapping as the DataRow overload, but reads from an open IDataReader
        /// positioned on a row; it does not advance the reader.
        /// </summary>
        protected override GP11x5Info_ChongQing LoadEntity(IDataReader reader)
        {
            var entity = new GP11x5Info_ChongQing();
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
        /// Returns only the term and timestamps of the newest draw by Term, or null when the table
        /// has no rows, so callers must check for null before using the result.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            string sql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_ChongQing] ORDER BY [Term] DESC";

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, System.Data.CommandType.Text, sql))
            {
                if (dr.Read())
                {
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                    };
                }
                dr.Close();
            }
            return entity;
        }

        /// <summary>
        /// Returns at most two draws with Term at or below the given term, newest first. If that
        /// term exists, the list is that draw followed by the one before it; if not, it holds the
        /// two closest earlier draws.
        /// </summary>
        public IList<GP11x5Info_ChongQing> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ChongQing> list = new List<GP11x5Info_ChongQing>();

            string sql = "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_ChongQing] WHERE [Term]<=@qi ORDER BY [Term] DESC";

            // sp_executesql runs @statement with the parameter declarations in @params, so @qi is
            // bound as a typed int and is not pasted into the SQL text.
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar, 200, sql),
                                           DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar, 10, "@qi int"),
                                           DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int, 4, term ) };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_ChongQing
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
        /// Returns every draw from the given term onward, oldest first, with no row limit; OpenTime
        /// is not selected, so it keeps its default.
        /// </summary>
        public IList<GP11x5Info_ChongQing> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ChongQing> list = new List<GP11x5Info_ChongQing>();

            string sql = "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ChongQing] WHERE [Term] >= @qi ORDER BY [Term] ASC";

            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar, 200, sql),
                                           DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar, 10, "@qi int"),
                                           DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int, 4, term ) };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_ChongQing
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
        /// Returns draws with Term at or above the given term, newest first, narrowed further by
        /// the search fields. Note that this writes a new Record value back into the caller's
        /// fields object.
        /// </summary>
        public IList<GP11x5Info_ChongQing> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_ChongQing> list = new List<GP11x5Info_ChongQing>();
            // numRepeat is computed here, and a null fields means zero.
            int numRepeat = fields == null ? 0 : fields.NumRepeat; 

            string where = "";
            int top = 0;
            if (fields != null)
            {
                // Year takes priority over the term range. For example, Year 2023 adds "Term
                // between 2023000 and 2024000", with both ends inclusive, and raises the row cap
                // to 1500.
                if (fields.Year > 0)
                {
                    where = where + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where = where + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no full range and no Record set, the chart falls back to the
                    // latest 30 draws; a Record the caller already set is kept as is.
                    fields.Record = 30;
                }
                // When fields is null, top stays 0, no TOP clause is added, and every row at or
                // above the term is returned.
                top = fields.Record;
            } 

            string topSql = "";
            // TOP and the where fragments are concatenated into the SQL text as integer literals,
            // so only @qi is a bound parameter.
            if (top > 0)
                topSql = " top (" + top.ToString() + ")";

            //首先获取数字
            string sql = "SELECT " + topSql + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ChongQing] WHERE  OpenCode1 > -1 and [Term]>=@qi " + where + " ORDER BY [Term] DESC";

            // @statement is sized at 2000 characters here, which leaves room for the optional TOP
            // and BETWEEN fragments.
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar, 2000, sql),
                                           DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar, 10, "@qi int"),
                                           DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int, 4, term ) };

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var en = new GP11x5Info_ChongQing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        en.OpenCode = new List<int>() { en.OpenCode1, en.OpenCode2, en.OpenCode3, en.OpenCode4, en.OpenCode5 };
                        list.Add(en);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Mirrors ToListForTrend in the other direction: at most two draws with Term at or above
        /// the given term, oldest first, which means that term, if present, followed by the next
        /// one.
        /// </summary>
        public IList<GP11x5Info_ChongQing> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ChongQing> list = new List<GP11x5Info_ChongQing>();

            string sql = "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ChongQing] WHERE [Term]>=@qi  ORDER BY [Term] ASC";

            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar, 400, sql),
                                           DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar, 10, "@qi int"),
                                           DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int, 4, term ) };


            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_ChongQing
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
        /// 根据服务器时间获取当天的彩票 
        /// </summary>
        /// <param name="SearchTime">查询日期</param>
        /// <returns>彩票集合</returns>
        public IList<GP11x5Info_ChongQing> ToListByYear(DateTime SearchTime)
        {
            // For example, a SearchTime of 10:30 on some day gives start at midnight of that day
            // and end at midnight of the following day.
            DateTime start = SearchTime.Date;
            DateTime end = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw whose OpenTime is exactly midnight at the start of
            // the day is left out. The results are ordered by Term ascending.
            string strWhere = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ChongQing] WHERE [OpenTime]>@start AND [Opentime]<@end ORDER BY [Term] asc";
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId, "@start", (DbType)SqlDbType.DateTime, 8, start),
                                           DbHelper.MakeInParam(InterfaceId, "@end", (DbType)SqlDbType.DateTime, 8, end) };
            IList<GP11x5Info_ChongQing> list = new List<GP11x5Info_ChongQing>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strWhere, parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // As in ToList, Id and Addtime are selected but not copied, so they stay
                        // at their defaults.
                        var en = new GP11x5Info_ChongQing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        en.OpenCode = new List<int>() { en.OpenCode1, en.OpenCode2, en.OpenCode3, en.OpenCode4, en.OpenCode5 };
                        list.Add(en);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
    }
}
