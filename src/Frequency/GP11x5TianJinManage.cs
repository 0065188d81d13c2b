/*
 * Reads and writes draw records in the GP_11x5_TianJin table, passing the InterfaceId kept by the
 * base Repository to every DbHelper call. Save hands one draw to a stored procedure. The read
 * methods return draws sorted by Term, each with its five numbers held both in OpenCode1–OpenCode5
 * and in the OpenCode list. The trend queries run parameterized text through sp_executesql, bind
 * one @qi term value, and step through terms backward or forward from it. The two LoadEntity
 * overloads let the base Repository build an entity from either a DataRow or an open reader
 * record.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lottery.Common;
using Lottery.Data;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Interface;
using Lottery.Interface.Infrastructure;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using System.Data.Common;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Implements the generic Repository contract and I11x5TianJinService over one table,
    /// GP_11x5_TianJin.
    /// </summary>
    public class GP11x5TianJinManage : Repository<GP11x5Info_TianJin>, I11x5TianJinService
    {
        /// <summary>
        /// The base class stores interfaceId and exposes it as InterfaceId, which every DbHelper
        /// call in this class receives.
        /// </summary>
        public GP11x5TianJinManage(string interfaceId) : base(interfaceId) { }

        #region IRepository<GP11x5Info_TianJin> Members

        /// <summary>
        /// Sends every field except Id to ugp_11x5_TianJin_save. The save counts as successful when
        /// TypeConverter.ObjectToInt turns the procedure's scalar result into a value above zero.
        /// The server-side procedure decides what happens when a Term already exists.
        /// </summary>
        public override bool Save(GP11x5Info_TianJin entity)
        {
            // Term is bound as BigInt so long term values fit, the five numbers as Int, and both
            // timestamps as DateTime.
            DbParameter[] parameters =
			{
				DbHelper.MakeInParam(InterfaceId, "@Term",SqlDbType.BigInt,8,entity.Term),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode1",SqlDbType.Int,4,entity.OpenCode1),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode2",SqlDbType.Int,4,entity.OpenCode2),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode3",SqlDbType.Int,4,entity.OpenCode3),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode4",SqlDbType.Int,4,entity.OpenCode4),
				DbHelper.MakeInParam(InterfaceId, "@OpenCode5",SqlDbType.Int,4,entity.OpenCode5),
				DbHelper.MakeInParam(InterfaceId, "@OpenTime",SqlDbType.DateTime,8,entity.OpenTime),
				DbHelper.MakeInParam(InterfaceId, "@Addtime",SqlDbType.DateTime,8,entity.Addtime)
			};
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_TianJin_save", parameters)) > 0;
        }

        /// <summary>
        /// Loads the whole table sorted by ascending Term, so the oldest draw comes first. A null
        /// or empty DataTable gives an empty list, not null.
        /// </summary>
        public override IList<GP11x5Info_TianJin> ToList()
        {
            IList<GP11x5Info_TianJin> list = new List<GP11x5Info_TianJin>();
            string strSQL = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_TianJin] ORDER BY [Term] asc";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSQL))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_TianJin data = new GP11x5Info_TianJin
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };

                        // OpenCode repeats the five numbers in position order, so chart code can
                        // loop over them rather than naming each property.
                        data.OpenCode = new List<Int32> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5 };

                        list.Add(data);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds a full entity, Id and Addtime included, for the base Repository. Term goes
        /// through Convert.ToInt64, so a DBNull Term throws here instead of becoming a default
        /// value. Missing times fall back to DateTime.MinValue. This method does not fill the
        /// OpenCode list itself.
        /// </summary>
        protected override GP11x5Info_TianJin LoadEntity(DataRow dr)
        {
            GP11x5Info_TianJin lotteryGP11x5 = new GP11x5Info_TianJin();
            lotteryGP11x5.Id = TypeConverter.ObjectToInt(dr["Id"]);
            lotteryGP11x5.Term = Convert.ToInt64(dr["Term"]);
            lotteryGP11x5.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            lotteryGP11x5.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            lotteryGP11x5.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            lotteryGP11x5.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            lotteryGP11x5.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            lotteryGP11x5.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            lotteryGP11x5.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return lotteryGP11x5;
        }

        /// <summary>
        /// Uses the same mapping as the DataRow overload, but reads the reader's current record.
        /// The caller must already have called Read and still owns the reader.
        /// </summary>
        protected override GP11x5Info_TianJin LoadEntity(IDataReader reader)
        {
            GP11x5Info_TianJin lotteryGP11x5 = new GP11x5Info_TianJin();
            lotteryGP11x5.Id = TypeConverter.ObjectToInt(reader["Id"]);
            lotteryGP11x5.Term = Convert.ToInt64(reader["Term"]);
            lotteryGP11x5.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            lotteryGP11x5.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            lotteryGP11x5.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            lotteryGP11x5.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            lotteryGP11x5.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            lotteryGP11x5.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            lotteryGP11x5.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return lotteryGP11x5;
        }

        /// <summary>
        /// Returns only the Term and the two timestamps of the row with the highest Term. For
        /// example, if terms 1001 and 1002 are stored, term 1002 comes back. An empty table leaves
        /// entity as null, so callers must check for null.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            string strSQL = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_TianJin] ORDER BY [Term] DESC";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSQL))
            {
                if (reader.Read())
                {
                    entity = new LotteryOpenCode()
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

        #endregion

        #region 图表方法
        /// <summary>
        /// Returns at most two draws at or below term, newest first. For example, a term of 1005
        /// over stored terms 1003, 1004 and 1006 gives 1004 and then 1003. If 1005 were stored, the
        /// result would be 1005 and then 1004.
        /// </summary>
        public IList<GP11x5Info_TianJin> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_TianJin> list = new List<GP11x5Info_TianJin>();
            DbParameter[] parameters = 
            {
				DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_TianJin] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", SqlDbType.Int, 4, term)
            };
            // CommandType.StoredProcedure with dbo.sp_executesql runs the @statement text. @params
            // declares @qi, so the term is bound as a real parameter and not pasted into the SQL.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    GP11x5Info_TianJin data = new GP11x5Info_TianJin
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"]),
                    };
                    data.OpenCode = new List<Int32> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5 };
                    list.Add(data);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns every draw from term onward, sorted by ascending Term, with no row limit and
        /// without OpenTime. For example, a term of 1004 over stored terms 1003 to 1006 gives 1004,
        /// 1005 and 1006.
        /// </summary>
        public IList<GP11x5Info_TianJin> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_TianJin> list = new List<GP11x5Info_TianJin>();
            DbParameter[] parameters = 
            {
				DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_TianJin] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", SqlDbType.Int, 4, term)
            };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    GP11x5Info_TianJin data = new GP11x5Info_TianJin
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                    };
                    data.OpenCode = new List<Int32> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5 };
                    list.Add(data);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds a newest-first window of draws at or above term, narrowed by the search fields. A
        /// positive Year takes priority. If there is no Year, a StartTerm and EndTerm that are both
        /// positive apply. If neither applies, a Record of zero becomes 30. When fields is null, no
        /// extra filter and no TOP clause are added, so every row from term upward comes back.
        /// </summary>
        public IList<GP11x5Info_TianJin> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_TianJin> list = new List<GP11x5Info_TianJin>();
            int numRepeat = fields == null ? 0 : fields.NumRepeat;
            string strwhere = "";
            int Record = 0;
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // Year is scaled by 1000 to make a term range. For example, Year 24 adds " and
                    // Term between 24000 and 25000 ". BETWEEN includes both ends, so term 25000
                    // also matches.
                    strwhere += " and Term between " + ((fields.Year) * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // This writes into the caller's fields object, so after the call the caller
                    // sees Record set to 1500.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both term bounds are inclusive and are spliced into the text next to the @qi
                    // condition, so the effective lower bound is the larger of term and StartTerm.
                    strwhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }
                // A nonzero Record supplied by the caller is kept when no Year or term range
                // applies. For example, Record 50 produces TOP (50).
                Record = fields.Record;
            }
            string top = "";
            // A Record of zero or less leaves out TOP entirely, which returns every matching row.
            if (Record > 0) top = " top (" + Record.ToString() + ")";
            // @statement is given 2000 characters because the TOP clause and the range clause are
            // inserted into it. OpenCode1 > -1 leaves out rows whose first number is stored as
            // negative.
            DbParameter[] parameters = 
            {
				DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar, 2000, 
				     "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_TianJin] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strwhere + " ORDER BY [Term] DESC"), 
                DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", SqlDbType.Int, 4, term)
            };
            // ExecuteDatatable buffers the whole result before mapping, unlike the reader-based
            // methods above.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_TianJin data = new GP11x5Info_TianJin
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        };
                        // As in the other queries, the five numbers are copied into OpenCode in
                        // position order.
                        data.OpenCode = new List<Int32> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5 };
                        list.Add(data);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns at most two draws at or after term, oldest first. This is the given term, if it
        /// is stored, and the one that follows it. For example, a term of 1004 over stored terms
        /// 1003 to 1006 gives 1004 and then 1005.
        /// </summary>
        public IList<GP11x5Info_TianJin> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_TianJin> list = new List<GP11x5Info_TianJin>();
            DbParameter[] parameters = 
            {
				DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_TianJin] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi", SqlDbType.Int, 4, term)
            };
            // The same sp_executesql call pattern as the other trend queries, with @qi bound as an
            // int parameter.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (dr.Read())
                {
                    GP11x5Info_TianJin data = new GP11x5Info_TianJin
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                    };
                    data.OpenCode = new List<Int32> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5 };
                    list.Add(data);
                }
                dr.Dispose();
            }
            return list;
        }
        #endregion
        /// <summary>
        /// 按日查询走势
        /// </summary>
        public IList<GP11x5Info_TianJin> ToListByYear(DateTime SearchTime)
        {
            // startDate is midnight at the start of SearchTime's day and endDate is midnight at
            // the start of the next day. For example, a SearchTime of 15:30 on some day gives
            // 00:00 that day and 00:00 the following day.
            DateTime startDate = SearchTime.Date;
            DateTime endDate = SearchTime.AddDays(1).Date;
            // Both comparisons are strict. A draw whose OpenTime is exactly at the starting
            // midnight is therefore not returned, and one at the next midnight falls outside the
            // range too. Matches come back sorted by ascending Term.
            string strSQL = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_TianJin] WHERE [OpenTime]>@startDate AND [Opentime]<@endDate ORDER BY [Term] asc";
            DbParameter[] parameters =
            {
                DbHelper.MakeInParam(InterfaceId, "@startDate", SqlDbType.DateTime, 8, startDate),
                DbHelper.MakeInParam(InterfaceId, "@endDate", SqlDbType.DateTime, 8, endDate)
            };
            IList<GP11x5Info_TianJin> list = new List<GP11x5Info_TianJin>();
            // This is a plain CommandType.Text query with named parameters rather than
            // sp_executesql. A null or empty DataTable gives an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, strSQL, parameters))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_TianJin data = new GP11x5Info_TianJin
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        data.OpenCode = new List<Int32> { data.OpenCode1, data.OpenCode2, data.OpenCode3, data.OpenCode4, data.OpenCode5 };
                        list.Add(data);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
    }
}
