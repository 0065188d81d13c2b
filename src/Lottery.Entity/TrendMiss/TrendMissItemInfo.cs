/*
 * Describes the item set of a miss-matrix chart. It holds a single cycle and per-item cycles, the
 * value range and item count, the item labels, SplitNumberOfDX, an index range, and the function
 * and computing class as enums.
 */
using Lottery.Entity.TrendChart;

namespace Lottery.Entity.TrendMiss
{
    /// <summary>
    /// The item of a miss-matrix chart; ItemCycle and ItemString are stored comma-joined.
    /// </summary>
    public class TrendMissItemInfo
    {
        public int Id { get; set; }

        public int ChartId { get; set; }

        public int Cycle { get; set; }

        /// <summary>
        /// These per-item strings sit beside the single int Cycle, and nothing here ties their
        /// length to ItemCount.
        /// </summary>
        public string[] ItemCycle { get; set; }

        public int ItemMinValue { get; set; }

        public int ItemMaxValue { get; set; }

        public int ItemCount { get; set; }

        public string[] ItemString { get; set; }

        public int SplitNumberOfDX { get; set; }

        public int IndexStart { get; set; }

        public int IndexEnd { get; set; }

        public MissItemType FuntionType { get; set; }

        public ChartItemClassName ClassName { get; set; }
    }
}
