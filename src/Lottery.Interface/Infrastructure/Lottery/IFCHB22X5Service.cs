/*
 * Declares the repository contract for FCHB22X5Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCHB22X5Service : IRepository<FCHB22X5Info>
    {
        IList<FCHB22X5Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; passing a TrendChartSearchField selects the next
        /// overload instead.
        /// </summary>
        IList<FCHB22X5Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCHB22X5Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCHB22X5Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCHB22X5Info GetMaxTermInfo();
    }
}
