/*
 * Declares the repository contract for GP11x5Info_TianJin records, adding an open-code lookup plus
 * term-based and yearly list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5TianJinService : IRepository<GP11x5Info_TianJin>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_TianJin> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_TianJin> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Second GetListToEnd overload; which one runs depends on the static type of the fields
        /// argument.
        /// </summary>
        IList<GP11x5Info_TianJin> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_TianJin> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_TianJin> ToListByYear(DateTime SearchTime);
    }
}
