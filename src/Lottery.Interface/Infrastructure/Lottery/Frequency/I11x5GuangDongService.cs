/*
 * Repository of GuangDong 11x5 draws that adds the latest-draw read for catching, lists around a
 * term, and a year's or a single date's draws.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5GuangDongService : IRepository<GP11x5Info_GuangDong>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_GuangDong> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_GuangDong> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// This overload differs from the one above only in its filter type, so a bare null filter
        /// matches both and does not compile unless it is cast.
        /// </summary>
        IList<GP11x5Info_GuangDong> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_GuangDong> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_GuangDong> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_GuangDong> GetListByDate(DateTime Date);
    }
}
