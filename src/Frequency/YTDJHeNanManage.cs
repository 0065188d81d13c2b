/*
 * A data-access repository for the GP_KY481_HeNan table, whose rows hold a term number, four open
 * codes, an open time and an add time. Saving goes through the stored procedure
 * ugp_KY481_HeNan_save, while deletes and simple reads run plain SQL text. The trend queries send
 * their SQL through dbo.sp_executesql with three parameters: the statement, the declaration "@qi
 * int", and the term value bound to @qi. Every DbHelper call takes the InterfaceId handed to the
 * base constructor. Each read builds YTDJInfo_HeNan objects, and most also fill the OpenCode list
 * from the four codes in order 1 to 4.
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
    /// 易天地交彩－河南刮刮乐信息表 数据访问
    /// </summary>
    public class YTDJHeNanManage : Repository<YTDJInfo_HeNan>, IYTDJHeNanService
    {
        /// <summary>
        /// 我的封装
        /// </summary>
        /// <param name="interfaceId">接口编号</param>
        public YTDJHeNanManage(string interfaceId) : base(interfaceId) { }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">彩种数据表实体</param>
        public override bool Save(YTDJInfo_HeNan entity)
        {
            // Builds the seven input parameters the save procedure expects; Term is passed as a
            // string of at most 8 characters and the other values with their given sizes.
            DbParameter[] parms =
		        {
		            DbHelper.MakeInParam(InterfaceId, "@Term",  DbType.AnsiString, 8, entity.Term),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1",DbType.Double, 4, entity.OpenCode1),
                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2",DbType.Double, 4, entity.OpenCode2),
					DbHelper.MakeInParam(InterfaceId, "@OpenCode3",DbType.Double, 4, entity.OpenCode3),
					DbHelper.MakeInParam(InterfaceId, "@OpenCode4",DbType.Double, 4, entity.OpenCode4),
					DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency,8, entity.OpenTime),
		            DbHelper.MakeInParam(InterfaceId, "@Addtime",  DbType.Currency, 8, entity.Addtime)
		        };

            // ExecuteScalar yields the first value the procedure returns; the save counts as
            // successful only when that value converts to an integer greater than zero.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KY481_HeNan_save", parms)) > 0;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id">Id</param>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            DbParameter[] parms =
		    {
		        DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
		    };
            // string.Format with no placeholders returns the text unchanged, so the only input to
            // the statement is the bound @Id parameter.
            strSql = string.Format("DELETE GP_KY481_HeNan WHERE Id = @Id");
            // ExecuteNonQuery reports the number of affected rows, so an Id that matches no row
            // gives 0 and the method returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }
        /// <summary>
        /// 获得
        /// </summary>
        /// <param name="key">Id</param>
        public override YTDJInfo_HeNan Get<TKey>(TKey key)
        {
            // Stays null when no row has the given Id, so callers must handle a null result.
            YTDJInfo_HeNan objModel = null;
            DbParameter[] parms =
		    {
		        DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double, 4, key)
		    };
            const string strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] WHERE [Id]= @Id";
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, parms))
            {
                // Only one row is read, which matches the TOP 1 in the query.
                if (reader.Read())
                {
                    // The IDataReader overload of LoadEntity fills every column, including Id and
                    // Addtime, and reads Term as Int64.
                    objModel = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return objModel;
        }
        /// <summary>
        /// 获得信息数据列表
        /// </summary>
        /// <returns>信息数据列表</returns>
        public override IList<YTDJInfo_HeNan> ToList()
        {
            // The list is created up front, so an empty table yields an empty list rather than
            // null.
            IList<YTDJInfo_HeNan> objModels = new List<YTDJInfo_HeNan>();
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] ORDER BY [Term] asc"))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Unlike LoadEntity, this mapping does not read Id or Addtime, so those
                        // members keep the entity's initial values.
                        var model = new YTDJInfo_HeNan
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                        };
                        // The OpenCode list repeats the four codes in positional order, so index 0
                        // is OpenCode1 and index 3 is OpenCode4.
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                        objModels.Add(model);
                    }
                }
                dt.Dispose();
            }
            return objModels;
        }
        /// <summary>
        /// 加载实体(供私有方法调用)
        /// </summary>
        protected override YTDJInfo_HeNan LoadEntity(DataRow dr)
        {
            // Maps a DataRow. Convert.ToInt64 throws on a DBNull Term, while the two time columns
            // fall back to DateTime.MinValue when they cannot be converted. The OpenCode list is
            // left unset.
            var model = new YTDJInfo_HeNan
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = Convert.ToInt64(dr["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            return model;
        }
        /// <summary>
        /// 实例化实体类(用于获取list)
        /// </summary>
        protected override YTDJInfo_HeNan LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, applied to the current reader row; Get uses
            // it. The OpenCode list is not filled here either.
            var model = new YTDJInfo_HeNan
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
            };
            return model;
        }

        #region IYTDJHeNanService 成员
        /// <summary>
        /// Returns only the newest term and its two timestamps, with no open codes, or null when
        /// the table is empty.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode model = null;
            // Ordering by Term DESC with TOP 1 picks the highest term number, regardless of when
            // the row was added.
            const string strSql = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] ORDER BY [Term] DESC";
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql))
            {
                if (reader.Read())
                {
                    model = new LotteryOpenCode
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
        /// Returns at most two rows with Term less than or equal to term, newest first. With stored
        /// terms 98, 99 and 100, a term of 100 gives 100 then 99. If 100 were missing, it would
        /// give 99 then 98.
        /// </summary>
        public IList<YTDJInfo_HeNan> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<YTDJInfo_HeNan> models = new List<YTDJInfo_HeNan>();
            DbParameter[] parms =
		    {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenTime] FROM [GP_KY481_HeNan] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
		        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10 ,"@qi int"),
		        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
		    };
            // sp_executesql runs the statement text with @qi declared as int and bound to the
            // supplied term.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    YTDJInfo_HeNan model = new YTDJInfo_HeNan
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                    models.Add(model);
                }
                reader.Dispose();
            }
            return models;
        }

        /// <summary>
        /// Returns every row from term onward in ascending order, with no row limit and no
        /// OpenTime.
        /// </summary>
        public IList<YTDJInfo_HeNan> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<YTDJInfo_HeNan> models = new List<YTDJInfo_HeNan>();
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4] FROM [GP_KY481_HeNan] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10 ,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    // Only Term and the four codes are mapped, so OpenTime, Addtime and Id keep
                    // their initial values.
                    YTDJInfo_HeNan model = new YTDJInfo_HeNan
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"])
                    };
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                    models.Add(model);
                }
                reader.Dispose();
            }
            return models;
        }

        /// <summary>
        /// Builds a trend list filtered by term, by optional year or range, and by a row cap taken
        /// from fields. When fields is null, record stays 0 and no TOP clause is added. This
        /// overload returns rows in descending order, unlike the ascending LotterySearchField
        /// overload.
        /// </summary>
        public IList<YTDJInfo_HeNan> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<YTDJInfo_HeNan> models = new List<YTDJInfo_HeNan>();
            // Reads NumRepeat, treating a null fields as 0.
            int NumRepeat = (fields == null ? 0 : fields.NumRepeat);
            string strWhre = "";
            int record = 0;
            // The branches are checked in order: year first, then an explicit start and end range,
            // then a default row count. Each branch writes back to fields.Record, so the caller's
            // object is changed.
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Term is treated as the year times 1000 plus a sequence. For example, Year
                    // 2023 adds "Term between 2023000 and 2024000", and BETWEEN includes both
                    // ends.
                    strWhre += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Year and range searches cap the result at 1500 rows, overriding any Record
                    // the caller set.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    strWhre += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // A caller's non-zero Record is kept as given; only a Record of 0 becomes the
                    // default of 30 rows.
                    fields.Record = 30;
                }
                record = fields.Record;
            }
            string strTop = "";
            // With record 30 the statement begins "SELECT top (30)"; with record 0 every matching
            // row is returned.
            if (record > 0)
                strTop = " top (" + record.ToString() + ")";
            // The year and range values are integers turned into text, so only digits join the
            // SQL. Ordering by Term DESC makes TOP keep the newest terms, and OpenCode1 > -1 drops
            // rows whose first code is below zero.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000,"SELECT " + strTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4] FROM [GP_KY481_HeNan] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strWhre + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10 ,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };
            // Loads the rows into a DataTable instead of streaming them through a reader.
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        YTDJInfo_HeNan model = new YTDJInfo_HeNan
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        };
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                        models.Add(model);
                    }
                }
                dt.Dispose();
            }
            return models;
        }

        /// <summary>
        /// Returns at most two rows at or after term, ascending. With stored terms 99, 100 and 101,
        /// a term of 100 gives 100 then 101, so callers see the given term and the next one.
        /// </summary>
        public IList<YTDJInfo_HeNan> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<YTDJInfo_HeNan> models = new List<YTDJInfo_HeNan>();
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4] FROM [GP_KY481_HeNan] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10 ,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };

            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    YTDJInfo_HeNan model = new YTDJInfo_HeNan
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"])
                    };
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                    models.Add(model);
                }
                reader.Dispose();
            }
            return models;
        }
        #endregion

        #region 走势图
        /// <summary>
        /// Selects rows whose OpenTime falls within the calendar day of SearchTime. For a
        /// SearchTime of 15:40, st is 00:00 that day and et is 00:00 the next day. Both comparisons
        /// are strict, so a row stamped exactly at st is excluded.
        /// </summary>
        public IList<YTDJInfo_HeNan> ToListByYear(DateTime SearchTime)
        {
            DateTime st = SearchTime.Date;
            DateTime et = SearchTime.AddDays(1).Date;
            string strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenTime] FROM [GP_KY481_HeNan] WHERE [OpenTime]>@st AND [Opentime]<@et ORDER BY [Term] asc";
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@st", DbType.DateTime, 8, st),
                DbHelper.MakeInParam(InterfaceId, "@et", DbType.DateTime, 8, et)
            };
            IList<YTDJInfo_HeNan> objModels = new List<YTDJInfo_HeNan>();
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The column is read as "Opentime"; DataRow lookups by name ignore case
                        // when no two columns differ only by case, so this finds OpenTime.
                        var model = new YTDJInfo_HeNan
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                        objModels.Add(model);
                    }
                }
                dt.Dispose();
            }
            return objModels;
        }

        /// <summary>
        /// Covers the whole calendar day of Date with inclusive bounds from 00:00:00 to 23:59:59. A
        /// row stamped exactly at midnight is included, unlike in ToListByYear. A row after
        /// 23:59:59, for example at 23:59:59.5, is excluded.
        /// </summary>
        public IList<YTDJInfo_HeNan> GetListByDate(DateTime Date)
        {
            DateTime st = Date.Date;
            // Adding one day and then subtracting one second gives the last whole second of the
            // same day.
            DateTime et = Date.Date.AddDays(1).AddSeconds(-1);
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] WHERE [OpenTime]>=@st AND [Opentime]<=@et ORDER BY [Term] asc";
            DbParameter[] parms =
            {
                DbHelper.MakeInParam(InterfaceId, "@st", DbType.DateTime, 8, st),
                DbHelper.MakeInParam(InterfaceId, "@et", DbType.DateTime, 8, et)
            };
            IList<YTDJInfo_HeNan> objModels = new List<YTDJInfo_HeNan>();
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id is mapped here, while Addtime is selected but not read.
                        var model = new YTDJInfo_HeNan
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // Fills OpenCode in code order, as the other list methods do.
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3, model.OpenCode4 };
                        objModels.Add(model);
                    }
                }
                dt.Dispose();
            }
            return objModels;
        }
        #endregion
    }
}
