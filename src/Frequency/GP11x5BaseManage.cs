/*
 * Reads and writes draw results of an 11-choose-5 game in one SQL Server table per subclass. The
 * table is named GP_11x5_ plus the string from Get11x5Tablename, and saves go through the matching
 * ugp_11x5_..._save procedure. Each query builds its own SQL, runs it through DbHelper with
 * InterfaceId as the first argument, and maps rows into GP11x5Info_AnHui, usually also packing the
 * five numbers into the OpenCode list. The trend queries pass their SQL to sp_executesql with the
 * term as parameter @qi, while ToListByYear sends plain text with date parameters. No state is
 * kept between calls apart from the interface id held by the base repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.LotterySearchField;
using System.Data.SqlTypes;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 11选5表基类
    /// </summary>
    public abstract class GP11x5BaseManage : Repository<GP11x5Info_AnHui>
    {

        /// <summary>
        /// 获取表名称
        /// </summary>
        protected abstract string Get11x5Tablename();

        /// <summary>
        /// The interface id is handed to the base repository and then passed as the first argument
        /// to every DbHelper call below.
        /// </summary>
        public GP11x5BaseManage(string interfaceId) : base(interfaceId) { }

        public override bool Save(GP11x5Info_AnHui entity)
        {
            // The stored procedure is called by parameter name, so these eight names must match
            // the inputs it declares.
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
                                           DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double, 4,entity.OpenCode1),
                                           DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double, 4,entity.OpenCode2),
                                           DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double, 4,entity.OpenCode3),
                                           DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double, 4,entity.OpenCode4),
                                           DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double, 4,entity.OpenCode5),
                                           DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency, 8,entity.OpenTime),
                                           DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency, 8,entity.Addtime)
                                       };
            // The procedure's scalar result is converted to int, and the save counts as done only
            // when that number is positive. For the NeiMengGu subclass the procedure called is
            // ugp_11x5_NeiMengGu_save.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_" + Get11x5Tablename() + "_save", parameters)) > 0;
        }

        #region 公用方法
        /// <summary>
        /// 获取所有
        /// </summary>
        public override IList<GP11x5Info_AnHui> ToList()
        {
            IList<GP11x5Info_AnHui> list = new List<GP11x5Info_AnHui>();
            // Loads the whole table with no filter or row limit, oldest term first.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_" + Get11x5Tablename() + "] ORDER BY [Term] asc"))
            {
                // An empty table yields an empty list rather than null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the five codes and OpenTime are copied here. Id and Addtime,
                        // though selected, keep their default values, unlike LoadEntity, which
                        // fills every column.
                        GP11x5Info_AnHui fcInfo = new GP11x5Info_AnHui()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode repeats the five columns in column order so callers can loop
                        // over the numbers instead of naming each property.
                        fcInfo.OpenCode = new List<int>() { fcInfo.OpenCode1, fcInfo.OpenCode2, fcInfo.OpenCode3, fcInfo.OpenCode4, fcInfo.OpenCode5 };
                        list.Add(fcInfo);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 装载实例对象
        /// </summary>
        protected override GP11x5Info_AnHui LoadEntity(DataRow dr)
        {
            // Maps a full row, including Id and Addtime. Term goes through Convert.ToInt64, so a
            // long period number keeps all its digits, and a DBNull term throws
            // InvalidCastException.
            GP11x5Info_AnHui _info = new GP11x5Info_AnHui();
            _info.Id = TypeConverter.ObjectToInt(dr["Id"]);
            //期号(20150110)
            _info.Term =Convert.ToInt64( dr["Term"]);
            _info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            _info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            _info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            _info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            _info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // Both dates pass DateTime.MinValue as the second argument, as the reader overload and
            // GetLatestOpenCodeForCatch also do.
            _info.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            _info.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return _info;

        }

        /// <summary>
        /// 装载实例对象
        /// </summary>
        protected override GP11x5Info_AnHui LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, column for column, for callers that stream
            // rows; a change to one overload should be made to the other.
            GP11x5Info_AnHui _info = new GP11x5Info_AnHui();
            _info.Id = TypeConverter.ObjectToInt(reader["Id"]);
            //期号(20150110)
            _info.Term = Convert.ToInt64(reader["Term"]);
            _info.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            _info.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            _info.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            _info.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            _info.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            _info.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            _info.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

            return _info;
        }

        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode result = null;
            // TOP 1 with Term DESC picks the highest period number stored, which is treated as the
            // latest draw; this is not necessarily the row with the newest OpenTime.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_" + Get11x5Tablename() + "] ORDER BY [Term] DESC"))
            {
                // With an empty table Read returns false and the method returns null, so callers
                // must check for null.
                if (reader.Read())
                {
                    result = new LotteryOpenCode()
                    {
                        //期号(20150110)
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return result;
        }
        #endregion


        /// <summary>
        /// 获取11选5用于走势图页的数据
        /// </summary>
        public IList<GP11x5Info_AnHui> ToListForTrend(long term, LotterySearchField fields)
        {

            IList<GP11x5Info_AnHui> list = new List<GP11x5Info_AnHui>();
            // The query runs through sp_executesql. @statement holds the SQL, @params declares
            // @qi, and @qi carries the term, so only the table name is concatenated into the text.
            System.Data.Common.DbParameter[] parameters = 
                                       {
                                           DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,
                                           "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_" + Get11x5Tablename() + "] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                           DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                           DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
                                           
                                       };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                // TOP 2 with Term <= @qi in descending order returns the requested term, if
                // stored, and the one before it. For example, stored terms 98, 99 and 101 with
                // term 100 give 99 then 98.
                while (reader.Read())
                {
                    GP11x5Info_AnHui fcInfo = new GP11x5Info_AnHui()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    fcInfo.OpenCode = new List<int>() { fcInfo.OpenCode1, fcInfo.OpenCode2, fcInfo.OpenCode3, fcInfo.OpenCode4, fcInfo.OpenCode5 };
                    list.Add(fcInfo);
                }
                reader.Dispose();
            }
            return list;
        }



        /// <summary>
        /// 获取11选5用于走势图页的数据[走势图给数据使用]
        /// </summary>
        public IList<GP11x5Info_AnHui> GetListToEnd(long term, LotterySearchField fields)
        {

            // Returns every row from the given term onward, oldest first, with no row limit.
            // OpenTime is not selected, so it stays at its default.
            IList<GP11x5Info_AnHui> list = new List<GP11x5Info_AnHui>();
            System.Data.Common.DbParameter[] parameters = 
                                       {
                                           DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,
                                           "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_" + Get11x5Tablename() + "] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                           DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                           DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
                                           
                                       };
            // Same sp_executesql pattern as ToListForTrend, with only the comparison and the sort
            // direction changed.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    GP11x5Info_AnHui fcInfo = new GP11x5Info_AnHui()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    fcInfo.OpenCode = new List<int>() { fcInfo.OpenCode1, fcInfo.OpenCode2, fcInfo.OpenCode3, fcInfo.OpenCode4, fcInfo.OpenCode5 };
                    list.Add(fcInfo);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取11选5用于走势图页的数据[走势图给数据使用]
        /// </summary>
        public IList<GP11x5Info_AnHui> GetListToEnd(long term, TrendChartSearchField fields)
        {

            IList<GP11x5Info_AnHui> list = new List<GP11x5Info_AnHui>();

            int numRepeat = fields == null ? 0 : fields.NumRepeat;
            string where = "";
            int record = 0;
            // The branches are tried in order: a Year filter wins over a StartTerm–EndTerm range,
            // which wins over the default count. Each branch writes the chosen limit back into the
            // caller's fields object.
            if (fields != null)
            {
                // For Year Y the filter is Term between Y*1000 and (Y+1)*1000, both ends
                // inclusive, and the row cap rises to 1500.
                if (fields.Year > 0)
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    // A term range also lifts the cap to 1500, but only when both StartTerm and
                    // EndTerm are positive.
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no filter and no Record set, the newest 30 terms are returned; a Record
                    // already above zero is kept as given.
                    fields.Record = 30;
                }
                record = fields.Record;
            }

            string top = "";
            // A zero or negative record, including the null-fields case, leaves out TOP and
            // returns every matching row; a record of 30 gives the text " top (30)".
            if (record > 0) top = " top (" + record.ToString() + ")";
            // OpenCode1 > -1 drops rows whose first code is negative. Ordering by Term DESC makes
            // TOP keep the newest terms, so this overload returns rows newest first, unlike the
            // LotterySearchField overload.
            System.Data.Common.DbParameter[] parameters = 
                                       {
                                           DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,
                                           "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_" + Get11x5Tablename() + "] WHERE  OpenCode1 > -1 and [Term]>=@qi " + where + " ORDER BY [Term] DESC"),
                                           DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                           DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
                                           
                                       };

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_AnHui fcInfo = new GP11x5Info_AnHui()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };
                        fcInfo.OpenCode = new List<int>() { fcInfo.OpenCode1, fcInfo.OpenCode2, fcInfo.OpenCode3, fcInfo.OpenCode4, fcInfo.OpenCode5 };
                        list.Add(fcInfo);
                    }
                }
                dt.Dispose();
            }
            return list;
        }


        /// <summary>
        /// 获取11选5用于走势图页的数据  from term 返回 2条
        /// </summary>
        public IList<GP11x5Info_AnHui> ToListForNextTrend(long term, LotterySearchField fields)
        {

            IList<GP11x5Info_AnHui> list = new List<GP11x5Info_AnHui>();
            // This is ToListForTrend in the other direction: TOP 2 with Term >= @qi in ascending
            // order gives the requested term, if stored, and the next one. Stored terms 98, 99 and
            // 101 with term 100 give only 101.
            System.Data.Common.DbParameter[] parameters = 
                                       {
                                           DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,
                                           "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_" + Get11x5Tablename() + "] WHERE [Term]>=@qi " + " ORDER BY [Term] ASC"),
                                           DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                           DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
                                           
                                       };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    GP11x5Info_AnHui fcInfo = new GP11x5Info_AnHui()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"])
                    };
                    fcInfo.OpenCode = new List<int>() { fcInfo.OpenCode1, fcInfo.OpenCode2, fcInfo.OpenCode3, fcInfo.OpenCode4, fcInfo.OpenCode5 };
                    list.Add(fcInfo);
                }
                reader.Dispose();
            }
            return list;
        }


        /// <summary>
        /// 获取年表数据
        /// </summary>
        public IList<GP11x5Info_AnHui> ToListByYear(DateTime SearchTime)
        {
            // Despite the method name, the window is a single day: it starts at midnight on the
            // date of SearchTime and ends 24 hours later.
            DateTime Opentime = SearchTime.Date;
            // For the GP11x5XiJiangManage subclass the window is moved to start at 9:59:59.999
            // that day and end at the same time the next day.
            if (this is GP11x5XiJiangManage) Opentime = DateTime.Parse(Opentime.ToString("yyyy-MM-dd 9:59:59.999"));
            DateTime ToTime = Opentime.AddDays(1);

            // Both bounds are strict, so a draw whose OpenTime equals the start or end instant is
            // left out.
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_" + Get11x5Tablename() + "] WHERE [OpenTime]>@OpenTime AND [Opentime]<@ToTime ORDER BY [Term] asc";
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency, 8,Opentime),
                                           DbHelper.MakeInParam(InterfaceId,"@ToTime",DbType.Currency, 8,ToTime)
                                       };
            IList<GP11x5Info_AnHui> list = new List<GP11x5Info_AnHui>();
            // A text command with real parameters, so the two DateTime bounds are not concatenated
            // into the SQL.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // As in ToList, Id and Addtime are selected but not copied into the
                        // result.
                        GP11x5Info_AnHui fcInfo = new GP11x5Info_AnHui()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        fcInfo.OpenCode = new List<int>() { fcInfo.OpenCode1, fcInfo.OpenCode2, fcInfo.OpenCode3, fcInfo.OpenCode4, fcInfo.OpenCode5 };
                        list.Add(fcInfo);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
    }
}
