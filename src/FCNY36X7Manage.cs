/*
 * Stores and reads draw records of a seven-number lottery in the DT_FCNY36X7 table, and clears
 * matching rows from DT_FCNY36X7TrendChartData when a draw is deleted. Save works as an upsert
 * keyed on Term: it looks up an existing Id for the term, then either updates that row or inserts
 * a new one with the same parameter set. Get and ToPaging map rows through LoadEntity. The trend
 * and list methods map columns inline and fill fewer fields, leaving Id, Detail or Addtime unset
 * where they are not selected or not read. Every database call goes through DbHelper with the
 * InterfaceId held by the Repository base, and the trend queries run through sp_executesql with
 * the term bound as an int parameter named @qi.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// Repository implementation for FCNY36X7Info. The constructor only forwards interfaceId to the
    /// base, and each method in the class passes this.InterfaceId to DbHelper to choose the
    /// connection.
    /// </summary>
    public class FCNY36X7Manage : Repository<FCNY36X7Info>, IFCNY36X7Service
    {
        //注入需要访问的数据仓储对象。
        public FCNY36X7Manage(string interfaceId)
            : base(interfaceId)
        { 
             
        }

        /// <summary>
        /// 实现保存方法
        /// </summary>
        /// <param name="entity">封装的泛型对象</param>
        /// <returns>bool</returns>
        public override bool Save(FCNY36X7Info entity)
        {
            #region 变量赋值
            // One parameter array serves both the UPDATE and the INSERT below, so every
            // placeholder used in either statement must appear here under exactly the same name.
            DbParameter[] paras = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenCode4", DbType.Double, 4, entity.OpenCode4),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenCode5", DbType.Double, 4, entity.OpenCode5),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenCode6", DbType.Double, 4, entity.OpenCode6),
				DbHelper.MakeInParam(this.InterfaceId, "@OpenCode7", DbType.Double, 4, entity.OpenCode7),
                DbHelper.MakeInParam(this.InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
                DbHelper.MakeInParam(this.InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail)
                };
            #endregion

            #region 主体方法
            //判断是否已有相同数据
            bool isUpdate = false;
            /// 这里需要判断数据类型是修改还是添加

            DbParameter[] paraf = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId, "@Term", DbType.Double, 4, entity.Term)
                };
            // The lookup by Term decides between updating and inserting. TOP 1 with no ORDER BY
            // means that if several rows share a term, only one of them is ever updated. The
            // UPDATE and its return both happen while this reader is still open inside the using
            // block.
            using ( IDataReader dri = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, "SELECT TOP 1 Id FROM [DT_FCNY36X7] WHERE [Term]= @Term", paraf) )
            {
                if ( dri.Read() )
                {
                    // Insert is chosen over update when no row is found, and also when the Id
                    // converts to 0 or less.
                    if ( dri[0] != null && TypeConverter.ObjectToInt(dri["Id"]) > 0 )
                    {
                        isUpdate = true;

                        // The Id read back is formatted into the SQL text rather than bound as a
                        // parameter, so Id 57 produces "WHERE Id = 57". The update also resets
                        // AddTime to the server's current time on every save.
                        string strsql = string.Format(@"UPDATE DT_FCNY36X7 SET Term = @Term,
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
                                                        WHERE Id = {0}", dri["Id"].ToString());
                        // Returns true only when the affected-row count converts to a positive
                        // int. A matched row that the update does not change in count terms (0
                        // affected) yields false.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, strsql, paras)) > 0 ? true : false;
                    }
                }
            }

            //判断是否已有相同数据
            if ( !isUpdate )
            {
                // The INSERT has no column list, so the values must follow the table's column
                // order: Term, the seven codes, OpenTime, AddTime from GETDATE(), then Detail. Id
                // is not among the values supplied.
                string strsql = string.Format(@"INSERT INTO DT_FCNY36X7
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenTime,GETDATE(),@Detail");
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, strsql, paras)) > 0 ? true : false;
            }

            return false;
            #endregion
        }

        /// <summary>
        /// 实现删除方法
        /// </summary>
        /// <param name="Id">删除编号</param>
        /// <returns>bool</returns>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            #region 变量赋值
            // Both DELETE statements below reuse this single @Id parameter.
            DbParameter[] paras = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId, "@Id", DbType.Double, 4, Id)
                };
            #endregion

            #region 主体方法
            // Chart rows are found by joining on the draw row's Term, so they must be removed
            // first. Once the draw row is gone, this join can no longer locate them.
            strSql = string.Format(@"
                                    DELETE A FROM DT_FCNY36X7TrendChartData A
                                    INNER JOIN DT_FCNY36X7 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");
             //先清除走势图数据 再清除开奖数据
             // The second delete runs whether or not any chart rows were removed, so a
             // draw with no chart data is deleted too.
             DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, strSql, paras);
             strSql = string.Format(@"DELETE DT_FCNY36X7 WHERE Id = @Id");
             // The result reflects only the draw-table delete. An unknown Id gives false even
             // though the first statement ran.
             return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, strSql, paras)) > 0 ? true : false;

            #endregion
        }

        /// <summary>
        /// 实现获取一个对象实体的方法
        /// </summary>
        /// <param name="key">查询的主键</param>
        /// <returns>FCNY36X7Info</returns>
        public override FCNY36X7Info Get<TKey>(TKey key)
        {
            FCNY36X7Info info = null;
            #region 变量赋值
            // Any key type is accepted and bound as @Id. The caller must pass something the
            // database can compare with the Id column.
            DbParameter[] paras = new DbParameter[]{
                DbHelper.MakeInParam(this.InterfaceId, "@Id", DbType.Double, 4, key)
                };
            #endregion

            #region 主体方法

            // The selected column names must include every column LoadEntity reads, or the name
            // lookup there fails.
            using ( IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime] FROM [DT_FCNY36X7] WHERE [Id]= @Id", paras) )
            {
                if ( dr.Read() )
                {
                    info = LoadEntity(dr);
                }
                dr.Dispose();
            }
            #endregion
            // Null when no row has the given Id.
            return info;
        }

        /// <summary>
        /// 实现分页获取对象列表的方法
        /// </summary>
        /// <param name="entity">封装的泛型对象</param>
        /// <param name="pageSize">每页的大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="recordCount">记录总数</param>
        /// <returns>IList<FCNY36X7/></returns>
        public override IList<FCNY36X7Info> ToPaging(FCNY36X7Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();
            // Starting from "1=1 " lets each optional condition be appended with a leading AND
            // whether or not earlier ones were added.
            string strWhere = "1=1 ";
            if ( entity != null )
            {
                #region
                // The term filter applies only to positive terms, and the value is concatenated
                // into the where text. For example, Term 123 gives "1=1  AND [Term]=123", while a
                // null entity or Term 0 pages over the whole table.
                if ( entity.Term > 0 )
                    strWhere = strWhere + " AND [Term]=" + entity.Term;
                #endregion
            }

            // Preset so recordCount stays 0 if the procedure returns no second result set or an
            // empty one.
            recordCount = 0;

            #region 变量赋值
            string strField = @"[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Detail],[Addtime]";
            string strSort = "Term desc";
            string strTable = "DT_FCNY36X7";
            // usp_st_page receives the table name, column list, sort and where clause as text,
            // plus page size and page index. The sort "Term desc" puts the newest terms on the
            // first page.
            DbParameter[] paras ={
				DbHelper.MakeInParam(this.InterfaceId, "@pageSize", DbType.Double, 4, pageSize),
				DbHelper.MakeInParam(this.InterfaceId, "@page", DbType.Double, 4, pageIndex),
				DbHelper.MakeInParam(this.InterfaceId, "@tableName",  DbType.Int64, 500, strTable),
				DbHelper.MakeInParam(this.InterfaceId, "@field", DbType.Int64, 1000, strField),
				DbHelper.MakeInParam(this.InterfaceId, "@orderField",  DbType.Int64, 50, strSort),
				DbHelper.MakeInParam(this.InterfaceId, "@where", DbType.Int64, 2000, strWhere)	
				
				};
            #endregion

            // The procedure's first result set holds the page rows. A second result set, if
            // present, holds the total count, so rows must be read before calling NextResult.
            using ( IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "usp_st_page", paras) )
            {
                while ( dr.Read() )
                {
                    temp.Add(this.LoadEntity(dr));
                }
                if ( dr.NextResult() )
                {
                    if ( dr.Read() )
                    {
                        // The total is taken from the first column of the first row of the second
                        // result set.
                        recordCount = dr.GetInt32(0);
                    }
                }
                dr.Dispose();
            }
            return temp;
        }

        // 装载实体方法
        protected override FCNY36X7Info LoadEntity(IDataReader dr)
        {
            // Shared row mapper for Get and ToPaging. It fills every field, including Id, Detail
            // and Addtime.
            FCNY36X7Info info = new FCNY36X7Info();
            #region 装载实体
            info.Id = TypeConverter.ObjectToInt(dr["Id"]);
            info.Term = TypeConverter.ObjectToInt(dr["Term"]);
            info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            info.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
            info.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
            // Dates that cannot be converted fall back to DateTime.MinValue instead of failing.
            info.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], DateTime.MinValue);
            // ToString on a DBNull value gives an empty string, so a null Detail becomes "" rather
            // than null.
            info.Detail = dr["Detail"].ToString();
            info.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            #endregion
            // OpenCode holds the seven codes in column order (OpenCode1 first), giving callers a
            // list they can iterate over.
            info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
            return info;
        }

        /// <summary>
        /// 获取一个列表对象
        /// </summary>
        /// <param name="term">当前期数</param>
        /// <param name="fields">往前查条数</param>
        /// <returns>num</returns>
        public IList<FCNY36X7Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();
            #region 变量赋值

            // Returns at most two rows with Term up to the given term, newest first. For example,
            // with terms 103, 104 and 105 stored and term 105 requested, the result is 105 then
            // 104. If the requested term is missing, the result is the two nearest earlier terms.
            string strSql = "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCNY36X7] WHERE [Term]<=@qi ORDER BY [Term] DESC";

            // sp_executesql takes the statement, then the parameter declaration, then the values.
            // Because @qi is declared int, the long term must fit in an int range. The fields
            // argument does not affect this query.
            DbParameter[] paras ={
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,200, strSql), //@statement
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"), //@params
                DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double,4, term)
                }; //条件
            #endregion

            using ( IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras) )
            {
                while ( dr.Read() )
                {
                    FCNY36X7Info info = new FCNY36X7Info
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
                    // Only Term, the codes, OpenTime and OpenCode are filled here; Id, Detail and
                    // Addtime keep their defaults.
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
                    temp.Add(info);
                }
                dr.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// 获取一个列表实体
        /// </summary>
        /// <param name="term">当前期数</param>
        /// <param name="fields">往前查条数</param>
        /// <returns>num</returns>
        public IList<FCNY36X7Info> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();
            #region 变量赋值

            // Returns every row from the given term onward in ascending term order, with no row
            // limit.
            string strSql = "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCNY36X7] WHERE [Term] >= @qi ORDER BY [Term] ASC";

            DbParameter[] paras ={
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,200, strSql), //@statement
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"), //@params
                DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double,4, term)
                }; //条件
            #endregion

            using ( IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras) )
            {
                while ( dr.Read() )
                {
                    FCNY36X7Info info = new FCNY36X7Info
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
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
                    temp.Add(info);
                }
                dr.Dispose();
            }
            return temp;
        }


        /// <summary>
        /// 获取一个列表实体
        /// </summary>
        /// <param name="term">当前期数</param>
        /// <param name="fields">往前查条数</param>
        /// <returns>num</returns>
        public IList<FCNY36X7Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            // With null fields, record stays 0 and no TOP is added, so the query returns every
            // qualifying row.
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();
            string attach = "";
            int record = 0;
            if ( fields != null )
            {
                if ( fields.Year > 0 )
                {
                    // A year selects terms from Year*1000 to (Year+1)*1000 inclusive. For example,
                    // Year 5 gives "between 5000 and 6000" and a limit of 1500 rows. Record is
                    // written back into the caller's fields object.
                    attach = attach + " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if ( fields.StartTerm > 0 && fields.EndTerm > 0 )
                {
                    // The explicit range is used only when both ends are positive and no year is
                    // given. It also forces the limit to 1500.
                    attach = attach + " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if ( fields.Record == 0 )
                {
                    // With no year, no full range and Record 0, the default limit is 30 rows. A
                    // caller-supplied non-zero Record is kept as is.
                    fields.Record = 30;
                }
                record = fields.Record;
            }
            string top = "";
            // For example, record 30 yields " top (30)", which is spliced between SELECT and the
            // column list.
            if ( record > 0 ) top = " top (" + record.ToString() + ")";
            #region 变量赋值

            // The year or range text is added on top of Term >= @qi and OpenCode1 > -1, so rows
            // must satisfy all three. Descending order makes TOP keep the newest terms.
            string strSql = "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCNY36X7] WHERE  OpenCode1 > -1 and [Term]>=@qi " + attach + " ORDER BY [Term] DESC";

            // The statement length allowed here is 2000, larger than in the other trend queries,
            // because the attached range text can lengthen it.
            DbParameter[] paras ={
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,2000, strSql), //@statement
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"), //@params
                DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double,4, term)
                }; //条件
            #endregion

            // A DataTable is used here instead of a reader. The rows are fully loaded before
            // mapping, and an empty table yields an empty list.
            using ( DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras) )
            {
                if ( dt != null && 0 < dt.Rows.Count )
                {
                    foreach ( DataRow dr in dt.Rows )
                    {
                        FCNY36X7Info info = new FCNY36X7Info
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
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
                        temp.Add(info);
                    }
                }
                dt.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// 选择对象列表所有的数据。
        /// </summary>
        /// <returns>IList<FCNY36X7Info></returns>
        public override IList<FCNY36X7Info> ToList()
        {
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();


            // Loads the whole table in ascending term order with no limit. This overload of
            // ExecuteDatatable is called without a CommandType.
            using ( DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime],[Detail] FROM [DT_FCNY36X7] ORDER BY [Term] ASC") )
            {
                if ( dt != null && 0 < dt.Rows.Count )
                {
                    foreach ( DataRow dr in dt.Rows )
                    {
                        // Detail is mapped here, unlike in the trend queries. Id is selected but
                        // not assigned.
                        FCNY36X7Info info = new FCNY36X7Info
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
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
                        temp.Add(info);
                    }
                }
                dt.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// 获取下一期走势
        /// </summary>
        /// <param name="term">走势趋势投注的期数</param>
        /// <param name="fields">需要生成的条数</param>
        /// <returns></returns>
        public IList<FCNY36X7Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();
            #region 变量赋值

            // Returns the given term and the next one after it, oldest first. For example, with
            // 103, 104 and 105 stored, term 104 gives 104 then 105, and term 105 gives only 105.
            string strSql = "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[Opentime] FROM [DT_FCNY36X7] WHERE [Term]>=@qi  ORDER BY [Term] ASC";

            DbParameter[] paras ={
                DbHelper.MakeInParam(this.InterfaceId, "@statement", DbType.Int64,400, strSql), //@statement
                DbHelper.MakeInParam(this.InterfaceId, "@params", DbType.Int64,10, "@qi int"), //@params
                DbHelper.MakeInParam(this.InterfaceId, "@qi", DbType.Double,4, term)
                }; //条件
            #endregion

            using ( IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", paras) )
            {
                while ( dr.Read() )
                {
                    FCNY36X7Info info = new FCNY36X7Info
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
                    info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
                    temp.Add(info);
                }
                dr.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// 获得最新一期开奖数据
        /// </summary>
        /// <returns></returns>
        public FCNY36X7Info GetMaxTermInfo()
        {
            IList<FCNY36X7Info> temp = new List<FCNY36X7Info>();
            // TOP 1 ordered by Term descending picks the row with the highest term, not the most
            // recently added row.
            using ( DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenTime],[Addtime] FROM [DT_FCNY36X7] ORDER BY [Term] desc") )
            {
                if ( dt != null && 0 < dt.Rows.Count )
                {
                    foreach ( DataRow dr in dt.Rows )
                    {
                        FCNY36X7Info info = new FCNY36X7Info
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
                        info.OpenCode = new List<int> { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7 };
                        temp.Add(info);
                    }
                }
                dt.Dispose();
            }
            // Returns null when the table is empty. Otherwise it returns the single mapped row,
            // with Id and Addtime not assigned.
            return temp.Count > 0 ? temp[0] : null;
        }
    }
}
