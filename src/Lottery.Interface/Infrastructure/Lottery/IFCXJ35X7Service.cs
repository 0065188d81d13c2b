/*
 * Declares the repository contract for FCXJ35X7Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCXJ35X7Service : IRepository<FCXJ35X7Info>
    {
        IList<FCXJ35X7Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; the argument's static type selects the overload at
        /// compile time.
        /// </summary>
        IList<FCXJ35X7Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCXJ35X7Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCXJ35X7Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCXJ35X7Info GetMaxTermInfo();
    }
}
