/*
 * Reads and writes draw records in the GP_KL10F_ShanXi SQL Server table, where each row holds a
 * term number, eight open codes, an open time and an add time. Each method builds its parameters
 * through DbHelper using the InterfaceId given to the constructor. It then runs SQL either as
 * plain text or through dbo.sp_executesql and maps the rows into KL10FInfo_ShanXi objects, or into
 * a LotteryOpenCode for the latest-term lookup. The LoadEntity overloads fill every column, and
 * Get uses the reader overload. The list queries map rows by hand, read only some columns, and
 * also collect the eight codes into the OpenCode list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// Repository for GP_KL10F_ShanXi rows. Within this class, the only value the calls share is
    /// the InterfaceId passed to the constructor, which goes to every DbHelper call.
    /// </summary>
    public class KL10FShanXiManage : Repository<KL10FInfo_ShanXi>, IKL10FShanXiService, IRepository<KL10FInfo_ShanXi>
    {
        /// <summary>
        /// The interfaceId is handed to the base class and comes back as InterfaceId, the first
        /// argument of every DbHelper call below.
        /// </summary>
        public KL10FShanXiManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Upserts one draw keyed by Term: a row is inserted if no row has that term, otherwise its
        /// eight codes and OpenTime are overwritten. Returns true when ExecuteNonQuery reports at
        /// least one affected row.
        /// </summary>
        public override bool Save(KL10FInfo_ShanXi entity)
        {
            // The @Addtime parameter is built here, but the SQL below never reads it.
            DbParameter[] parms = { 
                                      DbHelper.MakeInParam(InterfaceId, "@Term", DbType.AnsiString, 8, entity.Term),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode6", DbType.Double, 4, entity.OpenCode6),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode7", DbType.Double, 4, entity.OpenCode7),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenCode8", DbType.Double, 4, entity.OpenCode8),
                                      DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 8, entity.OpenTime),
                                      DbHelper.MakeInParam(InterfaceId, "@Addtime", DbType.Currency, 8, entity.Addtime)                                      
                                  };

            // On insert, Addtime comes from the server clock through GETDATE(). The update branch
            // leaves Addtime and Id untouched, so a row keeps its first add time when its codes
            // are saved again. The INSERT ... SELECT gives no column list, so its values must
            // match the table's column order after any identity column.
            string sql = string.Format(@"IF NOT EXISTS(SELECT TOP 1 1 FROM GP_KL10F_ShanXi WHERE Term = @Term)
                                            BEGIN
	                                            INSERT INTO GP_KL10F_ShanXi
	                                            SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenCode8,@OpenTime,GETDATE()
                                            END
                                            ELSE
                                            BEGIN
	                                            UPDATE GP_KL10F_ShanXi
	                                            SET OpenCode1=@OpenCode1,OpenCode2=@OpenCode2,OpenCode3=@OpenCode3,OpenCode4=@OpenCode4,OpenCode5=@OpenCode5,OpenCode6=@OpenCode6,OpenCode7=@OpenCode7,OpenCode8=@OpenCode8,OpenTime=@OpenTime
                                                WHERE Term=@Term
                                            END
                                            ");
            // The result counts the rows touched by whichever branch ran, so saving a new term or
            // an existing one both normally return true.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms)) > 0;
        }

        /// <summary>
        /// Deletes by the Id column rather than by Term. Returns false when no row has that Id.
        /// </summary>
        public override bool Delete(int Id)
        {
            string sql = string.Empty;

            DbParameter[] parms = { 
                                        DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id) 
                                  };

            // string.Format has no placeholders here, so the text is passed through unchanged.
            sql = string.Format("DELETE GP_KL10F_ShanXi WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms)) > 0;
        }

        /// <summary>
        /// Looks up a single row by the Id column, whatever TKey is. Returns null when no row
        /// matches; otherwise every column is mapped through LoadEntity(IDataReader).
        /// </summary>
        public override KL10FInfo_ShanXi Get<TKey>(TKey key)
        {
            KL10FInfo_ShanXi _entity = null;
            DbParameter[] parms = { 
                                        DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key) 
                                  };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_ShanXi] WHERE [Id]= @Id", parms))
            {
                // Only the first row is read, and TOP 1 guarantees there is no second.
                if (reader.Read())
                {
                    _entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return _entity;
        }

        /// <summary>
        /// Returns every row in the table in ascending Term order, so the list grows with the table
        /// and nothing limits it.
        /// </summary>
        public override IList<KL10FInfo_ShanXi> ToList()
        {
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_ShanXi] ORDER BY [Term] asc"))
            {
                // An empty table, or a null result from ExecuteDatatable, leaves the list empty
                // instead of null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term and the eight codes are filled here. Id, OpenTime and Addtime
                        // keep their default values.
                        var entity = new KL10FInfo_ShanXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
                        entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
                        entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
                        // OpenCode holds the same eight values in draw-position order: OpenCode1
                        // first, OpenCode8 last.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        _entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return _entityList;
        }

        /// <summary>
        /// Maps a full DataRow with every column. Term goes through Convert.ToInt64, so a DBNull
        /// term throws here instead of producing a default value.
        /// </summary>
        protected override KL10FInfo_ShanXi LoadEntity(DataRow dr)
        {
            KL10FInfo_ShanXi _entity = new KL10FInfo_ShanXi();
            _entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            _entity.Term = Convert.ToInt64(dr["Term"]);
            _entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            _entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            _entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            _entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            _entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            _entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
            _entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
            _entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
            // DateTime.MinValue is passed as the default for OpenTime and Addtime.
            _entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            _entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return _entity;
        }

        /// <summary>
        /// Reader counterpart of the DataRow overload, with the same column names and conversions.
        /// The reader must already be positioned on a row, as Get ensures by calling Read first.
        /// </summary>
        protected override KL10FInfo_ShanXi LoadEntity(IDataReader reader)
        {
            KL10FInfo_ShanXi _entity = new KL10FInfo_ShanXi();
            _entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            _entity.Term = Convert.ToInt64(reader["Term"]);
            _entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            _entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            _entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            _entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            _entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            _entity.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
            _entity.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
            _entity.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
            _entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            _entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return _entity;
        }

        /// <summary>
        /// Returns the term, open time and add time of the row with the highest Term, or null when
        /// the table is empty. No open codes are read.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode _entity = null;
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL10F_ShanXi] ORDER BY [Term] DESC"))
            {
                if (reader.Read())
                {
                    _entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                    };
                }
                reader.Close();
            }
            return _entity;
        }

        /// <summary>
        /// Fetches at most two rows with Term at or below the given term, newest first. For term
        /// 100, if terms 100 and 99 both exist, it returns 100 then 99. If 100 is missing, it
        /// returns the two closest earlier terms.
        /// </summary>
        public IList<KL10FInfo_ShanXi> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            // The query runs through sp_executesql: @statement carries the SQL text, @params
            // declares @qi as int, and @qi carries the term value.
            DbParameter[] parms ={
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_ShanXi] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                                 };
            // The stored procedure is dbo.sp_executesql, so the three parameters above must keep
            // those exact names.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var entity = new KL10FInfo_ShanXi
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                    };
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    entity.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
                    entity.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
                    entity.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
                    // This is the only trend query that also reads OpenTime; it uses the
                    // single-argument ObjectToDateTime overload.
                    entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"]);
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    _entityList.Add(entity);
                }
                reader.Dispose();
            }
            return _entityList;
        }

        /// <summary>
        /// Returns every row from the given term onward in ascending order, with Term and codes
        /// only. For term 100, it returns 100, 101, 102 and so on, up to the newest row.
        /// </summary>
        public IList<KL10FInfo_ShanXi> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            DbParameter[] parms = {
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_ShanXi] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                                 };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var entity = new KL10FInfo_ShanXi
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                    };
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    entity.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
                    entity.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
                    entity.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    _entityList.Add(entity);
                }
                reader.Dispose();
            }
            return _entityList;
        }

        /// <summary>
        /// Builds a newest-first trend list from the given term upward. Its size and range are
        /// chosen from fields, and the method changes fields.Record, so the caller sees the value
        /// that was used.
        /// </summary>
        public IList<KL10FInfo_ShanXi> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            // repeatnum is set from fields.NumRepeat but is not read again in this method.
            int repeatnum = fields == null ? 0 : fields.NumRepeat; //重号个数查询
            string strcon = "";
            int count = 0;
            #region 获取查询年份
            // When fields is null, count stays 0, so no TOP clause or extra range is added and
            // every row with Term at or above the given term is returned.
            if (fields != null)
            {
                // The year takes precedence over a start and end term. Both branches set Record to
                // 1500, which caps the result even when more rows fall in the range.
                if (fields.Year > 0)
                {
                    // Terms are treated as the year times 1000 plus a sequence. Year 2015 gives
                    // Term between 2015000 and 2016000 inclusive, so the next year's term with
                    // sequence 000 would also match.
                    strcon += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Both ends must be positive for this range to apply. The values are joined
                    // into the SQL as text and are inclusive at both ends.
                    strcon += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }

                count = fields.Record;

            }
            #endregion
            string _top = "";
            // count 30 yields " top (30)". Combined with ORDER BY Term DESC, this keeps the 30
            // newest qualifying terms, and they stay in descending order in the returned list.
            if (count > 0) _top = " top (" + count.ToString() + ")";
            // OpenCode1 > -1 drops rows whose first code is negative. The range built in strcon is
            // added after the Term >= @qi condition, so both limits apply together.
            DbParameter[] parms ={
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT "+_top+" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_ShanXi] WHERE  OpenCode1 > -1 and [Term]>=@qi " + strcon + " ORDER BY [Term] DESC"),
                                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                                 };
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var entity = new KL10FInfo_ShanXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
                        entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
                        entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        _entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return _entityList;
        }

        /// <summary>
        /// Fetches at most two rows with Term at or above the given term, oldest first: the given
        /// term and the one after it, when both exist. This mirrors ToListForTrend, which looks
        /// backward.
        /// </summary>
        public IList<KL10FInfo_ShanXi> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            DbParameter[] parms ={
                                DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_ShanXi] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)
                                 };
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    var entity = new KL10FInfo_ShanXi
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"])
                    };
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    entity.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
                    entity.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
                    entity.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    _entityList.Add(entity);
                }
                reader.Dispose();
            }
            return _entityList;
        }

        /// <summary>
        /// Despite its name, this covers a single day. st is midnight at the start of SearchTime's
        /// day and et is midnight at the start of the next day. A SearchTime at 10:30 gives the
        /// whole of that calendar day.
        /// </summary>
        public IList<KL10FInfo_ShanXi> ToListByYear(DateTime SearchTime)
        {
            DateTime st = SearchTime.Date;
            DateTime et = SearchTime.AddDays(1).Date;
            // Both bounds are strict, so a draw stamped exactly at st (midnight) is left out. Rows
            // come back in ascending Term order.
            string sqlText = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_ShanXi] WHERE [OpenTime]>@st AND [Opentime]<@et ORDER BY [Term] asc";
            DbParameter[] parms ={
                                DbHelper.MakeInParam(InterfaceId, "@st", DbType.Currency, 8, st),
                                DbHelper.MakeInParam(InterfaceId, "@et", DbType.Currency, 8, et)
                                 };
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sqlText, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var entity = new KL10FInfo_ShanXi
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
                        entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
                        entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
                        // The DataRow lookup by "Opentime" finds the OpenTime column because
                        // DataTable column names fall back to a case-insensitive match.
                        entity.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        _entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return _entityList;
        }


        /// <summary>
        /// Returns one calendar day of draws, with Id, Term, codes and OpenTime filled and Addtime
        /// left unread.
        /// </summary>
        public IList<KL10FInfo_ShanXi> GetListByDate(DateTime Date)
        {
            DateTime st = Date.Date;
            // et is 23:59:59 on the same day. Because the bounds below are inclusive, a draw
            // stamped at exactly midnight at the start of the day is included, but any time after
            // 23:59:59 with a fractional second is not.
            DateTime et = Date.Date.AddDays(1).AddSeconds(-1);

            string sqlText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_ShanXi] WHERE [OpenTime]>=@st AND [Opentime]<=@et ORDER BY [Term] asc";
            DbParameter[] parms ={
                                DbHelper.MakeInParam(InterfaceId, "@st", DbType.Currency, 8, st),
                                DbHelper.MakeInParam(InterfaceId, "@et", DbType.Currency, 8, et)
                                 };
            IList<KL10FInfo_ShanXi> _entityList = new List<KL10FInfo_ShanXi>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sqlText, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Unlike the other list queries, this one also copies Id, so callers can
                        // pass the result back to Delete or Get.
                        var entity = new KL10FInfo_ShanXi
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"])
                        };
                        entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
                        entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
                        entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
                        entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
                        entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
                        entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
                        entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
                        entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
                        entity.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]);
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        _entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return _entityList;
        }
    }
}
