/*
 * Declares the repository contract for KL12Info_SiChuan records, adding an open-code lookup, a
 * top-list query, and term-, year- and date-based list queries to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IKL12SiChuanService : IRepository<KL12Info_SiChuan>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        /// <summary>
        /// Takes only search fields and no term, unlike the term-bounded list queries below.
        /// </summary>
        IList<KL12Info_SiChuan> GetTopListDesc(LotterySearchField fields);

        IList<KL12Info_SiChuan> ToListForTrend(long term, LotterySearchField fields);

        IList<KL12Info_SiChuan> ToListForNextTrend(long term, LotterySearchField fields);

        IList<KL12Info_SiChuan> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above, bound from the declared type of fields.
        /// </summary>
        IList<KL12Info_SiChuan> GetListToEnd(long term, TrendChartSearchField fields);

        IList<KL12Info_SiChuan> ToListByYear(DateTime SearchTime);

        IList<KL12Info_SiChuan> GetListByDate(DateTime Date);
    }
}
