using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery
{
    /// <summary>
    /// One draw of the welfare Haocai 1: a single number, with the trial and machine numbers.
    /// </summary>
    public class HC1Info
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public string ShiJiHao { get; set; }

        public string KaiJiHao { get; set; }

        public string Detail { get; set; }

        public DateTime Addtime { get; set; }
    }
}
