/*
 * Stores and reads draw results in the SQL Server table DT_TCFJ36X7 through DbHelper, passing the
 * InterfaceId given to the constructor on every call. Each row holds a term number, eight codes,
 * an open time, detail text and an add time, and every reader also copies the eight codes into the
 * OpenCode list. Save inserts or updates a draw by its Term. Delete removes a draw together with
 * its rows in DT_TCFJ36X7TrendChartData. The readers fetch a draw by Id, a page of draws, small or
 * open-ended Term windows around a given term, all draws, or the highest term, and the windowed
 * readers run their SELECT through sp_executesql with @qi bound to that term.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure;
using Lottery.Interface.Infrastructure.Lottery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository for the eight-code draw table. Save, Delete, Get, ToPaging, LoadEntity and ToList
    /// override the base Repository, and the remaining public readers come from ITCFJ36X7Service.
    /// </summary>
    public class TCFJ36X7Manage : Repository<TCFJ36X7Info>, ITCFJ36X7Service
    {
        /// <summary>
        /// interfaceId goes to the base class, and this class reads it back as InterfaceId for the
        /// first argument of each DbHelper call.
        /// </summary>
        public TCFJ36X7Manage(string interfaceId) : base(interfaceId) { }
        public override bool Save(TCFJ36X7Info entity)
        {
            // One parameter set serves both the UPDATE and the INSERT below, so every name here
            // must appear in whichever statement runs.
            var prams = new System.Data.Common.DbParameter[]{
                DbHelper.MakeInParam(InterfaceId,"@Term",System.Data.DbType.Double,4,entity.Term),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode1",System.Data.DbType.Double,4,entity.OpenCode1),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode2",System.Data.DbType.Double,4,entity.OpenCode2),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode3",System.Data.DbType.Double,4,entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode4",System.Data.DbType.Double,4,entity.OpenCode4),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode5",System.Data.DbType.Double,4,entity.OpenCode5),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode6",System.Data.DbType.Double,4,entity.OpenCode6),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode7",System.Data.DbType.Double,4,entity.OpenCode7),
                DbHelper.MakeInParam(InterfaceId,"@OpenCode8",System.Data.DbType.Double,4,entity.OpenCode8),
                DbHelper.MakeInParam(InterfaceId,"@OpenTime",System.Data.DbType.Currency,0,entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId,"@Detail",System.Data.DbType.Int64,500,entity.Detail)
             };
            // Stays false when no row exists for the Term, or when the found row's Id does not
            // convert to a positive number, and then the insert branch runs.
            bool isUpdate = false;
            // The lookup needs only @Term, so it gets its own array instead of reusing prams.
            System.Data.Common.DbParameter[] termParms = new System.Data.Common.DbParameter[]{
                 DbHelper.MakeInParam(InterfaceId,"@Term",System.Data.DbType.Double,4,entity.Term)
            };
            // TOP 1 means that if several rows share a Term, only the first one returned is
            // updated.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 Id FROM [DT_TCFJ36X7] WHERE [Term]= @Term", termParms))
            {
                if (dr.Read())
                {
                    // A row whose Id converts to 0 or less counts as not found, so control falls
                    // through to the insert.
                    if (dr[0] != null && TypeConverter.ObjectToInt(dr["Id"]) > 0)
                    {
                        isUpdate = true;
                        // The found Id is formatted into the SQL text, so only that row changes.
                        // For example, Term 123 found with Id 15 ends in WHERE Id = 15. Term is
                        // set to the value it was matched on, and AddTime is reset to the server
                        // clock on each update.
                        string sqlUpdate = string.Format(@"UPDATE DT_TCFJ36X7 SET Term = @Term,
                                                               OpenCode1 = @OpenCode1,
                                                               OpenCode2 = @OpenCode2,
                                                               OpenCode3 = @OpenCode3,
                                                               OpenCode4 = @OpenCode4,
                                                               OpenCode5 = @OpenCode5,
                                                               OpenCode6 = @OpenCode6,
                                                               OpenCode7 = @OpenCode7,
                                                               OpenCode8 = @OpenCode8,
                                                               OpenTime = @OpenTime,
                                                               Detail = @Detail,
                                                               AddTime = GETDATE()
                                                        WHERE Id = {0}", dr["Id"].ToString());
                        // The method returns from inside the using block, so the reader is
                        // disposed on the way out. The result is true only when the UPDATE reports
                        // at least one affected row.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlUpdate, prams)) > 0;
                    }
                }
            }
            // Reached when no usable row was found for this Term.
            if (!isUpdate)
            {
                // The INSERT has no column list, so its values are positional and must match the
                // table's column order: Term, eight codes, OpenTime, the add time from GETDATE(),
                // then Detail. Reordering table columns would shift the stored values.
                string sqlInsert = string.Format(@"INSERT INTO DT_TCFJ36X7
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenCode8,@OpenTime,GETDATE(),@Detail");
                // True when the INSERT reports at least one affected row.
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlInsert, prams)) > 0;
            }
            return false;
        }
        /// <summary>
        /// Deletes by row Id. Dependent rows go first because the join that finds them needs the
        /// draw row still in place.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;
            // Both DELETE statements below read the same @Id parameter from this array.
            System.Data.Common.DbParameter[] parms = new System.Data.Common.DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id",System.Data.DbType.Double,4,Id)
            };
            // The trend rows are matched by Term through the draw with this Id, so every trend row
            // sharing that Term is removed.
            sql = string.Format(@"
                                    DELETE A FROM DT_TCFJ36X7TrendChartData A
                                    INNER JOIN DT_TCFJ36X7 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");
            // The draw itself is deleted whether or not any trend rows were removed.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms);
            // The return value reflects only this second statement: true if the draw row existed
            // and was deleted.
            sql = string.Format("DELETE DT_TCFJ36X7 WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms)) > 0;
        }
        public override TCFJ36X7Info Get<TKey>(TKey key)
        {
            TCFJ36X7Info entity = null;
            System.Data.Common.DbParameter[] parms = new System.Data.Common.DbParameter[]{
                 DbHelper.MakeInParam(InterfaceId,"@Id",System.Data.DbType.Double,4,key)
            };
            // The column list includes Id, Detail and Addtime because LoadEntity reads them by
            // name.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Detail],[Addtime] FROM [DT_TCFJ36X7] WHERE [Id]= @Id", parms))
            {
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Close();
            }
            return entity;
        }
        /// <summary>
        /// Returns one page of draws, newest Term first, from the usp_st_page procedure.
        /// recordCount receives the total from its second result set.
        /// </summary>
        public override IList<TCFJ36X7Info> ToPaging(TCFJ36X7Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            // Starting from "1=1" lets each filter be appended with a leading AND. With Term 5 the
            // text becomes "1=1  AND [Term]=5".
            string strWhere = "1=1 ";
            if (entity != null)
            {
                // A null entity, or a Term of 0 or less, leaves the filter empty, so all rows are
                // paged.
                if (entity.Term > 0) strWhere += " AND [Term]=" + entity.Term + "";
            }
            // Stays 0 if the procedure returns no second result set or that set has no row.
            recordCount = 0;
            // These names are passed to the procedure as text, and they must cover every column
            // LoadEntity reads.
            string field = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Detail],[Addtime]";
            string orderField = "Term desc";
            string tableName = "DT_TCFJ36X7";
            System.Data.Common.DbParameter[] parms = new System.Data.Common.DbParameter[]{
                DbHelper.MakeInParam(InterfaceId, "@pageSize",System.Data.DbType.Double,4,pageSize),
                DbHelper.MakeInParam(InterfaceId, "@page",System.Data.DbType.Double,4,pageIndex),
                DbHelper.MakeInParam(InterfaceId, "@tableName",System.Data.DbType.Int64,500,tableName),
                DbHelper.MakeInParam(InterfaceId, "@field",System.Data.DbType.Int64,1000,field),
                DbHelper.MakeInParam(InterfaceId, "@orderField",System.Data.DbType.Int64,50,orderField),
                DbHelper.MakeInParam(InterfaceId, "@where",System.Data.DbType.Int64,2000,strWhere)
            };
            // The procedure's first result set holds the page rows, which are mapped in order.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                //下一结果集，即总记录数
                if (dr.NextResult())
                {
                    // Reads the first column of the first row of that set as the total.
                    if (dr.Read()) recordCount = dr.GetInt32(0);//总记录数
                }
                dr.Close();
            }
            return list;
        }
        /// <summary>
        /// Maps a full row, so the query feeding it must supply Id, Term, the eight codes,
        /// Opentime, Detail and Addtime. A missing or unconvertible time becomes DateTime.MinValue.
        /// </summary>
        protected override TCFJ36X7Info LoadEntity(IDataReader dr)
        {
            var model = new TCFJ36X7Info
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
                OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]),
                OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], DateTime.MinValue),
                Detail = dr["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            // OpenCode1 to OpenCode8 go into OpenCode here, so the list has 8 entries, as in the
            // other readers in this class.
            model.OpenCode = new List<int>() {
                model.OpenCode1,
                model.OpenCode2,
                model.OpenCode3,
                model.OpenCode4,
                model.OpenCode5,
                model.OpenCode6,
                model.OpenCode7,
                model.OpenCode8
            };
            return model;
        }

        /// <summary>
        /// Returns up to two draws with Term at or below the given term, newest first. With draws
        /// 98, 99 and 100 and term 100 the list is [100, 99]. With term 99 it is [99, 98]. With a
        /// term below every draw it is empty.
        /// </summary>
        public IList<TCFJ36X7Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            // sp_executesql runs @statement with the parameters declared in @params ("@qi int"),
            // and @qi supplies their value, so the term is bound rather than pasted into the SQL.
            System.Data.Common.DbParameter[] parms = new System.Data.Common.DbParameter[]{
                DbHelper.MakeInParam(InterfaceId, "@statement",System.Data.DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ36X7] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params",System.Data.DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi",System.Data.DbType.Double,4,term)
            };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    // Only Term, the codes and OpenTime are filled, so Id, Detail and Addtime keep
                    // their default values on these objects.
                    var model = new TCFJ36X7Info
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
                    model.OpenCode = new List<int>() {
                   model.OpenCode1,
                   model.OpenCode2,
                   model.OpenCode3,
                   model.OpenCode4,
                   model.OpenCode5,
                   model.OpenCode6,
                   model.OpenCode7,
                   model.OpenCode8,
                };
                    list.Add(model);
                }
                dr.Close();
            }
            return list;
        }

        /// <summary>
        /// Returns every draw from the given term onward, oldest first. With draws 98 to 100 and
        /// term 99 the list is [99, 100].
        /// </summary>
        public IList<TCFJ36X7Info> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            System.Data.Common.DbParameter[] parms = new System.Data.Common.DbParameter[]{
                DbHelper.MakeInParam(InterfaceId, "@statement",System.Data.DbType.Int64,200,@"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ36X7] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params",System.Data.DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi",System.Data.DbType.Double,4,term)
            };
            // Same sp_executesql call pattern as ToListForTrend, with no row limit.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    var model = new TCFJ36X7Info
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
                    model.OpenCode = new List<int>() {
                   model.OpenCode1,
                   model.OpenCode2,
                   model.OpenCode3,
                   model.OpenCode4,
                   model.OpenCode5,
                   model.OpenCode6,
                   model.OpenCode7,
                   model.OpenCode8,
                };
                    list.Add(model);
                }
                dr.Close();
            }
            return list;
        }

        /// <summary>
        /// Returns draws for a trend chart, newest first. The row count and Term range come from
        /// fields, and the method writes the chosen Record back into the caller's fields object.
        /// </summary>
        public IList<TCFJ36X7Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            DbParameter[] parms = null;
            // A null fields object gives 0 here and leaves strWhere empty and rec at 0.
            var numRepeat = fields == null ? 0 : fields.NumRepeat;
            var strWhere = "";
            var rec = 0;
            if (fields != null)
            {
                // A year takes precedence over a start and end term. Year 15 limits Term to
                // between 15000 and 16000, both ends inclusive, and raises the cap to 1500 rows.
                if (fields.Year > 0)
                {
                    strWhere = strWhere + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when both ends are positive. StartTerm 100 with EndTerm 200 gives
                    // "between 100 and 200", and the cap is again 1500 rows.
                    strWhere = strWhere + " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0) { fields.Record = 30; }
                rec = fields.Record;
            }


            string topstr = "";
            // With rec at 0 or below, for example when fields is null, no TOP is added and every
            // matching row is returned.
            if (rec > 0) topstr = " top (" + rec + ")"; //额外添加sql

            // The statement combines the optional TOP, the fixed filters OpenCode1 > -1 and Term
            // >= @qi, and the range text, and sorts descending. A cap therefore keeps the newest
            // rows. For example, with term 0, no range and Record 0, the result is the 30 highest
            // terms whose first code is not negative.
            parms = new System.Data.Common.DbParameter[]{
                DbHelper.MakeInParam(InterfaceId, "@statement",System.Data.DbType.Int64,2000,@"SELECT "+topstr+" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ36X7] WHERE  OpenCode1 > -1 and [Term]>=@qi "+strWhere+" ORDER BY [Term] DESC"),
                DbHelper.MakeInParam(InterfaceId, "@params",System.Data.DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi",System.Data.DbType.Double,4,term)
            };
            // A DataTable is used instead of a reader, so all rows are loaded before mapping
            // starts.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null or empty table leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var model = new TCFJ36X7Info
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
                        model.OpenCode = new List<int>() {
                   model.OpenCode1,
                   model.OpenCode2,
                   model.OpenCode3,
                   model.OpenCode4,
                   model.OpenCode5,
                   model.OpenCode6,
                   model.OpenCode7,
                   model.OpenCode8,
                };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns every draw, oldest first. Detail is mapped here, but Id, although selected, is
        /// not copied, so each object keeps the default Id.
        /// </summary>
        public override IList<TCFJ36X7Info> ToList()
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime],[Detail] FROM [DT_TCFJ36X7] ORDER BY [Term] ASC"))
            {
                // A null or empty table returns an empty list instead of null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var model = new TCFJ36X7Info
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
                            Detail = dr["Detail"].ToString(),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        model.OpenCode = new List<int>() {
                            model.OpenCode1,
                            model.OpenCode2,
                            model.OpenCode3,
                            model.OpenCode4,
                            model.OpenCode5,
                            model.OpenCode6,
                            model.OpenCode7,
                            model.OpenCode8
                        };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            return list;
        }


        /// <summary>
        /// The forward counterpart of ToListForTrend: up to two draws with Term at or above the
        /// given term, oldest first. With draws 98 to 100 and term 99 the list is [99, 100]. With
        /// term 100 it is [100]. With a term above every draw it is empty.
        /// </summary>
        public IList<TCFJ36X7Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            System.Data.Common.DbParameter[] parms = new System.Data.Common.DbParameter[]{
                DbHelper.MakeInParam(InterfaceId, "@statement",System.Data.DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ36X7] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                DbHelper.MakeInParam(InterfaceId, "@params",System.Data.DbType.Int64,10,"@qi int"),
                DbHelper.MakeInParam(InterfaceId, "@qi",System.Data.DbType.Double,4,term)
            };
            // The reader is closed explicitly inside the using block, and the using disposes it as
            // well.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    var model = new TCFJ36X7Info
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
                    model.OpenCode = new List<int>() {
                   model.OpenCode1,
                   model.OpenCode2,
                   model.OpenCode3,
                   model.OpenCode4,
                   model.OpenCode5,
                   model.OpenCode6,
                   model.OpenCode7,
                   model.OpenCode8
                };
                    list.Add(model);
                }
                dr.Close();
            }
            return list;
        }

        /// <summary>
        /// Returns the draw with the highest Term, or null when the table has no rows. The list
        /// only carries the at most one row that TOP 1 yields.
        /// </summary>
        public TCFJ36X7Info GetMaxTermInfo()
        {
            IList<TCFJ36X7Info> list = new List<TCFJ36X7Info>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [DT_TCFJ36X7] ORDER BY [Term] desc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the codes and OpenTime are mapped, so Id and Addtime stay at
                        // their defaults even though the query selects them.
                        var model = new TCFJ36X7Info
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
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        model.OpenCode = new List<int>() {
                            model.OpenCode1,
                            model.OpenCode2,
                            model.OpenCode3,
                            model.OpenCode4,
                            model.OpenCode5,
                            model.OpenCode6,
                            model.OpenCode7,
                            model.OpenCode8
                        };
                        list.Add(model);
                    }
                }
                dt.Dispose();
            }
            // An empty table leaves the list empty, which gives null here.
            return list.Count > 0 ? list[0] : null;
        }
    }
}
