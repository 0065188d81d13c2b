/*
 * Declares the TCQXCInfo repository contract with two list queries, each taking a term number and
 * a LotterySearchField.
 */
using System.Collections.Generic;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface ITCQXCService : IRepository<TCQXCInfo>
    {
        IList<TCQXCInfo> ToListForTrend(long term, LotterySearchField fields);

        IList<TCQXCInfo> GetListToEnd(long term, LotterySearchField fields);
    }
}
