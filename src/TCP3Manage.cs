/*
 * Reads and writes drawing records in the DT_TCP3 table through DbHelper, passing InterfaceId as
 * the first argument of every call. Save, Update and Delete call stored procedures and count as
 * successful only when the scalar they return converts to a positive int. Get, ToList and the two
 * LoadEntity overloads use inline SQL and map every column, building the five-number OpenCode
 * list. ToPaging and GetTopListByOrder page through usp_st_page, which returns the rows and then a
 * total count in a second result set. The trend methods build a SELECT string, run it through
 * sp_executesql with term bound to @qi, and optionally keep only rows whose first three codes
 * repeat.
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
	/// Implements the generic repository for TCP3Info plus the trend queries of ITCP3Service; it
	/// holds no state of its own beyond the InterfaceId it gets from its base class.
	/// </summary>
	public class TCP3Manage : Repository<TCP3Info>, ITCP3Service, IRepository<TCP3Info>
	{
		public TCP3Manage(string interfaceId) : base(interfaceId)
		{
		}

        /// <summary>
        /// Sends every column except Id and Addtime to usp_TCP3_save and returns true only when the
        /// scalar result converts to a number above zero, so a result of 0 or a negative value
        /// gives false.
        /// </summary>
        public override bool Save(TCP3Info entity)
        {
            return TypeConverter.ObjectToInt(
                DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCP3_save",
                                          DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
                                          DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.Int64, 0, entity.ShiJiHao),
                                          DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.Int64, 0, entity.KaiJiHao),
                                          DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail))) > 0;
        }

        /// <summary>
        /// Calls the same usp_TCP3_save with exactly the same parameters as Save, so any difference
        /// between inserting and changing a row rests with that procedure; no Id is sent, so the
        /// row is not chosen by Id here.
        /// </summary>
        public override bool Update(TCP3Info entity)
        {
            return TypeConverter.ObjectToInt(
                DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCP3_save",
                                          DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                                          DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
                                          DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.Int64, 0, entity.ShiJiHao),
                                          DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.Int64, 0, entity.KaiJiHao),
                                          DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail))) > 0;
        }

        public override bool Delete(int id)
        {
            return TypeConverter.ObjectToInt(
                DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_TCP3_Delete",
                                          DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, id))) > 0;
        }

        public override TCP3Info Get<TKey>(TKey key)
        {
            TCP3Info entity = null;
            const string query =
                "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_TCP3] WHERE [Id]=@Id";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, query,
                                                               DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4,
                                                                                    key)))
            {
                // Read must return true before LoadEntity can index the reader's columns; when it
                // returns false, entity keeps its null value.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// Loads every row of DT_TCP3 into a DataTable ordered by Term ascending and maps each
        /// through LoadEntity(DataRow).
        /// </summary>
        public override IList<TCP3Info> ToList()
        {
            IList<TCP3Info> resultList = new List<TCP3Info>();
            const string query =
                "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_TCP3] ORDER BY [Term] ASC";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, query))
            {
                // When the table has no rows, the empty list created above is returned rather than
                // null.
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        resultList.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return resultList;
        }

        /// <summary>
        /// Pages through DT_TCP3 newest term first; the only filter taken from entity is Term, and
        /// recordCount receives the total reported by the paging procedure.
        /// </summary>
        public override IList<TCP3Info> ToPaging(TCP3Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            // The "1=1 " prefix lets each filter be appended with a leading AND. For example, Term
            // 18120 gives "1=1  AND [Term]=18120"; a null entity or a Term of zero or less leaves
            // "1=1 ", so every row is paged.
            string strWhere = "1=1 ";
            if (null != entity)
            {
                if (0 < entity.Term)
                    strWhere += " AND [Term]=" + entity.Term;
            }

            // recordCount stays 0 unless the procedure returns a second result set that has a row.
            recordCount = 0;
            string field =
                "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            string orderField = "[Term] DESC";
            string table = "DT_TCP3";
            // usp_st_page receives the page size, page number, table name, column list, ordering
            // and where clause as plain values and builds the query from them.
            DbParameter[] prams = {
									  DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
									  DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
									  DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,table),
									  DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,field),
									  DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,orderField),
									  DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,strWhere),
								  };
            IList<TCP3Info> resultList = new List<TCP3Info>();
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", prams))
            {
                // The first result set must be read to the end before NextResult moves on to the
                // second one, which holds the count.
                while (reader.Read())
                {
                    resultList.Add(LoadEntity(reader));
                }
                // The total is taken from the first column of the first row of the second result
                // set.
                if (reader.NextResult() && reader.Read())
                    recordCount = reader.GetInt32(0);
                reader.Dispose();
            }
            return resultList;
        }

        /// <summary>
        /// Maps one DataRow to a TCP3Info. Both times fall back to DateTime.MinValue when they
        /// cannot be converted, ShiJiHao and KaiJiHao are trimmed, and Detail is kept as it is; a
        /// DBNull string column becomes an empty string through ToString.
        /// </summary>
        protected override TCP3Info LoadEntity(DataRow dr)
        {
            var entity =  new TCP3Info
                              {
                                  Id = TypeConverter.ObjectToInt(dr["Id"]),
                                  Term = TypeConverter.ObjectToInt(dr["Term"]),
                                  OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                                  OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                                  OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                                  OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                                  OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                                  OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                                  ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                                  KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                                  Detail = dr["Detail"].ToString(),
                                  Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                              };
            // OpenCode is filled after the initializer because it reads the five codes just set;
            // it holds copies of the int values, so later changes to OpenCode1–OpenCode5 do not
            // show up in it.
            entity.OpenCode = new List<int>()
                                  {
                                      entity.OpenCode1,
                                      entity.OpenCode2,
                                      entity.OpenCode3,
                                      entity.OpenCode4,
                                      entity.OpenCode5
                                  };
            return entity;
        }
        /// <summary>
        /// 把数据信息生成实际类
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>目标信息</returns>
        protected override TCP3Info LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, applied to the reader's current row; the
            // caller must already have had Read return true.
            var entity = new TCP3Info
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = TypeConverter.ObjectToInt(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                Detail = reader["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
            entity.OpenCode = new List<int>()
                                  {
                                      entity.OpenCode1,
                                      entity.OpenCode2,
                                      entity.OpenCode3,
                                      entity.OpenCode4,
                                      entity.OpenCode5
                                  };
            return entity;
        }


        /// <summary>
        /// 按走势获得开奖列表
        /// </summary>
        /// <param name="term">截至期号</param>
        /// <param name="fields">筛选字段</param>
        /// <returns>开奖记录列表</returns>
        public IList<TCP3Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<TCP3Info> infoList = new List<TCP3Info>();
            DbParameter[] pram ;
            // A null fields is treated as NumRepeat 0 and falls to the default case, which applies
            // no repeat filter.
            switch (fields == null ? 0 : fields.NumRepeat)
            {
                // Keeps rows where exactly two of the first three codes are equal: 3,3,5 matches
                // the first clause, 5,3,5 the second and 3,5,5 the third, while 5,5,5 and 1,2,3
                // match none. OpenCode4 and OpenCode5 play no part.
                case 1: 
                    // sp_executesql takes the statement, then @params declaring its parameters
                    // ("@qi int"), then the value of each declared parameter; here @qi carries
                    // term.
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3] WHERE [Term]<=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3])) ORDER BY [Term] DESC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                // Keeps only rows whose first three codes are all equal, such as 7,7,7.
                case 2: 
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3] WHERE [Term]<=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3] ORDER BY [Term] DESC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                // Without a filter the statement returns the two highest terms at or below term,
                // which is usually term itself and the term just before it.
                default: 
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
            }
            // sp_executesql is run as a stored procedure, so the three parameters above are passed
            // by name.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pram))
            {
                while (reader.Read())
                {
                    // Only the columns selected by the statement are mapped, so Id, Detail and
                    // Addtime keep their default values in these results.
                    var info = new TCP3Info()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    infoList.Add(info);
                }
                reader.Dispose();
            }
            return infoList;
        }

        /// <summary>
        /// 按后面一期走势获得开奖列表
        /// </summary>
        /// <param name="term">截至期号</param>
        /// <param name="fields">筛选字段</param>
        /// <returns>开奖记录列表</returns>
        public IList<TCP3Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<TCP3Info> infoList = new List<TCP3Info>();
            DbParameter[] pram;
            // As in ToListForTrend, a null fields falls to the default case with no repeat filter.
            switch (fields == null ? 0 : fields.NumRepeat)
            {
                // Uses the same exactly-two-of-three-equal test as the trend query, now applied to
                // terms at or after term.
                case 1:
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3] WHERE [Term]>=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3])) ORDER BY [Term] ASC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                // Only rows with all three leading codes equal are kept.
                case 2:
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3] WHERE [Term]>=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3] ORDER BY [Term] ASC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                default:
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3] WHERE [Term]>=@qi ORDER BY [Term] ASC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
            }
            // The rows come back in ascending Term order, so the first entry is the one closest to
            // term.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pram))
            {
                while (reader.Read())
                {
                    var info = new TCP3Info()
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                    };
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                    infoList.Add(info);
                }
                reader.Dispose();
            }
            return infoList;
        }

        /// <summary>
        /// 按走势获得开奖列表
        /// </summary>
        /// <param name="term">截至期号</param>
        /// <param name="fields">筛选字段</param>
        /// <returns>开奖记录列表</returns>
        public IList<TCP3Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Returns rows from term onward, newest first, limited either by a term range or by a
            // row count taken from fields; fields.Record is written back on the caller's object.
            IList<TCP3Info> infoList = new List<TCP3Info>();
            DbParameter[] pram;
            // numRepeat picks the same repeat filters as the other trend methods; a null fields
            // gives 0, so there is no filter.
            int numRepeat = fields == null ? 0 : fields.NumRepeat;
            string where = "";
            int record = 0;
            // Year takes precedence over StartTerm/EndTerm, and both take precedence over the
            // Record default; with a null fields, record stays 0.
            if (null != fields)
            {
                if (fields.Year > 0)
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // A year or term range raises the row limit to 1500 so the whole range can
                    // come back.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where += " and Term between " + (fields.StartTerm).ToString() + " and " + (fields.EndTerm).ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no range and no Record, the default limit is the 30 most recent rows.
                    fields.Record = 30;
                }
                record = fields.Record;
            }
            string topString = "";
            // Only a positive record adds a TOP clause, for example " top (30)"; a null fields or
            // a negative Record returns every matching row.
            if (record > 0) topString = " top (" + record.ToString() + ")";
            switch (numRepeat)
            {
                case 1:
            // OpenCode1 > -1 leaves out rows whose first code is negative. Since rows are sorted
            // by Term DESC, TOP keeps the highest terms within the range.
            pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,2000,"SELECT  " + topString + "   [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3]  WHERE OpenCode1 > -1 AND [Term]>=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3]))  " + where + " ORDER BY [Term] DESC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                        break;
                    
                case 2:
                    // All-three-equal filter, combined with the same TOP, range and OpenCode1
                    // check as the other cases.
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT  " + topString + "   [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3]  WHERE OpenCode1 > -1 AND  [Term]>=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3]  " + where + " ORDER BY [Term] DESC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                default:
                    // No repeat filter, only the term bound, the range and the OpenCode1 check.
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT  " + topString + "   [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3]  WHERE OpenCode1 > -1 AND  [Term]>=@qi  " + where + " ORDER BY [Term] DESC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
            }
            // Results are read into a DataTable; when no rows come back, the empty list is
            // returned.
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pram))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var info = new TCP3Info()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        infoList.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infoList;
        }

        /// <summary>
        /// 按走势获得开奖列表
        /// </summary>
        /// <param name="term">截至期号</param>
        /// <param name="fields">筛选字段</param>
        /// <returns>开奖记录列表</returns>
        public IList<TCP3Info> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from term onward in ascending order, with no TOP limit and no
            // OpenCode1 check, filtered only by NumRepeat; a null fields means no filter.
            IList<TCP3Info> infoList = new List<TCP3Info>();
            DbParameter[] pram;
            switch (fields == null ? 0 : fields.NumRepeat)
            {
                // Exactly two of the first three codes equal, as in the other trend queries.
                case 1:
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,400,"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3]  WHERE [Term]>=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3])) ORDER BY [Term] ASC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                // All of the first three codes equal.
                case 2:
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3]  WHERE [Term]>=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3] ORDER BY [Term] ASC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
                default:
                    pram = new DbParameter[]{
			                              DbHelper.MakeInParam(InterfaceId,"@statement", DbType.Int64,300,"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_TCP3]  WHERE [Term]>=@qi ORDER BY [Term] ASC"),
			                              DbHelper.MakeInParam(InterfaceId,"@params", DbType.Int64,10,"@qi int"),
			                              DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
										  };
                    break;
            }
            // Each DataRow is mapped without Id, Detail or Addtime, since the statement does not
            // select them.
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", pram))
            {
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var info = new TCP3Info()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5 };
                        infoList.Add(info);
                    }
                }
                dt.Dispose();
            }
            return infoList;

        }

        /// <summary>
        /// Pages through all rows with no filter, sorted by Term in the direction given by Order;
        /// recordCount gets the total from the procedure's second result set.
        /// </summary>
        public IList<TCP3Info> GetTopListByOrder(TCP3Info entity, int pageSize, int pageIndex, out int recordCount, string Order = "ASC")
        {
            recordCount = 0;
            string field =
                "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            // Only "DESC", in any letter case, gives descending order; any other value, including
            // null, gives "Term ASC", so "desc" yields "Term DESC" and "down" yields "Term ASC".
            string orderField = "Term " + ("DESC".Equals(Order, StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC");
            // No filter is built here; the where argument passed to usp_st_page is an empty
            // string, unlike the "1=1 " that ToPaging always sends.
            string strWhere = "";
            string table = "DT_TCP3";
            DbParameter[] prams = {
									  DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
									  DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
									  DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,table),
									  DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,field),
									  DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,orderField),
									  DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,strWhere),
								  };
            IList<TCP3Info> resultList = new List<TCP3Info>();
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", prams))
            {
                // Rows are mapped by LoadEntity(IDataReader), so unlike the trend methods every
                // column, including Id and Addtime, is filled.
                while (reader.Read())
                {
                    resultList.Add(LoadEntity(reader));
                }
                // The count is read only after all data rows have been read; without a second
                // result set, recordCount stays 0.
                if (reader.NextResult() && reader.Read())
                    recordCount = reader.GetInt32(0);
                reader.Dispose();
            }
            return resultList;
        }
    }
}
