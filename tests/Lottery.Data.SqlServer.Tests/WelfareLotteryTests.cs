/*
 * Runs one set of xUnit theories against every welfare lottery repository and treats each draw
 * type as plain object. All builds a WelfareDraws per service through Of, and With turns the jobs
 * that are not null into MemberData rows of lottery names. Each test first calls Seeded so the six
 * draws in Terms exist, then calls a delegate and reads the results by reflection through P and
 * TermsOf. All tests share one database, so draws the save and delete tests add from term 2017001
 * up may be present; Seen and AssertCodes leave them out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lottery.Common;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// One welfare lottery as the tests drive it: the jobs of its service, its draws typed as
    /// object. A job the class does not have is null.
    /// </summary>
    public class WelfareDraws
    {
        /// <summary>
        /// A named delegate is needed because Func cannot declare an out parameter; recordCount
        /// carries the number of all matching rows, not the length of the page.
        /// </summary>
        public delegate IEnumerable<object> Paging(object filter, int pageSize, int pageIndex, out int recordCount);

        /// <summary>
        /// The entity type name without "Info"; it labels the theory row and, after DT_, names the
        /// table the raw SQL writes.
        /// </summary>
        public string Name;
        /// <summary>
        /// How many of the properties OpenCode1 to OpenCode8 the entity type has, so Codes builds
        /// exactly that many numbers.
        /// </summary>
        public int CodeCount;
        /// <summary>
        /// Builds a new entity from a term, its codes in order and an open time, setting only
        /// properties the type has.
        /// </summary>
        public Func<long, int[], DateTime, object> Make;
        public Func<object, bool> Save, Update;
        public Func<int, bool> Delete, DeleteWithTrendRows;
        public Func<int, object> Get;
        public Func<IEnumerable<object>> ToList;
        public Paging ToPaging;
        /// <summary>
        /// Each takes a term and a search field; the tests pass null as well as filled and empty
        /// fields.
        /// </summary>
        public Func<long, LotterySearchField, IEnumerable<object>> Trend, NextTrend, ToEnd;
        public Func<long, TrendChartSearchField, IEnumerable<object>> ToEndForChart;
        public Func<object> MaxTermInfo;
    }

    /// <summary>
    /// Each test seeds again before it reads, since other tests of the class change the same
    /// tables.
    /// </summary>
    public class WelfareLotteryTests : IClassFixture<Database>
    {
        /// <summary>
        /// Chooses which jobs Of fills: ReadOnly has no Save, Get or ToPaging and is seeded by SQL;
        /// SavedBySql deletes through DeleteWithTrendRows; SavedByProcedure gets Update and Delete.
        /// </summary>
        private enum Kind { ReadOnly, SavedBySql, SavedByProcedure }

        /// <summary>
        /// One helper for the raw SQL that seeds tables without Save, writes trend rows and empties
        /// tables.
        /// </summary>
        private static readonly DbHelper Db = new DbHelper();

        // The draws every test reads: 2016002 has a first code of -1, which the chart series leave out.
        private static readonly long[] Terms = { 2015001, 2015002, 2015003, 2015004, 2016001, 2016002 };

        /// <summary>
        /// IClassFixture makes xUnit create one Database for all tests of this class and pass it
        /// here.
        /// </summary>
        public WelfareLotteryTests(Database database)
        {
        }

        /// <summary>
        /// The repository supplies the shared jobs, while the list jobs that differ per service
        /// come in as separate delegates, and a null one leaves that job out. T needs a
        /// parameterless constructor so Make can create entities.
        /// </summary>
        private static WelfareDraws Of<T>(IRepository<T> s, Kind kind,
            Func<long, LotterySearchField, IEnumerable<object>> trend, Func<long, LotterySearchField, IEnumerable<object>> next,
            Func<long, LotterySearchField, IEnumerable<object>> toEnd, Func<long, TrendChartSearchField, IEnumerable<object>> forChart,
            Func<object> maxTermInfo) where T : class, new()
        {
            bool saves = kind != Kind.ReadOnly;
            return new WelfareDraws
            {
                Name = typeof(T).Name.Replace("Info", ""),
                CodeCount = Enumerable.Range(1, 8).Count(i => typeof(T).GetProperty("OpenCode" + i) != null),
                Make = (term, codes, openTime) =>
                {
                    var draw = new T();
                    // Every entity gets the same Detail and the two number strings; the ?. below
                    // skips any key whose property the type lacks.
                    var values = new Dictionary<string, object> { { "Term", term }, { "OpenTime", openTime }, { "Detail", "detail" }, { "ShiJiHao", "123" }, { "KaiJiHao", "456" } };
                    // Codes go to OpenCode1, OpenCode2, … in order; an empty array, as IdOf and
                    // the paging filter pass, leaves the codes as new T() set them.
                    for (int i = 0; i < codes.Length; i++) values["OpenCode" + (i + 1)] = codes[i];
                    foreach (var value in values) typeof(T).GetProperty(value.Key)?.SetValue(draw, value.Value);
                    return draw;
                },
                Save = saves ? e => s.Save((T)e) : null,
                Update = kind == Kind.SavedByProcedure ? e => s.Update((T)e) : null,
                Delete = kind == Kind.SavedByProcedure ? s.Delete : null,
                DeleteWithTrendRows = kind == Kind.SavedBySql ? s.Delete : null,
                Get = saves ? id => s.Get(id) : null,
                ToList = s.ToList,
                ToPaging = saves ? (object e, int size, int index, out int total) => s.ToPaging((T)e, size, index, out total) : null,
                Trend = trend, NextTrend = next, ToEnd = toEnd, ToEndForChart = forChart, MaxTermInfo = maxTermInfo
            };
        }

        /// <summary>
        /// Builds new managers on each call, so every With and Seeded call works on fresh
        /// instances. The name GetListToEnd is passed twice, and the compiler picks the overload
        /// whose search field matches each delegate type.
        /// </summary>
        private static IEnumerable<WelfareDraws> All()
        {
            const string id = Database.InterfaceId;
            { IFCDF6J1Service s = new FCDF6J1Manage(id); yield return Of(s, Kind.SavedBySql, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCHB22X5Service s = new FCHB22X5Manage(id); yield return Of(s, Kind.ReadOnly, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCHB30X5Service s = new FCHB30X5Manage(id); yield return Of(s, Kind.ReadOnly, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCHD11X5Service s = new FCHD11X5Manage(id); yield return Of(s, Kind.SavedBySql, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCHN22X5Service s = new FCHN22X5Manage(id); yield return Of(s, Kind.SavedBySql, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCNY36X7Service s = new FCNY36X7Manage(id); yield return Of(s, Kind.SavedBySql, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCXJ35X7Service s = new FCXJ35X7Manage(id); yield return Of(s, Kind.SavedBySql, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, s.GetMaxTermInfo); }
            { IFCQLCService s = new FCQLCManage(id); yield return Of(s, Kind.SavedByProcedure, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, null, null); }
            { IFCSSQService s = new FCSSQManage(id); yield return Of(s, Kind.SavedByProcedure, s.ToListForTrend, s.ToListForNextTrend, s.GetListToEnd, s.GetListToEnd, null); }
            {
                IHC1Service s = new HC1Manage(id);
                var draws = Of(s, Kind.SavedByProcedure, s.ToListForTrend, null, s.GetListToEnd, null, null);
                // HC1 has no next-trend, chart or max-term job, and its Update is cleared after
                // Of, so the save test writes its third version through Save.
                draws.Update = null;
                yield return draws;
            }
        }

        /// <summary>The names of the lotteries whose class has the job (a field of WelfareDraws).</summary>
        public static IEnumerable<object[]> With(string job)
        {
            // GetField takes the field name as written in WelfareDraws; each row holds only the
            // name, and the test gets its WelfareDraws back through Seeded.
            return All().Where(d => typeof(WelfareDraws).GetField(job).GetValue(d) != null).Select(d => new object[] { d.Name });
        }

        // A draw's codes are the last digit of its term plus 1, 2, 3, …
        private static int[] Codes(WelfareDraws draws, long term, int shift = 0)
        {
            // Example: term 2015003 with seven codes gives 4 to 10, and shift 1 gives 5 to 11; for
            // 2016002 the first code is -1 and the rest are 4, 5, ….
            return Enumerable.Range(1, draws.CodeCount).Select(i => term == 2016002 && i == 1 ? -1 : (int)(term % 10) + i + shift).ToArray();
        }

        // Sundays are 2015001, 2015004 and 2016001 (DATEPART(dw) 1); 2015002 and 2016002 are Tuesdays.
        private static DateTime OpenTime(long term)
        {
            var days = new Dictionary<long, DateTime> { { 2015001, new DateTime(2015, 1, 4) }, { 2015002, new DateTime(2015, 1, 6) }, { 2015003, new DateTime(2015, 1, 8) }, { 2015004, new DateTime(2015, 1, 11) }, { 2016001, new DateTime(2016, 1, 3) }, { 2016002, new DateTime(2016, 1, 5) } };
            // Each seeded term opens at 20:30 on its day; any other term, such as the 2017 and
            // 2018 terms the save and delete tests add, gets one fixed time.
            return days.TryGetValue(term, out DateTime day) ? day.AddHours(20.5) : new DateTime(2017, 1, 1, 20, 30, 0);
        }

        // Saved again before every test (a second save of a term updates it); the classes that
        // cannot save get their rows once, by SQL.
        private static WelfareDraws Seeded(string name)
        {
            // Single throws unless exactly one lottery has the name.
            var draws = All().Single(d => d.Name == name);
            // The stored terms are read once before the loop; only the SQL branch uses them, so it
            // never inserts a term twice.
            var present = TermsOf(draws.ToList());
            foreach (long term in Terms)
            {
                // Each save must report true, so the test fails during seeding when a repository
                // cannot write.
                if (draws.Save != null)
                    Assert.True(draws.Save(draws.Make(term, Codes(draws, term), OpenTime(term))));
                else if (!present.Contains(term))
                {
                    int[] codes = Codes(draws, term);
                    // Each column ends with a comma so the list joins straight onto [OpenTime];
                    // codes {3, 4} give "[OpenCode1],[OpenCode2]," and the codes go into VALUES as
                    // literals.
                    string columns = string.Join("", codes.Select((c, i) => "[OpenCode" + (i + 1) + "],"));
                    Db.ExecuteNonQuery(Database.InterfaceId, CommandType.Text,
                        "INSERT INTO [DT_" + name + "] ([Term]," + columns + "[OpenTime],[Detail]) VALUES (@Term," + string.Join(",", codes) + ",@OpenTime,'detail')",
                        Db.MakeInParam(Database.InterfaceId, "@Term", DbType.Double, 4, term), Db.MakeInParam(Database.InterfaceId, "@OpenTime", DbType.Currency, 0, OpenTime(term)));
                }
            }
            return draws;
        }

        private static object P(object draw, string property)
        {
            // GetProperty returns null for a missing property, so a wrong name throws here instead
            // of yielding null.
            return draw.GetType().GetProperty(property).GetValue(draw);
        }

        private static long[] TermsOf(IEnumerable<object> draws)
        {
            // The cast unboxes, so Term must be stored as a long.
            return draws.Select(d => (long)P(d, "Term")).ToArray();
        }

        private static long[] Seen(IEnumerable<object> draws)
        {
            // Terms from 2017000 up belong to draws the save and delete tests add, which may or
            // may not exist when this runs.
            return TermsOf(draws).Where(t => t < 2017000).ToArray();
        }

        private static void AssertCodes(WelfareDraws draws, IEnumerable<object> read)
        {
            // Only seeded terms are checked, since draws saved by other tests carry other codes;
            // OpenCode must hold the codes as a list in order.
            foreach (var draw in read.Where(d => Terms.Contains((long)P(d, "Term"))))
                Assert.Equal(Codes(draws, (long)P(draw, "Term")), (IList<int>)P(draw, "OpenCode"));
        }

        private static int IdOf(WelfareDraws draws, long term)
        {
            int total;
            // The filter entity has only its term set, so the paged search matches that one draw;
            // Single throws if none or several come back.
            return (int)P(draws.ToPaging(draws.Make(term, new int[0], DateTime.MinValue), 10, 1, out total).Single(), "Id");
        }

        [Theory, MemberData(nameof(With), "ToList")]
        public void ToListReadsEveryDrawOldestFirst(string name)
        {
            var draws = Seeded(name);
            var all = draws.ToList().ToList();
            // Comparing with Terms in order shows the list is oldest first, which also makes
            // all[1] the 2015002 draw.
            Assert.Equal(Terms, Seen(all));
            AssertCodes(draws, all);
            Assert.Equal(OpenTime(2015002), P(all[1], "OpenTime"));
            // The list includes draws other tests saved, and Make gives them this detail too.
            Assert.All(all, d => Assert.Equal("detail", P(d, "Detail")));
        }

        [Theory, MemberData(nameof(With), "Get")]
        public void GetReadsADrawByIdAndNullForAMissingOne(string name)
        {
            var draws = Seeded(name);
            var draw = draws.Get(IdOf(draws, 2015003));
            Assert.Equal(2015003L, P(draw, "Term"));
            AssertCodes(draws, new[] { draw });
            Assert.Equal(OpenTime(2015003), P(draw, "OpenTime"));
            Assert.Equal("detail", P(draw, "Detail"));
            // Addtime is not among Make's values, so any value other than MinValue comes from the
            // store.
            Assert.NotEqual(DateTime.MinValue, P(draw, "Addtime"));
            Assert.Null(draws.Get(-1));
        }

        [Theory, MemberData(nameof(With), "ToPaging")]
        public void ToPagingPagesNewestFirstWithTheTotal(string name)
        {
            var draws = Seeded(name);
            var all = TermsOf(draws.ToList());
            int total;
            // Page 2 of size 2 skips the two newest draws, so the page index starts at 1 and pages
            // run newest first.
            Assert.Equal(all.OrderByDescending(t => t).Skip(2).Take(2), TermsOf(draws.ToPaging(null, 2, 2, out total)));
            Assert.Equal(all.Length, total);
            // A page past the end is empty, but total still counts every row.
            Assert.Empty(draws.ToPaging(null, 2, 100, out total));
            Assert.Equal(all.Length, total);
            // A draw with only its term set filters by that term, giving a total of 1.
            var page = draws.ToPaging(draws.Make(2015004, new int[0], DateTime.MinValue), 10, 1, out total).ToList();
            Assert.Equal(1, total);
            AssertCodes(draws, page);
        }

        [Theory, MemberData(nameof(With), "Save")]
        public void SavingTheSameTermAgainUpdatesTheDraw(string name)
        {
            var draws = Seeded(name);
            // 2017001 lies outside Terms, so the other tests ignore it; the count is taken after
            // the first save, so it includes this draw.
            Assert.True(draws.Save(draws.Make(2017001, Codes(draws, 2017001), OpenTime(2017001))));
            int count = draws.ToList().Count();
            Assert.True(draws.Save(draws.Make(2017001, Codes(draws, 2017001, 1), OpenTime(2017001))));
            var changed = Codes(draws, 2017001, 2);
            // Classes without Update save a third time; either way the row count must not change
            // and the codes must be those of the last write, shift 2.
            if (draws.Update != null)
                Assert.True(draws.Update(draws.Make(2017001, changed, OpenTime(2017001))));
            else
                Assert.True(draws.Save(draws.Make(2017001, changed, OpenTime(2017001))));
            var all = draws.ToList().ToList();
            Assert.Equal(count, all.Count);
            Assert.Equal(changed, (IList<int>)P(all.Single(d => (long)P(d, "Term") == 2017001), "OpenCode"));
        }

        [Theory, MemberData(nameof(With), "Delete")]
        public void DeleteRemovesTheDrawAndFailsForAMissingId(string name)
        {
            var draws = Seeded(name);
            // A fresh term gives a row the test can remove without touching the seeded draws.
            Assert.True(draws.Save(draws.Make(2018001, Codes(draws, 2018001), OpenTime(2018001))));
            int id = IdOf(draws, 2018001);
            Assert.True(draws.Delete(id));
            Assert.Null(draws.Get(id));
            Assert.False(draws.Delete(id));
        }

        // These classes delete a draw together with its trend rows, and a draw without any too.
        [Theory, MemberData(nameof(With), "DeleteWithTrendRows")]
        public void DeleteTakesTheTrendRowsOfTheDrawWithIt(string name)
        {
            var draws = Seeded(name);
            Assert.True(draws.Save(draws.Make(2018001, Codes(draws, 2018001), OpenTime(2018001))));
            int bare = IdOf(draws, 2018001);
            // The first deletion is of a draw with no trend rows, which must still succeed.
            Assert.True(draws.DeleteWithTrendRows(bare));
            Assert.Null(draws.Get(bare));
            Assert.True(draws.Save(draws.Make(2018002, Codes(draws, 2018002), OpenTime(2018002))));
            int id = IdOf(draws, 2018002);

            // Two rows for term 2018002 under different chart ids; both must go with the draw,
            // checked by counting rows with that term.
            string trendTable = "[DT_" + name + "TrendChartData]";
            // One parameter object serves all three commands.
            var term = Db.MakeInParam(Database.InterfaceId, "@Term", DbType.Double, 4, 2018002);
            Db.ExecuteNonQuery(Database.InterfaceId, CommandType.Text, "INSERT INTO " + trendTable + " ([ChartId],[Term],[RecordCount],[ChartType]) VALUES (1,@Term,30,0)", term);
            Db.ExecuteNonQuery(Database.InterfaceId, CommandType.Text, "INSERT INTO " + trendTable + " ([ChartId],[Term],[RecordCount],[ChartType]) VALUES (2,@Term,30,0)", term);
            Assert.True(draws.DeleteWithTrendRows(id));
            Assert.Null(draws.Get(id));
            Assert.Equal(0, Db.ExecuteScalar(Database.InterfaceId, CommandType.Text, "SELECT COUNT(*) FROM " + trendTable + " WHERE [Term]=@Term", term).ToInt());
        }

        [Theory, MemberData(nameof(With), "Trend")]
        public void ToListForTrendReadsTheTwoDrawsUpToTheTermNewestFirst(string name)
        {
            var draws = Seeded(name);
            // From 2015004 the call reads that draw and the one before it, newest first; at
            // 2015001 only the draw itself exists, and before the first term there is nothing.
            var read = draws.Trend(2015004, null).ToList();
            Assert.Equal(new long[] { 2015004, 2015003 }, TermsOf(read));
            AssertCodes(draws, read);
            Assert.Equal(new long[] { 2015001 }, TermsOf(draws.Trend(2015001, new LotterySearchField())));
            Assert.Empty(draws.Trend(2014001, null));
        }

        [Theory, MemberData(nameof(With), "NextTrend")]
        public void ToListForNextTrendReadsTheTwoDrawsFromTheTermOldestFirst(string name)
        {
            var draws = Seeded(name);
            // From 2015002 the call reads that draw and the next one, oldest first.
            var read = draws.NextTrend(2015002, null).ToList();
            Assert.Equal(new long[] { 2015002, 2015003 }, TermsOf(read));
            AssertCodes(draws, read);
        }

        [Theory, MemberData(nameof(With), "ToEnd")]
        public void GetListToEndReadsEveryDrawFromTheTermOldestFirst(string name)
        {
            var draws = Seeded(name);
            var read = draws.ToEnd(2015003, null).ToList();
            // Every seeded draw from 2015003 on, including 2016002 with its -1 code; Seen drops
            // the draws other tests add.
            Assert.Equal(new long[] { 2015003, 2015004, 2016001, 2016002 }, Seen(read));
            AssertCodes(draws, read);
        }

        [Theory, MemberData(nameof(With), "ToEndForChart")]
        public void GetListToEndForChartsTakesTheYearOrRangeOrLatestRecords(string name)
        {
            var draws = Seeded(name);
            // FCSSQ's series keeps the draw whose first code is -1; the others leave it out.
            var kept = TermsOf(draws.ToList().Where(d => name == "FCSSQ" || ((IList<int>)P(d, "OpenCode"))[0] > -1)).OrderByDescending(t => t).ToArray();
            // With Year set, the year decides: from 2015002 the call returns the 2015 draws at or
            // after that term, ignores StartTerm and EndTerm, and sets Record to 1500.
            var year = new TrendChartSearchField { Year = 2015, StartTerm = 2016001, EndTerm = 2016002 };
            var read = draws.ToEndForChart(2015002, year).ToList();
            Assert.Equal(new long[] { 2015004, 2015003, 2015002 }, TermsOf(read));
            AssertCodes(draws, read);
            Assert.Equal(1500, year.Record);

            // Without a year, StartTerm and EndTerm bound the result instead of the term argument,
            // and Record is again set to 1500.
            var range = new TrendChartSearchField { StartTerm = 2015003, EndTerm = 2016002, Record = 1 };
            Assert.Equal(kept.Where(t => t >= 2015003 && t <= 2016002), TermsOf(draws.ToEndForChart(2015001, range)));
            Assert.Equal(1500, range.Record);

            // Without either, Record sets how many of the latest draws come back, and an unset
            // Record becomes 30; a null field returns every kept draw from the term on.
            Assert.Equal(kept.Take(2), TermsOf(draws.ToEndForChart(2015001, new TrendChartSearchField { Record = 2 })));
            var byDefault = new TrendChartSearchField();
            Assert.Equal(kept.Take(30), TermsOf(draws.ToEndForChart(2015001, byDefault)));
            Assert.Equal(30, byDefault.Record);
            Assert.Equal(kept.Where(t => t >= 2015004), TermsOf(draws.ToEndForChart(2015004, null)));
        }

        [Theory, MemberData(nameof(With), "MaxTermInfo")]
        public void GetMaxTermInfoIsTheLatestDraw(string name)
        {
            var draws = Seeded(name);
            var latest = draws.MaxTermInfo();
            // The latest draw may be one the save or delete tests added, in which case AssertCodes
            // checks nothing.
            Assert.Equal(TermsOf(draws.ToList()).Max(), P(latest, "Term"));
            AssertCodes(draws, new[] { latest });
        }

        [Theory, MemberData(nameof(With), "MaxTermInfo")]
        public void GetMaxTermInfoOfAnEmptyTableIsNull(string name)
        {
            // Empties the lottery's table; the next Seeded call writes the seeded draws back, by
            // save or by the SQL insert.
            Db.ExecuteNonQuery(Database.InterfaceId, CommandType.Text, "DELETE FROM [DT_" + name + "]");
            Assert.Null(All().Single(d => d.Name == name).MaxTermInfo());
        }

        [Fact]
        public void FCSSQWeekFiltersKeepTheDrawsOfThatWeekday()
        {
            Seeded("FCSSQ");
            IFCSSQService s = new FCSSQManage(Database.InterfaceId);
            var sunday = new LotterySearchField { Week = 1 };
            // Week 1 keeps the Sunday draws 2015004 and 2015001 up to the term, newest first; Week
            // 3 keeps the two Tuesday draws.
            Assert.Equal(new long[] { 2015004, 2015001 }, TermsOf(s.ToListForTrend(2015004, sunday)));
            Assert.Equal(new long[] { 2016002, 2015002 }, TermsOf(s.ToListForTrend(2016002, new LotterySearchField { Week = 3 })));
            // From 2015002 the next-trend and to-end calls take the Sundays after it, oldest
            // first; the chart overload with Year 2015 gives that year's Sundays, newest first.
            Assert.Equal(new long[] { 2015004, 2016001 }, TermsOf(s.ToListForNextTrend(2015002, sunday)));
            Assert.Equal(new long[] { 2015004, 2016001 }, Seen(s.GetListToEnd(2015002, sunday)));
            Assert.Equal(new long[] { 2015004, 2015001 }, TermsOf(s.GetListToEnd(2015001, new TrendChartSearchField { Year = 2015, Week = 1 })));
        }
    }
}
