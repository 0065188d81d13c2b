/*
 * Declares the repository contract for FCHN22X5Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCHN22X5Service : IRepository<FCHN22X5Info>
    {
        IList<FCHN22X5Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; passing a TrendChartSearchField selects the next
        /// overload instead.
        /// </summary>
        IList<FCHN22X5Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCHN22X5Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCHN22X5Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCHN22X5Info GetMaxTermInfo();
    }
}
