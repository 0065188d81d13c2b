/*
 * Declares the repository contract for GP11x5Info_ZheJiang records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5ZheJiangService : IRepository<GP11x5Info_ZheJiang>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_ZheJiang> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ZheJiang> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Second GetListToEnd overload, chosen at compile time when fields is statically a
        /// TrendChartSearchField.
        /// </summary>
        IList<GP11x5Info_ZheJiang> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_ZheJiang> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ZheJiang> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_ZheJiang> GetListByDate(DateTime Date);
    }
}
