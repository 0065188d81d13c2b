/*
 * Reads and writes draw records in GP_KLPK3_ShanDong, where each record has an Id, a term number,
 * three open codes, an open time and an add time. The base Repository supplies InterfaceId and the
 * LoadEntity hooks. Saving goes through a stored procedure, and deleting uses a parameterised
 * DELETE. Get maps its row through LoadEntity, while the list queries build entities inline and
 * fill OpenCode from the three codes. The trend queries send their SQL through sp_executesql with
 * one int parameter @qi holding a term, and the date queries turn a DateTime into a one-day window
 * on OpenTime.
 */
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Common;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 快乐扑克3山东数据访问层
    /// </summary>
    public class KLPK3ShanDongManage : Repository<KLPK3Info_ShanDong>, IKLPK3ShanDongService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public KLPK3ShanDongManage(string interfaceId): base(interfaceId) { }
        #region Command
        /// <summary>
        /// 添加数据
        /// </summary>
        public override bool Save(KLPK3Info_ShanDong entity)
        {
            // Six fields are bound for the save procedure, from Term to Addtime; Id is not among
            // them.
            DbParameter[] parm = new DbParameter[] {
                DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
				DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
				DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
				DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime),
			};
            // The first value the procedure returns is converted to int, and Save reports true
            // only when that number is above zero.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KLPK3_ShanDong_save", parm)) > 0;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public override bool Delete(int Id)
        {
            // The string starts empty and is overwritten below; @Id in the SQL text takes the
            // method's Id argument.
            string strSql = string.Empty;
            DbParameter[] Parameters = new DbParameter[] {  
				       DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id),
			        };
            // string.Format gets no arguments here, so it returns the SQL text unchanged; the Id
            // reaches the server only through the bound @Id parameter.
            strSql = string.Format("DELETE GP_KLPK3_ShanDong WHERE Id = @Id");
            // Delete returns true only when the converted result of ExecuteNonQuery is above zero,
            // so an Id that matches no row gives false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, Parameters)) > 0;
        }
        #endregion
        #region Query
        /// <summary>
        /// 得到一个实体对像
        /// </summary>
        public override KLPK3Info_ShanDong Get<TKey>(TKey key)
        {
            // model stays null when no row matches the key, so callers must handle a null result
            // for an unknown Id.
            KLPK3Info_ShanDong model = null;
            DbParameter[] Parameters = new DbParameter[] {  DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key) };
            // LoadEntity(IDataReader) reads all seven columns by name, so this select list has to
            // keep every one of them.
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_KLPK3_ShanDong] WHERE [Id]= @Id", Parameters))
            {
                // Only the first row is read; with TOP 1 there is at most one anyway.
                if (dataReader.Read())
                {
                    model = LoadEntity(dataReader);
                }
                dataReader.Dispose();
            }
            return model;
        }
        /// <summary>
        /// 得到一个对象实体集合
        /// </summary>
        public override IList<KLPK3Info_ShanDong> ToList()
        {
            // An empty table gives an empty list, never null.
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            // The whole table is loaded with no TOP or filter, ordered by ascending term.
            using (DataTable dataTable = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_KLPK3_ShanDong] ORDER BY [Term] asc"))
            {
                if (null != dataTable && 0 < dataTable.Rows.Count)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // This inline mapping copies Term, the three codes and OpenTime only; Id
                        // and Addtime are selected but keep the entity's defaults, unlike
                        // LoadEntity.
                        KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                        };
                        // OpenCode is built after the initializer because it needs OpenCode1 to
                        // OpenCode3 already set; list order is code 1, 2, 3.
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
                        list.Add(model);
                    }
                }
                dataTable.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 根据DataRow[ADO.NET]  创建实体.
        /// </summary>
        protected override KLPK3Info_ShanDong LoadEntity(DataRow dr)
        {
            // This overload and the IDataReader one below map the same seven columns in the same
            // way, so a column change must be made in both.
            KLPK3Info_ShanDong model = new KLPK3Info_ShanDong();
            model.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Term goes through Convert.ToInt64 rather than TypeConverter, so a NULL Term throws
            // instead of being converted.
            model.Term = Convert.ToInt64(dr["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            // Both time fields pass DateTime.MinValue as the fallback given to ObjectToDateTime.
            model.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return model;
        }
        /// <summary>
        /// 根据DataReader[ADO.NET]  创建实体.
        /// </summary>
        protected override KLPK3Info_ShanDong LoadEntity(IDataReader reader)
        {
            // This is the reader-based twin of the DataRow mapping above, and Get uses it for its
            // single row.
            KLPK3Info_ShanDong model = new KLPK3Info_ShanDong();
            model.Id = TypeConverter.ObjectToInt(reader["Id"]);
            model.Term = Convert.ToInt64(reader["Term"]);
            model.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            model.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            model.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            model.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            model.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return model;
        }
        /// <summary>
        /// 获取最近一期开奖信息
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // model stays null when the table is empty.
            LotteryOpenCode model = null;
            // The highest term is taken as the latest draw; only Term, OpenTime and Addtime are
            // filled, and the codes are not read.
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KLPK3_ShanDong] ORDER BY [Term] DESC"))
            {
                if (dataReader.Read())
                {
                    model = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(dataReader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dataReader["Addtime"], DateTime.MinValue)
                    };
                }
                dataReader.Close();
            }
            return model;
        }
        #endregion
        #region 前台逻辑
        /// <summary>
        /// Returns at most two rows, the given term and the one before it, newest first; if the
        /// term itself is absent, the two nearest lower terms come back.
        /// </summary>
        public IList<KLPK3Info_ShanDong> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            // sp_executesql gets the SQL text, the declaration string that types @qi as int, and
            // then @qi's value. Example: term 2024050 returns 2024050 and 2024049 when both exist.
            DbParameter[] searchParams = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_KLPK3_ShanDong] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", searchParams))
            {
                // Every row is read; TOP 2 in the statement caps the list at two.
                while (dataReader.Read())
                {
                    KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["OpenTime"])
                    };
                    // The codes are copied into OpenCode in column order, as in the other queries.
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
                    list.Add(model);
                }
                dataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Returns every term from the given one onward in ascending order; OpenTime is neither
        /// selected nor set.
        /// </summary>
        public IList<KLPK3Info_ShanDong> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            DbParameter[] searchParams = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_KLPK3_ShanDong] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", searchParams))
            {
                while (dataReader.Read())
                {
                    KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"])
                    };
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
                    list.Add(model);
                }
                dataReader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// This overload builds an optional term filter and a TOP limit from the chart search
        /// fields, then returns rows newest first.
        /// </summary>
        public IList<KLPK3Info_ShanDong> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            string strWhere = "";

            // TopNumber stays 0 when fields is null, and then no TOP is added, so every row at or
            // after term comes back.
            int TopNumber = 0;
            if (fields != null)
            {
                // Year takes precedence over the term range. Example: Year 2024 adds Term between
                // 2024000 and 2025000, inclusive at both ends.
                if (fields.Year > 0)
                {
                    strWhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back on the caller's object, so after this call the caller
                    // sees 1500.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // The range applies only when both StartTerm and EndTerm are positive; BETWEEN
                    // includes both ends.
                    strWhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no full range and Record 0, the limit defaults to 30; a
                    // nonzero Record is kept as given.
                    fields.Record = 30;
                }
                TopNumber = fields.Record;
            }
            string strNumber = "";
            // Example: Record 30 gives " top (30)", so only the 30 highest matching terms are
            // returned because of the DESC ordering.
            if (TopNumber > 0)
                strNumber = " top (" + TopNumber.ToString() + ")";

            // Rows with OpenCode1 of -1 or below are left out, and [Term]>=@qi still applies
            // alongside any year or range filter, so a term inside the range narrows it further.
            DbParameter[] searchParams = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,"SELECT " + strNumber + " [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_KLPK3_ShanDong] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strWhere + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
           };
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", searchParams))
            {
                // A null or empty table gives an empty list.
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                        };
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns at most two rows, the given term and the next one, in ascending order; if the
        /// term is absent, the two nearest higher terms come back.
        /// </summary>
        public IList<KLPK3Info_ShanDong> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            DbParameter[] searchParams = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_KLPK3_ShanDong] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
            };
            // The reader is read to the end; TOP 2 limits the rows.
            using (IDataReader dataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", searchParams))
            {
                while (dataReader.Read())
                {
                    KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"])
                    };
                    model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
                    list.Add(model);
                }
                dataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 根据时间获取
        /// </summary>
        /// <returns></returns>
        public IList<KLPK3Info_ShanDong> ToListByYear(DateTime SearchTime)
        {
            // The window runs from midnight of SearchTime's day to the next midnight, whatever
            // time of day SearchTime carries.
            DateTime startTime = SearchTime.Date;
            DateTime endTime = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw whose OpenTime is exactly the starting midnight is
            // not returned.
            string strSql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_KLPK3_ShanDong] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] timeParams = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@StartTime",DbType.Currency,8,startTime),
                DbHelper.MakeInParam(InterfaceId,"@EndTime",DbType.Currency,8,endTime)
            };
            // The list is empty, not null, when nothing falls in the window.
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, timeParams))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        public IList<KLPK3Info_ShanDong> GetListByDate(DateTime Date)
        {
            // For any day D, the window is D 00:00:00 through D 23:59:59, both inclusive; unlike
            // ToListByYear, a draw at exactly midnight is included.
            DateTime startDate = Date.Date;
            DateTime endDate = Date.Date;
            endDate = endDate.AddDays(1);
            // Subtracting one second gives the inclusive end bound; a time after 23:59:59 but
            // before the next midnight falls outside it.
            endDate = endDate.AddSeconds(-1);
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_KLPK3_ShanDong] WHERE [OpenTime]>=@StartDate AND [Opentime]<=@EndDate ORDER BY [Term] asc";
            DbParameter[] dateParams = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId,"@StartDate",DbType.Currency,8,startDate),
                DbHelper.MakeInParam(InterfaceId,"@EndDate",DbType.Currency,8,endDate)
            };
            IList<KLPK3Info_ShanDong> list = new List<KLPK3Info_ShanDong>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSql, dateParams))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Here Id is copied along with the codes and OpenTime, while Addtime is
                        // selected but left at its default.
                        KLPK3Info_ShanDong model = new KLPK3Info_ShanDong()
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        // OpenCode repeats the three codes in column order, so code that reads
                        // either form sees the same values.
                        model.OpenCode = new List<int> { model.OpenCode1, model.OpenCode2, model.OpenCode3 };//绑定开奖号码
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
