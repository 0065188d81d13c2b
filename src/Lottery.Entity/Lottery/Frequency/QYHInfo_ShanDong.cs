using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency
{
    /// <summary>
    /// One draw of the ShanDong QYH lottery: five numbers.
    /// </summary>
    public class QYHInfo_ShanDong
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        public int OpenCode4 { get; set; }

        public int OpenCode5 { get; set; }

        /// <summary>
        /// The five numbers in column order.
        /// </summary>
        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
