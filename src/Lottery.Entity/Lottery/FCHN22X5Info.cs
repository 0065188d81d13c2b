/*
 * A plain data holder for one draw of five numbers, with its term, open time and detail text.
 */
using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery
{
    /// <summary>
    /// One draw of the welfare HN 22 pick 5: five numbers.
    /// </summary>
    public class FCHN22X5Info
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        public int OpenCode4 { get; set; }

        public int OpenCode5 { get; set; }

        /// <summary>
        /// This list and the five columns are set separately; neither updates the other.
        /// </summary>
        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public string Detail { get; set; }

        public DateTime Addtime { get; set; }
    }
}
