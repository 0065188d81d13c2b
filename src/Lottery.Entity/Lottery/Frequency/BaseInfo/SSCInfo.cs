using System;

namespace Lottery.Entity.Lottery.Frequency.BaseInfo
{
    /// <summary>
    /// One draw of a time-lottery (SSC): five digits. The draws of every region share these
    /// columns.
    /// </summary>
    public class SSCInfo
    {
        public int Id { get; set; }

        public long Term { get; set; }

        public int OpenCode1 { get; set; }

        public int OpenCode2 { get; set; }

        public int OpenCode3 { get; set; }

        public int OpenCode4 { get; set; }

        public int OpenCode5 { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
