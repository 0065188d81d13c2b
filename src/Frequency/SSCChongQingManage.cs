/*
 * Stores and reads draw results for GP_SSC_ChongQing through a Repository base built on an
 * interface id. Save sends one SSCInfo_ChongQing to the ugp_SSC_ChongQing_save stored procedure.
 * The two LoadEntity overrides map a DataRow or the current reader record back to an entity, using
 * the same column names. GetLatestOpenCodeForCatch reads only the row with the highest Term.
 */
using System;
using System.Data;
using System.Data.Common;

using Lottery.Interface;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    public class SSCChongQingManage : Repository<SSCInfo_ChongQing>, ISSCChongQingService
    {
        /// <summary>
        /// The interface id goes to the base class and comes back as InterfaceId, which every
        /// DbHelper call in this class passes.
        /// </summary>
        public SSCChongQingManage(string interfaceId)
            : base(interfaceId)
        {

        }

        public override bool Save(SSCInfo_ChongQing entity)
        {
            // Each parameter name must match one declared by ugp_SSC_ChongQing_save. The values
            // are taken from the entity as they are, with no checks.
            DbParameter[] parameter ={
                                 DbHelper.MakeInParam(InterfaceId,"@Term",DbType.AnsiString,8,entity.Term),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode1",DbType.Double,4,entity.OpenCode1),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode2",DbType.Double,4,entity.OpenCode2),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode3",DbType.Double,4,entity.OpenCode3),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode4",DbType.Double,4,entity.OpenCode4),                                 
                                 DbHelper.MakeInParam(InterfaceId,"@OpenCode5",DbType.Double,4,entity.OpenCode5),
                                 DbHelper.MakeInParam(InterfaceId,"@OpenTime",DbType.Currency,8,entity.OpenTime),
                                 DbHelper.MakeInParam(InterfaceId,"@Addtime",DbType.Currency,8,entity.Addtime)
                             };
            // The procedure's scalar result is turned into an int, and only a value above zero
            // counts as success: a returned 1 gives true, while 0 or a negative gives false.
            return (TypeConverter.ObjectToInt(DbHelper.ExecuteScalar(InterfaceId, CommandType.StoredProcedure, "ugp_SSC_ChongQing_save", parameter)) > 0);
        }

        /// <summary>
        /// Both LoadEntity overloads read the same nine columns, so a renamed column must change in
        /// both, or that path fails on the missing name.
        /// </summary>
        protected override SSCInfo_ChongQing LoadEntity(DataRow dr)
        {
            SSCInfo_ChongQing cEntity = new SSCInfo_ChongQing();
            cEntity.Id = TypeConverter.ObjectToInt(dr["Id"]);
            // Term uses Convert.ToInt64 rather than TypeConverter, so a DBNull Term throws
            // InvalidCastException.
            cEntity.Term = Convert.ToInt64(dr["Term"]);
            cEntity.OpenCode1 = TypeConverter.ObjectToInt(dr["OpenCode1"]);
            cEntity.OpenCode2 = TypeConverter.ObjectToInt(dr["OpenCode2"]);
            cEntity.OpenCode3 = TypeConverter.ObjectToInt(dr["OpenCode3"]);
            cEntity.OpenCode4 = TypeConverter.ObjectToInt(dr["OpenCode4"]);
            cEntity.OpenCode5 = TypeConverter.ObjectToInt(dr["OpenCode5"]);
            // DateTime.MinValue is the value passed for the two time columns, so MinValue on a
            // loaded entity can mean the stored time was missing or unreadable.
            cEntity.OpenTime = TypeConverter.ObjectToDateTime(dr["OpenTime"],DateTime.MinValue);
            cEntity.Addtime = TypeConverter.ObjectToDateTime(dr["Addtime"],DateTime.MinValue);
            return cEntity;
        }
        /// <summary>
        /// Reads the reader's current record only; it neither advances nor closes the reader.
        /// </summary>
        protected override SSCInfo_ChongQing LoadEntity(IDataReader reader)
        {
            SSCInfo_ChongQing cEntity = new SSCInfo_ChongQing();
            cEntity.Id = TypeConverter.ObjectToInt(reader["Id"]);
            cEntity.Term = Convert.ToInt64(reader["Term"]);
            cEntity.OpenCode1 = TypeConverter.ObjectToInt(reader["OpenCode1"]);
            cEntity.OpenCode2 = TypeConverter.ObjectToInt(reader["OpenCode2"]);
            cEntity.OpenCode3 = TypeConverter.ObjectToInt(reader["OpenCode3"]);
            cEntity.OpenCode4 = TypeConverter.ObjectToInt(reader["OpenCode4"]);
            cEntity.OpenCode5 = TypeConverter.ObjectToInt(reader["OpenCode5"]);
            cEntity.OpenTime = TypeConverter.ObjectToDateTime(reader["OpenTime"],DateTime.MinValue);
            cEntity.Addtime = TypeConverter.ObjectToDateTime(reader["Addtime"],DateTime.MinValue);
            return cEntity;
        }

        /// <summary>
        /// Returns a LotteryOpenCode with only Term, OpenTime and Addtime filled, or null when the
        /// table has no rows.
        /// </summary>
        public LotteryOpenCode GetLatestOpenCodeForCatch()
        {
            LotteryOpenCode entity = null;
            // Newest means the largest Term, not the latest OpenTime or Addtime: with terms 1001
            // and 1002 stored, the 1002 row is read.
            using (var rdr = DbHelper.ExecuteReader(InterfaceId, CommandType.Text, "SELECT TOP 1 [Term],[OpenTime],[Addtime] FROM [GP_SSC_ChongQing] ORDER BY [Term] DESC"))
            {
                // On an empty table Read returns false, so entity stays null and null is returned.
                if (rdr.Read())
                {
                    entity = new LotteryOpenCode
                    {
                        Term = Convert.ToInt64(rdr["Term"]),
                        OpenTime = TypeConverter.ObjectToDateTime(rdr["OpenTime"],DateTime.MinValue),
                        Addtime = TypeConverter.ObjectToDateTime(rdr["Addtime"],DateTime.MinValue)
                    };
                }
                rdr.Close();
            }

            return entity;
        }
    }
}
