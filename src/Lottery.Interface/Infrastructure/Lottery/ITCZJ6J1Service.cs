/*
 * Declares the repository contract for TCZJ6J1Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface ITCZJ6J1Service : IRepository<TCZJ6J1Info>
    {
        IList<TCZJ6J1Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; passing a TrendChartSearchField selects the next
        /// overload instead.
        /// </summary>
        IList<TCZJ6J1Info> GetListToEnd(long term, LotterySearchField fields);

        IList<TCZJ6J1Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<TCZJ6J1Info> ToListForNextTrend(long term, LotterySearchField fields);

        TCZJ6J1Info GetMaxTermInfo();
    }
}
