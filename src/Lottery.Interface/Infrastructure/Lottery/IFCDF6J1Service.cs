/*
 * Declares the repository contract for FCDF6J1Info records, extending IRepository with list
 * queries that each take a term number and a search-field object.
 */
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery
{
    public interface IFCDF6J1Service : IRepository<FCDF6J1Info>
    {
        IList<FCDF6J1Info> ToListForTrend(long term, LotterySearchField fields);

        /// <summary>
        /// Overloaded by search-field type; the argument's static type selects the overload at
        /// compile time.
        /// </summary>
        IList<FCDF6J1Info> GetListToEnd(long term, LotterySearchField fields);

        IList<FCDF6J1Info> GetListToEnd(long term, TrendChartSearchField fields);

        IList<FCDF6J1Info> ToListForNextTrend(long term, LotterySearchField fields);

        FCDF6J1Info GetMaxTermInfo();
    }
}
