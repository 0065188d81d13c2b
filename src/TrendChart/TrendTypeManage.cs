/*
 * Reads trend chart types (Id, Name and Path) from the DT_TrendType table into TrendTypeInfo
 * objects, using the Repository base and DbHelper with the connection chosen by InterfaceId.
 * ToList streams every row through a data reader and maps each one with the reader overload of
 * LoadEntity. The DataRow overload repeats the same mapping for table rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lottery.Common;
using Lottery.Entity.TrendChart;
using Lottery.Interface.Infrastructure.TrendChart;

namespace Lottery.Data.SqlServer.TrendChart
{
    public class TrendTypeManage : Repository<TrendTypeInfo>, ITrendTypeService
    {
        public TrendTypeManage(string interfaceId)
            : base(interfaceId)
        {
        }

        public override IList<TrendTypeInfo> ToList()
        {
            IList<TrendTypeInfo> entityList = new List<TrendTypeInfo>();
            string strSql = "SELECT [Id],[Name],[Path] FROM [DT_TrendType]";
            // The using block disposes the reader once all rows are consumed, including when
            // LoadEntity throws partway through.
            using (IDataReader reader = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, strSql))
            {
                while (reader.Read())
                {
                    entityList.Add(LoadEntity(reader));
                }
            }
            return entityList;
        }

        protected override TrendTypeInfo LoadEntity(DataRow dr)
        {
            var info = new TrendTypeInfo();
            info.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // A DBNull column becomes an empty string through ToString, and Trim strips
            // surrounding whitespace, so callers never get null or padded text.
            info.Name = dr["Name"].ToString().Trim();
            info.Path = dr["Path"].ToString().Trim();
            return info;
        }

        protected override TrendTypeInfo LoadEntity(System.Data.IDataReader reader)
        {
            var info = new TrendTypeInfo();
            info.Id = TypeConverter.ObjectToInt(reader["Id"]);
            info.Name = reader["Name"].ToString().Trim();
            info.Path = reader["Path"].ToString().Trim();
            return info;
        }
    }
}
