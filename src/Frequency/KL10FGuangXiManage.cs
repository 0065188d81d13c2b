/*
 * Reads and writes lottery draw rows in the GP_KL10F_GuangXi table through DbHelper, with every
 * call routed by the InterfaceId handed to the base Repository in the constructor. Save passes one
 * row to the stored procedure ugp_KL10F_GuangXi_save. Delete and Get work on a single row by Id.
 * The other queries pick rows by Term or by OpenTime and turn each row into a KL10FInfo_GuangXi
 * whose OpenCode list holds OpenCode1 to OpenCode5 in that order. The term-based queries run their
 * SQL through dbo.sp_executesql, passing the statement, the declaration "@qi int" and the term
 * value, so the term is bound as a parameter and not spliced into the text.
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

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 开奖记录
    /// </summary>
    public class KL10FGuangXiManage : Repository<KL10FInfo_GuangXi>, IKL10FGuangXiService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">接口对象ID</param>
        public KL10FGuangXiManage(string interfaceId)
            : base(interfaceId)
        {
        }
        #endregion

        #region 实现接口
        /// <summary>
        /// 添加或更新对象
        /// </summary>
        /// <param name="entity">对象实体类</param>
        /// <returns>false or true</returns>
        public override bool Save(KL10FInfo_GuangXi entity)
        {
            // Id is not among these parameters, so the procedure receives only the term, the five
            // codes and the two times. Term is sent as an ANSI string of up to 8 characters, while
            // the entity and the readers treat it as a number.
            var dbParameters = new[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                    DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                   DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)
                };

            // Success is read from the procedure's first scalar result, not from a row count. Any
            // result that converts to 0 or less yields false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KL10F_GuangXi_save", dbParameters)) > 0;
        }

        /// <summary>
        /// 删除一个对象
        /// </summary>
        /// <param name="Id">主键Id</param>
        /// <returns>false or true</returns>
        public override bool Delete(int Id)
        {
            var strSql = string.Empty;
            // The Id travels as a bound parameter, so the statement text stays the same for every
            // call.
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
            };
            strSql = string.Format("DELETE GP_KL10F_GuangXi WHERE Id = @Id");
            // The count from ExecuteNonQuery decides the result. Deleting an Id that has no row
            // gives 0 and therefore false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, dbParameters)) > 0;
        }

        /// <summary>
        /// 根据主键查找对象
        /// </summary>
        /// <param name="key">主键Id</param>
        /// <returns>KL10F</returns>
        public override KL10FInfo_GuangXi Get<TKey>(TKey key)
        {
            // Stays null when no row has the given Id, so callers must check for null before using
            // the result.
            KL10FInfo_GuangXi entity = null;
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key)
            };
            // TOP 1 limits the reader to at most one row even if Id were duplicated. The generic
            // key is bound as a Double parameter whatever TKey is.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL10F_GuangXi] WHERE [Id]= @Id", dbParameters))
            {
                if (reader.Read())
                {
                    // Get maps the row through the IDataReader overload of LoadEntity, so the row
                    // gets all nine columns, including Id and both times.
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// 获取所有对象
        /// </summary>
        /// <returns>对象实体列表</returns>
        public override IList<KL10FInfo_GuangXi> ToList()
        {
            var entities = new List<KL10FInfo_GuangXi>();
            // Reads the whole table with no filter, oldest term first. The list grows with the
            // table, so this call grows as well.
            using (var dtb = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL10F_GuangXi] ORDER BY [Term] asc"))
            {
                // A null table or one with no rows skips the loop, and the method returns an empty
                // list rather than null.
                if (dtb != null && 0 < dtb.Rows.Count)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        // Only Term and the five codes are filled here. Id, OpenTime and Addtime
                        // keep their defaults, unlike rows mapped by LoadEntity.
                        var entity = new KL10FInfo_GuangXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        // OpenCode is built from the properties just set, so list position 0 to 4
                        // matches OpenCode1 to OpenCode5.
                        entity.OpenCode = new List<int>
                        {
                            entity.OpenCode1,
                            entity.OpenCode2,
                            entity.OpenCode3,
                            entity.OpenCode4,
                            entity.OpenCode5
                        };

                        entities.Add(entity);
                    }
                }
                dtb.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 加载实体对象
        /// </summary>
        /// <param name="dr">IDataReader实体对象</param>
        /// <returns>对象实体</returns>
        protected override KL10FInfo_GuangXi LoadEntity(DataRow dr)
        {
            KL10FInfo_GuangXi entity = new KL10FInfo_GuangXi();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Convert.ToInt64 throws on a DBNull Term, whereas the code columns go through
            // TypeConverter.
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // A missing or unconvertible time falls back to DateTime.MinValue instead of throwing,
            // so callers can test for MinValue.
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// 加载实体对象
        /// </summary>
        /// <param name="reader">IDataReader实体对象</param>
        /// <returns>对象实体</returns>
        protected override KL10FInfo_GuangXi LoadEntity(IDataReader reader)
        {
            KL10FInfo_GuangXi entity = new KL10FInfo_GuangXi();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            // Mirrors the DataRow overload column for column. Any change to the mapping has to be
            // made in both overloads to keep Get and DataRow-based callers consistent.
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

        #region 操作数据库
        /// <summary>
        /// 读取最新的期数及开奖时间，用于抓取
        /// </summary>
        /// <returns>LotteryOpenCode</returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            // Ordering by Term DESC with TOP 1 returns the row with the highest term, which is
            // treated as the latest draw no matter what its OpenTime is.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL10F_GuangXi] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    // The entity carries only the term and the two times. It is null when the
                    // table is empty.
                    entity = new LotteryOpenCode
                    {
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
        /// 获取按期数倒序的一定数量的开奖记录
        /// </summary>
        /// <param name="term">截止期数</param>
        /// <param name="fields">检索条件</param>
        /// <returns>KL10FInfo</returns>
        public IList<KL10FInfo_GuangXi> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_GuangXi> entities = new List<KL10FInfo_GuangXi>();
            // The statement returns at most two rows with Term at or below the given term, newest
            // first. For term 500 it yields 500 and 499 when both exist. If 500 is missing, it
            // yields the two highest terms below it.
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL10F_GuangXi] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
            };
            // sp_executesql runs the statement text with @qi declared as int and bound to the term
            // value.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParameters))
            {
                while (reader.Read())
                {
                    // OpenTime is mapped here without an explicit fallback, unlike LoadEntity. Id
                    // and Addtime are not selected and keep their defaults.
                    var entity = new KL10FInfo_GuangXi
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"]),
                        OpenCode = new List<int>
                            {
                               TypeConverter.ObjectToInt(reader["OpenCode1"]),
                               TypeConverter.ObjectToInt(reader["OpenCode2"]),
                               TypeConverter.ObjectToInt(reader["OpenCode3"]),
                               TypeConverter.ObjectToInt(reader["OpenCode4"]),
                               TypeConverter.ObjectToInt(reader["OpenCode5"]),
                               
                            }
                    };

                    entities.Add(entity);
                }
                reader.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 按照期数从低到高取出截止到当前期的所有记录(含当前期数)
        /// </summary>
        /// <param name="term">截止期数</param>
        /// <param name="fields">检索条件</param>
        /// <returns>KL10FInfo</returns>
        public IList<KL10FInfo_GuangXi> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_GuangXi> entities = new List<KL10FInfo_GuangXi>();
            // The query selects every row from the given term upward, in ascending order, with no
            // TOP. The result therefore includes the given term, when present, and all later
            // terms.
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL10F_GuangXi] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
            };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParameters))
            {
                while (reader.Read())
                {
                    // No time columns are selected, so only Term, the five codes and the OpenCode
                    // list are filled.
                    var entity = new KL10FInfo_GuangXi
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode = new List<int>
                            {
                               TypeConverter.ObjectToInt(reader["OpenCode1"]),
                               TypeConverter.ObjectToInt(reader["OpenCode2"]),
                               TypeConverter.ObjectToInt(reader["OpenCode3"]),
                               TypeConverter.ObjectToInt(reader["OpenCode4"]),
                               TypeConverter.ObjectToInt(reader["OpenCode5"]),
                            }
                    };

                    entities.Add(entity);
                }
                reader.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 按照期数从高到低取出起始期之后的记录(含起始期数)
        /// </summary>
        /// <param name="term">截止期数</param>
        /// <param name="fields">检索条件</param>
        /// <returns>KL10FInfo</returns>
        public IList<KL10FInfo_GuangXi> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<KL10FInfo_GuangXi> entities = new List<KL10FInfo_GuangXi>();
            // Falls back to 0 when no search fields are supplied.
            var numRepeat = (null == fields) ? 0 : fields.NumRepeat;
            var strLimit = "";
            int Record = 0;
            // The branches below are checked in order. Year takes precedence over the StartTerm
            // and EndTerm pair, and the default of 30 applies only when neither is set and Record
            // is 0.
            if (null != fields)
            {
                if (fields.Year > 0)
                {
                    // The year is scaled by 1000 to form an inclusive term range. With Year 12,
                    // the text becomes "and Term between 12000 and 13000", so term 13000 also
                    // matches.
                    strLimit = strLimit + " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    // This writes back into the caller's fields object, so the caller sees Record
                    // as 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both bounds must be positive. If only one is set, this branch is skipped and
                    // the filter is not narrowed by terms.
                    strLimit = strLimit + " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // When no Record is given, 30 rows is the default. A caller-supplied nonzero
                    // Record is kept as it is.
                    fields.Record = 30;
                }
                // When fields is null, Record stays 0 and the query below gets no TOP clause,
                // returning every matching row.
                Record = fields.Record;
            }
            var top = "";
            // For example, Record 30 produces " top (30)".
            if (Record > 0) top = " top (" + Record + ")";
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL10F_GuangXi] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strLimit + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
            };
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParameters))
            {
                // A null or empty table leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var entity = new KL10FInfo_GuangXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode = new List<int>
                            {
                               TypeConverter.ObjectToInt(dr["OpenCode1"]),
                               TypeConverter.ObjectToInt(dr["OpenCode2"]),
                               TypeConverter.ObjectToInt(dr["OpenCode3"]),
                               TypeConverter.ObjectToInt(dr["OpenCode4"]),
                               TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            }

                        };
                        entities.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 获取下P期的开奖记录
        /// </summary>
        /// <param name="term">截止期数</param>
        /// <param name="fields">检索条件</param>
        /// <returns>KL10FInfo</returns>
        public IList<KL10FInfo_GuangXi> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_GuangXi> entities = new List<KL10FInfo_GuangXi>();
            // At most two rows at or after the given term, oldest first. For term 500 it yields
            // 500 and 501 when both exist. If 500 is missing, it yields the next two terms above
            // it.
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL10F_GuangXi] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
            };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParameters))
            {
                while (reader.Read())
                {
                    // Like GetListToEnd, no time columns are read, so OpenTime, Id and Addtime
                    // stay at their defaults.
                    var entity = new KL10FInfo_GuangXi
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode = new List<int>
                            {
                               TypeConverter.ObjectToInt(reader["OpenCode1"]),
                               TypeConverter.ObjectToInt(reader["OpenCode2"]),
                               TypeConverter.ObjectToInt(reader["OpenCode3"]),
                               TypeConverter.ObjectToInt(reader["OpenCode4"]),
                               TypeConverter.ObjectToInt(reader["OpenCode5"]),
                            }
                    };

                    entities.Add(entity);
                }
                reader.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 按日期读取开奖历史号码
        /// </summary>
        /// <param name="SearchTime">检索时间</param>
        /// <returns>LotteryOpenCode</returns>
        public IList<KL10FInfo_GuangXi> ToListByYear(DateTime SearchTime)
        {
            // The window covers one calendar day, not a year. For a SearchTime of 15:30 on some
            // day, sTime is 00:00 that day and endTime is 00:00 the next day.
            DateTime sTime = SearchTime.Date;
            DateTime endTime = SearchTime.AddDays(1).Date;
            // Both comparisons are strict, so a draw stamped exactly at midnight at the start of
            // the day is not returned.
            string strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL10F_GuangXi] WHERE [OpenTime]>@sTime AND [Opentime]<@endTime ORDER BY [Term] asc";
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@sTime", DbType.DateTime, 8, sTime),
                DbHelper.MakeInParam(InterfaceId, "@endTime", DbType.DateTime, 8, endTime)
            };
            IList<KL10FInfo_GuangXi> entities = new List<KL10FInfo_GuangXi>();
            // The statement is run as plain text with the two dates bound as DateTime parameters.
            using (var dtb = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, dbParameters))
            {
                if (dtb != null && 0 < dtb.Rows.Count)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        // Id and Addtime are not selected, so only the term, codes and OpenTime
                        // are filled.
                        var entity = new KL10FInfo_GuangXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                            OpenCode = new List<int>
                            {
                               TypeConverter.ObjectToInt(dr["OpenCode1"]),
                               TypeConverter.ObjectToInt(dr["OpenCode2"]),
                               TypeConverter.ObjectToInt(dr["OpenCode3"]),
                               TypeConverter.ObjectToInt(dr["OpenCode4"]),
                               TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            }
                        };

                        entities.Add(entity);
                    }
                }
                dtb.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 根据日期读取开奖历史号码
        /// </summary>
        /// <param name="Date">检索时间</param>
        /// <returns>LotteryOpenCode</returns>
        public IList<KL10FInfo_GuangXi> GetListByDate(DateTime Date)
        {
            DateTime sTime = Date.Date;
            // The upper bound is 23:59:59 of the same day. With the inclusive comparisons below, a
            // draw at 00:00:00 is included, while an OpenTime with a fraction of a second past
            // 23:59:59 does not match.
            DateTime endTime = Date.Date.AddDays(1).AddSeconds(-1);
            // Unlike ToListByYear, this query also selects Id and Addtime, though only Id is
            // mapped into the entity below.
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL10F_GuangXi] WHERE [OpenTime]>=@sTime AND [Opentime]<=@endTime ORDER BY [Term] asc";
            var dbParameters = new[]
            {
                DbHelper.MakeInParam(InterfaceId, "@sTime", DbType.DateTime, 8, sTime),
                DbHelper.MakeInParam(InterfaceId, "@endTime", DbType.DateTime, 8, endTime)
            };
            IList<KL10FInfo_GuangXi> entities = new List<KL10FInfo_GuangXi>();
            using (var dtb = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, dbParameters))
            {
                if (dtb != null && 0 < dtb.Rows.Count)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        // Id is filled here so the returned rows can be passed straight to Delete
                        // or Get.
                        var entity = new KL10FInfo_GuangXi
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // As in ToList, the list is built from the properties already set, keeping
                        // the code order fixed.
                        entity.OpenCode = new List<int>
                        {
                           entity.OpenCode1,
                           entity.OpenCode2,
                           entity.OpenCode3,
                           entity.OpenCode4,
                           entity.OpenCode5,
                        };

                        entities.Add(entity);
                    }
                }
                dtb.Dispose();
            }
            return entities;
        }
        #endregion
    }
}
