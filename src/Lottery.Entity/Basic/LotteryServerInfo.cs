namespace Lottery.Entity.Basic
{
    /// <summary>
    /// The assignment of a lottery (Cid) to a server (Sid).
    /// </summary>
    public class LotteryServerInfo
    {
        public int Id { get; set; }

        public int Cid { get; set; }

        public int Sid { get; set; }
    }
}
