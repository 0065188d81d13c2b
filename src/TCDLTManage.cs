/*
 * Stores and loads DT_TCDLT rows, each holding a term number, seven integer open codes, an open
 * time and several text fields, for the generic Repository base and for ITCDLTService. Writes call
 * stored procedures and count as successful when the returned scalar converts to a value above
 * zero. Single, full and paged reads map rows through the two LoadEntity overloads, which copy
 * every column and also fill the OpenCode list. The trend queries build lighter entities from
 * fewer columns and run text statements through sp_executesql, optionally limited to one weekday.
 * Every DbHelper call passes the InterfaceId given to the constructor.
 */
using System;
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
    /// Row mapping appears in two kinds. The LoadEntity overloads copy every column. The
    /// ITCDLTService methods map by hand and skip Id, Detail and Addtime. A column added to the
    /// table must be added in each place that should see it.
    /// </summary>
    public class TCDLTManage : Repository<TCDLTInfo>, ITCDLTService
    {
        /// <summary>
        /// Passes interfaceId on to the Repository base and sets no other state here.
        /// </summary>
        public TCDLTManage(string interfaceId): base(interfaceId)
        {
        }

        /// <summary>
        /// Sends all twelve data fields of the entity to usp_TCDLT_save, but not Id or Addtime, so
        /// the procedure decides how the row is identified. The result is true only when the
        /// procedure's scalar, run through TypeConverter.ObjectToInt, is greater than zero.
        /// </summary>
        public override bool Save(TCDLTInfo entity)
        {
            // Int parameters get size 4, the width of a SQL int. Detail is sized to 500
            // characters, while OpenTime, ShiJiHao and KaiJiHao are passed with size 0.
            DbParameter[] pms = {
                                    DbHelper.MakeInParam(InterfaceId, "@Term",SqlDbType.Int,4,entity.Term),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1",SqlDbType.Int,4,entity.OpenCode1),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2",SqlDbType.Int,4,entity.OpenCode2),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode3",SqlDbType.Int,4,entity.OpenCode3),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode4",SqlDbType.Int,4,entity.OpenCode4),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode5",SqlDbType.Int,4,entity.OpenCode5),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode6",SqlDbType.Int,4,entity.OpenCode6),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode7",SqlDbType.Int,4,entity.OpenCode7),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenTime",SqlDbType.DateTime,0,entity.OpenTime),
                                    DbHelper.MakeInParam(InterfaceId, "@ShiJiHao",SqlDbType.NVarChar,0,entity.ShiJiHao),
                                    DbHelper.MakeInParam(InterfaceId, "@KaiJiHao",SqlDbType.NVarChar,0,entity.KaiJiHao),
                                    DbHelper.MakeInParam(InterfaceId, "@Detail",SqlDbType.NVarChar,500,entity.Detail)
                                };

            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCDLT_save", pms)) > 0;
        }

        /// <summary>
        /// Builds exactly the same parameter set as Save and calls the same procedure,
        /// usp_TCDLT_save. No Id is sent, so which row is written is decided inside that procedure
        /// from these values, Term among them. The boolean result is read in the same way as in
        /// Save.
        /// </summary>
        public override bool Update(TCDLTInfo entity)
        {
            DbParameter[] pms = {
                                    DbHelper.MakeInParam(InterfaceId, "@Term",SqlDbType.Int,4,entity.Term),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode1",SqlDbType.Int,4,entity.OpenCode1),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode2",SqlDbType.Int,4,entity.OpenCode2),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode3",SqlDbType.Int,4,entity.OpenCode3),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode4",SqlDbType.Int,4,entity.OpenCode4),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode5",SqlDbType.Int,4,entity.OpenCode5),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode6",SqlDbType.Int,4,entity.OpenCode6),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenCode7",SqlDbType.Int,4,entity.OpenCode7),
                                    DbHelper.MakeInParam(InterfaceId, "@OpenTime",SqlDbType.DateTime,0,entity.OpenTime),
                                    DbHelper.MakeInParam(InterfaceId, "@ShiJiHao",SqlDbType.NVarChar,0,entity.ShiJiHao),
                                    DbHelper.MakeInParam(InterfaceId, "@KaiJiHao",SqlDbType.NVarChar,0,entity.KaiJiHao),
                                    DbHelper.MakeInParam(InterfaceId, "@Detail",SqlDbType.NVarChar,500,entity.Detail)
                                };

            // Save makes the same call, so a change to this parameter list must keep matching what
            // usp_TCDLT_save declares in both methods.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCDLT_save", pms)) > 0;
        }

        /// <summary>
        /// Removes a row by primary key through usp_TCDLT_Delete. It returns true only when the
        /// scalar the procedure returns converts to a value above zero.
        /// </summary>
        public override bool Delete(int id)
        {
            DbParameter[] pms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@Id", SqlDbType.Int, 4, id)
            };

            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure,
                "usp_TCDLT_Delete", pms)) > 0;
        }

        /// <summary>
        /// Reads one row by Id with a parameterised text query, so the key never becomes part of
        /// the SQL text. The generic key is handed over as the value of an Int parameter. It
        /// returns null when no row matches.
        /// </summary>
        public override TCDLTInfo Get<TKey>(TKey key)
        {
            // Stays null when the reader yields no row, and that null is the not-found result
            // callers receive.
            TCDLTInfo entity = null;
            DbParameter[] pms = 
            {
                DbHelper.MakeInParam(InterfaceId, "@Id", SqlDbType.Int, 4, key)
            };
            // The using block disposes the reader even if LoadEntity throws. The select list must
            // name every column that LoadEntity(IDataReader) reads by name, or that lookup fails.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text,
                "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],\r\n[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_TCDLT] WHERE [Id]= @Id", pms))
            {
                // Only the first row is read. TOP 1 and the key on Id already limit the result to
                // one row.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
            }
            return entity;
        }

        /// <summary>
        /// Loads the whole table into a DataTable in ascending Term order and maps each row with
        /// LoadEntity(DataRow). A null table or zero rows gives an empty list, never null.
        /// </summary>
        public override IList<TCDLTInfo> ToList()
        {
            IList<TCDLTInfo> list = new List<TCDLTInfo>();
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],\r\n[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_TCDLT] ORDER BY [Term] ASC";
            DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sql);
            if (dt != null && 0 < dt.Rows.Count)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(LoadEntity(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// Pages through DT_TCDLT with usp_st_page, which receives the table name, the column list,
        /// the sort order and a WHERE fragment as text. The only filter taken from entity is Term.
        /// A null entity, or a Term of 0 or less, pages over every row. recordCount is set from a
        /// second result set if the procedure returns one.
        /// </summary>
        public override IList<TCDLTInfo> ToPaging(TCDLTInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // Starts with the always-true 1=1 so that each condition can be appended with a
            // leading AND. For example, Term 15001 gives "1=1  AND [Term]=15001".
            string strWhere = "1=1 ";
            if (entity != null)
            {
                // The value is appended to the text rather than bound, so it reaches usp_st_page
                // as part of the @where string.
                if (entity.Term > 0) strWhere += " AND [Term]=" + entity.Term;
            }
            // Assigned before the query because an out parameter must be set on every path. It
            // stays 0 when no count is returned.
            recordCount = 0;
            // This column list must cover every column that LoadEntity(IDataReader) reads by name,
            // since the page rows are mapped with that overload.
            string strField = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            // Newest terms come first. pageIndex is passed as @page, and whether pages count from
            // 0 or 1 is decided inside the procedure.
            string orderField = "[Term] DESC";
            string tableName = "DT_TCDLT";
            DbParameter[] pms = {
                                    DbHelper.MakeInParam(InterfaceId, "@pageSize",SqlDbType.Int,4,pageSize),
                                    DbHelper.MakeInParam(InterfaceId, "@page",SqlDbType.Int,4,pageIndex),
                                    DbHelper.MakeInParam(InterfaceId, "@tableName",SqlDbType.NVarChar,500,tableName),
                                    DbHelper.MakeInParam(InterfaceId, "@field",SqlDbType.NVarChar,1000,strField),
                                    DbHelper.MakeInParam(InterfaceId, "@orderField",SqlDbType.NVarChar,50,orderField),
                                    DbHelper.MakeInParam(InterfaceId, "@where",SqlDbType.NVarChar,2000,strWhere),
                                };
            IList<TCDLTInfo> list = new List<TCDLTInfo>();
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", pms))
            {
                // The first result set holds the rows of the requested page.
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                // A second result set, when present, carries the total row count in its first
                // column. GetInt32 expects an int there.
                if (reader.NextResult())
                {
                    if (reader.Read())
                    {
                        recordCount = reader.GetInt32(0);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps every column of a DataRow, including Id, Detail and Addtime, which the trend
        /// methods below leave out. ShiJiHao and KaiJiHao are trimmed, while Detail is kept as
        /// stored. A DBNull text column becomes an empty string, because DBNull.ToString returns
        /// String.Empty. Both dates pass DateTime.MinValue as the second argument of
        /// ObjectToDateTime.
        /// </summary>
        protected override TCDLTInfo LoadEntity(DataRow dr)
        {
            var entity = new TCDLTInfo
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
                              OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                              ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                              KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                              Detail = dr["Detail"].ToString(),
                              Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                          };
            // OpenCode repeats the seven codes as a list in column order, so OpenCode[0] is
            // OpenCode1 and OpenCode[6] is OpenCode7. The ints are copied into the list once here,
            // and later changes to the single properties do not reach it.
            entity.OpenCode = new List<int>
                              {
                                  entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4,
                                  entity.OpenCode5, entity.OpenCode6, entity.OpenCode7,
                              };

            return entity;
        }

        /// <summary>
        /// Performs the same mapping as the DataRow overload, but reads the reader's current row.
        /// Get and ToPaging use it. The two overloads must be changed together whenever a column is
        /// added or renamed.
        /// </summary>
        protected override TCDLTInfo LoadEntity(IDataReader reader)
        {
            var entity = new TCDLTInfo
                          {
                              Id = TypeConverter.ObjectToInt(reader["Id"]),
                              Term = TypeConverter.ObjectToInt(reader["Term"]),
                              OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                              OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                              OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                              OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                              OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                              OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                              OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                              OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                              ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                              KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                              Detail = reader["Detail"].ToString(),
                              Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                          };
            entity.OpenCode = new List<int>
                              {
                                  entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4,
                                  entity.OpenCode5, entity.OpenCode6, entity.OpenCode7,
                              };

            return entity;
        }

        #region ITCDLTService Members

        /// <summary>
        /// 获取当期及之前的大乐透记录（此处是注重走势图的价格计算）
        /// </summary>
        public IList<TCDLTInfo> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows, the largest terms not above the given term, newest first.
            // With terms 15048, 15049 and 15050 stored and term 15050 asked for, it returns 15050
            // then 15049. With 15050 missing, it returns 15049 and 15048. Id, Detail and Addtime
            // are not selected.
            IList<TCDLTInfo> list = new List<TCDLTInfo>();
            // A null fields object, or a Week of 0 or less, turns the weekday filter off.
            int week = fields == null ? 0 : fields.Week;
            DbParameter[] pms;
            // With a weekday set, the statement also compares datepart(dw, OpenTime) with @week.
            // In SQL Server that weekday number depends on the session's DATEFIRST setting, so the
            // caller's Week must use the same numbering.
            if (0 < week)
            {
                // sp_executesql takes the statement, then a string declaring each parameter, then
                // the parameter values by name. A parameter added to the statement must be added
                // both to that declaration and to this array.
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT WHERE [Term]<=@qi And datepart(dw,OpenTime)=@week ORDER BY [Term] DESC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,0,"@qi int ,@week int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                       DbHelper.MakeInParam(InterfaceId, "@week",SqlDbType.Int,4,week) ,
                                                   };
            }
            else
            {
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                   };
            }
            // The statement runs through the dbo.sp_executesql system procedure, which is why the
            // command type is StoredProcedure even though the work is a plain SELECT.
            using (
                IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pms))
            {
                while (reader.Read())
                {
                    // Only the selected columns are mapped. Id, Detail and Addtime keep their
                    // defaults because the statement does not return them.
                    var tcdlt = new TCDLTInfo
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                    };
                    // The OpenCode list is built in the same order as in LoadEntity, so list-based
                    // code behaves the same on these lighter entities.
                    tcdlt.OpenCode = new List<int>
                    {
                        tcdlt.OpenCode1, tcdlt.OpenCode2, tcdlt.OpenCode3, tcdlt.OpenCode4, tcdlt.OpenCode5,
                        tcdlt.OpenCode6, tcdlt.OpenCode7
                    };
                    list.Add(tcdlt);
                }
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// 获取下一期重注走势图的价格计算的数据
        /// </summary>
        public IList<TCDLTInfo> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Looks forward where ToListForTrend looks back. It uses Term >= @qi in ascending
            // order and returns at most the given term and the next stored one. With 15050 and
            // 15051 stored, asking for 15050 yields 15050 then 15051. With the weekday filter, it
            // returns the nearest two terms drawn on that weekday.
            IList<TCDLTInfo> list = new List<TCDLTInfo>();
            // As in ToListForTrend, a null fields object or a Week of 0 or less means no weekday
            // filter.
            int week = fields == null ? 0 : fields.Week;
            DbParameter[] pms;
            if (0 < week)
            {
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT WHERE [Term]>=@qi And datepart(dw,OpenTime)=@week ORDER BY [Term] ASC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,0,"@qi int ,@week int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                       DbHelper.MakeInParam(InterfaceId, "@week",SqlDbType.Int,4,week) ,
                                                   };
            }
            else
            {
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT WHERE [Term]>=@qi ORDER BY [Term] ASC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                   };
            }
            using (
                IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pms))
            {
                while (reader.Read())
                {
                    // This is the same partial mapping as in ToListForTrend. Id, Detail and
                    // Addtime stay at their defaults.
                    var tcdlt = new TCDLTInfo
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                    };
                    tcdlt.OpenCode = new List<int>
                    {
                        tcdlt.OpenCode1, tcdlt.OpenCode2, tcdlt.OpenCode3, tcdlt.OpenCode4, tcdlt.OpenCode5,
                        tcdlt.OpenCode6, tcdlt.OpenCode7
                    };
                    list.Add(tcdlt);
                }
                reader.Close();
            }
            return list;

        }

        /// <summary>
        /// 获取至当前的数据
        /// </summary>
        public IList<TCDLTInfo> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Returns rows with Term at or above the given term, newest first. They can be
            // narrowed by a year or an explicit term range and capped by a TOP count taken from
            // fields.Record.
            IList<TCDLTInfo> list = new List<TCDLTInfo>();
            int week = fields == null ? 0 : fields.Week;
            var whereStr = "";
            // Stays 0 when fields is null, which leaves out the TOP clause and returns every
            // matching row.
            int top = 0;
            if (fields != null)
            {
                if (fields.Year > 0)
                {
                    // A year is matched as a span of term numbers. Year 2015 gives Term between
                    // 2015000 and 2016000, and BETWEEN includes both ends. This range is applied
                    // on top of Term >= @qi.
                    whereStr += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    // Record is overwritten on the caller's own fields object, so the caller sees
                    // 1500 afterwards. Range queries are capped at 1500 rows.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // This branch is used only when both ends are positive. A single bound on its
                    // own is ignored.
                    whereStr += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no range and no Record given, the 30 newest matching rows are
                    // returned. A negative Record is kept as it is and produces no TOP clause at
                    // all.
                    fields.Record = 30;
                }

                top = fields.Record;
            }

            var topStr = "";
            // For example, Record 30 yields " top (30)". Any top of 0 or less leaves the string
            // empty.
            if (top > 0) topStr = " top (" + top + ")";
            DbParameter[] pms;
            if (0 < week)
            {
                // topStr and whereStr are spliced into the statement text before sp_executesql
                // sees it, so they are not declared in @params. Only @qi and @week are bound as
                // parameters.
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,0,"SELECT  "+topStr+"  Id, OpenTime, ShiJiHao, KaiJiHao, Detail, Addtime, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT WHERE [Term]>=@qi AND datepart(dw,OpenTime)=@week "+whereStr+" ORDER BY [Term] DESC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,0,"@qi int ,@week int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                       DbHelper.MakeInParam(InterfaceId, "@week",SqlDbType.Int,4,week) ,
                                                   };
            }
            else
            {
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,2000," SELECT  "+topStr+"  Id, OpenTime, ShiJiHao, KaiJiHao, Detail, Addtime, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT  WHERE [Term]>=@qi "+whereStr+" ORDER BY [Term] DESC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                   };
            }
            // The whole result is loaded into a DataTable before mapping, and the using block
            // disposes it when mapping ends.
            using (
                DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pms)
            )
            {
                // A null table or zero rows leaves the list empty, and the empty list is returned.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Same partial mapping as the reader-based trend methods, read from a
                        // DataRow. Id, Detail and Addtime are not copied even though the statement
                        // selects them.
                        var tcdlt = new TCDLTInfo
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        tcdlt.OpenCode = new List<int>
                    {
                        tcdlt.OpenCode1, tcdlt.OpenCode2, tcdlt.OpenCode3, tcdlt.OpenCode4, tcdlt.OpenCode5,
                        tcdlt.OpenCode6, tcdlt.OpenCode7
                    };
                        list.Add(tcdlt);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取至当前的数据
        /// </summary>
        public IList<TCDLTInfo> GetListToEnd(long term, LotterySearchField fields)
        {
            // Unlike the overload above, this one takes no year, range or row limit. It returns
            // every row from the given term onward, oldest first, optionally only for one weekday.
            IList<TCDLTInfo> list = new List<TCDLTInfo>();
            // A null fields object or a Week of 0 or less drops the weekday condition and its
            // @week parameter.
            int week = fields == null ? 0 : fields.Week;
            DbParameter[] pms;
            if (0 < week)
            {
                // Both the statement and the declaration string list @qi and @week. The two values
                // supplied after them must match those names.
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,0,"SELECT Id, OpenTime, ShiJiHao, KaiJiHao, Detail, Addtime, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT WHERE [Term]>=@qi AND datepart(dw,OpenTime)=@week ORDER BY [Term] ASC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,0,"@qi int ,@week int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                       DbHelper.MakeInParam(InterfaceId, "@week",SqlDbType.Int,4,week) ,
                                                   };
            }
            else
            {
                pms = new[] {
                                                       DbHelper.MakeInParam(InterfaceId, "@statement",SqlDbType.NVarChar,200,"SELECT Id, OpenTime, ShiJiHao, KaiJiHao, Detail, Addtime, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_TCDLT  WHERE [Term]>=@qi ORDER BY [Term] ASC"),
                                                       DbHelper.MakeInParam(InterfaceId, "@params",SqlDbType.NVarChar,10,"@qi int"),
                                                       DbHelper.MakeInParam(InterfaceId, "@qi",SqlDbType.Int,4,term) ,
                                                   };
            }
            // The rows are loaded into a DataTable through sp_executesql, and the table is
            // disposed by the using block.
            using (
                DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pms)
            )
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id, Detail and Addtime are selected but not copied, so these entities
                        // carry only term, codes, open time and the two trimmed text fields.
                        var tcdlt = new TCDLTInfo
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        tcdlt.OpenCode = new List<int>
                    {
                        tcdlt.OpenCode1, tcdlt.OpenCode2, tcdlt.OpenCode3, tcdlt.OpenCode4, tcdlt.OpenCode5,
                        tcdlt.OpenCode6, tcdlt.OpenCode7
                    };
                        list.Add(tcdlt);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
        #endregion
    }
}
