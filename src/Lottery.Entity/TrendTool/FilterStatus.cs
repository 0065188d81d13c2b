namespace Lottery.Entity.TrendTool
{
    /// <summary>
    /// The status of a trend tool; stored as its number.
    /// </summary>
    public enum FilterStatus
    {
    }
}
