/*
 * Repository contract for TrendTypeInfo records, adding no members beyond IRepository.
 */
using Lottery.Entity.TrendChart;

namespace Lottery.Interface.Infrastructure.TrendChart
{
    public interface ITrendTypeService : IRepository<TrendTypeInfo>
    {
    }
}
