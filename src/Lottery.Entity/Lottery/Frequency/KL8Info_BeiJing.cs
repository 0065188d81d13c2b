/*
 * Stores one BeiJing happy-eight draw as a flat record with twenty-one int columns, a list of the
 * numbers and two times. Term is a long and Id an int. No member has logic, so the record holds
 * exactly what a reader or writer puts in it.
 */
using System;
using System.Collections.Generic;

namespace Lottery.Entity.Lottery.Frequency
{
    /// <summary>
    /// One draw of the BeiJing happy-eight lottery: twenty numbers and the flying ball.
    /// </summary>
    public class KL8Info_BeiJing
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

        public int OpenCode11 { get; set; }

        public int OpenCode12 { get; set; }

        public int OpenCode13 { get; set; }

        public int OpenCode14 { get; set; }

        public int OpenCode15 { get; set; }

        public int OpenCode16 { get; set; }

        public int OpenCode17 { get; set; }

        public int OpenCode18 { get; set; }

        public int OpenCode19 { get; set; }

        public int OpenCode20 { get; set; }

        /// <summary>
        /// The summary names twenty numbers plus the flying ball, and there are twenty-one int
        /// columns to hold them.
        /// </summary>
        public int OpenCode21 { get; set; }

        /// <summary>
        /// This class does not fill the list from the columns or the columns from the list, and a
        /// new instance has it null.
        /// </summary>
        public IList<int> OpenCode { get; set; }

        public DateTime OpenTime { get; set; }

        public DateTime Addtime { get; set; }
    }
}
