/*
 * Reads and writes the draw records of the GP_KL10F_TianJin table, where each row holds a term
 * number, eight drawn numbers and open and add times. Save goes through the stored procedure
 * ugp_KL10F_TianJin_save, and Delete and Get run plain SQL keyed by Id. The list methods run
 * parameterized queries, some through dbo.sp_executesql, and turn each row into a
 * KL10FInfo_TianJin. Most of them also fill its OpenCode list from the eight fields in order.
 * Every call passes the InterfaceId given to the constructor, so all queries use that one DbHelper
 * connection setting.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

using Lottery.Entity.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
   /// <summary>
   /// Repository for the TianJin KL10F draws, built on the generic Repository base and exposing the
   /// IKL10FTianJinService queries; it keeps no state of its own besides the inherited InterfaceId.
   /// </summary>
   public class KL10FTianJinManage : Repository<KL10FInfo_TianJin>, IKL10FTianJinService
   {
       /// <summary>
       /// 构造函数
       /// </summary>
       /// <param name="interfaceId"></param>
       public KL10FTianJinManage(string interfaceId): base(interfaceId){}

       #region 保存记录
       /// <summary>
       /// 保存记录
       /// </summary>
       /// <param name="entity"></param>
       /// <returns></returns>
       public override bool Save(KL10FInfo_TianJin entity)
       {
           // One input parameter per stored procedure argument: the term, the eight drawn numbers
           // in order and the two timestamps; the procedure's own parameter list must match these
           // names.
           DbParameter[] parms ={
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

           // The procedure's scalar result is converted to an int, and the save counts as done
           // only when that value is above zero.
           return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_KL10F_TianJin_save", parms)) > 0;
       }
       #endregion      

       #region 删除记录
       /// <summary>
       /// 删除记录
       /// </summary>
       /// <param name="Id"></param>
       /// <returns></returns>
       public override bool Delete(int Id)
       {
           string sqlStr = String.Empty;
           // Id is the only value bound here; it reaches the DELETE as a parameter, not as text in
           // the statement.
           DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, Id)
                                   };

           sqlStr = string.Format("DELETE GP_KL10F_TianJin WHERE Id = @Id"); 
           // ExecuteNonQuery reports the affected row count, so the result is true when a row with
           // that Id was removed and false when none matched.
           return TypeConverter.ObjectToInt(DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sqlStr, parms)) > 0;
       }
       #endregion

       #region 获得一条记录
       /// <summary>
       /// 获得一条记录
       /// </summary>
       /// <param name="key"></param>
       /// <returns></returns>
       public override KL10FInfo_TianJin Get<TKey>(TKey key)
       {
           // Stays null when no row matches, so callers must check for null rather than expect an
           // empty entity.
           KL10FInfo_TianJin info = null;
           DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key)
                                   };

           // Whatever TKey is, the key is bound to @Id, and TOP 1 limits the read to a single row.
           using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_TianJin] WHERE [Id]= @Id", parms))
           {
               if (reader.Read())
               {
                   // The reader overload of LoadEntity maps every selected column, including Id
                   // and both timestamps.
                   info = LoadEntity(reader);
               }
               reader.Close();
           }
           return info;
       }
       #endregion

       #region 集合部分
       /// <summary>
       /// 读取集合
       /// </summary>
       /// <returns></returns>
       public override IList<KL10FInfo_TianJin> ToList()
       {
           // Starts empty and is returned empty when the table has no rows or the query yields no
           // table.
           IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
           // Reads the whole table in ascending term order, so the list runs from the oldest term
           // to the newest.
           using (DataTable table = DbHelper.ExecuteDatatable(InterfaceId, "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_TianJin] ORDER BY [Term] asc"))
           {
               if (table != null && 0 < table.Rows.Count)
               {
                   foreach (DataRow row in table.Rows)
                   {
                       // Only Term and the eight numbers are filled here; Id, OpenTime and Addtime
                       // keep the entity's defaults.
                       KL10FInfo_TianJin info = new KL10FInfo_TianJin
                       {
                           Term = TypeConverter.ObjectToInt(row["Term"]),
                           OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                           OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                           OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                           OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                           OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                           OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                           OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                           OpenCode8 = TypeConverter.ObjectToInt(row["OpenCode8"]),

                        
                       };
                       // OpenCode repeats the eight fields in draw order, so OpenCode[0] is
                       // OpenCode1 and OpenCode[7] is OpenCode8.
                       info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                       list.Add(info);
                   }
               }
               table.Dispose();
           }
           return list;
       }
       #endregion

       #region LoadEntity
       /// <summary>
       /// 装载对象
       /// </summary>
       /// <param name="dr"></param>
       /// <returns></returns>
       protected override KL10FInfo_TianJin LoadEntity(DataRow dr)
       {
           // Builds an entity from a DataRow with the same mapping as the IDataReader overload
           // below; the two overloads are kept in step by hand.
           KL10FInfo_TianJin info = new KL10FInfo_TianJin();
           info.Id = TypeConverter.ObjectToInt(dr["Id"]);
           // Convert.ToInt64 throws on a DBNull term instead of defaulting, so a row without a
           // term fails the whole load.
           info.Term = Convert.ToInt64(dr["Term"]);
           info.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
           info.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
           info.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
           info.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
           info.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
           info.OpenCode6 = TypeConverter.ObjectToInt(dr["OpenCode6"]);
           info.OpenCode7 = TypeConverter.ObjectToInt(dr["OpenCode7"]);
           info.OpenCode8 = TypeConverter.ObjectToInt(dr["OpenCode8"]);
           // DateTime.MinValue is handed to the converter as the fallback value for this column.
           info.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
           info.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);
           return info;
       }
       /// <summary>
       /// 装载对象
       /// </summary>
       /// <param name="reader"></param>
       /// <returns></returns>
       protected override KL10FInfo_TianJin LoadEntity(IDataReader reader)
       {
           // Reader variant used by Get; the reader must already be on a row, that is after a Read
           // that returned true.
           KL10FInfo_TianJin info = new KL10FInfo_TianJin();
           info.Id = TypeConverter.ObjectToInt(reader["Id"]);
           // As in the DataRow overload, a NULL term makes Convert.ToInt64 throw.
           info.Term = Convert.ToInt64(reader["Term"]);
           info.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
           info.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
           info.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
           info.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
           info.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
           info.OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]);
           info.OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]);
           info.OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]);
           info.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
           info.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

           return info;
       }
       #endregion
     
       #region IKL10FTianJinService 成员

       /// <summary>
       /// Returns the term and times of the highest term number in the table, or null when the
       /// table is empty; the drawn numbers are not read.
       /// </summary>
       public LotteryOpenCode GetLatestOpenCodeForCatch()
       {
           LotteryOpenCode info = null;
           // Ordering by Term descending with TOP 1 picks the newest term by number, not by the
           // time it was added.
           using (IDataReader reader = DbHelper.ExecuteReader (InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_KL10F_TianJin] ORDER BY [Term] DESC"))
           {
               if (reader.Read())
               {
                   info = new LotteryOpenCode
                   {
                       Term = Convert.ToInt64(reader["Term"]),
                       OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                       Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
                   };
               }
               reader.Close();
           }
           return info;
       }

        #region IKL10FTianJinService 成员


        /// <summary>
        /// Returns at most two rows: the row for the given term, if present, and the nearest
        /// earlier term, newest first. For example, a term of 100 with terms 98, 99 and 100 stored
        /// yields 100 then 99.
        /// </summary>
        public IList<KL10FInfo_TianJin> ToListForTrend(long term, Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
            // sp_executesql takes the statement text, its parameter declaration and then the value
            // of @qi; the name @qi must match in all three.
            DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_TianJin] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                  DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                  DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)                 
                           };
            
            // Runs the parameterized statement through the system procedure sp_executesql rather
            // than as plain command text.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Zero, one or two iterations, depending on how many terms at or below the given
                // one exist.
                while (reader.Read())
                {
                    KL10FInfo_TianJin info = new KL10FInfo_TianJin
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"])
                    };

                    // Same eight-number list as the other readers, in draw order.
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };

                    list.Add(info);
                }

                reader.Close();
            }

            return list;
        }


        #endregion

        #region IKL10FTianJinService 成员


        /// <summary>
        /// Returns every row from the given term onward in ascending term order, with no row limit;
        /// OpenTime and Addtime are not selected and keep their defaults.
        /// </summary>
        public IList<KL10FInfo_TianJin> GetListToEnd(long term, Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
            // The statement compares Term with @qi using greater than or equal, so the given term
            // itself is included.
            DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_TianJin] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
                  DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                  DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)                 
                           };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Each row becomes an entity whose OpenCode list mirrors its eight number fields.
                while (reader.Read())
                {
                    KL10FInfo_TianJin info = new KL10FInfo_TianJin
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"])
                    };

                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };

                    list.Add(info);
                }

                reader.Close();
            }

            return list;
        }

        /// <summary>
        /// Trend chart variant: filters from the given term upward, narrows by year or by term
        /// range when fields asks for it, caps the row count and returns newest first.
        /// </summary>
        public IList<KL10FInfo_TianJin> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
            // Built only after the filter text and row cap are known, since both are written into
            // the statement.
            DbParameter[] parms;

            string cmd = "";
            // Stays 0 when fields is null, and a 0 record means no TOP clause, so the query is
            // then limited only by the term filter.
            int record = 0;
            if (fields != null)
            {
                // A year takes priority over a term range. Year 2015 gives the clause Term between
                // 2015000 and 2016000, so terms are taken to be the year times 1000 plus a
                // sequence number.
                if (fields.Year > 0)
                {
                    cmd += " and Term between " + (fields.Year * 1000) + " and " + ((fields.Year + 1) * 1000) + " ";
                    // Writes the cap back into the caller's fields object, so the caller sees
                    // Record changed to 1500 after the call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    // Used only when both ends are positive and no year was given; the bounds are
                    // written into the SQL text as numbers, and BETWEEN includes both ends.
                    cmd += " and Term between " + fields.StartTerm + " and " + fields.EndTerm + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    // With no year, no complete range and no record count, the default is the
                    // latest 30 draws, again written back into fields.
                    fields.Record = 30;
                }
                // A record count set by the caller is kept as is when neither a year nor a range
                // is given.
                record = fields.Record;
            }

            string topcmd = "";
            if (record > 0)
                topcmd = " top (" + record + ")";

            // The @statement text is built per call from topcmd and cmd, while the starting term
            // still goes in through @qi.
            parms = new DbParameter[]{
 
                  DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + topcmd + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_TianJin] WHERE  OpenCode1 > -1 and [Term]>=@qi " + cmd + " ORDER BY [Term] DESC"),
                  DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                  DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)                 
                           };


            // Reads the whole result into a DataTable, not a streaming reader, before building the
            // entities.
            using (DataTable table = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // A null table or one with no rows leaves the list empty.
                if (table != null && 0 < table.Rows.Count)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        KL10FInfo_TianJin info = new KL10FInfo_TianJin
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(row["OpenCode8"])
                        };
                        // OpenCode is filled in draw order for each row, as in the other list
                        // methods.
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        list.Add(info);
                    }
                }
            }

            return list;
        }

        #endregion

        #region IKL10FTianJinService 成员


        /// <summary>
        /// Counterpart of ToListForTrend looking forward: the given term and the next higher one,
        /// oldest first. For example, a term of 100 with 100, 101 and 102 stored yields 100 then
        /// 101.
        /// </summary>
        public IList<KL10FInfo_TianJin> ToListForNextTrend(long term, Entity.Lottery.LotterySearchField.LotterySearchField fields)
        {
            IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
            // TOP 2 with ascending order on Term >= @qi keeps the two lowest terms from the given
            // one upward.
            DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 400, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8] FROM [GP_KL10F_TianJin] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
                  DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                  DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)                 
                           };

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                // Returns fewer than two entities when the given term is near the end of the
                // table.
                while (reader.Read())
                {
                    KL10FInfo_TianJin info = new KL10FInfo_TianJin
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]),
                        OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]),
                        OpenCode6 = TypeConverter.ObjectToInt(reader["OpenCode6"]),
                        OpenCode7 = TypeConverter.ObjectToInt(reader["OpenCode7"]),
                        OpenCode8 = TypeConverter.ObjectToInt(reader["OpenCode8"])


                    };

                    // Same draw-order list as the other readers.
                    info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };

                    list.Add(info);
                }

                reader.Close();
            }

            return list;
        }


        #endregion

        #region IKL10FTianJinService 成员


        /// <summary>
        /// Selects the draws of one calendar day by OpenTime, in ascending term order, whatever the
        /// method name suggests.
        /// </summary>
        public IList<KL10FInfo_TianJin> ToListByYear(DateTime SearchTime)
        {
            // Drops the time of day, so a search time of 14:30 gives a start of 00:00 on that day.
            DateTime StartTime = SearchTime.Date;
            // Midnight that starts the next day; with 14:30 as input the window runs from 00:00 to
            // the next 00:00.
            DateTime EndTime = SearchTime.AddDays(1).Date;
            // Both bounds are exclusive, so a draw opened exactly at 00:00 on the searched day
            // falls outside the window.
            string sql = "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime] FROM [GP_KL10F_TianJin] WHERE [OpenTime]>@StartTime AND [Opentime]<@EndTime ORDER BY [Term] asc";
            DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@StartTime", DbType.Currency, 8, StartTime),
                  DbHelper.MakeInParam(InterfaceId, "@EndTime", DbType.Currency, 8, EndTime)
                           };
            IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
            // Runs as plain SQL text with the two time bounds as parameters.
            using (DataTable table = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
                if (table != null && 0 < table.Rows.Count)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // OpenTime is read from the row, and Id and Addtime are left at their
                        // defaults.
                        KL10FInfo_TianJin info = new KL10FInfo_TianJin
                        {
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(row["OpenCode8"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])

                        };
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        list.Add(info);
                    }
                }
                table.Dispose();
            }
            return list;
        }


        #endregion

        #region IKL10FTianJinService 成员

        /// <summary>
        /// Like ToListByYear it returns one day of draws by OpenTime in ascending term order, but
        /// it also fills Id and uses inclusive bounds.
        /// </summary>
        public IList<KL10FInfo_TianJin> GetListByDate(DateTime Date)
        {
            // The day starts at 00:00:00 of the given date, whatever its time part.
            DateTime startTime = Date.Date;
            // The last whole second of the day, 23:59:59, so that the inclusive upper bound stays
            // on the same day.
            DateTime endTime = Date.Date.AddDays(1).AddSeconds(-1);
            // With >= and <= a draw at exactly 00:00:00 is included, while one in the final
            // fraction of a second before midnight is not.
            string sql = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenCode6],[OpenCode7],[OpenCode8],[OpenTime],[Addtime] FROM [GP_KL10F_TianJin] WHERE [OpenTime]>=@StartTime AND [Opentime]<=@EndTime ORDER BY [Term] asc";
            DbParameter[] parms ={
                  DbHelper.MakeInParam(InterfaceId, "@StartTime", DbType.Currency, 8, startTime),
                  DbHelper.MakeInParam(InterfaceId, "@EndTime", DbType.Currency, 8, endTime)
                           };
            IList<KL10FInfo_TianJin> list = new List<KL10FInfo_TianJin>();
            using (DataTable table = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, sql, parms))
            {
                if (table != null && 0 < table.Rows.Count)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Id is filled here, so entities from this method can be passed to Delete
                        // or Get by their Id.
                        KL10FInfo_TianJin info = new KL10FInfo_TianJin
                        {
                            Id = TypeConverter.ObjectToInt(row["Id"]),
                            Term = TypeConverter.ObjectToInt(row["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(row["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(row["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(row["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(row["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(row["OpenCode5"]),
                            OpenCode6 = TypeConverter.ObjectToInt(row["OpenCode6"]),
                            OpenCode7 = TypeConverter.ObjectToInt(row["OpenCode7"]),
                            OpenCode8 = TypeConverter.ObjectToInt(row["OpenCode8"]),
                            OpenTime = TypeConverter.ObjectToDateTime(row["Opentime"])

                        };
                        // Builds the same eight-number list in draw order before the entity is
                        // added to the result.
                        info.OpenCode = new List<int>() { info.OpenCode1, info.OpenCode2, info.OpenCode3, info.OpenCode4, info.OpenCode5, info.OpenCode6, info.OpenCode7, info.OpenCode8 };
                        list.Add(info);
                    }
                }
                table.Dispose();
            }
            return list;
        }

        #endregion
    }

       #endregion
}
