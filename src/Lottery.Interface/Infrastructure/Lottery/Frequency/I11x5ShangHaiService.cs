/*
 * Declares the repository contract for GP11x5Info_ShangHai records, adding an open-code lookup, a
 * top-list query, term-bounded and yearly lists, and a maximum-term query to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5ShangHaiService : IRepository<GP11x5Info_ShangHai>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_ShangHai> GetTopListDesc(LotterySearchField fields);

        IList<GP11x5Info_ShangHai> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ShangHai> GetListToEnd(long term, LotterySearchField fields);

        IList<GP11x5Info_ShangHai> GetListToEnd(long term, TrendChartSearchField fields);

        /// <summary>
        /// Returns int while the term parameters below and above are long; the result widens
        /// implicitly when passed to them.
        /// </summary>
        int GetMaxTerm();

        IList<GP11x5Info_ShangHai> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ShangHai> ToListByYear(DateTime SearchTime);
    }
}
