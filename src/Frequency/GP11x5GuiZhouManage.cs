/*
 * Reads and writes draw records in the GP_11x5_GuiZhou table through a repository whose base class
 * receives the interface id, and every DbHelper call is routed by that same InterfaceId. Save
 * hands an entity to a stored procedure. The read methods map rows into GP11x5Info_GuiZhou
 * entities, either row by row or through the LoadEntity overrides the base class calls. The trend
 * methods run parameterized text through sp_executesql, binding the caller's term to @qi. Every
 * method that returns a list also gathers the five codes into OpenCode, in column order one to
 * five.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Data.SqlServer;
using Lottery.Entity.Lottery.LotterySearchField;
namespace Lottery.Data.SqlServer.Frequency
{
	/// <summary>
	/// Binds the generic repository to the GuiZhou entity and implements I11x5GuiZhouService; the
	/// class holds no state of its own beyond what the base keeps.
	/// </summary>
	public class GP11x5GuiZhouManage : Repository<GP11x5Info_GuiZhou>, I11x5GuiZhouService
	{
		
		#region Constructor

		/// <summary>
		/// The id is only forwarded to the base, which exposes it as InterfaceId for every database
		/// call below.
		/// </summary>
		public GP11x5GuiZhouManage(string interfaceId): base(interfaceId)
		{
		}

		#endregion Constructor
		
		/// <summary>
		/// No Id parameter is sent, so which row is inserted or updated for a given Term is decided
		/// entirely by the stored procedure.
		/// </summary>
		public override bool Save(GP11x5Info_GuiZhou entity)
		{
			DbParameter[] parms = 
			{
				DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
				DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
				DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
				DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
				DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),
				DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
				DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
			};
			// Success is judged only by the scalar the procedure returns: a value above zero gives
			// true, while zero or a negative value gives false.
			return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_11x5_GuiZhou_save", parms)) > 0;
			
		}
		
		/// <summary>
		/// Returns the whole table in ascending Term order; Id and Addtime are selected but left
		/// unset on the entities, so callers get default values for them.
		/// </summary>
		public override IList<GP11x5Info_GuiZhou> ToList()
		{
			IList<GP11x5Info_GuiZhou> list = new List<GP11x5Info_GuiZhou>();
			string commandText = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_GuiZhou] ORDER BY [Term] asc";

			using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, commandText))
			{
				// A null table or zero rows skips mapping and returns the empty list rather than
				// null.
				if (dt != null && 0 < dt.Rows.Count)
				{
					foreach (DataRow dr in dt.Rows)
					{
						GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou
						{
							Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),
                       
						};

                        // OpenCode is rebuilt from the five separate fields, so it matches them
                        // only at load time; changing OpenCode1 later does not update the list.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

						list.Add(entity);
					}
				}
				dt.Dispose();
			}
			return list;
		}
		
		/// <summary>
		/// Row mapper the base repository uses. Term goes through Convert.ToInt64, which throws on
		/// DBNull, whereas the other columns use TypeConverter and fall back on failure. The times
		/// default to DateTime.MinValue. OpenCode is not filled here.
		/// </summary>
		protected override GP11x5Info_GuiZhou LoadEntity(DataRow dr)
		{
			GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou();
			entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Term = Convert.ToInt64(dr["Term"]);
             entity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            entity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue);

			return entity;
		}
		
		/// <summary>
		/// Reader twin of the DataRow mapper; both must list the same columns and conversions so
		/// that entities look the same whichever path the base takes.
		/// </summary>
		protected override GP11x5Info_GuiZhou LoadEntity(IDataReader reader)
		{
			GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou();
			entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Term = Convert.ToInt64(reader["Term"]);
            entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]); 
            entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue);
            entity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue);

			return entity;
		}

        /// <summary>
        /// Returns only the highest Term with its OpenTime and Addtime, leaving the codes unset,
        /// and returns null when the table is empty because reader.Read() is false.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode result = null;
            string commandText = "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_11x5_GuiZhou] ORDER BY [Term] DESC";


            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, commandText))
            {
                if (reader.Read())
                {
                    result = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(reader["Term"]),

                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue),
                    };
                }

                // Closing inside the using ends the reader before Dispose runs at the end of the
                // block.
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns at most two draws at or before term, newest first. For example, with terms 98 to
        /// 101 stored and term 100, it yields 100 then 99. If term itself is missing, it yields the
        /// two nearest below it.
        /// </summary>
        public IList<GP11x5Info_GuiZhou> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_GuiZhou> list = new List<GP11x5Info_GuiZhou>();

            // sp_executesql takes the SQL text in @statement, the declaration of its parameters in
            // @params and the value in @qi, so term is bound as a parameter instead of being
            // joined into the text.
            DbParameter[] parms = 
			{
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT top 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime] FROM [GP_11x5_GuiZhou] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
			};

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou();

                    entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
                    // OpenTime uses the one-argument conversion here, so an unreadable value falls
                    // back on TypeConverter's own default rather than an explicit
                    // DateTime.MinValue.
                    entity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"]);


                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }

                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns every draw from term onward in ascending order, with no row limit and no
        /// OpenTime, so the list grows with the table.
        /// </summary>
        public IList<GP11x5Info_GuiZhou> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<GP11x5Info_GuiZhou> list = new List<GP11x5Info_GuiZhou>();

            DbParameter[] parms = 
			{
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,200,"SELECT  [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_GuiZhou] WHERE [Term] >= @qi ORDER BY [Term] ASC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
			};

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou();

                    entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);

                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }

                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// The size and range of the result depend on fields. A Year wins over a StartTerm/EndTerm
        /// pair, and the pair is used only when both values are positive. Otherwise Record is kept,
        /// or set to 30 when it is zero. Null fields leave no TOP clause and no extra filter.
        /// </summary>
        public IList<GP11x5Info_GuiZhou> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<GP11x5Info_GuiZhou> list = new List<GP11x5Info_GuiZhou>();

            int NumRepeat = fields == null ? 0 : fields.NumRepeat;
            string and = "";
            int record = 0;
            if (fields != null)
            {
                // The year is turned into a Term range by multiplying by 1000; for example, Year 5
                // gives "Term between 5000 and 6000". BETWEEN includes both ends.
                if (fields.Year > 0)
                {
                    and += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    // Record is written back into the caller's fields object, so after a year or
                    // term-range query the same object keeps 1500 for any later call.
                    fields.Record = 1500;
                }
                else if (fields.StartTerm > 0 && fields.EndTerm > 0)
                {
                    and += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0) fields.Record = 30;

                // record stays 0 when fields is null, and in that case no TOP is added, so all
                // rows from term onward are returned.
                record = fields.Record;
            }

            //sql server 使用top
            string top = "";
            // Example: Record 30 gives " top (30)". Because the statement sorts by Term DESC,
            // these are the newest 30 matching terms, not the first 30 after term.
            if (record > 0) top = " top (" + record.ToString() + ")";

            // The extra range text is joined into the SQL string, while term still goes in through
            // @qi. The OpenCode1 > -1 condition drops rows whose first code is negative. The
            // statement's declared length of 2000 must stay large enough for the filter.
            DbParameter[] parms = 
			{
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,2000,"SELECT "+top+" [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_GuiZhou] WHERE  OpenCode1 > -1 and [Term]>=@qi "+and+" ORDER BY [Term] DESC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
			};

            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),

                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),

                        };

                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
		/// 获取贵州11选5表自指定期号起的两期开奖结果
		/// </summary>
		/// <returns></returns>
        public IList<GP11x5Info_GuiZhou> ToListForNextTrend(long term, LotterySearchField fields)
        {
            // Sorting ascending makes TOP 2 return term itself followed by the next draw. For
            // example, term 100 yields 100 then 101, and if 100 is absent it yields 101 then 102.
            // An empty list means no draw at or after term exists.
            IList<GP11x5Info_GuiZhou> list = new List<GP11x5Info_GuiZhou>();

            DbParameter[] parms = 
			{
				DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,400,"SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5] FROM [GP_11x5_GuiZhou] WHERE [Term]>=@qi  ORDER BY [Term] ASC"),
				DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@qi int"),
				DbHelper.MakeInParam(InterfaceId,"@qi",DbType.Double,4,term),
			};

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (reader.Read())
                {
                    GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou();

                    entity.Term = TypeConverter.ObjectToInt(reader["Term"]);
                    entity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
                    entity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
                    entity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
                    entity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
                    entity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);


                    entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                    list.Add(entity);
                }

                reader.Dispose();
            }

            return list;
        }


        public IList<GP11x5Info_GuiZhou> ToListByYear(DateTime SearchTime)
        {
            // Taking Date strips the time of day. For example, a SearchTime of 15:30 gives a start
            // at that day's midnight and an end at the following midnight.
            DateTime start = SearchTime.Date;//最早
            DateTime end = SearchTime.AddDays(1).Date;
            // Both bounds are exclusive: start is midnight of the search day, so a draw stamped
            // exactly at 00:00:00 is left out, and end is midnight of the next day. Despite the
            // method name, this covers a single calendar day.
            string SQL = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenCode4],[OpenCode5],[OpenTime],[Addtime] FROM [GP_11x5_GuiZhou] WHERE [OpenTime]>@date1 AND [Opentime]<@date2 ORDER BY [Term] asc";

            // Both bounds are bound as parameters, so the time values never enter the SQL text.
            DbParameter[] parms = 
			{
				DbHelper.MakeInParam(InterfaceId,"@date1",DbType.Currency,8,start),
				DbHelper.MakeInParam(InterfaceId,"@date2",DbType.Currency,8,end),
			};

            IList<GP11x5Info_GuiZhou> list = new List<GP11x5Info_GuiZhou>();

            // Unlike the trend methods, this query runs as plain text with its parameters attached
            // directly instead of going through sp_executesql.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.Text, SQL, parms))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        GP11x5Info_GuiZhou entity = new GP11x5Info_GuiZhou
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]),
                            OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["Opentime"]),

                        };

                        // Id and Addtime are selected by the query but, as in ToList, only Term,
                        // the codes and OpenTime reach the entity.
                        entity.OpenCode = new List<int> { entity.OpenCode1, entity.OpenCode2, entity.OpenCode3, entity.OpenCode4, entity.OpenCode5 };

                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
	}
}
