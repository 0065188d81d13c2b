/*
 * Binds the shared 11-choose-5 repository to the NeiMengGu table, so saves call
 * ugp_11x5_NeiMengGu_save and every query reads GP_11x5_NeiMengGu; the class adds no other
 * behaviour.
 */
using System.Data.SqlClient;
using Lottery.Common;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using System.Data.Common;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 福彩数据接口实现
    /// </summary>
    public class GP11x5NeiMengGuManage : GP11x5BaseManage, I11x5NeiMengGuService
    {

        public GP11x5NeiMengGuManage(string interfaceId) : base(interfaceId) { }
        
        /// <summary>
        /// 获取表名称
        /// </summary>
        protected override string Get11x5Tablename()
        {
            return "NeiMengGu";
        }
    }
}
