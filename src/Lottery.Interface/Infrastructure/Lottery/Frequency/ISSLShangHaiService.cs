/*
 * Declares the repository contract for SSLInfo_ShangHai records: an open-code lookup plus a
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
    public interface ISSLShangHaiService : IRepository<SSLInfo_ShangHai>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<SSLInfo_ShangHai> ToListForTrend(long term, LotterySearchField fields);

        IList<SSLInfo_ShangHai> ToListByYear(DateTime SearchTime);

        IList<SSLInfo_ShangHai> GetListByDate(DateTime Date);
    }
}
