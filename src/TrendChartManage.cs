/*
 * Reads and writes trend-chart records in the DT_TrendChart table and maps each result row to a
 * TrendChartInfo. Every query goes through DbHelper, with the InterfaceId from the constructor as
 * its first argument. Reads that return rows all pass through LoadEntity, so a column added to a
 * SELECT must also be mapped there. Filtered reads (Get by example, ToPaging) build their WHERE
 * text from whichever fields are set on the sample entity. GetTrendSmartList reads the
 * DT_TrendSmart link table, which the usp_TrendSmart_update procedure called by UpdateTrendSmart
 * fills in.
 */
using Lottery.Entity.TrendChart;
using Lottery.Interface.Infrastructure.TrendChart;
using Lottery.Common;
using Lottery.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Lottery.Data.SqlServer
{
    /// <summary>
    /// 走势图数据访问
    /// </summary>
    public class TrendChartManage : Repository<TrendChartInfo>, ITrendChartService
    {
        /// <summary>
        /// The interfaceId is handed to the base repository and comes back as InterfaceId, which
        /// every DbHelper call in this class passes along.
        /// </summary>
        public TrendChartManage(string interfaceId)
            : base(interfaceId)
        { }

        public override bool Save(TrendChartInfo entity)
        {
            // Id is not among the inserted columns, so the row's Id comes from the database rather
            // than from entity.Id.
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@Name",DbType.Int16,20,entity.Name),
                                   DbHelper.MakeInParam(InterfaceId,"@Cid",DbType.Double,4,entity.Cid),
                                   DbHelper.MakeInParam(InterfaceId,"@Tid",DbType.Double,4,entity.Tid),
                                   DbHelper.MakeInParam(InterfaceId,"@Status",DbType.Double,4,(int)entity.Status),
                                   DbHelper.MakeInParam(InterfaceId,"@OrderBy",DbType.Double,4,entity.OrderBy),
                                   DbHelper.MakeInParam(InterfaceId,"@Url",DbType.Int64,200,entity.Url),
                                   DbHelper.MakeInParam(InterfaceId,"@Type",DbType.Double,4,(int)entity.Type),
                                   DbHelper.MakeInParam(InterfaceId,"@hTitle",DbType.Int64,500,entity.hTitle),
                                   DbHelper.MakeInParam(InterfaceId,"@hKeywords",DbType.Int64,500,entity.hKeywords),
                                   DbHelper.MakeInParam(InterfaceId,"@hDescription",DbType.Int64,500,entity.hDescription),
                                   DbHelper.MakeInParam(InterfaceId,"@Direction",DbType.Double,4,entity.Direction),
                                   DbHelper.MakeInParam(InterfaceId,"@TemplateId",DbType.Double,4,entity.TemplateId)
                               };
            const string sql = @"INSERT INTO [DT_TrendChart]([Name],[Cid],[Tid],[Status],[OrderBy],[Url],[Type],[hTitle],[hKeywords],[hDescription],[Direction],[TemplateId])
                    VALUES (@Name,@Cid,@Tid,@Status,@OrderBy,@Url,@Type,@hTitle,@hKeywords,@hDescription,@Direction,@TemplateId)";
            // Returns true when at least one row was inserted.
            return 0 < DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms) ? true : false;
        }

        public override bool Update(TrendChartInfo entity)
        {
            // The same twelve columns as Save, plus @Id, which selects the row to overwrite.
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,entity.Id),
                                   DbHelper.MakeInParam(InterfaceId,"@Name",DbType.Int16,20,entity.Name),
                                   DbHelper.MakeInParam(InterfaceId,"@Cid",DbType.Double,4,entity.Cid),
                                   DbHelper.MakeInParam(InterfaceId,"@Tid",DbType.Double,4,entity.Tid),
                                   DbHelper.MakeInParam(InterfaceId,"@Status",DbType.Double,4,(int)entity.Status),
                                   DbHelper.MakeInParam(InterfaceId,"@OrderBy",DbType.Double,4,entity.OrderBy),
                                   DbHelper.MakeInParam(InterfaceId,"@Url",DbType.Int64,200,entity.Url),
                                   DbHelper.MakeInParam(InterfaceId,"@Type",DbType.Double,4,(int)entity.Type),
                                   DbHelper.MakeInParam(InterfaceId,"@hTitle",DbType.Int64,500,entity.hTitle),
                                   DbHelper.MakeInParam(InterfaceId,"@hKeywords",DbType.Int64,500,entity.hKeywords),
                                   DbHelper.MakeInParam(InterfaceId,"@hDescription",DbType.Int64,500,entity.hDescription),
                                   DbHelper.MakeInParam(InterfaceId,"@Direction",DbType.Double,4,entity.Direction),
                                   DbHelper.MakeInParam(InterfaceId,"@TemplateId",DbType.Double,4,entity.TemplateId)
                               };
            const string sql = @"UPDATE [DT_TrendChart] SET [Name]=@Name,[Cid]=@Cid,[Tid]=@Tid,[Status]=@Status,[OrderBy]=@OrderBy,[Url]=@Url,
                    [Type]=@Type,[hTitle]=@hTitle,[hKeywords]=@hKeywords,[hDescription]=@hDescription,[Direction]=@Direction,[TemplateId]=@TemplateId WHERE [Id]=@Id";
            // Returns false when no row has the given Id, because nothing is affected.
            return 0 < DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, sql, parms) ? true : false;
        }

        public override bool Delete(int Id)
        {
            // The DELETE runs through sp_executesql: @statement holds the parameterised text,
            // @params declares @Id as int, and the value follows as a named argument.
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,50,"DELETE FROM [DT_TrendChart] WHERE [Id]=@Id"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@Id int"),
                                   DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id),
                               };
            // True when a row was removed; false when the Id did not exist.
            return 0 < DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms) ? true : false;
        }

        public override TrendChartInfo Get<TKey>(TKey key)
        {
            TrendChartInfo entity = null;
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@id",DbType.Double,4,key)
                               };
            const string sql = "SELECT TOP 1 [Id],[Name],[Cid],[Tid],[Status],[Type],[OrderBy],[hTitle],[hKeywords],[hDescription],[Url],[Direction],[TemplateId] FROM [DT_TrendChart] WHERE id= @id";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql, parms))
            {
                // With no matching row the reader yields nothing and null is returned.
                if (dr.Read())
                    entity = LoadEntity(dr);
            }
            return entity;
        }
        /// <summary>
        /// A query-by-example lookup: each non-empty field of the sample narrows the WHERE clause,
        /// and the first match in OrderBy order is returned, or null. The sample itself must not be
        /// null, since its Name is read at once.
        /// </summary>
        public TrendChartInfo Get(TrendChartInfo entity)
        {
            TrendChartInfo info = null;
            string sql = "SELECT TOP 1 [Id],[Name],[Cid],[Tid],[Status],[Type],[OrderBy],[hTitle],[hKeywords],[hDescription],[Url],[Direction],[TemplateId] FROM [DT_TrendChart] WHERE 1=1 ";
            // @Name is always bound, with an empty string in place of null, even when the Name
            // filter below is not added; in that case the parameter is simply unused.
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@Name",DbType.Int16,20,entity.Name ?? string.Empty)
                               };
            if (!string.IsNullOrEmpty(entity.Name))
            {
                sql += " AND [Name]=@Name";
            }
            // Cid and Tid are integers appended directly, and only when positive. For Cid=3 and no
            // other filters the text becomes "... WHERE 1=1  AND [Cid]=3 ORDER BY OrderBy".
            if (0 < entity.Cid)
            {
                sql += " AND [Cid]=" + entity.Cid;
            }
            if (0 < entity.Tid)
            {
                sql += " AND [Tid]=" + entity.Tid;
            }
            sql += " ORDER BY OrderBy";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql, parms))
            {
                if (dr.Read())
                    info = LoadEntity(dr);
            }
            return info;
        }

        /// <summary>
        /// Loads every chart in ascending OrderBy order; an empty table gives an empty list, not
        /// null.
        /// </summary>
        public override IList<TrendChartInfo> ToList()
        {
            IList<TrendChartInfo> list = new List<TrendChartInfo>();
            const string sql = "SELECT [Id],[Name],[Cid],[Tid],[Status],[Type],[OrderBy],[hTitle],[hKeywords],[hDescription],[Url],[Direction],[TemplateId] FROM [DT_TrendChart] ORDER BY [OrderBy] ASC";
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取走势图列表
        /// </summary>
        /// <returns>IList</returns>
        public override IList<TrendChartInfo> ToPaging(TrendChartInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // recordCount stays 0 if the procedure returns no second result set.
            recordCount = 0;
            IList<TrendChartInfo> list = new List<TrendChartInfo>();
            // "1=1 " lets each filter start with AND, and with a null entity the WHERE matches all
            // rows.
            string where = "1=1 ";
            if (entity != null)
            {
                // Name is a substring match written into the SQL text, with single quotes doubled
                // so the value stays inside the literal. For example, O'K becomes [Name] Like
                // '%O''K%'.
                if (!string.IsNullOrEmpty(entity.Name))
                {
                    where += " AND [Name] Like '%" + entity.Name.Replace("'", "''") + "%'";
                }
                if (0 < entity.Cid)
                {
                    where += " AND [Cid]=" + entity.Cid;
                }
                if (0 < entity.Tid)
                {
                    where += " AND [Tid]=" + entity.Tid;
                }
            }
            // usp_st_page receives the table, column list, sort order and finished WHERE text,
            // plus the page size and index. Rows are sorted by Cid, then Id.
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
                                   DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
                                   DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,"[DT_TrendChart]"),
                                   DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,"[Id],[Name],[Cid],[Tid],[Status],[Type],[OrderBy],[hTitle],[hKeywords],[hDescription],[Url],[Direction],[TemplateId]"),
                                   DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,"[Cid],[Id] ASC"),
                                   DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,where)
                               };
            // The first result set holds the page's rows. The total count for the filter is read
            // from the first column of the second result set.
            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parms))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                if (dr.NextResult() && dr.Read())
                {
                    recordCount = dr.GetInt32(0);
                }
            }
            return list;
        }
        /// <summary>
        /// 热门走势统计分析
        /// </summary>
        public void UpdateTrendSmart(int startId, int endId)
        {
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@startid",DbType.Double,4,startId),
                                   DbHelper.MakeInParam(InterfaceId,"@endid",DbType.Double,4,endId)
                               };
            // Runs the statistics procedure for the given Id range; its row count is not used, so
            // callers get no success indication.
            DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "usp_TrendSmart_update", parms);
        }

        public IList<TrendChartInfo> GetTrendSmartList(int chartId, int topSize)
        {
            // The inner query takes the topSize EndId values linked from chartId with the highest
            // Hits. The outer query then returns those charts sorted by Id, so the hit ranking
            // does not carry into the list order. If two EndId values tie at the cut-off, TOP
            // chooses between them.
            DbParameter[] parms ={  
                                   DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,300,@"SELECT TOP (@topSize) [Id],[Name],[Cid],[Tid],[Status],[Type],[OrderBy],[hTitle],[hKeywords],[hDescription],[Url],[Direction],[TemplateId] FROM [DT_TrendChart]
WHERE [Id] IN (SELECT TOP (@topSize) [EndId] FROM [DT_TrendSmart] WHERE [StartId]=@chartId ORDER BY [Hits] DESC) ORDER BY [Id]"),
                                   DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,30,"@topSize int,@chartId int"),
                                   DbHelper.MakeInParam(InterfaceId,"@topSize",DbType.Double,4,topSize),
                                   DbHelper.MakeInParam(InterfaceId,"@chartId",DbType.Double,4,chartId)
                               };
            // An unknown chartId or a topSize of 0 gives an empty list.
            IList<TrendChartInfo> list = new List<TrendChartInfo>();

            using (IDataReader dr = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parms))
            {
                while (dr.Read())
                {
                    list.Add(LoadEntity(dr));
                }
                dr.Close();
            }

            return list;
        }

        /// <summary>
        /// Maps the current row to a new entity. Text columns are trimmed. Numeric columns go
        /// through TypeConverter.ObjectToInt.
        /// </summary>
        protected override TrendChartInfo LoadEntity(IDataReader reader)
        {
            var entity = new TrendChartInfo();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Name = reader["Name"].ToString().Trim();
            entity.Cid = TypeConverter.ObjectToInt(reader["Cid"]);
            entity.Tid = TypeConverter.ObjectToInt(reader["Tid"]);
            // Status and type are parsed from their string form by Enum.Parse. A NULL column gives
            // an empty string, which makes Enum.Parse throw an ArgumentException. A numeric value
            // that is not a defined member still parses.
            entity.Status = (TrendChartStatus)System.Enum.Parse(typeof(TrendChartStatus), reader["Status"].ToString());
            entity.Type = (TrendChartIdType)System.Enum.Parse(typeof(TrendChartIdType), reader["type"].ToString());
            entity.OrderBy = TypeConverter.ObjectToInt(reader["OrderBy"]);
            entity.hTitle = reader["hTitle"].ToString().Trim();
            entity.hKeywords = reader["hKeywords"].ToString().Trim();
            entity.hDescription = reader["hDescription"].ToString().Trim();
            entity.Url = reader["Url"].ToString().Trim();
            entity.Direction = TypeConverter.ObjectToInt(reader["Direction"]);
            entity.TemplateId = TypeConverter.ObjectToInt(reader["TemplateId"]);
            return entity;
        }
        /// <summary>
        /// The same mapping as the IDataReader overload, for rows already loaded into a DataTable.
        /// A change to one overload must be made in the other as well.
        /// </summary>
        protected override TrendChartInfo LoadEntity(DataRow dr)
        {
            var entity = new TrendChartInfo();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Name = dr["Name"].ToString().Trim();
            entity.Cid = TypeConverter.ObjectToInt(dr["Cid"]);
            entity.Tid = TypeConverter.ObjectToInt(dr["Tid"]);
            entity.Status = (TrendChartStatus)System.Enum.Parse(typeof(TrendChartStatus), dr["Status"].ToString());
            entity.Type = (TrendChartIdType)System.Enum.Parse(typeof(TrendChartIdType), dr["type"].ToString());
            entity.OrderBy = TypeConverter.ObjectToInt(dr["OrderBy"]);
            entity.hTitle = dr["hTitle"].ToString().Trim();
            entity.hKeywords = dr["hKeywords"].ToString().Trim();
            entity.hDescription = dr["hDescription"].ToString().Trim();
            entity.Url = dr["Url"].ToString().Trim();
            entity.Direction = TypeConverter.ObjectToInt(dr["Direction"]);
            entity.TemplateId = TypeConverter.ObjectToInt(dr["TemplateId"]);
            return entity;
        }

    }
}
