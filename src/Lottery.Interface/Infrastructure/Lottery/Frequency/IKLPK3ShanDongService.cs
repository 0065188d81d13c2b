/*
 * Declares the repository contract for KLPK3Info_ShanDong records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKLPK3ShanDongService : IRepository<KLPK3Info_ShanDong>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<KLPK3Info_ShanDong> ToListForTrend(long term, LotterySearchField fields);

        IList<KLPK3Info_ShanDong> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; the compiler picks by the static type of fields.
        /// </summary>
        IList<KLPK3Info_ShanDong> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KLPK3Info_ShanDong> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KLPK3Info_ShanDong> ToListByYear(DateTime SearchTime);

        IList<KLPK3Info_ShanDong> GetListByDate(DateTime Date);
    }
}
