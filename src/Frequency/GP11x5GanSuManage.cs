/*
 * Ties the inherited GP11x5BaseManage behaviour to the GanSu data set and serves it as
 * I11x5GanSuService.
 */
using Lottery.Entity.Lottery.Frequency;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;

namespace Lottery.Data.SqlServer.Frequency
{
    /// <summary>
    /// 基本方法实现类
    /// </summary>
    public class GP11x5GanSuManage : GP11x5BaseManage, I11x5GanSuService
    {
        /// <summary>
        /// Adds no state of its own and passes interfaceId to the base constructor unchanged.
        /// </summary>
        public GP11x5GanSuManage(string interfaceId)
            : base(interfaceId)
        {

        }

        protected override string Get11x5Tablename()
        {
            return "GanSu";
        }
    }
}
