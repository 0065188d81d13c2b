namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// The status of a trend chart; stored as its number.
    /// </summary>
    public enum TrendChartStatus
    {
    }
}
