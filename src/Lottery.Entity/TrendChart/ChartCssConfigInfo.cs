/*
 * Plain data for one CSS entry of a trend chart item. An entry points to its parent through
 * ParentId, and a parent's ChildList holds its children; this class neither builds nor checks
 * those links.
 */
using System.Collections.Generic;

namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// The CSS of a trend chart item: a top-level entry (ParentId 0) holds its children, one per number range.
    /// </summary>
    public class ChartCssConfigInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int FuntionTypeCss { get; set; }

        public int ParentId { get; set; }

        /// <summary>
        /// With endNum, bounds the number range a child entry styles; nothing here checks that
        /// startNum is not above endNum.
        /// </summary>
        public int startNum { get; set; }

        public int endNum { get; set; }

        public string MissCssName { get; set; }

        public string NumberCssName { get; set; }

        public string DataAnalysisCssName { get; set; }

        public string DataAnalysisImgName { get; set; }

        public string LineColor { get; set; }

        public string Extend1 { get; set; }

        public string Extend2 { get; set; }

        public string Extend3 { get; set; }

        public string Extend4 { get; set; }

        public string Extend5 { get; set; }

        public string Descript { get; set; }

        public List<ChartCssConfigInfo> ChildList { get; set; }
    }
}
