namespace Lottery.Entity.TrendTool
{
    /// <summary>
    /// The filter function of a trend tool; stored as its number.
    /// </summary>
    public enum FilterType
    {
    }
}
