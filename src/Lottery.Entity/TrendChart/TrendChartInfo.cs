/*
 * Describes one trend chart as a flat record. It holds the lottery (Cid) and chart type (Tid) the
 * chart belongs to, its status and sort order, its URL and id kind, the page head texts, a
 * direction and a template id.
 */
namespace Lottery.Entity.TrendChart
{
    /// <summary>
    /// A trend chart: its lottery (Cid), type (Tid), page and template.
    /// </summary>
    public class TrendChartInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int Cid { get; set; }

        public int Tid { get; set; }

        public TrendChartStatus Status { get; set; }

        public int OrderBy { get; set; }

        public string Url { get; set; }

        public TrendChartIdType Type { get; set; }

        public string hTitle { get; set; }

        public string hKeywords { get; set; }

        public string hDescription { get; set; }

        public int Direction { get; set; }

        public int TemplateId { get; set; }
    }
}
