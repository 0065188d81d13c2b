/*
 * Reads and writes draw records in the GP_KY481_HeNan table, each with a term number, three open
 * codes, an open time and an add time. Save runs a stored procedure, and Delete, Get and the plain
 * list queries run SQL text directly. The trend and range queries pass their SQL to sp_executesql
 * with a single integer @qi bound to the term. The list methods map rows by hand and build the
 * OpenCode list from the three code columns in order. Get maps its row through the reader overload
 * of LoadEntity. Every call hands InterfaceId to DbHelper along with its command.
 */
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 幸运赛车湖南管理类
    /// </summary>
    public class XYSCHuNanManage : Repository<XYSCInfo_HuNan>, IXYSCHuNanService
    {
        /// <summary>
        /// The id goes straight to the Repository base, and every DbHelper call in this class
        /// passes InterfaceId with its command.
        /// </summary>
        public XYSCHuNanManage(String interfaceId) : base(interfaceId) { }
        /// <summary>
        /// 保存对象信息
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>成功返回True，失败返回False</returns>
        public override bool Save(XYSCInfo_HuNan entity)
        {
            // Each parameter copies one entity field. Id is not sent, so Save cannot pick a row by
            // Id; which row is written is left to the stored procedure.
            DbParameter[] parms = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Term", (DbType)System.Data.SqlDbType.BigInt, 8, entity.Term),
                 DbHelper.MakeInParam(InterfaceId, "@OpenCode1",(DbType)System.Data.SqlDbType.Int, 4, entity.OpenCode1),
                 DbHelper.MakeInParam(InterfaceId, "@OpenCode2",(DbType)System.Data.SqlDbType.Int, 4, entity.OpenCode2),
                 DbHelper.MakeInParam(InterfaceId, "@OpenCode3",(DbType)System.Data.SqlDbType.Int, 4, entity.OpenCode3),
                DbHelper.MakeInParam(InterfaceId, "@OpenTime", (DbType)System.Data.SqlDbType.DateTime, 8, entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId, "@Addtime", (DbType)System.Data.SqlDbType.DateTime, 8, entity.Addtime)
			};
            // Success means the procedure's scalar, converted to int, is above zero, so a result
            // of 0 or a negative value reports false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KY481_HeNan_save", parms)) > 0;
        }
        /// <summary>
        /// 删除指定ID的对象
        /// </summary>
        /// <param name="Id">对象的ID</param>
        /// <returns>成功返回True，失败返回False</returns>
        public override bool Delete(int Id)
        {
            String strSql = String.Empty;
            // The Id is bound as a parameter, not placed into the SQL text.
            DbParameter[] parms = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id",(DbType)System.Data.SqlDbType.Int, 4, Id)
			};
            strSql = String.Format("DELETE GP_KY481_HeNan WHERE Id = @Id");
            // The result is the affected-row count from ExecuteNonQuery. Deleting an Id that does
            // not exist affects 0 rows and returns false.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, strSql, parms)) > 0;
        }
        /// <summary>
        /// 获取指定ID的对象实体
        /// </summary>
        /// <typeparam name="TKey">键类型</typeparam>
        /// <param name="key">键值</param>
        /// <returns>返回一个对象实体</returns>
        public override XYSCInfo_HuNan Get<TKey>(TKey key)
        {
            // The entity stays null when no row matches, so an unknown key gives callers null
            // rather than an exception.
            XYSCInfo_HuNan entity = null;
            DbParameter[] parms = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@Id",(DbType)System.Data.SqlDbType.Int, 4, key),
			};

            // TOP 1 limits the read to one row even if the Id matched several.
            string CommandText = "SELECT TOP 1 ";
            CommandText += "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] ";
            CommandText += "FROM [GP_KY481_HeNan] WHERE [Id]= @Id";

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, CommandText, parms))
            {
                if (dr.Read())
                {
                    // Only the first row is mapped, and only with the fields LoadEntity sets;
                    // unlike the list methods, this path does not build the OpenCode list.
                    entity = LoadEntity(dr);
                }
                dr.Dispose();
            }
            return entity;
        }
        /// <summary>
        /// 获取对象通用列表
        /// </summary>
        /// <returns>返回对象列表</returns>
        public override IList<XYSCInfo_HuNan> ToList()
        {
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();
            // Every row comes back in ascending term order. Id and Addtime are selected but not
            // mapped below, so they keep the entity's defaults.
            string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] ORDER BY [Term] asc";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                // A null or empty table leaves the list empty instead of failing.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                        };
                        // OpenCode repeats the three columns in the order 1, 2, 3; for example,
                        // codes 4, 9 and 2 give the list [4, 9, 2].
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// 将DataRow对象加载到实体（映射字段除外）
        /// </summary>
        /// <param name="dr">数据源</param>
        /// <returns>对象实体</returns>
        protected override XYSCInfo_HuNan LoadEntity(DataRow dr)
        {
            // Maps every column the queries select, including Id and Addtime. Term goes through
            // Convert.ToInt64, so a DBNull Term throws. The codes go through TypeConverter, and
            // the two times fall back to DateTime.MinValue.
            XYSCInfo_HuNan entity = new XYSCInfo_HuNan();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = Convert.ToInt64(dr["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
            return entity;
        }
        /// <summary>
        /// 用Reader对象填充实体
        /// </summary>
        /// <param name="reader">从数据库中读到的SqlDataReader对象</param>
        /// <returns>实体对象</returns>
        protected override XYSCInfo_HuNan LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, read from the reader's current row, so the
            // caller must already have called Read and got true.
            XYSCInfo_HuNan entity = new XYSCInfo_HuNan();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);
            return entity;
        }

        /// <summary>
        /// 获取最近一期开奖号码(采集数据使用)
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Returns null when the table is empty.
            LotteryOpenCode entity = null;
            // The highest Term wins, so this is the latest draw by term number, not by OpenTime.
            // No codes are selected, so the result carries only Term and the two times.
            string CommandText = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] ORDER BY [Term] DESC";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, CommandText))
            {
                if (dr.Read())
                {
                    entity = new LotteryOpenCode()
                    {
                        Term = Convert.ToInt64(dr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
                    };
                }
                dr.Close();
            }
            return entity;
        }

        /// <summary>
        /// Returns at most two draws at or before term, newest first. With terms 103, 104 and 105
        /// stored and term 105, the list is 105 then 104. The fields argument is not read.
        /// </summary>
        public IList<XYSCInfo_HuNan> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();

            string sqlString = "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_KY481_HeNan] WHERE [Term]<=@qi ORDER BY [Term] DESC";

            // sp_executesql takes the statement text as @statement and the parameter declaration
            // as @params, then binds @qi to term as the declared int.
            DbParameter[] parms = new DbParameter[] {           
                    DbHelper.MakeInParam(InterfaceId,"@statement",(DbType)SqlDbType.NVarChar,200,sqlString),
                    DbHelper.MakeInParam(InterfaceId,"@params",(DbType)SqlDbType.NVarChar,10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",(DbType)SqlDbType.Int,4,term)
            };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };
                    // Id and Addtime are not selected here, so only Term, the codes, OpenTime and
                    // OpenCode are filled.
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                    entityList.Add(entity);
                }
                dr.Dispose();
            }
            return entityList;
        }

        /// <summary>
        ///获得离开奖期最近的结果
        /// </summary>
        public IList<XYSCInfo_HuNan> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every draw from term onward in ascending order, with no row cap. The fields
            // argument is not used, and OpenTime is not selected, so entities carry only Term and
            // the codes.
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();
            string sqlString = "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_KY481_HeNan] WHERE [Term] >= @qi ORDER BY [Term] ASC";

            DbParameter[] parms = new DbParameter[] {           
                    DbHelper.MakeInParam(InterfaceId,"@statement",(DbType)SqlDbType.NVarChar,200,sqlString),
                    DbHelper.MakeInParam(InterfaceId,"@params",(DbType)SqlDbType.NVarChar,10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",(DbType)SqlDbType.Int,4,term)
            };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                    entityList.Add(entity);
                }
                dr.Dispose();
            }
            return entityList;
        }

        public IList<XYSCInfo_HuNan> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();

            // The range comes from Year, then a StartTerm and EndTerm pair, then Record, checked
            // in that order so only the first case that applies is used.
            string where = "";
            int Record = 0; 
            if (fields != null)
            {
                // The Year range runs from Year*1000 to (Year+1)*1000, both inclusive; for
                // example, Year 12 gives Term between 12000 and 13000.
                if (fields.Year > 0)
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back onto the caller's fields object, so the cap of 1500
                    // stays on it after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    where += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no range and no Record given, the default is the latest 30 draws.
                    fields.Record = 30;
                }
                Record = fields.Record;
            }
            string top = "";
            // Record stays 0 only when fields is null. A negative Record given with no range also
            // stays below 1. In both cases no TOP is added and every matching row returns.
            if (Record > 0)
                top = " top (" + Record.ToString() + ")";
            // OpenCode1 > -1 drops rows whose first code is negative. Rows come highest term
            // first, so TOP keeps the latest ones; for example, Record 30 returns the 30 highest
            // terms at or above @qi.
            string sqlString = "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_KY481_HeNan] WHERE  OpenCode1 > -1 and [Term]>=@qi " + where + " ORDER BY [Term] DESC";

            // @statement is sized 2000 here, not 200, because the TOP and WHERE pieces lengthen
            // the text.
            DbParameter[] parms = new DbParameter[] {           
                    DbHelper.MakeInParam(InterfaceId,"@statement",(DbType)SqlDbType.NVarChar,2000,sqlString),
                    DbHelper.MakeInParam(InterfaceId,"@params",(DbType)SqlDbType.NVarChar,10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",(DbType)SqlDbType.Int,4,term)
            };

            // The whole result is loaded into a DataTable before mapping, and a null or empty
            // table gives an empty list.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        };

                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }

        public IList<XYSCInfo_HuNan> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Works in the other direction from ToListForTrend: at most two draws at or after
            // term, oldest first. With terms 104 and 105 stored and term 104, the list is 104 then
            // 105. The fields argument is unused.
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();

            string sqlString = "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_KY481_HeNan] WHERE [Term]>=@qi  ORDER BY [Term] ASC";

            DbParameter[] parms = new DbParameter[] {           
                    DbHelper.MakeInParam(InterfaceId,"@statement",(DbType)SqlDbType.NVarChar,400,sqlString),
                    DbHelper.MakeInParam(InterfaceId,"@params",(DbType)SqlDbType.NVarChar,10,"@qi int"),
                    DbHelper.MakeInParam(InterfaceId,"@qi",(DbType)SqlDbType.Int,4,term)
            };

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                    };
                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                    entityList.Add(entity);
                }
                dr.Dispose();
            }
            return entityList;
        }

        /// <summary>
        /// 获取指定日期的开奖结果（升序）
        /// </summary>
        public IList<XYSCInfo_HuNan> ToListByYear(DateTime SearchTime)
        {
            // Covers a single day: the start is midnight of SearchTime and the end is midnight of
            // the following day.
            DateTime startTime = SearchTime.Date;
            DateTime endTime = SearchTime.AddDays(+1).Date;
            // Both bounds are exclusive, so a draw opened exactly at the starting midnight is left
            // out. A SearchTime of 15:30 matches rows after 00:00 that day and before 00:00 the
            // next.
            string sql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_KY481_HeNan] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] parms = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@StartTime", (DbType)System.Data.SqlDbType.DateTime, 8, startTime),
                DbHelper.MakeInParam(InterfaceId, "@EndTime", (DbType)System.Data.SqlDbType.DateTime, 8, endTime)
            };
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        // Id and Addtime are not selected, so only Term, the codes, OpenTime and
                        // OpenCode are set.
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }
        /// <summary>
        /// 获取指定日期的开奖记录
        /// </summary>
        /// <param name="Date">日期</param>
        public IList<XYSCInfo_HuNan> GetListByDate(DateTime Date)
        {
            // The day starts at midnight of Date, whatever time of day Date carries.
            DateTime startTime = Date.Date;
            // The end is one second before the next midnight, and both bounds are inclusive. So,
            // unlike ToListByYear, a draw at exactly 00:00 is included, while a value with
            // fractions after 23:59:59 is not.
            DateTime endTime = Date.Date.AddDays(+1).AddSeconds(-1);
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_KY481_HeNan] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] parms = new DbParameter[]
            {
                DbHelper.MakeInParam(InterfaceId, "@StartTime", (DbType)System.Data.SqlDbType.DateTime, 8, startTime),
                DbHelper.MakeInParam(InterfaceId, "@EndTime", (DbType)System.Data.SqlDbType.DateTime, 8, endTime)
            };
            IList<XYSCInfo_HuNan> entityList = new List<XYSCInfo_HuNan>();

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // This mapping fills Id but not Addtime, even though Addtime is selected.
                        XYSCInfo_HuNan entity = new XYSCInfo_HuNan()
                        {
                            Id = TypeConverter.ObjectToInt(dr["Id"]),
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                        };
                        entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                        entityList.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return entityList;
        }
    }
}
