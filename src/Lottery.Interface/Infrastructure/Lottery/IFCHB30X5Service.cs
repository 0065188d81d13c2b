/*
 * Declares the repository contract for FCHB30X5Info records, extending IRepository with term-based
 * list queries and a lookup returning a whole entity.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCHB30X5Service : IRepository<FCHB30X5Info>
    {
        IList<FCHB30X5Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// The two GetListToEnd overloads differ only in filter type, LotterySearchField here and
        /// TrendChartSearchField below.
        /// </summary>
        IList<FCHB30X5Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCHB30X5Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCHB30X5Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCHB30X5Info GetMaxTermInfo();
    }
}
