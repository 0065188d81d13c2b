/*
 * Runs three behaviour tests over every trend-chart data repository in a name-to-factory table,
 * once per name. Trend wraps one repository: it saves rows of a fixed shape through
 * IRepository.Save and reaches ToList(TrendChartSearchField) and GetTrendChartDataByTerm by
 * reflection on the repository's own service interface. The constructor clears no tables, so each
 * test keeps to its own chart ids (1–3, 10–12, 20). The third test shows that saving the same
 * chart, term and type again updates the row instead of adding one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lottery.Entity;
using Lottery.Interface;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// The trend-chart statistics repositories of issues 3, 4 and 5. They share one shape (Save,
    /// ToList(TrendChartSearchField), GetTrendChartDataByTerm, each on its own table), so every
    /// test runs once over all of them.
    /// </summary>
    public class TrendChartDataTests : IClassFixture<Database>
    {
        /// <summary>
        /// Each factory takes the interface id and returns a new repository; each key adds one run
        /// of every theory below.
        /// </summary>
        private static readonly Dictionary<string, Func<string, IRepository<TrendChartData>>> Repositories = new Dictionary<string, Func<string, IRepository<TrendChartData>>>
        {
            // issue 3: welfare and sports lotteries
            ["FCDF6J1"] = id => new FCDF6J1TrendChartDataManage(id),
            ["FCHB22X5"] = id => new FCHB22X5TrendChartDataManage(id),
            ["FCHB30X5"] = id => new FCHB30X5TrendChartDataManage(id),
            ["FCHD11X5"] = id => new FCHD11X5TrendChartDataManage(id),
            ["FCHN22X5"] = id => new FCHN22X5TrendChartDataManage(id),
            ["FCNY36X7"] = id => new FCNY36X7TrendChartDataManage(id),
            ["FCQLC"] = id => new FCQLCTrendChartDataManage(id),
            ["FCSSQ"] = id => new FCSSQTrendChartDataManage(id),
            ["FCXJ35X7"] = id => new FCXJ35X7TrendChartDataManage(id),
            ["HC1"] = id => new HC1TrendChartDataManage(id),
            ["TCDLT"] = id => new TCDLTTrendChartDataManage(id),
            ["TCFJ31X7"] = id => new TCFJ31X7TrendChartDataManage(id),
            ["TCFJ36X7"] = id => new TCFJ36X7TrendChartDataManage(id),
            ["TCJS7WS"] = id => new TCJS7WSTrendChartDataManage(id),
            ["TCP3"] = id => new TCP3TrendChartDataManage(id),
            ["TCQXC"] = id => new TCQXCTrendChartDataManage(id),
            ["TCZJ6J1"] = id => new TCZJ6J1TrendChartDataManage(id),
            // issue 4: 11-choose-5
            ["AH11X5"] = id => new AH11X5TrendChartDataManage(id),
            ["CQ11X5"] = id => new CQ11X5TrendChartDataManage(id),
            ["GD11X5"] = id => new GD11X5TrendChartDataManage(id),
            ["GZ11X5"] = id => new GZ11X5TrendChartDataManage(id),
            ["HB11X5"] = id => new HB11X5TrendChartDataManage(id),
            ["HLJ11X5"] = id => new HLJ11X5TrendChartDataManage(id),
            ["HeB11X5"] = id => new HeB11X5TrendChartDataManage(id),
            ["JL11X5"] = id => new JL11X5TrendChartDataManage(id),
            ["JS11X5"] = id => new JS11X5TrendChartDataManage(id),
            ["JX11X5"] = id => new JX11X5TrendChartDataManage(id),
            ["LN11X5"] = id => new LN11X5TrendChartDataManage(id),
            ["SC11X5"] = id => new SC11X5TrendChartDataManage(id),
            ["SD11X5"] = id => new SD11X5TrendChartDataManage(id),
            ["SH11X5"] = id => new SH11X5TrendChartDataManage(id),
            ["TJ11X5"] = id => new TJ11X5TrendChartDataManage(id),
            ["YN11X5"] = id => new YN11X5TrendChartDataManage(id),
            ["ZJ11X5"] = id => new ZJ11X5TrendChartDataManage(id),
            // issue 5: high-frequency lotteries
            ["AHK3"] = id => new AHK3TrendChartDataManage(id),
            ["HBK3"] = id => new HBK3TrendChartDataManage(id),
            ["HeBK3"] = id => new HeBK3TrendChartDataManage(id),
            ["JLK3"] = id => new JLK3TrendChartDataManage(id),
            ["JSK3"] = id => new JSK3TrendChartDataManage(id),
            ["NMGK3"] = id => new NMGK3TrendChartDataManage(id),
            ["CQKL10"] = id => new CQKL10TrendChartDataManage(id),
            ["GDKL10"] = id => new GDKL10TrendChartDataManage(id),
            ["GXKL10"] = id => new GXKL10TrendChartDataManage(id),
            ["HNKL10"] = id => new HNKL10TrendChartDataManage(id),
            ["TJKL10"] = id => new TJKL10TrendChartDataManage(id),
            ["SXKL10"] = id => new SXKL10TrendChartDataManage(id),
            ["LNKL12"] = id => new LNKL12TrendChartDataManage(id),
            ["SCKL12"] = id => new SCKL12TrendChartDataManage(id),
            ["ZJKLC"] = id => new ZJKLCTrendChartDataManage(id),
            ["SDQYH"] = id => new SDQYHTrendChartDataManage(id),
        };

        /// <summary>
        /// One-element rows feeding each theory's name parameter.
        /// </summary>
        public static IEnumerable<object[]> All => Repositories.Keys.Select(name => new object[] { name });

        public TrendChartDataTests(Database database)
        {
        }

        /// <summary>
        /// One repository called through its own I…TrendChartDataService: the classes share no
        /// interface for ToList(TrendChartSearchField) and GetTrendChartDataByTerm.
        /// </summary>
        private sealed class Trend
        {
            /// <summary>
            /// Save goes through this shared interface; the reads go through api instead.
            /// </summary>
            public readonly IRepository<TrendChartData> Service;
            private readonly Type api;

            public Trend(string name)
            {
                Service = Repositories[name](Database.InterfaceId);
                // Single requires the repository to implement exactly one interface in that
                // namespace, or the constructor throws; that interface declares the two methods
                // called by reflection.
                api = Service.GetType().GetInterfaces().Single(i => i.Namespace == "Lottery.Interface.Infrastructure.TrendChartData");
            }

            public long[] Terms(TrendChartSearchField field)
            {
                return List(field).Select(r => r.Term).ToArray();
            }

            public IList<TrendChartData> List(TrendChartSearchField field)
            {
                // The parameter types select the ToList overload taking a TrendChartSearchField;
                // an exception thrown inside arrives wrapped in TargetInvocationException.
                return (IList<TrendChartData>)api.GetMethod("ToList", new[] { typeof(TrendChartSearchField) }).Invoke(Service, new object[] { field });
            }

            public TrendChartData ByTerm(int chartId, int chartType, long term)
            {
                // Looked up by name alone, so the interface must declare a single
                // GetTrendChartDataByTerm; chartType is passed as its TrendChartType value.
                return (TrendChartData)api.GetMethod("GetTrendChartDataByTerm").Invoke(Service, new object[] { chartId, (TrendChartType)chartType, term });
            }

            public void Save(int chartId, long term, string html, int chartType = 0)
            {
                // Every row gets RecordCount 30 and the same miss arrays, so the read test can
                // compare them; LastMiss holds one empty string to check that an empty element
                // survives the round trip.
                Assert.True(Service.Save(new TrendChartData
                {
                    ChartId = chartId, Term = term, RecordCount = 30, ChartType = (TrendChartType)chartType, HtmlData = html,
                    AllMaxMiss = new[] { "1", "2" }, AllTimes = new[] { "3" }, AllAvgMiss = new[] { "4" }, LastMiss = new[] { "" }, LocalMiss = new[] { "6", "7" }
                }));
            }
        }

        [Theory]
        [MemberData(nameof(All))]
        public void GetTrendChartDataByTermReadsTheSavedRowOrNull(string name)
        {
            var trend = new Trend(name);
            // Three rows that differ in term, type or chart, so the reads below show that all
            // three are matched.
            trend.Save(1, 2015002, " <tr>2</tr> ");
            trend.Save(1, 2015003, "type 1", 1);
            trend.Save(2, 2015002, "chart 2");

            var row = trend.ByTerm(1, 0, 2015002);
            // The spaces around the saved HTML are gone on read-back.
            Assert.Equal(new object[] { 1, 2015002L, 30, (TrendChartType)0, "<tr>2</tr>" }, new object[] { row.ChartId, row.Term, row.RecordCount, row.ChartType, row.HtmlData });
            Assert.Equal(new[] { "1", "2" }, row.AllMaxMiss);
            Assert.Equal(new[] { "3" }, row.AllTimes);
            Assert.Equal(new[] { "4" }, row.AllAvgMiss);
            Assert.Equal(new[] { "" }, row.LastMiss);
            Assert.Equal(new[] { "6", "7" }, row.LocalMiss);
            // Id and Addtime come from storage, not from Save's arguments.
            Assert.True(row.Id > 0);
            Assert.NotEqual(DateTime.MinValue, row.Addtime);
            Assert.Equal("type 1", trend.ByTerm(1, 1, 2015003).HtmlData);
            // Term 2015003 exists only with type 1, and chart 3 was never saved, so both reads
            // return null.
            Assert.Null(trend.ByTerm(1, 0, 2015003));
            Assert.Null(trend.ByTerm(3, 0, 2015002));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void ToListTakesTheYearElseTheTermRangeElseTheLatestRecordsOldestFirst(string name)
        {
            var trend = new Trend(name);
            foreach (long term in new long[] { 2016001, 2014999, 2015001, 2015002, 2015003 })
            {
                // Chart 10, type 0, saved out of term order; chart 11 and a type-1 row sit beside
                // it so the filters can be seen to exclude them.
                trend.Save(10, term, "t" + term);
            }
            trend.Save(11, 2015002, "other chart");
            trend.Save(10, 2015004, "other type", 1);

            // Year comes first: the term range and Record are ignored and the three 2015 terms
            // come back oldest first.
            Assert.Equal(new long[] { 2015001, 2015002, 2015003 }, trend.Terms(new TrendChartSearchField { ChartId = 10, Year = 2015, StartTerm = 2016001, EndTerm = 2016001, Record = 1 }));
            // Without a year the inclusive range 2014999–2015002 applies, again ignoring Record.
            Assert.Equal(new long[] { 2014999, 2015001, 2015002 }, trend.Terms(new TrendChartSearchField { ChartId = 10, StartTerm = 2014999, EndTerm = 2015002, Record = 1 }));
            // With neither, Record 2 takes the two highest terms, still listed oldest first.
            Assert.Equal(new long[] { 2015003, 2016001 }, trend.Terms(new TrendChartSearchField { ChartId = 10, Record = 2 }));
            // ChartType 1 selects only the type-1 row.
            Assert.Equal(new long[] { 2015004 }, trend.Terms(new TrendChartSearchField { ChartId = 10, ChartType = (TrendChartType)1, Record = 10 }));
            // A one-term range with Record unset still yields the row.
            Assert.Equal("t2015002", trend.List(new TrendChartSearchField { ChartId = 10, StartTerm = 2015002, EndTerm = 2015002 }).Single().HtmlData);
            // An unsaved chart id yields an empty list, not null.
            Assert.Empty(trend.List(new TrendChartSearchField { ChartId = 12, Record = 10 }));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void SavingTheSameChartTermAndTypeAgainUpdatesTheRow(string name)
        {
            var trend = new Trend(name);
            trend.Save(20, 2015001, "first");
            // Same chart, term and type: the row is overwritten, so one row with the second HTML
            // remains.
            trend.Save(20, 2015001, "second");
            // A different type adds its own row instead.
            trend.Save(20, 2015001, "type 1", 1);
            Assert.Equal("second", trend.List(new TrendChartSearchField { ChartId = 20, Record = 10 }).Single().HtmlData);
            Assert.Equal("type 1", trend.List(new TrendChartSearchField { ChartId = 20, ChartType = (TrendChartType)1, Record = 10 }).Single().HtmlData);
        }
    }
}
