/*
 * Stores and reads lottery draw records in the DT_FCSSQ table in SQL Server for the IFCSSQService
 * interface, building on the generic Repository base. Saves, updates and deletes run stored
 * procedures, and the scalar each one returns decides the bool result. Single, full and paged
 * reads use plain SQL or the usp_st_page procedure, and the two LoadEntity overloads turn the rows
 * into FCSSQInfo objects. The trend methods build a parameterised query and run it through
 * sp_executesql, with an optional weekday filter, and map only the draw columns, so Id, Detail and
 * Addtime keep their defaults. Every call passes the InterfaceId given to the constructor to
 * DbHelper.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 福彩双色球(FCSSQ)
    /// </summary>
    public class FCSSQManage : Repository<FCSSQInfo>, IFCSSQService
    {
        /// <summary>
        /// Hands interfaceId to the Repository base, which exposes it as InterfaceId; every
        /// DbHelper call in this class passes that value along.
        /// </summary>
        public FCSSQManage(string interfaceId) : base(interfaceId) { }

        #region IFCSSQService 成员

        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="entity">对象</param>
        /// <returns></returns>
        public override bool Save(FCSSQInfo entity)
        {
            // Twelve named inputs for usp_FCSSQ_save; each name must match a parameter the
            // procedure declares, and Id and Addtime are not among them.
            DbParameter[] parms ={ 
                                   DbHelper.MakeInParam(this.InterfaceId,"@Term",    DbType.Double,   4,entity.Term)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode1",    DbType.Double,   4,entity.OpenCode1)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode2",    DbType.Double,   4,entity.OpenCode2)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode3",    DbType.Double,   4,entity.OpenCode3)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode4",    DbType.Double,   4,entity.OpenCode4)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode5",    DbType.Double,   4,entity.OpenCode5)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode6",    DbType.Double,   4,entity.OpenCode6)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode7",    DbType.Double,   4,entity.OpenCode7)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenTime",    DbType.Currency,   0,entity.OpenTime)
									,DbHelper.MakeInParam(this.InterfaceId,"@ShiJiHao",    DbType.Int64,   0,entity.ShiJiHao)
									,DbHelper.MakeInParam(this.InterfaceId,"@KaiJiHao",    DbType.Int64,   0,entity.KaiJiHao)
									,DbHelper.MakeInParam(this.InterfaceId,"@Detail",    DbType.Int64,   500,entity.Detail)
                                ,};
            // ExecuteScalar yields the first column of the first row the procedure selects; the
            // save counts as successful only when that converts to an integer above zero, so a
            // result of 0 or below gives false.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "usp_FCSSQ_save", parms)) > 0);
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="entity">对象</param>
        /// <returns></returns>
        public override bool Update(FCSSQInfo entity)
        {
            // Builds exactly the same parameter set as Save, again with no Id.
            DbParameter[] parms ={ 
                                   DbHelper.MakeInParam(this.InterfaceId,"@Term",    DbType.Double,   4,entity.Term)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode1",    DbType.Double,   4,entity.OpenCode1)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode2",    DbType.Double,   4,entity.OpenCode2)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode3",    DbType.Double,   4,entity.OpenCode3)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode4",    DbType.Double,   4,entity.OpenCode4)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode5",    DbType.Double,   4,entity.OpenCode5)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode6",    DbType.Double,   4,entity.OpenCode6)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenCode7",    DbType.Double,   4,entity.OpenCode7)
									,DbHelper.MakeInParam(this.InterfaceId,"@OpenTime",    DbType.Currency,   0,entity.OpenTime)
									,DbHelper.MakeInParam(this.InterfaceId,"@ShiJiHao",    DbType.Int64,   0,entity.ShiJiHao)
									,DbHelper.MakeInParam(this.InterfaceId,"@KaiJiHao",    DbType.Int64,   0,entity.KaiJiHao)
									,DbHelper.MakeInParam(this.InterfaceId,"@Detail",    DbType.Int64,   500,entity.Detail)
                                ,};
            // Calls the same usp_FCSSQ_save procedure as Save, so insert and update share one
            // procedure and one success rule: a scalar above zero.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "usp_FCSSQ_save", parms)) > 0);
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="id">对象ID</param>
        /// <returns></returns>
        public override bool Delete(int id)
        {
            // Only the row Id is sent to usp_FCSSQ_Delete.
            DbParameter[] parms ={ 
                 DbHelper.MakeInParam(this.InterfaceId,"@Id",DbType.Double,4,id),
            };
            // Same success rule as Save: true only when the returned scalar converts to an integer
            // above zero.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(this.InterfaceId, CommandType.StoredProcedure, "usp_FCSSQ_Delete", parms)) > 0);
        }
        /// <summary>
        /// 查找对象
        /// </summary>
        /// <typeparam name="TKey">对象主关键字</typeparam>
        /// <param name="key">主关键字的值</param>
        /// <returns>对象</returns>
        public override FCSSQInfo Get<TKey>(TKey key)
        {
            // Stays null when no row matches, so callers get null for an unknown key.
            FCSSQInfo model = null;
            // The generic key is bound as @Id whatever TKey is, so it must be a value the provider
            // can bind and compare with the Id column.
            DbParameter[] parms ={
                                     DbHelper.MakeInParam(this.InterfaceId,"@Id",DbType.Double,4,key)
                                 };
            // TOP 1 with a filter on Id returns at most one row; the column list holds every name
            // LoadEntity reads, so removing a column breaks the mapping.
            string statement = @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],
[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_FCSSQ] WHERE [Id]=@Id";
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, statement, parms))
            {
                // Only the first row is read; with no match Read returns false and model stays
                // null.
                if (reader.Read())
                {
                    model = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return model;
        }

        /// <summary>
        /// 查找所有对象
        /// </summary>
        /// <returns>对象集合</returns>
        public override IList<FCSSQInfo> ToList()
        {
            // Returned even when the table is empty, so callers get an empty list rather than
            // null.
            IList<FCSSQInfo> list = new List<FCSSQInfo>();
            // Reads the whole table, oldest term first.
            string statement = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],
[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_FCSSQ] ORDER BY [Term] ASC";
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, statement))
            {
                // A null or empty table skips the loop and leaves the list empty.
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        list.Add(LoadEntity(dr));
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 分页查找（通用）
        /// </summary>
        /// <param name="entity">查询条件</param>
        /// <param name="pageSize">每页显示</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="recordCount">记录总数</param>
        /// <returns>对象集合</returns>
        public override IList<FCSSQInfo> ToPaging(FCSSQInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // Starts with the always-true 1=1 so each optional condition can be appended as " AND
            // ..." without checking whether it is the first.
            string where = "1=1 ";
            if (entity != null)
            {
                // Only a positive Term filters; a null entity or Term 0 leaves the text at 1=1 and
                // pages over every row. Term is an integer, so Term 2021001 appends AND
                // [Term]=2021001.
                if (entity.Term > 0) where += " AND [Term]=" + entity.Term;
            }
            // Stays 0 unless the procedure returns a second result set containing a row.
            recordCount = 0;
            // This column list must contain each name LoadEntity(IDataReader) reads, or the
            // mapping fails for every row.
            string field = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            // Pages run newest term first, the opposite order to ToList.
            string orderBy = "[Term] desc";
            string tableName = "DT_FCSSQ";
            // usp_st_page receives the table name, column list, order and where text as strings,
            // and the page size and page index as numbers.
            DbParameter[] parms ={
            DbHelper.MakeInParam(this.InterfaceId,"@pageSize",DbType.Double,4,pageSize),
			DbHelper.MakeInParam(this.InterfaceId,"@page",DbType.Double,4,pageIndex),
            DbHelper.MakeInParam(this.InterfaceId, "@tableName", DbType.Int64, 500, tableName),
            DbHelper.MakeInParam(this.InterfaceId, "@field", DbType.Int64, 1000, field),
            DbHelper.MakeInParam(this.InterfaceId, "@orderField", DbType.Int64, 50, orderBy),
            DbHelper.MakeInParam(this.InterfaceId, "@where", DbType.Int64, 2000, where)
                                 };
            IList<FCSSQInfo> list = new List<FCSSQInfo>();
            // The procedure is read as returning the page rows first and the total count in a
            // second result set.
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                // Maps every row of the first result set, which is the requested page.
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                // NextResult moves to the count result set; both it and Read must succeed before
                // column 0 is taken as the total, otherwise recordCount stays 0.
                if (reader.NextResult() && reader.Read())
                {
                    // GetInt32 needs the count column to be a 32-bit integer.
                    recordCount = reader.GetInt32(0);
                }

                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 将DataRow对象载入到实体（SQLSERVER优化版）
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override FCSSQInfo LoadEntity(DataRow dr)
        {
            // Maps one row of the full column set by column name; ShiJiHao and KaiJiHao are
            // trimmed, Detail is not, and both dates get DateTime.MinValue as the fallback.
            FCSSQInfo entity = new FCSSQInfo()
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
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue),
            };
            // OpenCode holds the seven codes in column order: codes 3, 8, 15, 21, 27, 33 and 9
            // give [3, 8, 15, 21, 27, 33, 9]. The list holds copies of the int values, so later
            // changes to OpenCode1 to OpenCode7 do not show up in it.
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
            return entity;
        }

        /// <summary>
        /// 将IDataReader对象载入到实体（SQLSERVER优化版）
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override FCSSQInfo LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, read from the reader's current row, so the
            // caller must already have called Read and got true.
            FCSSQInfo entity = new FCSSQInfo()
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
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
            };
            // Builds the seven-code list the same way as the DataRow overload.
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7 };
            return entity;
        }

        /// <summary>
        ///今天的开奖信息号码遗漏条
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<FCSSQInfo> ToListForTrend(Int64 term, LotterySearchField fields)
        {
            IList<FCSSQInfo> list = new List<FCSSQInfo>();
            // A null fields object or a Week of 0 or less skips the weekday filter.
            var week = fields == null ? 0 : fields.Week;

            DbParameter[] parms;
            // datepart(dw, OpenTime) numbers weekdays according to the server's DATEFIRST setting,
            // so Week must use that same numbering.
            if (week > 0)
            {
                // sp_executesql takes the query text, then the declaration of its parameters, then
                // one value per declared parameter matched by name. TOP 2 with Term <= @qi, newest
                // first, gives the given term (if present) and the one before it: with terms 101,
                // 102 and 103 and term 103, the result is 103 then 102.
                parms = new DbParameter[]
                {    
                    DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ WHERE [Term]<=@qi And datepart(dw,OpenTime)=@week ORDER BY [Term] DESC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,0,"@qi int ,@week int"),
	                DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term),
                    DbHelper.MakeInParam(this.InterfaceId, "@week",DbType.Double,4,week)
               };
            }
            else
            {
                // Same query without the weekday condition, so only @qi is declared and passed.
                parms = new DbParameter[]
                {    
                    DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,10,"@qi int"),
	                DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term)
               };
            }
            // Running sp_executesql as a stored procedure keeps @qi and @week as bound values
            // instead of text inside the query.
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    // Only the selected columns are mapped; Id, Detail and Addtime keep their
                    // default values.
                    FCSSQInfo item = new FCSSQInfo()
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
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                    };
                    // Seven codes in column order, as in LoadEntity.
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 明日双色球 的开奖信息号码遗漏条
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<FCSSQInfo> ToListForNextTrend(Int64 term, LotterySearchField fields)
        {
            IList<FCSSQInfo> list = new List<FCSSQInfo>();
            // A null fields object or a Week of 0 or less skips the weekday filter.
            var week = fields == null ? 0 : fields.Week;

            DbParameter[] parms;
            if (week > 0)
            {
                // Mirror of ToListForTrend: Term >= @qi in ascending order gives the given term
                // and the next one. With terms 101, 102 and 103, term 102 gives 102 then 103; the
                // latest term gives a single row.
                parms = new DbParameter[]
                {    
                    DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ WHERE [Term]>=@qi And datepart(dw,OpenTime)=@week ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,0,"@qi int ,@week int"),
	                DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term),
                     DbHelper.MakeInParam(this.InterfaceId, "@week",DbType.Double,4,week)
               };
            }
            else
            {
                // Same query without the weekday condition.
                parms = new DbParameter[]
                {    
                    DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,0,"SELECT TOP 2 OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ WHERE [Term]>=@qi ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,10,"@qi int"),
	                DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term)
               };
            }
            // Runs the query through sp_executesql with bound parameters.
            using (IDataReader reader = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    // Maps only the draw columns; Id, Detail and Addtime stay at their defaults.
                    FCSSQInfo item = new FCSSQInfo()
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
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                    };
                    item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                    list.Add(item);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 基本走势图 号码 信息
        /// </summary>
        /// <param name="term"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IList<FCSSQInfo> GetListToEnd(Int64 term, TrendChartSearchField fields)
        {
            IList<FCSSQInfo> list = new List<FCSSQInfo>();
            // The weekday filter applies only when fields is given and its Week is positive.
            var week = fields == null ? 0 : fields.Week;
            var strWhere = "";
            var Record = 0;
            // Year, StartTerm, EndTerm and Record are read only when fields is given; a null
            // fields object leaves Record at 0, so the query gets no TOP.
            if (fields != null)
            {
                // Year takes precedence over a term range, and both take precedence over the
                // caller's Record.
                if (fields.Year > 0)
                {
                    // The year becomes a term range by multiplying by 1000: Year 2021 gives Term
                    // between 2021000 and 2022000, with both ends included.
                    strWhere += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Writes the limit back into the caller's fields object, so after the call the
                    // caller sees Record as 1500.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when both ends are positive; BETWEEN includes both StartTerm and
                    // EndTerm.
                    strWhere += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // Falls back to 30 rows only when no Year or range is given and Record is 0; a
                    // positive Record the caller set is kept.
                    fields.Record = 30;
                }

                Record = fields.Record;
            }

            var strTop = "";
            // Record is an int, so the TOP text contains only digits: Record 30 gives " top (30)".
            if (Record > 0) strTop = " top (" + Record.ToString() + ")";

            DbParameter[] parms;
            if (week > 0)
            {
                // Combines Term >= @qi, the weekday and the year or range. With TOP and DESC it
                // returns the newest Record rows that meet all of them: term 0, no year or range
                // and Record 30 give the 30 latest draws, newest first.
                parms = new DbParameter[]
                {    
                    DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,2000,@"SELECT " + strTop + @"  OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ WHERE [Term]>=@qi AND datepart(dw,OpenTime)=@week " + strWhere + " ORDER BY [Term] DESC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,20,"@qi int ,@week int"),
	                DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term),
                     DbHelper.MakeInParam(this.InterfaceId, "@week",DbType.Double,4,week)
               };
            }
            else
            {
                // Same query without the weekday condition; strTop and strWhere are still spliced
                // in.
                parms = new DbParameter[]
                {    
                   DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,2000,@"SELECT " + strTop + " OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ  WHERE [Term]>=@qi " + strWhere + " ORDER BY [Term] DESC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,10,"@qi int"),
                    DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term)
               };
            }
            // The rows are loaded into a DataTable; a null or empty table leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only the draw columns are mapped; Id, Detail and Addtime stay at their
                        // defaults.
                        FCSSQInfo item = new FCSSQInfo()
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
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                        };
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Unlike the TrendChartSearchField overload, this one has no TOP and no year or range, and
        /// returns every row from term onward, oldest first.
        /// </summary>
        public IList<FCSSQInfo> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<FCSSQInfo> list = new List<FCSSQInfo>();
            // A null fields object or a Week of 0 or less skips the weekday filter.
            var week = fields == null ? 0 : fields.Week;

            DbParameter[] parms;
            if (week > 0)
            {
                // Term >= @qi with an optional weekday, ascending, so the list runs forward from
                // the given term to the latest draw.
                parms = new DbParameter[]
                {    
                    DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,0,"SELECT OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ WHERE [Term]>=@qi AND datepart(dw,OpenTime)=@week ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,0,"@qi int ,@week int"),
	                DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term),
                     DbHelper.MakeInParam(this.InterfaceId, "@week",DbType.Double,4,week)
               };
            }
            else
            {
                // Same query without the weekday condition.
                parms = new DbParameter[]
                {    
                   DbHelper.MakeInParam(this.InterfaceId, "@statement",DbType.Int64,200,"SELECT OpenTime, ShiJiHao, KaiJiHao, Term, OpenCode1, OpenCode2, OpenCode3, OpenCode4, OpenCode5, OpenCode6, OpenCode7  FROM DT_FCSSQ  WHERE [Term]>=@qi ORDER BY [Term] ASC"),
                    DbHelper.MakeInParam(this.InterfaceId, "@params",DbType.Int64,10,"@qi int"),
                    DbHelper.MakeInParam(this.InterfaceId, "@qi",DbType.Double,4,term)
               };
            }
            // Runs through sp_executesql; a null or empty table leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        FCSSQInfo item = new FCSSQInfo()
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
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                        };
                        // Seven codes in column order, as in LoadEntity.
                        item.OpenCode = new List<int> { item.OpenCode1, item.OpenCode2, item.OpenCode3, item.OpenCode4, item.OpenCode5, item.OpenCode6, item.OpenCode7 };
                        list.Add(item);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        #endregion IFCSSQService 成员
    }
}
