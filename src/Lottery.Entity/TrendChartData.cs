/*
 * Holds one chart's computed statistics at one term. It stores five per-item string arrays, a
 * record count, the rendered HTML and the chart kind, all as plain settable fields.
 */
using System;

namespace Lottery.Entity
{
    /// <summary>
    /// One chart's statistics for one draw: the arrays are stored '|'-joined.
    /// </summary>
    public class TrendChartData
    {
        public int Id { get; set; }

        public int ChartId { get; set; }

        public long Term { get; set; }

        public int RecordCount { get; set; }

        public string[] AllMaxMiss { get; set; }

        public string[] AllTimes { get; set; }

        public string[] AllAvgMiss { get; set; }

        public string[] LastMiss { get; set; }

        public string[] LocalMiss { get; set; }

        public string HtmlData { get; set; }

        public TrendChartType ChartType { get; set; }

        public DateTime Addtime { get; set; }
    }
}
