namespace Lottery.Entity.TrendTool
{
    /// <summary>
    /// The kind of code a trend tool filters; stored as its number.
    /// </summary>
    public enum FilterCodeType
    {
    }
}
