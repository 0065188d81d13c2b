/*
 * Declares the repository contract for FCHD11X5Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCHD11X5Service : IRepository<FCHD11X5Info>
    {
        IList<FCHD11X5Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; the argument's static type selects the overload at
        /// compile time.
        /// </summary>
        IList<FCHD11X5Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCHD11X5Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCHD11X5Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCHD11X5Info GetMaxTermInfo();
    }
}
