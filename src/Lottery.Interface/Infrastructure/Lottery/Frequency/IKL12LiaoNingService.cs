/*
 * Declares the repository contract for KL12Info_LiaoNing records, adding an open-code lookup, a
 * top-list query, and term-, year- and date-based list queries to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKL12LiaoNingService : IRepository<KL12Info_LiaoNing>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        /// <summary>
        /// Takes only search fields and no term, unlike the term-bounded list queries below.
        /// </summary>
        IList<KL12Info_LiaoNing> GetTopListDesc(LotterySearchField fields);

        IList<KL12Info_LiaoNing> ToListForTrend(long term, LotterySearchField fields);

        IList<KL12Info_LiaoNing> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KL12Info_LiaoNing> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above, bound at compile time from the declared type of
        /// fields.
        /// </summary>
        IList<KL12Info_LiaoNing> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KL12Info_LiaoNing> ToListByYear(DateTime SearchTime);

        IList<KL12Info_LiaoNing> GetListByDate(DateTime Date);
    }
}
