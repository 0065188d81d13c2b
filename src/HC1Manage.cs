/*
 * Maps rows of the DT_HC1 table to HC1Info objects and back, using the interface id given at
 * construction. Writes and deletes go through stored procedures that return a scalar,
 * single-record and full reads use inline SQL, paging goes through the generic usp_st_page
 * procedure, and the two trend queries run parameterised text through sp_executesql. Every read
 * path converts column values into HC1Info fields and fills OpenCode as a one-element list holding
 * OpenCode1. The base class keeps the interface id, and every DbHelper call here passes it back as
 * InterfaceId.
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
    /// Repository for draw records stored in DT_HC1, where each term carries a single opening
    /// number, OpenCode1.
    /// </summary>
    public class HC1Manage : Repository<HC1Info>, IHC1Service
    {
        /// <summary>
        /// The id is handed to the base class and read back as InterfaceId on every query in this
        /// class.
        /// </summary>
        public HC1Manage(string interfaceId) : base(interfaceId)
        {
        }

        /// <summary>
        /// Id and Addtime are not sent; only the term, number, open time and the three text fields
        /// reach usp_HC1_save.
        /// </summary>
        public override bool Save(HC1Info entity)
        {
            var dbParams = new[]{
                    DbHelper.MakeInParam(InterfaceId, "@Term", DbType.Double, 4, entity.Term),
DbHelper.MakeInParam(InterfaceId, "@OpenCode1", DbType.Double, 4, entity.OpenCode1),
DbHelper.MakeInParam(InterfaceId, "@OpenTime", DbType.Currency, 0, entity.OpenTime),
DbHelper.MakeInParam(InterfaceId, "@ShiJiHao", DbType.Int64, 0, entity.ShiJiHao),
DbHelper.MakeInParam(InterfaceId, "@KaiJiHao", DbType.Int64, 0, entity.KaiJiHao),
DbHelper.MakeInParam(InterfaceId, "@Detail", DbType.Int64, 500, entity.Detail)};
            // Success means the procedure's scalar converts to an integer above zero, so a
            // returned 0 or null gives false.
            return ((DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_HC1_save", dbParams).ObjectToInt() > 0));
        }

        public override bool Delete(int id)
        {
            var dbParams = new[] { DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, id) };
            // True only when usp_HC1_Delete returns a positive scalar: a returned 1 gives true, 0
            // or null gives false.
            return DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "usp_HC1_Delete", dbParams).ObjectToInt() > 0;
        }

        public override HC1Info Get<TKey>(TKey key)
        {
            HC1Info entity = null;
            const string strSql = "SELECT TOP 1 [Id],[Term],[OpenCode1],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_HC1] WHERE [Id]= @Id";
            var dbParams = new[] { DbHelper.MakeInParam(InterfaceId, "@Id", DbType.Double, 4, key) };
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql, dbParams))
            {
                // At most one row is read, so when nothing matches, entity stays null and null is
                // returned.
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        public override IList<HC1Info> ToList()
        {
            // The whole table comes back ordered oldest term first.
            const string strSql = "SELECT [Id],[Term],[OpenCode1],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime] FROM [DT_HC1] ORDER BY [Term] ASC";
            IList<HC1Info> list = new List<HC1Info>();
            using (DataTable dt = DbHelper.ExecuteDatatable(InterfaceId, strSql))
            {
                // An empty table leaves the returned list empty rather than null.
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
        /// Of the search entity, only Term filters; other fields are ignored.
        /// </summary>
        public override IList<HC1Info> ToPaging(HC1Info entity, int pageSize, int pageIndex, out int recordCount)
        {
            var strWhere = "1=1 ";
            // A null entity, or a Term of 0 or less, leaves the unfiltered condition "1=1 ".
            if (entity != null)
            {
                // Term is numeric and appended straight into the where text, e.g. Term 5 gives
                // "1=1  AND [Term]=5".
                if (entity.Term > 0) strWhere += " AND [Term]=" + entity.Term;
            }
            // Stays 0 if the procedure returns no second result set or that set has no row.
            recordCount = 0;
            const string field = "[Id],[Term],[OpenCode1],[OpenTime],[ShiJiHao],[KaiJiHao],[Detail],[Addtime]";
            // Pages are sorted newest term first, the reverse of ToList.
            const string orderField = "Term desc";
            const string tableName = "DT_HC1";
            var dbParams = new[]{
                                    DbHelper.MakeInParam(InterfaceId, "@pageSize", DbType.Double, 4, pageSize),
                                    DbHelper.MakeInParam(InterfaceId, "@page", DbType.Double, 4, pageIndex),
                                    DbHelper.MakeInParam(InterfaceId, "@tableName", DbType.Int64, 500, tableName),
                                    DbHelper.MakeInParam(InterfaceId, "@field", DbType.Int64, 1000, field),
                                    DbHelper.MakeInParam(InterfaceId, "@orderField", DbType.Int64, 50, orderField),
                                    DbHelper.MakeInParam(InterfaceId, "@where", DbType.Int64, 2000, strWhere)};
            IList<HC1Info> list = new List<HC1Info>();
            // The procedure's output is read as two result sets: the page rows first, then a row
            // whose first column holds the total matching count.
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", dbParams))
            {
                while (reader.Read())
                {
                    list.Add(LoadEntity(reader));
                }
                if (reader.NextResult() && reader.Read())
                {
                    recordCount = reader.GetInt32(0);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Builds a full record from a DataTable row for ToList; the IDataReader overload below
        /// does the same for Get and ToPaging, so a column change must be made in both.
        /// </summary>
        protected override HC1Info LoadEntity(DataRow dr)
        {
            var entity = new HC1Info
            {
                Id = dr["Id"].ObjectToInt(),
                Term = dr["Term"].ObjectToInt(),
                OpenCode1 = dr["OpenCode1"].ObjectToInt(),
                OpenTime = dr["OpenTime"].ObjectToDateTime(DateTime.MinValue),
                ShiJiHao = dr["ShiJiHao"].ToString(),
                KaiJiHao = dr["KaiJiHao"].ToString(),
                Detail = dr["Detail"].ToString(),
                Addtime = dr["Addtime"].ObjectToDateTime(DateTime.MinValue)
            };
            // OpenCode wraps the single number in a list, giving this record the same list-shaped
            // number field that multi-number results can fill.
            entity.OpenCode = new List<int> { entity.OpenCode1 };
            return entity;
        }

        protected override HC1Info LoadEntity(IDataReader reader)
        {
            var entity = new HC1Info
            {
               Id = reader["Id"].ObjectToInt(),
               Term = reader["Term"].ObjectToInt(),
               OpenCode1 = reader["OpenCode1"].ObjectToInt(),
               OpenTime = reader["OpenTime"].ObjectToDateTime(DateTime.MinValue),
               ShiJiHao = reader["ShiJiHao"].ToString(),
               KaiJiHao = reader["KaiJiHao"].ToString(),
               Detail = reader["Detail"].ToString(),
               Addtime = reader["Addtime"].ObjectToDateTime(DateTime.MinValue)
            };
            entity.OpenCode = new List<int> { entity.OpenCode1 };
            return entity;
        }

        /// <summary>
        /// Returns at most two records whose Term is up to and including the given term, newest
        /// first: for term 1005 with 1005 and 1004 stored, the list is 1005 then 1004; if 1005 is
        /// absent, the two nearest earlier terms come back.
        /// </summary>
        public IList<HC1Info> ToListForTrend(long term, LotterySearchField fields)
        {
            IList<HC1Info> list = new List<HC1Info>();
            // The statement goes to sp_executesql as text, with "@qi int" declaring its parameter,
            // so term is bound as a value rather than written into the SQL.
            var tsql = "SELECT TOP 2 [Term],[OpenCode1],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_HC1] WHERE [Term]<=@qi ORDER BY [Term] DESC";
            var dbParams = new[]{
                                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, tsql),
                                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)};
            using (var reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParams))
            {
                while (reader.Read())
                {
                    // Only the trend columns are read; Id, Detail and Addtime keep their default
                    // values, and the two text fields are trimmed, unlike in LoadEntity.
                    var entity = new HC1Info
                    {
                        Term = reader["Term"].ObjectToInt(),
                        OpenCode1 = reader["OpenCode1"].ObjectToInt(),
                        OpenTime = reader["OpenTime"].ObjectToDateTime(DateTime.MinValue),
                        ShiJiHao = reader["ShiJiHao"].ToString().Trim(),
                        KaiJiHao = reader["KaiJiHao"].ToString().Trim(),
                    };
                    // Same one-element OpenCode list as in LoadEntity.
                    entity.OpenCode = new List<int> { entity.OpenCode1 };
                    list.Add(entity);
                }
                reader.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Returns every record from the given term onward, oldest first: term 1005 yields 1005,
        /// 1006 and so on up to the latest stored term, or an empty list when none exist.
        /// </summary>
        public IList<HC1Info> GetListToEnd(long term, LotterySearchField fields)
        {
            IList<HC1Info> list = new List<HC1Info>();
            var tsql = "SELECT [Term],[OpenCode1],[OpenTime],[ShiJiHao],[KaiJiHao] FROM [DT_HC1] WHERE [Term]>=@qi ORDER BY [Term] ASC";
            var dbParams = new[]{
                                    DbHelper.MakeInParam(InterfaceId, "@statement", DbType.Int64, 200, tsql),
                                    DbHelper.MakeInParam(InterfaceId, "@params", DbType.Int64, 10, "@qi int"),
                                    DbHelper.MakeInParam(InterfaceId, "@qi", DbType.Double, 4, term)};
            // Uses the same sp_executesql binding as ToListForTrend, but loads the result into a
            // DataTable.
            using (var dt = DbHelper.ExecuteDatatable(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", dbParams))
            {
                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // As in ToListForTrend, Id, Detail and Addtime are left unset and the text
                        // fields are trimmed.
                        var entity = new HC1Info
                        {
                            Term = dr["Term"].ObjectToInt(),
                            OpenCode1 = dr["OpenCode1"].ObjectToInt(),
                            OpenTime = dr["OpenTime"].ObjectToDateTime(DateTime.MinValue),
                            ShiJiHao = dr["ShiJiHao"].ToString().Trim(),
                            KaiJiHao = dr["KaiJiHao"].ToString().Trim(),
                        };
                        entity.OpenCode = new List<int> { entity.OpenCode1 };
                        list.Add(entity);
                    }
                }
                dt.Dispose();
            }
            return list;
        }
    }
}
