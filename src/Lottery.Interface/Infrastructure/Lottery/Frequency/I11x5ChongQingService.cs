/*
 * Repository of ChongQing 11x5 draws that adds the latest-draw read for catching, lists around a
 * term and a year's draws.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5ChongQingService : IRepository<GP11x5Info_ChongQing>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_ChongQing> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ChongQing> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// This overload differs from the one above only in its filter type, so a bare null filter
        /// matches both and does not compile unless it is cast.
        /// </summary>
        IList<GP11x5Info_ChongQing> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_ChongQing> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_ChongQing> ToListByYear(DateTime SearchTime);
    }
}
