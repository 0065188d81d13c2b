/*
 * Holds the miss statistics of one item value for one chart at one term as plain settable fields.
 * These cover counts, the maximum, average, last and current misses, streak figures and several
 * probabilities.
 */
namespace Lottery.Entity.TrendMiss
{
    /// <summary>
    /// The miss statistics of one item value of a miss-matrix chart at one term.
    /// </summary>
    public class TrendMissDataInfo
    {
        public int Id { get; set; }

        public int ChartId { get; set; }

        /// <summary>
        /// This Term is an int, unlike the long Term of the draw records, so it can hold terms only
        /// up to 2,147,483,647.
        /// </summary>
        public int Term { get; set; }

        public string ItemValue { get; set; }

        public bool ItemSelect { get; set; }

        public int OrderBy { get; set; }

        public int RecordCount { get; set; }

        public int Times { get; set; }

        public int TimesTheory { get; set; }

        /// <summary>
        /// Cycle is a double here, while TrendMissItemInfo.Cycle is an int.
        /// </summary>
        public double Cycle { get; set; }

        public int MaxMiss { get; set; }

        public double AvgMiss { get; set; }

        public int LastMiss { get; set; }

        public int LocalMiss { get; set; }

        public int LastMaxMiss { get; set; }

        public int ContinuousTimes { get; set; }

        public int ContinuousLocalTimes { get; set; }

        public int ContinuousMaxTimes { get; set; }

        public int ContinuousLocalMiss { get; set; }

        public int ContinuousMaxMiss { get; set; }

        public double ContinuousLocalProbability { get; set; }

        public double ContinuousProbability { get; set; }

        public double Probability { get; set; }

        public double AppearingProbability { get; set; }

        public double InvestmentValue { get; set; }

        public double CoveringProbability { get; set; }
    }
}
