/*
 * Repository contract for trend miss data, adding a bulk save that reports success and a list
 * lookup by chart and term.
 */
using System.Collections.Generic;
using Lottery.Entity.TrendMiss;

namespace Lottery.Interface.Infrastructure.TrendMiss
{
    public interface ITrendMissDataService : IRepository<TrendMissDataInfo>
    {
        bool BatchSave(IList<TrendMissDataInfo> list);

        IList<TrendMissDataInfo> GetMissDataList(int charid, long term);
    }
}
