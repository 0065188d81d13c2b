/*
 * Declares the repository contract for GP11x5Info_JiangSu records, combining IRepository with an
 * open-code lookup, a top-list query, term-bounded, yearly and per-date lists, and a maximum-term
 * query.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5JiangSuService : IRepository<GP11x5Info_JiangSu>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_JiangSu> GetTopListDesc(LotterySearchField fields);

        IList<GP11x5Info_JiangSu> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_JiangSu> GetListToEnd(long term, LotterySearchField fields);

        IList<GP11x5Info_JiangSu> GetListToEnd(long term, TrendChartSearchField fields);

        /// <summary>
        /// Yields an int, unlike the long term parameters of the list methods; feeding it back into
        /// them widens implicitly, while narrowing a long term into int requires a cast.
        /// </summary>
        int GetMaxTerm();

        IList<GP11x5Info_JiangSu> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_JiangSu> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_JiangSu> GetListByDate(DateTime Date);
    }
}
