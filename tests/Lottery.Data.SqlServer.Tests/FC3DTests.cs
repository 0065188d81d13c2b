/*
 * Checks the FC3D draw repository and the trend-chart statistics repository against the fixture
 * database. Each FC3DTests instance saves the same five draws, relying on a save of an existing
 * term to update it, so every test sees terms 2015001 to 2016001. Tests that add draws use terms
 * from 2017 onward, and checks that list every draw drop terms at or above 2017000.
 * FC3DTrendChartDataTests saves statistics rows per chart and term and reads them back by term,
 * year, term range and record count.
 */
using System;
using System.Linq;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery;
using Lottery.Interface.Infrastructure.TrendChartData;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    public class FC3DTests : IClassFixture<Database>
    {
        private readonly IFC3DService service = new FC3DManage(Database.InterfaceId);

        // Saved again before every test: a save of a saved term updates it, so the set stays the same.
        public FC3DTests(Database database)
        {
            // The digits are chosen for the repeat filters: 2015001 has no repeated digit, 2015003
            // has three alike (7,7,7), and 2015002, 2015004 and 2016001 each have one repeated
            // pair.
            Save(2015001, 1, 2, 3);
            Save(2015002, 4, 4, 5);
            Save(2015003, 7, 7, 7);
            Save(2015004, 5, 8, 5);
            Save(2016001, 0, 9, 9);
        }

        /// <summary>
        /// Asserts that the save succeeded and returns the draw so a test can change it and call
        /// Update.
        /// </summary>
        private FC3DInfo Save(long term, int code1, int code2, int code3)
        {
            var draw = new FC3DInfo
            {
                Term = term, OpenCode1 = code1, OpenCode2 = code2, OpenCode3 = code3,
                OpenTime = new DateTime(2015, 1, 1, 20, 30, 0), ShiJiHao = "123", KaiJiHao = "456", Detail = "detail"
            };
            Assert.True(service.Save(draw));
            return draw;
        }

        private long[] Terms(System.Collections.Generic.IEnumerable<FC3DInfo> draws)
        {
            return draws.Select(d => d.Term).ToArray();
        }

        [Fact]
        public void SavedDrawsReadBackThroughGetAndToList()
        {
            var all = service.ToList();
            Assert.Equal(new long[] { 2015001, 2015002, 2015003, 2015004, 2016001 }, Terms(all).Where(t => t < 2017000));
            var draw = service.Get(all.First(d => d.Term == 2015004).Id);
            // OpenCode gives the three saved codes in order.
            Assert.Equal(new[] { 5, 8, 5 }, draw.OpenCode);
            Assert.Equal(new DateTime(2015, 1, 1, 20, 30, 0), draw.OpenTime);
            Assert.Equal("123", draw.ShiJiHao);
            Assert.Equal("detail", draw.Detail);
            Assert.NotEqual(DateTime.MinValue, draw.Addtime);
            Assert.Null(service.Get(-1));
        }

        [Fact]
        public void SavingTheSameTermAgainUpdatesTheDraw()
        {
            Save(2017001, 1, 1, 1);
            int count = service.ToList().Count;
            // Saving term 2017001 a second time and then updating it must leave the number of rows
            // unchanged, storing the new codes and ShiJiHao.
            var draw = Save(2017001, 3, 2, 1);
            draw.ShiJiHao = "999";
            Assert.True(service.Update(draw));
            var all = service.ToList();
            Assert.Equal(count, all.Count);
            var saved = all.Single(d => d.Term == 2017001);
            Assert.Equal(new[] { 3, 2, 1 }, saved.OpenCode);
            Assert.Equal("999", saved.ShiJiHao);
        }

        [Fact]
        public void DeleteRemovesTheDrawAndFailsForAMissingId()
        {
            Save(2018001, 1, 2, 3);
            int id = service.ToList().Single(d => d.Term == 2018001).Id;
            Assert.True(service.Delete(id));
            Assert.Null(service.Get(id));
            Assert.False(service.Delete(id));
        }

        [Fact]
        public void ToPagingPagesNewestFirstWithTheTotal()
        {
            int total;
            // With a null filter, page 2 of size 2 holds the third and fourth newest terms, and
            // the total counts every row.
            var page = service.ToPaging(null, 2, 2, out total);
            Assert.Equal(service.ToList().Count, total);
            Assert.Equal(Terms(service.ToList().OrderByDescending(d => d.Term).Skip(2).Take(2)), Terms(page));
            // A page past the end is empty, but the total still counts every row.
            Assert.Empty(service.ToPaging(null, 2, 100, out total));
            Assert.Equal(service.ToList().Count, total);
            // A filter with only Term set matches just that draw.
            page = service.ToPaging(new FC3DInfo { Term = 2015003 }, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(new[] { 7, 7, 7 }, page.Single().OpenCode);
        }

        [Fact]
        public void ToListForTrendReadsTheTwoDrawsUpToTheTermAndFiltersRepeats()
        {
            // Returns the given term and the draw before it, newest first. NumRepeat 1 keeps draws
            // with one repeated pair, so 2015003 is skipped and 2015002 follows. NumRepeat 2 keeps
            // only three-alike draws, so only 2015003 remains up to 2015004.
            Assert.Equal(new long[] { 2015004, 2015003 }, Terms(service.ToListForTrend(2015004, null)));
            Assert.Equal(new long[] { 2015004, 2015002 }, Terms(service.ToListForTrend(2015004, new LotterySearchField { NumRepeat = 1 })));
            Assert.Equal(new long[] { 2015003 }, Terms(service.ToListForTrend(2015004, new LotterySearchField { NumRepeat = 2 })));
        }

        [Fact]
        public void GetListToEndReadsFromTheTermOnwardOldestFirst()
        {
            // Reads from the given term onward, oldest first. With NumRepeat 1 starting at
            // 2015001, only the one-pair draws 2015002, 2015004 and 2016001 remain.
            Assert.Equal(new long[] { 2015003, 2015004, 2016001 }, Terms(service.GetListToEnd(2015003, (LotterySearchField)null)).Where(t => t < 2017000));
            Assert.Equal(new long[] { 2015002, 2015004, 2016001 }, Terms(service.GetListToEnd(2015001, new LotterySearchField { NumRepeat = 1 })).Where(t => t < 2017000));
        }

        [Fact]
        public void GetListToEndForChartsTakesTheYearOrRangeOrLatestRecords()
        {
            var year = new TrendChartSearchField { Year = 2015 };
            // Year 2015 returns that year's draws newest first and sets Record to 1500 on the
            // field.
            Assert.Equal(new long[] { 2015004, 2015003, 2015002, 2015001 }, Terms(service.GetListToEnd(2015001, year)));
            Assert.Equal(1500, year.Record);
            // StartTerm and EndTerm both count as inside the range. With neither a year nor a
            // range, Record limits the row count, and an empty field gets Record set to 30.
            var range = new TrendChartSearchField { StartTerm = 2015002, EndTerm = 2015003, Year = 0 };
            Assert.Equal(new long[] { 2015003, 2015002 }, Terms(service.GetListToEnd(2015001, range)));
            var latest = new TrendChartSearchField { Record = 2 };
            Assert.Equal(2, service.GetListToEnd(2015001, latest).Count);
            var byDefault = new TrendChartSearchField();
            service.GetListToEnd(2015001, byDefault);
            Assert.Equal(30, byDefault.Record);
            // Starting at 2015001 with NumRepeat 2 gives 2015003. Starting at 2015004 with
            // NumRepeat 1 gives only 2015004, because 2016001 is outside 2015. The start term
            // still applies together with Year.
            Assert.Equal(new long[] { 2015003, 2015004 }, Terms(service.GetListToEnd(2015001, new TrendChartSearchField { Year = 2015, NumRepeat = 2 }).Concat(service.GetListToEnd(2015004, new TrendChartSearchField { Year = 2015, NumRepeat = 1 }))));
        }

        [Fact]
        public void GetMaxTermIsTheLatestTerm()
        {
            // The expected value comes from the full list, so terms added by other tests count
            // too.
            Assert.Equal(service.ToList().Max(d => d.Term), service.GetMaxTerm());
        }
    }

    public class FC3DTrendChartDataTests : IClassFixture<Database>
    {
        private readonly IFC3DTrendChartDataService service = new FC3DTrendChartDataManage(Database.InterfaceId);

        public FC3DTrendChartDataTests(Database database)
        {
        }

        /// <summary>
        /// Builds a statistics row with RecordCount 30, ChartType 0 and fixed arrays, so only
        /// chart, term and HTML vary.
        /// </summary>
        private static TrendChartData Row(int chartId, long term, string html)
        {
            return new TrendChartData
            {
                ChartId = chartId, Term = term, RecordCount = 30, ChartType = 0, HtmlData = html,
                AllMaxMiss = new[] { "1", "2" }, AllTimes = new[] { "3" }, AllAvgMiss = new[] { "4" }, LastMiss = new[] { "5" }, LocalMiss = new[] { "6", "7" }
            };
        }

        [Fact]
        public void SavedStatisticsReadBackByTermAndInLists()
        {
            Assert.True(service.Save(Row(1, 2015001, "<tr>1</tr>")));
            Assert.True(service.Save(Row(1, 2015002, "<tr>2</tr>")));
            Assert.True(service.Save(Row(1, 2016001, "<tr>3</tr>")));
            Assert.True(service.Save(Row(2, 2015001, "other chart")));

            // Reads chart 1 at term 2015002, including its arrays. A term with no row returns
            // null.
            var row = service.GetTrendChartDataByTerm(1, 0, 2015002);
            Assert.Equal("<tr>2</tr>", row.HtmlData);
            Assert.Equal(new[] { "6", "7" }, row.LocalMiss);
            Assert.Null(service.GetTrendChartDataByTerm(1, 0, 2014001));

            // Lists only chart 1 in ascending term order. Year 2015 drops 2016001, the range
            // includes both ends, and Record 2 keeps the latest two.
            Assert.Equal(new long[] { 2015001, 2015002 }, service.ToList(new TrendChartSearchField { ChartId = 1, Year = 2015 }).Select(r => r.Term));
            Assert.Equal(new long[] { 2015002, 2016001 }, service.ToList(new TrendChartSearchField { ChartId = 1, StartTerm = 2015002, EndTerm = 2016001 }).Select(r => r.Term));
            Assert.Equal(new long[] { 2015002, 2016001 }, service.ToList(new TrendChartSearchField { ChartId = 1, Record = 2 }).Select(r => r.Term));
        }

        [Fact]
        public void SavingTheSameChartAndTermAgainUpdatesIt()
        {
            // A second save for the same chart and term leaves a single row holding the newer
            // HTML.
            Assert.True(service.Save(Row(3, 2015001, "first")));
            Assert.True(service.Save(Row(3, 2015001, "second")));
            Assert.Equal("second", service.ToList(new TrendChartSearchField { ChartId = 3, Record = 10 }).Single().HtmlData);
        }
    }
}
