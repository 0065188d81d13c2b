/*
 * Repository contract for trend miss items, adding a lookup by chart id.
 */
using Lottery.Entity.TrendMiss;

namespace Lottery.Interface.Infrastructure.TrendMiss
{
    public interface ITrendMissItemService : IRepository<TrendMissItemInfo>
    {
        TrendMissItemInfo GetMissEntity(int chartId);
    }
}
