/*
 * Reads and writes draw results for the GP_PK10_BeiJing table, where each row holds a term number,
 * ten open codes and two timestamps. Every call goes through DbHelper with the InterfaceId given
 * to the constructor. Save hands the whole entity to a stored procedure, while Delete and Get work
 * on one row by Id. The two LoadEntity overloads turn a DataRow or a reader into an entity. The
 * list methods select rows by a one-day window or by term, and copy the ten codes into the
 * OpenCode list in position order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for GPpk10Info_BeiJing that also serves IPK10BeiJingService. The base class
    /// supplies InterfaceId, which is passed first to each DbHelper call here.
    /// </summary>
    public class PK10BeiJingManage : Repository<GPpk10Info_BeiJing>, IPK10BeiJingService
    {
        /// <summary>
        /// The interfaceId is handed to the base class unchanged and later reaches DbHelper as
        /// InterfaceId.
        /// </summary>
        public PK10BeiJingManage(string interfaceId) : base(interfaceId) { }

        /// <summary>
        /// Insertion is left to the stored procedure ugp_PK10_BeiJing_save. Success means the
        /// scalar it returns, converted by TypeConverter.ObjectToInt, is greater than zero; a
        /// result of 0 or below reports false.
        /// </summary>
        public override bool Save(GPpk10Info_BeiJing entity)
        {
            // The parameters cover the term, all ten open codes in order and both times; Id is not
            // sent.
            var parms = new[] {
				DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode6", DbType.Double, 4, entity.OpenCode6),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode7", DbType.Double, 4, entity.OpenCode7),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode8", DbType.Double, 4, entity.OpenCode8),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode9", DbType.Double, 4, entity.OpenCode9),
                DbHelper.MakeInParam(InterfaceId, "@OpenCode10", DbType.Double, 4, entity.OpenCode10),
				DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
				DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime),
			};

            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_PK10_BeiJing_save", parms)) > 0;
        }


        /// <summary>
        /// Returns true when at least one row was removed; an Id with no matching row affects 0
        /// rows and gives false.
        /// </summary>
        public override bool Delete(int Id)
        {
            string commandText = string.Empty;


            var parms = new[] {
				DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)};

            // The Id is bound through @Id rather than placed in the SQL text.
            commandText = string.Format("DELETE GP_PK10_BeiJing WHERE Id = @Id");

            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, commandText, parms)) > 0;
        }

        public override GPpk10Info_BeiJing Get<TKey>(TKey key)
        {
            GPpk10Info_BeiJing entity = null;
            var parms = new[] {
				DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key)};

            string commandText = "SELECT TOP 1  [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenTime],[Addtime] FROM [GP_PK10_BeiJing] WHERE [Id]= @Id";

            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, commandText, parms))
            {
                // At most one row is read, so entity stays null on an empty result.
                if (dataReader.Read())
                {
                    entity = LoadEntity(dataReader);
                }
                dataReader.Dispose();
            }
            return entity;

        }

        /// <summary>
        /// Maps all fourteen columns of a DataRow. OpenTime or Addtime values that cannot be
        /// converted become DateTime.MinValue. Term goes through Convert.ToInt64, so a DBNull Term
        /// throws instead of defaulting. The OpenCode list is not filled here, unlike in the list
        /// methods below.
        /// </summary>
        protected override GPpk10Info_BeiJing LoadEntity(DataRow dr)
        {
            GPpk10Info_BeiJing entity = new GPpk10Info_BeiJing();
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
            entity.OpenCode9 = TypeConverter.ObjectToInt(dr["OpenCode9"]);
            entity.OpenCode10 = TypeConverter.ObjectToInt(dr["OpenCode10"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, but over an IDataReader; the two must change
        /// together when a column is added.
        /// </summary>
        protected override GPpk10Info_BeiJing LoadEntity(IDataReader reader)
        {
            GPpk10Info_BeiJing entity = new GPpk10Info_BeiJing();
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
            entity.OpenCode9 = TypeConverter.ObjectToInt(reader["OpenCode9"]);
            entity.OpenCode10 = TypeConverter.ObjectToInt(reader["OpenCode10"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return entity;
        }
        /// <summary>
        /// 获取最近生成的一期北京赛车开奖结果
        /// 提供采集程序使用
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            // "Latest" is decided by Term order, not by OpenTime, so a row with a higher term wins
            // even if it opened earlier.
            string commandText = @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_PK10_BeiJing] ORDER BY [Term] DESC";

            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, commandText))
            {
                if (dataReader.Read())
                {
                    entity = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(dataReader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dataReader["Addtime"], DateTime.MinValue),
                    };
                }
                dataReader.Close();
            }
            return entity;
        }

        /// <summary>
        /// Selects one calendar day, not a year. Example: a SearchTime at 15:30 gives start = that
        /// day 00:00:00 and end = the next day 00:00:00. Both comparisons are strict, so a draw
        /// opened exactly at 00:00:00 of that day is left out. Id and Addtime are not filled on the
        /// returned entities.
        /// </summary>
        public IList<GPpk10Info_BeiJing> ToListByYear(DateTime SearchTime)
        {

            DateTime start = SearchTime.Date;
            DateTime end = SearchTime.AddDays(1).Date;


            // Both bounds are written in the invariant yyyy-MM-ddTHH:mm:ss form, which SQL Server
            // reads as ISO 8601 whatever its language or date-format setting.
            string sqlCommandText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenTime],[Addtime] FROM [GP_PK10_BeiJing] WHERE [OpenTime]>'" + start.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' AND [Opentime]<'" + end.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' ORDER BY [Term] asc";
            IList<GPpk10Info_BeiJing> list = new List<GPpk10Info_BeiJing>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sqlCommandText))
            {
                // A null or empty table leaves the list empty; the method returns an empty list,
                // not null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dt.Rows)
                    {
                        // Term is converted with ObjectToInt to an int here, unlike the
                        // Convert.ToInt64 used in LoadEntity. The "Opentime" lookup still finds
                        // the OpenTime column because DataRow column names fall back to a
                        // case-insensitive match.
                        GPpk10Info_BeiJing pk10 = new GPpk10Info_BeiJing()
                        {
                            Term = TypeConverter.ObjectToInt(dataRow["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dataRow["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dataRow["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dataRow["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dataRow["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dataRow["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dataRow["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dataRow["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(dataRow["OpenCode8"]),
                            OpenCode9 = TypeConverter.ObjectToInt(dataRow["OpenCode9"]),
                            OpenCode10 = TypeConverter.ObjectToInt(dataRow["OpenCode10"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dataRow["Opentime"])
                        };
                        // The codes are listed in position order, so OpenCode[0] is OpenCode1 and
                        // OpenCode[9] is OpenCode10.
                        pk10.OpenCode = new List<Int32>() { pk10.OpenCode1, pk10.OpenCode2, pk10.OpenCode3, pk10.OpenCode4, pk10.OpenCode5, pk10.OpenCode6, pk10.OpenCode7, pk10.OpenCode8, pk10.OpenCode9, pk10.OpenCode10 };
                        list.Add(pk10);
                    }
                }
                dt.Dispose();
            }
            return list;

        }

        /// <summary>
        /// Returns all draws whose OpenTime falls within Date's calendar day, with both bounds
        /// inclusive, ordered by ascending term. Unlike ToListByYear, it also fills Id.
        /// </summary>
        public IList<GPpk10Info_BeiJing> GetListByDate(DateTime Date)
        {

            DateTime start = Date.Date;
            DateTime end = new DateTime();
            // End is the next midnight minus one second. Example: a Date at 15:30 gives start
            // 00:00:00 and end 23:59:59 of the same day, so a draw at 00:00:00 is included. A time
            // with a fraction of a second after 23:59:59 falls outside.
            end = Date.Date.AddDays(1);
            end = end.AddSeconds(-1);
            string sqlCommandText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenCode9],[OpenCode10],[OpenTime],[Addtime] FROM [GP_PK10_BeiJing] WHERE [OpenTime]>='" + start.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' AND [Opentime]<='" + end.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' ORDER BY [Term] asc";
            IList<GPpk10Info_BeiJing> list = new List<GPpk10Info_BeiJing>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sqlCommandText))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dt.Rows)
                    {
                        GPpk10Info_BeiJing pk10 = new GPpk10Info_BeiJing()
                        {
                            Id = TypeConverter.ObjectToInt(dataRow["Id"]),
                            Term = TypeConverter.ObjectToInt(dataRow["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dataRow["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dataRow["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dataRow["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dataRow["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dataRow["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dataRow["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dataRow["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(dataRow["OpenCode8"]),
                            OpenCode9 = TypeConverter.ObjectToInt(dataRow["OpenCode9"]),
                            OpenCode10 = TypeConverter.ObjectToInt(dataRow["OpenCode10"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dataRow["Opentime"])
                        };
                        // Same ordering as in ToListByYear: index 0 holds OpenCode1.
                        pk10.OpenCode = new List<Int32>() { pk10.OpenCode1, pk10.OpenCode2, pk10.OpenCode3, pk10.OpenCode4, pk10.OpenCode5, pk10.OpenCode6, pk10.OpenCode7, pk10.OpenCode8, pk10.OpenCode9, pk10.OpenCode10 };
                        list.Add(pk10);
                    }
                }
                dt.Dispose();
            }
            return list;

        }


        /// <summary>
        /// 根据期号，取得不大于该期号的最近两期开奖结果列表
        /// </summary>
        /// <param name="term">查询的当期期号</param>
        /// <param name="fields">查询的列字段</param>
        /// <returns></returns>
        public IList<GPpk10Info_BeiJing> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GPpk10Info_BeiJing> list = new List<GPpk10Info_BeiJing>();

            var parms = new[] {
                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT top 2 * FROM [GP_PK10_BeiJing] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
            };

            // With DESC order, list[0] is the requested term or the nearest one below it, and
            // list[1] is the term before that. The list has fewer than two entries when fewer
            // matching terms exist.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GPpk10Info_BeiJing pk10 = new GPpk10Info_BeiJing()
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
                        OpenCode9 = TypeConverter.ObjectToInt(dr["OpenCode9"]),
                        OpenCode10 = TypeConverter.ObjectToInt(dr["OpenCode10"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    // The OpenCode list is built from the ten fields in position order, as in the
                    // other list methods.
                    pk10.OpenCode = new List<Int32>() { pk10.OpenCode1, pk10.OpenCode2, pk10.OpenCode3, pk10.OpenCode4, pk10.OpenCode5, pk10.OpenCode6, pk10.OpenCode7, pk10.OpenCode8, pk10.OpenCode9, pk10.OpenCode10 };
                    list.Add(pk10);
                }
                dr.Dispose();
            }

            return list;
        }


    }
}
