/*
 * Reads and writes rows of the GP_11x5_JiLin table, where each row holds a term number, five open
 * codes, an open time and an added time. Every method builds its own DbHelper parameters against
 * the connection named by InterfaceId and maps the result rows into GP11x5Info_JiLin objects. Save
 * runs a stored procedure, Delete and the date and id lookups run inline SQL, and the trend and
 * range reads pass their SELECT through dbo.sp_executesql with a single @qi parameter declared as
 * int. Most list readers also fill the OpenCode list from the five separate code fields. No state
 * is kept between calls beyond InterfaceId.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Common;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
namespace Lottery.Data.SqlServer.Frequency
{
    public class GP11x5JiLinManage : Repository<GP11x5Info_JiLin>, I11x5JiLinService
    {
        /// <summary>
        /// The interface id goes to the base repository and is then passed as this.InterfaceId to
        /// every DbHelper call below, so it selects the connection for all reads and writes.
        /// </summary>
        public GP11x5JiLinManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends all eight entity fields, Term through Addtime, to the save procedure; Id is not
        /// passed.
        /// </summary>
        public override bool Save(GP11x5Info_JiLin entity)
        {
            DbParameter[] parms = {
					DbHelper.MakeInParam(this.InterfaceId, "@Term",DbType.AnsiString, 8,  entity.Term ),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode1",DbType.Double, 4,  entity.OpenCode1 ),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode2",DbType.Double, 4, entity.OpenCode2  ),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode3",DbType.Double, 4, entity.OpenCode3  ),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode4",DbType.Double, 4, entity.OpenCode4  ),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenCode5",DbType.Double, 4, entity.OpenCode5  ),
                    DbHelper.MakeInParam(this.InterfaceId, "@OpenTime",DbType.Currency, 8,  entity.OpenTime ),
                    DbHelper.MakeInParam(this.InterfaceId, "@Addtime",DbType.Currency, 8, entity.Addtime  ) 
			  };
            // Success means the procedure's first result column converts to a number above zero. A
            // null or non-numeric scalar goes through TypeConverter.ObjectToInt and the result is
            // checked the same way.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "ugp_11x5_JiLin_save", parms)) > 0;
        }

        /// <summary>
        /// Removes one row by primary key with inline SQL rather than through a procedure.
        /// </summary>
        public override bool Delete(int Id)
        {
            string query = string.Empty;

            DbParameter[] parms = {
                    DbHelper.MakeInParam(this.InterfaceId, "@Id",DbType.Double, 4,  Id )
			  };

            query = string.Format("DELETE GP_11x5_JiLin WHERE Id = @Id");

            // Returns true only when at least one row was affected, so deleting an Id that does
            // not exist returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, query, parms)) > 0;

        }

        /// <summary>
        /// Looks up a single row by Id. It returns null when no row matches, so callers must check
        /// the result.
        /// </summary>
        public override GP11x5Info_JiLin Get<TKey>(TKey key)
        {
            GP11x5Info_JiLin entity = null;

            DbParameter[] parms = {
                    DbHelper.MakeInParam(this.InterfaceId, "@Id",DbType.Double, 4,  key )
			  };

            // The full column list matches what LoadEntity(IDataReader) reads by name. Dropping a
            // column here would make that indexer fail.
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiLin] WHERE [Id]= @Id", parms))
            {
                if (rdr.Read())
                {
                    entity = LoadEntity(rdr);
                }
                rdr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Loads the whole table in ascending term order into memory. Id and Addtime are not read,
        /// so they stay at their defaults on the returned objects.
        /// </summary>
        public override IList<GP11x5Info_JiLin> ToList()
        {
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();
            string query = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiLin] ORDER BY [Term] asc";
            using (DataTable dtb = DbHelper.ExecuteDatatable(this.InterfaceId, query))
            {
                // A null table or a table with no rows skips the loop, so an empty list comes back
                // rather than null.
                if (dtb != null && 0 < dtb.Rows.Count)
                {
                    foreach (DataRow row in dtb.Rows)
                    {
                        GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"])
                        };
                        info.OpenCode1= TypeConverter.ObjectToInt(row["OpenCode1"]);
                        info.OpenCode2= TypeConverter.ObjectToInt(row["OpenCode2"]);
                        info.OpenCode3= TypeConverter.ObjectToInt(row["OpenCode3"]);
                        info.OpenCode4= TypeConverter.ObjectToInt(row["OpenCode4"]);
                        info.OpenCode5= TypeConverter.ObjectToInt(row["OpenCode5"]);
                        info.OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]);
                        // OpenCode repeats the five separate fields in draw order (1 to 5), so
                        // code that reads the list sees the same values as code that reads the
                        // fields.
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };

                        listEntity.Add(info);
                    }
                }
                dtb.Dispose();
            }
            return listEntity;
        }

        /// <summary>
        /// Builds a full entity from a DataRow, including Id and Addtime. OpenTime and Addtime fall
        /// back to DateTime.MinValue when the converter cannot produce a date.
        /// </summary>
        protected override GP11x5Info_JiLin LoadEntity(DataRow dr)
        {
            GP11x5Info_JiLin entity = new GP11x5Info_JiLin();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Term is read here with Convert.ToInt64, whereas the list readers in this class use
            // TypeConverter.ObjectToInt for the same column.
            entity.Term = System.Convert.ToInt64(dr["Term"]);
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
        /// 对象实体赋值
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        protected override GP11x5Info_JiLin LoadEntity(IDataReader reader)
        {
            // Does the same mapping as the DataRow overload but reads from the reader's current
            // row, so the reader must already be positioned by a successful Read.
            GP11x5Info_JiLin entity = new GP11x5Info_JiLin();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = System.Convert.ToInt64(reader["Term"]);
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
        /// Returns only the newest term together with its open and added times, taking the row with
        /// the highest Term. It returns null when the table has no rows. The open codes are not
        /// read.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode newFrequencyInfo = null;
            // ORDER BY Term DESC with TOP 1 picks the largest term number, not the most recently
            // added row.
            string query = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_JiLin] ORDER BY [Term] DESC";
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, query))
            {
                if (rdr.Read())
                {
                    newFrequencyInfo = new LotteryOpenCode()
                    {
                        Term = System.Convert.ToInt64(rdr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(rdr["Addtime"], DateTime.MinValue),
                    };
                }
                rdr.Close();
            }
            return newFrequencyInfo;
        }

        /// <summary>
        /// 获取走势图中的当前及上一个开奖期数及其开奖号码
        /// </summary>
        public IList<GP11x5Info_JiLin> ToListForTrend(long term, LotterySearchField fields)
        {
            // Reads at most two rows: the given term if it exists, and the term just before it.
            // They come back newest first, so index 0 is the current term and index 1 is the
            // previous one.
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();

            // The statement text is passed as data to sp_executesql, and @qi is bound separately
            // through the @params declaration, so the term value is never spliced into the SQL.
            string statement = "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_JiLin] WHERE [Term]<=@qi ORDER BY [Term] DESC";
            DbParameter[] parms ={
                                    DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,200, statement),
                                    DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                                    DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,  term ),
                                };
            // The three parameters map onto sp_executesql's statement, parameter-definition and
            // value arguments, in that order.
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (rdr.Read())
                {
                    GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                    };
                    info.OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]);
                    info.OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]);
                    info.OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]);
                    info.OpenCode4 = TypeConverter.ObjectToInt(rdr["OpenCode4"]);
                    info.OpenCode5 = TypeConverter.ObjectToInt(rdr["OpenCode5"]);
                    // OpenTime is filled here, but Id and Addtime are not selected and stay at
                    // their defaults.
                    info.OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"]);
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    listEntity.Add(info);
                }
                rdr.Dispose();
            }
            return listEntity;
        }

        /// <summary>
        /// 获取从指定期数起的开奖期数及其开奖号码
        /// </summary>
        public IList<GP11x5Info_JiLin> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every term from the given one onward, oldest first. OpenTime is not
            // selected, so it stays at its default. The fields argument is not read.
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();

            string statement = "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiLin] WHERE [Term] >= @qi ORDER BY [Term] ASC";
            DbParameter[] parms ={
                                    DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,200, statement),
                                    DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                                    DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,  term ),
                                };
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (rdr.Read())
                {
                    GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                    };
                    info.OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]);
                    info.OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]);
                    info.OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]);
                    info.OpenCode4 = TypeConverter.ObjectToInt(rdr["OpenCode4"]);
                    info.OpenCode5 = TypeConverter.ObjectToInt(rdr["OpenCode5"]);
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    listEntity.Add(info);
                }
                rdr.Dispose();
            }
            return listEntity;
        }

        /// <summary>
        /// 根据期数区间查询列表
        /// </summary>
        public IList<GP11x5Info_JiLin> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();

            string statement;
            DbParameter[] parms;

            // whereStr collects only integer values turned into text, and each fragment starts
            // with "and" so it can follow the fixed conditions in the statement.
            string whereStr = "";
            int topSize = 0;
            // When fields is null, topSize stays 0, no TOP clause is added, and every row with
            // Term >= term is returned.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // A year is turned into a term range by multiplying by 1000. For example, Year
                    // 2016 gives " and Term between 2016000 and 2017000 ", and BETWEEN includes
                    // both ends.
                    whereStr = whereStr + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // A year or explicit range raises the cap to 1500 rows, overriding any Record
                    // the caller passed.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when both StartTerm and EndTerm are positive. If only one of them
                    // is set, the range is ignored and the code falls through to the Record rules.
                    whereStr = whereStr + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no full range and no Record given, the default is the latest
                    // 30 terms. A positive Record supplied by the caller is kept as is.
                    fields.Record = 30;
                }
                topSize = fields.Record;
            }
            string topStr = "";
            // A zero or negative cap leaves out TOP entirely, so the query is unbounded apart from
            // the WHERE clause.
            if (topSize > 0)
            {
                topStr = " top (" + topSize.ToString() + ")";
            }

            // For example, Record 30 and term 0 give "SELECT top (30) ... WHERE OpenCode1 > -1 and
            // [Term]>=@qi ORDER BY [Term] DESC", which returns the 30 newest rows whose first code
            // is above -1, newest first.
            statement = "SELECT " + topStr + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiLin] WHERE  OpenCode1 > -1 and [Term]>=@qi " + whereStr + " ORDER BY [Term] DESC";
            // The statement length declared here is 2000, larger than in the fixed-text methods,
            // because the built statement grows with the where and top fragments.
            parms = new DbParameter[]{
                                    DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,2000, statement),
                                    DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                                    DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,  term ),
                                };
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null table or a table with no matching rows returns an empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                        };
                        info.OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]);
                        info.OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]);
                        info.OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]);
                        info.OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]);
                        info.OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]);
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        listEntity.Add(info);
                    }
                }
                dt.Dispose();
            }
            return listEntity;
        }


        /// <summary>
        /// Mirrors ToListForTrend in the other direction: it reads the given term, if present, and
        /// the next one, oldest first. It ignores fields and does not read OpenTime.
        /// </summary>
        public IList<GP11x5Info_JiLin> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();

            string statement = "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiLin] WHERE [Term]>=@qi  ORDER BY [Term] ASC";

            DbParameter[] parms ={
                                    DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,400, statement),
                                    DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                                    DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double, 4,  term ),
                                };
            using (IDataReader rdr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (rdr.Read())
                {
                    GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                    };
                    info.OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]);
                    info.OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]);
                    info.OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]);
                    info.OpenCode4 = TypeConverter.ObjectToInt(rdr["OpenCode4"]);
                    info.OpenCode5 = TypeConverter.ObjectToInt(rdr["OpenCode5"]);
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    listEntity.Add(info);
                }
                rdr.Dispose();
            }
            return listEntity;
        }

        /// <summary>
        /// Despite taking a full timestamp, this method selects the single calendar day that
        /// contains SearchTime.
        /// </summary>
        public IList<GP11x5Info_JiLin> ToListByYear(System.DateTime SearchTime)
        {
            // dataStart is midnight of that day and dataEnd is midnight of the next day. Both
            // bounds are strict comparisons, so a row whose OpenTime is exactly at either midnight
            // is excluded.
            System.DateTime dataStart = SearchTime.Date;
            System.DateTime dataEnd = SearchTime.AddDays(1).Date;

            string query = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiLin] WHERE [OpenTime]>@start AND [Opentime]<@end ORDER BY [Term] asc";
            DbParameter[] parms = {
                    DbHelper.MakeInParam(this.InterfaceId, "@start", DbType.Currency, 8, dataStart),
                    DbHelper.MakeInParam(this.InterfaceId, "@end", DbType.Currency, 8, dataEnd)
              };


            // Id and Addtime are selected but not copied into the returned objects.
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();
            using (DataTable dtb = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, query, parms))
            {
                if (dtb != null && 0 < dtb.Rows.Count)
                {
                    foreach (DataRow row in dtb.Rows)
                    {
                        GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"])
                        };
                        info.OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]);
                        info.OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]);
                        info.OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]);
                        info.OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]);
                        info.OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]);
                        info.OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]);

                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };

                        listEntity.Add(info);
                    }
                }
                dtb.Dispose();
            }
            return listEntity;
        }

        /// <summary>
        /// Selects the same calendar day as ToListByYear, but with inclusive bounds and Id filled
        /// in.
        /// </summary>
        public IList<GP11x5Info_JiLin> GetListByDate(System.DateTime Date)
        {
            System.DateTime dataStart = Date.Date;
            // dataEnd is 23:59:59 of the same day. For example, 2016-03-05 gives the range
            // 2016-03-05 00:00:00 to 2016-03-05 23:59:59. The >= and <= comparisons include both
            // ends, but a time inside the last second of the day falls outside.
            System.DateTime dataEnd = Date.Date.AddDays(1).AddSeconds(-1);
            string query = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiLin] WHERE [OpenTime]>=@start AND [Opentime]<=@end ORDER BY [Term] asc";
            DbParameter[] parms = {
                    DbHelper.MakeInParam(this.InterfaceId, "@start", DbType.Currency, 8, dataStart),
                    DbHelper.MakeInParam(this.InterfaceId, "@end", DbType.Currency, 8, dataEnd)
              };
            IList<GP11x5Info_JiLin> listEntity = new List<GP11x5Info_JiLin>();
            using (DataTable dtb = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, query, parms))
            {
                if (dtb != null && 0 < dtb.Rows.Count)
                {
                    foreach (DataRow row in dtb.Rows)
                    {
                        // Unlike the other list readers, this one copies Id, so callers can pass
                        // the results on to Get or Delete.
                        GP11x5Info_JiLin info = new GP11x5Info_JiLin()
                        {
                            Id = TypeConverter.ObjectToInt(row["Id"]),
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                        };
                        info.OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]);
                        info.OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]);
                        info.OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]);
                        info.OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]);
                        info.OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]);
                        info.OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"]);

                        // OpenCode is filled in the same 1-to-5 order as the other readers, so
                        // callers see the same code order everywhere.
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };

                        listEntity.Add(info);
                    }
                }
                dtb.Dispose();
            }
            return listEntity;
        }
    }
}
