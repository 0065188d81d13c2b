/*
 * Reads and writes draw results in the SQL Server table GP_11x5_HeBei, where each row holds a Term
 * number, five open codes, an open time and an add time. Save inserts or updates by Term, while
 * Delete and Get find a row by its Id. The list queries select by term range, by row count or by
 * calendar day, and map each row onto a GP11x5Info_HeBei. Several of them run their SELECT through
 * dbo.sp_executesql and bind the term as @qi. Every call goes through DbHelper with the
 * InterfaceId handed to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Data;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Common;
using Lottery.Cache;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// GP11x5HeBeiManage
    /// </summary>
    public class GP11x5HeBeiManage : Repository<GP11x5Info_HeBei>, I11x5HeBeiService
    {
        /// <summary>
        /// The interfaceId goes to the base Repository and comes back as InterfaceId, which every
        /// DbHelper call in this class passes along.
        /// </summary>
        public GP11x5HeBeiManage(string interfaceId) : base(interfaceId) { }

        #region IRepository<GP11x5Info> 成员

        /// <summary>
        /// Upserts one draw keyed by Term and returns true when ExecuteNonQuery reports at least
        /// one affected row.
        /// </summary>
        public override bool Save(GP11x5Info_HeBei entity)
        {
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
                                         DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                                         DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                                         DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                                         DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
                                         DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                                         DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime)

                                     };
            // If no row has this Term, a new one is inserted; otherwise the five codes and
            // OpenTime are overwritten and the stored add time is left as it was. The INSERT names
            // no columns, so its values must match the table's column order: Term, the five codes,
            // OpenTime, then GETDATE() as the add time. string.Format gets no arguments here, so
            // the text passes through unchanged as long as it holds no braces.
            string sqlStr = string.Format(@"IF NOT EXISTS(SELECT TOP 1 1 FROM GP_11x5_HeBei WHERE Term = @Term)
                                            BEGIN
	                                            INSERT INTO GP_11x5_HeBei
	                                            SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenTime,GETDATE()
                                            END
                                            ELSE
                                            BEGIN
	                                            UPDATE GP_11x5_HeBei
	                                            SET OpenCode1=@OpenCode1,OpenCode2=@OpenCode2,OpenCode3=@OpenCode3,OpenCode4=@OpenCode4,OpenCode5=@OpenCode5,OpenTime=@OpenTime
                                                WHERE Term=@Term
                                            END
                                            ");
            // Gives false when no row was inserted or updated.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlStr, dbParams)) > 0;
        }

        /// <summary>
        /// Deletes by the row Id, not by Term, so the caller needs the Id that Get or GetListByDate
        /// returns.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sqlStr = string.Empty;
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)                                     
                                     };
            // Returns true only if a row with that Id existed and was removed.
            sqlStr = string.Format("DELETE GP_11x5_HeBei WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlStr, dbParams)) > 0;
        }

        public override GP11x5Info_HeBei Get<TKey>(TKey key)
        {
            GP11x5Info_HeBei entity = null;
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
                                     };
            // TOP 1 limits the read to a single row even though Id is the only filter.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeBei] WHERE [Id]= @Id", dbParams))
            {
                if (dr.Read())
                {
                    // Uses the IDataReader overload of LoadEntity, which fills Id and Addtime but
                    // leaves the OpenCode list unset.
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;

        }

        /// <summary>
        /// Returns every stored draw in ascending Term order. Entities built here carry no Id or
        /// Addtime, unlike those from LoadEntity.
        /// </summary>
        public override IList<GP11x5Info_HeBei> ToList()
        {
            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeBei] ORDER BY [Term] asc"))
            {
                // A null or empty table gives an empty list, never null.
                if (dt != null && 0 < dt.Rows.Count)
                {

                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_HeBei entity = new GP11x5Info_HeBei
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // Copies the five separate codes into OpenCode in positional order, so
                        // code that iterates OpenCode sees OpenCode1 first and OpenCode5 last.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }

                }
                dt.Dispose();
            }
            return list;

        }

        /// <summary>
        /// Maps a DataRow onto an entity and fills all nine selected columns. Term goes through
        /// Convert.ToInt64, which throws on DBNull, while OpenTime and Addtime fall back to
        /// DateTime.MinValue when they cannot be converted. The OpenCode list is not built here.
        /// </summary>
        protected override GP11x5Info_HeBei LoadEntity(DataRow dr)
        {
            GP11x5Info_HeBei entity = new GP11x5Info_HeBei();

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
        /// Same mapping as the DataRow overload, for a positioned IDataReader. The caller must have
        /// called Read() and got true before this runs.
        /// </summary>
        protected override GP11x5Info_HeBei LoadEntity(IDataReader reader)
        {
            GP11x5Info_HeBei entity = new GP11x5Info_HeBei();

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

        #endregion

        #region I11x5Service 成员

        /// <summary>
        /// 获取最后一期开奖号码
        /// </summary>
        /// <returns>返回最后一期开奖号码</returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Reads only the row with the highest Term and takes just its Term and the two
            // timestamps. It returns null when the table is empty.
            LotteryOpenCode entity = null;
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_HeBei] ORDER BY [Term] DESC"))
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
        /// 获取输入的期号List:截至输入期号的最近两期
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeBei> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns up to two draws whose Term is at or below the given term, newest first. For
            // example, with terms 18, 19, 20 and 21 stored and term = 20, the list is 20 then 19.
            // If only one earlier term exists, the list has one entry.
            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();
            // The SELECT text and the parameter declaration "@qi int" are passed to sp_executesql
            // as @statement and @params, and @qi carries the term value, so the term is bound as a
            // parameter and never spliced into the SQL text.
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_HeBei] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                         DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10,"@qi int"),
                                         DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                                     };

            // CommandType.StoredProcedure with dbo.sp_executesql runs the statement text above
            // with @qi supplied.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParams))
            {
                while (dr.Read())
                {
                    GP11x5Info_HeBei entity = new GP11x5Info_HeBei
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };

                    // Builds the positional OpenCode list from the five read codes.
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取输入的期号List:从开始期起，往最新一期列表
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeBei> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every draw from the given term up to the newest, in ascending order.
            // OpenTime is not selected, so it keeps the entity's default value.
            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();

            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HeBei] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                         DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10,"@qi int"),
                                         DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                                     };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParams))
            {
                while (dr.Read())
                {
                    GP11x5Info_HeBei entity = new GP11x5Info_HeBei
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取输入的期号List:从开始期起，往最新一期列表
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeBei> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Trend-chart variant: adds a term-range filter and a row limit from fields, then
            // returns the matching draws newest first. It also writes back to fields.Record, so
            // the caller sees the limit that was applied.
            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();

            #region 数据条件
            int repeat = fields == null ? 0 : fields.NumRepeat;

            // Extra WHERE text is appended to the statement. The year and term values are
            // concatenated into the SQL string, unlike the term bound as @qi.
            string and = "";
            int takeCount = 0;

            #region 数据多少条件
            // Precedence: a positive Year wins; otherwise a StartTerm and EndTerm that are both
            // positive set the range; otherwise only a row count applies. With fields null there
            // is no filter and no limit.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Terms are taken as year*1000 plus a sequence. For example, Year = 17 adds
                    // "Term between 17000 and 18000". BETWEEN is inclusive at both ends, so a term
                    // equal to 18000 also matches.
                    and = and + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // A year or explicit range raises the row limit to 1500, replacing any Record
                    // the caller passed.
                    fields.Record = 1500;
                }
                else
                {
                    if (fields.StartTerm > 0 && fields.EndTerm > 0)
                    {
                        and = and + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                        fields.Record = 1500;
                    }
                    else
                    {
                        // With no range given, a Record of 0 becomes 30. A positive Record is kept
                        // as the limit.
                        if (fields.Record == 0) { fields.Record = 30; }
                    }
                }
                // takeCount stays 0 when fields is null, which drops the TOP clause entirely.
                takeCount = fields.Record;
            }
            #endregion

            string SQL_StrTake = "";
            // Only a positive count produces a TOP clause. For example, takeCount = 30 gives " top
            // (30)", and zero or a negative value selects all matching rows.
            if (takeCount > 0) SQL_StrTake = " top (" + takeCount.ToString() + ")";
            #endregion

            // OpenCode1 > -1 leaves out rows whose first code is negative. Sorting DESC before TOP
            // means the limit keeps the newest terms at or after @qi, not the oldest.
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 2000,"SELECT " + SQL_StrTake + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HeBei] WHERE  OpenCode1 > -1 and [Term]>=@qi " + and + " ORDER BY [Term] DESC"),
                                         DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10,"@qi int"),
                                         DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                                     };

            // The results are read into a DataTable. A null or empty table gives an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParams))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_HeBei entity = new GP11x5Info_HeBei
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        // Builds the positional OpenCode list. OpenTime is not selected in this
                        // query, so it keeps its default.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取下期预测输入的期号List:从开始期起，两期
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeBei> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns up to two draws starting at the given term, in ascending order. For example,
            // with terms 19, 20, 21 and 22 stored and term = 20, the list is 20 then 21. When term
            // is the newest draw, only one entry comes back.
            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HeBei] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                         DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10,"@qi int"),
                                         DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
                                     };

            // As in the other sp_executesql queries, @qi binds the term and the statement text
            // stays fixed.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParams))
            {
                while (dr.Read())
                {
                    GP11x5Info_HeBei entity = new GP11x5Info_HeBei
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期获取该日期的开奖号码
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeBei> ToListByYear(DateTime SearchTime)
        {
            // Selects the draws of a single calendar day, not a year. StartTime is midnight at the
            // start of SearchTime's day.
            DateTime StartTime = SearchTime.Date;
            // EndTime is midnight of the next day. For example, SearchTime 10:30 gives a window
            // from 00:00 of that day to 00:00 of the next.
            DateTime EndTime = SearchTime.AddDays(1).Date;

            // Both bounds are strict, so a draw stamped exactly at the starting midnight is left
            // out, and so is one stamped exactly at the next midnight.
            string SqlStr = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeBei] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@StartTime",DbType.DateTime,8,StartTime),
                                         DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.DateTime,8,EndTime)
                                     };

            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();
            // Rows come back in ascending Term order, and a day with no draws gives an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, SqlStr, dbParams))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {

                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_HeBei entity = new GP11x5Info_HeBei
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // Id and Addtime are selected but not copied onto these entities, and only
                        // OpenTime among the timestamps is filled.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据日期获取该日期的开奖号码
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeBei> GetListByDate(DateTime Date)
        {
            // Selects one calendar day with inclusive bounds, so a draw stamped exactly at
            // midnight at the start of the day is included here, unlike in ToListByYear.
            DateTime StartTime = Date.Date;
            // EndTime is 23:59:59 of the same day. A timestamp with a fraction past that second,
            // such as 23:59:59.5, falls outside the window.
            DateTime EndTime = Date.Date.AddDays(1).AddSeconds(-1);
            string SqlStr = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeBei] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] dbParams = {
                                         DbHelper.MakeInParam(InterfaceId,"@StartTime",DbType.DateTime,8,StartTime),
                                         DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.DateTime,8,EndTime)
                                     };

            IList<GP11x5Info_HeBei> list = new List<GP11x5Info_HeBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, SqlStr, dbParams))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {

                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_HeBei entity = new GP11x5Info_HeBei();

                        // Unlike the other list methods, this one copies Id onto each entity, so
                        // callers can pass it to Delete or Get. Addtime is still not set.
                        entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
                        entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);

                        // Builds the positional OpenCode list from the five codes, the same as the
                        // other list queries.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion
    }
}
