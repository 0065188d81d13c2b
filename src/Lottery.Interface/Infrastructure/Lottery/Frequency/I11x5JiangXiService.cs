/*
 * Declares the repository contract for GP11x5Info_JiangXi records, adding an open-code lookup and
 * term-, year- and date-based list queries to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5JiangXiService : IRepository<GP11x5Info_JiangXi>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_JiangXi> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_JiangXi> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Second GetListToEnd overload, chosen over the LotterySearchField one at compile time
        /// when the fields argument is statically a TrendChartSearchField.
        /// </summary>
        IList<GP11x5Info_JiangXi> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_JiangXi> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_JiangXi> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_JiangXi> GetListByDate(DateTime Date);
    }
}
