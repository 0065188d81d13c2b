/*
 * Declares the repository contract for FCNY36X7Info records, extending IRepository with term-based
 * list queries and a lookup returning a whole entity.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCNY36X7Service : IRepository<FCNY36X7Info>
    {
        IList<FCNY36X7Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// The two GetListToEnd overloads differ only in filter type, LotterySearchField here and
        /// TrendChartSearchField below.
        /// </summary>
        IList<FCNY36X7Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCNY36X7Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCNY36X7Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCNY36X7Info GetMaxTermInfo();
    }
}
