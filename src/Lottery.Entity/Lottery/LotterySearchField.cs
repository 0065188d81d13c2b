namespace Lottery.Entity.Lottery.LotterySearchField
{
    /// <summary>
    /// The filter of the draw series that trend charts read.
    /// </summary>
    public class LotterySearchField
    {
        public int NumRepeat { get; set; }

        public int Week { get; set; }

        public int TopSize { get; set; }
    }
}
