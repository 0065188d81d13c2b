/*
 * Declares the repository contract for QYHInfo_ShanDong records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IQYHShanDongService : IRepository<QYHInfo_ShanDong>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<QYHInfo_ShanDong> ToListForTrend(long term, LotterySearchField fields);

        IList<QYHInfo_ShanDong> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the fields argument's static type.
        /// </summary>
        IList<QYHInfo_ShanDong> GetListToEnd(long term, TrendChartSearchField fields);

        IList<QYHInfo_ShanDong> ToListForNextTrend(long term, LotterySearchField fields);

        IList<QYHInfo_ShanDong> ToListByYear(DateTime SearchTime);

        IList<QYHInfo_ShanDong> GetListByDate(DateTime Date);
    }
}
