/*
 * Declares the TCP3Info repository contract, adding term-keyed list queries and a paged, ordered
 * listing.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface ITCP3Service : IRepository<TCP3Info>
    {
        IList<TCP3Info> ToListForTrend(long term, LotterySearchField fields);

        IList<TCP3Info> ToListForNextTrend(long term, LotterySearchField fields);

        IList<TCP3Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<TCP3Info> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Returns one page of rows and reports the total through recordCount; Order defaults to
        /// "ASC" when the caller omits it.
        /// </summary>
        IList<TCP3Info> GetTopListByOrder(TCP3Info entity, int pageSize, int pageIndex, out int recordCount, string Order = "ASC");
    }
}
