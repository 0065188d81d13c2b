using System;

namespace Lottery.Entity.Basic
{
    /// <summary>
    /// A lottery: Id and Cid both hold its lottery id.
    /// </summary>
    public class LotteryInfo
    {
        public int Id { get; set; }

        public int Cid { get; set; }

        public string Term { get; set; }

        public string Name { get; set; }

        public int Aid { get; set; }

        public bool Frequency { get; set; }

        public bool Status { get; set; }

        public int OrderBy { get; set; }

        public DateTime Addtime { get; set; }
    }
}
