using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency.BaseInfo
{
    /// <summary>
    /// One draw of an 11-from-5 lottery: five numbers from 1 to 11. The draws of every region share
    /// these columns.
    /// </summary>
    public class GP11x5Info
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
