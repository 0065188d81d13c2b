using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency.BaseInfo
{
    /// <summary>
    /// One draw of a quick-three (K3) lottery: three dice. The draws of every region share these
    /// columns.
    /// </summary>
    public class K3Info
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
