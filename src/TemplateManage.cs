/*
 * Maps the template table to TemplateInfo objects for insert, update, delete, lookup by id, full
 * listing and paged name search. Insert, update and lookup send parameterised SQL text, while
 * delete goes through sp_executesql. Paging is handed to the shared usp_st_page procedure, which
 * receives the table name, column list, sort order and WHERE clause as strings. Every read path
 * maps rows with LoadEntity(IDataReader), so each query's column list must include every column
 * that overload reads. The DataRow overload repeats the same mapping and has to change with it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Template;
using Lottery.Interface;
using System.Data.Common;
using Lottery.Interface.Infrastructure.Template;

namespace Lottery.Data.SqlServer
{
    public class TemplateManage : Repository<TemplateInfo>, ITemplateService
    {
        /// <summary>
        /// InterfaceId, set through the base constructor, picks the database for every method in
        /// this class.
        /// </summary>
        public TemplateManage(string interfaceId)
            : base(interfaceId)
        {
        }

        #region 增、改、删,得到实体的方法
        /// <summary>
        /// 插入数据表[DT_Template]一条数据
        /// <param name="entity">实体对象</param>
        /// </summary>
        public override bool Save(TemplateInfo entity)
        {
            // Id, UpdateDate and CreateDate are not in the column list, so their values are left
            // to the table itself.
            string query = @"INSERT INTO [DT_Template]([Name],[FilePath],[TemplateType],[MethodType],[Descript])
            VALUES(@Name,@FilePath,@TemplateType,@MethodType,@Descript)";
            // MethodType is cast to int so the enum's numeric value is stored, and LoadEntity
            // later parses that value back with Enum.Parse.
            DbParameter[] parameters = {
                      DbHelper.MakeInParam(InterfaceId,"@Name",DbType.Int64,20,entity.Name),
                      DbHelper.MakeInParam(InterfaceId,"@FilePath",DbType.Int64,100,entity.FilePath),
                      DbHelper.MakeInParam(InterfaceId,"@TemplateType",DbType.Double,4,entity.TemplateType),
                      DbHelper.MakeInParam(InterfaceId,"@MethodType",DbType.Double,4,(int)entity.MethodType),
                      DbHelper.MakeInParam(InterfaceId,"@Descript",DbType.Int64,500,entity.Descript)};
            int count = DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, query, parameters);

            // Returns true when at least one row was inserted.
            return count > 0 ? true : false;
        }

        /// <summary>
        /// 修改数据表[DT_Template]一条数据
        /// </summary>
        /// <param name="entity">实体对象</param>
        public override bool Update(TemplateInfo entity)
        {
            // UpdateDate comes from the server clock through GETDATE() rather than from the
            // entity, and CreateDate is left untouched. An Id with no matching row updates nothing
            // and the method returns false.
            string query = @"UPDATE [DT_Template] SET [Name]=@Name,[FilePath]=@FilePath,[TemplateType]=@TemplateType,[MethodType]=@MethodType,
[Descript]=@Descript,[UpdateDate]=GETDATE() WHERE [Id]=@Id";

            DbParameter[] parameters = {
                      DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,entity.Id),
                      DbHelper.MakeInParam(InterfaceId,"@Name",DbType.Int64,20,entity.Name),
                      DbHelper.MakeInParam(InterfaceId,"@FilePath",DbType.Int64,100,entity.FilePath),
                      DbHelper.MakeInParam(InterfaceId,"@TemplateType",DbType.Double,4,entity.TemplateType),
                      DbHelper.MakeInParam(InterfaceId,"@MethodType",DbType.Double,4,(int)entity.MethodType),
                      DbHelper.MakeInParam(InterfaceId,"@Descript",DbType.Int64,500,entity.Descript)};

            int count = DbHelper.ExecuteNonQuery(InterfaceId, CommandType.Text, query, parameters);

            return count > 0 ? true : false;
        }

        /// <summary>
        /// 删除数据表[DT_Template]一条数据
        /// </summary>
        public override bool Delete(int Id)
        {
             // The DELETE text, its parameter declaration and the id value are handed to
             // sp_executesql, which binds @Id by name.
             DbParameter[] parameters = {
                    DbHelper.MakeInParam(InterfaceId,"@statement",DbType.Int64,150,"DELETE FROM [DT_Template] WHERE [Id]=@Id"),
                    DbHelper.MakeInParam(InterfaceId,"@params",DbType.Int64,10,"@Id int"),
                    DbHelper.MakeInParam(InterfaceId,"@Id",DbType.Double,4,Id)};

            // Returns false when no row had that Id.
            return DbHelper.ExecuteNonQuery(InterfaceId, CommandType.StoredProcedure, "dbo.sp_executesql", parameters) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// <param name="key">ID</param>
        /// </summary>
        public override TemplateInfo Get<TKey>(TKey key)
        {
            TemplateInfo entity = null;
            // TOP 1 and a single Read mean only the first matching row is mapped, and null is
            // returned when nothing matches.
            string query = "SELECT TOP 1 [Id],[Name],[FilePath],[TemplateType],[MethodType],[Descript],[UpdateDate],[CreateDate] FROM [DT_Template] WHERE Id= @Id";
            // The generic key is bound as passed, without conversion to int.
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
        #endregion

        /// <summary>
        /// 得到一个对象实体集合
        /// </summary>
        public override IList<TemplateInfo> ToList()
        {
            IList<TemplateInfo> entitys = new List<TemplateInfo>();
            // The query has no WHERE or ORDER BY, so all rows come back in whatever order the
            // server returns them.
            string query = "SELECT [Id],[Name],[FilePath],[TemplateType],[MethodType],[Descript],[UpdateDate],[CreateDate] FROM [DT_Template]";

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
        public override IList<TemplateInfo> ToPaging(TemplateInfo entity, int pageSize, int pageIndex, out int recordCount)
        {
            // The "1=1 " prefix lets each filter be appended with a leading AND whether or not an
            // earlier filter exists.
            string where = "1=1 ";
            
            if (entity != null)
            {
                // Name is matched as a substring, and single quotes are doubled so the value stays
                // inside the string literal, e.g. O'Neil becomes [Name] like '%O''Neil%'. A null
                // entity or an empty Name leaves only 1=1, which matches every row.
                if (!string.IsNullOrEmpty(entity.Name)) where += " AND [Name] like '%" + entity.Name.Replace("'", "''") + "%'";
            }

            // An out parameter must be assigned before the method returns, and 0 remains if the
            // procedure sends no count.
            recordCount = 0;
            string field = "[Id],[Name],[FilePath],[TemplateType],[MethodType],[Descript],[UpdateDate],[CreateDate]";
            string orderBy = "[Id] ASC";
            string tableName = "[DT_Template]";

            // pageIndex is passed to @page unchanged, so whether pages start at 0 or 1 is set by
            // usp_st_page.
            DbParameter[] parameters ={    DbHelper.MakeInParam(InterfaceId,"@pageSize",DbType.Double,4,pageSize),
                                           DbHelper.MakeInParam(InterfaceId,"@page",DbType.Double,4,pageIndex),
                                           DbHelper.MakeInParam(InterfaceId,"@tableName",DbType.Int64,500,tableName),
                                           DbHelper.MakeInParam(InterfaceId,"@field",DbType.Int64,1000,field),
                                           DbHelper.MakeInParam(InterfaceId,"@orderField",DbType.Int64,50,orderBy),
                                           DbHelper.MakeInParam(InterfaceId,"@where",DbType.Int64,2000,where)};
            IList<TemplateInfo> entitys = new List<TemplateInfo>();

            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.StoredProcedure, "usp_st_page", parameters))
            {
                // The first result set holds the page rows, and the second holds the total match
                // count in its first column, read after NextResult.
                while (reader.Read())
                {
                    entitys.Add(LoadEntity(reader));
                }
                //输出总数
                if (reader.NextResult() && reader.Read())
                {
                    recordCount = reader.GetInt32(0);
                }
                reader.Dispose();
            }
            return entitys;
        }
        #region 列实体转换
        /// <summary>
        /// 装载实体
        /// <param name="dr">datarow</param>
        /// </summary>
        protected override TemplateInfo LoadEntity(DataRow dr)
        {
            TemplateInfo entity = new TemplateInfo();
            entity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            entity.Name = dr["Name"].ToString();
            entity.FilePath = dr["FilePath"].ToString();
            entity.TemplateType = TypeConverter.ObjectToInt(dr["TemplateType"]);
            // The stored number is parsed back into TemplateMethodType, and Enum.Parse throws if
            // the text is neither a member name nor a number.
            entity.MethodType = (TemplateMethodType)Enum.Parse(typeof(TemplateMethodType), dr["MethodType"].ToString());
            entity.Descript = dr["Descript"].ToString();
            // No fallback date is passed here, so an unconvertible UpdateDate takes whatever
            // TypeConverter returns by default.
            entity.UpdateDate = TypeConverter.ObjectToDateTime(dr["UpdateDate"]);
            entity.CreateDate = TypeConverter.ObjectToDateTime(dr["CreateDate"]);
            return entity;
        }

        /// <summary>
        /// 装载实体
        /// </summary>
        protected override TemplateInfo LoadEntity(IDataReader reader)
        {
            TemplateInfo entity = new TemplateInfo();
            // Uses the same mapping as the DataRow overload, so every column read here must appear
            // in the SELECT lists of Get and ToList and in the paging field string.
            entity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            entity.Name = reader["Name"].ToString();
            entity.FilePath = reader["FilePath"].ToString();
            entity.TemplateType = TypeConverter.ObjectToInt(reader["TemplateType"]);
            entity.MethodType = (TemplateMethodType)Enum.Parse(typeof(TemplateMethodType), reader["MethodType"].ToString());
            entity.Descript = reader["Descript"].ToString();
            entity.UpdateDate = TypeConverter.ObjectToDateTime(reader["UpdateDate"]);
            entity.CreateDate = TypeConverter.ObjectToDateTime(reader["CreateDate"]);
            return entity;
        }
        #endregion
    }
}
