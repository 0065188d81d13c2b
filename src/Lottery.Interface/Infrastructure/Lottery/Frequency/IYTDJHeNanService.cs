/*
 * Declares the repository contract for YTDJInfo_HeNan records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IYTDJHeNanService : IRepository<YTDJInfo_HeNan>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<YTDJInfo_HeNan> ToListForTrend(long term, LotterySearchField fields);

        IList<YTDJInfo_HeNan> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the fields argument's static type.
        /// </summary>
        IList<YTDJInfo_HeNan> GetListToEnd(long term, TrendChartSearchField fields);

        IList<YTDJInfo_HeNan> ToListForNextTrend(long term, LotterySearchField fields);

        IList<YTDJInfo_HeNan> ToListByYear(DateTime SearchTime);

        IList<YTDJInfo_HeNan> GetListByDate(DateTime Date);
    }
}
