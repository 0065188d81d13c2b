/*
 * Reads and writes draw records in the GP_K3_JiLin table through the shared DbHelper, each record
 * holding a term number, three open codes and open and add times. Save goes through a stored
 * procedure, Delete, Get, ToList and the two date queries run parameterized text SQL, and the
 * trend queries pass their SELECT text and a parameter declaration to sp_executesql with the term
 * bound as @qi. Rows become entities either through the two LoadEntity overrides, which fill Id
 * and Addtime, or through inline initializers that also build the OpenCode list from the three
 * codes. The identifier given to the constructor goes to the base Repository, and every DbHelper
 * call here passes InterfaceId. The TrendChartSearchField overload of GetListToEnd writes a new
 * Record value back into the fields object it receives.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lottery.Common;
using Lottery.Entity;
using System.Data.Common;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using System.Linq;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for K3Info_JiLin rows that implements IK3JiLinService, overriding the base
    /// create, delete, get and list methods and adding term-window and date-window queries.
    /// </summary>
    public class K3JiLinManage : Repository<K3Info_JiLin>, IK3JiLinService
    {

        /// <summary>
        /// Only hands interfaceId to the base class; no other state is kept here.
        /// </summary>
        public K3JiLinManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends the term, the three codes and both times to ugp_K3_JiLin_save and reads the scalar
        /// it returns; any value that converts to zero or less makes Save return false, so the
        /// procedure's return value decides success.
        /// </summary>
        public override bool Save(K3Info_JiLin entity)
        {
            DbParameter[] parms ={ 
				                 DbHelper.MakeInParam(InterfaceId,"@Term", DbType.AnsiString,8,entity.Term),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode1", DbType.Double ,4,entity.OpenCode1),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode2", DbType.Double ,4,entity.OpenCode2),
								 DbHelper.MakeInParam(InterfaceId,"@OpenCode3", DbType.Double ,4,entity.OpenCode3),
								 DbHelper.MakeInParam(InterfaceId,"@OpenTime", DbType.Currency  ,8,entity.OpenTime),
								 DbHelper.MakeInParam(InterfaceId,"@Addtime", DbType.Currency  ,8,entity.Addtime)
                                     };

            int result = TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_K3_JiLin_save", parms));

            return result > 0 ? true : false;
        }

        /// <summary>
        /// Removes one row by Id; the count returned by ExecuteNonQuery is compared with zero, so
        /// only a positive count gives true.
        /// </summary>
        public override bool Delete(int Id)
        {
            string commandText = string.Empty;

            DbParameter[] parms ={ 
			                     DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double ,4,Id)		
                                     };

            // The format string has no placeholders, so this is plain text; the Id reaches SQL
            // only through the bound @Id parameter.
            commandText = string.Format("DELETE GP_K3_JiLin WHERE Id = @Id");

            int result = TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, commandText, parms));

            return result > 0 ? true : false;
        }

        public override K3Info_JiLin Get<TKey>(TKey key)
        {
            K3Info_JiLin entity = null;

            DbParameter[] parms ={ 
			                     DbHelper.MakeInParam(InterfaceId,"@Id", DbType.Double ,4,key)		
                                     };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] " +
                "FROM [GP_K3_JiLin] " +
                "WHERE [Id]= @Id", parms))
            {
                // Only the first row is read; if the reader is empty the entity stays null and
                // null is returned.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// Returns the whole table ordered by ascending Term; unlike LoadEntity, Id and Addtime are
        /// left unset and Term is read through ObjectToInt rather than Convert.ToInt64.
        /// </summary>
        public override IList<K3Info_JiLin> ToList()
        {
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] " +
                "FROM [GP_K3_JiLin] " +
                "ORDER BY [Term] asc"))
            {
                // A null or empty table leaves the list empty, so callers get an empty list and
                // never null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiLin info = new K3Info_JiLin
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                        };
                        // The list keeps the column order, so codes 2, 5 and 6 in OpenCode1 to
                        // OpenCode3 give OpenCode as [2, 5, 6].
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        infos.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Maps every column of a DataRow, giving DateTime.MinValue as the fallback for both times;
        /// it does not build the OpenCode list, so entities made here have only the three separate
        /// codes.
        /// </summary>
        protected override K3Info_JiLin LoadEntity(DataRow dr)
        {
            K3Info_JiLin entity = new K3Info_JiLin
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = Convert.ToInt64(dr["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
				OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
				OpenTime =TypeConverter.ObjectToDateTime(dr["OpenTime"],DateTime.MinValue),
				Addtime =TypeConverter.ObjectToDateTime(dr["Addtime"],DateTime.MinValue)
            };

            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload but over an open reader; Get relies on it, and it
        /// also leaves OpenCode unset.
        /// </summary>
        protected override K3Info_JiLin LoadEntity(IDataReader reader)
        {
            K3Info_JiLin entity = new K3Info_JiLin
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = Convert.ToInt64(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
            };

            return entity;
        }

        /// <summary>
        /// Picks the row with the highest Term and copies only Term, OpenTime and Addtime into a
        /// LotteryOpenCode, leaving the codes out; an empty table gives null.
        /// </summary>
        public Lottery.Entity.LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode info = null;

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] " +
                "FROM [GP_K3_JiLin] " +
                "ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    info = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return info;
        }

        /// <summary>
        /// Runs the query through sp_executesql and returns up to two rows with Term at or below
        /// the given term, newest first; for term 150 it yields 150 then 149 when both exist, or
        /// only the older row when 150 is absent.
        /// </summary>
        public IList<K3Info_JiLin> ToListForTrend(long term,LotterySearchField fields)
        {
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            // @statement carries the SQL text and @params declares @qi for sp_executesql, which
            // then binds the third parameter's value to @qi inside the statement.
            DbParameter[] parameters ={
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] " +
                                        "FROM [GP_K3_JiLin] WHERE [Term]<=@qi " +
                                        "ORDER BY [Term] DESC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10, "@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double ,4,term)
                                   };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    K3Info_JiLin info = new K3Info_JiLin
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };
                    info.OpenCode = new List<int>(){info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                    infos.Add(info);
                }
                reader.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Returns every row from the given term onward in ascending Term order, filling only Term
        /// and the codes; OpenTime is not selected, so it stays at its default.
        /// </summary>
        public IList<K3Info_JiLin> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            DbParameter[] parameters ={
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] " +
                                        "FROM [GP_K3_JiLin] WHERE [Term] >= @qi " +
                                        "ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10, "@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double ,4,term)
                                   };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    K3Info_JiLin info = new K3Info_JiLin
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                    infos.Add(info);
                }
                reader.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Builds an optional extra term filter and a TOP limit from the search fields, then
        /// returns matching rows newest first, skipping any row whose OpenCode1 is -1 or lower
        /// through the OpenCode1 &gt; -1 condition.
        /// </summary>
        public IList<K3Info_JiLin> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            int numrepeat = (fields == null ? 0 : fields.NumRepeat);

            string whereParse = "";
            int topValue = 0;
            // With null fields no extra filter is added and topValue stays 0, so no TOP clause is
            // written and every row with Term at or above term comes back.
            if (fields != null)
            {
                // Year wins over a term range; Year 2015 gives Term between 2015000 and 2016000,
                // inclusive on both ends, which matches terms whose leading digits are the year
                // followed by three more digits.
                if (fields.Year > 0)
                {
                    whereParse += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;//如果取全年数据的话，则设置为1500期
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    whereParse += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;//默认取最近30期数据
                }
                // The limit comes from Record after the branches above, so the caller's fields
                // object ends up holding 1500 or 30 whenever those branches changed it.
                topValue = fields.Record;
            }
            string topParser = "";
            // Record 30 yields " top (30)"; a zero or negative value leaves the clause empty and
            // no row limit is applied.
            if (topValue > 0) topParser = " top (" + topValue.ToString() + ")";

            // whereParse is pasted into the statement text as built from integer fields, and only
            // @qi is passed as a bound parameter.
            DbParameter[] parameters ={
                                   DbHelper.MakeInParam(InterfaceId,"@statement",
                                   DbType.Int64, 2000, "SELECT " + topParser + " [Term],[OpenCode1],[OpenCode2],[OpenCode3] " +
                                        "FROM [GP_K3_JiLin] WHERE  OpenCode1 > -1 and [Term]>=@qi " + whereParse + " ORDER BY [Term] DESC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10, "@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double ,4,term)
                                   };

            // Loads the whole result into a DataTable; a null or empty table leaves the returned
            // list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiLin info = new K3Info_JiLin
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                        };
                        info.OpenCode = new List<int>(){info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        infos.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Mirror of ToListForTrend in the other direction: up to two rows with Term at or above
        /// the given term, oldest first, so term 150 yields 150 then 151 when both exist; OpenTime
        /// is not selected.
        /// </summary>
        public IList<K3Info_JiLin> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            DbParameter[] parameters ={
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] " +
                                        "FROM [GP_K3_JiLin] WHERE [Term]>=@qi  " +
                                        "ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10, "@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi", DbType.Double ,4,term)
                                   };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters))
            {
                while (reader.Read())
                {
                    K3Info_JiLin info = new K3Info_JiLin
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                    infos.Add(info);
                }
                reader.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Returns the draws of a single calendar day, not a year: the window runs from midnight of
        /// SearchTime's date to the next midnight, with both bounds exclusive, so a draw stamped
        /// exactly at the starting midnight is not returned.
        /// </summary>
        public IList<K3Info_JiLin> ToListByYear(DateTime SearchTime)
        {
            DateTime StartTime = SearchTime.Date;
            // Adding a day before taking Date gives the following midnight whatever the time part,
            // so a value at 14:00 still produces a full day's window.
            DateTime EndTime = SearchTime.AddDays(1).Date;
            string commandText = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] " +
                "FROM [GP_K3_JiLin] " +
                "WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime " +
                "ORDER BY [Term] asc";
            DbParameter[] parms ={
                                     DbHelper.MakeInParam(InterfaceId,"@StartTime", DbType.DateTime ,8,StartTime),
                                     DbHelper.MakeInParam(InterfaceId,"@EndTime", DbType.DateTime ,8,EndTime)
                                 };
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, commandText, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiLin info = new K3Info_JiLin
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        infos.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infos;
        }

        /// <summary>
        /// Returns the draws of the given day using inclusive bounds, filling Id but leaving
        /// Addtime unset, in ascending Term order.
        /// </summary>
        public IList<K3Info_JiLin> GetListByDate(DateTime Date)
        {
            DateTime StartTime = Date.Date;
            // The end bound is one second before the next midnight, so any time on a day gives a
            // window from 00:00:00 to 23:59:59 of that same day.
            DateTime EndTime = Date.Date.AddDays(1).AddSeconds(-1);
            string commandText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] " +
                "FROM [GP_K3_JiLin] " +
                "WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime " +
                "ORDER BY [Term] asc";
            DbParameter[] parms ={
                                     DbHelper.MakeInParam(InterfaceId,"@StartTime", DbType.DateTime ,8,StartTime),
                                     DbHelper.MakeInParam(InterfaceId,"@EndTime", DbType.DateTime ,8,EndTime)
                                 };
            IList<K3Info_JiLin> infos = new List<K3Info_JiLin>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, commandText, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        K3Info_JiLin info = new K3Info_JiLin
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3 };
                        infos.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infos;
        }
    }
}
