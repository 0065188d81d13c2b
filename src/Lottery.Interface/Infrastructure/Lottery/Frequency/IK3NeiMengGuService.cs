/*
 * Declares the repository contract for K3Info_NeiMengGu records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IK3NeiMengGuService : IRepository<K3Info_NeiMengGu>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<K3Info_NeiMengGu> ToListForTrend(long term, LotterySearchField fields);

        IList<K3Info_NeiMengGu> ToListForNextTrend(long term, LotterySearchField fields);

        IList<K3Info_NeiMengGu> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; the compiler binds by the static type of fields.
        /// </summary>
        IList<K3Info_NeiMengGu> GetListToEnd(long term, TrendChartSearchField fields);

        IList<K3Info_NeiMengGu> ToListByYear(DateTime SearchTime);

        IList<K3Info_NeiMengGu> GetListByDate(DateTime Date);
    }
}
