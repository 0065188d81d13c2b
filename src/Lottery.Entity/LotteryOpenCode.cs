using System;

namespace Lottery.Entity
{
    /// <summary>
    /// The latest draw of a lottery as a catcher of open codes reads it: its term and times.
    /// </summary>
    public class LotteryOpenCode
    {
        public long Term { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
