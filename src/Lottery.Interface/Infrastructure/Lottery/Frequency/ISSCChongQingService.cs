/*
 * Adds a single open-code lookup to the generic IRepository contract for SSCInfo_ChongQing
 * records.
 */
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface ISSCChongQingService : IRepository<SSCInfo_ChongQing>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();
    }
}
