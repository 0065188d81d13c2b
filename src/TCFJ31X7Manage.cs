/*
 * Reads and writes draw records in the DT_TCFJ31X7 table through DbHelper, passing the interface
 * id held by the base Repository into every call. Save upserts a record by Term, and Delete
 * removes a draw together with the DT_TCFJ31X7TrendChartData rows that share its Term. The read
 * methods turn rows into TCFJ31X7Info entities and also gather the eight OpenCode fields, in
 * order, into the OpenCode list. Four reads run through dbo.sp_executesql with one @qi term
 * parameter and differ mainly in the direction of the Term comparison, the sort order and the row
 * cap. ToPaging hands paging to the usp_st_page procedure. Apart from the interface id, nothing is
 * kept between calls.
 */
using Lottery.Cache;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 31选7开奖数据管理
    /// </summary>
    public class TCFJ31X7Manage : Repository<TCFJ31X7Info>, ITCFJ31X7Service
    {
        #region 构造函数

        /// <summary>
        /// interfaceId goes to the base class and comes back as InterfaceId, which is passed as the
        /// first argument to every DbHelper call in this class.
        /// </summary>
        public TCFJ31X7Manage(string interfaceId)
            : base(interfaceId)
        { }

        #endregion



        #region IService<TCFJ31X7Info> 成员

        /// <summary>
        /// 创建一个新的对象实体
        /// </summary>
        /// <param name="entity">对象实体类</param>
        /// <returns>成功则返回true,失败则返回false</returns>
        public override bool Save(TCFJ31X7Info entity)
        {
            // The same parameter array serves both the UPDATE and the INSERT below, so both
            // statements must use exactly these parameter names.
            DbParameter[] parms ={ 			
									DbHelper.MakeInParam(InterfaceId,"@Term",DbType.Double,4,entity.Term),
									DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode6",DbType.Double,4,entity.OpenCode6),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode7",DbType.Double,4,entity.OpenCode7),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenCode8",DbType.Double,4,entity.OpenCode8),
                                    DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,0,entity.OpenTime),
									DbHelper.MakeInParam(InterfaceId,"@Detail",DbType.Int64,500,entity.Detail)
			                        };
            // exists stays false when no row matches the term, and that sends control to the
            // insert branch.
            bool exists = false;
            // Only the term is needed to find an existing row, so the lookup gets its own one-item
            // parameter array.
            DbParameter[] termParms ={ DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term) };
            //判断重复
            IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 Id FROM [DT_TCFJ31X7] WHERE [Term]= @Term", termParms);
            // The using block disposes the reader when it exits, including on the early return
            // from the update branch.
            using (dr)
            {
                // TOP 1 limits the lookup to at most one row; no row means the term is not stored
                // yet.
                if (dr.Read())
                {
                    // An Id that converts to 0 or less counts as no match, so the record is
                    // inserted instead.
                    if (dr[0] != null && TypeConverter.ObjectToInt(dr["Id"]) > 0)
                    {
                        exists = true;//存在
                        #region  修改
                        // The Id read from the lookup is formatted straight into the WHERE clause,
                        // while every other value goes through parms. AddTime is reset to the
                        // server's current time on each update, so it records the latest save, not
                        // the first. Term is written back with the same value it was matched on.
                        string commandText = string.Format(@"UPDATE DT_TCFJ31X7 SET Term = @Term,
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
                        // The update runs while the lookup reader is still open; the result is
                        // true when at least one row changed.
                        return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, commandText, parms)) > 0;
                        #endregion
                    }
                }
            }
            // Reached when the lookup returned no row or returned an Id of 0 or less.
            if (!exists)
            {
                #region 插入

                // The statement has no column list, so values map by position: term, the eight
                // codes, OpenTime, the insert time from GETDATE(), then Detail. The table's column
                // order must match this sequence.
                string commandText = string.Format(@"INSERT INTO DT_TCFJ31X7
                                                SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenCode4,@OpenCode5,@OpenCode6,@OpenCode7,@OpenCode8,@OpenTime,GETDATE(),@Detail");
                // True when the insert affected a row.
                return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, commandText, parms)) > 0;

                #endregion
            }
            // This is reached only if exists is true without the update branch having returned,
            // which the code above never leaves possible.
            return false;
        }

        /// <summary>
        /// 根据ID删除一条数据
        /// </summary>
        /// <param name="Id">表的主键ID</param>
        /// <returns>成功则返回true,失败则返回false</returns>
        public override bool Delete(int Id)
        {
            string commandText = string.Empty;
            // One @Id parameter array is shared by both DELETE statements.
            DbParameter[] parms ={
									DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)
								};

            // Chart rows are found through the Term of the draw row in the join. This statement
            // therefore has to run before the draw row is deleted; in the other order, the join
            // would find no chart rows to remove.
            commandText = string.Format(@"
                                    DELETE A FROM DT_TCFJ31X7TrendChartData A
                                    INNER JOIN DT_TCFJ31X7 B ON A.Term = B.Term
                                    WHERE B.Id = @Id");
            // The draw row itself is deleted whether or not any chart rows were removed.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, commandText, parms);
            // Only this statement decides the return value: true when a draw row with that Id
            // existed and was removed.
            commandText = string.Format(@"DELETE DT_TCFJ31X7 WHERE Id = @Id");
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, commandText, parms)) > 0;
        }

        /// <summary>
        /// 根据主键ID值获取一个实体
        /// </summary>
        /// <param name="key">表的主键ID</param>
        /// <returns>实体类</returns>
        public override TCFJ31X7Info Get<TKey>(TKey key)
        {
            // Stays null when no row has the given Id.
            TCFJ31X7Info entity = null;
            // The key is generic, and whatever value is passed goes straight into the @Id
            // parameter.
            DbParameter[] parms ={
									DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)
			                     };
            // The column list covers everything LoadEntity reads by name, including Detail and
            // Addtime, so every field of the entity is filled.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Detail],[Addtime] FROM [DT_TCFJ31X7] WHERE [Id]= @Id", parms))
            {
                // With TOP 1 on the key, there is at most one entity to load.
                if (dr.Read())
                {
                    //给实体赋值
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            // Null for an Id that is not in the table.
            return entity;
        }

        /// <summary>
        /// 根据一个对象实体,分页获取数据
        /// </summary>
        /// <param name="entity">对象实例类</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="recordCount">记录总数</param>
        /// <returns>记录集合</returns>
        public override IList<TCFJ31X7Info> ToPaging(TCFJ31X7Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            // Starting from "1=1 " lets later conditions be appended with AND without checking
            // whether one came first. With a null entity or a Term of 0 or less, the filter
            // matches every row.
            string where = "1=1 ";
            if (null != entity)
            {
                // Term is the only filter. For example, Term 2020035 turns the clause into "1=1
                // AND [Term]=2020035".
                if (entity.Term>0)
                    where += " AND [Term]=" + entity.Term;
            }
            // recordCount stays 0 if the procedure returns no second result set or that set has no
            // row.
            recordCount = 0;
            // This list must include every column LoadEntity reads by name, or loading a row
            // fails.
            string Field = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Detail],[Addtime]";
            // Pages are ordered newest term first.
            string orderField = "Term desc";
            string tableName = "DT_TCFJ31X7";
            DbParameter[] parms ={
                                      DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
                                      DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
                                      DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,tableName),
                                      DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,Field),
                                      DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,orderField),
									  DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,where)
					                };
            // The procedure returns the requested page as the first result set. The code then
            // reads the total count from the first column of a second result set.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                // Each row of the page goes through LoadEntity, so the entities carry every field.
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }

                // NextResult moves past the page rows; the count is read only if a second result
                // set exists and has a row.
                if (dr.NextResult() && dr.Read())
                {
                    // GetInt32 requires the count column to be an int.
                    recordCount = dr.GetInt32(0);
                }
                dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 加载实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override TCFJ31X7Info LoadEntity(IDataReader dr)
        {
            // Every column is read by name, so any query that feeds this method must select Id,
            // Term, all eight codes, OpenTime, Detail and Addtime.
            TCFJ31X7Info entity = new TCFJ31X7Info();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = TypeConverter.ObjectToInt(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
            entity.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
            entity.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
            // DateTime.MinValue is supplied as the fallback value for both time columns.
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"], DateTime.MinValue);
            // A DBNull Detail becomes an empty string, because DBNull.ToString returns "".
            entity.Detail = dr["Detail"].ToString();
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            // The list repeats the eight fields in order, so index 0 is OpenCode1. The values are
            // ints, so changing a field later does not change the list.
            entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6,entity.OpenCode7, entity.OpenCode8 };
            return entity;
        }
        #endregion
        #region ITCFJ31X7Service 成员

        /// <summary>
        /// 加载走势图数据
        /// </summary>
        /// <param name="term">起始期数</param>
        /// <param name="fields">查询字段</param>
        /// <returns>集合</returns>
        public IList<TCFJ31X7Info> ToListForTrend(long term, LotterySearchField fields)
        {

            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            // sp_executesql runs the statement text with @qi declared as int by @params and bound
            // to the long term. TOP 2 with Term <= @qi in descending order returns the requested
            // term, if it exists, and the closest lower term. For example, term 2020035 yields
            // 2020035 and then the term before it, newest first.
            DbParameter[] parms = {
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [DT_TCFJ31X7] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
			                     };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // These entities carry only Term and the codes; Id, OpenTime, Detail and Addtime
                // keep their defaults.
                while (dr.Read())
                {
                    TCFJ31X7Info entity = new TCFJ31X7Info()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
						OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"])
                    };
                    // Same ordering as in LoadEntity: index 0 of OpenCode is OpenCode1.
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5,entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            // Holds zero, one or two entities, newest first.
            return list;
        }

        /// <summary>
        /// 获取最末开奖数据
        /// </summary>
        /// <param name="term">期数</param>
        /// <param name="fields">查询字段</param>
        /// <returns>集合</returns>
        public IList<TCFJ31X7Info> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            // No TOP clause: every term from the given one onward is returned, oldest first, with
            // OpenTime.
            DbParameter[] parms = {
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ31X7] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
			                     };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Rows are streamed from the reader one at a time, and the list grows with the
                // number of terms at or after the start.
                while (dr.Read())
                {
                    TCFJ31X7Info entity = new TCFJ31X7Info()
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
                    // Same ordering as in LoadEntity: index 0 of OpenCode is OpenCode1.
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            // Empty when no term is at or after the given one.
            return list;
        }

        /// <summary>
        /// 获取最末开奖数据(带搜索以及排序条件)
        /// </summary>
        /// <param name="term">起始期数</param>
        /// <param name="fields">查询字段</param>
        /// <returns>集合</returns>
        public IList<TCFJ31X7Info> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            DbParameter[] parms;
            int NumRepeat = fields == null ? 0 : fields.NumRepeat;
            string where = "";
            // A Limit of 0 means no TOP clause, so a null fields returns every matching row.
            int Limit = 0;
            if (fields != null)
            {
                // The year filter wins over StartTerm and EndTerm. Year 2020 gives " and Term
                // between 2020000 and 2021000 ", and BETWEEN includes both ends.
                if (fields.Year > 0)//年份
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // This writes back into the caller's fields object, so the caller sees Record
                    // set to 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    // Both ends must be positive. If only one is set, the range is ignored and the
                    // Record branch below runs.
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // A Record of 0 defaults to 30 rows; any nonzero Record from the caller is
                    // kept.
                    fields.Record = 30;
                }
                // Limit takes Record from whichever branch ran. A negative Record fails the Limit
                // > 0 test below and leaves the query uncapped.
                Limit = fields.Record;
            }
            string top = "";
            // For example, Limit 30 gives " top (30)".
            if (Limit > 0) top = " top (" + Limit.ToString() + ")";
            // The TOP clause and the range are concatenated into the statement text, while the
            // start term stays the @qi parameter. OpenCode1 > -1 drops rows whose first code is
            // negative. Rows come newest first, so TOP keeps the latest Limit rows at or after the
            // start term. For example, term 2020001 with Record 0 returns the 30 highest terms
            // from 2020001 up.
            parms = new DbParameter[] {
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,("SELECT "+top+" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ31X7] WHERE  OpenCode1 > -1 and [Term]>=@qi "+where+" ORDER BY [Term] DESC")),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
			                     };
            // Results are loaded into a DataTable instead of a reader; a null or empty table
            // leaves the list empty.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // These entities include OpenTime; Id, Detail and Addtime keep their
                        // defaults.
                        TCFJ31X7Info entity = new TCFJ31X7Info()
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
                        // Same ordering as in LoadEntity: index 0 of OpenCode is OpenCode1.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            // Entities come back newest first, in the query's order.
            return list;
        }

        /// <summary>
        /// 获取所有开奖数据
        /// </summary>
        /// <returns>集合</returns>
        public override IList<TCFJ31X7Info> ToList()
        {
            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            // All rows, oldest first, with no cap or paging.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime],[Detail] FROM [DT_TCFJ31X7] ORDER BY [Term] ASC"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // This fills Term, the codes, Detail and OpenTime; Id and Addtime keep
                        // their defaults.
                        TCFJ31X7Info entity = new TCFJ31X7Info()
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
                        // Same ordering as in LoadEntity: index 0 of OpenCode is OpenCode1.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            // Empty when the table has no rows.
            return list;
        }

        /// <summary>
        /// 加载走势图数据
        /// </summary>
        /// <param name="term">起始期数</param>
        /// <param name="fields">查询字段</param>
        /// <returns>集合</returns>
        public IList<TCFJ31X7Info> ToListForNextTrend(long term, LotterySearchField fields)
        {
            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            // This mirrors ToListForTrend in the other direction. TOP 2 with Term >= @qi in
            // ascending order returns the requested term, if it exists, and the next higher one.
            // For example, term 2020035 yields 2020035 and then the term after it, oldest first.
            DbParameter[] parms = {
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[Opentime] FROM [DT_TCFJ31X7] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
                                   DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term)
			                     };
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Each row gets its term, eight codes and OpenTime; Id, Detail and Addtime keep
                // their defaults.
                while (dr.Read())
                {
                    TCFJ31X7Info entity = new TCFJ31X7Info()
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
                    // Same ordering as in LoadEntity: index 0 of OpenCode is OpenCode1.
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                    list.Add(entity);
                }
                dr.Dispose();
            }
            // Holds zero, one or two entities, oldest first.
            return list;
        }

        /// <summary>
        /// 获取最大期数的开奖数据
        /// </summary>
        /// <returns>实体类</returns>
        public TCFJ31X7Info GetMaxTermInfo()
        {
            // Because of TOP 1, the list collects at most one row.
            IList<TCFJ31X7Info> list = new List<TCFJ31X7Info>();
            // Ordering by Term descending makes the single row the highest term in the table.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [DT_TCFJ31X7] ORDER BY [Term] desc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only Term, the codes and OpenTime are filled; Id and Addtime keep their
                        // defaults.
                        TCFJ31X7Info entity = new TCFJ31X7Info()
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
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5, entity.OpenCode6, entity.OpenCode7, entity.OpenCode8 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            // Null when the table is empty; otherwise the entity for the highest term.
            return list.Count > 0 ? list[0] : null;
        }

        #endregion
    }
}
