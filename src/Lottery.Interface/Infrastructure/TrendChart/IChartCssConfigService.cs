/*
 * Repository contract for ChartCssConfigInfo records, adding no members beyond IRepository.
 */
using Lottery.Entity.TrendChart;

namespace Lottery.Interface.Infrastructure.TrendChart
{
    public interface IChartCssConfigService : IRepository<ChartCssConfigInfo>
    {
    }
}
