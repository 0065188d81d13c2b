namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// A type of trend chart and its path.
    /// </summary>
    public class TrendTypeInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }
    }
}
