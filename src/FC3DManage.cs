/*
 * Reads and writes lottery draws, each with three open codes, in the DT_FC3D table through
 * DbHelper. Save, Update and Delete send values to stored procedures and report success when the
 * returned scalar converts to an int above zero. Get, ToList and ToPaging select the full column
 * set and map rows through the two LoadEntity overloads. The trend queries build one of three
 * SELECT texts from NumRepeat, run it through sp_executesql with the term bound as @qi, and map a
 * smaller column set themselves, so Id, Detail and Addtime stay unset on those results. Every
 * database call passes the InterfaceId given to the constructor.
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
    /// Implements IFC3DService over the generic Repository base, overriding its CRUD, paging and
    /// row-mapping members for FC3DInfo.
    /// </summary>
    public class FC3DManage : Repository<FC3DInfo>, IFC3DService
    {
        /// <summary>
        /// The interfaceId is handed to the base class and comes back as InterfaceId, the first
        /// argument of every DbHelper call below.
        /// </summary>
        public FC3DManage(string interfaceId)
            : base(interfaceId)
        {
        }

        /// <summary>
        /// Sends all entity fields except Id and Addtime to usp_FC3D_save. A returned scalar of 1
        /// or more gives true, and 0 or a value that converts to 0 gives false.
        /// </summary>
        public override bool Save(FC3DInfo entity)
        {
            DbParameter[] dbParameter =  {
                                            DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
                                            DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.Int64, 0, entity.ShiJiHao),
                                            DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.Int64, 0, entity.KaiJiHao),
                                            DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail)
                                        };
            // ExecuteScalar reads only the first column of the first row the procedure returns, so
            // success depends on what that value converts to.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FC3D_save", dbParameter)) > 0;
        }

        /// <summary>
        /// Builds the same parameter set as Save and calls the same procedure, so this class makes
        /// no distinction between inserting and updating.
        /// </summary>
        public override bool Update(FC3DInfo entity)
        {
            DbParameter[] dbParameter =  {
                                            DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenCode2", DbType.Double, 4, entity.OpenCode2),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenCode3", DbType.Double, 4, entity.OpenCode3),
                                            DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
                                            DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.Int64, 0, entity.ShiJiHao),
                                            DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.Int64, 0, entity.KaiJiHao),
                                            DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail)
                                        };
            // As in Save, the result is true only when the scalar converts to a positive int.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FC3D_save", dbParameter)) > 0;
        }

        /// <summary>
        /// Deletes by Id through usp_FC3D_Delete and reports true only for a positive scalar
        /// result.
        /// </summary>
        public override bool Delete(int id)
        {
            DbParameter[] dbParameter =  {
                                            DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, id)
                                        };
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_FC3D_Delete", dbParameter)) > 0;
        }

        public override FC3DInfo Get<TKey>(TKey key)
        {
            FC3DInfo entity = null;
            DbParameter[] dbParameter =  {
				            DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key)
                                        };
            // TOP 1 limits the read to a single row even if more than one row shared an Id.
            const string sqlQuery = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_FC3D] WHERE [Id]= @Id";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sqlQuery, dbParameter))
            {
                // Read is called once, so only the first row is mapped. With no row, entity stays
                // null.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// Returns every draw ordered by Term from oldest to newest. An empty list comes back when
        /// the table has no rows.
        /// </summary>
        public override IList<FC3DInfo> ToList()
        {
            IList<FC3DInfo> list = new List<FC3DInfo>();
            const string sqlQuery = "SELECT [Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_FC3D] ORDER BY [Term] ASC";
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, sqlQuery))
            {
                // Rows are mapped through the DataRow overload of LoadEntity, which fills every
                // column, including Id, Detail and Addtime.
                if (dt != null && dt.Rows.Count > 0)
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
        /// Pages through draws newest first using usp_st_page. Only a positive Term on the filter
        /// entity narrows the result, and a null entity returns all rows.
        /// </summary>
        public override IList<FC3DInfo> ToPaging(FC3DInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // "1=1 " is always true, so later conditions can each start with AND. For Term 2015001
            // the clause becomes "1=1  AND [Term]=2015001".
            string where = "1=1 ";
            if (entity != null)
            {
                if (entity.Term > 0)
                    where += " AND [Term]=" + entity.Term;
            }

            // recordCount is set here so the out parameter has a value even when the procedure
            // returns no second result set.
            recordCount = 0;

            // The column list, sort order and table name go to the procedure as text, which builds
            // the page query from them.
            const string field = "[Id],[Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            const string orderField = "Term desc";
            const string tableName = "DT_FC3D";

            DbParameter[] dbParameter =  {
                                            DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Double, 4, pageSize),
                                            DbHelper.MakeInParam(InterfaceId, "@page", DbType.Double, 4, pageIndex),
                                            DbHelper.MakeInParam(InterfaceId, "@tableName", DbType.Int64, 500, tableName),
                                            DbHelper.MakeInParam(InterfaceId, "@field", DbType.Int64, 1000, field),
                                            DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.Int64, 50, orderField),
                                            DbHelper.MakeInParam(InterfaceId, "@where", DbType.Int64, 2000, where)
                                        };

            IList<FC3DInfo> list = new List<FC3DInfo>();
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", dbParameter))
            {
                // The first result set holds the rows of the requested page.
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                // The total row count is read from the first column of a second result set. If
                // there is none, recordCount stays 0.
                if (reader.NextResult() && reader.Read())
                {
                    recordCount = reader.GetInt32(0);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取走势图要显示的福彩数据
        /// </summary>
        public IList<FC3DInfo> ToListForTrend(long term, LotterySearchField fields)
        {
            // Returns at most two draws with Term at or below the given term, newest first, so the
            // given term and the one before it that meets the filter. NumRepeat 1 keeps only draws
            // where exactly two codes match, NumRepeat 2 keeps only draws where all three match,
            // and any other value or a null fields keeps every draw.
            IList<FC3DInfo> list = new List<FC3DInfo>();
            DbParameter[] dbParameter;
            switch (fields == null ? 0 : fields.NumRepeat)
            {
                // Exactly two equal codes: 1,1,2 and 1,2,1 and 2,1,1 pass each of the three OR
                // branches in turn, while 3,3,3 fails all of them because each branch also needs
                // the third code to differ.
                case 1:
					dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 350, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE [Term]<=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3])) ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
					};
                    break;
                // All three codes equal, for example 3,3,3. The chained equality also rejects
                // 1,1,2.
                case 2:
					dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 250, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE [Term]<=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3] ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
					};
                    break;
                // No repeat filter: the two most recent draws at or below the term.
                default:
					dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, "SELECT TOP 2 [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE [Term]<=@qi ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
					};
                    break;
            }

            // sp_executesql runs @statement with @params declaring @qi and the third parameter
            // supplying its value, so the term is bound and not spliced into the text.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParameter))
            {
                while (reader.Read())
                {
                    var data = new FC3DInfo
                    {
                        Term = TypeConverter.ObjectToInt(reader["Term"]),
                        OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                        OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                        OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                        OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                        ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim()
                    };
                    // OpenCode repeats the three separate codes as a list in their original order.
                    data.OpenCode = new List<int>
                    {
                        data.OpenCode1,
                        data.OpenCode2,
                        data.OpenCode3
                    };
                    list.Add(data);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Maps a full DT_FC3D row from a DataTable. When either date cannot be converted, it
        /// becomes DateTime.MinValue. ShiJiHao and KaiJiHao are trimmed but Detail is not.
        /// </summary>
        protected override FC3DInfo LoadEntity(DataRow dr)
        {
            var entity = new FC3DInfo
            {
                Id = TypeConverter.ObjectToInt(dr["Id"]),
                Term = TypeConverter.ObjectToInt(dr["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                Detail = dr["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"], DateTime.MinValue)
            };
            // OpenCode is filled from the three codes in order, matching the reader overload and
            // the trend queries.
            entity.OpenCode = new List<int>
                              {
                                  entity.OpenCode1,
                                  entity.OpenCode2,
                                  entity.OpenCode3
                              };
            return entity;
        }

        /// <summary>
        /// Same mapping as the DataRow overload but read from the current row of an open
        /// IDataReader, used by Get and ToPaging.
        /// </summary>
        protected override FC3DInfo LoadEntity(IDataReader reader)
        {
            var entity = new FC3DInfo
            {
                Id = TypeConverter.ObjectToInt(reader["Id"]),
                Term = TypeConverter.ObjectToInt(reader["Term"]),
                OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]),
                OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]),
                OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]),
                OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"], DateTime.MinValue),
                ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                Detail = reader["Detail"].ToString(),
                Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"], DateTime.MinValue)
            };
            entity.OpenCode = new List<int>
                              {
                                  entity.OpenCode1,
                                  entity.OpenCode2,
                                  entity.OpenCode3
                              };
            return entity;
        }

        /// <summary>
        /// Returns all draws with Term at or after the given term, oldest first, using the same
        /// NumRepeat filters as ToListForTrend but with no row limit.
        /// </summary>
        public IList<FC3DInfo> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<FC3DInfo> list = new List<FC3DInfo>();
            DbParameter[] dbParameter;
            // A null fields behaves like NumRepeat 0, so no repeat filter applies.
            switch (fields == null ? 0 : fields.NumRepeat)
            {
                case 1:
					dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE [Term]>=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3])) ORDER BY [Term] ASC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
					};
                    break;
                case 2:
					dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE [Term]>=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3] ORDER BY [Term] ASC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
					};
                    break;
                default:
					dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE [Term]>=@qi ORDER BY [Term] ASC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
					};
                    break;
            }

            
			// The whole result is loaded into a DataTable before mapping, unlike ToListForTrend,
			// which streams from a reader.
			using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId,CommandType.StoredProcedure, "dbo.sp_executesql", dbParameter))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only the selected columns are mapped, so Id, Detail and Addtime keep
                        // their default values.
                        var data = new FC3DInfo
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        data.OpenCode = new List<int>
                        {
                            data.OpenCode1,
                            data.OpenCode2,
                            data.OpenCode3
                        };
                        list.Add(data);
                    }
                }
                dt.Dispose();
            }
            return list;
        }





        /// <summary>
        /// Trend-chart variant: draws from the given term onward, newest first, filtered by
        /// NumRepeat and optionally by year or term range, and capped by fields.Record. It also
        /// changes Record on the caller's fields object.
        /// </summary>
        public IList<FC3DInfo> GetListToEnd(long term, TrendChartSearchField fields)
        {
            IList<FC3DInfo> list = new List<FC3DInfo>();
            DbParameter[] dbParameter;
            // wherestyle picks the statement below in the same way as NumRepeat does in the other
            // trend methods.
            int wherestyle = fields == null ? 0 : fields.NumRepeat;
            var where = "";
            int record = 0;
            if (fields != null)
            {
                // Term is read as year times 1000 plus a draw number. For Year 2015 the clause is
                // "between 2015000 and 2016000", and Record is raised to 1500 so a year's draws
                // are not cut short.
                if (fields.Year > 0)
                {
                    where += " and Term between " + (fields.Year * 1000).ToString() + " and " + ((fields.Year + 1) * 1000).ToString() + " ";
                    fields.Record = 1500;
                }
                else if(fields.StartTerm>0 && fields.EndTerm>0)
                {
                    where += " and Term between " + fields.StartTerm.ToString() + " and " + fields.EndTerm.ToString() + " ";
                    fields.Record = 1500;
                }
                else if (fields.Record == 0)
                {
                    fields.Record = 30;
                }
                // The Record value stored back on fields is the one used for TOP, so the caller
                // can read the limit that was applied.
                record = fields.Record;
            }
            var top = "";
            // When fields is null, record stays 0 and no TOP clause is added, so every draw from term
            // onward is returned.
            if (record > 0)
                top = " top (" + record.ToString() + ")";
            // Every variant also requires OpenCode1 above -1 and combines the optional year or
            // range clause with Term >= @qi, so both must hold.
            switch (wherestyle)
            {
                case 1:
                    dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "\r\n                            SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE OpenCode1 > -1 and [Term]>=@qi AND (([OpenCode1] = [OpenCode2] AND [OpenCode1] != [OpenCode3]) OR ([OpenCode1] = [OpenCode3] AND [OpenCode2] != [OpenCode3]) OR ([OpenCode2] = [OpenCode3] AND [OpenCode1] != [OpenCode3])) " + where + " ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                    };
                    break;
                case 2:
                    dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE OpenCode1 > -1 and  [Term]>=@qi AND [OpenCode1] = [OpenCode2] AND [OpenCode2] = [OpenCode3] " + where + "ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                    };
                    break;
                default:
                    dbParameter = new []
                    {
                        DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 2000, "SELECT " + top + " [Term],[OpenCode1],[OpenCode2],[OpenCode3],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_FC3D] WHERE  OpenCode1 > -1 and [Term]>=@qi " + where + " ORDER BY [Term] DESC"),
                        DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                        DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term),
                    };
                    break;
            }

            // Because the order is descending, TOP keeps the newest matching draws, for example
            // the latest 30 when only the default limit applies.
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParameter))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var data = new FC3DInfo
                        {
                            Term = TypeConverter.ObjectToInt(dr["Term"]),
                            OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]),
                            OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]),
                            OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]),
                            OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"], DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim()
                        };
                        data.OpenCode = new List<int>
                        {
                            data.OpenCode1,
                            data.OpenCode2,
                            data.OpenCode3
                        };
                        list.Add(data);
                    }
                }
                dt.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取最新一期期号
        /// </summary>
		public int GetMaxTerm()
		{
			// Runs usp_TrendToolGetMaxTermByFC3D and returns 0 when it yields no rows.
			int maxterm = 0;
			const string sqlText = "dbo.usp_TrendToolGetMaxTermByFC3D";
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, sqlText))
			{
				// Each row overwrites maxterm, so with several rows the Term of the last row read
				// is returned.
				while (reader.Read())
				{
					maxterm = TypeConverter.ObjectToInt(reader["Term"]);
				}
				reader.Dispose();
			}
			return maxterm;
		}
    }
}
