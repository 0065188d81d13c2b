/*
 * Declares the data-access contract for GP11x5Info_HeiLongJiang draw records, adding term-based,
 * year-based and date-based list queries and an open-code lookup to the generic IRepository
 * members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5HeiLongJiangService : IRepository<GP11x5Info_HeiLongJiang>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_HeiLongJiang> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_HeiLongJiang> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; C# picks between the two at compile time from the
        /// static type of the fields argument.
        /// </summary>
        IList<GP11x5Info_HeiLongJiang> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_HeiLongJiang> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_HeiLongJiang> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_HeiLongJiang> GetListByDate(DateTime Date);
    }
}
