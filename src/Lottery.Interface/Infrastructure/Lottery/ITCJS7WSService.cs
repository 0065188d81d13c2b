/*
 * Declares the repository contract for TCJS7WSInfo records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface ITCJS7WSService : IRepository<TCJS7WSInfo>
    {
        IList<TCJS7WSInfo> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; the argument's static type selects the overload at
        /// compile time.
        /// </summary>
        IList<TCJS7WSInfo> GetListToEnd(long term, LotterySearchField fields);

        IList<TCJS7WSInfo> GetListToEnd(long term, TrendChartSearchField fields);

        IList<TCJS7WSInfo> ToListForNextTrend(long term, LotterySearchField fields);

        TCJS7WSInfo GetMaxTermInfo();
    }
}
