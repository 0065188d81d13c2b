/*
 * Reads and writes lottery draw records in the SQL Server table DT_FCHN22X5. Each record holds a
 * term number, five open codes, an open time and a detail string. Every DbHelper call is routed by
 * the InterfaceId passed to the constructor. Save upserts a record by term, and Delete removes a
 * draw together with the DT_FCHN22X5TrendChartData rows that share its term. Get, ToPaging and
 * LoadEntity serve the base Repository contract, while the trend methods run parameterized SQL
 * through sp_executesql to fetch windows of draws before or after a given term. Each read builds
 * FCHN22X5Info objects whose OpenCode list repeats the five code fields in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 数据访问类:FCHN22X5
    /// </summary>
    public class FCHN22X5Manage : Repository<FCHN22X5Info>, IFCHN22X5Service
    {
        /// <summary>
        /// The id is passed to the base class, and every DbHelper call here reads it back as
        /// InterfaceId to pick its connection.
        /// </summary>
        public FCHN22X5Manage(string interfaceId) : base(interfaceId)
        {
        }

       /// <summary>
       /// Looks up the row by term first. If one exists, it is updated in place; otherwise a new
       /// row is inserted. The result is true when the executed statement affected at least one
       /// row.
       /// </summary>
       public override Boolean Save(FCHN22X5Info entity)
        {
            // One parameter set serves both the UPDATE and the INSERT, so both statements must
            // keep using these same parameter names.
            DbParameter[] parms = {
									DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
									DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,0,entity.OpenTime),
									DbHelper.MakeInParam(InterfaceId,"@Detail",DbType.Int64,500,entity.Detail),
									};
            // The flag turns true only on the update path, which returns at once. So the INSERT
            // below runs whenever the lookup yields no row with a positive Id.
            var isInsert = false;
            DbParameter[] parms1 = {
									DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term),
									};
            // Only the Term parameter is bound here, because the lookup does not need the other
            // values.
            using (IDataReader iDataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 Id FROM [DT_FCHN22X5] WHERE [Term]= @Term", parms1))
            {
                if (iDataReader.Read())
                {
                    // A row whose Id is null or not above zero counts as missing and falls through
                    // to the insert.
                    if (iDataReader["Id"] != null && TypeConverter.ObjectToInt(iDataReader["Id"])>0)
                    {
                        isInsert = true;
                        // The found Id is formatted straight into the statement text. AddTime is
                        // reset to the server's current time on every update, so it records the
                        // last save rather than the first.
                        var sqltext = string.Format(@"UPDATE DT_FCHN22X5 SET Term = @Term,
                                                               OpenCode1 = @OpenCode1,
                                                               OpenCode2 = @OpenCode2,
                                                               OpenCode3 = @OpenCode3,
                                                               OpenCode4 = @OpenCode4,
                                                               OpenCode5 = @OpenCode5,
                                                               OpenTime = @OpenTime,
                                                               Detail = @Detail,
                                                               AddTime = GETDATE()
                                                        WHERE Id = {0}", iDataReader["Id"].ToString());
                        // The update runs while the lookup reader is still open inside the using
                        // block.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqltext, parms)) > 0;
                    }
                }
            }
            if (!isInsert)
            {
                // The INSERT names no columns, so the values must follow the table's own column
                // order: term, the five codes, open time, then the add time from GETDATE() before
                // Detail. Reordering table columns would misplace values.
                var sqltext = string.Format(@"INSERT INTO DT_FCHN22X5
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenTime,GETDATE(),@Detail");
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqltext, parms)) > 0;
            }
            return false;
        }

        /// <summary>
        /// Deletes the trend chart rows first because they are found through a join on the draw
        /// row's Term. Deleting the draw first would leave those rows with nothing to match.
        /// </summary>
        public override Boolean Delete(int Id)
        {
            var sqltext = string.Empty;
            var parm = new DbParameter[]{
									DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id),
										};
            sqltext = string.Format(@"
                                    DELETE A FROM DT_FCHN22X5TrendChartData A
                                    INNER JOIN DT_FCHN22X5 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");
            // The draw row is deleted whether or not any trend chart rows were removed. An unknown
            // Id returns false.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqltext, parm);
            // The same parameter array is reused for the second statement.
            sqltext = string.Format(@"DELETE DT_FCHN22X5 WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqltext, parm)) > 0;
        }

        public override FCHN22X5Info Get<TKey>(TKey key)
        {
            FCHN22X5Info entity = null;
            var parms = new[] { 
				DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key),
			};
            using (IDataReader iDataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Detail],[Addtime] FROM [DT_FCHN22X5] WHERE [Id]= @Id", parms))
            {
                if (iDataReader.Read())
                {
                    entity = LoadEntity(iDataReader);
                }
                iDataReader.Dispose();
            }
            return entity;
         }

		/// <summary>
		/// Pages through the draws with the stored procedure usp_st_page, sorted by term
		/// descending. The procedure is given the table name, field list, sort and a WHERE clause.
		/// </summary>
		public override IList<FCHN22X5Info> ToPaging(FCHN22X5Info entity, int pageSize, int pageIndex, out int recordCount)
		{
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();
            // The clause starts as "1=1 " so optional conditions can be appended with AND.
            var limitDefine = "1=1 ";
            if (entity != null)
            {
                // Only a positive term filters the query. For example, Term 12 gives "1=1  AND
                // [Term]=12"; a null entity or a term of 0 returns every row.
                if (entity.Term > 0) limitDefine = limitDefine + " AND [Term]=" + entity.Term;
            }
            recordCount = 0;
		    var field = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Detail],[Addtime]";
            var orderField = "Term desc";
            var tableName ="DT_FCHN22X5";
            DbParameter[] parms = new[] {
				DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize), 
				DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4, pageIndex),
				DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,tableName),
				DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,field),
				DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,orderField),
				DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,limitDefine)};
            // The procedure is read as two result sets: first the page rows, then a single value
            // with the total record count.
            using (IDataReader iDataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                while (iDataReader.Read())
                {
                    list.Add(LoadEntity(iDataReader));
                }
                // If no second result set or row comes back, recordCount stays at the 0 assigned
                // above.
                if (iDataReader.NextResult() && iDataReader.Read())
                {
                    recordCount = iDataReader.GetInt32(0);
                }
                iDataReader.Dispose();
            }
            return list;
		}

	    /// <summary>
	    /// Maps every selected column, including Id, Detail and Addtime, which the trend queries do
	    /// not read. Both date fields are given DateTime.MinValue as the conversion fallback.
	    /// </summary>
	    protected override FCHN22X5Info LoadEntity(IDataReader dr)
	    {
            var entity = new FCHN22X5Info
		     {
			               Id =TypeConverter.ObjectToInt(dr["Id"]),
			               Term =TypeConverter.ObjectToInt(dr["Term"]),
			               OpenCode1 =TypeConverter.ObjectToInt(dr["OpenCode1"]),
			               OpenCode2 =TypeConverter.ObjectToInt(dr["OpenCode2"]),
			               OpenCode3 =TypeConverter.ObjectToInt(dr["OpenCode3"]),
			               OpenCode4 =TypeConverter.ObjectToInt(dr["OpenCode4"]),
			               OpenCode5 =TypeConverter.ObjectToInt(dr["OpenCode5"]),
			               OpenTime =TypeConverter.ObjectToDateTime(dr["Opentime"],DateTime.MinValue),
			               Detail =dr["Detail"].ToString(),
			               Addtime =TypeConverter.ObjectToDateTime(dr["Addtime"],DateTime.MinValue),
			               };
            // OpenCode copies the five codes at build time, so later changes to OpenCode1–5 are
            // not reflected in the list.
            entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
	        return entity;
	    }

        /// <summary>
        /// 取可视区域所需要的数据
        /// </summary>
        /// <param name="term">top期号</param>
        public IList<FCHN22X5Info> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two draws: the highest terms not above term, newest first. Only
            // Term, the codes and OpenTime are filled; Id, Detail and Addtime keep their defaults.
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();

            //得到可视区域的数据
            var parms = new[] { 
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHN22X5] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4, term)};
            // sp_executesql runs the statement with @params declaring @qi as int, so term is bound
            // as a parameter instead of joined into the text.
            using (IDataReader iDataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (iDataReader.Read())
                {
                     var entity = new FCHN22X5Info
                     {
                                                       Term =TypeConverter.ObjectToInt(iDataReader["Term"]),
                                                       OpenCode1 =TypeConverter.ObjectToInt(iDataReader["OpenCode1"]),
			                                           OpenCode2 =TypeConverter.ObjectToInt(iDataReader["OpenCode2"]),
			                                           OpenCode3 =TypeConverter.ObjectToInt(iDataReader["OpenCode3"]),
			                                           OpenCode4 =TypeConverter.ObjectToInt(iDataReader["OpenCode4"]),
			                                           OpenCode5 =TypeConverter.ObjectToInt(iDataReader["OpenCode5"]),
                                                       OpenTime = TypeConverter.ObjectToDateTime(iDataReader["Opentime"]) 
                                                  };
                     entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
			        list.Add(entity);
                }
                iDataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 得取可视区域后的记录
        /// </summary>
        /// <param name="term">top期号</param>
        public IList<FCHN22X5Info> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every draw from term onward in ascending term order, with no row limit. Only
            // Term, the codes and OpenTime are filled.
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();

            //得到可视区域的数据
            var parms = new[] { 
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHN22X5] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4, term)};
            using (IDataReader iDataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (iDataReader.Read())
                {
                    var entity = new FCHN22X5Info
                    {
                        Term = TypeConverter.ObjectToInt(iDataReader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(iDataReader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(iDataReader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(iDataReader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(iDataReader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(iDataReader["OpenCode5"]),
                        OpenTime = TypeConverter.ObjectToDateTime(iDataReader["Opentime"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                    list.Add(entity);
                }
                iDataReader.Dispose();
            }
            return list;
        }
        public IList<FCHN22X5Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // Builds an extra WHERE fragment and a row limit from fields, then returns the newest
            // matching draws at or after term, in descending order.
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();
            //得到可视区域的数据
            int numrepeat = (fields == null) ? 0 : fields.NumRepeat;
            string where = "";
            int record = 0; //每页取期数
            if(fields != null)
            {
                // A year takes precedence over a term range. Year 12 becomes "Term between 12000
                // and 13000", which treats terms as the year times 1000 plus a sequence number.
                if (fields.Year > 0)
                {
                    where = where + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year+1) * 1000).ToString() + " ";
                    // Record is written back into the caller's fields object, so the caller sees
                    // 1500 after the call in this case and in the term-range case.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm>0)
                {
                    where = where + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else
                {
                    // Without a year or a range, a Record of 0 becomes 30, so the query takes the
                    // 30 newest terms from term onward.
                    if (fields.Record == 0)
                    {
                        fields.Record = 30;
                    }
                }
                record = fields.Record;
            }
            string top = "";
            // record stays 0 only when fields is null, and then the statement carries no TOP and
            // returns all matching rows. For example, record 30 gives " top (30)".
            if (record > 0) top = " top (" + record.ToString() + ")";
            // Rows whose OpenCode1 is negative are excluded. Descending order makes TOP keep the
            // newest terms rather than the oldest.
            var parms = new[] { 
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000, "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHN22X5] WHERE  OpenCode1 > -1 and [Term]>=@qi "+where+" ORDER BY [Term] DESC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4, term)};
            // The whole result is loaded into a DataTable, and a null or empty table yields an
            // empty list.
            using (DataTable data = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (data != null && data.Rows.Count > 0)
                {
                    foreach (DataRow item in data.Rows)
                    {
                        var entity = new FCHN22X5Info
                        {
                            Term = TypeConverter.ObjectToInt(item["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(item["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(item["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(item["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(item["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(item["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(item["Opentime"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                data.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 返回全部记录
        /// </summary>
        public override IList<FCHN22X5Info> ToList()
        {
            // Returns every draw in ascending term order with Term, the codes, Detail and OpenTime
            // filled. Id is selected but is not copied into the entity.
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();

            using (DataTable data = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime],[Detail] FROM [DT_FCHN22X5] ORDER BY [Term] ASC"))
            {
                if (data != null && data.Rows.Count > 0)
                {
                    foreach (DataRow item in data.Rows)
                    {
                         var entity = new FCHN22X5Info
                         {
                                                           Term = TypeConverter.ObjectToInt(item["Term"]),
                                                           OpenCode1 =TypeConverter.ObjectToInt(item["OpenCode1"]),
			                                               OpenCode2 = TypeConverter.ObjectToInt(item["OpenCode2"]),
			                                               OpenCode3 = TypeConverter.ObjectToInt(item["OpenCode3"]),
			                                               OpenCode4 = TypeConverter.ObjectToInt(item["OpenCode4"]),
			                                               OpenCode5 = TypeConverter.ObjectToInt(item["OpenCode5"]),
                                                           Detail =item["Detail"].ToString(),
                                                           OpenTime = TypeConverter.ObjectToDateTime(item["Opentime"])
                                                      };
                         entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
			             list.Add(entity);
                    }
                }
                data.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 得到下一个走势的数据
        /// </summary>
        public IList<FCHN22X5Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two draws, the lowest terms not below term, in ascending order. When
            // term itself exists, this is that draw and the one after it.
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();

            //得到可视区域的数据
            var parms = new[] { 
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[Opentime] FROM [DT_FCHN22X5] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64, 10, "@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4, term)};
            using (IDataReader iDataReader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (iDataReader.Read())
                {
                     var entity = new FCHN22X5Info
                     {
                                                       Term =TypeConverter.ObjectToInt(iDataReader["Term"]),
                                                       OpenCode1 =TypeConverter.ObjectToInt(iDataReader["OpenCode1"]),
			                                           OpenCode2 =TypeConverter.ObjectToInt(iDataReader["OpenCode2"]),
			                                           OpenCode3 =TypeConverter.ObjectToInt(iDataReader["OpenCode3"]),
			                                           OpenCode4 =TypeConverter.ObjectToInt(iDataReader["OpenCode4"]),
			                                           OpenCode5 =TypeConverter.ObjectToInt(iDataReader["OpenCode5"]),
                                                       OpenTime = TypeConverter.ObjectToDateTime(iDataReader["Opentime"]) 
                                                  };
                     entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
			        list.Add(entity);
                }
                iDataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 得到最新一期
        /// </summary>
        public FCHN22X5Info GetMaxTermInfo()
        {
            // Takes the single row with the highest term. The list only collects that row, and Id
            // and Addtime are selected but left unset on the entity.
            IList<FCHN22X5Info> list = new List<FCHN22X5Info>();
            using (DataTable data = DbHelper.ExecuteDatatable(InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [DT_FCHN22X5] ORDER BY [Term] desc"))
            {
                if (data != null && data.Rows.Count > 0)
                {
                    foreach (DataRow item in data.Rows)
                    {
                        var entity = new FCHN22X5Info
                        {
                            Term = TypeConverter.ObjectToInt(item["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(item["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(item["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(item["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(item["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(item["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(item["Opentime"])
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };
                        list.Add(entity);
                    }
                }
                data.Dispose();
            }
            // An empty table gives null, so callers must check for it before use.
            return list.Count > 0 ? list[0] : null;
        }
    }
}
