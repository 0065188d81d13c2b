/*
 * Declares the HC1Info repository contract with two list queries, each taking a term number and a
 * LotterySearchField.
 */
using System.Collections.Generic;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IHC1Service : IRepository<HC1Info>
    {
        IList<HC1Info> ToListForTrend(long term, LotterySearchField fields);

        IList<HC1Info> GetListToEnd(long term, LotterySearchField fields);
    }
}
