/*
 * Reads and writes draw records in the GP_KL12_SiChuan table, each holding a term number, five
 * open codes, an open time and an add time. Every call goes through DbHelper with the InterfaceId
 * given to the base constructor, and no other state is kept between calls. Queries run in one of
 * three ways: as inline text, as a stored procedure, or as a dynamic statement sent to
 * sp_executesql with its own parameter declaration. Each result row becomes a new entity whose
 * OpenCode list is rebuilt from the five code fields. Methods differ mainly in the term or date
 * window they select and in which columns they fill.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using KL12Info_SiChuan = Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 自动接口数据操作(快乐十分四川) ADO.NET操作类
    /// </summary>
    public class KL12SiChuanManage: Repository<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>, IKL12SiChuanService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId">自动采集接口ID</param>
        public KL12SiChuanManage(string interfaceId)
            : base(interfaceId)
        {

        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">实例对象</param>
        /// <returns></returns>
        public override bool Save(Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan entity)
        {
            // Saving is delegated to a stored procedure, so insert or update rules live in the
            // database. Id is not passed, and the parameter names below must match the procedure's
            // declared parameters.
            const string spName = "ugp_KL12_SiChuan_save";
            // Term travels as an 8-character string while the codes and times use their own sizes;
            // the order here does not matter because parameters are matched by name.
            var paras = new DbParameter[]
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
            // The procedure's scalar result is converted to int and only a positive value counts
            // as success, so a procedure that returns nothing or zero reports false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, spName, paras)) > 0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id">实例Id</param>
        /// <returns></returns>
        public override bool Delete(int Id)
        {
            // The empty initial value is always replaced below before use.
            var strSql = string.Empty;
            var paras = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
            };
            strSql = string.Format("DELETE GP_KL12_SiChuan WHERE Id = @Id");
            // The value returned by ExecuteNonQuery is treated as a count, and only a count above
            // zero yields true. Deleting an Id that has no row therefore returns false rather than
            // throwing.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, paras)) > 0;
        }

        /// <summary>
        /// 查询单个实例
        /// </summary>
        /// <param name="key">实例Id</param>
        /// <returns></returns>
        public override Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan Get<TKey>(TKey key)
        {
            // Stays null when no row has the given Id, so callers must check for null.
            Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan entity = null;
            // All nine columns are selected because LoadEntity reads every one of them by name,
            // and a missing column would fail there.
            var strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_SiChuan] WHERE [Id]= @Id";
            var paras = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
            };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, paras))
            {
                // Only the first row is read, which matches TOP 1 in the query.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// 获取OpenCode列表
        /// </summary>
        /// <returns></returns>
        public override IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> ToList()
        {
            // The list is created up front so the method returns an empty list, not null, when the
            // table has no rows.
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> list = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();
            // Loads the whole table into memory in ascending term order, so the cost grows with
            // the number of stored draws.
            var strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_SiChuan] ORDER BY [Term] asc";
            using (var theDataTable = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                // A null or empty table skips the loop and leaves the list empty.
                if (theDataTable != null && 0 < theDataTable.Rows.Count)
                {
                    foreach (DataRow theRow in theDataTable.Rows)
                    {
                        // Unlike LoadEntity, this mapping leaves Id and Addtime at their defaults
                        // and converts Term through ObjectToInt rather than Convert.ToInt64.
                        var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan
                                      {
                                          Term = TypeConverter.ObjectToInt(theRow["Term"]),
                                          OpenCode1 = TypeConverter.ObjectToInt(theRow["OpenCode1"]),
                                          OpenCode2 = TypeConverter.ObjectToInt(theRow["OpenCode2"]),
                                          OpenCode3 = TypeConverter.ObjectToInt(theRow["OpenCode3"]),
                                          OpenCode4 = TypeConverter.ObjectToInt(theRow["OpenCode4"]),
                                          OpenCode5 = TypeConverter.ObjectToInt(theRow["OpenCode5"]),
                                          OpenTime = TypeConverter.ObjectToDateTime(theRow["OpenTime"]),
                                       
                                      };
                        // Built after the initializer because it reads the five code fields just
                        // set, and it keeps their order of code 1 to code 5 so callers can index
                        // or iterate the draw.
                        entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                        list.Add(entity);
                    }
                }
                theDataTable.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns the row with the highest term as a LotteryOpenCode carrying only Term, OpenTime
        /// and Addtime, or null when the table is empty.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            // Sorting by Term descending with TOP 1 picks the newest term regardless of when rows
            // were inserted.
            var strSql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL12_SiChuan] ORDER BY [Term] DESC";
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql))
            {
                if (reader.Read())
                {
                    // Convert.ToInt64 throws on a DBNull term, while both times are given
                    // DateTime.MinValue as the fallback value for conversion.
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
                    };
                }
                reader.Close();
            }
            return entity;
        }
        /// <summary>
        /// Returns the newest rows first, limited to the requested count.
        /// </summary>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> GetTopListDesc(LotterySearchField fields)
        {
            // Returns an empty list when nothing matches.
            var list = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();

            // The statement, its parameter declaration and the parameter value are sent to
            // sp_executesql, so the row limit stays a bound parameter inside TOP (@TopSize).
            var paras = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 500, ("SELECT TOP (@TopSize) [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_SiChuan]  ORDER BY [Term] DESC")),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 15, "@TopSize int"),
                DbHelper.MakeInParam(InterfaceId, "@TopSize", DbType.Double, 4, (fields == null?30: fields.TopSize))
            };

            // Each row goes through LoadEntity, so the dynamic statement must return all nine
            // columns that LoadEntity reads.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                reader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 实体类赋值
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override KL12Info_SiChuan LoadEntity(IDataReader reader)
        {
            // Term is turned into a string and then parsed, so a DBNull term becomes an empty
            // string and Convert.ToInt64 throws a FormatException on it.
            var entity = new KL12Info_SiChuan
                             {
                                 Id = TypeConverter.ObjectToInt(reader["Id"]),
                                 Term = Convert.ToInt64(reader["Term"].ToString()),
                                 OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                                 OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                                 OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                                 OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                                 OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                                 OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                                 Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
                             };
            // The OpenCode list mirrors the five fields in order; changing a single field
            // afterwards does not update the list.
            entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
            return entity;
        }

        /// <summary>
        /// 实体类赋值
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override KL12Info_SiChuan LoadEntity(DataRow dr)
        {
            // This is the DataRow twin of the reader overload; the two must be kept in step when
            // columns change. Here Term is converted directly from the object, and Convert.ToInt64
            // throws on DBNull.
            var entity = new KL12Info_SiChuan
                             {
                                 Id = TypeConverter.ObjectToInt(dr["Id"]),
                                 Term = Convert.ToInt64(dr["Term"]),
                                 OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                 OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                 OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                 OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                                 OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                                 OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                                 Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),
                             };
            entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
            return entity;
        }
        /// <summary>
        ///走势使用
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows with Term at or below the given term, newest first: the
            // term itself if stored, then the one before it. For example, term 105 with stored
            // terms 103, 104 and 105 gives 105 then 104.
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> entities = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();
            var paras = new DbParameter[]
                            {
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, ("SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL12_SiChuan] WHERE [Term]<=@qi ORDER BY [Term] DESC")),
                                 DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                            };

            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    // Id and Addtime are not selected, so they keep their defaults on these
                    // entities.
                    var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan
                                     {
                                         Term = TypeConverter.ObjectToInt(reader["Term"]),
                                         OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                                         OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                                         OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                                         OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                                         OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                                         OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                                 
                                     };
                    entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                    entities.Add(entity);
                }
                reader.Dispose();
            }
            return entities;
        }

        /// <summary>
        /// 获取单挑数据直到最后一条
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term onward in ascending order. For example, term
            // 104 with stored terms 103 to 106 gives 104, 105 and 106.
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> entities = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();
            var paras = new DbParameter[]
            {
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, ("SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_SiChuan] WHERE [Term] >= @qi ORDER BY [Term] ASC")),
                                 DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };

            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                    };
                    entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                    entities.Add(entity);
                }
                reader.Dispose();
            }
            return entities;
        }

        #region 走势图
        /// <summary>
        /// 获取单挑数据直到最后一条
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Returns rows newest first for the trend chart, with the row limit and term window
            // chosen from the search fields.
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> list = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();

            // Read from the fields but not used in the query built below.
            var numRepeat = fields == null ? 0 : fields.NumRepeat;
            var strWhere = "";
            // Stays 0 when fields is null, which later drops TOP entirely and returns every row at
            // or after the given term.
            var recordCount = 0;

            // Only one window applies: a year wins over a term range, and the default count is
            // used only when neither is set.
            if (fields != null) //根据字段构造查询条件
            {
                // A year Y selects terms from Y*1000 to (Y+1)*1000 inclusive, since SQL BETWEEN
                // includes both ends; for example Y = 7 gives 7000 to 8000. The row cap is raised
                // to 1500.
                if (fields.Year > 0)
                {
                    strWhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // This writes into the caller's fields object, so the changed Record stays
                    // visible to the caller after the method returns.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    strWhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }
                // For example, fields with Year 0, no range and Record 0 end with recordCount 30,
                // producing TOP (30).
                recordCount = fields.Record;
            }
            var paras = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, ("SELECT " +(recordCount > 0?" top (" + recordCount + ")":"")+ " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_SiChuan] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strWhere + " ORDER BY [Term] DESC")),
                 DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            // Uses a DataTable rather than a reader, so the whole result is loaded before mapping
            // begins.
            using (var theDataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                // An empty or null result leaves the list empty.
                if (theDataTable != null && 0 < theDataTable.Rows.Count)
                {
                    foreach (DataRow theRow in theDataTable.Rows)
                    {
                        var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan
                        {
                            Term = TypeConverter.ObjectToInt(theRow["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(theRow["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(theRow["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(theRow["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(theRow["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(theRow["OpenCode5"]),

                        };
                        entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                        list.Add(entity);
                    }
                }
                theDataTable.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 走势使用
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows from the given term upward in ascending order: the term
            // itself if stored, then the next one. For example, term 104 with stored terms 103 to
            // 106 gives 104 then 105.
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> entities = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();
                var paras = new DbParameter[]
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, ("SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_SiChuan] WHERE [Term]>=@qi  ORDER BY [Term] ASC")),
                     DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };

                using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
               {
                while (reader.Read())
                {
                    var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                    entities.Add(entity);
                }
                reader.Dispose();
            }
            return entities;
        }
        /// <summary>
        /// Despite its name, this selects the draws of a single calendar day, the day of
        /// SearchTime, in ascending term order.
        /// </summary>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> ToListByYear(DateTime SearchTime)
        {
            // Time of day is dropped, so a SearchTime of 14:30 on some day gives that day's
            // midnight.
            var searchTime = SearchTime.Date;
            // For the same 14:30 input this gives the next day's midnight; AddDays before .Date
            // yields the same result as after it.
            var lastTime = SearchTime.AddDays(1).Date;
            var strSql =
                "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] " +
                "FROM [GP_KL12_SiChuan] WHERE [OpenTime]>@SearchTime AND [Opentime]<@LastTime" +
                " ORDER BY [Term] asc";
            var paras = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@SearchTime", DbType.Currency, 8, searchTime),
                DbHelper.MakeInParam(InterfaceId, "@LastTime", DbType.Currency, 8, lastTime)
            };
            // Returns an empty list, never null, when no draws fall in the window.
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> list = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();
            using (var theDataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, paras))
            {
                if (theDataTable != null && 0 < theDataTable.Rows.Count)
                {
                    foreach (DataRow theRow in theDataTable.Rows)
                    {
                        // Id and Addtime are selected but not copied into these entities.
                        var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan
                                      {
                                          Term = TypeConverter.ObjectToInt(theRow["Term"]),
                                          OpenCode1 = TypeConverter.ObjectToInt(theRow["OpenCode1"]),
                                          OpenCode2 = TypeConverter.ObjectToInt(theRow["OpenCode2"]),
                                          OpenCode3 = TypeConverter.ObjectToInt(theRow["OpenCode3"]),
                                          OpenCode4 = TypeConverter.ObjectToInt(theRow["OpenCode4"]),
                                          OpenCode5 = TypeConverter.ObjectToInt(theRow["OpenCode5"]),
                                          OpenTime = TypeConverter.ObjectToDateTime(theRow["OpenTime"])
                                      };
                        entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                        list.Add(entity);
                    }
                }
                theDataTable.Dispose();
            }
            return list;
        }




        /// <summary>
        /// 按日期获取开奖信息
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> GetListByDate(DateTime Date)
        {
            // Selects the draws whose OpenTime falls on the given date, in ascending term order.
            var searchTime = Date.Date;
            // The upper bound is one second before the next midnight, so for any input time the
            // window runs from 00:00:00 to 23:59:59 of that day.
            var lastTime = Date.Date.AddDays(1).AddSeconds(-1);
            var strSql =
                "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] " +
                "FROM [GP_KL12_SiChuan] WHERE [OpenTime]>=@SearchTime AND [Opentime]<=@LastTime" +
                " ORDER BY [Term] asc";
            var paras = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@SearchTime", DbType.Currency, 8, searchTime),
                DbHelper.MakeInParam(InterfaceId, "@LastTime", DbType.Currency, 8, lastTime)
            };
            IList<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan> list = new List<Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan>();
            using (var theDataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, paras))
            {
                if (theDataTable != null && 0 < theDataTable.Rows.Count)
                {
                    foreach (DataRow theRow in theDataTable.Rows)
                    {
                        // Unlike ToListByYear, this mapping also fills Id; Addtime is still left
                        // at its default.
                        var entity = new Lottery.Entity.Lottery.Frequency.KL12Info_SiChuan
                                      {
                                          Id = TypeConverter.ObjectToInt(theRow["Id"]),
                                          Term = TypeConverter.ObjectToInt(theRow["Term"]),
                                          OpenCode1 = TypeConverter.ObjectToInt(theRow["OpenCode1"]),
                                          OpenCode2 = TypeConverter.ObjectToInt(theRow["OpenCode2"]),
                                          OpenCode3 = TypeConverter.ObjectToInt(theRow["OpenCode3"]),
                                          OpenCode4 = TypeConverter.ObjectToInt(theRow["OpenCode4"]),
                                          OpenCode5 = TypeConverter.ObjectToInt(theRow["OpenCode5"]),
                                          OpenTime = TypeConverter.ObjectToDateTime(theRow["Opentime"])
                                      };
                        // The OpenCode list again follows the five fields in order, just like
                        // every other mapping in this class.
                        entity.OpenCode = new List<int>()
                        {
                            entity.OpenCode1,entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5
                        };
                        list.Add(entity);
                    }
                }
                theDataTable.Dispose();
            }
            return list;
        }
        #endregion
    }
}
