/*
 * Declares the TCDLTInfo repository contract, adding list queries keyed by a term number, with
 * GetListToEnd overloaded for TrendChartSearchField and LotterySearchField filters.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface ITCDLTService : IRepository<TCDLTInfo>
    {
        IList<TCDLTInfo> ToListForTrend(long term, LotterySearchField fields);

        IList<TCDLTInfo> ToListForNextTrend(long term, LotterySearchField fields);

        IList<TCDLTInfo> GetListToEnd(long term, TrendChartSearchField fields);

        IList<TCDLTInfo> GetListToEnd(long term, LotterySearchField fields);
    }
}
