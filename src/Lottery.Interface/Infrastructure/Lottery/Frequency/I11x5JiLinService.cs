/*
 * Declares the repository contract for GP11x5Info_JiLin records, layering an open-code lookup and
 * term-, year- and date-driven list queries over the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5JiLinService : IRepository<GP11x5Info_JiLin>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_JiLin> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_JiLin> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; the fields argument's static type decides which one
        /// the compiler binds.
        /// </summary>
        IList<GP11x5Info_JiLin> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_JiLin> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_JiLin> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_JiLin> GetListByDate(DateTime Date);
    }
}
