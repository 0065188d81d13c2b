namespace Lottery.Entity
{
    /// <summary>
    /// What a trend chart asks of the draws or of its statistics: one chart, and the draws of a
    /// year, of a term range, or the latest Record of them.
    /// </summary>
    public class TrendChartSearchField
    {
        public int ChartId { get; set; }

        public TrendChartType ChartType { get; set; }

        public int Record { get; set; }

        public long StartTerm { get; set; }

        public long EndTerm { get; set; }

        public int Year { get; set; }

        public int NumRepeat { get; set; }

        public int Week { get; set; }

        public int TopSize { get; set; }
    }
}
