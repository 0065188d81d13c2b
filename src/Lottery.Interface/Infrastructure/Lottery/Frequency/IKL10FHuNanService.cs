/*
 * Declares the repository contract for KL10FInfo_HuNan records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKL10FHuNanService : IRepository<KL10FInfo_HuNan>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<KL10FInfo_HuNan> ToListForTrend(long term, LotterySearchField fields);

        IList<KL10FInfo_HuNan> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KL10FInfo_HuNan> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the fields argument's static type.
        /// </summary>
        IList<KL10FInfo_HuNan> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KL10FInfo_HuNan> ToListByYear(DateTime SearchTime);

        IList<KL10FInfo_HuNan> GetListByDate(DateTime Date);
    }
}
