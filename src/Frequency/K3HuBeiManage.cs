/*
 * Reads and writes draw results in the GP_K3_HuBei table on SQL Server through DbHelper, with
 * every call routed by the InterfaceId held in the base Repository. Save goes through the stored
 * procedure ugp_K3_HuBei_save, Delete and Get run parameterized text, and the term-based list
 * queries pass their SQL plus a parameter declaration to sp_executesql so that @qi is bound rather
 * than spliced in. Each query turns rows into K3Info_HuBei objects, and most list methods also
 * build OpenCode from the three code columns in column order. The two LoadEntity overloads map all
 * seven columns, while the custom list methods map only the columns their own SELECT returns.
 */
using Lottery.Cache;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Lottery.Data.SqlServer.Frequency
{
    public class K3HuBeiManage : Repository<K3Info_HuBei>, IK3HuBeiService
    {
        /// <summary>
        /// interfaceId is passed unchanged to the base Repository, which exposes it as InterfaceId,
        /// and every DbHelper call below uses it to choose the same database settings.
        /// </summary>
        public K3HuBeiManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>bool</returns>
        public override bool Save(K3Info_HuBei entity)
        {
            #region 格式化SQL

            // The parameter names must match those declared by ugp_K3_HuBei_save, because the call
            // is made as CommandType.StoredProcedure.
            DbParameter[] parms = new DbParameter[]{
                                          DbHelper.MakeInParam(InterfaceId,"@Term", DbType.AnsiString, 8, entity.Term),
                                          DbHelper.MakeInParam(InterfaceId,"@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                                          DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
                                      };

            #endregion
            // The first column of the first row the procedure returns is converted to int, and
            // only a value above zero counts as success, so any result that converts to zero or
            // less gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_K3_HuBei_save", parms)) > 0;
        }

        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="Id">主键</param>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            // The key is bound as @Id rather than formatted into the statement text.
            DbParameter[] parms ={DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double, 4,Id)};
            strSql = string.Format("DELETE GP_K3_HuBei WHERE Id = @Id");
            // The count DbHelper returns is compared with zero, so deleting an Id that matches no
            // row returns false instead of throwing.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }



        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        /// <typeparam name="TKey">数据类型</typeparam>
        /// <param name="key">键</param>
        /// <returns>实体</returns>
        public override K3Info_HuBei Get<TKey>(TKey key)
        {
            // If no row matches, model keeps its default value, so callers have to handle an empty
            // result.
            K3Info_HuBei model = default(K3Info_HuBei);
            DbParameter[] parms ={DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double, 4, key)};
            // Exactly seven columns are selected because LoadEntity(IDataReader) reads all seven
            // by name, and a column left out of this list would make the lookup in LoadEntity
            // throw.
            string strSql = @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_HuBei] WHERE [Id]= @Id";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, parms))
            {
                // Only the first row is read; TOP 1 already limits the result to at most one row.
                if (reader.Read())
                {
                    model = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return model;
        }

        /// <summary>
        /// 得到全部实体集合
        /// </summary>
        public override IList<K3Info_HuBei> ToList()
        {
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            // The whole table is loaded into memory at once, oldest term first.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_HuBei] ORDER BY [Term] asc"))
            {
                // An empty table leaves the list empty, so the method returns an empty list rather
                // than null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the three codes and OpenTime are filled; Id and Addtime keep
                        // their default values here, unlike in LoadEntity.
                        K3Info_HuBei model = new K3Info_HuBei()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                        };
                        // OpenCode keeps the column order, so codes 2, 5, 5 in the row become the
                        // list [2, 5, 5].
                        model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据DataRow实例化一个实体对象
        /// </summary>
        /// <param name="dr">DataRow</param>
        protected override K3Info_HuBei LoadEntity(DataRow dr)
        {
            // Term is read with Convert.ToInt64, which throws on DBNull, while both dates fall
            // back to DateTime.MinValue when TypeConverter cannot read them.
            K3Info_HuBei model = new K3Info_HuBei();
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
        /// 根据DataReader实例化一个实体对象
        /// </summary>
        protected override K3Info_HuBei LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, but for the current row of an open reader; Get
            // calls it after Read has returned true.
            K3Info_HuBei model = new K3Info_HuBei();
            model.Id = TypeConverter.ObjectToInt(reader["Id"]);
            model.Term = Convert.ToInt64(reader["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            model.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return model;
        }

        #region 自定义方法

        /// <summary>
        /// 获得单个实体
        /// </summary>
        public Entity.LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            Entity.LotteryOpenCode model = null;
            // Returns only the highest term, or null when the table is empty.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_K3_HuBei] ORDER BY [Term] DESC"))
            {
                // Only Term and the two times are filled, so the returned object carries no open
                // codes.
                if (reader.Read())
                {
                    model = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return model;
        }

        /// <summary>
        /// 获取最大开奖期数列表（倒序）
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_HuBei> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            // sp_executesql receives the statement, the declaration "@qi int" and the value of
            // @qi, and returns at most two rows at or below term, newest first; for term 100 that
            // is terms 100 and 99, or the two highest below 100 if 100 is absent.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_HuBei] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
                              };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Rows arrive in descending term order, so list[0] is the newest draw found.
                while (reader.Read())
                {
                    K3Info_HuBei model =
                        new K3Info_HuBei()
                        {
                            Term = TypeConverter.ObjectToInt(reader["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                        };
                    model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 }; 
                    list.Add(model);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取从某期开始到最后一期的列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<K3Info_HuBei> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            // Returns every row whose term is at or above term, oldest first, with the three codes
            // but no OpenTime; for term 100 that means 100, 101 and so on up to the last row.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_HuBei] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
                              };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    K3Info_HuBei model =
                        new K3Info_HuBei()
                        {
                            Term = TypeConverter.ObjectToInt(reader["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"])
                        };
                    model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };
                    list.Add(model);
                }
                reader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 获取从某期开始到最后一期的列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<K3Info_HuBei> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // This overload sorts newest first, unlike the LotterySearchField version, and adds
            // filters and a row limit taken from fields.
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            string sqlCond = "";

            int topRecord = 0;
            if (fields != null)
            {
                // The filters are checked in a fixed order: Year first, then a StartTerm/EndTerm
                // pair, and only when neither applies a default limit of 30 when Record is 0.
                if (fields.Year > 0)
                {
                    // Year is multiplied by 1000 to give the term range; Year 2023 yields "Term
                    // between 2023000 and 2024000", and because BETWEEN is inclusive both end
                    // values match.
                    sqlCond += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Both range branches overwrite fields.Record with 1500 on the caller's
                    // object, so the caller sees that value after the call returns.
                    fields.Record = 1500;
                }
                else
                    if (fields.StartTerm > 0 && fields.EndTerm > 0)
                    {
                        // This branch applies only when both StartTerm and EndTerm are positive;
                        // if only one of them is set, the code falls through to the Record
                        // default.
                        sqlCond += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                        fields.Record = 1500;
                    }
                    else
                        if (fields.Record == 0)
                        {
                            fields.Record = 30;
                        }
                // A Record value already set by the caller is kept as the limit when no range
                // branch applies.
                topRecord = fields.Record;
            }

            string strTopRecord = "";
            // When fields is null, topRecord stays 0, no TOP clause is added, and every matching
            // row is returned.
            if (topRecord > 0)
                strTopRecord = " top (" + topRecord.ToString() + ")";
            // The statement combines term >= @qi, a filter that drops rows whose OpenCode1 is -1
            // or lower, and any range condition built above; the numeric bounds are formatted into
            // the text, while @qi stays bound through the "@qi int" declaration.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,2000,"SELECT " + strTopRecord + " [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_HuBei] WHERE  OpenCode1 > -1 and [Term]>=@qi " + sqlCond + " ORDER BY [Term] DESC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
                              };
            // The result is read into a DataTable, so at most topRecord rows are held in memory
            // when a limit is set.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_HuBei model =
                    new K3Info_HuBei()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                    };
                        model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 获取最大开奖期数列表（倒序）
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_HuBei> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            // Returns at most two rows starting at term, oldest first; for term 100 that is terms
            // 100 and 101, so list[1], when present, is the draw after the given one.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_HuBei] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double, 4, term)
                              };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    K3Info_HuBei model =
                        new K3Info_HuBei()
                        {
                            Term = TypeConverter.ObjectToInt(reader["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"])
                        };
                    model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };
                    list.Add(model);
                }
                reader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 获取某日的列表
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<K3Info_HuBei> ToListByYear(DateTime SearchTime)
        {
            // The window runs from midnight of SearchTime's day to midnight of the next day,
            // whatever the time of day; for 15:30 that covers the whole calendar day of
            // SearchTime.
            DateTime startDate = SearchTime.Date;
            DateTime endDate = SearchTime.AddDays(1).Date;
            DbParameter[] parms ={
                                  DbHelper.MakeInParam(InterfaceId,"@day1", DbType.Currency, 8, startDate),
                                  DbHelper.MakeInParam(InterfaceId,"@day2", DbType.Currency, 8, endDate)
                              };
            // Both comparisons are strict, so a row timed exactly at the opening midnight is left
            // out, as is one at the closing midnight.
            string strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_HuBei] WHERE [OpenTime]>@day1 AND [Opentime]<@day2 ORDER BY [Term] asc";
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not selected, so they keep their default values in
                        // each model.
                        K3Info_HuBei model = new K3Info_HuBei()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 获取某日的数据
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<K3Info_HuBei> GetListByDate(DateTime Date)
        {
            DateTime startDate = Date.Date;
            // endDate is 23:59:59 of the same day, and the query below uses inclusive bounds,
            // covering 00:00:00 through 23:59:59.
            DateTime endDate = Date.Date.AddDays(1).AddSeconds(-1);

            DbParameter[] parms ={
                                  DbHelper.MakeInParam(InterfaceId,"@startDate", DbType.Currency, 8, startDate),
                                  DbHelper.MakeInParam(InterfaceId,"@endDate", DbType.Currency, 8, endDate)
                              };
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_HuBei] WHERE [OpenTime]>=@startDate AND [Opentime]<=@endDate ORDER BY [Term] asc";
            IList<K3Info_HuBei> list = new List<K3Info_HuBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Unlike the other list methods, this one also fills Id, because the query
                        // selects it; Addtime is selected but not mapped.
                        K3Info_HuBei model = new K3Info_HuBei()
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        model.OpenCode = new List<int>() { model.OpenCode1, model.OpenCode2, model.OpenCode3 };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion
    }
}
