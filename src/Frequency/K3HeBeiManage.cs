/*
 * Reads and writes draw records for the GP_K3_HeBei table, each holding a term number, three open
 * codes, an open time and an add time, through the shared DbHelper, with the base repository's
 * InterfaceId passed on every call. Save upserts a row by term, while Delete and Get work by Id.
 * The remaining methods return single rows or lists filtered by term, term range or calendar day.
 * The trend queries pass their SQL text as a parameter to sp_executesql with the term bound as
 * @qi. Most list readers also build OpenCode as a three-element list from OpenCode1 to OpenCode3,
 * so callers can use the codes either singly or as a sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 快3_河北_数据管理类
    /// </summary>
    public partial class K3HeBeiManage : Repository<K3Info_HeBei>, IK3HeBeiService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="interfaceId"></param>
        public K3HeBeiManage(string interfaceId)
            : base(interfaceId)
        {

        }

        /// <summary>
        /// 抓奖专用方法。插入数据无则添加，有则修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override bool Save(K3Info_HeBei entity)
        {
            // The Addtime parameter is built but not used as written: the INSERT takes GETDATE()
            // for the add time and the UPDATE leaves Addtime unchanged, so entity.Addtime never
            // reaches the table.
            DbParameter[] parms ={
                DbHelper.MakeInParam(this.InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                DbHelper.MakeInParam(this.InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                DbHelper.MakeInParam(this.InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
                                   };
            // Term is the upsert key. If no row has that term, a new row is inserted; otherwise
            // only the three codes and OpenTime are overwritten. The INSERT names no columns, so
            // its values are matched to the table's columns by position. For example, saving term
            // 12345 twice inserts a row the first time and updates that same row the second time.
            string statement = string.Format(@"IF NOT EXISTS(SELECT TOP 1 1 FROM GP_K3_HeBei WHERE Term = @Term)
                                            BEGIN
	                                            INSERT INTO GP_K3_HeBei
	                                            SELECT @Term,@OpenCode1,@OpenCode2,@OpenCode3,@OpenTime,GETDATE()
                                            END
                                            ELSE
                                            BEGIN
	                                            UPDATE GP_K3_HeBei
	                                            SET OpenCode1=@OpenCode1,OpenCode2=@OpenCode2,OpenCode3=@OpenCode3,OpenTime=@OpenTime
                                                WHERE Term=@Term
                                            END
                                            ");
            // ExecuteNonQuery returns the affected row count, which is converted to int. Whichever
            // branch runs normally touches at least one row, so false means nothing was written.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, statement, parms))) > 0;
        }

        /// <summary>
        /// Removes rows by the identity Id, not by term. It returns true only if at least one row
        /// was deleted, so an unknown Id gives false.
        /// </summary>
        public override bool Delete(int Id)
        {
            string strSql = string.Empty;
            DbParameter[] parms = { DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, Id) };
            strSql = string.Format("DELETE GP_K3_HeBei WHERE Id = @Id");
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(this.InterfaceId, CommandType.Text, strSql, parms))) > 0;
        }

        public override K3Info_HeBei Get<TKey>(TKey key)
        {
            K3Info_HeBei entity = null;

            DbParameter[] parms = { DbHelper.MakeInParam(this.InterfaceId,"@Id", DbType.Double, 4, key) };
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, @"SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_HeBei] WHERE [Id]= @Id", parms))
            {
                // TOP 1 means at most one row is read. That row is mapped by the IDataReader
                // overload of LoadEntity.
                if (dr.Read())
                {
                    entity = this.LoadEntity(dr);
                }
                dr.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// 获取全部对象
        /// </summary>
        /// <returns></returns>
        public override IList<K3Info_HeBei> ToList()
        {
            // Returns every row, oldest term first. Only Term, the codes, OpenTime and OpenCode
            // are set, so Id and Addtime keep their defaults. An empty table gives an empty list,
            // not null.
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_HeBei] ORDER BY [Term] asc"))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var k3Info = new K3Info_HeBei()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["OpenTime"]),
                        };
                        // The list keeps column order. For example, codes 2, 5 and 6 become [2, 5,
                        // 6] regardless of their sizes.
                        k3Info.OpenCode = new List<int>() { k3Info.OpenCode1, k3Info.OpenCode2, k3Info.OpenCode3 };
                        entities.Add(k3Info);
                    }
                }
                dt.Dispose();
            }

            return entities;
        }

        /// <summary>
        /// 把一行数据装载到实体(DataRow)
        /// </summary>
        /// <param name="dr">数据源</param>
        /// <returns>实体</returns>
        protected override K3Info_HeBei LoadEntity(DataRow dr)
        {
            // Maps all seven columns but does not build the OpenCode list. Term is read with
            // Convert.ToInt64, so a DBNull term would throw, while both times fall back to
            // DateTime.MinValue as the given default.
            K3Info_HeBei entity = new K3Info_HeBei();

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
        /// 把一行数据装载到实体(IDataReader)
        /// </summary>
        /// <param name="reader">数据源</param>
        /// <returns>实体</returns>
        protected override K3Info_HeBei LoadEntity(IDataReader reader)
        {
            // Same mapping as the DataRow overload, but it reads from the current reader row. Get
            // depends on this overload, and the caller must call Read first.
            K3Info_HeBei entity = new K3Info_HeBei();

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
        /// 获取最近开奖号码信息（抓奖专用）
        /// </summary>
        /// <returns></returns>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            // Returns the row with the highest term, filling only Term, OpenTime and Addtime. When
            // the table is empty it returns null, so callers must check for null before reading
            // the term.
            LotteryOpenCode entity = null;

            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.Text, @"SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_K3_HeBei] ORDER BY [Term] DESC"))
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
        /// 根据当前期数取得 与当前期数间隔fileter条数据
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_HeBei> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows at or below the given term, newest first. For example, with
            // terms 12343, 12344 and 12345 stored, term 12345 gives [12345, 12344]. The first
            // element is the requested term only if that term exists; otherwise it is the closest
            // earlier one.
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();

            DbParameter[] parms ={
                                   DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,200,@"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_HeBei] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,@"@qi int"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
                              };

            // sp_executesql runs @statement with @params declaring @qi as int. The term value is
            // therefore typed as int on the server and has to fit in that range.
            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, @"dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    var entity = new K3Info_HeBei()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                    entities.Add(entity);
                }
                dr.Dispose();
            }

            return entities;
        }

        /// <summary>
        /// 根据当前期数取得 与当前期数间隔fileter条数据
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_HeBei> GetListToEnd(long term, LotterySearchField fields)
        {
            // Returns every row from the given term onward, oldest first. It fills only Term and
            // the codes, so OpenTime is left at its default.
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();

            DbParameter[] parms ={
                                   DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,200,@"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_HeBei] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,@"@qi int"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
                              };

            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, @"dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    var entity = new K3Info_HeBei()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                    entities.Add(entity);
                }
                dr.Dispose();
            }

            return entities;
        }


        /// <summary>
        /// 根据当前期数取得 与当前期数间隔fileter条数据
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_HeBei> GetListToEnd(long term,TrendChartSearchField fields)
        {
            // Unlike the overload above, this one returns rows newest first and can add a
            // term-range filter and a TOP limit worked out from fields.
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();

            DbParameter[] parms;
            var times = fields == null ? 0 : fields.NumRepeat;
            var condition = "";
            var recordCount = 0;
            //  time 表示重复次数
            if (fields != null)
            {
                // A year filter takes priority over a start/end range. For example, Year 19 adds
                // "Term between 19000 and 20000", and BETWEEN includes both ends. Setting Record
                // to 1500 writes back into the caller's fields object.
                if (fields.Year > 0)
                {
                    condition += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                  
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    condition += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                   
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }
                // If fields is null, recordCount stays 0 and no TOP is emitted, so every row
                // matching @qi is returned.
                recordCount = fields.Record;
            }
            var top = "";
            if(recordCount>0)
            {
                // A recordCount of 30, for example, gives " top (30)". The value is a formatted
                // int.
                top = " top (" + recordCount.ToString() + ")";
            }

            // The statement runs through sp_executesql with @qi as a real parameter, but condition
            // and the TOP value are spliced in as text, so they must stay numeric values produced
            // here and never caller strings.
            parms = new[]{
                                   DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,2000,
                                   "SELECT "+top+" [Term],[OpenCode1],[OpenCode2],[OpenCode3]" +
                                   " FROM [GP_K3_HeBei] WHERE  OpenCode1 > -1 and [Term]>=@qi "+condition+" ORDER BY [Term] DESC") ,
                                   DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,@"@qi int"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
                              };

            // Both filters apply together. Term must be at least @qi and also inside any year or
            // range condition, and rows whose OpenCode1 is -1 or lower are left out. The results
            // come back newest first, cut to the TOP count.
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId,CommandType.StoredProcedure,@"dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var k3Info = new K3Info_HeBei()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"])
                        };
                        k3Info.OpenCode = new List<int>() { k3Info.OpenCode1, k3Info.OpenCode2, k3Info.OpenCode3 };
                        entities.Add(k3Info);
                    }
                }
                dt.Dispose();
            }

            return entities;
        }

        /// <summary>
        /// 根据当前期数取得 与当前期数间隔fileter条数据
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IList<K3Info_HeBei> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Returns at most two rows at or above the given term, oldest first. For example, term
            // 12344 with 12344 and 12345 stored gives [12344, 12345], which is the requested draw
            // and the one after it.
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();

            DbParameter[] parms ={
                                   DbHelper.MakeInParam(this.InterfaceId,"@statement",DbType.Int64,400,@"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3] FROM [GP_K3_HeBei] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@params",DbType.Int64,10,@"@qi int"),
                                   DbHelper.MakeInParam(this.InterfaceId,"@qi",DbType.Double,4,term)
                              };

            using (IDataReader dr = DbHelper.ExecuteReader(this.InterfaceId, CommandType.StoredProcedure, @"dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    var entity = new K3Info_HeBei()
                    {
                        Term = TypeConverter.ObjectToInt(dr["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"])
                    };
                    entity.OpenCode = new List<int>() { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3 };
                    entities.Add(entity);
                }
                dr.Dispose();
            }

            return entities;
        }

        /// <summary>
        /// 根据查询时间获取开奖记录列表
        /// </summary>
        /// <param name="SearchTime">查询时间</param>
        /// <returns>开奖记录列表</returns>
        public IList<K3Info_HeBei> ToListByYear(DateTime SearchTime)
        {
            // Despite its name, this method covers a single calendar day, not a year. SearchTime
            // 14:30 on a given day yields a start of midnight that day and an end of midnight the
            // next day. Both bounds are strict, so a draw timed exactly at midnight is left out.
            DateTime dtStartTime = SearchTime.Date;
            DateTime dtEndTime = SearchTime.AddDays(1).Date;
            DbParameter[] parms ={
                                   DbHelper.MakeInParam(this.InterfaceId,"@StartTime",DbType.Currency,8,dtStartTime),
                                   DbHelper.MakeInParam(this.InterfaceId,"@EndTime",DbType.Currency,8,dtEndTime)
                              };
            // The filter uses > and <, so rows whose OpenTime equals either bound are excluded.
            // Results are ordered by ascending term.
            string statement = @"SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime] FROM [GP_K3_HeBei] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, statement, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        K3Info_HeBei k3Info = new K3Info_HeBei()
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])
                        };
                        k3Info.OpenCode = new List<int>() { k3Info.OpenCode1, k3Info.OpenCode2, k3Info.OpenCode3 };
                        entities.Add(k3Info);
                    }
                }
                dt.Dispose();
            }

            return entities;
        }


        /// <summary>
        /// 根据查询日期获取开奖记录列表
        /// </summary>
        /// <param name="Date">查询日期</param>
        /// <returns>开奖记录列表</returns>
        public IList<K3Info_HeBei> GetListByDate(DateTime Date)
        {
            // The window runs from 00:00:00 to 23:59:59 on the given date, with both ends
            // inclusive. A draw timed after 23:59:59 but before midnight falls outside it.
            DateTime dtStartTime = Date.Date;
            DateTime dtEndTime = Date.Date.AddDays(1).AddSeconds(-1);
            DbParameter[] parms ={
                                   DbHelper.MakeInParam(this.InterfaceId,"@StartTime",DbType.Currency,8,dtStartTime),
                                   DbHelper.MakeInParam(this.InterfaceId,"@EndTime",DbType.Currency,8,dtEndTime)
                              };
            // Unlike ToListByYear, this query also returns Id. Its inclusive bounds mean a draw at
            // exactly 00:00:00 is counted on that day.
            string statement = @"SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[Addtime] FROM [GP_K3_HeBei] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            IList<K3Info_HeBei> entities = new List<K3Info_HeBei>();
            using (DataTable dt = DbHelper.ExecuteDatatable(this.InterfaceId, CommandType.Text, statement, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        K3Info_HeBei k3Info = new K3Info_HeBei()
                        {
                            Id = TypeConverter.ObjectToInt(row["Id"]),
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])
                        };
                        // The OpenCode list is built the same way as in the other readers, so the
                        // results can be used interchangeably with theirs.
                        k3Info.OpenCode = new List<int>() { k3Info.OpenCode1, k3Info.OpenCode2, k3Info.OpenCode3 };
                        entities.Add(k3Info);
                    }
                }
                dt.Dispose();
            }

            return entities;
        }
    }
}
