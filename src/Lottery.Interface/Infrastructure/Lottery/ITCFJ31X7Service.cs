/*
 * Declares the repository contract for TCFJ31X7Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface ITCFJ31X7Service : IRepository<TCFJ31X7Info>
    {
        IList<TCFJ31X7Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; passing a TrendChartSearchField selects the next
        /// overload instead.
        /// </summary>
        IList<TCFJ31X7Info> GetListToEnd(long term, LotterySearchField fields);

        IList<TCFJ31X7Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<TCFJ31X7Info> ToListForNextTrend(long term, LotterySearchField fields);

        TCFJ31X7Info GetMaxTermInfo();
    }
}
