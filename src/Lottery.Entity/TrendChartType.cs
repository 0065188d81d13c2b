namespace Lottery.Entity
{
    /// <summary>
    /// The kind of a trend chart; stored as its number.
    /// </summary>
    public enum TrendChartType
    {
    }
}
