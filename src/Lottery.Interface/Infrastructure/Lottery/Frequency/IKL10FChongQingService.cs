/*
 * Declares the repository contract for KL10FInfo_ChongQing records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKL10FChongQingService : IRepository<KL10FInfo_ChongQing>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<KL10FInfo_ChongQing> ToListForTrend(long term, LotterySearchField fields);

        IList<KL10FInfo_ChongQing> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KL10FInfo_ChongQing> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; which one is called depends on the declared type of
        /// fields.
        /// </summary>
        IList<KL10FInfo_ChongQing> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KL10FInfo_ChongQing> ToListByYear(DateTime SearchTime);

        IList<KL10FInfo_ChongQing> GetListByDate(DateTime Date);
    }
}
