/*
 * Stores and reads draw records in the DT_FCHD11X5 table. Each record holds a term number, five
 * open codes, an open time and a detail text, and every call goes through DbHelper with the
 * connection key kept in InterfaceId. Save looks the term up first, then updates the matching row
 * by its Id or inserts a new row. Delete removes DT_FCHD11X5TrendChartData rows for the draw's
 * term before it removes the draw row. Each reader maps rows into FCHD11X5Info and builds its
 * OpenCode list from the five code columns in order. Trend readers run parameterised text through
 * sp_executesql and fetch windows of terms around a given term.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository for one draw table, exposed through IFCHD11X5Service. Every query names
    /// DT_FCHD11X5 directly, and all database access is routed by the InterfaceId the base class
    /// stores.
    /// </summary>
    public class FCHD11X5Manage : Repository<FCHD11X5Info>, IFCHD11X5Service
    {
        /// <summary>
        /// The interfaceId is handed to the base class, which exposes it as InterfaceId; every
        /// DbHelper call below passes it to pick the connection.
        /// </summary>
        public FCHD11X5Manage(string interfaceId)
            : base(interfaceId)
        {

        }

        /// <summary>
        /// Upsert keyed on Term rather than on entity.Id. A draw whose term already exists is
        /// overwritten in place, and any other draw gets a new row. The result is true when the
        /// executed statement reports at least one affected row.
        /// </summary>
        public override bool Save(FCHD11X5Info entity)
        {
            // One parameter set serves both the UPDATE and the INSERT below, so every column
            // either statement uses must be bound here.
            DbParameter[] parms = {DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4,entity.Term),
									      DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4,entity.OpenCode1),
               DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4,entity.OpenCode2),
               DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4,entity.OpenCode3),
               DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4,entity.OpenCode4),
               DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4,entity.OpenCode5),DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 0,entity.OpenTime),
 DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64, 500,entity.Detail)
            };
            var isUpdate = false;
            // The lookup needs only the term, so it gets its own single-parameter array instead of
            // reusing parms.
            DbParameter[] dbparams =
                {
                    DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4,entity.Term)
                };
            using (
                 IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text,
                     @"SELECT TOP 1 Id FROM [DT_FCHD11X5] WHERE [Term]= @Term", dbparams))
            {
                if (dr.Read())
                {
                    // A row must both exist and carry a positive Id to count as a match. A found
                    // row whose Id converts to zero or less falls through to the INSERT path.
                    if (dr[0] != null && TypeConverter.ObjectToInt(dr["Id"]) > 0)
                    {
                        isUpdate = true;
                        // The matched Id is formatted straight into the WHERE clause, while the
                        // other values stay parameters. AddTime is reset to the server's current
                        // time on every overwrite, so it records the last save rather than the
                        // first.
                        var sqlUpdate =
                            string.Format(
                                @"UPDATE DT_FCHD11X5 SET Term = @Term,
                                                               OpenCode1 = @OpenCode1,
                                                               OpenCode2 = @OpenCode2,
                                                               OpenCode3 = @OpenCode3,
                                                               OpenCode4 = @OpenCode4,
                                                               OpenCode5 = @OpenCode5,
                                                               OpenTime = @OpenTime,
                                                               Detail = @Detail,
                                                               AddTime = GETDATE()
                                                        WHERE Id = {0}", dr["Id"].ToString());
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlUpdate, parms)) > 0;
                    }
                }
            }
            if (!isUpdate)
            {
                // The INSERT gives no column list, so its values are positional. Here AddTime
                // (GETDATE()) sits before Detail, in the reverse of the UPDATE's order, and the
                // value order must keep matching the table's insertable columns.
                var sqlInsert = string.Format(@"INSERT INTO DT_FCHD11X5
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenTime,GETDATE(),@Detail");
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlInsert, parms)) > 0;
            }
            return false;
        }

        /// <summary>
        /// Removes a draw by Id together with its trend rows. The result reflects only the second
        /// statement, so true means the draw row itself was deleted.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;
            DbParameter[] dbparams =
                    {
                        DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
                    };
            // The trend rows are found by joining to the draw row on Term. This has to run before
            // the draw row is deleted, because afterwards the join can no longer resolve Id to a
            // term and the trend rows would be left behind.
            sql = string.Format(@"
                                    DELETE A FROM DT_FCHD11X5TrendChartData A
                                    INNER JOIN DT_FCHD11X5 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");
            // The draw row is deleted whether or not any trend rows for its term were removed.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, dbparams);
            // The same single @Id parameter array is reused for the second statement.
            sql = string.Format(@"DELETE DT_FCHD11X5 WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, dbparams)) > 0;
        }

        /// <summary>
        /// Fetches one draw by its Id, returning null when no row matches. Every mapped field is
        /// filled, including Detail and Addtime.
        /// </summary>
        public override FCHD11X5Info Get<TKey>(TKey key)
        {
            FCHD11X5Info entity = null;
            // The generic key is bound as the @Id value whatever TKey is, so callers are expected
            // to pass the numeric row Id.
            DbParameter[] parms = { DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4,key) };
            using (
                IDataReader dr =
                    DbHelper.ExecuteReader(InterfaceId, CommandType.Text,
                                           @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Detail],[Addtime] FROM [DT_FCHD11X5] WHERE [Id]= @Id",
                                           parms))
            {

                // Only the first row is read; TOP 1 already limits the result to at most one row.
                if (dr.Read())
                {
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Returns one page of draws, newest term first, through the usp_st_page procedure. The
        /// total row count matching the filter comes back through recordCount.
        /// </summary>
        public override IList<FCHD11X5Info> ToPaging(FCHD11X5Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();
            var sqlWhere = "1=1 ";
            if (entity != null)
            {
                // A term of zero or less means no filter. For example, Term = 120 turns the filter
                // into "1=1  AND [Term]=120", while a null entity leaves just "1=1 ".
                if (entity.Term > 0)
                    sqlWhere += " AND [Term]=" + entity.Term;
            }
            // recordCount stays zero when the procedure returns no second result set or that set
            // has no rows.
            recordCount = 0;
            string field = @"[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Detail],[Addtime]";
            string sort = "Term desc";
            string tableName = "DT_FCHD11X5";
            // Table name, column list, sort and filter travel to the procedure as plain text
            // parameters. The procedure is expected to build the paging query from them.
            DbParameter[] parms = {
									      DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Double, 4,pageSize),
									      DbHelper.MakeInParam(InterfaceId, "@page", DbType.Double, 4,pageIndex),
                                          DbHelper.MakeInParam(InterfaceId, "@tableName", DbType.Int64, 500,tableName),
                                          DbHelper.MakeInParam(InterfaceId, "@field", DbType.Int64, 1000,field),
                                          DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.Int64, 50,sort),
                                          DbHelper.MakeInParam(InterfaceId, "@where", DbType.Int64, 2000,sqlWhere)
                                  };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                // The first result set is the page rows; the second set's first column holds the
                // total count.
                if (dr.NextResult() && dr.Read())
                {
                    recordCount = dr.GetInt32(0);
                }
                dr.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 装载实体
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <returns>实体</returns>
        protected override FCHD11X5Info LoadEntity(IDataReader dr)
        {
            // Maps a full row selected with the ten-column list used by Get and ToPaging. Dates
            // are converted with DateTime.MinValue given as the default argument. OpenCode is
            // rebuilt from the five code fields so it always follows column order 1 to 5.
            FCHD11X5Info entity = new FCHD11X5Info();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], System.DateTime.MinValue);
            entity.Detail = dr["Detail"].ToString();
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], System.DateTime.MinValue);
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
            return entity;
        }

        /// <summary>
        /// Returns up to two draws at or before the given term, newest first. For term 120 with
        /// draws 118, 119 and 120 stored, the list is 120 then 119. If 120 is absent, the list is
        /// 119 then 118. The fields argument does not shape the query.
        /// </summary>
        public IList<FCHD11X5Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();
            // sp_executesql takes the statement text, a declaration string for its parameters
            // ("@qi int") and then the value of each declared parameter by name.
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,@"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHD11X5] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            // Rows built here carry only term, codes and open time; Id, Detail and Addtime keep
            // their defaults.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    FCHD11X5Info entity = new FCHD11X5Info
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }

        #region
        /// <summary>
        /// 历史走势图
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<FCHD11X5Info> GetListToEnd(long term, LotterySearchField fields)
        {
            // Every draw from the given term onward, oldest first and with no row limit. This
            // suits a history chart that starts at a chosen term.
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200,@"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHD11X5] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    FCHD11X5Info entity = new FCHD11X5Info
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Trend-chart variant returning draws at or after term, newest first. It applies an
        /// optional year or term range and a row cap. Note that it writes the chosen cap back into
        /// fields.Record, so the caller's object changes.
        /// </summary>
        public IList<FCHD11X5Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();

            // numRepeat is read here but not used below.
            var numRepeat = fields == null ? 0 : fields.NumRepeat;
            // Extra SQL appended after the fixed filters. It stays empty when fields is null or no
            // range is set.
            string strTermRange = "";
            var record = 0;
            if (fields != null)
            {
                // Year takes precedence over StartTerm and EndTerm; the range is only used when no
                // positive Year is given.
                if (fields.Year > 0)
                {
                    // The bounds are the year times 1000 and the next year times 1000, both
                    // inclusive under BETWEEN. For example, Year 5 gives "between 5000 and 6000",
                    // which also admits term 6000.
                    strTermRange += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    // Any explicit range forces the cap to 1500 rows, replacing whatever Record
                    // the caller set.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both StartTerm and EndTerm must be positive; if either is zero, this branch
                    // is skipped and the default cap logic applies.
                    strTermRange += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no range and no cap, the default is the 30 newest matching draws. A
                    // caller's positive Record is kept as given.
                    fields.Record = 30;
                }
                record = fields.Record;
            }

            // With fields null, record stays 0 and no TOP is added, so every draw at or after term
            // is returned.
            var strTop = "";
            if (record > 0)
                strTop = " top (" + record + ")";
            // Rows with OpenCode1 of -1 or lower are excluded. Ordering is descending, so a TOP
            // cap keeps the newest terms of the window rather than the oldest.
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000,"SELECT "+strTop+" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHD11X5] WHERE  OpenCode1 > -1 and [Term]>=@qi "+strTermRange+" ORDER BY [Term] DESC"),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // An empty or null table yields an empty list rather than null.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        FCHD11X5Info entity = new FCHD11X5Info
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion

        #region

        /// <summary>
        /// Loads every draw, oldest term first. This projection also fills Detail, unlike the trend
        /// readers, but Id and Addtime are left at their defaults.
        /// </summary>
        public override IList<FCHD11X5Info> ToList()
        {
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();
            // This overload of ExecuteDatatable takes only the SQL text, so the query runs with no
            // parameters.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime],[Detail] FROM [DT_FCHD11X5] ORDER BY [Term] ASC"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        FCHD11X5Info entity = new FCHD11X5Info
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
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }

            return list;
        }

        #endregion

        /// <summary>
        /// Mirror of ToListForTrend in the other direction: up to two draws at or after term,
        /// oldest first. For term 120 with 120 and 121 stored, it returns 120 then 121. If 120 is
        /// absent, the next two later terms are returned.
        /// </summary>
        public IList<FCHD11X5Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();
            // The same sp_executesql calling pattern as above, with @qi declared as int and bound
            // to the requested term.
            DbParameter[] parms =
                {
                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400,@"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHD11X5] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    FCHD11X5Info entity = new FCHD11X5Info
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns the draw with the highest term, or null when the table is empty.
        /// </summary>
        public FCHD11X5Info GetMaxTermInfo()
        {
            IList<FCHD11X5Info> list = new List<FCHD11X5Info>();
            // Id and Addtime are selected but not mapped, so the returned entity carries only
            // term, codes and open time.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [DT_FCHD11X5] ORDER BY [Term] desc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        FCHD11X5Info entity = new FCHD11X5Info
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"])
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            // The list holds at most one entry because of TOP 1; FirstOrDefault turns the empty
            // case into null.
            return list.FirstOrDefault();
        }
    }
}
