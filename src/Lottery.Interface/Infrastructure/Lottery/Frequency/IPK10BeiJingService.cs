/*
 * Declares the repository contract for GPpk10Info_BeiJing records: an open-code lookup plus a
 * term-based trend list and yearly and per-date lists on top of IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    /// <summary>
    /// Has no GetListToEnd or next-trend query, unlike most sibling contracts.
    /// </summary>
    public interface IPK10BeiJingService : IRepository<GPpk10Info_BeiJing>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GPpk10Info_BeiJing> ToListForTrend(long term, LotterySearchField fields);

        IList<GPpk10Info_BeiJing> ToListByYear(DateTime SearchTime);

        IList<GPpk10Info_BeiJing> GetListByDate(DateTime Date);
    }
}
