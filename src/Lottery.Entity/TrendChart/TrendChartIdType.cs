namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// The kind of id a trend chart is reached by; stored as its number.
    /// </summary>
    public enum TrendChartIdType
    {
    }
}
