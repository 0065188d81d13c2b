namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// The class that computes a chart item; stored as its number.
    /// </summary>
    public enum ChartItemClassName
    {
    }
}
