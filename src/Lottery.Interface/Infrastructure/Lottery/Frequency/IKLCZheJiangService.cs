/*
 * Declares the repository contract for KLCInfo_ZheJiang records, adding an open-code lookup, a
 * top-list query, and term-, year- and date-based list queries to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKLCZheJiangService : IRepository<KLCInfo_ZheJiang>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        /// <summary>
        /// Takes only search fields and no term, unlike the term-bounded list queries after it.
        /// </summary>
        IList<KLCInfo_ZheJiang> GetTopListDesc(LotterySearchField fields);

        IList<KLCInfo_ZheJiang> ToListForTrend(long term, LotterySearchField fields);

        IList<KLCInfo_ZheJiang> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; the compiler picks by the static type of fields.
        /// </summary>
        IList<KLCInfo_ZheJiang> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KLCInfo_ZheJiang> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KLCInfo_ZheJiang> ToListByYear(DateTime SearchTime);

        IList<KLCInfo_ZheJiang> GetListByDate(DateTime Date);
    }
}
