/*
 * Adds a single open-code lookup to the generic IRepository contract for SSCInfo_JiangXi records.
 */
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface ISSCJiangXiService : IRepository<SSCInfo_JiangXi>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();
    }
}
