/*
 * Repository contract for TrendChartInfo, adding an entity-based Get, an update over an id range
 * from startId to endId, and a per-chart list capped at topSize.
 */
using System.Collections.Generic;
using Lottery.Entity.TrendChart;

namespace Lottery.Interface.Infrastructure.TrendChart
{
    public interface ITrendChartService : IRepository<TrendChartInfo>
    {
        TrendChartInfo Get(TrendChartInfo entity);

        void UpdateTrendSmart(int startId, int endId);

        IList<TrendChartInfo> GetTrendSmartList(int chartId, int topSize);
    }
}
