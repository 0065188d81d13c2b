/*
 * Stores and reads lottery draw rows in the GP_11x5_GuangDong table, where each row holds a Term,
 * five open-code columns, OpenTime and Addtime. Save writes through a stored procedure, Delete and
 * Get work by Id, and the other methods serve read queries: the latest term, short windows before
 * or after a term, trend lists with optional year, term-range or row-count limits, and lists for
 * one calendar day. Every database call goes through DbHelper with the InterfaceId given to the
 * constructor, and no other state is shared between calls. Get fills an entity through the
 * IDataReader overload of LoadEntity. List methods map only the columns they select, copy the five
 * codes into OpenCode in order, and never set Addtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Common;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Interface;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository over GP11x5Info_GuangDong that also fulfils I11x5GuangDongService; the overrides
    /// below replace the base CRUD members with table-specific SQL.
    /// </summary>
    public class GP11x5GuangDongManage : Repository<GP11x5Info_GuangDong>, I11x5GuangDongService
    {
        /// <summary>
        /// The id is handed to the base class and read back as InterfaceId in every DbHelper call
        /// of this class.
        /// </summary>
        public GP11x5GuangDongManage(string interfaceId)
            : base(interfaceId)
        {
            
        }

        /// <summary>
        /// Sends every field except Id to the stored procedure, with Term bound as BigInt; it
        /// returns true only when the procedure's scalar result converts to an int greater than
        /// zero.
        /// </summary>
        public override bool Save(GP11x5Info_GuangDong entity)
        {
            DbParameter[] parms = {
                                   DbHelper.MakeInParam(InterfaceId, "@Term",SqlDbType.BigInt,8,entity.Term),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode1",SqlDbType.Int,4,entity.OpenCode1),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode2",SqlDbType.Int,4,entity.OpenCode2),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode3",SqlDbType.Int,4,entity.OpenCode3),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode4",SqlDbType.Int,4,entity.OpenCode4),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenCode5",SqlDbType.Int,4,entity.OpenCode5),
                                   DbHelper.MakeInParam(InterfaceId, "@OpenTime", SqlDbType.DateTime,8, entity.OpenTime),
                                   DbHelper.MakeInParam(InterfaceId, "@Addtime", SqlDbType.DateTime,8,entity.Addtime)
                                 };
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_GuangDong_save", parms)) > 0;
        }

        /// <summary>
        /// Removes the row with the given Id; it returns false when no row matched, because the
        /// affected-row count is then zero.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;
            DbParameter[] parms = { 
                                  DbHelper.MakeInParam(InterfaceId, "@Id",SqlDbType.Int,4,Id)
                                };
            // The statement has no format placeholders, and Id reaches it only as the bound @Id
            // parameter.
            sql = string.Format("DELETE GP_11x5_GuangDong WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms)) > 0;
        }


        public override GP11x5Info_GuangDong Get<TKey>(TKey key)
        {
            GP11x5Info_GuangDong result = null;
            DbParameter[] parms = {
                                   DbHelper.MakeInParam(InterfaceId, "@Id",SqlDbType.Int,4,key)
                                 };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_GuangDong] WHERE [Id]= @Id", parms))
            {
                if (dr.Read())
                {
                    result = LoadEntity(dr);
                }
                dr.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Loads every row, oldest term first, into a DataTable; a null or empty table yields an
        /// empty list, not null.
        /// </summary>
        public override IList<GP11x5Info_GuangDong> ToList()
        {
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_GuangDong] ORDER BY [Term] asc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the five codes and OpenTime are mapped, so Id and Addtime
                        // keep their defaults; Term passes through ObjectToInt here, not
                        // Convert.ToInt64 as in LoadEntity.
                        GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong() { Term = TypeConverter.ObjectToInt(dr["Term"]), OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]), OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]), OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]), OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]), OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]), OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]) };
                        // OpenCode keeps column order 1..5, so index 0 is OpenCode1.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Maps a complete row, Id and Addtime included. Term goes through Convert.ToInt64, which
        /// throws on DBNull, while the two dates get DateTime.MinValue as their fallback argument.
        /// OpenCode is not filled here.
        /// </summary>
        protected override GP11x5Info_GuangDong LoadEntity(DataRow dr)
        {
            GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong();

            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, read from the reader's current record, so the
        /// caller must already have called Read and got true, as Get does.
        /// </summary>
        protected override GP11x5Info_GuangDong LoadEntity(IDataReader reader)
        {
            GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong();

            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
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



        /// <summary>
        /// Takes the row with the highest Term and fills only Term, OpenTime and Addtime; an empty
        /// table gives null.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode result = null;
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_GuangDong] ORDER BY [Term] DESC"))
            {
                if (dr.Read())
                {
                    result = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),
                    };
                }

                dr.Close();
            }

            return result;
        }

        public IList<GP11x5Info_GuangDong> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();

            DbParameter[] parms = { 
                                  DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_GuangDong] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                  DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term),
                                };

            // Rows are streamed from the reader, and the list stays empty when nothing matches.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"]),
                    };

                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }

                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Returns every row from term onward in ascending order, with no row cap, and leaves
        /// OpenTime unset.
        /// </summary>
        public IList<GP11x5Info_GuangDong> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();

            DbParameter[] parms = { 
                                  DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_GuangDong] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term),
                                };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                    };

                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }

                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Builds an optional term filter and a row cap from fields, then returns matching rows
        /// newest first. With fields null there is no extra filter and no TOP, so every row with
        /// Term &gt;= term whose OpenCode1 is above -1 is returned.
        /// </summary>
        public IList<GP11x5Info_GuangDong> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();

            int numRepeat = fields == null ? 0 : fields.NumRepeat;

            string sTrendTrem = "";
            int trendTop = 0;
            if (fields != null)
            {
                // A year limits terms to Year*1000 through (Year+1)*1000, both ends included by
                // BETWEEN; Year 2015 gives 2015000 to 2016000. Record is written back into the
                // caller's fields object, which therefore sees it changed to 1500.
                if (fields.Year > 0)
                {
                    sTrendTrem += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // This branch is used only without a year and only when both ends of the range
                    // are positive. It is inclusive and also overwrites Record with 1500.
                    sTrendTrem += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no full range and no Record, the cap defaults to 30. Any other
                    // Record, negative included, is kept as given.
                    fields.Record = 30;
                }

                trendTop = fields.Record;
            }

            string trendtopstr = "";
            // Zero or negative trendTop adds no TOP clause, so the query returns every matching
            // row.
            if (trendTop > 0)
                trendtopstr = " top (" + trendTop.ToString() + ")";

            // Only integers from fields are concatenated into the statement, while term still goes
            // in as @qi. Because of ORDER BY DESC, TOP keeps the newest N rows. With Record 0 and
            // no year or range, the statement becomes "SELECT top (30) ... WHERE OpenCode1 > -1
            // and [Term]>=@qi ORDER BY [Term] DESC", which returns the 30 newest terms at or after
            // term.
            DbParameter[] parms = { 
                                  DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar,2000,"SELECT " + trendtopstr + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_GuangDong] WHERE  OpenCode1 > -1 and [Term]>=@qi " + sTrendTrem + " ORDER BY [Term] DESC"),
                                  DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term),
                                };

            // The result is read into a DataTable; a null or empty table leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"])
                        };

                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }

                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Returns at most two rows with Term &gt;= term in ascending order: the given term, if
        /// present, and the one after it. With terms 100 and 102 only, term 101 gives [102].
        /// </summary>
        public IList<GP11x5Info_GuangDong> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();

            DbParameter[] parms = { 
                                  DbHelper.MakeInParam(InterfaceId, "@statement", SqlDbType.NVarChar,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_GuangDong] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                  DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                  DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term),
                                };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                    };

                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }

                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Filters one calendar day, not a year. st is midnight at the start of SearchTime's day
        /// and et is the next midnight, and both comparisons are strict. A call at 10:30 on day D
        /// covers rows after 00:00 of D and before 00:00 of D+1, so a draw stamped exactly at D
        /// 00:00 is left out.
        /// </summary>
        public IList<GP11x5Info_GuangDong> ToListByYear(DateTime SearchTime)
        {
            DateTime st = SearchTime.Date;
            DateTime et = SearchTime.AddDays(1).Date;
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_GuangDong] WHERE [OpenTime]>@st AND [Opentime]<@et ORDER BY [Term] asc";
            DbParameter[] parms = {
                                  DbHelper.MakeInParam(InterfaceId, "@st",SqlDbType.DateTime,8,st),
                                  DbHelper.MakeInParam(InterfaceId, "@et",SqlDbType.DateTime,8,et)
                                };
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id and Addtime are not mapped here, unlike in GetListByDate.
                        GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong() { Term = TypeConverter.ObjectToInt(dr["Term"]), OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]), OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]), OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]), OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]), OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]), OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]) };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Covers Date's whole calendar day with inclusive bounds from 00:00:00 to 23:59:59. It is
        /// the only list method that also fills Id.
        /// </summary>
        public IList<GP11x5Info_GuangDong> GetListByDate(DateTime Date)
        {
            DateTime st = Date.Date;
            // Moving back one second from the next midnight makes et the last whole second of the
            // day, so the <= comparison stops at 23:59:59.
            DateTime et = Date.Date.AddDays(1).AddSeconds(-1);
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_GuangDong] WHERE [OpenTime]>=@st AND [Opentime]<=@et ORDER BY [Term] asc";
            DbParameter[] parms = {
                                  DbHelper.MakeInParam(InterfaceId, "@st",SqlDbType.DateTime,8,st),
                                  DbHelper.MakeInParam(InterfaceId, "@et",SqlDbType.DateTime,8,et)
                                };
            IList<GP11x5Info_GuangDong> list = new List<GP11x5Info_GuangDong>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Addtime is selected but not mapped, so it keeps its default.
                        GP11x5Info_GuangDong entity = new GP11x5Info_GuangDong()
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

                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }

            return list;
        }
    }
}
