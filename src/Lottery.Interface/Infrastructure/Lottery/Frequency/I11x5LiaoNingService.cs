/*
 * Declares the repository contract for GP11x5Info_LiaoNing records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5LiaoNingService : IRepository<GP11x5Info_LiaoNing>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_LiaoNing> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_LiaoNing> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overload resolution between the two GetListToEnd methods happens at compile time, keyed
        /// on the declared type of fields.
        /// </summary>
        IList<GP11x5Info_LiaoNing> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_LiaoNing> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_LiaoNing> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_LiaoNing> GetListByDate(DateTime Date);
    }
}
