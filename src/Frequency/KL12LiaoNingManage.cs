/*
 * Reads and writes draw records in the GP_KL12_LiaoNing table, where each row holds a term number,
 * five open codes, an open time and an add time. Inserts go through the stored procedure
 * ugp_KL12_LiaoNing_save. Deletes, single lookups and day-range lists use plain SQL text. The
 * trend and omission lists pass their SELECT text and a parameter declaration to
 * dbo.sp_executesql. Every reader turns the five code columns into OpenCode1 to OpenCode5 and also
 * builds the OpenCode list from them in that order. The two LoadEntity overloads map all nine
 * columns, while the list methods map only the columns their query selects and leave the other
 * properties at their defaults.
 */
using Lottery.Common;
using Lottery.Entity.Lottery.LotterySearchField;
using System;
using Lottery.Entity;
using System.Collections.Generic;
using System.Data;
using Lottery.Entity.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 开奖记录数据访问类
    /// </summary>
    public class KL12LiaoNingManage : Repository<KL12Info_LiaoNing>, Interface.Infrastructure.Lottery.Frequency.IKL12LiaoNingService
    {
        /// <summary>
        ///  构造
        /// </summary>
        /// <param name="interfaceId"></param>
        public KL12LiaoNingManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends Term, the five codes, OpenTime and Addtime to the save procedure. Id is not sent,
        /// so the procedure works without the row key. The result is true only when the scalar it
        /// returns, converted to int, is greater than zero.
        /// </summary>
        public override bool Save(KL12Info_LiaoNing entity)
        {
            // The names, types and sizes in this array are what the procedure receives, so they
            // must stay in step with the procedure's parameter list whenever the table changes.
            var param = new System.Data.Common.DbParameter[]{
				 DbHelper.MakeInParam(InterfaceId, "@Term",DbType.AnsiString,8,entity.Term),
					 DbHelper.MakeInParam(InterfaceId, "@OpenCode1",DbType.Double,4,entity.OpenCode1),
					 DbHelper.MakeInParam(InterfaceId, "@OpenCode2",DbType.Double,4,entity.OpenCode2),
					 DbHelper.MakeInParam(InterfaceId, "@OpenCode3",DbType.Double,4,entity.OpenCode3),
					 DbHelper.MakeInParam(InterfaceId, "@OpenCode4",DbType.Double,4,entity.OpenCode4),
					 DbHelper.MakeInParam(InterfaceId, "@OpenCode5",DbType.Double,4,entity.OpenCode5),
					 DbHelper.MakeInParam(InterfaceId, "@OpenTime",DbType.Currency,8,entity.OpenTime),
					 DbHelper.MakeInParam(InterfaceId, "@Addtime",DbType.Currency,8,entity.Addtime)
									     };
            // ExecuteScalar reads only the first column of the first row the procedure returns, so
            // any success flag or new key must come back in that position.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KL12_LiaoNing_save", param)) > 0;
        }

        /// <summary>
        /// Removes the row whose Id matches. The affected-row count from ExecuteNonQuery becomes
        /// the result, so an Id with no row gives false instead of an error.
        /// </summary>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            var param = new System.Data.Common.DbParameter[]{
					 DbHelper.MakeInParam(InterfaceId, "@Id",DbType.Double,4,Id)
									     };
            // string.Format has no arguments here, so the text is used as written, and the Id
            // reaches the server only as the @Id parameter.
            strSql = string.Format("DELETE GP_KL12_LiaoNing WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, param)) > 0;
        }

        public override KL12Info_LiaoNing Get<TKey>(TKey key)
        {
            KL12Info_LiaoNing entity = null;
            var param = new System.Data.Common.DbParameter[]{
					 DbHelper.MakeInParam(InterfaceId, "@Id",DbType.Double,4,key)
									     };

            string strSql = @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_LiaoNing] WHERE [Id]= @Id";

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, param))
            {
                // A single Read is enough because the query asks for TOP 1, and an empty reader
                // leaves entity null.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);

                }
                reader.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// Loads the whole table ordered by Term ascending, with no row limit. Only Term, OpenTime
        /// and the five codes are mapped, so Id and Addtime keep their defaults on every returned
        /// entity.
        /// </summary>
        public override IList<KL12Info_LiaoNing> ToList()
        {

            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_LiaoNing] ORDER BY [Term] asc";

            // This overload runs the text as a plain query with no parameters, because the
            // statement contains no placeholders.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                // A null or empty table leaves the list empty, so callers get an empty list, never
                // null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KL12Info_LiaoNing entity = new KL12Info_LiaoNing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"]),
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        // OpenCode holds the five codes in column order, so OpenCode[0] is always
                        // OpenCode1. For example, columns 3, 7, 1, 12, 5 give the list [3, 7, 1,
                        // 12, 5].
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }

        /// <summary>
        /// Returns Term, OpenTime and Addtime of the row with the highest Term, or null when the
        /// table has no rows. Dates that ObjectToDateTime cannot convert fall back to the
        /// DateTime.MinValue passed as its default.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode model = null;

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, System.Data.CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL12_LiaoNing] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    // Term goes through Convert.ToInt64 here, while the dates use TypeConverter
                    // with a fallback value.
                    model = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
                    };
                }
                reader.Close();
            }
            return model;

        }
        /// <summary>
        /// 获得开奖列表 从大到小
        /// </summary>
        /// <param name="fields">查询字段</param>
        /// <returns></returns>
        public IList<KL12Info_LiaoNing> GetTopListDesc(LotterySearchField fields)
        {
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();
            // A null fields object gives 30 rows. Otherwise fields.TopSize is used as it stands,
            // so a TopSize of 0 produces TOP (0), which returns no rows.
            int topSize = fields == null ? 30 : fields.TopSize;
            // sp_executesql takes the statement text, then a declaration string naming each
            // placeholder, then the value for each placeholder. "@TopSize int" is what lets TOP
            // (@TopSize) bind to the third parameter, so a renamed placeholder must be changed in
            // all three places.
            var paras = new System.Data.Common.DbParameter[]{
				     DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,500,"SELECT TOP (@TopSize) [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_LiaoNing]  ORDER BY [Term] DESC"),
					 DbHelper.MakeInParam(InterfaceId, "@params",DbType.Int64,15,"@TopSize int"),
                     DbHelper.MakeInParam(InterfaceId, "@TopSize",DbType.Double,4,topSize)
									     };
            // The command type is StoredProcedure because the call goes to the system procedure
            // dbo.sp_executesql, which runs the parameterised SELECT above.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    // Rows arrive highest Term first, so entityList[0] is the latest draw.
                    entityList.Add(LoadEntity(reader));
                }
                reader.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// 实体类转换
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override KL12Info_LiaoNing LoadEntity(IDataReader reader)
        {
            // Maps every selected column of the current reader row. Term is read through its
            // string form and Convert.ToInt64, and dates that cannot be converted become
            // DateTime.MinValue. Get and GetTopListDesc depend on this, so their SELECT lists must
            // keep all nine columns.
            KL12Info_LiaoNing entity = new KL12Info_LiaoNing
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"].ToString()),

                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),

            };
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            // Built after the five single properties are set, so the list holds their converted
            // values in column order.
            entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
            return entity;
        }
        /// <summary>
        /// Does the same mapping as the reader overload for a DataRow. Term is converted from the
        /// raw cell here instead of from its string form.
        /// </summary>
        protected override KL12Info_LiaoNing LoadEntity(DataRow dr)
        {

            KL12Info_LiaoNing entity = new KL12Info_LiaoNing()
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = Convert.ToInt64(dr["Term"]),

                OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
            return entity;
        }


        /// <summary>
        /// 走势图列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<KL12Info_LiaoNing> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows with Term at or below the given term, newest first. When
            // that term exists, element 0 is that draw and element 1 is the draw before it. Id and
            // Addtime are not selected.
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();

            // "@qi int" declares the placeholder for sp_executesql. The third parameter supplies
            // its value, so the term must fit the declared int type when the server binds it.
            var paras = new System.Data.Common.DbParameter[]{
				     DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL12_LiaoNing] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
					 DbHelper.MakeInParam(InterfaceId, "@params",DbType.Int64,10,"@qi int"),
                     DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4,term)
									     };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    // Only the columns in this SELECT are mapped. Addtime and Id stay at their
                    // defaults.
                    var entity = new KL12Info_LiaoNing
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"]),
                    };
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    entityList.Add(entity);
                }
                reader.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// 统计遗漏
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<KL12Info_LiaoNing> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term onward in ascending Term order, with no row
            // limit. OpenTime, Addtime and Id are not selected and stay at their defaults.
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();

            // The statement has no TOP, so the result grows with the number of terms after the
            // starting one.
            var paras = new System.Data.Common.DbParameter[]{
				     DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_LiaoNing] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
					 DbHelper.MakeInParam(InterfaceId, "@params",DbType.Int64,10,"@qi int"),
                     DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4,term)
									     };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    var entity = new KL12Info_LiaoNing
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                    };
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    entityList.Add(entity);
                }
                reader.Dispose();
            }
            return entityList;


        }
        /// <summary>
        /// 统计遗漏
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<KL12Info_LiaoNing> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds the SELECT text from fields and then runs it through sp_executesql, returning
            // rows with Term at or above the given term, newest first. The row limit and any term
            // range come from fields, and the chosen limit is written back into fields.Record.
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();
            var numAppear = fields == null ? 0 : fields.NumRepeat;
            var condition = string.Empty;
            // With fields null, rows stays 0, so no TOP clause is added and every row from the
            // term onward is returned.
            int rows = 0;
            if (fields != null)
            {
                // The year filter takes precedence. StartTerm and EndTerm apply only when Year is
                // 0 or less, and the Record default applies only when neither range is given.
                if (fields.Year > 0)
                {
                    // The year filter assumes terms are the year times 1000 plus a sequence
                    // number. For example, Year 2015 gives "Term between 2015000 and 2016000", and
                    // both ends are inclusive. The bounds are concatenated into the statement
                    // text, so condition never adds new sp_executesql parameters.
                    condition += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    // This writes to the caller's object, so after the call fields.Record reads
                    // 1500 whatever the caller set.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both StartTerm and EndTerm must be positive. If only one is set, the code
                    // falls through to the Record branch, and no term range is applied.
                    condition += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // Only a zero Record is replaced with 30. Any other value, including a
                    // negative one, is kept, and since rows then fails the greater-than-zero
                    // check, no TOP clause is added.
                    fields.Record = 30;
                }
                // By this point rows equals fields.Record after any of the overrides above.
                rows = fields.Record;
            }
            var sqlTop = "";
            // For example, rows 30 gives the fragment " top (30)", so the statement starts "SELECT
            // top (30) [Term]...". When rows is 0, the fragment stays empty.
            if (rows > 0)
                sqlTop = " top (" + rows + ")";


            // For example, Year 2015 with term 2015001 gives "WHERE OpenCode1 > -1 and [Term]>=@qi
            // and Term between 2015000 and 2016000 ORDER BY [Term] DESC" under top (1500). Only
            // @qi is bound. Rows with OpenCode1 of -1 or less are excluded, and ordering by Term
            // DESC means TOP keeps the newest terms in the range.
            var paras = new System.Data.Common.DbParameter[]{
				     DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,2000,"SELECT " + sqlTop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_LiaoNing] WHERE  OpenCode1 > -1 and [Term]>=@qi " + condition + " ORDER BY [Term] DESC"),
					 DbHelper.MakeInParam(InterfaceId, "@params",DbType.Int64,10,"@qi int"),
                     DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4,term)
									     };
            // The results are read into a DataTable instead of a reader. An empty result gives an
            // empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var entity = new KL12Info_LiaoNing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// 走势图列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<KL12Info_LiaoNing> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows with Term at or above the given term, oldest first. When
            // that term exists, element 0 is that draw and element 1 is the next draw. OpenTime is
            // not selected.
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();

            // This mirrors ToListForTrend with the comparison and the sort reversed, so the two
            // methods give the neighbours on either side of a term.
            var paras = new System.Data.Common.DbParameter[]{
				     DbHelper.MakeInParam(InterfaceId, "@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_KL12_LiaoNing] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
					 DbHelper.MakeInParam(InterfaceId, "@params",DbType.Int64,10,"@qi int"),
                     DbHelper.MakeInParam(InterfaceId, "@qi",DbType.Double,4,term)
									     };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (reader.Read())
                {
                    var entity = new KL12Info_LiaoNing
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                    };
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    entityList.Add(entity);
                }
                reader.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// Selects the draws within the calendar day that contains SearchTime, in ascending Term
        /// order. Only Term, OpenTime and the five codes are mapped.
        /// </summary>
        public IList<KL12Info_LiaoNing> ToListByYear(DateTime SearchTime)
        {
            // For example, a SearchTime of 14:30 on some day gives fromTime as 00:00 that day and
            // endTime as 00:00 the next day. The time of day in SearchTime never changes the
            // window.
            var fromTime = SearchTime.Date;
            var endTime = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw opened exactly at midnight at the start of the day
            // is not returned by this method, while GetListByDate includes it.
            var strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_KL12_LiaoNing] WHERE [OpenTime]>@FromTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            var param = new System.Data.Common.DbParameter[]{
					 DbHelper.MakeInParam(InterfaceId, "@FromTime",DbType.DateTime,8,fromTime),
					 DbHelper.MakeInParam(InterfaceId, "@EndTime",DbType.DateTime,8,endTime)
									     };
            // dr["Opentime"] below finds the OpenTime column because a DataTable falls back to a
            // case-insensitive name match when no column matches exactly.
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, param))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KL12Info_LiaoNing entity = new KL12Info_LiaoNing
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// 获取某天的数据记录
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<KL12Info_LiaoNing> GetListByDate(DateTime Date)
        {
            // Returns all columns except Addtime for the draws on the calendar day of Date, in
            // ascending Term order. Unlike ToListByYear, this method also fills Id.
            var fromTime = Date.Date;
            // The upper bound is 23:59:59 of the same day, and both bounds are inclusive. For
            // example, a Date of 14:30 gives 00:00:00 through 23:59:59, and a draw with a
            // fractional second after 23:59:59 falls outside the window.
            var endTime = Date.Date.AddDays(1).AddSeconds(-1);
            // Addtime is selected here but never mapped onto the entity in the loop below.
            var strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_KL12_LiaoNing] WHERE [OpenTime]>=@FromTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            var param = new System.Data.Common.DbParameter[]{
					 DbHelper.MakeInParam(InterfaceId, "@FromTime",DbType.DateTime,8,fromTime),
					 DbHelper.MakeInParam(InterfaceId, "@EndTime",DbType.DateTime,8,endTime)
									     };
            IList<KL12Info_LiaoNing> entityList = new List<KL12Info_LiaoNing>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, param))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id comes from the Id column, and Term and the codes are converted
                        // through TypeConverter.ObjectToInt.
                        KL12Info_LiaoNing entity = new KL12Info_LiaoNing
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }
    }
}
