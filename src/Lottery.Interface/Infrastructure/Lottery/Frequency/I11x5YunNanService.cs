/*
 * Declares the repository contract for GP11x5Info_YunNan records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5YunNanService : IRepository<GP11x5Info_YunNan>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_YunNan> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_YunNan> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; the compiler chooses by the fields argument's declared
        /// type.
        /// </summary>
        IList<GP11x5Info_YunNan> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_YunNan> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_YunNan> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_YunNan> GetListByDate(DateTime Date);
    }
}
