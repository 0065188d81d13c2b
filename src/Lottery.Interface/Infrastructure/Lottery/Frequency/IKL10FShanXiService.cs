/*
 * Declares the repository contract for KL10FInfo_ShanXi records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKL10FShanXiService : IRepository<KL10FInfo_ShanXi>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<KL10FInfo_ShanXi> ToListForTrend(long term, LotterySearchField fields);

        IList<KL10FInfo_ShanXi> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KL10FInfo_ShanXi> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the fields argument's static type.
        /// </summary>
        IList<KL10FInfo_ShanXi> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KL10FInfo_ShanXi> ToListByYear(DateTime SearchTime);

        IList<KL10FInfo_ShanXi> GetListByDate(DateTime Date);
    }
}
