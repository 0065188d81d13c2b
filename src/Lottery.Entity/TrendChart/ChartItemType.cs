namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// The function of a chart item; stored as its number.
    /// </summary>
    public enum ChartItemType
    {
    }
}
