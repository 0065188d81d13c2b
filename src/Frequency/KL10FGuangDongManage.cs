/*
 * Reads and writes Guangdong KL10F draw rows in the GP_KL10F_GuangDong table through DbHelper,
 * always on the connection named by the InterfaceId that the constructor hands to Repository.
 * Saving goes through the ugp_KL10F_GuangDong_save stored procedure, and deleting goes through a
 * parameterized DELETE on Id. Reads use either plain text queries or a SELECT passed with its
 * parameter declaration to dbo.sp_executesql. Get fills its entity with LoadEntity, while every
 * list method maps a subset of columns inline and also fills OpenCode with the eight codes. The
 * methods share no state besides InterfaceId, so they may be called in any order.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 快乐十分广东数据访问类
    /// </summary>
    public class   KL10FGuangDongManage : Repository<KL10FInfo_GuangDong>, IKL10FGuangDongService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId"></param>
        public KL10FGuangDongManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends the term, the eight codes and both timestamps to the save procedure, and returns
        /// true only when its scalar result, converted by TypeConverter.ObjectToInt, is greater
        /// than zero. Id is not sent, so a caller cannot pick which row the procedure affects by
        /// setting entity.Id.
        /// </summary>
        public override bool Save(KL10FInfo_GuangDong entity)
        {
            DbParameter[] parameters = new DbParameter[] {
			    DbHelper.MakeInParam(InterfaceId,	"@Term",        	DbType.AnsiString,   8,   entity.Term),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode1",        	DbType.Double,   4,   entity.OpenCode1),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode2",        	DbType.Double,   4,   entity.OpenCode2),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode3",        	DbType.Double,   4,   entity.OpenCode3),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode4",        	DbType.Double,   4,   entity.OpenCode4),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode5",        	DbType.Double,   4,   entity.OpenCode5),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode6",        	DbType.Double,   4,   entity.OpenCode6),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode7",        	DbType.Double,   4,   entity.OpenCode7),
						DbHelper.MakeInParam(InterfaceId,	"@OpenCode8",        	DbType.Double,   4,   entity.OpenCode8),
						DbHelper.MakeInParam(InterfaceId,	"@OpenTime",        	DbType.Currency,   8,   entity.OpenTime),
						DbHelper.MakeInParam(InterfaceId,	"@Addtime",        	DbType.Currency,   8,   entity.Addtime),
			         };
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, @"ugp_KL10F_GuangDong_save", parameters)) > 0;
        }

        /// <summary>
        /// Removes the row whose Id column equals Id. The result of ExecuteNonQuery is treated as
        /// an affected-row count, so an Id that matches no row returns false rather than throwing.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sqlString = string.Empty;
            DbParameter[] parameters = new DbParameter[] {
			    DbHelper.MakeInParam(InterfaceId,	"@Id",  DbType.Double, 4,   Id),
			};
			// String.Format has no placeholders here and returns the text unchanged; the Id value
			// reaches the statement only through the @Id parameter.
			sqlString = String.Format(@"DELETE GP_KL10F_GuangDong WHERE Id = @Id");

            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlString, parameters)) > 0;
        }

        public override KL10FInfo_GuangDong Get<TKey>(TKey key)
        {
            KL10FInfo_GuangDong entity = null;
            DbParameter[] parameters = new DbParameter[] {
			    DbHelper.MakeInParam(InterfaceId,	"@Id",DbType.Double, 4,   key),
			};
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_GuangDong] WHERE [Id]= @Id", parameters))
            {
                // Only the first row is read; when the reader is empty, entity stays null.
                if (dataReader.Read())
                {
                    // LoadEntity fills Id, Term, the eight codes and both times but does not build
                    // the OpenCode list, unlike the list methods below.
                    entity = LoadEntity(dataReader);
                }
                dataReader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Returns every row in ascending Term order. Only Term and the eight codes are mapped, so
        /// Id, OpenTime and Addtime keep whatever defaults a new KL10FInfo_GuangDong has.
        /// </summary>
        public override IList<KL10FInfo_GuangDong> ToList()
        {
            IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();
            using (DataTable dataTable = DbHelper.ExecuteDatatable(InterfaceId, @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_GuangDong] ORDER BY [Term] asc"))
            {
                // A null or empty table yields an empty list, never null.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
                        {
                            Term=TypeConverter.ObjectToInt(dr["Term"]),
						 OpenCode1=TypeConverter.ObjectToInt(dr["OpenCode1"]),
						 OpenCode2=TypeConverter.ObjectToInt(dr["OpenCode2"]),
						 OpenCode3=TypeConverter.ObjectToInt(dr["OpenCode3"]),
						 OpenCode4=TypeConverter.ObjectToInt(dr["OpenCode4"]),
						 OpenCode5=TypeConverter.ObjectToInt(dr["OpenCode5"]),
						 OpenCode6=TypeConverter.ObjectToInt(dr["OpenCode6"]),
						 OpenCode7=TypeConverter.ObjectToInt(dr["OpenCode7"]),
						 OpenCode8=TypeConverter.ObjectToInt(dr["OpenCode8"]),

                        };
                        // OpenCode keeps the columns in their order: if the row holds 5, 12, 3,
                        // 18, 7, 1, 20, 9, the list is [5, 12, 3, 18, 7, 1, 20, 9]. The same list
                        // is built in every list method below.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        entityList.Add(entity);
                    }
                }
                dataTable.Dispose();
            }
            return entityList;
        }

        /// <summary>
        /// Maps a DataRow onto a full entity. Term goes through Convert.ToInt64 rather than
        /// TypeConverter, so a DBNull Term throws InvalidCastException instead of becoming a
        /// default. Both times are read with DateTime.MinValue given as the fallback.
        /// </summary>
        protected override KL10FInfo_GuangDong LoadEntity(DataRow dr)
        {
            KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
            entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
            entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// Reader twin of the DataRow overload, with the same columns and fallbacks. The reader
        /// must already sit on a row, meaning Read has returned true, as Get ensures.
        /// </summary>
        protected override KL10FInfo_GuangDong LoadEntity(IDataReader reader)
        {
            KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            entity.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
            entity.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
            entity.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// Returns only the term and the two times of the row with the highest Term, or null when
        /// the table is empty. The codes are not read.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL10F_GuangDong] ORDER BY [Term] DESC"))
            {
                if (dataReader.Read())
                {
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(dataReader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dataReader["Addtime"], DateTime.MinValue)
                    };
                }
                dataReader.Close();
            }
            return entity;
        }

        /// <summary>
        /// Returns at most two draws with Term at or below term, newest first. For example, with
        /// terms 98, 99 and 101 stored, term 100 gives [99, 98], and term 99 gives [99, 98]. The
        /// requested term itself comes first when it exists.
        /// </summary>
        public IList<KL10FInfo_GuangDong> ToListForTrend(long term, LotterySearchField fields)
        {
			IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();

            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,	"@statement",        	DbType.Int64,   200,   "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_GuangDong] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,	"@params",        	DbType.Int64,   10,   "@qi int"),
                DbHelper.MakeInParam(InterfaceId,	"@qi",    		DbType.Double,	4,	term)};

            // dbo.sp_executesql runs the text in @statement with the parameter list declared in
            // @params, so term is bound to @qi as a value and is not spliced into the SQL.
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, @"dbo.sp_executesql", parameters))
			{
				while (dataReader.Read())
				{
                    KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
					{
						Term = TypeConverter.ObjectToInt(dataReader["Term"]),
						OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
						OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
						OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
						OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
						OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
						OpenCode6 = TypeConverter.ObjectToInt(dataReader["OpenCode6"]),
						OpenCode7 = TypeConverter.ObjectToInt(dataReader["OpenCode7"]),
						OpenCode8 = TypeConverter.ObjectToInt(dataReader["OpenCode8"]),
						OpenTime = TypeConverter.ObjectToDateTime(dataReader["OpenTime"])
					};
					entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
					entityList.Add(entity);
				}
				dataReader.Dispose();
			}
            return entityList;
        }

        /// <summary>
        /// Returns every draw with Term at or above term, oldest first, with no row limit. For
        /// example, with terms 98 to 101 stored, term 99 gives [99, 100, 101]. OpenTime is not
        /// selected, so it keeps its default.
        /// </summary>
        public IList<KL10FInfo_GuangDong> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();

            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,	"@statement",        	DbType.Int64,   200,   @"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_GuangDong] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,	"@params",        	DbType.Int64,   10,   "@qi int"),
                DbHelper.MakeInParam(InterfaceId,	"@qi",    		DbType.Double,	4,	term)};

            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dataReader.Read())
                {
                    KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dataReader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dataReader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dataReader["OpenCode8"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    entityList.Add(entity);
                }
                dataReader.Dispose();
            }
            return entityList;
        }

        /// <summary>
        /// Builds extra WHERE conditions and a TOP count from fields, then returns matching draws
        /// newest first. fields is changed in place, because Record is overwritten on the caller's
        /// object whenever a year, a term range or the default of 30 applies.
        /// </summary>
        public IList<KL10FInfo_GuangDong> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();

            int numrepeat = fields == null ? 0 : fields.NumRepeat;
            string sqlwhere = "";
            int record = 0;
            if (fields != null)
            {
                // A positive Year takes priority over StartTerm and EndTerm. For Year 7 the clause
                // reads "and Term between 7000 and 8000". BETWEEN includes both ends, and the
                // condition is ANDed with Term >= @qi, so term still trims the lower end.
                if (fields.Year > 0)
                {
                    sqlwhere = sqlwhere + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Year and term-range searches raise the row cap to 1500 regardless of the
                    // Record the caller passed.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when Year is not positive and both StartTerm and EndTerm are
                    // positive. The numbers are written straight into the SQL text as an inclusive
                    // range, for example "and Term between 120 and 180".
                    sqlwhere = sqlwhere + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0) //如果没有按年，或没有按开始和结束期查询，规定如果没有显示记录数的话给一个默认值为30
                {
                    fields.Record = 30;
                }
                // record stays 0 only when fields is null. In that case no TOP clause is added and
                // every draw at or after term is returned.
                record = fields.Record;
            }

            string strtop = "";
            // Only a positive record adds TOP. For record 30 this gives " top (30)", so the
            // statement starts "SELECT  top (30) [Term]...". A negative Record passed in with no
            // year or range also leaves the query without a limit.
            if (record > 0)
                strtop = " top (" + record.ToString() + ")";

            // OpenCode1 > -1 drops rows whose first code is -1 or lower. Ordering by Term DESC
            // before TOP keeps the newest matches; for example, the default record of 30 with term
            // 1 returns the latest 30 qualifying draws. The statement is sized at 2000 because
            // sqlwhere and strtop lengthen it.
            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,	"@statement",        	DbType.Int64,   2000,   @"SELECT " + strtop + @" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_GuangDong] WHERE  OpenCode1 > -1 and [Term]>=@qi " + sqlwhere + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,	"@params",        	DbType.Int64,   10,   "@qi int"),
                DbHelper.MakeInParam(InterfaceId,	"@qi",    		DbType.Double,	4,	term)};

            // This overload reads through a DataTable rather than a reader. A null or empty table
            // yields an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }

        /// <summary>
        /// Returns at most two draws with Term at or above term, oldest first, making it the
        /// forward counterpart of ToListForTrend. For example, with terms 98 to 101 stored, term 99
        /// gives [99, 100].
        /// </summary>
        public IList<KL10FInfo_GuangDong> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();
            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,	"@statement",        	DbType.Int64,   400,   @"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_GuangDong] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,	"@params",        	DbType.Int64,   10,   "@qi int"),
                DbHelper.MakeInParam(InterfaceId,	"@qi",    		DbType.Double,	4,	term)};

            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure,     "dbo.sp_executesql", parameters))
            {
                while (dataReader.Read())
                {
                    KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dataReader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dataReader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dataReader["OpenCode8"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    entityList.Add(entity);
                }
                dataReader.Dispose();
            }

            return entityList;
        }
        /// <summary>
        /// 根据日期查询开奖结果
        /// </summary>
        /// <param name="SearchTime"></param>
        /// <returns></returns>
        public IList<KL10FInfo_GuangDong> ToListByYear(DateTime SearchTime)
        {
            // Selects the draws of the one calendar day that contains SearchTime, not a year. The
            // time of day is dropped: a SearchTime of 14:30 gives bounds of midnight that day and
            // midnight the next day.
            DateTime timefrom = SearchTime.Date;
            DateTime timeto = timefrom.AddDays(1).Date;

            // Both bounds are strict, so a draw whose OpenTime is exactly the day's midnight start
            // is left out. This differs from GetListByDate, whose bounds are inclusive.
            string sqlString = @"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_GuangDong] WHERE [OpenTime]>@timefrom AND [Opentime]<@timeto ORDER BY [Term] asc";
            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,	"@timefrom",    		DbType.DateTime,	8,	timefrom),
                DbHelper.MakeInParam(InterfaceId,	"@timeto",    		DbType.DateTime,	8,	timeto)};

            IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();
            using (DataTable dataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sqlString, parameters))
            {
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // dr["Opentime"] still finds the OpenTime column because DataTable column
                        // lookup falls back to a case-insensitive match when no exact-case name
                        // exists. Id and Addtime are not selected here.
                        KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),

                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        entityList.Add(entity);
                    }
                }
                dataTable.Dispose();
            }
            return entityList;
           
        }
        /// <summary>
        /// 根据日期查询开奖结果
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public IList<KL10FInfo_GuangDong> GetListByDate(DateTime Date)
        {
            DateTime timefrom = Date.Date;
            // The upper bound is one second before the next midnight, so both ends are inclusive.
            // A day's draws run from 00:00:00 to 23:59:59, and any value with a fraction of a
            // second after 23:59:59 falls outside.
            DateTime timeto = Date.Date.AddDays(1).AddSeconds(-1);
            string sqlString = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_GuangDong] WHERE [OpenTime]>=@timefrom AND [Opentime]<=@timeto ORDER BY [Term] asc";
            DbParameter[] parameters = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,	"@timefrom",    		DbType.DateTime,	8,	timefrom),
                DbHelper.MakeInParam(InterfaceId,	"@timeto",    		DbType.DateTime,	8,	timeto)};


            IList<KL10FInfo_GuangDong> entityList = new List<KL10FInfo_GuangDong>();
            using (DataTable dataTable = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sqlString, parameters))
            {
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Unlike ToListByYear, this mapping also fills Id, but Addtime is left at
                        // its default even though the query selects it.
                        KL10FInfo_GuangDong entity = new KL10FInfo_GuangDong
                        {
						Id=TypeConverter.ObjectToInt(dr["Id"]),
						Term=TypeConverter.ObjectToInt(dr["Term"]),
						 OpenCode1=TypeConverter.ObjectToInt(dr["OpenCode1"]),
						 OpenCode2=TypeConverter.ObjectToInt(dr["OpenCode2"]),
						 OpenCode3=TypeConverter.ObjectToInt(dr["OpenCode3"]),
						 OpenCode4=TypeConverter.ObjectToInt(dr["OpenCode4"]),
						 OpenCode5=TypeConverter.ObjectToInt(dr["OpenCode5"]),
						 OpenCode6=TypeConverter.ObjectToInt(dr["OpenCode6"]),
						 OpenCode7=TypeConverter.ObjectToInt(dr["OpenCode7"]),
						 OpenCode8=TypeConverter.ObjectToInt(dr["OpenCode8"]),
						 OpenTime=TypeConverter.ObjectToDateTime(dr["Opentime"]),

                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        entityList.Add(entity);
                    }
                }
                dataTable.Dispose();
            }
            return entityList;
        }
    }
}
