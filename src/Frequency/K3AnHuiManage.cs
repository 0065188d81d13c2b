/*
 * Reads and writes draw records for the GP_K3_AnHui table through DbHelper, with InterfaceId
 * passed on every call. Each record holds a Term, three open codes, an open time and an add time.
 * Save goes through a stored procedure and Delete and Get use plain parameterised SQL. The trend
 * and history queries send their SQL text through sp_executesql with a single @qi term bound. Rows
 * become K3Info_AnHui objects in one of two ways: LoadEntity fills all seven columns, while the
 * list methods fill a subset and also build the three-element OpenCode list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 安徽快三管理器
    /// </summary>
    public class K3AnHuiManage : Repository<K3Info_AnHui>, IK3AnHuiService
    {
        #region 构造器
        /// <summary>
        /// Only hands interfaceId to the base; the InterfaceId kept there is the first argument of
        /// every DbHelper call in this class.
        /// </summary>
        public K3AnHuiManage(string interfaceId) : base(interfaceId) { }
        #endregion
        #region Create/Update/Delete
        #region 添加方法
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">对应实体</param>
        /// <returns>添加是否成功</returns>
        public override bool Save(K3Info_AnHui entity)
        {
            // All six values come from the entity unchanged, including Addtime, so the caller must
            // set Addtime and OpenTime before saving; Id is not passed.
            DbParameter[] parameters = {
									DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
									DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
									DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
								 };
            // The stored procedure's scalar result is converted to int, and only a value above
            // zero counts as success, so a result that converts to zero or a negative number
            // returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure,
                    "ugp_K3_AnHui_save", parameters)) > 0;
        }
        #endregion
        #region 删除方法
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">对应删除项主键</param>
        /// <returns>删除是否成功</returns>
        public override bool Delete(int Id)
        {
            // The DELETE is plain text with the key bound as @Id. The value ExecuteNonQuery
            // returns is read as a row count, so an Id that matches no row gives false.
            var sql = string.Empty;
            DbParameter[] parameters = 
            {
		    	DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)
            };
            sql = string.Format(@"DELETE GP_K3_AnHui WHERE Id = @Id");//删除语句

            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parameters)) > 0;
        }
        #endregion
        #endregion

        #region Read
        #region 读取方法
        /// <summary>
        /// 根据条件读取
        /// </summary>
        /// <typeparam name="TKey">主键</typeparam>
        /// <param name="key">主键值</param>
        /// <returns>返回对应实体</returns>
        public override K3Info_AnHui Get<TKey>(TKey key)
        {
            // Stays null when no row has the given Id, so callers must check for null.
            K3Info_AnHui model = null;
            DbParameter[] parameters =
            {
             	DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
            };
            // The generic key is bound as @Id whatever its type, and TOP 1 limits the result to a
            // single row even if Id were repeated.
            using (var dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_AnHui] WHERE [Id]= @Id",parameters))
            {
                if (dr.Read())
                {
                	// Because dr is a data reader, the IDataReader overload of LoadEntity is used;
                	// it fills Id and Addtime but leaves the OpenCode list unset.
                	model = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return model;
        }
        #endregion
        #region ToList方法
        /// <summary>
		/// 得到一个列表实体
		/// </summary>
		public override IList<K3Info_AnHui> ToList()
        {
            // Returns every row in ascending Term order. The result is an empty list, never null,
            // when the table is empty or ExecuteDatatable yields null.
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            using (
                var dt =
                    DbHelper.ExecuteDatatable(InterfaceId,
                                              @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_AnHui] ORDER BY [Term] asc")
                )
            {
                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Only Term, the three codes and OpenTime are read here, so Id and
                            // Addtime keep their default values on these objects. OpenTime is
                            // converted without a fallback value, unlike in LoadEntity.
                            var model = new K3Info_AnHui()
                            {
                                Term = TypeConverter.ObjectToInt(dr["Term"]),
                                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                            };
                            // OpenCode is built in the fixed order OpenCode1, OpenCode2,
                            // OpenCode3; every list method below builds it in that same order.
                            model.OpenCode = new List<int>() {model.OpenCode1, model.OpenCode2, model.OpenCode3};

                            list.Add(model);
                        }
                    }
                    dt.Dispose();
                }
            }
            return list;
        }
        #endregion
        #region 加载方法
        /// <summary>
        /// Maps a DataTable row with all seven columns. Term goes through Convert.ToInt64, which
        /// throws on DBNull, whereas the other columns use TypeConverter. Missing dates become
        /// DateTime.MinValue. OpenCode is not filled here.
        /// </summary>
        protected override K3Info_AnHui LoadEntity(DataRow dr)
        {
            var model = new K3Info_AnHui();
            model.Id = TypeConverter.ObjectToInt(dr["Id"]);
            model.Term = Convert.ToInt64(dr["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            model.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return model;
        }
        /// <summary>
        /// Does the same mapping as the DataRow overload, but from a reader positioned on a row;
        /// Get calls this one.
        /// </summary>
        protected override K3Info_AnHui LoadEntity(IDataReader reader)
        {
            var model = new K3Info_AnHui();
            model.Id = TypeConverter.ObjectToInt(reader["Id"]);
            model.Term = Convert.ToInt64(reader["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            model.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return model;
        }
        #endregion
        #region 自定义方法
        /// <summary>
        /// 为采集获取最新开奖结果
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Reads only the row with the highest Term and only its Term, OpenTime and Addtime. It
            // returns null when the table has no rows.
            LotteryOpenCode model = null;
            using (
                var dr =
                    DbHelper.ExecuteReader(InterfaceId, CommandType.Text,
                                           @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_K3_AnHui] ORDER BY [Term] DESC")
                )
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

        /// <summary>
        /// 得到走势列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<K3Info_AnHui> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns up to two rows whose Term is at or below the given term, newest first. For
            // example, with term 100 and stored terms 98, 99, 100 and 101, it yields 100 and then
            // 99.
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            DbParameter[] parameters = {
                                    DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_AnHui] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
									DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10,"@qi int"),
									DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								 };
            // sp_executesql gets the SQL text in @statement and the declaration "@qi int" in
            // @params, and @qi binds to the value by name, so the term is never concatenated into
            // the SQL.
            using (var dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    var model = new K3Info_AnHui()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };
                    // The list keeps the reader's order, which is descending by Term.
                    model.OpenCode = new List<int>() {model.OpenCode1, model.OpenCode2, model.OpenCode3};

                    list.Add(model);
                }
                dr.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 得到历史列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<K3Info_AnHui> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term onward in ascending Term order. OpenTime is
            // neither selected nor set, so it keeps its default on each object.
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            DbParameter[] parameters = {
                                    DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_AnHui] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
									DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10,"@qi int"),
									DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								 };
            using (var dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    var model = new K3Info_AnHui()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                    };
                    model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                    list.Add(model);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds the TOP count and an extra Term range, and it writes the chosen Record back into
        /// the caller's fields object. Only one branch applies, checked in this order: Year, then a
        /// StartTerm/EndTerm pair, then a Record of zero. When fields is null, count stays 0 and
        /// strwhere stays empty.
        /// </summary>
        public IList<K3Info_AnHui> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            string strwhere = "";
            int count = 0;
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // With Year 2019 this appends " and Term between 2019000 and 2020000 ", and
                    // both ends are inclusive. The Year branch wins even when StartTerm and
                    // EndTerm are also set.
                    strwhere = strwhere + " and Term between " + (fields.Year*1000) + " and " + ((fields.Year + 1)*1000) +
                               " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // This branch is taken only when both ends are positive; if only one is set,
                    // execution falls through to the Record check instead.
                    strwhere = strwhere + " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // A Record of zero with no range becomes 30. A positive Record is kept as
                    // given, and a negative one makes count negative.
                    fields.Record = 30;
                }
                count = fields.Record;
            }
            string topstr = "";
            // A count of zero or below leaves out TOP, so every matching row comes back; with a
            // null fields object that means all rows at or after term.
            if (count > 0) topstr = " top (" + count + ")";
            // Year and range values are joined into the SQL text as integers, while term stays
            // bound as @qi. The statement also requires OpenCode1 > -1 and sorts by descending
            // Term, so TOP keeps the newest terms. For example, a Record of 30 returns the 30
            // highest terms at or after term.
            DbParameter[] parameters = {
                                    DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 2000, "SELECT "+ topstr +" [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_AnHui] WHERE  OpenCode1 > -1 and [Term]>=@qi "+strwhere+" ORDER BY [Term] DESC"),
									DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10,"@qi int"),
									DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								 };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            var model = new K3Info_AnHui()
                            {
                                Term = TypeConverter.ObjectToInt(dr["Term"]),
                                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                            };
                            // Rows keep the descending Term order of the query, unlike the other
                            // GetListToEnd overload, which returns them ascending.
                            model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                            list.Add(model);
                        }
                    }
                    dt.Dispose();
                }
            }
            return list;
        }

        /// <summary>
        /// 走势图上右上角明日预测
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<K3Info_AnHui> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows starting at the given term in ascending order. If that term
            // exists, it comes first and the next stored term follows; if it does not, the next
            // two terms later than it are returned.
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            DbParameter[] parameters = {
                                    DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_AnHui] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
									DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64, 10,"@qi int"),
									DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
								 };
            using (var dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    var model = new K3Info_AnHui()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                    };
                    model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                    list.Add(model);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据时间得到奖期列表
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<K3Info_AnHui> ToListByYear(DateTime SearchTime)
        {
            // Selects the rows for one calendar day using exclusive bounds on both sides. For a
            // SearchTime of 15:30, the range runs from that day's 00:00 to the next day's 00:00,
            // so a row with OpenTime exactly at midnight is left out.
            var beginTime = SearchTime.Date;
            var endTime = SearchTime.AddDays(1).Date;
            var sql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_AnHui] WHERE [OpenTime]>@BeginTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] parameters = {
                                    DbHelper.MakeInParam(InterfaceId,"@BeginTime",DbType.DateTime,8,beginTime),
                                    DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.DateTime,8,endTime)
                                 };
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters))
            {
                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            var model = new K3Info_AnHui()
                            {
                                Term = TypeConverter.ObjectToInt(dr["Term"]),
                                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                            };
                            // Id and Addtime are not read here, so they keep their default values.
                            model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                            list.Add(model);
                        }
                    }
                    dt.Dispose();
                }
            }
            return list;
        }

        /// <summary>
        /// 根据时间得到奖期列表
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<K3Info_AnHui> GetListByDate(DateTime Date)
        {
            // Both bounds are inclusive and run from midnight to 23:59:59 of the given day. A
            // midnight OpenTime is therefore included here, while ToListByYear leaves it out.
            var beginTime = Date.Date;
            var endTime = Date.Date.AddDays(1).AddSeconds(-1);//查到23:59:59
            var sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_AnHui] WHERE [OpenTime]>=@BeginTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] parameters = {
                                    DbHelper.MakeInParam(InterfaceId,"@BeginTime",DbType.DateTime,8,beginTime),
                                    DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.DateTime,8,endTime)
                                 };
            IList<K3Info_AnHui> list = new List<K3Info_AnHui>();
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters))
            {
                if (dt != null)
                {
                    if (0 < dt.Rows.Count)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Unlike the other list methods, this one also fills Id, so callers
                            // can pass these objects on to Delete or Get.
                            var model = new K3Info_AnHui()
                            {
                                Id = TypeConverter.ObjectToInt(dr["Id"]),
                                Term = TypeConverter.ObjectToInt(dr["Term"]),
                                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                            };
                            model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };

                            list.Add(model);
                        }
                    }
                    dt.Dispose();
                }
            }
            return list;
        }
        #endregion
        #endregion
    }
}
