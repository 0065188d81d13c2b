namespace Lottery.Entity.TrendMiss
{
    /// <summary>
    /// The function of a miss-matrix item; stored as its number.
    /// </summary>
    public enum MissItemType
    {
    }
}
