/*
 * Declares the repository contract for GP11x5Info_HuBei records, adding an open-code lookup, a
 * top-list query, term-bounded and yearly list queries, and a maximum-term query to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5HuBeiService : IRepository<GP11x5Info_HuBei>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_HuBei> GetTopListDesc(LotterySearchField fields);

        IList<GP11x5Info_HuBei> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_HuBei> GetListToEnd(long term, LotterySearchField fields);

        IList<GP11x5Info_HuBei> GetListToEnd(long term, TrendChartSearchField fields);

        /// <summary>
        /// Returns int while every term parameter here is long, so passing the result into the list
        /// methods widens implicitly, but the reverse needs an explicit cast.
        /// </summary>
        int GetMaxTerm();

        IList<GP11x5Info_HuBei> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_HuBei> ToListByYear(DateTime SearchTime);
    }
}
