/*
 * Declares the repository contract for GP11x5Info_ShanDong records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5ShanDongService : IRepository<GP11x5Info_ShanDong>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_ShanDong> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ShanDong> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; the compiler binds by the static type of the fields
        /// argument.
        /// </summary>
        IList<GP11x5Info_ShanDong> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_ShanDong> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ShanDong> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_ShanDong> GetListByDate(DateTime Date);
    }
}
