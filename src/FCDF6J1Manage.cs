/*
 * Reads and writes draw records in the DT_FCDF6J1 table, each with a term number, seven open
 * codes, an open time and a detail text. Every DbHelper call is keyed by the InterfaceId the base
 * repository holds. Save upserts by term, and Delete also clears trend-chart rows joined on that
 * term. The read methods either map full rows through LoadEntity or build partial entities inline
 * from narrower SELECTs, and each read also copies OpenCode1–7, in that order, into the OpenCode
 * list. Term-based reads go through sp_executesql with the term bound as @qi, and ToPaging hands a
 * built where clause to the usp_st_page procedure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository for FCDF6J1Info rows; each instance is bound to the one connection key passed to
    /// the base constructor and reuses it for every DbHelper call.
    /// </summary>
    public class FCDF6J1Manage : Repository<FCDF6J1Info>, IFCDF6J1Service
    {
        public FCDF6J1Manage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Writes one draw: if a row with the same Term exists it is updated in place by its Id,
        /// otherwise a new row is inserted, so Term acts as the upsert key; returns true when the
        /// executed statement reports at least one affected row.
        /// </summary>
        public override bool Save(Entity.Lottery.FCDF6J1Info entity)
        {
            // The same parameter array serves both the UPDATE and the INSERT, so every name bound
            // here must appear in whichever statement runs.
            DbParameter[] paras ={ 
                                  DbHelper.MakeInParam(base.InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode6", DbType.Double, 4, entity.OpenCode6),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenCode7", DbType.Double, 4, entity.OpenCode7),
                                  DbHelper.MakeInParam(base.InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
                                  DbHelper.MakeInParam(base.InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail)
                               };

            // Tracks whether the lookup found a row; the update path returns from inside the
            // reader block, so the insert below runs only when no matching Id was found.
            bool isUpdate = false;

            // A separate array is needed for the lookup because that query binds only @Term.
            DbParameter[] paras2 ={
                    DbHelper.MakeInParam(base.InterfaceId, "@Term", DbType.Double, 4, entity.Term)
                               };

            // TOP 1 means that if a term is already stored more than once, only the first Id
            // returned is updated.
            using (IDataReader dataReader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1 Id FROM [DT_FCDF6J1] WHERE [Term]= @Term", paras2))
            {
                // An Id of zero or less counts as no match and falls through to the insert.
                if (dataReader.Read() && (dataReader[0] != null && TypeConverter.ObjectToInt(dataReader["Id"]) > 0))
                {
                    isUpdate = true;
                    // The found Id is formatted into the text while every value is still bound by
                    // parameter; AddTime is reset to the server clock on each update.
                    string sqlUpdate = string.Format("UPDATE DT_FCDF6J1 SET Term = @Term,\r\n                                                               OpenCode1 = @OpenCode1,\r\n                                                               OpenCode2 = @OpenCode2,\r\n                                                               OpenCode3 = @OpenCode3,\r\n                                                               OpenCode4 = @OpenCode4,\r\n                                                               OpenCode5 = @OpenCode5,\r\n                                                               OpenCode6 = @OpenCode6,\r\n                                                               OpenCode7 = @OpenCode7,\r\n                                                               OpenTime = @OpenTime,\r\n                                                               Detail = @Detail,\r\n                                                               AddTime = GETDATE()\r\n                                                        WHERE Id = {0}", dataReader["Id"].ToString());
                    return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(base.InterfaceId, CommandType.Text, sqlUpdate, paras)) > 0);
                }
            }

            if (!isUpdate)
            {
                // With no column list, values are matched by position, so the table's columns must
                // run Term, OpenCode1–7, OpenTime, AddTime, Detail, with GETDATE() filling the
                // AddTime slot.
                var sqlInsert = string.Format(@"INSERT INTO DT_FCDF6J1
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenTime,GETDATE(),@Detail");
                return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(base.InterfaceId, CommandType.Text, sqlInsert, paras)) > 0);
            }

            return false;
        }

        /// <summary>
        /// 删除走势数据
        /// </summary>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;
            DbParameter[] paras ={ 
                                     DbHelper.MakeInParam(base.InterfaceId, "@Id", DbType.Double, 4, Id)
                                   };
            // Trend-chart rows are linked to a draw only by Term, so they are removed first
            // through a join on the draw's Id while that draw row still exists; deleting the draw
            // first would leave nothing to join against and those rows would remain.
            sql = string.Format(@"
                                    DELETE A FROM DT_FCDF6J1TrendChartData A
                                    INNER JOIN DT_FCDF6J1 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");

            // The draw row is deleted whether or not any trend-chart rows were removed.
            DbHelper.ExecuteNonQuery(base.InterfaceId, CommandType.Text, sql, paras);
            sql = string.Format(@"DELETE DT_FCDF6J1 WHERE Id = @Id");
            // True only when the draw row itself was removed; an unknown Id yields false.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(base.InterfaceId, CommandType.Text, sql, paras)) > 0);
        }

        #region get
        /// <summary>
        /// Looks up one draw by Id, whatever type the key has, and returns null when no row
        /// matches; the full column list is selected because LoadEntity reads every one of those
        /// columns.
        /// </summary>
        public override FCDF6J1Info Get<TKey>(TKey key)
        {
            // Stays null unless a row is read.
            FCDF6J1Info entity = null;
            DbParameter[] paras ={
                     DbHelper.MakeInParam(base.InterfaceId, "@Id", DbType.Double, 4, key)
                                   };
            using (IDataReader dataReader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime] FROM [DT_FCDF6J1] WHERE [Id]= @Id", paras))
            {
                if (dataReader.Read())
                {
                    entity = LoadEntity(dataReader);
                }
                dataReader.Dispose();
            }
            return entity;
        }
        #endregion
        #region page
        /// <summary>
        /// Returns one page of draws ordered by Term descending, and sets recordCount from the
        /// procedure's second result set.
        /// </summary>
        public override IList<FCDF6J1Info> ToPaging(FCDF6J1Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();

            // Starting from 1=1 lets each optional filter be appended with a leading AND; a null
            // entity or a Term of zero or less adds no filter, so all rows are paged. Term 2019001
            // gives the text "1=1  AND [Term]=2019001".
            string parames = "1=1 ";
            if (entity != null)
            {
                if (entity.Term > 0)
                    parames += " AND [Term]=" + entity.Term;
            }

            recordCount = 0;
            string fields = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime]", orderField = "Term desc", tableName = "DT_FCDF6J1";


            // The table, column list, order and where text are passed as strings for usp_st_page
            // to assemble its query, together with the page size and index.
            DbParameter[] paras ={
                     DbHelper.MakeInParam(base.InterfaceId, "@pageSize", DbType.Double, 4, pageSize),
                     DbHelper.MakeInParam(base.InterfaceId, "@page", DbType.Double, 4, pageIndex),
                     DbHelper.MakeInParam(base.InterfaceId, "@tableName", DbType.Int64, 500, tableName),
                     DbHelper.MakeInParam(base.InterfaceId, "@field", DbType.Int64, 1000, fields),
                     DbHelper.MakeInParam(base.InterfaceId, "@orderField", DbType.Int64, 50, orderField),
                     DbHelper.MakeInParam(base.InterfaceId, "@where", DbType.Int64, 2000, parames)
                                   };

            // The first result set holds the page rows, each mapped through LoadEntity.
            using (IDataReader dataReader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "usp_st_page", paras))
            {
                while (dataReader.Read())
                {
                    list.Add(LoadEntity(dataReader));
                }
                // The total count is read from the first column of a second result set; if the
                // procedure returns none, or it has no row, recordCount stays 0.
                if (dataReader.NextResult())
                {
                    if (dataReader.Read())
                    {
                        // GetInt32 requires that count column to be an int.
                        recordCount = dataReader.GetInt32(0);
                    }
                }
                dataReader.Dispose();
            }
            return list;
        }

        #endregion
        /// <summary>
        /// Maps one row that carries all twelve columns selected by Get and ToPaging; since it
        /// reads Id, Detail and Addtime it only suits queries that select them, which is why the
        /// narrower queries below build entities inline. OpenTime and Addtime get DateTime.MinValue
        /// as their conversion fallback.
        /// </summary>
        protected override FCDF6J1Info LoadEntity(IDataReader dr)
        {
            var fCDF6J1Info = new FCDF6J1Info
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = TypeConverter.ObjectToInt(dr["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], DateTime.MinValue),
                Detail = dr["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            // The list repeats the seven codes in column order, so OpenCode[0] equals OpenCode1
            // and OpenCode[6] equals OpenCode7.
            fCDF6J1Info.OpenCode = new List<int>
            {
                fCDF6J1Info.OpenCode1,
                fCDF6J1Info.OpenCode2,
                fCDF6J1Info.OpenCode3,
                fCDF6J1Info.OpenCode4,
                fCDF6J1Info.OpenCode5,
                fCDF6J1Info.OpenCode6,
                fCDF6J1Info.OpenCode7
            };
            return fCDF6J1Info;
        }

        /// <summary>
        /// Returns at most two draws, newest first: the row at the given term if present, and the
        /// nearest one before it. With terms 98, 99 and 101 stored, term 100 yields 99 then 98, and
        /// term 101 yields 101 then 99.
        /// </summary>
        public IList<FCDF6J1Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();

            // sp_executesql runs the statement with @qi declared through @params and bound from
            // term.
            DbParameter[] paras ={
                            DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCDF6J1] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                            DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                            DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
                                   };
            using (IDataReader dataReader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (dataReader.Read())
                {
                    // Only Term, the codes and OpenTime are set, since Id, Detail and Addtime are
                    // not selected here.
                    var fcdf6J1Info = new FCDF6J1Info
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dataReader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dataReader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["Opentime"])
                    };
                    fcdf6J1Info.OpenCode = new List<int>
                    {
                        fcdf6J1Info.OpenCode1,
                        fcdf6J1Info.OpenCode2,
                        fcdf6J1Info.OpenCode3,
                        fcdf6J1Info.OpenCode4,
                        fcdf6J1Info.OpenCode5,
                        fcdf6J1Info.OpenCode6,
                        fcdf6J1Info.OpenCode7
                    };
                    list.Add(fcdf6J1Info);
                }
                dataReader.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 取出所在期并往下取
        /// </summary>
        public IList<FCDF6J1Info> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every draw from the given term onward in ascending term order, that term
            // included; the list is empty when term is above the highest stored.
            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();

            DbParameter[] paras ={
                            DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCDF6J1] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                            DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                            DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
                                   };
            // Unlike the TOP 2 queries, no cap is applied, so the result grows with the table.
            using (IDataReader dataReader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (dataReader.Read())
                {
                    var fcdf6J1Info = new FCDF6J1Info
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dataReader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dataReader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["Opentime"])
                    };
                    fcdf6J1Info.OpenCode = new List<int>
                    {
                        fcdf6J1Info.OpenCode1,
                        fcdf6J1Info.OpenCode2,
                        fcdf6J1Info.OpenCode3,
                        fcdf6J1Info.OpenCode4,
                        fcdf6J1Info.OpenCode5,
                        fcdf6J1Info.OpenCode6,
                        fcdf6J1Info.OpenCode7
                    };
                    list.Add(fcdf6J1Info);
                }
                dataReader.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Trend-chart read: draws with Term at or above term and a first code above -1, newest
        /// first, narrowed and capped by the search fields.
        /// </summary>
        public IList<FCDF6J1Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();

            string strwhere = "";
            int record = 0;
            // A null fields object leaves record at 0, so no TOP is added and every matching row
            // is returned.
            if (fields != null)
            {
                // Year takes precedence over a term range; both cap results at 1500 and write that
                // cap back into fields.Record, which the caller then sees. Year 2019 gives "Term
                // between 2019000 and 2020000", both ends inclusive.
                if (fields.Year > 0)
                {
                    strwhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when both StartTerm and EndTerm are positive; 100 and 200 add "
                    // and Term between 100 and 200 ".
                    strwhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year or range, a Record of 0 defaults to the latest 30 draws; any
                    // positive Record already set is kept as the cap.
                    fields.Record = 30;
                }
                record = fields.Record;
            }
            string strtop = "";
            // TOP is applied after the DESC order, so it keeps the highest terms; Record 30 gives
            // "SELECT  top (30) ...".
            if (record > 0)
                strtop = " top (" + record.ToString() + ")";

            DbParameter[] paras ={
                            DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + strtop + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCDF6J1] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strwhere + @" ORDER BY [Term] DESC"),
                            DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                            DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
                                   };
            using (DataTable dt = DbHelper.ExecuteDatatable(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                // A null or empty table yields an empty list.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        var fcdf6J1Info = new FCDF6J1Info
                        {
                            Term = TypeConverter.ObjectToInt(dt.Rows[i]["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dt.Rows[i]["Opentime"])
                        };
                        fcdf6J1Info.OpenCode = new List<int>
                    {
                        fcdf6J1Info.OpenCode1,
                        fcdf6J1Info.OpenCode2,
                        fcdf6J1Info.OpenCode3,
                        fcdf6J1Info.OpenCode4,
                        fcdf6J1Info.OpenCode5,
                        fcdf6J1Info.OpenCode6,
                        fcdf6J1Info.OpenCode7
                    };
                        list.Add(fcdf6J1Info);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Loads every draw in ascending term order with Detail but without Id or Addtime, so those
        /// stay at their defaults on each entity.
        /// </summary>
        public override IList<FCDF6J1Info> ToList()
        {
            string sql = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime],[Detail] FROM [DT_FCDF6J1] ORDER BY [Term] ASC";

            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();
            // This call takes only the SQL text, with no parameters bound.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sql))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        var fcdf6J1Info = new FCDF6J1Info
                        {
                            Term = TypeConverter.ObjectToInt(dt.Rows[i]["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode7"]),
                            Detail = dt.Rows[i]["Detail"].ToString(),
                            OpenTime = TypeConverter.ObjectToDateTime(dt.Rows[i]["Opentime"])
                        };
                        fcdf6J1Info.OpenCode = new List<int>
                    {
                        fcdf6J1Info.OpenCode1,
                        fcdf6J1Info.OpenCode2,
                        fcdf6J1Info.OpenCode3,
                        fcdf6J1Info.OpenCode4,
                        fcdf6J1Info.OpenCode5,
                        fcdf6J1Info.OpenCode6,
                        fcdf6J1Info.OpenCode7
                    };
                        list.Add(fcdf6J1Info);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Counterpart of ToListForTrend in the other direction: up to two draws, oldest first, the
        /// given term if present and the next one after it. With terms 100, 102 and 103 stored,
        /// term 101 yields 102 then 103.
        /// </summary>
        public IList<FCDF6J1Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();

            DbParameter[] paras ={
                            DbHelper.MakeInParam(base.InterfaceId, "@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCDF6J1] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                            DbHelper.MakeInParam(base.InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                            DbHelper.MakeInParam(base.InterfaceId, "@qi", DbType.Double, 4, term)
                                   };
            using (IDataReader dataReader = DbHelper.ExecuteReader(base.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras))
            {
                while (dataReader.Read())
                {
                    var fcdf6J1Info = new FCDF6J1Info
                    {
                        Term = TypeConverter.ObjectToInt(dataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dataReader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dataReader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dataReader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dataReader["Opentime"])
                    };
                    fcdf6J1Info.OpenCode = new List<int>
                    {
                        fcdf6J1Info.OpenCode1,
                        fcdf6J1Info.OpenCode2,
                        fcdf6J1Info.OpenCode3,
                        fcdf6J1Info.OpenCode4,
                        fcdf6J1Info.OpenCode5,
                        fcdf6J1Info.OpenCode6,
                        fcdf6J1Info.OpenCode7
                    };
                    list.Add(fcdf6J1Info);
                }
                dataReader.Dispose();
            }

            return list;
        }


        /// <summary>
        /// Returns the draw with the highest term, or null when the table is empty; Id and Addtime
        /// are selected but not copied onto the result.
        /// </summary>
        public FCDF6J1Info GetMaxTermInfo()
        {
            string sql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Addtime] FROM [DT_FCDF6J1] ORDER BY [Term] desc";
            IList<FCDF6J1Info> list = new List<FCDF6J1Info>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sql))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        var fcdf6J1Info = new FCDF6J1Info
                        {
                            Term = TypeConverter.ObjectToInt(dt.Rows[i]["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dt.Rows[i]["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dt.Rows[i]["Opentime"])
                        };
                        fcdf6J1Info.OpenCode = new List<int>
                    {
                        fcdf6J1Info.OpenCode1,
                        fcdf6J1Info.OpenCode2,
                        fcdf6J1Info.OpenCode3,
                        fcdf6J1Info.OpenCode4,
                        fcdf6J1Info.OpenCode5,
                        fcdf6J1Info.OpenCode6,
                        fcdf6J1Info.OpenCode7
                    };
                        list.Add(fcdf6J1Info);
                    }
                }
                dt.Dispose();
            }
            // The list holds at most one entry because of TOP 1.
            return list.Count > 0 ? list[0] : null;
        }
    }
}
