/*
 * Declares the FCQLCInfo repository contract with three extra list queries, each taking a term
 * number and a LotterySearchField.
 */
using System.Collections.Generic;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCQLCService : IRepository<FCQLCInfo>
    {
        IList<FCQLCInfo> ToListForTrend(long term, LotterySearchField fields);

        IList<FCQLCInfo> ToListForNextTrend(long term, LotterySearchField fields);

        IList<FCQLCInfo> GetListToEnd(long term, LotterySearchField fields);
    }
}
