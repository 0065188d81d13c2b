/*
 * Reads and writes draw results held in the SQL Server table GP_11x5_AnHui, where each row stores
 * a term number, five open codes and open and add timestamps. Save passes one entity to a stored
 * procedure, while the read methods either run inline SQL or hand a statement, a parameter
 * declaration and the values to sp_executesql through DbHelper. Most readers copy the five code
 * columns into OpenCode1 to OpenCode5 and then gather them into the OpenCode list. Every DbHelper
 * call carries the InterfaceId passed in through the constructor, so one instance talks to one
 * configured connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    public class GP11x5AnHuiManage : Repository<GP11x5Info_AnHui>, I11x5AnHuiService
    {
        /// <summary>
        /// The interfaceId string goes straight to the base repository; the InterfaceId used by
        /// every DbHelper call in this class is that value.
        /// </summary>
        public GP11x5AnHuiManage(string interfaceId) : base(interfaceId)
        {
        }

        public override bool Save(GP11x5Info_AnHui entity)
        {
            // The eight input parameters follow the entity field by field, and their names must
            // match those declared by ugp_11x5_AnHui_save.
            DbParameter[] parms ={   
                                   DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString , 8,entity.Term),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double , 4,entity.OpenCode1),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double , 4,entity.OpenCode2),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double , 4,entity.OpenCode3),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double , 4,entity.OpenCode4),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double , 4,entity.OpenCode5),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency  , 8,entity.OpenTime),
                                   DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency  , 8,entity.Addtime),
                                   };
            // Success depends only on the scalar the procedure returns: it is converted to an
            // integer, and only a value above zero gives true, so 0 or a negative result gives
            // false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_AnHui_save", parms)) > 0;
        }

        public override bool Update(GP11x5Info_AnHui entity)
        {
            throw new NotImplementedException();
        }

        public override bool Delete(int Id)
        {
            throw new NotImplementedException();
        }

        public override GP11x5Info_AnHui Get<TKey>(TKey key)
        {
            throw new NotImplementedException();
        }

        public override IList<GP11x5Info_AnHui> ToList()
        {
            IList<GP11x5Info_AnHui> listGP11x5Info = new List<GP11x5Info_AnHui>();
            // Loads the whole table, oldest term first, with no filter or row limit, so the time
            // and memory used grow with the table.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_AnHui] ORDER BY [Term] asc"))
            {
                // An empty result leaves the list empty, so callers get an empty list rather than
                // null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Only Term, the five codes and OpenTime are copied here; Id and Addtime
                        // are selected but stay at their default values on the entity.
                        var info = new GP11x5Info_AnHui
                                       {
                                           Term = TypeConverter.ObjectToInt(row["Term"]),
                                           OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                                           OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                                           OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                                           OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                                           OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                                           OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])

                                       };

                        // The list keeps the column order, so OpenCode[0] is OpenCode1 and
                        // OpenCode[4] is OpenCode5; callers can index by position.
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        listGP11x5Info.Add(info);
                    }
                }
                dt.Dispose();
            }
            return listGP11x5Info;
        }

        public override IList<GP11x5Info_AnHui> ToList(GP11x5Info_AnHui entity)
        {
            throw new NotImplementedException();
        }

        public override IList<GP11x5Info_AnHui> ToPaging(GP11x5Info_AnHui entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps all nine selected columns onto a new entity but leaves the OpenCode list unset,
        /// unlike the list readers in this class.
        /// </summary>
        protected override GP11x5Info_AnHui LoadEntity(DataRow dr)
        {
            GP11x5Info_AnHui info = new GP11x5Info_AnHui();
            info.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 throws on a DBNull Term, so a row without a term fails here instead
            // of being given a default value.
            info.Term = Convert.ToInt64(dr["Term"]);
            info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // Both timestamps are read with DateTime.MinValue as the fallback argument.
            info.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            info.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return info;
        }

        /// <summary>
        /// Does the same mapping as the DataRow overload, with the same column names and fallbacks,
        /// but reads the current row of an open data reader.
        /// </summary>
        protected override GP11x5Info_AnHui LoadEntity(IDataReader reader)
        {
            GP11x5Info_AnHui info = new GP11x5Info_AnHui();
            info.Id = TypeConverter.ObjectToInt(reader["Id"]);
            info.Term = Convert.ToInt64(reader["Term"]);
            info.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            info.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            info.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            info.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            info.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            info.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            info.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return info;
        }

        /// <summary>
        /// 获取最新有效的开奖期
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Stays null when the table has no rows, so callers must check for null before using
            // the result.
            LotteryOpenCode entity = null;
            // Descending order with TOP 1 picks the row with the highest term; only the term and
            // the two timestamps are read, not the codes.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_AnHui] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    entity = new LotteryOpenCode()
                                 {
                                     Term = Convert.ToInt64(reader["Term"]),
                                     OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                                     Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                                 };
                }
                // The reader is closed explicitly inside the using block, and the using block then
                // disposes it.
                reader.Close();
            }
            return entity;
        }

        public IList<GP11x5Info_AnHui> GetTopListDesc(LotterySearchField fields)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns at most two draws whose term is not above the given one, newest first: for term
        /// 105 it gives 105 then 104, and if 105 is absent it gives 104 then 103.
        /// </summary>
        public IList<GP11x5Info_AnHui> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_AnHui> infoList = new List<GP11x5Info_AnHui>();
            string sql =
                "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_AnHui] WHERE [Term]<=@qi ORDER BY [Term] DESC";
            // sp_executesql takes the SQL text in @statement, the declaration of its parameters in
            // @params and then each declared parameter by name, so @qi must appear in both the
            // declaration and the values.
            var parms = new DbParameter[]
                            {
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, sql),
                                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, ("@qi int")),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                            };
            using (
                IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms)
                )
            {
                while (reader.Read())
                {
                    // Addtime is not selected, so it keeps its default value on these entities.
                    var entity = new GP11x5Info_AnHui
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

                    infoList.Add(entity);
                }
                reader.Dispose();
            }
            return infoList;
        }

        /// <summary>
        /// Returns every draw from the given term onward, oldest first, with no row limit; the
        /// fields argument does not affect the query.
        /// </summary>
        public IList<GP11x5Info_AnHui> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_AnHui> infoList = new List<GP11x5Info_AnHui>();
            var parms = new DbParameter[]
                            {
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_AnHui] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, ("@qi int")),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                            };
            using (
                IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms)
                )
            {
                while (reader.Read())
                {
                    // OpenTime and Addtime are not selected here, so both keep their default
                    // values.
                    var entity = new GP11x5Info_AnHui
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    infoList.Add(entity);
                }
                reader.Dispose();
            }
            return infoList;
        }

        /// <summary>
        /// Builds the query from the search fields: a year range, an explicit term range or a plain
        /// row count, then returns the newest matching rows first.
        /// </summary>
        public IList<GP11x5Info_AnHui> GetListToEnd(long term, Lottery.Entity.TrendChartSearchField fields)
        {
            IList<GP11x5Info_AnHui> infoList = new List<GP11x5Info_AnHui>();


            var numRepeat = fields == null ? 0 : fields.NumRepeat;

            // The extra conditions are joined into the SQL text as literal numbers rather than as
            // sp_executesql parameters, and each piece starts with " and " so it can follow the
            // fixed WHERE clause.
            string where = "";
            int record = 0;
            if (fields != null)
            {
                // A year is turned into a term range by multiplying by 1000: Year 5 gives Term
                // between 5000 and 6000, and since BETWEEN includes both ends, term 6000 also
                // matches.
                if (fields.Year > 0)
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // This writes the row cap back onto the caller's fields object, so the caller
                    // sees Record as 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year or range, a Record of zero becomes 30, while any other Record
                    // the caller set is kept as it is.
                    fields.Record = 30;
                }
                // When fields is null, record stays 0, no TOP clause is added and the query
                // returns every matching row.
                record = fields.Record;
            }

            string recordTop = "";
            // For record 30 this produces " top (30)", which is placed right after SELECT.
            if (record > 0) recordTop = " top (" + record.ToString() + ")";

            // Descending order makes TOP keep the newest terms at or after @qi, and the condition
            // OpenCode1 > -1 leaves out rows whose first code is -1 or lower.
            DbParameter[] parms = {
	                                  DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64 , 2000, "SELECT " + recordTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_AnHui] WHERE  OpenCode1 > -1 and [Term]>=@qi " + where +" ORDER BY [Term] DESC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64 , 10 , ( "@qi int" )),
                                   DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double , 4 , term )
                               };
            using (
                DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms)
                )
            {
                // No matching rows gives an empty list.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var info = new GP11x5Info_AnHui()
                                       {
                                           Term = TypeConverter.ObjectToInt(row["Term"]),
                                           OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                                           OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                                           OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                                           OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                                           OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"])
                                       };

                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };

                        infoList.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infoList;
        }

        public int GetMaxTerm()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 查询指定期号起（含）的两期开奖号码
        /// </summary>
        public IList<GP11x5Info_AnHui> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // If the given term is not stored, the first two stored terms after it are returned
            // instead, oldest first.
            IList<GP11x5Info_AnHui> infoList = new List<GP11x5Info_AnHui>();
            string sql =
                "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_AnHui] WHERE [Term]>=@qi  ORDER BY [Term] ASC";

            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, sql),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, ("@qi int")),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            // The list holds zero, one or two entries, depending on how many terms exist at or
            // after the given one.
            using (
                IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms)
                )
            {
                while (reader.Read())
                {
                    var entity = new GP11x5Info_AnHui
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    infoList.Add(entity);
                }
                reader.Dispose();
            }
            return infoList;
        }

        /// <summary>
        /// Selects the draws that opened on the calendar day of SearchTime, ordered by term, not
        /// the draws of a whole year.
        /// </summary>
        public IList<GP11x5Info_AnHui> ToListByYear(DateTime SearchTime)
        {
            var searchTime = SearchTime.Date;//年月日
            // AddDays before Date gives midnight at the start of the next day, so a SearchTime of
            // 15:30 yields a window from that day's 00:00 to the next day's 00:00.
            var searchEnd = SearchTime.AddDays(1).Date;//年月日
            // Both bounds are strict, so a draw whose OpenTime is exactly midnight at the start of
            // the day falls outside the window.
            var sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_AnHui] WHERE [OpenTime]>@start AND [Opentime]<@end ORDER BY [Term] asc";
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, sql),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 50, ("@start datetime,@end datetime")),
                    DbHelper.MakeInParam(InterfaceId, "@start", DbType.Currency, 8, searchTime),
                    DbHelper.MakeInParam(InterfaceId, "@end", DbType.Currency, 8, searchEnd)
                };

            IList<GP11x5Info_AnHui> infoList = new List<GP11x5Info_AnHui>();
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Id and Addtime are selected but not copied into the entity, so they keep
                        // their default values.
                        var info = new GP11x5Info_AnHui()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])
                        };
                        // The OpenCode list is built in column order, the same way as in the other
                        // list readers.
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };

                        infoList.Add(info);
                    }
                }
                dt.Dispose();
            }

            return infoList;
        }







    }
}
