/*
 * Reads and writes draw records in the GP_11x5_JiangSu table, each holding a term number, five
 * open codes and open and add times, through DbHelper calls keyed by the interface id given to the
 * constructor. Saving goes through a stored procedure, while deletes, single lookups and date
 * queries use parameterised SQL text. The trend queries send their SQL text through
 * dbo.sp_executesql with one @qi parameter bound to the term. Each row is mapped into a
 * GP11x5Info_JiangSu; the list methods also build the OpenCode list from the five codes in order,
 * while the LoadEntity overloads fill Id and Addtime but leave OpenCode unset. Several interface
 * members are not offered and throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Lottery.Interface;
using System.Data;
using Lottery.Data;
using Lottery.Entity;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Common;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Interface.Infrastructure.Lottery;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 11选5数据访问类
    /// </summary>
    public class GP11x5JiangSuManage : Repository<GP11x5Info_JiangSu>, I11x5JiangSuService
    {
        /// <summary>
        /// The interface id goes to the base repository and comes back as InterfaceId, the first
        /// argument of every DbHelper call in this class.
        /// </summary>
        public GP11x5JiangSuManage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// Sends the term, the five open codes and both times to the ugp_11x5_JiangSu_save
        /// procedure. It returns true only when the procedure's scalar result, converted to an int,
        /// is greater than zero, so a result of 0 or below gives false.
        /// </summary>
        public override bool Save(GP11x5Info_JiangSu entity)
        {
            DbParameter[] parms = {
                                     DbHelper.MakeInParam(this.InterfaceId,"@Term", DbType.AnsiString, 8,entity.Term),
                                     DbHelper.MakeInParam(this.InterfaceId,"@OpenCode1", DbType.Double, 4,entity.OpenCode1),
                                     DbHelper.MakeInParam(this.InterfaceId,"@OpenCode2", DbType.Double, 4,entity.OpenCode2),
                                     DbHelper.MakeInParam(this.InterfaceId,"@OpenCode3", DbType.Double, 4,entity.OpenCode3),
                                     DbHelper.MakeInParam(this.InterfaceId,"@OpenCode4", DbType.Double, 4,entity.OpenCode4),
                                     DbHelper.MakeInParam(this.InterfaceId,"@OpenCode5", DbType.Double, 4,entity.OpenCode5),
                                     DbHelper.MakeInParam(this.InterfaceId,"@OpenTime", DbType.Currency, 8, entity.OpenTime),
                                     DbHelper.MakeInParam(this.InterfaceId,"@Addtime", DbType.Currency, 8, entity.Addtime)
                             };
            int identity = TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "ugp_11x5_JiangSu_save", parms));
            if (identity > 0) return true;
            return false;
        }

        /// <summary>
        /// Updating a stored draw is not offered, and callers get NotSupportedException.
        /// </summary>
        public override bool Update(GP11x5Info_JiangSu entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the row whose Id matches and returns true when at least one row was affected, so
        /// an Id that is not stored gives false rather than an exception.
        /// </summary>
        public override bool Delete(int Id)
        {
            string cmdText = string.Empty;
            DbParameter[] parms = { DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, Id) };
            cmdText = string.Format("DELETE GP_11x5_JiangSu WHERE Id = @Id");
            int recordCount = TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, cmdText, parms));
            if (recordCount > 0)
                return true;
            return false;
        }

        public override GP11x5Info_JiangSu Get<TKey>(TKey key)
        {
            GP11x5Info_JiangSu result = null;
            DbParameter[] parms = { DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, key) };
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangSu] WHERE [Id]= @Id", parms))
            {
                // Only one row is read, which matches the TOP 1 in the query.
                if (reader.Read()) { result = LoadEntity(reader); }
                reader.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Loads the whole table in ascending term order. Only Term, the five codes and OpenTime
        /// are copied, plus the derived OpenCode list, so Id and Addtime keep their defaults on the
        /// returned objects. An empty table gives an empty list, not null.
        /// </summary>
        public override IList<GP11x5Info_JiangSu> ToList()
        {
            IList<GP11x5Info_JiangSu> result = new List<GP11x5Info_JiangSu>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangSu] ORDER BY [Term] asc"))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode holds the five codes in column order, so position 0 is
                        // OpenCode1 and position 4 is OpenCode5.
                        frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                        result.Add(frequencyInfo);
                    }
                }
                dt.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Filtering by an example entity is not offered, and the method throws
        /// NotSupportedException.
        /// </summary>
        public override IList<GP11x5Info_JiangSu> ToList(GP11x5Info_JiangSu entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Paging is not offered, and the method throws before recordCount is assigned.
        /// </summary>
        public override IList<GP11x5Info_JiangSu> ToPaging(GP11x5Info_JiangSu entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Maps every selected column of a DataRow, including Id and Addtime. Term goes through
        /// Convert.ToInt64 while the codes use TypeConverter.ObjectToInt, and both times fall back
        /// to DateTime.MinValue through the explicit default argument. OpenCode is not filled here.
        /// </summary>
        protected override GP11x5Info_JiangSu LoadEntity(DataRow dr)
        {
            GP11x5Info_JiangSu tEntity = new GP11x5Info_JiangSu();
            tEntity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            tEntity.Term = Convert.ToInt64(dr["Term"]);
            tEntity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            tEntity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            tEntity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            tEntity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            tEntity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            tEntity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            tEntity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return tEntity;
        }

        /// <summary>
        /// Applies the same mapping as the DataRow overload to the reader's current row. Get calls
        /// it only after Read has returned true.
        /// </summary>
        protected override GP11x5Info_JiangSu LoadEntity(IDataReader reader)
        {
            GP11x5Info_JiangSu tEntity = new GP11x5Info_JiangSu();
            tEntity.Id = TypeConverter.ObjectToInt(reader["Id"]);            
            tEntity.Term = Convert.ToInt64(reader["Term"]);
            tEntity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            tEntity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            tEntity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            tEntity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            tEntity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            tEntity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            tEntity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return tEntity;
        }

        /// <summary>
        /// Returns the highest stored term with its open and add times, without reading any open
        /// codes. An empty table leaves the result null.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode result = null;
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_JiangSu] ORDER BY [Term] DESC"))
            {
                // Term comes from the descending sort, so this is the latest stored draw.
                if (reader.Read()) { result = new LotteryOpenCode() { Term = Convert.ToInt64(reader["Term"]), OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue), Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue) }; }
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Not offered, and the method throws NotSupportedException.
        /// </summary>
        public IList<GP11x5Info_JiangSu> GetTopListDesc(LotterySearchField fields)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns at most two draws at or before the given term, newest first: the term itself if
        /// it is stored, then the one below it. For example, with terms 101, 102 and 103 stored,
        /// term 102 gives 102 then 101, and term 100 gives an empty list.
        /// </summary>
        public IList<GP11x5Info_JiangSu> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_JiangSu> list = new List<GP11x5Info_JiangSu>();
            // sp_executesql takes the SQL text in @statement, the declaration of its parameters in
            // @params and then the values. As a result, @qi inside the text is bound to term
            // rather than pasted into the string.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId,"@statement",System.Data.DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_JiangSu] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@params",System.Data.DbType.Int64,10,"@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@qi", DbType.Double, 4, term)
                                  };
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    // Only Term, the codes and OpenTime are mapped, so Id and Addtime keep their
                    // defaults.
                    frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                    list.Add(frequencyInfo);
                }
                reader.Dispose();
            }
            return list;
        }


        /// <summary>
        /// Returns every draw from the given term onward in ascending term order, with no row
        /// limit. OpenTime and Addtime are not read.
        /// </summary>
        public IList<GP11x5Info_JiangSu> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_JiangSu> list = new List<GP11x5Info_JiangSu>();
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId,"@statement",System.Data.DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiangSu] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@params",System.Data.DbType.Int64,10,"@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@qi", DbType.Double, 4, term)
                                  };
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                    list.Add(frequencyInfo);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds a trend list from the given term, newest first. The search fields choose the
        /// range: a positive Year wins, then a start and end term when both are positive, and
        /// otherwise only a row count applies. The resulting Record value is written back into
        /// fields, so the caller's object is changed.
        /// </summary>
        public IList<GP11x5Info_JiangSu> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_JiangSu> list = new List<GP11x5Info_JiangSu>();

            // termRange starts empty and is appended to the WHERE clause as it stands, so each
            // branch must begin its text with " and ".
            string termRange = "";
            int record = 0;
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // For example, Year 12 adds "and Term between 12000 and 13000". BETWEEN is
                    // inclusive, so 13000 itself also matches, and Term >= @qi must hold as well.
                    termRange += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Year or term-range searches override any Record the caller set and allow up
                    // to 1500 rows.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both bounds are inclusive, and a StartTerm larger than EndTerm matches no
                    // rows.
                    termRange += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // A caller that asks for nothing specific gets the newest 30 draws at or after
                    // the term. A caller's nonzero Record is kept as given.
                    fields.Record = 30;
                }
                // When fields is null, record stays 0.
                record = fields.Record;
            }

            string recordTop = "";
            // With record at 0 no TOP clause is added, so every matching row at or after the term is
            // returned.
            if (record > 0)
                recordTop = " top (" + record.ToString() + ")";

            // The filter OpenCode1 > -1 drops rows whose first code is negative. With TOP and
            // descending order, the rows kept are the newest in range; for example, Record 30 over
            // 100 matching terms keeps the 30 highest, listed highest first.
            DbParameter[] parms = {
                                      DbHelper.MakeInParam(this.InterfaceId,"@statement",System.Data.DbType.Int64,2000,"SELECT " + recordTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiangSu] WHERE  OpenCode1 > -1 and [Term]>=@qi " + termRange + " ORDER BY [Term] DESC"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@params",System.Data.DbType.Int64,10,"@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@qi", DbType.Double, 4, term)
                                  };
            // Results are buffered into a DataTable rather than streamed, and an empty result
            // leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        };
                        frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                        list.Add(frequencyInfo);
                    }
                }
                dt.Dispose();
            }
            return list;
        }


        /// <summary>
        /// Not offered, and the method throws NotSupportedException.
        /// </summary>
        public int GetMaxTerm()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns at most two draws at or after the given term in ascending order: the term itself
        /// if stored, then the next one. For example, with terms 101 to 103 stored, term 102 gives
        /// 102 then 103, and term 103 gives only 103.
        /// </summary>
        public IList<GP11x5Info_JiangSu> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_JiangSu> list = new List<GP11x5Info_JiangSu>();
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(this.InterfaceId,"@statement",System.Data.DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_JiangSu] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@params",System.Data.DbType.Int64,10,"@qi int"),
                                      DbHelper.MakeInParam(this.InterfaceId,"@qi", DbType.Double, 4, term)
                                  };
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                    list.Add(frequencyInfo);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Selects the draws whose OpenTime falls within the calendar day of SearchTime, ordered by
        /// term.
        /// </summary>
        public IList<GP11x5Info_JiangSu> ToListByYear(DateTime SearchTime)
        {
            var startDate = SearchTime.Date;
            // For a SearchTime of 14:30 on some day, the bounds are 00:00 of that day and 00:00 of
            // the following day.
            var endDate = SearchTime.AddDays(1).Date;
            // Both comparisons are strict, so a draw stamped exactly at midnight at the start of
            // the day is left out, as is one at midnight of the next day.
            var cmdText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangSu] WHERE [OpenTime]>@StartDate AND [Opentime]<@EndDate ORDER BY [Term] asc";
            DbParameter[] parms = {
                                      DbHelper.MakeInParam(this.InterfaceId,"@StartDate", DbType.DateTime, 8, startDate),
                                      DbHelper.MakeInParam(this.InterfaceId,"@EndDate", DbType.DateTime, 8, endDate)
                                  };
            // Term, the codes and OpenTime are mapped, while Id and Addtime are not copied.
            IList<GP11x5Info_JiangSu> result = new List<GP11x5Info_JiangSu>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, cmdText, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                        result.Add(frequencyInfo);
                    }
                }
                dt.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Selects the draws opened on the calendar day of Date, with inclusive bounds, ordered by
        /// term.
        /// </summary>
        public IList<GP11x5Info_JiangSu> GetListByDate(DateTime Date)
        {
            var startDate = Date.Date;
            // For a Date of 14:30, the bounds are 00:00:00 and 23:59:59 of that day. A draw at
            // 00:00:00 is included, but one stamped after 23:59:59, such as 23:59:59.5, falls
            // outside.
            var endDate = Date.Date.AddDays(1).AddSeconds(-1);
            var cmdText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_JiangSu] WHERE [OpenTime]>=@StartDate AND [Opentime]<=@EndDate ORDER BY [Term] asc";
            DbParameter[] parms = {
                                      DbHelper.MakeInParam(this.InterfaceId,"@StartDate", DbType.DateTime, 8, startDate),
                                      DbHelper.MakeInParam(this.InterfaceId,"@EndDate", DbType.DateTime, 8, endDate)
                                  };
            IList<GP11x5Info_JiangSu> result = new List<GP11x5Info_JiangSu>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, cmdText, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_JiangSu frequencyInfo = new GP11x5Info_JiangSu();
                        // Id is copied in this date query, unlike ToListByYear, but Addtime is
                        // still not copied.
                        frequencyInfo.Id = TypeConverter.ObjectToInt(dr["Id"]);
                        frequencyInfo.Term = TypeConverter.ObjectToInt(dr["Term"]);
                        frequencyInfo.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        frequencyInfo.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        frequencyInfo.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        frequencyInfo.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        frequencyInfo.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        frequencyInfo.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        frequencyInfo.OpenCode = new List<int> { frequencyInfo.OpenCode1, frequencyInfo.OpenCode2, frequencyInfo.OpenCode3, frequencyInfo.OpenCode4, frequencyInfo.OpenCode5 };
                        result.Add(frequencyInfo);
                    }
                }
                dt.Dispose();
            }
            return result;
        }
    }
}
