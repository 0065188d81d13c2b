/*
 * Stores and reads draw records in the DT_TCZJ6J1 table, where each draw has a term number, seven
 * open codes, an open time, a detail text and an add time. Save inserts or updates a draw keyed by
 * its term. Delete removes a draw together with its rows in DT_TCZJ6J1TrendChartData. The read
 * methods build entities from a data reader or a DataTable, and each fills the OpenCode list from
 * the seven code columns in order. Trend queries run parameterised SQL through dbo.sp_executesql
 * with @qi declared as int, and paging goes through the usp_st_page stored procedure; every
 * database call passes the InterfaceId given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Data;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery;


namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository for one draw table that overrides the generic save, delete, get, paging and list
    /// members and adds trend-chart queries for the ITCZJ6J1Service contract.
    /// </summary>
    public class TCZJ6J1Manage : Repository<TCZJ6J1Info>, ITCZJ6J1Service
    {
        /// <summary>
        /// The interfaceId goes to the base repository and comes back as InterfaceId, which is the
        /// first argument of every DbHelper call below.
        /// </summary>
        public TCZJ6J1Manage(string interfaceId)
            : base(interfaceId)
        {
        }


        /// <summary>
        /// Inserts or updates a draw keyed by its term: when a row with the same term already
        /// exists it is overwritten, otherwise a new row is inserted. Returns true when the
        /// executed statement affects at least one row.
        /// </summary>
        public override bool Save(TCZJ6J1Info entity)
        {

            // The same ten parameters serve both the UPDATE and the INSERT, so both statements
            // must use exactly these parameter names.
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term),
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),  
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2), 
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4), 
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode6",DbType.Double,4,entity.OpenCode6), 
                                      DbHelper.MakeInParam(InterfaceId,"@OpenCode7",DbType.Double,4,entity.OpenCode7),                                                                
                                      DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,0,entity.OpenTime),                 
                                      DbHelper.MakeInParam(InterfaceId,"@Detail",DbType.Int64,500,entity.Detail)
								};

            bool IsUpdate = false;
            // The lookup needs only the term, so it gets its own single-parameter array.
            DbParameter[] paramsTerm =
            {
                DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term)
            };

            // Finds the existing row for this term, if any; because of TOP 1, when several rows
            // share a term only one of them is updated.
            using (IDataReader objReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text,"SELECT TOP 1 Id FROM [DT_TCZJ6J1] WHERE [Term]= @Term",paramsTerm))
            {
                if (objReader.Read())
                {
                    // A row whose Id converts to zero or less counts as not found, so control
                    // falls through to the insert.
                    if (objReader[0] != null && TypeConverter.ObjectToInt(objReader["Id"]) > 0)
                    {
                        IsUpdate = true;
                        // The Id read from the lookup is written into the SQL text, while all data
                        // values stay bound as parameters; AddTime is reset to the server time on
                        // every update.
                        string sqlUpdate = string.Format(@"UPDATE DT_TCZJ6J1 SET Term = @Term,
                                                               OpenCode1 = @OpenCode1,
                                                               OpenCode2 = @OpenCode2,
                                                               OpenCode3 = @OpenCode3,
                                                               OpenCode4 = @OpenCode4,
                                                               OpenCode5 = @OpenCode5,
                                                               OpenCode6 = @OpenCode6,
                                                               OpenCode7 = @OpenCode7,
                                                               OpenTime = @OpenTime,
                                                               Detail = @Detail,
                                                               AddTime = GETDATE()
                                                        WHERE Id = {0}", objReader["Id"].ToString());

                        // The method returns here on the update path, so the code below runs only
                        // when no row with a positive Id was found for the term.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlUpdate, prams)) > 0 ? true : false;
                    }
                }
            }
            if (IsUpdate == false)
            {
                // The INSERT has no column list, so the SELECT values map to the table columns by
                // position: term, the seven codes, open time, server time for the add time, then
                // detail. Any change to the table's column order must be matched here.
                string sqlInsert = string.Format(@"INSERT INTO DT_TCZJ6J1
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenTime,GETDATE(),@Detail");
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlInsert , prams)) > 0 ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Deletes a draw by Id together with the trend chart rows that share its term, and returns
        /// true only when the draw row itself was removed.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sqlDelete = string.Empty;
            // Both DELETE statements below reuse this one @Id parameter array.
            DbParameter[] prams = { DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id) };
            // Trend rows go first because they are found by joining on the draw's term; once the
            // draw row is gone, the join would match nothing.
            sqlDelete = string.Format(@"
                                    DELETE A FROM DT_TCZJ6J1TrendChartData A
                                    INNER JOIN DT_TCZJ6J1 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");
            // The draw row is deleted whether or not any trend rows were removed.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlDelete, prams);
            sqlDelete = string.Format("DELETE DT_TCZJ6J1 WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlDelete, prams)) > 0 ? true : false;
        }

        public override TCZJ6J1Info Get<TKey>(TKey key)
        {
            TCZJ6J1Info entity = null;
            DbParameter[] prams = {
                                      DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key),
								};
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime] FROM [DT_TCZJ6J1] WHERE [Id]= @Id", prams))
            {
                // Only the first row is read, because the lookup is by Id.
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Returns one page of draws, optionally filtered to a single term, and reports the total
        /// matching count through recordCount.
        /// </summary>
        public override IList<TCZJ6J1Info> ToPaging(TCZJ6J1Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();

            // The filter starts as an always-true condition so each optional clause can be
            // appended with AND. A null entity or a term of zero or less leaves the page
            // unfiltered, while a term of 20 yields "1=1  AND [Term]=20".
            string strWhere = "1=1 ";
            if (entity != null)
            {
                if (entity.Term > 0) strWhere += " AND [Term]=" + entity.Term;
            }
            // recordCount stays 0 when the procedure returns no second result set with a row.
            recordCount = 0;
            string fieldShow = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime]";
            // Term desc is passed as the sort, so page one holds the highest terms.
            string fieldOrder = "Term desc";
            string tableName = "DT_TCZJ6J1";

            // usp_st_page receives the table, column list, sort and WHERE text as strings, and the
            // page size and page index as numbers. The column list must include every column that
            // LoadEntity reads.
            DbParameter[] prams = {
                                 DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
                                 DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),                                
                                 DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,tableName),
                                 DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,fieldShow),
                                 DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,fieldOrder),
                                 DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,strWhere)
								 };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", prams))
            {
                // The first result set holds the rows of the requested page.
                while (dr.Read())
                {
                    items.Add(LoadEntity(dr));
                }
                // The second result set holds the total count in its first column, read as a
                // 32-bit integer.
                if (dr.NextResult() && dr.Read())
                {
                    recordCount = dr.GetInt32(0);
                }
                dr.Dispose();
            }
            return items;
        }

        /// <summary>
        /// Maps the current reader row to a full entity, so the reader must include every column
        /// named here; this is why Get and ToPaging also select Id, Detail and Addtime.
        /// </summary>
        protected override TCZJ6J1Info LoadEntity(IDataReader dr)
        {
            // Both date columns are converted with DateTime.MinValue passed as the fallback value,
            // and Detail is taken through ToString on the raw column value.
            TCZJ6J1Info entity = new TCZJ6J1Info()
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

            // OpenCode holds the seven codes in column order, so index 0 is OpenCode1 and index 6
            // is OpenCode7.
            entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2,entity.OpenCode3,entity.OpenCode4,entity.OpenCode5,entity.OpenCode6,entity.OpenCode7 };
             
            return entity;
        }

        #region "走势图显示集合方法"

        /// <summary>
        /// 显示走势图集合方法
        /// </summary>
        /// <param name="term">期数,查询小于等于参数值的2笔游戏基础数据</param>
        /// <returns>IList<TCZJ6J1Info></returns>
        public IList<TCZJ6J1Info> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two draws with a term at or below the given one, newest first. For
            // term 100 it gives draw 100 when present, plus the nearest earlier term. The entities
            // carry only term, codes and open time.
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();
            // sp_executesql takes the statement text, the declaration "@qi int" and then the value
            // of @qi, so the term is bound as a parameter rather than spliced into the text.
            DbParameter[] paramsTerm =
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCZJ6J1] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
             };
            // Rows arrive in the statement's order, descending by term, so the first item is the
            // newest of the two.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paramsTerm))
            {
                while (dr.Read())
                {
                    TCZJ6J1Info entity = new TCZJ6J1Info()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
                    items.Add(entity);
                }
                dr.Dispose();
            }
            return items;
        }

        /// <summary>
        /// 显示走势图集合方法
        /// </summary>
        /// <param name="term">期数,查询大于等于参数值的游戏基础数据</param>
        /// <returns>IList<TCZJ6J1Info></returns>
        public IList<TCZJ6J1Info> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every draw from the given term onward in ascending term order, with no row
            // limit.
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();
            // Same sp_executesql call shape as the two-row trend query; only the >= condition, the
            // missing TOP and the ascending sort differ.
            DbParameter[] paramsTerm =
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCZJ6J1] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
             };
            // Rows are read in ascending term order, so the last item in the list is the newest
            // draw.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paramsTerm))
            {
                while (dr.Read())
                {
                    TCZJ6J1Info entity = new TCZJ6J1Info()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
                    items.Add(entity);
                }
                dr.Dispose();
            }
            return items;
        }

        /// <summary>
        /// 显示走势图集合方法
        /// </summary>
        /// <param name="term">期数,查询大于等于参数值的游戏基础数据</param>
        /// <returns>IList<TCZJ6J1Info></returns>
        public IList<TCZJ6J1Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds the trend query from the search fields. A year or a start/end term range caps
            // the result at 1500 rows; otherwise the caller's Record count is used, with 30 as the
            // default. Results are ordered newest term first.
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();
            string whereStr = "";
            DbParameter[] paramsTerm;
            int numRepeat = fields == null ? 0 : fields.NumRepeat;
            int record = 0;
            // Record is written back into the caller's fields object, so after this call it holds
            // the row cap that was applied.
            if (fields != null)
            {
                // Year takes precedence over a term range. With Year 2020 the clause becomes Term
                // between 2020000 and 2021000, and SQL BETWEEN includes both bounds.
                if (fields.Year > 0)
                {
                    whereStr += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // A range applies only when both StartTerm and EndTerm are positive; if either
                    // is zero, the range is ignored and the Record rule below applies.
                    whereStr += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                    fields.Record = 30;

                // When neither a year nor a range is set and Record is already nonzero, it is kept
                // as given. A negative Record leaves record below one, so no TOP is added below.
                record = fields.Record;
            }

            string topNum = "";
            // record stays 0 only when fields is null. In that case no TOP is added and every draw
            // from term onward is returned.
            if (record > 0)
                topNum = " top (" + record + ")";

            // The year or range clause is spliced into the statement text, while the starting term
            // is still bound through @qi. Rows with OpenCode1 of -1 or below are excluded. Because
            // the sort is descending, TOP keeps the highest terms: with term 0 and Record 30, the
            // result is the 30 latest draws.
            paramsTerm = new DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,"SELECT " + topNum + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCZJ6J1] WHERE  OpenCode1 > -1 and [Term]>=@qi " + whereStr + " ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
             };
            // This overload reads through a DataTable rather than a reader; a null or empty table
            // yields an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paramsTerm))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        TCZJ6J1Info entity = new TCZJ6J1Info()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
                        items.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return items;
        }
        #endregion



        //get opencode
        public override IList<TCZJ6J1Info> ToList()
        {
            // Returns every draw in ascending term order; unlike the trend queries, each entity
            // here also carries Detail.
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime],[Detail] FROM [DT_TCZJ6J1] ORDER BY [Term] ASC"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        TCZJ6J1Info entity = new TCZJ6J1Info()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            Detail = dr["Detail"].ToString(),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
                        items.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return items;
        }

        /// <summary>
        /// Returns at most two draws with a term at or above the given one, in ascending order: the
        /// given term when present, plus the nearest later one.
        /// </summary>
        public IList<TCZJ6J1Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();
            DbParameter[] paramsTerm =
            {
                DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_TCZJ6J1] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
             };
            // Rows arrive in ascending term order, so the first item is the given or next draw and
            // the second is the one after it.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paramsTerm))
            {
                while (dr.Read())
                {
                    TCZJ6J1Info entity = new TCZJ6J1Info()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
                    items.Add(entity);
                }
                dr.Dispose();
            }
            return items;
        }

        #region "得到游戏期数最大的所有信息"
        /// <summary>
        /// 游戏最大期数的信息
        /// </summary>
        /// <returns>TCZJ6J1Info</returns>
        public TCZJ6J1Info GetMaxTermInfo()
        {
            // Returns the draw with the highest term, or null when the table has no rows; the
            // entity carries only term, codes and open time.
            IList<TCZJ6J1Info> items = new List<TCZJ6J1Info>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Addtime] FROM [DT_TCZJ6J1] ORDER BY [Term] desc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    // The query has TOP 1, so the loop adds at most one entity, and items[0] below
                    // is that draw.
                    foreach (DataRow dr in dt.Rows)
                    {
                        TCZJ6J1Info entity = new TCZJ6J1Info()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
                        items.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return items.Count > 0 ? items[0] : null;
        }
        #endregion


    }
}
