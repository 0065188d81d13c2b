/*
 * Declares the FCSSQInfo repository contract, adding list queries keyed by a term number, with
 * GetListToEnd overloaded for TrendChartSearchField and LotterySearchField filters.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCSSQService : IRepository<FCSSQInfo>
    {
        IList<FCSSQInfo> ToListForTrend(long term, LotterySearchField fields);

        IList<FCSSQInfo> ToListForNextTrend(long term, LotterySearchField fields);

        IList<FCSSQInfo> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCSSQInfo> GetListToEnd(long term, LotterySearchField fields);
    }
}
