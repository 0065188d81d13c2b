/*
 * Stores and reads five-number draw results in the GP_11x5_HeiLongJiang table, passing the
 * connection id given to the constructor to every DbHelper call. Writes go through a stored
 * procedure. Reads use plain parameterized SQL or statements run through sp_executesql with one
 * bound term value. Get uses LoadEntity to map a row, which fills Id and Addtime but not OpenCode.
 * The list readers instead build their entities inline and copy the five numbers, in column order,
 * into OpenCode. Terms order every list result, and the trend readers use a given term as an
 * inclusive boundary on one side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency {
    public class GP11x5HeiLongJiangManage : Repository<GP11x5Info_HeiLongJiang>, I11x5HeiLongJiangService {

        /// <summary>
        /// interfaceId goes to the base repository and comes back as InterfaceId, which picks the
        /// connection for each query below.
        /// </summary>
        public GP11x5HeiLongJiangManage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// Sends Term, the five numbers, OpenTime and Addtime to the save procedure; Id is not
        /// passed. The method reports success when the scalar the procedure returns converts to an
        /// integer above zero, so a null or zero result gives false.
        /// </summary>
        public override bool Save(GP11x5Info_HeiLongJiang entity) {
            DbParameter[] parameters = {
				DbHelper.MakeInParam(InterfaceId, "@Term", (DbType)SqlDbType.BigInt, 8,entity.Term),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode1", (DbType)SqlDbType.Int,4,entity.OpenCode1),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode2", (DbType)SqlDbType.Int,4,entity.OpenCode2),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode3", (DbType)SqlDbType.Int,4,entity.OpenCode3),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode4", (DbType)SqlDbType.Int,4,entity.OpenCode4),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode5", (DbType)SqlDbType.Int,4,entity.OpenCode5),
				DbHelper.MakeInParam(InterfaceId, "@OpenTime", (DbType)SqlDbType.DateTime,8,entity.OpenTime),
				DbHelper.MakeInParam(InterfaceId, "@Addtime", (DbType)SqlDbType.DateTime,8,entity.Addtime)
            };
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_HeiLongJiang_save", parameters)) > 0;
        }

        /// <summary>
        /// Removes one row by its Id and returns true when the converted ExecuteNonQuery result is
        /// above zero.
        /// </summary>
        public override bool Delete(int Id) {
            string strSql = string.Empty;
            DbParameter[] parameters = {
				DbHelper.MakeInParam(InterfaceId, "@Id", (DbType)SqlDbType.Int,4,Id)
            };
            // string.Format has no arguments here, so the text is used as written and Id is bound
            // only through @Id.
            strSql = string.Format("DELETE GP_11x5_HeiLongJiang WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parameters)) > 0;
        }

        /// <summary>
        /// The key is bound as a four-byte Int parameter whatever TKey is, so it must convert to an
        /// int. A missing row leaves entity null.
        /// </summary>
        public override GP11x5Info_HeiLongJiang Get<TKey>(TKey key) {
            GP11x5Info_HeiLongJiang entity = null;
            DbParameter[] parameters = {
				DbHelper.MakeInParam(InterfaceId, "@Id", (DbType)SqlDbType.Int,4,key)
            };
            const string sql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeiLongJiang] WHERE [Id]= @Id";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql, parameters)) {
                // Only the first row is read; Id is the lookup column, so TOP 1 and this single
                // Read agree.
                if (reader.Read()) {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Loads the whole table, oldest term first. Id and Addtime are not filled, and an empty
        /// table gives an empty list, never null.
        /// </summary>
        public override IList<GP11x5Info_HeiLongJiang> ToList() {
            IList<GP11x5Info_HeiLongJiang> entitys = new List<GP11x5Info_HeiLongJiang>();
            const string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeiLongJiang] ORDER BY [Term] asc";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sql)) {
                if (dt != null && 0 < dt.Rows.Count) {
                    foreach (DataRow dr in dt.Rows) {
                        GP11x5Info_HeiLongJiang item = new GP11x5Info_HeiLongJiang {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode is a fresh list in draw position order; changing it later does
                        // not touch OpenCode1 to OpenCode5.
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        entitys.Add(item);
                    }
                }
                dt.Dispose();
            }
            return entitys;
        }

        /// <summary>
        /// Maps a full table row, as selected by Get, into an entity. Callers that need the
        /// OpenCode list must build it themselves, since this method leaves it unset.
        /// </summary>
        protected override GP11x5Info_HeiLongJiang LoadEntity(DataRow dr) {
            GP11x5Info_HeiLongJiang entity = new GP11x5Info_HeiLongJiang();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 throws on DBNull, so a row with a null Term fails here rather than
            // yielding zero.
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // Null or unreadable times fall back to DateTime.MinValue, which callers can test for.
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// Same column mapping as the DataRow overload, used by Get, which reads through an
        /// IDataReader.
        /// </summary>
        protected override GP11x5Info_HeiLongJiang LoadEntity(IDataReader reader) {
            GP11x5Info_HeiLongJiang entity = new GP11x5Info_HeiLongJiang();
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
        /// Returns only the term and times of the row with the highest Term, or null when the table
        /// has no rows.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch() {
            LotteryOpenCode entity = null;
            // Sorting on Term rather than OpenTime means the result is the highest term number
            // even if times were stored out of order.
            const string sql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_HeiLongJiang] ORDER BY [Term] DESC";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql)) {
                if (reader.Read()) {
                    entity = new LotteryOpenCode {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return entity;
        }

        /// <summary>
        /// 从某一期向前读取数据
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeiLongJiang> ToListForTrend(long term, LotterySearchField fields) {
            // Reads the given term and the one before it: TOP 2 with Term at or below @qi, newest
            // first. For example, with terms 100, 101 and 102 stored, term 102 gives 102 then 101.
            // If 102 is absent, term 102 still gives 101 then 100.
            IList<GP11x5Info_HeiLongJiang> list = new List<GP11x5Info_HeiLongJiang>();
            DbParameter[] parameters = {
				DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_HeiLongJiang] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int,4,term)
            };
            // sp_executesql runs the statement text with @params declaring @qi as int, so the long
            // term is passed as a four-byte Int.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters)) {
                while (reader.Read()) {
                    GP11x5Info_HeiLongJiang item = new GP11x5Info_HeiLongJiang {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 从某一期向后读取数据
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<GP11x5Info_HeiLongJiang> GetListToEnd(long term, LotterySearchField fields) {
            // Returns every row from the given term onward, oldest first, without OpenTime, Id or
            // Addtime. It returns no more than TOP allows, which here means all rows.
            IList<GP11x5Info_HeiLongJiang> list = new List<GP11x5Info_HeiLongJiang>();
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HeiLongJiang] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int,4,term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters)) {
                while (reader.Read()) {
                    GP11x5Info_HeiLongJiang item = new GP11x5Info_HeiLongJiang {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds a filtered, newest-first list for trend charts. The choice of range and row cap
        /// comes from fields, and this method rewrites fields.Record as it goes.
        /// </summary>
        public IList<GP11x5Info_HeiLongJiang> GetListToEnd(long term, TrendChartSearchField fields) {
            IList<GP11x5Info_HeiLongJiang> list = new List<GP11x5Info_HeiLongJiang>();

            string where = "";
            int TopValue = 0;
            // With fields null, TopValue stays 0 and no TOP is added, so every row at or above the
            // term is returned.
            if (fields != null) {

                // Year takes precedence over a term range. Terms are compared as Year times 1000:
                // Year 2018 gives Term between 2018000 and 2019000, both ends included, capped at
                // 1500 rows.
                if (fields.Year > 0) {
                    where += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    fields.Record = 1500;
                } else if (fields.StartTerm > 0 && fields.EndTerm > 0) {
                    where += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                } else if (fields.Record == 0) {
                    // With no range and no Record, the default is the latest 30 rows. A Record the
                    // caller set keeps its value, so Record 50 gives TOP (50).
                    fields.Record = 30;
                }
                // fields.Record is changed on the caller's object before it is copied, so a caller
                // reusing fields sees 1500 or 30 afterwards.
                TopValue = fields.Record;
            }
            string top = "";
            // A zero or negative TopValue leaves the SQL without TOP, which returns all matching
            // rows.
            if (TopValue > 0)
                top = " top (" + TopValue + ")";
            // The SQL text is built by concatenation and run through sp_executesql; only @qi is
            // bound, so where and top must hold numbers only. Rows with OpenCode1 of -1 or lower
            // are left out, @qi stays a lower bound on Term, and rows come newest first, unlike
            // the other GetListToEnd overload.
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar,2000,"SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HeiLongJiang] WHERE  OpenCode1 > -1 and [Term]>=@qi " + where + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int,4,term)
            };
            // The result is read into a DataTable rather than a reader. A null or empty table
            // leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters)) {
                if (dt != null && 0 < dt.Rows.Count) {
                    foreach (DataRow dr in dt.Rows) {
                        // Only Term and the five numbers are filled; Id, OpenTime and Addtime stay
                        // at their defaults.
                        GP11x5Info_HeiLongJiang entity = new GP11x5Info_HeiLongJiang {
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
                }
                dt.Dispose();
            }
            return list;
        }

        public IList<GP11x5Info_HeiLongJiang> ToListForNextTrend(long term, LotterySearchField fields) {
            IList<GP11x5Info_HeiLongJiang> list = new List<GP11x5Info_HeiLongJiang>();
            DbParameter[] parameters = {
				DbHelper.MakeInParam(InterfaceId, "@statement", (DbType)SqlDbType.NVarChar,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_HeiLongJiang] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", (DbType)SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", (DbType)SqlDbType.Int,4,term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters)) {
                while (reader.Read()) {
                    GP11x5Info_HeiLongJiang item = new GP11x5Info_HeiLongJiang {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }


        /// <summary>
        /// 得到某天的开奖数据
        /// </summary>
        /// <param name="SearchTime">用于搜索开奖时间</param>
        /// <returns>List/Entrity.GP11x5Info</returns>
        public IList<GP11x5Info_HeiLongJiang> ToListByYear(DateTime SearchTime) {
            // Both bounds are midnights: the start of SearchTime's day and the start of the next
            // day, so the time of day in SearchTime does not matter.
            DateTime dtStart = SearchTime.Date;
            DateTime dtEnd = SearchTime.AddDays(1).Date;
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId, "@StartTime", DbType.DateTime,8,dtStart),
                DbHelper.MakeInParam(InterfaceId, "@EndTime", DbType.DateTime,8,dtEnd)
            };
            // Both comparisons are strict, so a draw stamped exactly at the starting midnight is
            // left out, unlike GetListByDate. Rows come back in term order, without Id or Addtime.
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeiLongJiang] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            IList<GP11x5Info_HeiLongJiang> entitys = new List<GP11x5Info_HeiLongJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters)) {
                if (dt != null && 0 < dt.Rows.Count) {
                    foreach (DataRow dr in dt.Rows) {
                        GP11x5Info_HeiLongJiang item = new GP11x5Info_HeiLongJiang {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        entitys.Add(item);
                    }
                }
                dt.Dispose();
            }
            return entitys;
        }

        /// <summary>
        /// 得到某天的开奖时间
        /// </summary>
        /// <param name="Date">用于搜索开奖时间</param>
        /// <returns>List/Entrity.GP11x5Info</returns>
        public IList<GP11x5Info_HeiLongJiang> GetListByDate(DateTime Date) {
            // Covers one calendar day with inclusive bounds, from midnight to 23:59:59 of that
            // day.
            DateTime dtStart = Date.Date;
            // Subtracting one second makes the end bound fall on the same day. A time after
            // 23:59:59 but before the next midnight falls outside both this method's range and the
            // next day's.
            DateTime dtEnd = Date.Date.AddDays(1).AddSeconds(-1);
            DbParameter[] parameters = {
                DbHelper.MakeInParam(InterfaceId, "@StartTime", DbType.DateTime,8,dtStart),
                DbHelper.MakeInParam(InterfaceId, "@EndTime", DbType.DateTime,8,dtEnd)
            };
            // Both comparisons include their bound, so a draw at exactly midnight belongs to the
            // day it starts.
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_HeiLongJiang] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            IList<GP11x5Info_HeiLongJiang> entitys = new List<GP11x5Info_HeiLongJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters)) {
                if (dt != null && 0 < dt.Rows.Count) {
                    foreach (DataRow dr in dt.Rows) {
                        // Unlike the other list readers, Id is filled here along with OpenTime;
                        // Addtime is still left unset.
                        GP11x5Info_HeiLongJiang item = new GP11x5Info_HeiLongJiang {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5 };
                        entitys.Add(item);
                    }
                }
                dt.Dispose();
            }
            return entitys;
        }
    }
}
