/*
 * Describes one column group of a trend chart: its chart kind and computing class, the value range
 * and count of its items, their labels, an index range, whether a line is drawn, its function, its
 * CSS id and its sort order.
 */
using Lottery.Entity;

namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// One item (column group) of a trend chart; ItemString is stored comma-joined.
    /// </summary>
    public class TrendChartItemInfo
    {
        public int Id { get; set; }

        public int ChartId { get; set; }

        public TrendChartType ChartType { get; set; }

        public ChartItemClassName ClassName { get; set; }

        public string ChartItemName { get; set; }

        public int Cycle { get; set; }

        public int ItemMinValue { get; set; }

        /// <summary>
        /// Nothing in this class checks ItemMinValue against ItemMaxValue or against ItemCount, so
        /// the code that sets them must keep them consistent.
        /// </summary>
        public int ItemMaxValue { get; set; }

        public int SplitNumberOfDX { get; set; }

        public int ItemCount { get; set; }

        public string[] ItemString { get; set; }

        public int IndexStart { get; set; }

        public int IndexEnd { get; set; }

        public bool DrawLine { get; set; }

        public ChartItemType FuntionType { get; set; }

        public int ChartCssId { get; set; }

        public int OrderBy { get; set; }
    }
}
