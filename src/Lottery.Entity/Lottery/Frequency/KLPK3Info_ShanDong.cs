using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency
{
    /// <summary>
    /// One draw of the ShanDong happy poker 3 (KLPK3): three cards.
    /// </summary>
    public class KLPK3Info_ShanDong
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        /// <summary>
        /// The three cards in column order.
        /// </summary>
        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
