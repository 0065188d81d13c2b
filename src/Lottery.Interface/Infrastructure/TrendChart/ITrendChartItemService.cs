/*
 * Repository contract for TrendChartItemInfo, plus a bulk delete keyed by chart id.
 */
using Lottery.Entity.TrendChart;

namespace Lottery.Interface.Infrastructure.TrendChart
{
    public interface ITrendChartItemService : IRepository<TrendChartItemInfo>
    {
        bool DeleteList(int chartId);
    }
}
