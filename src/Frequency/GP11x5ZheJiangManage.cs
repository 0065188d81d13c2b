/*
 * Reads and writes draw records in the GP_11x5_ZheJiang table through DbHelper, always passing the
 * InterfaceId set in the constructor so that each call reaches the same configured database. Save
 * goes through a stored procedure. Delete, Get, ToList and the date queries run plain SQL text.
 * The term-based trend queries send their SELECT through sp_executesql with a declared @qi
 * parameter. Rows are mapped either by the two LoadEntity overloads, which fill every column, or
 * by inline initializers that fill only the columns each query selects and then copy the five
 * codes into the OpenCode list in order.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Common;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 表GP_11x5_ZheJiang的数据操作类。
    /// </summary>
    public class GP11x5ZheJiangManage : Repository<GP11x5Info_ZheJiang>, I11x5ZheJiangService
    {
        #region Constructure
        /// <summary>
        /// The interfaceId is handed to the Repository base and comes back as InterfaceId, which
        /// every query below passes to DbHelper to pick its connection.
        /// </summary>
        public GP11x5ZheJiangManage(string interfaceId)
            :
            base(interfaceId)
        {
        }
        #endregion

        #region override methods
        /// <summary>
        /// 保存一个表的实体类。
        /// </summary>
        /// <param name="entity">表实体类</param>
        public override bool Save(GP11x5Info_ZheJiang entity)
        {
            // Id is not sent, so the stored procedure alone decides how the row is identified or
            // inserted. Term and the five codes are bound in that order, then OpenTime and
            // Addtime.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId,"@Term",
                    DbType.AnsiString, 8, entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode1", 
                    DbType.Double, 4, entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode2", 
                    DbType.Double, 4, entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode3", 
                    DbType.Double, 4, entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode4", 
                    DbType.Double, 4, entity.OpenCode4),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode5", 
                    DbType.Double, 4, entity.OpenCode5),
                DbHelper.MakeInParam(InterfaceId,"@OpenTime",
                    DbType.Currency,8, entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId,"@Addtime",
                    DbType.Currency,8,entity.Addtime)
            };
            // Success means the procedure's scalar result, converted to an int, is above zero. A
            // zero, negative or null scalar gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_ZheJiang_save", parms)) > 0;
        }

        /// <summary>
        /// 删除表的记录。
        /// </summary>
        /// <param name="Id">记录Id</param>
        public override bool Delete(int Id)
        {
            string strSql = String.Empty;
            // Id is bound as a parameter and the command text has no placeholders, so the Format
            // call returns the text unchanged.
            DbParameter[] parms = 
			{
                DbHelper.MakeInParam(InterfaceId,"@Id",
                    DbType.Double,4,Id),
			};
            strSql = string.Format("DELETE GP_11x5_ZheJiang WHERE Id = @Id");
            // True only when at least one row was affected, so deleting an Id that is not present
            // returns false rather than throwing.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }

        /// <summary>
        /// 通过实体类键得到表的实体类。
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>表实体类</returns>
        public override GP11x5Info_ZheJiang Get<TKey>(TKey key)
        {
            // The entity stays null when no row matches, so callers must check for null.
            GP11x5Info_ZheJiang entity = null;
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(InterfaceId,"@Id",
                    DbType.Double,4, key),
            };
            // TOP 1 caps the read at one row even if Id were not unique. The column list matches
            // what LoadEntity(IDataReader) reads, so a column removed here would make that mapping
            // fail.
            string strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime]" +
                " FROM [GP_11x5_ZheJiang] WHERE [Id]= @Id";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, parms))
            {
                // Only the first row is read, and it is mapped through the full LoadEntity, so Id
                // and Addtime are filled here too.
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// 得到实体类的集合列表。
        /// </summary>
        /// <returns>实体类的集合列表</returns>
        public override IList<GP11x5Info_ZheJiang> ToList()
        {
            // An empty table or a null DataTable both give an empty list, never null.
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,
                "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime]" +
                " FROM [GP_11x5_ZheJiang] ORDER BY [Term] asc"))
            {
                // The count check skips the loop when nothing came back.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Unlike LoadEntity, this initializer leaves Id and Addtime at their
                        // defaults and reads OpenTime with the one-argument ObjectToDateTime.
                        GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),

                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])
                        };
                        // OpenCode holds the five codes in column order, so index 0 is OpenCode1
                        // and index 4 is OpenCode5. The same construction is repeated in every
                        // inline mapping below.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 把DataRow转成实体。
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>浙江11选5实体</returns>
        protected override GP11x5Info_ZheJiang LoadEntity(DataRow dr)
        {
            // Maps every selected column from a DataRow. It mirrors the IDataReader overload, so a
            // column change must be made in both.
            GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 throws on DBNull, so a row with a null Term stops the mapping
            // instead of yielding a default.
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // Both dates pass DateTime.MinValue as the second argument to ObjectToDateTime.
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }
        /// <summary>
        /// 把DataReader转成实体。
        /// </summary>
        /// <param name="reader">数据IDataReader对象</param>
        /// <returns>浙江11选5实体</returns>
        protected override GP11x5Info_ZheJiang LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, read from the current record of an open
            // reader. The caller must already have called Read.
            GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            // As above, a DBNull Term makes Convert.ToInt64 throw.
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

        #region public methods

        /// <summary>
        /// 取得最新开奖期次
        /// </summary>
        /// <returns>返回LotteryOpenCode</returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Returns null when the table is empty. Otherwise only Term, OpenTime and Addtime are
            // filled, since that is all the query selects.
            LotteryOpenCode entity = null;
            // Sorting by Term descending and taking TOP 1 gives the row with the highest term
            // number.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text,
                "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_ZheJiang] ORDER BY [Term] DESC"))
            {
                // At most one row exists here, so a single Read is enough.
                if (dr.Read())
                {
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),
                    };
                }
                dr.Close();
            }
            return entity;
        }

        /// <summary>
        /// 取得最新的奖期数据,根据当前时间算起N期以前的数据。数据的数量由自设定的数量限制。
        /// </summary>
        /// <param name="term">起始奖期</param>
        /// <param name="fields">查询条件</param>
        /// <returns>返回结果集</returns>
        public IList<GP11x5Info_ZheJiang> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            // The SELECT text, the declaration "@qi int" and the value of @qi are passed as the
            // three arguments of sp_executesql. The statement runs with @qi bound instead of the
            // term being pasted into the SQL.
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId,"@statement",
                    DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM " +
                        "[GP_11x5_ZheJiang]" +
                        " WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",
                    DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",
                    DbType.Double, 4, term)
			};
            // Running sp_executesql as a stored procedure runs the statement text from @statement
            // with the parameters declared in @params.
            using (
                IDataReader dr = DbHelper.ExecuteReader(InterfaceId,
                    CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // TOP 2 with Term <= @qi ordered descending gives at most two rows, newest first.
                // For term 500, if both exist, the rows are 500 and then 499. If 500 is missing,
                // the two nearest below it are returned. If nothing is at or below, the list is
                // empty.
                while (dr.Read())
                {
                    GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };
                    // These rows have no Id or Addtime, because the statement does not select
                    // them.
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 取得奖期数据。数据的数量由自设定的数量限制。
        /// </summary>
        /// <param name="term">起始奖期</param>
        /// <param name="fields">查询条件</param>
        /// <returns>返回结果集</returns>
        public IList<GP11x5Info_ZheJiang> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            // No TOP clause is used, so every row from term onward is returned in ascending order.
            // OpenTime is not selected and stays at its default.
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId,"@statement",
                    DbType.Int64, 200, "SELECT " +
                        " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5]" +
                        " FROM [GP_11x5_ZheJiang]" +
                        " WHERE [Term] >= @qi" +
                        " ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",
                    DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",
                    DbType.Double, 4, term)
			};
            // As in ToListForTrend, the statement runs through sp_executesql with @qi as its only
            // declared parameter.
            using (
                IDataReader dr = DbHelper.ExecuteReader(InterfaceId,
                    CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    // Only Term and the five codes are filled, matching the selected columns.
                    GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang()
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
        /// 取得奖期数据。数据的数量由自设定的数量限制。
        /// </summary>
        /// <param name="term">起始奖期</param>
        /// <param name="fields">查询条件</param>
        /// <returns>返回结果集</returns>
        public IList<GP11x5Info_ZheJiang> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            int num_repeat = (fields == null) ? 0 : fields.NumRepeat;
            string where = "";
            int top = 0;
            // With null fields, top stays 0 and where stays empty, so the query returns every
            // valid row from term onward with no row limit.
            if (fields != null)
            {
                // A Year selects the inclusive term range Year*1000 to (Year+1)*1000. For example,
                // Year 17 adds "Term between 17000 and 18000", so both end values are included.
                if (fields.Year > 0)
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // The limit is written back into the caller's fields object, so after the call
                    // the caller sees Record = 1500.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where += " and Term between " + (fields.StartTerm.ToString()) + " and " + (fields.EndTerm.ToString()) + " ";
                    // The explicit range applies only when both StartTerm and EndTerm are
                    // positive. Year takes precedence if it is also set.
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no Year, no full range and Record 0, the limit defaults to 30. A
                    // positive Record the caller set is kept as is.
                    fields.Record = 30;
                }

                // A negative Record reaches here unchanged and, failing the top > 0 test below,
                // leaves the query without a TOP clause.
                top = fields.Record;
            }

            // sqlTop stays empty unless a positive limit was chosen above, for example " top (30)"
            // in the default case.
            string sqlTop = "";
            if (top > 0)
                sqlTop = " top (" + top.ToString() + ")";

            // The range and TOP values are integers formatted into the statement text itself,
            // while term is still bound through @qi. OpenCode1 > -1 drops rows whose first code is
            // -1 or lower.
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId,"@statement",
                    DbType.Int64,2000, "SELECT " + sqlTop +" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM " +
                        "[GP_11x5_ZheJiang]" +
                        " WHERE  OpenCode1 > -1 and [Term]>=@qi "+ where +" ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",
                    DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",
                    DbType.Double, 4, term)
			};
            // Ordering by Term descending with TOP keeps the newest N rows at or above term. With
            // the default of 30, these are the latest 30 valid draws from term onward, newest
            // first.
            using (
                DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,
                    CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null table or zero rows both return an empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Only Term and the five codes are filled, so OpenTime, Id and Addtime
                        // keep their defaults.
                        GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"])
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
        /// 取得指定奖期及其后一期的数据。
        /// </summary>
        /// <param name="term">期号</param>
        /// <param name="fields">查询条件</param>
        /// <returns>IList</returns>
        public IList<GP11x5Info_ZheJiang> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            // TOP 2 with Term >= @qi ascending returns the given term and the one after it. If the
            // term is absent, it returns the next two above it. If only one row qualifies, a
            // single row is returned.
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId,"@statement",
                    DbType.Int64,400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5]" +
                        " FROM [GP_11x5_ZheJiang]" + 
                        " WHERE [Term]>=@qi " +
                        " ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",
                    DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",
                    DbType.Double, 4, term)
			};
            using (
                IDataReader dr = DbHelper.ExecuteReader(InterfaceId,
                    CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Rows arrive oldest first, so index 0 is the earlier term.
                while (dr.Read())
                {
                    GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang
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
        /// 取得指定日期当天的开奖数据。
        ///  </summary>
        /// <param name="SearchTime">查询日期</param>
        /// <returns>返回当天列表</returns>
        public IList<GP11x5Info_ZheJiang> ToListByYear(DateTime SearchTime)
        {
            // StartTime is midnight at the start of SearchTime's day, and endTime is midnight at
            // the start of the next day.
            DateTime StartTime = SearchTime.Date;
            DateTime endTime = SearchTime.AddDays(1).Date;
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId,"@StartTime",
                    DbType.Currency,8, StartTime),
                DbHelper.MakeInParam(InterfaceId,"@EndTime",
                    DbType.Currency,8, endTime)
            };
            // Both bounds are strict. A draw stamped exactly at StartTime is left out, while
            // anything later that day up to, but not at, the next midnight is included.
            string cmdText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime]" +
                " FROM [GP_11x5_ZheJiang]" +
                " WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, cmdText, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Id and Addtime are selected but not mapped here, so they keep their
                        // defaults.
                        GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])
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
        /// 取得指定日期当天的开奖数据。
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>返回当日列表</returns>
        public IList<GP11x5Info_ZheJiang> GetListByDate(DateTime Date)
        {
            // The bounds cover the day from 00:00:00 to 23:59:59 inclusive. Unlike ToListByYear, a
            // draw at exactly midnight at the start of the day is included.
            DateTime StartTime = Date.Date;
            // The end is one second before the next midnight. For a date of the 5th, it is
            // 23:59:59 on the 5th, and any time after that second is excluded.
            DateTime endTime = Date.Date.AddDays(1).AddSeconds(-1);
            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId,"@StartTime",
                    DbType.Currency,8, StartTime),
                DbHelper.MakeInParam(InterfaceId,"@EndTime",
                    DbType.Currency,8, endTime)
            };
            string cmdText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime]" +
                " FROM [GP_11x5_ZheJiang]" +
                " WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            IList<GP11x5Info_ZheJiang> list = new List<GP11x5Info_ZheJiang>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, cmdText, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Unlike the other inline mappings, Id is filled here as well, so callers
                        // can pass it to Get or Delete. Addtime still keeps its default.
                        GP11x5Info_ZheJiang entity = new GP11x5Info_ZheJiang
                        {
                            Id = TypeConverter.ObjectToInt(row["Id"]),
                            Term= TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])
                        };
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
