/*
 * Declares the repository contract for K3Info_HuBei records, adding an open-code lookup and term-,
 * year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IK3HuBeiService : IRepository<K3Info_HuBei>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<K3Info_HuBei> ToListForTrend(long term, LotterySearchField fields);

        IList<K3Info_HuBei> ToListForNextTrend(long term, LotterySearchField fields);

        IList<K3Info_HuBei> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the static type of fields.
        /// </summary>
        IList<K3Info_HuBei> GetListToEnd(long term, TrendChartSearchField fields);

        IList<K3Info_HuBei> ToListByYear(DateTime SearchTime);

        IList<K3Info_HuBei> GetListByDate(DateTime Date);
    }
}
