using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency
{
    /// <summary>
    /// One draw of the BeiJing PK10 racing lottery: the ten cars in finishing order.
    /// </summary>
    public class GPpk10Info_BeiJing
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        public int OpenCode4 { get; set; }

        public int OpenCode5 { get; set; }

        public int OpenCode6 { get; set; }

        public int OpenCode7 { get; set; }

        public int OpenCode8 { get; set; }

        public int OpenCode9 { get; set; }

        public int OpenCode10 { get; set; }

        /// <summary>
        /// The ten cars in column order.
        /// </summary>
        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
