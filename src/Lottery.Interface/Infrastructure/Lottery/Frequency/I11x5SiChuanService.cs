/*
 * Declares the repository contract for GP11x5Info_SiChuan records, adding an open-code lookup plus
 * term-based and yearly list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5SiChuanService : IRepository<GP11x5Info_SiChuan>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_SiChuan> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_SiChuan> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above, bound at compile time from the declared type of
        /// fields.
        /// </summary>
        IList<GP11x5Info_SiChuan> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_SiChuan> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_SiChuan> ToListByYear(DateTime SearchTime);
    }
}
