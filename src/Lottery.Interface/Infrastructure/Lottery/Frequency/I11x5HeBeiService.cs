/*
 * Repository of HeBei 11x5 draws that adds the latest-draw read for catching, lists around a term,
 * and a year's or a single date's draws.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5HeBeiService : IRepository<GP11x5Info_HeBei>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_HeBei> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_HeBei> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// This overload differs from the one above only in its filter type, so a bare null filter
        /// matches both and does not compile unless it is cast.
        /// </summary>
        IList<GP11x5Info_HeBei> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_HeBei> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_HeBei> ToListByYear(DateTime SearchTime);

        IList<GP11x5Info_HeBei> GetListByDate(DateTime Date);
    }
}
