using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency
{
    /// <summary>
    /// One draw of the HuNan lucky racing lottery (XYSC): three numbers.
    /// </summary>
    public class XYSCInfo_HuNan
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        /// <summary>
        /// The three numbers in column order.
        /// </summary>
        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
