/*
 * Declares the repository contract for K3Info_JiLin records, adding an open-code lookup and term-,
 * year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IK3JiLinService : IRepository<K3Info_JiLin>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<K3Info_JiLin> ToListForTrend(long term, LotterySearchField fields);

        IList<K3Info_JiLin> ToListForNextTrend(long term, LotterySearchField fields);

        IList<K3Info_JiLin> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the static type of fields.
        /// </summary>
        IList<K3Info_JiLin> GetListToEnd(long term, TrendChartSearchField fields);

        IList<K3Info_JiLin> ToListByYear(DateTime SearchTime);

        IList<K3Info_JiLin> GetListByDate(DateTime Date);
    }
}
