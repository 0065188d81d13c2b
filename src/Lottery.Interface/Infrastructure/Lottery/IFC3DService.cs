/*
 * Declares the repository contract for FC3DInfo records, adding list queries keyed by a term
 * number and search fields, plus a maximum-term lookup returning an int.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFC3DService : IRepository<FC3DInfo>
    {
        IList<FC3DInfo> ToListForTrend(long term, LotterySearchField fields);

        IList<FC3DInfo> GetListToEnd(long term, LotterySearchField fields);

        IList<FC3DInfo> GetListToEnd(long term, TrendChartSearchField fields);

        int GetMaxTerm();
    }
}
