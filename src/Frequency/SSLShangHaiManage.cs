/*
 * Stores and reads draw records in the GP_SSL_ShangHai table, each holding a term, three open
 * codes, an open time and an add time. Writes go through the ugp_SSL_ShangHai_save procedure or a
 * text DELETE by Id. Reads run parameterized text queries, or one query passed through
 * sp_executesql, all through DbHelper with the InterfaceId given to the constructor. Single-row
 * reads map columns through the two LoadEntity overloads. The day and trend lists map rows inline
 * and also fill the OpenCode list from the three codes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;

using Lottery.Interface.Infrastructure;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 3D数据层 SSLShangHaiManage
    /// </summary>
    public class SSLShangHaiManage : Repository<SSLInfo_ShangHai>, ISSLShangHaiService
    {
        /// <summary>
        /// The interfaceId is handed to the base Repository and read back as base.InterfaceId,
        /// which every DbHelper call in this class passes first, so all queries of one instance use
        /// the same identifier.
        /// </summary>
        public SSLShangHaiManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region 方法 3D-开奖-写入数据

        /// <summary>
        /// 添加开奖内容
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>bool</returns>
        public override bool Save(SSLInfo_ShangHai entity)
        {
            // The parameter names must match the arguments of ugp_SSL_ShangHai_save, which
            // receives every field of the entity except Id.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(base.InterfaceId,    "@Term",          DbType.AnsiString,  8,  entity.Term),
                DbHelper.MakeInParam(base.InterfaceId,    "@OpenCode1",     DbType.Double,      4,  entity.OpenCode1),
                DbHelper.MakeInParam(base.InterfaceId,    "@OpenCode2",     DbType.Double,      4,  entity.OpenCode2),
                DbHelper.MakeInParam(base.InterfaceId,    "@OpenCode3",     DbType.Double,      4,  entity.OpenCode3),
                DbHelper.MakeInParam(base.InterfaceId,    "@OpenTime",      DbType.Currency,    8,  entity.OpenTime),
                DbHelper.MakeInParam(base.InterfaceId,    "@Addtime",       DbType.Currency,    8,  entity.Addtime)
            };
            // The procedure's scalar result is converted to int and only a value above zero counts
            // as success; for example a returned 1 gives true and a returned 0 gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(base.InterfaceId, CommandType.StoredProcedure, "ugp_SSL_ShangHai_save", parms)) > 0;
        }

        /// <summary>
        /// 删除开奖信息
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>bool</returns>
        public override bool Delete(int Id)
        {
            string sqlCmd = string.Empty;
            // Id is the only parameter, and the statement below removes the row whose Id column
            // equals it.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(base.InterfaceId, "@Id", DbType.Double, 4, Id)
            };
            sqlCmd = string.Format("DELETE GP_SSL_ShangHai WHERE Id = @Id");

            // The ExecuteNonQuery result is compared to zero as an affected-row count, so deleting
            // an Id that matches no row yields 0 and therefore false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(base.InterfaceId, CommandType.Text, sqlCmd, parms)) > 0;
        }

        #endregion 3D-开奖-写入数据


        #region 方法 3D-开奖-读取数据

         /// <summary>
        /// 读取开奖信息
        /// </summary>
        /// <typeparam name="TKey">编号</typeparam>
        /// <param name="key">编号</param>
        /// <returns>数据实体</returns>
        public override SSLInfo_ShangHai Get<TKey>(TKey key)
        {
            // Stays null when no row has the key, so callers receive null for an unknown Id.
            SSLInfo_ShangHai model = null;
            // The generic key is bound to the single @Id parameter and matched against the Id
            // column.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(base.InterfaceId, "@Id", DbType.Double, 4, key)
            };

            using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_SSL_ShangHai] WHERE [Id]= @Id", parms))
            {
                // TOP 1 with an Id filter reads at most one row, which LoadEntity(IDataReader)
                // maps while the reader is positioned on it.
                if (reader.Read())
                {
                    model = this.LoadEntity(reader);
                }
                reader.Dispose();
            }

            return model;
        }

        #endregion


        #region 方法 加载报表数据

        /// <summary>
        /// 根据dataRow加载实体对象
        /// </summary>
        /// <param name="dr">dataRow</param>
        /// <returns>SSLInfo_ShangHai对象</returns>
        protected override SSLInfo_ShangHai LoadEntity(DataRow dr)
        {
            // Maps rows taken from a DataTable; it must stay in step with the IDataReader overload
            // below, which reads the same seven columns the same way.
            SSLInfo_ShangHai model = new SSLInfo_ShangHai();
            model.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Term goes through Convert.ToInt64, which throws on a DBNull value, while the int and
            // date columns go through TypeConverter.
            model.Term = Convert.ToInt64(dr["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            // Both time columns pass DateTime.MinValue as the second argument of ObjectToDateTime.
            model.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return model;
        }

        /// <summary>
        /// 根据IDataReader加载实体对象
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>SSLInfo_ShangHai对象</returns>
        protected override SSLInfo_ShangHai LoadEntity(IDataReader reader)
        {
            // Reads the reader's current row by column name, so each of the seven names must
            // appear in the SELECT that produced the reader or the indexer throws.
            SSLInfo_ShangHai model = new SSLInfo_ShangHai();
            model.Id = TypeConverter.ObjectToInt(reader["Id"]);
            model.Term = Convert.ToInt64(reader["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            model.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return model;
        }

        #endregion 方法 加载开奖数据

        #region 方法 辅助函数

        /// <summary>
        /// 开奖辅助函数-读取开奖时间
        /// </summary>
        /// <returns>LotteryOpenCode</returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Null when the table is empty; otherwise holds the row with the highest Term,
            // carrying only Term, OpenTime and Addtime.
            LotteryOpenCode model = null;

            // Ordering by Term descending with TOP 1 picks the highest term regardless of its
            // OpenTime.
            using (IDataReader dr = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_SSL_ShangHai] ORDER BY [Term] DESC"))
            {
                if (dr.Read())
                {
                    model = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                    };
                }
                dr.Close();
            }

            return model;
        }

        #endregion 方法 辅助函数

        #region 方法 APP接口

        /// <summary>
        /// [开奖一期表] {开奖列表} 读取指定日期的开奖数据
        /// [修改日期:2015-01-12]
        /// </summary>
        /// <param name="SearchTime">读取时间点</param>
        /// <returns>数据实体集合</returns>
        public IList<SSLInfo_ShangHai> ToListByYear(DateTime SearchTime)
        {
            // The window runs from midnight of SearchTime's day to midnight of the next day, so
            // any time of day selects the same calendar day; for example 14:30 gives 00:00 that
            // day and 00:00 the next. Despite the method name, the range covers one day.
            DateTime tStart = SearchTime.Date;
            DateTime tEnd = SearchTime.AddDays(1).Date;

            // Both bounds use strict comparisons, and rows come back in ascending Term order.
            string sqlCmd = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_SSL_ShangHai] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(base.InterfaceId, "@StartTime", DbType.Currency, 8, tStart),
                DbHelper.MakeInParam(base.InterfaceId, "@EndTime", DbType.Currency, 8, tEnd)
            };
            IList<SSLInfo_ShangHai> list = new List<SSLInfo_ShangHai>();

            using (DataTable dt = new DataTable())
            {
                using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, sqlCmd, parms))
                {
                    // Loading into a DataTable reads every row before mapping, so the reader is
                    // already closed when the loop runs.
                    dt.Load(reader);
                }
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // These entities carry Term, the three codes and OpenTime only; Id and
                        // Addtime keep their default values.
                        SSLInfo_ShangHai model = new SSLInfo_ShangHai()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode lists the three codes in column order; for example codes 3, 0
                        // and 7 give the list 3, 0, 7.
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// [开奖一期表] {开奖列表} 读取本日开奖数据
        /// [修改日期:2015-01-12]
        /// </summary>
        /// <param name="Date">读取指定日期的开奖信息</param>
        /// <returns>数据实体集合</returns>
        public IList<SSLInfo_ShangHai> GetListByDate(DateTime Date)
        {
            #region 构造查询时间

            // For a Date at 14:30 this gives tStart 00:00:00 and tEnd 23:59:59 of that day, and
            // the inclusive comparisons below take rows opened at either end.
            DateTime tStart = Date.Date;
            DateTime tEnd = Date.Date.AddDays(1).AddSeconds(-1);

            #endregion 构造查询时间

            string sqlCmd = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_SSL_ShangHai] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(base.InterfaceId, "@StartTime", DbType.Currency, 8, tStart),
                DbHelper.MakeInParam(base.InterfaceId, "@EndTime", DbType.Currency, 8, tEnd)
            };
            IList<SSLInfo_ShangHai> list = new List<SSLInfo_ShangHai>();
            using (DataTable dt = new DataTable())
            {
                using (IDataReader reader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, sqlCmd, parms))
                {
                    dt.Load(reader);
                }
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        SSLInfo_ShangHai model = new SSLInfo_ShangHai();
                        // Unlike ToListByYear, Id is filled here, but Addtime is still left at its
                        // default.
                        model.Id = TypeConverter.ObjectToInt(dr["Id"]);
                        model.Term = TypeConverter.ObjectToInt(dr["Term"]);
                        model.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        model.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        model.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        model.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        // Same three-code order as the other lists, so callers can read OpenCode
                        // by position.
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                        list.Add(model);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// [开奖一期表] {走势-3D} 读取最近2条开奖数据（倒序）
        /// [修改日期:2015-01-18]
        /// </summary>
        /// <param name="term">期数</param>
        /// <param name="fields">查询实体</param>
        /// <returns>开奖集合</returns>
        public IList<SSLInfo_ShangHai> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<SSLInfo_ShangHai> list = new List<SSLInfo_ShangHai>();
            // Returns at most two rows with Term no greater than the given term, highest first;
            // for example term 100 with terms 98, 99 and 100 stored yields 100, then 99.
            string statement = "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_SSL_ShangHai] WHERE [Term]<=@qi ORDER BY [Term] DESC";
            // The statement, its parameter declaration and the @qi value are passed as arguments
            // to sp_executesql, which runs the statement with @qi bound to term.
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 200, statement),
                DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
            };
            using (IDataReader dr = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Rows are mapped straight from the open reader without a DataTable; Id and
                // Addtime stay at their defaults.
                while (dr.Read())
                {
                    SSLInfo_ShangHai model = new SSLInfo_ShangHai()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    // OpenCode keeps the OpenCode1, OpenCode2, OpenCode3 order used by the day
                    // lists.
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                    list.Add(model);
                }
                dr.Dispose();
            }
            return list;
        }

        #endregion 方法 APP接口
    }
}
