/*
 * Reads and writes rows of the GP_11x5_ShangHai table through DbHelper, passing the InterfaceId
 * given to the constructor to every call. Save hands one entity to a stored procedure. The readers
 * run inline SQL, either directly or wrapped in sp_executesql with named parameters such as @qi,
 * @start and @end. Most readers map columns by hand: they fill the five OpenCodeN fields, then
 * copy them in order into the OpenCode list. The LoadEntity overloads instead map every column,
 * including Id and Addtime. A query that matches no rows gives an empty list, except
 * GetLatestOpenCodeForCatch, which gives null.
 */
namespace Lottery.Data.SqlServer.Frequency
{
    using Lottery.Common;
    using Lottery.Entity;
    using Lottery.Entity.Lottery.Frequency;
    using Lottery.Entity.Lottery.LotterySearchField;
    using Lottery.Interface;
    using Lottery.Interface.Infrastructure.Lottery.Frequency;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Repository for GP11x5Info_ShangHai rows that also serves I11x5ShangHaiService. Its query
    /// methods differ in filter, row limit and sort direction, and in which columns they fill, so
    /// check which fields a caller relies on before swapping one method for another.
    /// </summary>
    public class GP11x5ShangHaiManage : Repository<GP11x5Info_ShangHai>, I11x5ShangHaiService, IRepository<GP11x5Info_ShangHai>
    {
        /// <summary>
        /// Only stores interfaceId in the base class; every DbHelper call below reads it back as
        /// base.InterfaceId.
        /// </summary>
        public GP11x5ShangHaiManage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends every column except Id to ugp_11x5_ShangHai_save. It returns true only when the
        /// procedure's scalar result, converted by TypeConverter.ObjectToInt, is greater than zero,
        /// so a result of 0 or a negative number counts as failure.
        /// </summary>
        public override bool Save(GP11x5Info_ShangHai entity)
        {
            var dbParams = new[] {
                DbHelper.MakeInParam(base.InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
                DbHelper.MakeInParam(base.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                DbHelper.MakeInParam(base.InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                DbHelper.MakeInParam(base.InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                DbHelper.MakeInParam(base.InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                DbHelper.MakeInParam(base.InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                DbHelper.MakeInParam(base.InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                DbHelper.MakeInParam(base.InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
             };
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(base.InterfaceId, CommandType.StoredProcedure, "ugp_11x5_ShangHai_save", dbParams)) > 0);
        }

        public override bool Update(GP11x5Info_ShangHai entity)
        {
            throw new NotImplementedException();
        }

        public override bool Delete(int Id)
        {
            throw new NotImplementedException();
        }

        public override GP11x5Info_ShangHai Get<TKey>(TKey key)
        {
            throw new NotImplementedException();
        }

        public override IList<GP11x5Info_ShangHai> ToList()
        {
            IList<GP11x5Info_ShangHai> list = new List<GP11x5Info_ShangHai>();
            // Loads the whole table with no filter, sorted by Term from oldest to newest, so
            // memory use grows with the table.
            using (DataTable dataTable = DbHelper.ExecuteDatatable(base.InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ShangHai] ORDER BY [Term] asc"))
            {
                // A null or empty table leaves the list empty, so callers get an empty list and
                // never null.
                if ((dataTable != null) && (0 < dataTable.Rows.Count))
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Id and Addtime are not read here, so those fields keep their default
                        // values, unlike entities built by LoadEntity.
                        var item = new GP11x5Info_ShangHai
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"])
                        };
                        item.OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]);
                        item.OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]);
                        item.OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]);
                        // The lookup uses "Opentime" rather than "OpenTime"; DataRow column lookup
                        // by name ignores case, so this still reads the OpenTime column.
                        item.OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]);
                        // The list keeps the draw order OpenCode1..OpenCode5, so OpenCode[0] is
                        // OpenCode1; callers that index OpenCode depend on this order.
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dataTable.Dispose();
            }
            return list;
        }

        public override IList<GP11x5Info_ShangHai> ToList(GP11x5Info_ShangHai entity)
        {
            throw new NotImplementedException();
        }

        public override IList<GP11x5Info_ShangHai> ToPaging(GP11x5Info_ShangHai entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Full row mapping used by the base repository. Term goes through Convert.ToInt64, which
        /// throws on DBNull, while the two times fall back to DateTime.MinValue when they can't be
        /// converted. The OpenCode list is not filled here.
        /// </summary>
        protected override GP11x5Info_ShangHai LoadEntity(DataRow dr)
        {
            return new GP11x5Info_ShangHai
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
        }

        /// <summary>
        /// Same mapping as the DataRow overload but read from a live reader; change both together
        /// so entities match whichever path loads them.
        /// </summary>
        protected override GP11x5Info_ShangHai LoadEntity(IDataReader reader)
        {
            return new GP11x5Info_ShangHai
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
        }

        /// <summary>
        /// Reads only the row with the highest Term and returns just its Term, OpenTime and
        /// Addtime, with no open codes. Returns null when the table is empty, so callers must check
        /// for null before reading the term.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode code = null;
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_ShangHai] ORDER BY [Term] DESC"))
            {
                // Read() is false on an empty table, which leaves code as null.
                if (reader.Read())
                {
                    code = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return code;
        }

        public IList<GP11x5Info_ShangHai> GetTopListDesc(LotterySearchField fields)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns at most two rows with Term at or below the given term, newest first. Example:
        /// with terms 1001, 1002 and 1004 stored, term 1003 gives 1002 then 1001, and term 1004
        /// gives 1004 then 1002.
        /// </summary>
        public IList<GP11x5Info_ShangHai> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ShangHai> list = new List<GP11x5Info_ShangHai>();
            // The SQL text and its parameter declaration go to sp_executesql, which binds the
            // value named @qi to the @qi declared in "@qi int".
            var parameters = new[] {
                DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_ShangHai] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
             };
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    var item = new GP11x5Info_ShangHai
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                    };
                    item.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    item.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    item.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    item.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    item.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    // OpenTime is filled here but Addtime and Id are not.
                    item.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"]);
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns every row from the given term onward, oldest first, with no row limit. Example:
        /// with terms 1001 to 1005 stored, term 1003 gives 1003, 1004 and 1005. OpenTime is not
        /// read, so it keeps its default value.
        /// </summary>
        public IList<GP11x5Info_ShangHai> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ShangHai> list = new List<GP11x5Info_ShangHai>();
            var parameters = new[] {
                DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ShangHai] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
             };
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    var item = new GP11x5Info_ShangHai
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                    };
                    item.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    item.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    item.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    item.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    item.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds a filtered, row-capped query for trend charts and returns rows newest first. It
        /// writes the chosen Record back into the caller's fields object, so that object is changed
        /// after the call. With null fields there is no range and no TOP, so every row from the
        /// given term onward comes back.
        /// </summary>
        public IList<GP11x5Info_ShangHai> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_ShangHai> list = new List<GP11x5Info_ShangHai>();
            int numRepeat = (fields == null) ? 0 : fields.NumRepeat;
            string termRange = "";
            int record = 0;
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Year wins over StartTerm/EndTerm. Terms are matched as Year*1000 through
                    // (Year+1)*1000, and BETWEEN includes both ends. Example: Year 17 gives terms
                    // 17000 to 18000.
                    termRange = termRange + " and Term between " + ((fields.Year * 1000)).ToString() + " and " + (((fields.Year + 1) * 1000)).ToString() + " ";
                    // Year and range searches are capped at 1500 rows. Any Record the
                    // caller set is replaced.
                    fields.Record = 1500;
                }
                else if ((fields.StartTerm > 0) && (fields.EndTerm > 0))
                {
                    // StartTerm and EndTerm must both be positive to be used; if only one is set,
                    // the code falls through to the Record default instead.
                    termRange = termRange + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no Year, no complete term range and no Record, the search is capped at
                    // 30 rows.
                    fields.Record = 30;
                }
                // A Record set by the caller is kept only when neither the Year branch nor the
                // range branch ran; a zero or negative value here produces no TOP clause.
                record = fields.Record;
            }
            string recordTop = "";
            if (record > 0)
            {
                // Example: record 30 gives " top (30)", which is placed right after SELECT.
                recordTop = " top (" + record.ToString() + ")";
            }
            // OpenCode1 > -1 drops rows whose OpenCode1 is -1 or lower. Because the sort is
            // descending, TOP keeps the newest rows at or after @qi, not the oldest ones.
            var parameters = new[] {
                DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + recordTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ShangHai] WHERE  OpenCode1 > -1 and [Term]>=@qi " + termRange + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
             };
            using (DataTable dataTable = DbHelper.ExecuteDatatable(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // A null or empty table leaves the list empty rather than null.
                if ((dataTable != null) && (0 < dataTable.Rows.Count))
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        var item = new GP11x5Info_ShangHai
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"])
                        };
                        item.OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]);
                        item.OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]);
                        item.OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]);
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dataTable.Dispose();
            }
            return list;
        }

        public int GetMaxTerm()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns at most two rows at or after the given term, oldest first: the term itself if it
        /// is stored, then the next one. Example: with terms 1001, 1003 and 1004 stored, term 1002
        /// gives 1003 then 1004.
        /// </summary>
        public IList<GP11x5Info_ShangHai> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ShangHai> list = new List<GP11x5Info_ShangHai>();
            var parameters = new[] {
                DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_ShangHai] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
             };
            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    var item = new GP11x5Info_ShangHai
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                    };
                    item.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    item.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    item.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    item.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    item.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Despite the name, covers one calendar day: start is midnight at the start of
        /// SearchTime's day and end is midnight at the start of the next day. Example: a SearchTime
        /// of 10:30 gives that day's 00:00 and the next day's 00:00.
        /// </summary>
        public IList<GP11x5Info_ShangHai> ToListByYear(DateTime SearchTime)
        {
            DateTime start = SearchTime.Date;
            DateTime end = SearchTime.AddDays(1.0).Date;
            // Both bounds are strict, so a row opened exactly at start midnight is left out, as is
            // one at end midnight.
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_ShangHai] WHERE [OpenTime]>@start AND [Opentime]<@end ORDER BY [Term] asc";
            var parameters = new[] {
                DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 400, sql),
                DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 100, "@start datetime,@end datetime"),
                DbHelper.MakeInParam(base.InterfaceId, "@start", DbType.Currency, 8, start),
                DbHelper.MakeInParam(base.InterfaceId, "@end", DbType.Currency, 8, end)
             };
            IList<GP11x5Info_ShangHai> list = new List<GP11x5Info_ShangHai>();
            using (DataTable dataTable = DbHelper.ExecuteDatatable(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if ((dataTable != null) && (0 < dataTable.Rows.Count))
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        var item = new GP11x5Info_ShangHai
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"])
                        };
                        item.OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]);
                        item.OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]);
                        item.OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]);
                        // As in ToList, "Opentime" finds the OpenTime column because DataRow
                        // lookup ignores case. Addtime and Id are not read here.
                        item.OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]);
                        // The list keeps the draw order OpenCode1..OpenCode5, matching the other
                        // readers, so OpenCode[0] is OpenCode1.
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        list.Add(item);
                    }
                }
                dataTable.Dispose();
            }
            return list;
        }
    }
}
