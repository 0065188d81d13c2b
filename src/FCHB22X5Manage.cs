/*
 * Reads lottery draw rows from the DT_FCHB22X5 table and turns each one into an FCHB22X5Info whose
 * OpenCode list holds the five drawn numbers in column order. Every method builds its own SELECT,
 * runs it through DbHelper and maps rows the same way: Term, OpenCode1 to OpenCode5 and Opentime,
 * with Detail filled only by the full listing. The term-based methods pass their SQL text, a
 * parameter declaration and the term value to dbo.sp_executesql, so the term reaches the server as
 * the int parameter @qi rather than as text inside the query. The methods keep no state of their
 * own beyond the InterfaceId held by the base repository, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Interface;
using Lottery.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Read-side repository for the FCHB22X5 draw table; each method returns a new list or object
    /// that the caller owns.
    /// </summary>
    public class FCHB22X5Manage : Repository<FCHB22X5Info>, Lottery.Interface.Infrastructure.Lottery.IFCHB22X5Service
    {
        /// <summary>
        /// The interfaceId goes to the base class and comes back as InterfaceId, which every
        /// DbHelper call below passes first.
        /// </summary>
        public FCHB22X5Manage(string interfaceId): base(interfaceId) { }

        #region 增删改查

        /// <summary>
        /// 读取指定期数新
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<FCHB22X5Info> ToListForTrend(long term, Lottery.Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            // Rows are added in the order the query returns them, so the list order is set by the
            // ORDER BY clause.
            IList<FCHB22X5Info> List = new List<FCHB22X5Info>();

            // Picks at most two rows with Term at or below the given term, newest first: term 100
            // gives 100 and 99 if both exist, or 99 and 98 if 100 is not stored. The fields
            // argument is not read.
            DbParameter[] spParams ={
DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB22X5] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
            };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", spParams))
            {
                while (reader.Read())
                {
                    Lottery.Entity.Lottery.FCHB22X5Info info = new Entity.Lottery.FCHB22X5Info
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"])
                    };
                    // The OpenCode list copies the five numbered columns in order, so index 0 is
                    // OpenCode1 and index 4 is OpenCode5.
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    List.Add(info);
                }
                reader.Dispose();
            }

            return List;
        }

        /// <summary>
        /// 读取指定期数至最后一期
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<FCHB22X5Info> GetListToEnd(long term, Lottery.Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            IList<FCHB22X5Info> List = new List<FCHB22X5Info>();

            // Returns every row from the given term onward in ascending order, e.g. term 100 gives
            // 100, 101, 102 and so on up to the latest stored term; no row limit applies and
            // fields is not read.
            DbParameter[] spParams ={
DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB22X5] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
            };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", spParams))
            {
                while (reader.Read())
                {
                    Lottery.Entity.Lottery.FCHB22X5Info info = new Entity.Lottery.FCHB22X5Info
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"])
                    };

                    // Same five-number packing as the other readers, so callers can treat results
                    // from any method alike.
                    info.OpenCode = new List<int>() { info.OpenCode1,
                    info.OpenCode2,info.OpenCode3,info.OpenCode4,info.OpenCode5};

                    List.Add(info);
                }
                reader.Dispose();
            }
            return List;
        }

        /// <summary>
        /// 读取指定期数至最后一期
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<FCHB22X5Info> GetListToEnd(long term, Entity.TrendChartSearchField fields)
        {
            IList<FCHB22X5Info> List = new List<FCHB22X5Info>();
            DbParameter[] spParams;
            int NumRepeat = fields == null ? 0 : fields.NumRepeat;

            // condition is appended after the Term >= @qi filter, so both limits apply together;
            // it is built only from integer fields turned into strings.
            string condition = "";
            int topnum = 0;
            if (fields != null)
            {
                // A year takes precedence over a term range: StartTerm and EndTerm are looked at
                // only when Year is zero or less.
                if (fields.Year > 0)
                {
                    // The range runs from Year*1000 to (Year+1)*1000, inclusive at both ends as
                    // SQL BETWEEN is: Year 2023 gives Term between 2023000 and 2024000.
                    condition += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back onto the caller's fields object, so after this call
                    // fields.Record reads 1500.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // The range is used only when both ends are positive; a single bound on its
                    // own falls through to the default row count.
                    condition += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else
                {
                    // With neither year nor range, a Record of zero means the latest 30 draws; any
                    // other Record is kept as given.
                    if (fields.Record == 0)
                        fields.Record = 30;
                }
                // Worked case: Year 0, no range, Record 0 gives topnum 30; Year 2023 gives topnum
                // 1500 whatever Record held before.
                topnum = fields.Record;
            }
            string top = "";
            // When fields is null topnum stays 0 and no TOP clause is added, so every matching row
            // from term onward comes back; a negative Record has the same effect.
            if (topnum > 0)
                top = " top (" + topnum.ToString() + ")";
            //读取指定期数的开奖结果开始
            {
                // Rows with OpenCode1 of -1 or less are left out, and the DESC order makes TOP
                // keep the newest terms: with Record 30 and more matches, the 30 highest terms are
                // returned, highest first.
                spParams = new DbParameter[]{
   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 2000, "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB22X5] WHERE  OpenCode1 > -1 and [Term]>=@qi " + condition + " ORDER BY [Term] DESC"),
   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
  };
                // ExecuteDatatable loads all matching rows before mapping, unlike the reader used
                // by the other term queries.
                using (DataTable rs = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", spParams))
                {
                    //遍历每一条结果信息  并处理
                    if (rs != null && 0 < rs.Rows.Count)
                    {
                        foreach (DataRow dr in rs.Rows)
                        {
                            //读取开奖结果
                            Lottery.Entity.Lottery.FCHB22X5Info info = new Lottery.Entity.Lottery.FCHB22X5Info
                            {
                                Term = TypeConverter.ObjectToInt(dr["Term"]),
                                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                                OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                            };

                            info.OpenCode = new List<int>() { info.OpenCode1,
                    info.OpenCode2,info.OpenCode3,info.OpenCode4,info.OpenCode5};

                            List.Add(info);
                        }
                    }
                    rs.Dispose();
                }
            }
            //读取指定期数的开奖结果结束
            return List;
        }




        /// <summary>
        /// Reads the whole table in ascending term order with no parameters; this is the only
        /// method that also fills Detail.
        /// </summary>
        public override IList<FCHB22X5Info> ToList()
        {
            IList<FCHB22X5Info> List = new List<FCHB22X5Info>();
            using (DataTable rs = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime],[Detail] FROM [DT_FCHB22X5] ORDER BY [Term] ASC"))
            {
                if (rs != null && 0 < rs.Rows.Count)
                {
                    foreach (DataRow dr in rs.Rows)
                    {
                        Lottery.Entity.Lottery.FCHB22X5Info info = new Lottery.Entity.Lottery.FCHB22X5Info
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            Detail = dr["Detail"].ToString(),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        List.Add(info);
                    }
                }
                rs.Dispose();
            }
            return List;
        }

        /// <summary>
        /// 读取指定后两期
        /// </summary>
        public IList<FCHB22X5Info> ToListForNextTrend(long term, Lottery.Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            IList<FCHB22X5Info> List = new List<FCHB22X5Info>();

            // Mirror of ToListForTrend in the other direction: at most two rows with Term at or
            // above the given term, oldest first, e.g. term 100 gives 100 and 101, or 101 and 102
            // if 100 is not stored.
            DbParameter[] spParams ={
DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHB22X5] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double, 4,term)
            };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", spParams))
            {
                while (reader.Read())
                {
                    Lottery.Entity.Lottery.FCHB22X5Info info = new Entity.Lottery.FCHB22X5Info
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["Opentime"])
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1,
                    info.OpenCode2,info.OpenCode3,info.OpenCode4,info.OpenCode5};

                    List.Add(info);
                }

                reader.Dispose();
            }
            return List;
        }

        /// <summary>
        /// Returns the draw with the highest Term.
        /// </summary>
        public FCHB22X5Info GetMaxTermInfo()
        {
            IList<FCHB22X5Info> List = new List<FCHB22X5Info>();

            // TOP 1 with descending order yields at most one row, so the loop below adds at most
            // one entry to List.
            using (DataTable rs = DbHelper.ExecuteDatatable(InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [DT_FCHB22X5] ORDER BY [Term] desc"))
            {
                if (rs != null && 0 < rs.Rows.Count)
                {
                    foreach (DataRow dr in rs.Rows)
                    {
                        Lottery.Entity.Lottery.FCHB22X5Info info = new Lottery.Entity.Lottery.FCHB22X5Info
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        List.Add(info);
                    }
                }
                rs.Dispose();
            }

            // If the table is empty, List stays empty and null is returned.
            return List.Count > 0 ? List[0] : null;
        }

        #endregion
    }
}
