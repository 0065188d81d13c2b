/*
 * Reads and writes K3 draw records, each a term number, three open codes and two timestamps, in
 * the GP_K3_NeiMengGu table, passing the InterfaceId given to the constructor to every DbHelper
 * call. Save upserts by Term, while Delete and Get work by Id. The other queries select rows by
 * term bounds, by the newest term, or by one calendar day of OpenTime. Term-bounded queries send
 * their SELECT text through dbo.sp_executesql with @qi declared as an int. Every list method
 * builds its entities inline and copies the three codes into OpenCode, while Get goes through
 * LoadEntity(IDataReader).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Common;
using Lottery.Data.SqlServer;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 频率（快3）：内蒙古快3数据服务
    /// -----------------------------------------------------------
    /// 功能摘要：除提供标准定义数据服务外，专门提供与此彩种特性相关的数据分析功能
    /// 主要成员：Save、Get
    /// 
    /// IK3NeiMengGuService
    /// </summary>
    public class K3NeiMengGuManage : Repository<K3Info_NeiMengGu>, IK3NeiMengGuService
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public K3NeiMengGuManage(string interfaceId) : base(interfaceId)
        {
        }

        #endregion

        #region 保存

        /// <summary>
        /// 保存K3Info_NeiMengGu(存在则更新，不存在则添加)
        /// </summary>
        public override bool Save(K3Info_NeiMengGu entity)
        {
              DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),               
                DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),               
                DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
            };

            // Upsert keyed on Term. When no row has the term, a row is inserted with Addtime taken
            // from the server's GETDATE(). Otherwise only the three codes and OpenTime are
            // overwritten, and Id and Addtime stay as stored. Saving term 2015001 twice therefore
            // inserts once and then updates that same row.
            var statement =
                string.Format(
                    @"IF NOT EXISTS(SELECT TOP 1 1 FROM GP_K3_NeiMengGu WHERE Term = @Term)
                                            BEGIN
	                                            INSERT INTO GP_K3_NeiMengGu
	                                            SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenTime,GETDATE()
                                            END
                                            ELSE
                                            BEGIN
	                                            UPDATE GP_K3_NeiMengGu
	                                            SET OpenCode1=@OpenCode1,OpenCode2=@OpenCode2,OpenCode3=@OpenCode3,OpenTime=@OpenTime
                                                WHERE Term=@Term
                                            END
                                            ");

            // The affected-row count from ExecuteNonQuery is converted to int, and true is
            // returned only when it is above zero.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, statement, parms)) > 0;
        }

        #endregion

        #region 删除数据

        /// <summary>
        /// 提供根据主键ID删除K3Info_NeiMengGu数据的能力
        /// </summary>
        public override bool Delete(int Id)
        {
            string statement = string.Empty;

            // Deletion is by the Id column, not by Term, so callers must first know the row's Id.
            DbParameter[] parms = {
                 DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4,Id)
            };
            statement = string.Format("DELETE GP_K3_NeiMengGu WHERE Id = @Id");

            // The result is false when no row matched @Id.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, statement, parms)) > 0;
        }

        #endregion

        #region 数据查询

        /// <summary>
        /// 查询一个
        /// </summary>
        public override K3Info_NeiMengGu Get<TKey>(TKey key)
        {
            // Stays null when no row has the requested Id, so callers must check for null.
            K3Info_NeiMengGu eInfo = null;
            

            DbParameter[] parms = {
                                      DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4,key)
                                  };

            string sql = @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_NeiMengGu] WHERE [Id]= @Id";

            
            // TOP 1 on Id reads at most one row, and only the first Read result is mapped.
            using (IDataReader res = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql, parms))
            {
              if (res.Read())
                {
                      // The reader overload of LoadEntity fills Id and Addtime but leaves OpenCode
                      // untouched.
                      eInfo = LoadEntity(res);

                }
               res.Dispose();
            }
             return eInfo;
        }

        /// <summary>
        /// 查询集合
        /// </summary>
        public override IList<K3Info_NeiMengGu> ToList()
        {
            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();
            // Reads the whole table with no TOP limit, ordered by ascending term.
            string sql = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_NeiMengGu] ORDER BY [Term] asc";

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sql))
            {
              if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {

                        // Only Term, the three codes and OpenTime are copied, so Id and Addtime
                        // keep their default values in these items.
                        K3Info_NeiMengGu item = new K3Info_NeiMengGu()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        // Each OpenCode list holds OpenCode1, OpenCode2 and OpenCode3 in that
                        // order, so draw 3,5,5 becomes [3,5,5].
                        item.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        item.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"]);
                        // K3开奖号码
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                        list.Add(item);

                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 读取数据实体
        /// </summary>
        protected override K3Info_NeiMengGu LoadEntity(DataRow dr)
        {
            // Maps one DataRow with all seven columns, and both dates fall back to
            // DateTime.MinValue when conversion does not give a date.
            K3Info_NeiMengGu entity = new K3Info_NeiMengGu();

            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 keeps the full long range of Term, but it throws on a DBNull value,
            // while the other columns go through TypeConverter.
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// 读取数据实体
        /// </summary>
        protected override K3Info_NeiMengGu LoadEntity(IDataReader reader)
        {
            // Reads the reader's current row, so the caller must already have called Read and
            // received true.
            K3Info_NeiMengGu entity = new K3Info_NeiMengGu();

            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }

        #endregion

        #region 额外

        /// <summary>
        /// 查询最新一期的开奖数据(用于抓取判断Redis中是否存在开奖号码依据)
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode topRecord = null;
            // Highest Term wins, so the result is the newest stored draw by term, not by OpenTime.
            string sql = @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_K3_NeiMengGu] ORDER BY [Term] DESC";

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql))
            {
              if (dr.Read())
                {
                    topRecord = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                    };

                }
                dr.Close();
            }

            // Null when the table has no rows.
            return topRecord;
        }

        /// <summary>
        /// K3走势数据
        /// </summary>
        public IList<K3Info_NeiMengGu> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();

            // The SELECT text is sent as @statement to sp_executesql, and @params declares @qi as
            // int so the term is bound as a parameter. TOP 2 with Term <= @qi in descending order
            // gives the requested term and the one before it. With terms 100, 101 and 102 stored,
            // term 101 returns [101, 100], and term 99 returns an empty list.
            var parms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,
                    "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_NeiMengGu] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4,term)
            };
            using (IDataReader res = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Rows arrive newest first, and OpenTime is filled here, unlike in GetListToEnd.
                while (res.Read())
                {
                    K3Info_NeiMengGu item = new K3Info_NeiMengGu()
                    {
                        Term = TypeConverter.ObjectToInt(res["Term"])
                    };
                    item.OpenCode1 = TypeConverter.ObjectToInt(res["OpenCode1"]);
                    item.OpenCode2 = TypeConverter.ObjectToInt(res["OpenCode2"]);
                    item.OpenCode3 = TypeConverter.ObjectToInt(res["OpenCode3"]);
                    item.OpenTime = TypeConverter.ObjectToDateTime(res["OpenTime"]);
                    // K3开奖号码
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                    list.Add(item);

                }
                res.Dispose();
            }
            return list;
        }


        /// <summary>
        /// ?->尾部,升序
        /// </summary>
        public IList<K3Info_NeiMengGu> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();

            // Has no TOP, so every term from @qi to the newest is returned in ascending order.
            // With terms 100 to 102 stored, term 101 returns [101, 102].
            var parms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,
                    "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_NeiMengGu] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4,term)
            };
            using (IDataReader res = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (res.Read())
                {
                    // Only Term and the three codes are read, so OpenTime, Id and Addtime keep
                    // their default values.
                    K3Info_NeiMengGu item = new K3Info_NeiMengGu()
                    {
                        Term = TypeConverter.ObjectToInt(res["Term"])
                    };
                    item.OpenCode1 = TypeConverter.ObjectToInt(res["OpenCode1"]);
                    item.OpenCode2 = TypeConverter.ObjectToInt(res["OpenCode2"]);
                    item.OpenCode3 = TypeConverter.ObjectToInt(res["OpenCode3"]);
                    // K3开奖号码
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                    list.Add(item);

                }
                res.Dispose();
            }
            return list;
        }


        /// <summary>
        /// 获取开奖历史记录
        /// </summary>
        /// <param name="fields">查询字段</param>
        /// <param name="term">期号</param>
        /// <returns>开奖历史记录列表</returns>
        public IList<K3Info_NeiMengGu> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();

            // The filter choice goes by priority: Year, then a complete StartTerm/EndTerm pair,
            // then a default Record. The chosen Record is written back into fields, so the caller
            // sees it afterwards.
            string condition = "";
            int record = 0;
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // The year becomes a term range: Year 2015 gives " and Term between 2015000
                    // and 2016000 ". Record is then set to 1500 and overrides any value the caller
                    // passed.
                    condition += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // This branch is used only when Year is not positive and both StartTerm and
                    // EndTerm are positive. A one-sided range falls through to the Record branch.
                    condition += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no complete range and Record 0, the query is capped at the
                    // newest 30 draws.
                    fields.Record = 30;
                }
                // When fields is null, record stays 0 and no TOP clause is added.
                record = fields.Record;
            }

            string top = "";
            // A positive record becomes " top (N)", so Record 50 yields "SELECT  top (50) ...".
            if (record > 0)
                top = " top (" + record.ToString() + ")";
            // Rows with OpenCode1 of -1 or below are excluded, and rows must also have Term >=
            // @qi. Ordering is descending, so TOP keeps the newest N matches. For example, term 0
            // with Record 30 returns the latest 30 draws, newest first.
            var parms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000,
                    "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_NeiMengGu] WHERE  OpenCode1 > -1 and [Term]>=@qi " + condition + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4,term)
            };
            // The result comes back as a DataTable instead of a reader, and an empty or null table
            // yields an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                         // Id, OpenTime and Addtime are not selected, so they keep their default
                         // values in these items.
                         K3Info_NeiMengGu item = new K3Info_NeiMengGu()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        item.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        // K3开奖号码
                        item.OpenCode = new List<int>() { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        ///? -> 右,升序
        /// </summary>
        public IList<K3Info_NeiMengGu> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();

            // TOP 2 with Term >= @qi in ascending order gives the requested term and the one after
            // it. With terms 100 to 102 stored, term 101 returns [101, 102], and term 102 returns
            // only [102].
            var parms = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400,
                    "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_NeiMengGu] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4,term)
            };
            using (IDataReader res = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (res.Read())
                {
                    // OpenTime is not selected here, so it keeps its default value.
                    K3Info_NeiMengGu item = new K3Info_NeiMengGu()
                    {
                        Term = TypeConverter.ObjectToInt(res["Term"])
                    };
                    item.OpenCode1 = TypeConverter.ObjectToInt(res["OpenCode1"]);
                    item.OpenCode2 = TypeConverter.ObjectToInt(res["OpenCode2"]);
                    item.OpenCode3 = TypeConverter.ObjectToInt(res["OpenCode3"]);
                    // K3开奖号码
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                    list.Add(item);

                }
                res.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 按日期查询
        /// SearchTime：查询日期 格式：2014-1-9
        /// </summary>
        /// <returns></returns>
        public IList<K3Info_NeiMengGu> ToListByYear(DateTime SearchTime)
        {
            // The filter covers one calendar day: SearchTime of 9 Jan 14:30 gives startDate 9 Jan
            // 00:00 and endDate 10 Jan 00:00.
            DateTime startDate = SearchTime.Date;
            DateTime endDate = SearchTime.AddDays(1).Date;
            // Both bounds are exclusive (> and <), and results are ordered by term, not by time.
            string sql = @"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_NeiMengGu] WHERE [OpenTime]>@StartDate AND [Opentime]<@EndDate ORDER BY [Term] asc";

            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId, "@StartDate", DbType.DateTime, 8, startDate),
                DbHelper.MakeInParam(InterfaceId, "@EndDate", DbType.DateTime, 8, endDate)
            };

            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
              if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not selected, so they keep their default values.
                        K3Info_NeiMengGu item = new K3Info_NeiMengGu()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        item.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        // The column is read as "Opentime". DataRow lookups by name ignore case
                        // when no exact match exists, so it resolves to the OpenTime column.
                        item.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        // K3开奖号码
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                        list.Add(item);

                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 获取指定日期的开奖记录
        /// Date：指定日期 格式：2013-8-6
        /// </summary>
        /// <returns>指定日期的开奖记录</returns>
        public IList<K3Info_NeiMengGu> GetListByDate(DateTime Date)
        {
            // Both bounds are inclusive: Date of 6 Aug 10:00 gives 6 Aug 00:00:00 through 6 Aug
            // 23:59:59.
            DateTime startDate = Date.Date;
            DateTime endDate = Date.Date.AddDays(1).AddSeconds(-1);
            // Id and Addtime are selected here, but Addtime is not copied into the items.
            string sql = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_NeiMengGu] WHERE [OpenTime]>=@StartDate AND [Opentime]<=@EndDate ORDER BY [Term] asc";

            DbParameter[] parms = {
                DbHelper.MakeInParam(InterfaceId, "@StartDate", DbType.DateTime, 8, startDate),
                DbHelper.MakeInParam(InterfaceId, "@EndDate", DbType.DateTime, 8, endDate)
            };

            IList<K3Info_NeiMengGu> list = new List<K3Info_NeiMengGu>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
              if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Unlike the other list methods, items here carry their Id, so they can be
                        // passed to Delete or Get.
                        K3Info_NeiMengGu item = new K3Info_NeiMengGu();
                        item.Id = TypeConverter.ObjectToInt(dr["Id"]);
                        item.Term = TypeConverter.ObjectToInt(dr["Term"]);
                        item.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        item.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        item.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        item.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        // K3开奖号码
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3 };

                        // Rows are added in ascending term order, and a day with no draws returns
                        // an empty list, not null.
                        list.Add(item);

                    }
                }
                dt.Dispose();
            }

            return list;
        }

        #endregion
    }
}
