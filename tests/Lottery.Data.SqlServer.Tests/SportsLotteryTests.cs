/*
 * Checks the draw services of seven sports lotteries, each test running once per lottery name that
 * its member data yields. Services maps names to factories and the tests call the result through
 * dynamic, so one test body serves every entity type. Draw builds an entity by reflection; Save,
 * IdOf and Terms wrap saving draws, finding a row's id and reading terms in order. xUnit builds
 * the class anew for each test case, so the constructor empties every draw table and the four
 * trend tables first. The counts and orders asserted below therefore see only that test's rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;
using Lottery.Interface.Infrastructure.TrendChartData;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// The sports lotteries' draws. Their classes share one shape, so each job is tested once over
    /// every class that has it; each test starts from empty tables.
    /// </summary>
    public class SportsLotteryTests : IClassFixture<Database>
    {
        /// <summary>
        /// Each factory returns a new manager. The interface cast only proves at compile time that
        /// the manager implements its service; dynamic calls later bind on the manager's runtime
        /// type. The keys also name the tables the constructor clears, as DT_ plus the key.
        /// </summary>
        private static readonly Dictionary<string, Func<object>> Services = new()
        {
            ["TCDLT"] = () => (ITCDLTService)new TCDLTManage(Database.InterfaceId),
            ["TCP3"] = () => (ITCP3Service)new TCP3Manage(Database.InterfaceId),
            ["TCQXC"] = () => (ITCQXCService)new TCQXCManage(Database.InterfaceId),
            ["TCFJ31X7"] = () => (ITCFJ31X7Service)new TCFJ31X7Manage(Database.InterfaceId),
            ["TCFJ36X7"] = () => (ITCFJ36X7Service)new TCFJ36X7Manage(Database.InterfaceId),
            ["TCJS7WS"] = () => (ITCJS7WSService)new TCJS7WSManage(Database.InterfaceId),
            ["TCZJ6J1"] = () => (ITCZJ6J1Service)new TCZJ6J1Manage(Database.InterfaceId),
        };

        // The trend-chart statistics that Delete removes with a draw.
        private static readonly Dictionary<string, Func<IRepository<TrendChartData>>> Trends = new()
        {
            ["TCFJ31X7"] = () => (ITCFJ31X7TrendChartDataService)new TCFJ31X7TrendChartDataManage(Database.InterfaceId),
            ["TCFJ36X7"] = () => (ITCFJ36X7TrendChartDataService)new TCFJ36X7TrendChartDataManage(Database.InterfaceId),
            ["TCJS7WS"] = () => (ITCJS7WSTrendChartDataService)new TCJS7WSTrendChartDataManage(Database.InterfaceId),
            ["TCZJ6J1"] = () => (ITCZJ6J1TrendChartDataService)new TCZJ6J1TrendChartDataManage(Database.InterfaceId),
        };

        // Those saved by a procedure (with Update), and those saved by SQL of their own (with
        // GetMaxTermInfo, and a Delete that takes the draw's trend rows with it).
        private static readonly string[] Procedure = { "TCDLT", "TCP3", "TCQXC" };
        /// <summary>
        /// Own tests look names up in Trends, so each name here needs an entry there.
        /// </summary>
        private static readonly string[] Text = { "TCFJ31X7", "TCFJ36X7", "TCJS7WS", "TCZJ6J1" };

        /// <summary>
        /// Each row is a one-element array feeding the theories' single string parameter.
        /// </summary>
        public static IEnumerable<object[]> All => Services.Keys.Select(n => new object[] { n });
        public static IEnumerable<object[]> Saved => Procedure.Select(n => new object[] { n });
        public static IEnumerable<object[]> Own => Text.Select(n => new object[] { n });
        /// <summary>
        /// Ranged leaves TCQXC out of the next-trend and TrendChartSearchField tests; Filtered also
        /// leaves TCDLT out of the negative-code test.
        /// </summary>
        public static IEnumerable<object[]> Ranged => All.Where(n => (string)n[0] != "TCQXC");
        public static IEnumerable<object[]> Filtered => Ranged.Where(n => (string)n[0] != "TCDLT");

        /// <summary>
        /// 5 January 2015 is a Monday; every helper draw opens at 20:30 that day, and the TCDLT
        /// week test counts weekdays from it.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2015, 1, 5, 20, 30, 0);

        public SportsLotteryTests(Database database)
        {
            var db = new DbHelper();
            // Eleven DELETEs: the seven draw tables, then DT_ plus each Trends key plus
            // TrendChartData, e.g. DT_TCFJ31X7TrendChartData.
            foreach (string table in Services.Keys.Concat(Trends.Keys.Select(n => n + "TrendChartData")))
                db.ExecuteNonQuery(Database.InterfaceId, CommandType.Text, "DELETE FROM [DT_" + table + "]");
        }

        /// <summary>
        /// A draw of the lottery's entity: codes as given, the rest 1, 2, 3, … by position.
        /// </summary>
        private static object Draw(dynamic service, long term, DateTime openTime, params int[] codes)
        {
            // The entity type is the first generic argument of the manager's base class, so each
            // manager must derive from a generic base whose first argument is its draw entity; the
            // TCP3 and TCDLT tests cast the result to TCP3Info and TCDLTInfo.
            Type type = ((object)service).GetType().BaseType.GetGenericArguments()[0];
            object draw = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties())
            {
                // Only OpenCode followed by one digit matches, so the OpenCode property that the
                // tests read back as a list is left alone.
                Match code = Regex.Match(property.Name, @"^OpenCode(\d)$");
                if (code.Success)
                {
                    int i = int.Parse(code.Groups[1].Value);
                    // Position i is 1-based, so codes[i - 1] is the i-th given code and later
                    // positions take i itself: codes {9, 8} give OpenCode1 = 9, OpenCode2 = 8,
                    // OpenCode3 = 3 and so on.
                    property.SetValue(draw, i <= codes.Length ? codes[i - 1] : i);
                }
            }
            // Term, OpenTime and Detail are set by name; an entity lacking one makes GetProperty
            // return null and SetValue throw. Detail carries the term so a read-back can be
            // matched to its draw.
            type.GetProperty("Term").SetValue(draw, term);
            type.GetProperty("OpenTime").SetValue(draw, openTime);
            type.GetProperty("Detail").SetValue(draw, "detail " + term);
            return draw;
        }

        /// <summary>
        /// Creates a fresh service, saves one default draw per term in the order given, asserts
        /// each Save returns true, and returns the service for the test's own calls. Several tests
        /// pass terms out of order to show results are sorted by term, not by insertion.
        /// </summary>
        private static dynamic Save(string name, params long[] terms)
        {
            dynamic service = Services[name]();
            foreach (long term in terms)
                Assert.True(service.Save((dynamic)Draw(service, term, Monday)));
            return service;
        }

        /// <summary>
        /// Reads Term off each element in enumeration order, so assertions on the array check both
        /// which draws came back and their order.
        /// </summary>
        private static long[] Terms(object draws)
        {
            return ((IEnumerable<object>)draws).Select(d => (long)((dynamic)d).Term).ToArray();
        }

        private static int IdOf(dynamic service, long term)
        {
            int count;
            // A draw used as the filter narrows the page to its term (see the paging test); page
            // size 10, page 1.
            dynamic page = service.ToPaging((dynamic)Draw(service, term, Monday), 10, 1, out count);
            // Single throws unless exactly one stored draw has the term, so callers must have
            // saved it once.
            return ((IEnumerable<dynamic>)page).Single().Id;
        }

        [Theory, MemberData(nameof(All))]
        public void SaveAddsADrawThatGetReadsBack(string name)
        {
            dynamic service = Save(name, 2015001);
            dynamic draw = service.Get(IdOf(service, 2015001));
            Assert.Equal(2015001L, (long)draw.Term);
            // Draw gave no codes, so the first five are their positions 1 to 5.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ((IEnumerable<int>)draw.OpenCode).Take(5));
            // The OpenCode list must have one entry per OpenCodeN property; StartsWith also counts
            // any two-digit names, unlike Draw's pattern.
            Assert.Equal(((object)draw).GetType().GetProperties().Count(p => p.Name.StartsWith("OpenCode") && p.Name != "OpenCode"), ((IEnumerable<int>)draw.OpenCode).Count());
            Assert.Equal(Monday, (DateTime)draw.OpenTime);
            Assert.Equal("detail 2015001", (string)draw.Detail);
            // Draw never sets Addtime, so a non-default value shows the stored row supplies it.
            Assert.NotEqual(DateTime.MinValue, (DateTime)draw.Addtime);
            // A missing id gives null rather than throwing.
            Assert.Null(service.Get(-1));
        }

        [Theory, MemberData(nameof(All))]
        public void SavingAStoredTermAgainUpdatesIt(string name)
        {
            dynamic service = Save(name, 2015001);
            // Same term with codes 9 and 8: the row is updated in place, leaving one term whose
            // codes start 9, 8, 3.
            Assert.True(service.Save((dynamic)Draw(service, 2015001, Monday, 9, 8)));
            dynamic all = service.ToList();
            Assert.Equal(new[] { 2015001L }, Terms(all));
            Assert.Equal(new[] { 9, 8, 3 }, ((IEnumerable<int>)all[0].OpenCode).Take(3));
        }

        [Theory, MemberData(nameof(Saved))]
        public void UpdateRewritesTheDrawOfItsTerm(string name)
        {
            dynamic service = Save(name, 2015001);
            // Update finds the row by term: OpenCode1 becomes 7 and OpenTime moves one day, with
            // still only one draw stored.
            Assert.True(service.Update((dynamic)Draw(service, 2015001, Monday.AddDays(1), 7)));
            dynamic draw = service.Get(IdOf(service, 2015001));
            Assert.Equal(7, (int)draw.OpenCode1);
            Assert.Equal(Monday.AddDays(1), (DateTime)draw.OpenTime);
            Assert.Single(Terms(service.ToList()));
        }

        [Theory, MemberData(nameof(Saved))]
        public void DeleteRemovesTheDrawAndFailsForAMissingId(string name)
        {
            dynamic service = Save(name, 2015001, 2015002);
            int id = IdOf(service, 2015001);
            Assert.True(service.Delete(id));
            Assert.Null(service.Get(id));
            // A second Delete of the removed id returns false instead of throwing.
            Assert.False(service.Delete(id));
            Assert.Equal(new[] { 2015002L }, Terms(service.ToList()));
        }

        [Theory, MemberData(nameof(Own))]
        public void DeleteRemovesTheDrawWithItsTrendRows(string name)
        {
            dynamic service = Save(name, 2015001, 2015002);
            IRepository<TrendChartData> trends = Trends[name]();
            // Charts 1 and 2 at 2015001 and chart 1 at 2015002; each trend row needs only chart,
            // term and record count here.
            foreach (var (chartId, term) in new[] { (1, 2015001L), (2, 2015001L), (1, 2015002L) })
                Assert.True(trends.Save(new TrendChartData { ChartId = chartId, Term = term, RecordCount = 1 }));
            int id = IdOf(service, 2015001);
            Assert.True(service.Delete(id));
            Assert.Null(service.Get(id));
            Assert.Equal(new[] { 2015002L }, Terms(service.ToList()));
            // The other draw's trend row stays: deleting that draw removes it and succeeds.
            Assert.True(service.Delete(IdOf(service, 2015002)));
        }

        [Theory, MemberData(nameof(Own))]
        public void DeleteRemovesADrawThatHasNoTrendRows(string name)
        {
            dynamic service = Save(name, 2015001);
            // Delete still returns true when the draw has no trend rows.
            Assert.True(service.Delete(IdOf(service, 2015001)));
            Assert.Empty(Terms(service.ToList()));
        }

        [Theory, MemberData(nameof(All))]
        public void ToListReturnsEveryDrawOldestFirst(string name)
        {
            // Saved as 3, 1, 2; ToList sorts ascending by term.
            dynamic service = Save(name, 2015003, 2015001, 2015002);
            Assert.Equal(new[] { 2015001L, 2015002, 2015003 }, Terms(service.ToList()));
        }

        [Theory, MemberData(nameof(All))]
        public void ToPagingPagesNewestFirstWithTheTotal(string name)
        {
            dynamic service = Save(name, 2015001, 2015002, 2015003);
            int count;
            // Null filter, page size 2: page 1 holds 2015003 and 2015002, page 2 the remaining
            // 2015001, page 3 is empty; count is the total of matching rows, 3, not the page's
            // size.
            Assert.Equal(new[] { 2015003L, 2015002 }, Terms(service.ToPaging(null, 2, 1, out count)));
            Assert.Equal(3, count);
            Assert.Equal(new[] { 2015001L }, Terms(service.ToPaging(null, 2, 2, out count)));
            Assert.Empty(Terms(service.ToPaging(null, 2, 3, out count)));
            dynamic byTerm = Draw(service, 2015002, Monday);
            // A draw as filter narrows to its term, and count drops to 1.
            Assert.Equal(new[] { 2015002L }, Terms(service.ToPaging(byTerm, 2, 1, out count)));
            Assert.Equal(1, count);
        }

        [Theory, MemberData(nameof(All))]
        public void ToListForTrendReturnsTheTermAndTheOneBefore(string name)
        {
            dynamic service = Save(name, 2015001, 2015002, 2015004);
            // Draws at or before the term, newest first, at most two: with 2015003 missing this
            // gives 2015002 and 2015001.
            dynamic draws = service.ToListForTrend(2015003L, new LotterySearchField());
            Assert.Equal(new[] { 2015002L, 2015001 }, Terms(draws));
            // Draws read this way carry their stored codes, here the positions 1, 2, 3.
            Assert.Equal(new[] { 1, 2, 3 }, ((IEnumerable<int>)draws[0].OpenCode).Take(3));
            // With 2015004 stored it comes first and 2015001 is cut off; a null field is accepted.
            Assert.Equal(new[] { 2015004L, 2015002 }, Terms(service.ToListForTrend(2015004L, (LotterySearchField)null)));
        }

        [Theory, MemberData(nameof(Ranged))]
        public void ToListForNextTrendReturnsTheTermAndTheOneAfter(string name)
        {
            dynamic service = Save(name, 2015001, 2015002, 2015004);
            // The mirror of ToListForTrend: draws at or after the term, oldest first, so 2015002
            // then 2015004; from the missing 2015003 only 2015004 is left.
            Assert.Equal(new[] { 2015002L, 2015004 }, Terms(service.ToListForNextTrend(2015002L, new LotterySearchField())));
            Assert.Equal(new[] { 2015004L }, Terms(service.ToListForNextTrend(2015003L, (LotterySearchField)null)));
        }

        [Theory, MemberData(nameof(All))]
        public void GetListToEndReturnsTheDrawsFromTheTermOnOldestFirst(string name)
        {
            dynamic service = Save(name, 2015001, 2015002, 2015004);
            // From 2015002 on, oldest first; 2015001 is dropped.
            Assert.Equal(new[] { 2015002L, 2015004 }, Terms(service.GetListToEnd(2015002L, new LotterySearchField())));
        }

        [Theory, MemberData(nameof(Ranged))]
        public void GetListToEndByRecordReturnsTheLatestNewestFirst(string name)
        {
            dynamic service = Save(name, 2015001, 2015002, 2015003);
            var fields = new TrendChartSearchField { Record = 2 };
            // Dynamic picks the TrendChartSearchField overload from the argument's runtime type;
            // with Record 2 and term 0 it returns the two highest terms, newest first.
            Assert.Equal(new[] { 2015003L, 2015002 }, Terms(service.GetListToEnd(0L, fields)));
        }

        [Theory, MemberData(nameof(Ranged))]
        public void GetListToEndWithoutRecordTakesTheLatest30(string name)
        {
            dynamic service = Services[name]();
            // 31 draws, one more than the default of 30.
            for (long term = 2015001; term <= 2015031; term++)
                Assert.True(service.Save((dynamic)Draw(service, term, Monday)));
            var fields = new TrendChartSearchField();
            long[] terms = Terms(service.GetListToEnd(0L, fields));
            // GetListToEnd writes the default 30 back into the caller's field object.
            Assert.Equal(30, fields.Record);
            Assert.Equal(30, terms.Length);
            Assert.Equal(2015031L, terms[0]);
            // A null field applies no limit: all 31 come back.
            Assert.Equal(31, Terms(service.GetListToEnd(0L, (TrendChartSearchField)null)).Length);
        }

        [Theory, MemberData(nameof(Ranged))]
        public void GetListToEndByYearTakesThatYearsTerms(string name)
        {
            dynamic service = Save(name, 2014150, 2015001, 2015002, 2016001);
            // Year wins over the term range: the range 2014001–2014200 would pick 2014150, but
            // only the 2015 terms come back, newest first, and 2016001 is left out.
            var fields = new TrendChartSearchField { Year = 2015, StartTerm = 2014001, EndTerm = 2014200 };
            Assert.Equal(new[] { 2015002L, 2015001 }, Terms(service.GetListToEnd(0L, fields)));
            // A year search sets Record to 1500 in the caller's object.
            Assert.Equal(1500, fields.Record);
        }

        [Theory, MemberData(nameof(Ranged))]
        public void GetListToEndByTermRangeTakesTheRangeFromTheTermOn(string name)
        {
            dynamic service = Save(name, 2015001, 2015002, 2015003, 2015004);
            var fields = new TrendChartSearchField { StartTerm = 2015001, EndTerm = 2015003, Record = 1 };
            // The range 2015001–2015003 is cut to the terms from 2015002 on, giving 2015003 and
            // 2015002; the Record of 1 given is replaced by 1500.
            Assert.Equal(new[] { 2015003L, 2015002 }, Terms(service.GetListToEnd(2015002L, fields)));
            Assert.Equal(1500, fields.Record);
        }

        [Theory, MemberData(nameof(Filtered))]
        public void GetListToEndLeavesOutDrawsWithANegativeFirstCode(string name)
        {
            dynamic service = Save(name, 2015001);
            // Draw 2015002 has OpenCode1 = -1 and is skipped, while 2015001 with code 1 stays.
            Assert.True(service.Save((dynamic)Draw(service, 2015002, Monday, -1)));
            Assert.Equal(new[] { 2015001L }, Terms(service.GetListToEnd(0L, new TrendChartSearchField())));
        }

        [Theory, MemberData(nameof(Own))]
        public void GetMaxTermInfoReturnsTheLatestDraw(string name)
        {
            // Saved out of order, so the result comes from the highest term, not the last insert.
            dynamic service = Save(name, 2015002, 2015003, 2015001);
            dynamic draw = service.GetMaxTermInfo();
            Assert.Equal(2015003L, (long)draw.Term);
            Assert.Equal(new[] { 1, 2, 3 }, ((IEnumerable<int>)draw.OpenCode).Take(3));
        }

        [Theory, MemberData(nameof(Own))]
        public void GetMaxTermInfoOfAnEmptyTableIsNull(string name)
        {
            dynamic service = Services[name]();
            // The constructor emptied the table, so there is no draw to return.
            Assert.Null(service.GetMaxTermInfo());
        }

        [Theory]
        [InlineData(1, new long[] { 2015001, 2015004 })]
        [InlineData(2, new long[] { 2015003 })]
        public void TCP3NumRepeatKeepsPairsOrTriplesOfTheFirstThreeDigits(int numRepeat, long[] expected)
        {
            ITCP3Service service = new TCP3Manage(Database.InterfaceId);
            // Terms 2015001–2015004 get 1 1 3, 1 2 3, 5 5 5 and 3 1 1: pairs at 2015001 and
            // 2015004, a triple at 2015003. NumRepeat 1 keeps the pairs and 2 the triple, as the
            // inline data expects.
            int[][] codes = { new[] { 1, 1, 3 }, new[] { 1, 2, 3 }, new[] { 5, 5, 5 }, new[] { 3, 1, 1 } };
            for (int i = 0; i < codes.Length; i++)
                Assert.True(service.Save((TCP3Info)Draw(service, 2015001 + i, Monday, codes[i])));
            var fields = new LotterySearchField { NumRepeat = numRepeat };
            // Expected is oldest first; ToListForTrend and the year-based GetListToEnd return
            // newest first, so they compare against the reversed array.
            long[] newest = expected.Reverse().ToArray();
            Assert.Equal(newest, Terms(service.ToListForTrend(2015004, fields)));
            Assert.Equal(expected, Terms(service.ToListForNextTrend(2015001, fields)));
            Assert.Equal(expected, Terms(service.GetListToEnd(2015001, fields)));
            var chart = new TrendChartSearchField { NumRepeat = numRepeat, Year = 2015 };
            Assert.Equal(newest, Terms(service.GetListToEnd(2015001, chart)));
        }

        [Fact]
        public void TCP3GetTopListByOrderPagesEveryDrawInTheGivenOrder()
        {
            ITCP3Service service = Save("TCP3", 2015002, 2015001, 2015003);
            int count;
            // Without an order argument the page is ascending by term; count is the total 3.
            Assert.Equal(new[] { 2015001L, 2015002 }, Terms(service.GetTopListByOrder(null, 2, 1, out count)));
            Assert.Equal(3, count);
            // "desc" reverses the order, so page 1 holds the two highest terms.
            Assert.Equal(new[] { 2015003L, 2015002 }, Terms(service.GetTopListByOrder(null, 2, 1, out count, "desc")));
        }

        [Fact]
        public void TCDLTWeekKeepsTheDrawsOfThatWeekday()
        {
            ITCDLTService service = new TCDLTManage(Database.InterfaceId);
            // Monday, Wednesday, Saturday, Monday: DATEPART(dw) gives Monday 2.
            int[] days = { 0, 2, 5, 7 };
            for (int i = 0; i < days.Length; i++)
                Assert.True(service.Save((TCDLTInfo)Draw(service, 2015001 + i, Monday.AddDays(days[i]))));
            // Under SQL Server's default DATEFIRST of 7 Monday is weekday 2, so Week 2 keeps
            // 2015001 and 2015004 (5 and 12 January) in each query below.
            var fields = new LotterySearchField { Week = 2 };
            Assert.Equal(new[] { 2015004L, 2015001 }, Terms(service.ToListForTrend(2015004, fields)));
            Assert.Equal(new[] { 2015001L, 2015004 }, Terms(service.ToListForNextTrend(2015001, fields)));
            Assert.Equal(new[] { 2015001L, 2015004 }, Terms(service.GetListToEnd(2015001, fields)));
            var chart = new TrendChartSearchField { Week = 2 };
            Assert.Equal(new[] { 2015004L, 2015001 }, Terms(service.GetListToEnd(0, chart)));
        }
    }
}
