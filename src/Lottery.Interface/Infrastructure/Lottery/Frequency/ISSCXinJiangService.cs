/*
 * Adds a single open-code lookup to the generic IRepository contract for SSCInfo_XinJiang records.
 */
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface ISSCXinJiangService : IRepository<SSCInfo_XinJiang>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();
    }
}
