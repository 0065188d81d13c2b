using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery
{
    /// <summary>
    /// One draw of the sports Pailie 3 and 5: five digits, with the trial and machine numbers.
    /// </summary>
    public class TCP3Info
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        public int OpenCode4 { get; set; }

        public int OpenCode5 { get; set; }

        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public string ShiJiHao { get; set; }

        public string KaiJiHao { get; set; }

        public string Detail { get; set; }

        public DateTime Addtime { get; set; }
    }
}
