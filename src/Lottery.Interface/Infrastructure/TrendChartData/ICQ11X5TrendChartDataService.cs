/*
 * Declares a repository over Entity.TrendChartData that adds a filtered list query and a lookup by
 * chart id, chart type and term.
 */
using System.Collections.Generic;
using Lottery.Entity;

namespace Lottery.Interface.Infrastructure.TrendChartData
{
    public interface ICQ11X5TrendChartDataService : IRepository<Entity.TrendChartData>
    {
        IList<Entity.TrendChartData> ToList(TrendChartSearchField entity);

        Entity.TrendChartData GetTrendChartDataByTerm(int chartId, TrendChartType chartType, long term);
    }
}
