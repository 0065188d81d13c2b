/*
 * Reads and writes draw records (term, three open codes, open time and add time) in the
 * GP_K3_JiangSu table through DbHelper, passing the interface id from the constructor with every
 * call. Writes go through the ugp_K3_JiangSu_save stored procedure or a parameterised DELETE.
 * Reads either run plain text queries or wrap a query in dbo.sp_executesql with a bound @qi term
 * parameter. Rows become entities either through the two LoadEntity overloads, which map full rows
 * including Id and Addtime, or through inline initialisers that fill only the selected columns and
 * then build the OpenCode list. Every reader and DataTable is opened in a using block, and each
 * list method returns an empty list rather than null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;


namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 江苏快三彩种管理
    /// </summary>
    public class K3JiangSuManage : Repository<K3Info_JiangSu>, IK3JiangSuService
    {
        /// <summary>
        /// The id is handed to the base repository, and every DbHelper call in this class passes
        /// InterfaceId before its command and parameters.
        /// </summary>
        public K3JiangSuManage(string interfaceId) : base(interfaceId) { }
        /// <summary>
        /// 新增信息
        /// </summary>
        /// <param name="entity"></param>
        public override bool Save(K3Info_JiangSu entity)
        {
            // Every column except Id is sent to the procedure; the save counts as done only when
            // the scalar it returns converts to an integer above zero, so a returned 0 makes this
            // method return false.
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                    DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                    DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime),
                };

            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_K3_JiangSu_save", parms)) > 0;
        }
        /// <summary>
        /// Deletes one row by primary key with a parameterised text command and returns true only
        /// when the affected-row count is above zero, so an Id that matches nothing gives false.
        /// </summary>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
                };

            strSql = string.Format(@"DELETE GP_K3_JiangSu WHERE Id = @Id");

            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }
        /// <summary>
        /// 根据主键查询实体实例
        /// </summary>
        /// <param name="key">主键键</param>
        /// <returns></returns>
        public override K3Info_JiangSu Get<TKey>(TKey key)
        {
            // entity stays null unless the reader yields a row, so an unknown key returns null to
            // the caller.
            K3Info_JiangSu entity = null;

            var parms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key)
            };

            // TOP 1 with the key filter reads at most one row, and all seven columns are selected
            // because LoadEntity(IDataReader) reads each of them, including Id and Addtime.
            using (IDataReader rdr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_JiangSu] WHERE [Id]= @Id", parms))
            {
                if (rdr.Read())
                {
                    // Read has already returned true here, which the reader overload of LoadEntity
                    // needs before it can index columns.
                    entity = LoadEntity(rdr);
                }
                rdr.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// Loads every row, lowest term first; this mapping sets neither Id nor Addtime, so those
        /// keep their default values on the returned entities.
        /// </summary>
        public override IList<K3Info_JiangSu> ToList()
        {
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_JiangSu] ORDER BY [Term] asc"))
            {
                // A null or empty table skips the loop and the method returns the empty list
                // created above.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiangSu info = new K3Info_JiangSu
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                        };
                        // OpenCode is a new list of the three codes in column order, so codes 1, 4
                        // and 6 give [1, 4, 6]; the list methods build it this way, while neither
                        // LoadEntity overload sets it.
                        info.OpenCode = new List<int> {info.OpenCode1, info.OpenCode2, info.OpenCode3};
                        collection.Add(info);
                    }
                }
                dt.Dispose();
            }
            return collection;
        }

        /// <summary>
        /// Maps a full DataRow; OpenTime and Addtime take DateTime.MinValue as the fallback given
        /// to the converter, and Term is read with Convert.ToInt64 instead of the int converter the
        /// list methods use.
        /// </summary>
        protected override K3Info_JiangSu LoadEntity(DataRow dr)
        {
            K3Info_JiangSu entity = new K3Info_JiangSu();

            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);

            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);

            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, applied to the reader's current row, so the caller
        /// must have called Read and got true first, as Get does.
        /// </summary>
        protected override K3Info_JiangSu LoadEntity(IDataReader reader)
        {
            K3Info_JiangSu entity = new K3Info_JiangSu();

            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);

            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);

            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// Returns the term and times of the row with the highest Term, without any open codes, or
        /// null when the table has no rows.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            using (IDataReader rdr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_K3_JiangSu] ORDER BY [Term] DESC"))
            {
                if (rdr.Read())
                {
                    // Only Term, OpenTime and Addtime are selected, so the three fields set here
                    // are all the query can fill.
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(rdr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(rdr["Addtime"], DateTime.MinValue)
                    };
                }
                rdr.Close();
            }
            return entity;
        }

        /// <summary>
        /// 根据开奖期数查询详细的开奖数据，包含开奖号
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_JiangSu> ToListForTrend(long term, LotterySearchField fields)
        {
            // At most two rows at or before the given term come back, newest first: with stored
            // terms 18, 19 and 21, a term of 20 gives 19 then 18.
            string strSql = "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_JiangSu] WHERE [Term]<=@qi ORDER BY [Term] DESC";
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            // The SQL text is sent as @statement and the declaration "@qi int" as @params, so
            // sp_executesql binds @qi to term; the other term-based queries use the same three
            // parameters.
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, strSql),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            using (IDataReader rdr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {

                // Each row read becomes one entity, so the result holds zero, one or two items in
                // the query's descending order.
                while (rdr.Read())
                {

                    K3Info_JiangSu info = new K3Info_JiangSu
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"])
                    };
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                    collection.Add(info);
                }
                rdr.Dispose();
            }
            return collection;
        }

        /// <summary>
        /// Returns every row from term onward, lowest term first, with no row limit; OpenTime is
        /// not selected, so it keeps its default value on each entity.
        /// </summary>
        public IList<K3Info_JiangSu> GetListToEnd(long term, LotterySearchField fields)
        {
            // The >= comparison includes the given term itself when it is stored.
            string strSql = "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_JiangSu] WHERE [Term] >= @qi ORDER BY [Term] ASC";
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, strSql),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            using (IDataReader rdr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {

                while (rdr.Read())
                {
                    K3Info_JiangSu info = new K3Info_JiangSu
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]),
                    };
                    // Builds OpenCode from the three codes just read, in the same column order as
                    // the other list methods.
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                    collection.Add(info);
                }
                rdr.Dispose();
            }
            return collection;
        }

        public IList<K3Info_JiangSu> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            var NumRepeat = fields == null ? 0 : fields.NumRepeat;
            var strWhere = "";
            int top = 0;
            // When fields is null no extra filter is added and top stays 0, so every row at or
            // after term with OpenCode1 above -1 is returned.
            if (fields != null)
            {
                // A positive Year wins over a term range: a Year of 2020 adds "Term between
                // 2020000 and 2021000", and Record is written back into fields as 1500, which the
                // caller's object then carries.
                if (fields.Year > 0)
                {
                    strWhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    strWhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else
                {
                    // With no year or range, a Record of 0 becomes 30, so by default at most 30
                    // rows come back; a Record set by the caller is kept as given.
                    if (fields.Record == 0)
                        fields.Record = 30;
                }
                top = fields.Record;
            }
            var strTop = "";
            // top of 0 leaves TOP out of the statement; otherwise a top of 30 produces " top (30)"
            // after SELECT.
            if (top > 0)
                strTop = " top (" + top.ToString() + ")";
            // Rows with OpenCode1 of -1 or below are excluded; with TOP and a descending order the
            // result is the highest N terms at or after term, highest first.
            var strSql = "SELECT " + strTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_JiangSu] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strWhere + " ORDER BY [Term] DESC";
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, strSql),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null or empty table leaves the list empty; otherwise rows are added in the
                // query's descending order.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiangSu info = new K3Info_JiangSu
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                        };
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        collection.Add(info);
                    }
                }
                dt.Dispose();
            }
            return collection;
        }

        /// <summary>
        /// Returns at most two rows at or after the given term, lowest first: with stored terms 19,
        /// 20, 22 and 23, a term of 20 gives 20 then 22.
        /// </summary>
        public IList<K3Info_JiangSu> ToListForNextTrend(long term, LotterySearchField fields)
        {
            string strSql = "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_JiangSu] WHERE [Term]>=@qi  ORDER BY [Term] ASC";
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, strSql),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64,10, "@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            using (IDataReader rdr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {

                while (rdr.Read())
                {

                    K3Info_JiangSu info = new K3Info_JiangSu
                    {
                        Term = TypeConverter.ObjectToInt(rdr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(rdr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(rdr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(rdr["OpenCode3"]),
                    };
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                    collection.Add(info);
                }
                rdr.Dispose();
            }
            return collection;
        }

        /// <summary>
        /// Returns rows whose OpenTime lies strictly between midnight of SearchTime's date and
        /// midnight of the following day, lowest term first; because both comparisons are strict, a
        /// row stamped exactly at either midnight is left out.
        /// </summary>
        public IList<K3Info_JiangSu> ToListByYear(DateTime SearchTime)
        {
            DateTime StartDate = SearchTime.Date;
            // For a SearchTime of 14:30 on some day, StartDate is 00:00 that day and EndDate is
            // 00:00 the next day.
            DateTime EndDate = SearchTime.AddDays(1).Date;
            var strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_JiangSu] WHERE [OpenTime]>@StartDate AND [Opentime]<@EndDate ORDER BY [Term] asc";
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@StartDate", DbType.Currency, 8, StartDate),
                    DbHelper.MakeInParam(InterfaceId, "@EndDate", DbType.Currency, 8, EndDate)
                };
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not selected, so only term, codes and open time are
                        // filled here.
                        K3Info_JiangSu info = new K3Info_JiangSu
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        collection.Add(info);
                    }
                }
                dt.Dispose();
            }
            return collection;
        }

        /// <summary>
        /// Returns one day's rows with inclusive bounds from 00:00:00 to 23:59:59 of Date, lowest
        /// term first; unlike ToListByYear it maps Id, and it still leaves Addtime unset although
        /// that column is selected.
        /// </summary>
        public IList<K3Info_JiangSu> GetListByDate(DateTime Date)
        {
            DateTime StartDate = Date.Date;
            // Any time of day in Date gives the same window; for example 09:15 on some day yields
            // an EndDate of 23:59:59 that day.
            DateTime EndDate = Date.Date.AddDays(1).AddSeconds(-1);
            var strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_JiangSu] WHERE [OpenTime]>=@StartDate AND [Opentime]<=@EndDate ORDER BY [Term] asc";
            var parms = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@StartDate", DbType.Currency, 8, StartDate),
                    DbHelper.MakeInParam(InterfaceId, "@EndDate", DbType.Currency, 8, EndDate)
                };
            IList<K3Info_JiangSu> collection = new List<K3Info_JiangSu>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                // A null or empty table skips the loop, so a day with no draws returns the empty
                // list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiangSu info = new K3Info_JiangSu
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        collection.Add(info);
                    }
                }
                dt.Dispose();
            }
            return collection;
        }
    }
}
