/*
 * Stores and reads template type records, each holding only an Id and a Name. Save passes both
 * fields to a stored procedure and treats a positive scalar result as success, and delete runs
 * through sp_executesql. Single lookups and full listing use plain SQL text, while paged name
 * search uses the shared usp_st_page procedure. Every read path maps rows with
 * LoadEntity(IDataReader).
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Interface;
using System.Data.Common;
using Lottery.Interface.Infrastructure.Template;
using Lottery.Entity.Template;

namespace Lottery.Data.SqlServer
{
    public class TemplateTypeManage : Repository<TemplateTypeInfo>, ITemplateTypeService
    {
        public TemplateTypeManage(string interfaceId)
            : base(interfaceId)
        {
        }
        /// <summary>
        /// 插入数据表[DT_TemplateType]一条数据
        /// <param name="entity">实体对象</param>
        /// </summary>
        public override bool Save(TemplateTypeInfo entity)
        {
            // Id is sent along with Name, so the procedure receives the caller's Id, and what it
            // does with an existing or zero Id is decided inside the procedure.
            DbParameter[] parameters = {
                      DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,entity.Id),
                      DbHelper.MakeInParam(InterfaceId,"@Name",DbType.Int64,50,entity.Name)
                    };
            // The scalar result is converted to an int, and only a value above zero returns true.
            return TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "[usp_DT_TemplateType_save]", parameters)) > 0;
        }

        /// <summary>
        /// 删除数据表[DT_TemplateType]一条数据
        /// </summary>
        public override bool Delete(int Id)
        {
            // The DELETE text, the declaration of @Id and the id value go to sp_executesql, which
            // binds @Id by name.
            DbParameter[] parameters = {
                      DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,150,"DELETE FROM DT_TemplateType WHERE [Id]=@Id"),
                    DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@Id int"),
                    DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)};

            // Returns false when no row had that Id.
            return DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// <param name="key">ID</param>
        /// </summary>
        public override TemplateTypeInfo Get<TKey>(TKey key)
        {
            TemplateTypeInfo entity = null;
            // The query has no TOP 1, but only the first row is read, so a duplicate Id still
            // yields one object. When nothing matches, null is returned.
            string query = "SELECT [Id],[Name] FROM  [DT_TemplateType] WHERE Id= @Id";
             DbParameter[] parameters ={DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,key)};

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, query, parameters))
            {
                if (reader.Read())
                {
                    entity = LoadEntity(reader);
                }
                reader.Dispose();
            }
            return entity;
        }

        /// <summary>
        /// 得到一个对象实体集合
        /// </summary>
        public override IList<TemplateTypeInfo> ToList()
        {
            IList<TemplateTypeInfo> entitys = new List<TemplateTypeInfo>();
            // Returns every row, with no ordering clause.
            string query = "SELECT [Id],[Name] FROM  [DT_TemplateType]";

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, query))
            {
                while (reader.Read())
                {
                    entitys.Add(LoadEntity(reader));
                }
                reader.Dispose();
            }
            return entitys;
        }

        /// <summary>
        /// 分页列表
        /// </summary>
        public override IList<TemplateTypeInfo> ToPaging(TemplateTypeInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // Uses the same filter scheme as template paging: "1=1 " plus an optional substring
            // match on Name with single quotes doubled.
            string where = "1=1 ";
            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.Name)) where += " AND [Name] like '%" + entity.Name.Replace("'", "''") + "%'";
            }

            recordCount = 0;
            // The column list, sort order and table name are passed to usp_st_page as plain
            // strings, and LoadEntity needs Id and Name among the returned columns.
            string field = "Id,Name";
            string orderBy = "Id Asc";
            string tableName = "DT_TemplateType";

            DbParameter[] parameters ={    DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
                                           DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
                                           DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,tableName),
                                           DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,field),
                                           DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,orderBy),
                                           DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,where)};
            IList<TemplateTypeInfo> entitys = new List<TemplateTypeInfo>();

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parameters))
            {
                // The first result set holds only the rows of the requested page.
                while (reader.Read())
                {
                    entitys.Add(LoadEntity(reader));
                }
                //输出总数
                if (reader.NextResult() && reader.Read())
                {
                    // The total count is read from the first column of the second result set, and
                    // if that set is absent recordCount stays 0.
                    recordCount = reader.GetInt32(0);
                }
                reader.Dispose();
            }
            return entitys;
        }

        /// <summary>
        /// 装载实体
        /// <param name="dr">datarow</param>
        /// </summary>
        protected override TemplateTypeInfo LoadEntity(DataRow dr)
        {
            TemplateTypeInfo entity = new TemplateTypeInfo();
            // Only Id and Name are mapped, and the reader overload below must stay in step with
            // this one.
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Name = dr["Name"].ToString();
            return entity;
        }

        /// <summary>
        /// 装载实体
        /// </summary>
        protected override TemplateTypeInfo LoadEntity(IDataReader reader)
        {
            TemplateTypeInfo entity = new TemplateTypeInfo();
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Name = reader["Name"].ToString();
            return entity;
        }
    }
}
