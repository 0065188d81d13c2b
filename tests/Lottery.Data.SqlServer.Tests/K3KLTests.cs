/*
 * Runs one set of theories over each class listed in Games, seeding five fixed draws before each
 * test and reading them back through one query. The Draws wrapper holds the service as dynamic, so
 * each call binds at run time and its result list becomes a List<object>. Entity properties are
 * set and read by reflection by name. Game flags choose which theories a class takes: ChartSeries
 * for next-trend and to-end tests, TopList for GetTopListDesc, and ToList for the full-list check.
 * Saving a stored term updates it, so reseeding restores the same rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lottery.Data.SqlServer.Frequency;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// The quick-three, happy-ten, happy-twelve and happy-eight draws share one shape, so every
    /// test runs once for each of their fifteen classes, called through the class's own service.
    /// </summary>
    public class K3KLTests : IClassFixture<Database>
    {
        /// <summary>
        /// Per-class settings. Codes is the number of OpenCode properties; ChartSeries and ToList
        /// default to true and TopList to false.
        /// </summary>
        private sealed class Game
        {
            public string Name;
            public Func<object> Service;
            public Type Entity;
            public int Codes;
            public bool ChartSeries = true;
            public bool TopList;
            public bool ToList = true;
        }

        /// <summary>
        /// Names are passed as theory data and looked up again with Single, so they must be unique.
        /// </summary>
        private static readonly Game[] Games =
        {
            new Game { Name = "K3AnHui", Service = () => (IK3AnHuiService)new K3AnHuiManage(Database.InterfaceId), Entity = typeof(K3Info_AnHui), Codes = 3 },
            new Game { Name = "K3HeBei", Service = () => (IK3HeBeiService)new K3HeBeiManage(Database.InterfaceId), Entity = typeof(K3Info_HeBei), Codes = 3 },
            new Game { Name = "K3HuBei", Service = () => (IK3HuBeiService)new K3HuBeiManage(Database.InterfaceId), Entity = typeof(K3Info_HuBei), Codes = 3 },
            new Game { Name = "K3JiLin", Service = () => (IK3JiLinService)new K3JiLinManage(Database.InterfaceId), Entity = typeof(K3Info_JiLin), Codes = 3 },
            new Game { Name = "K3JiangSu", Service = () => (IK3JiangSuService)new K3JiangSuManage(Database.InterfaceId), Entity = typeof(K3Info_JiangSu), Codes = 3 },
            new Game { Name = "K3NeiMengGu", Service = () => (IK3NeiMengGuService)new K3NeiMengGuManage(Database.InterfaceId), Entity = typeof(K3Info_NeiMengGu), Codes = 3 },
            new Game { Name = "KL10FChongQing", Service = () => (IKL10FChongQingService)new KL10FChongQingManage(Database.InterfaceId), Entity = typeof(KL10FInfo_ChongQing), Codes = 8 },
            new Game { Name = "KL10FGuangDong", Service = () => (IKL10FGuangDongService)new KL10FGuangDongManage(Database.InterfaceId), Entity = typeof(KL10FInfo_GuangDong), Codes = 8 },
            new Game { Name = "KL10FGuangXi", Service = () => (IKL10FGuangXiService)new KL10FGuangXiManage(Database.InterfaceId), Entity = typeof(KL10FInfo_GuangXi), Codes = 5 },
            new Game { Name = "KL10FHuNan", Service = () => (IKL10FHuNanService)new KL10FHuNanManage(Database.InterfaceId), Entity = typeof(KL10FInfo_HuNan), Codes = 8 },
            new Game { Name = "KL10FShanXi", Service = () => (IKL10FShanXiService)new KL10FShanXiManage(Database.InterfaceId), Entity = typeof(KL10FInfo_ShanXi), Codes = 8 },
            new Game { Name = "KL10FTianJin", Service = () => (IKL10FTianJinService)new KL10FTianJinManage(Database.InterfaceId), Entity = typeof(KL10FInfo_TianJin), Codes = 8 },
            new Game { Name = "KL12LiaoNing", Service = () => (IKL12LiaoNingService)new KL12LiaoNingManage(Database.InterfaceId), Entity = typeof(KL12Info_LiaoNing), Codes = 5, TopList = true },
            new Game { Name = "KL12SiChuan", Service = () => (IKL12SiChuanService)new KL12SiChuanManage(Database.InterfaceId), Entity = typeof(KL12Info_SiChuan), Codes = 5, TopList = true },
            new Game { Name = "KL8BeiJing", Service = () => (IKL8BeiJingService)new KL8BeiJingManage(Database.InterfaceId), Entity = typeof(KL8Info_BeiJing), Codes = 21, ChartSeries = false, ToList = false }
        };

        public static IEnumerable<object[]> All()
        {
            return Games.Select(g => new object[] { g.Name });
        }

        public static IEnumerable<object[]> WithChartSeries()
        {
            return Games.Where(g => g.ChartSeries).Select(g => new object[] { g.Name });
        }

        public static IEnumerable<object[]> WithTopList()
        {
            return Games.Where(g => g.TopList).Select(g => new object[] { g.Name });
        }

        // The draws every test starts from; a save of a saved term updates it, so saving them
        // again before each test restores them. Draw k has the codes k*10+1, k*10+2, ...
        private static readonly long[] Terms = { 2015001, 2015002, 2015003, 2015004, 2016001 };
        /// <summary>
        /// Parallel to Terms by index. The first three fall on March 5 at 00:00, 10:00 and
        /// 23:59:59, so the by-day tests can cover both edges of the day.
        /// </summary>
        private static readonly DateTime[] OpenTimes =
        {
            new DateTime(2015, 3, 5), new DateTime(2015, 3, 5, 10, 0, 0), new DateTime(2015, 3, 5, 23, 59, 59),
            new DateTime(2015, 3, 6, 9, 0, 0), new DateTime(2016, 1, 1, 9, 0, 0)
        };
        /// <summary>
        /// Every seeded draw gets this Addtime, which the top-list test reads back.
        /// </summary>
        private static readonly DateTime Added = new DateTime(2016, 1, 2, 8, 0, 0);

        public K3KLTests(Database database)
        {
        }

        /// <summary>
        /// One class's service: the calls go to the class itself, their rows come back as objects.
        /// </summary>
        private sealed class Draws
        {
            private readonly dynamic service;

            public Draws(Game game)
            {
                // A new service instance for each Draws wrapper, so each test gets its own.
                service = game.Service();
            }

            /// <summary>
            /// The argument is cast to dynamic so Save is resolved against the entity's runtime
            /// type.
            /// </summary>
            public bool Save(object draw) { return service.Save((dynamic)draw); }
            public object Get(int id) { return service.Get(id); }
            public bool Delete(int id) { return service.Delete(id); }
            public LotteryOpenCode Latest() { return service.GetLatestOpenCodeForCatch(); }
            public List<object> ToList() { return Rows(service.ToList()); }
            public List<object> Trend(long term, LotterySearchField fields) { return Rows(service.ToListForTrend(term, fields)); }
            public List<object> NextTrend(long term, LotterySearchField fields) { return Rows(service.ToListForNextTrend(term, fields)); }
            public List<object> ToEnd(long term, LotterySearchField fields) { return Rows(service.GetListToEnd(term, fields)); }
            /// <summary>
            /// The static type of fields picks this overload or the one above, which is why callers
            /// cast null.
            /// </summary>
            public List<object> ToEnd(long term, TrendChartSearchField fields) { return Rows(service.GetListToEnd(term, fields)); }
            public List<object> ByYear(DateTime time) { return Rows(service.ToListByYear(time)); }
            public List<object> ByDate(DateTime date) { return Rows(service.GetListByDate(date)); }
            public List<object> TopDesc(LotterySearchField fields) { return Rows(service.GetTopListDesc(fields)); }

            private static List<object> Rows(object list)
            {
                // Turns whatever list the service returns into objects the reflection helpers can
                // read.
                return ((IEnumerable)list).Cast<object>().ToList();
            }
        }

        private static Draws Seed(Game game)
        {
            var draws = new Draws(game);
            for (int k = 0; k < Terms.Length; k++)
                Assert.True(draws.Save(Draw(game, Terms[k], OpenTimes[k], CodesOf(game, k + 1))));
            return draws;
        }

        private static object Draw(Game game, long term, DateTime openTime, IEnumerable<int> codes)
        {
            object draw = Activator.CreateInstance(game.Entity);
            game.Entity.GetProperty("Term").SetValue(draw, term);
            game.Entity.GetProperty("OpenTime").SetValue(draw, openTime);
            game.Entity.GetProperty("Addtime").SetValue(draw, Added);
            int i = 1;
            // Sets OpenCode1, OpenCode2, ... in the order the codes come; one code more than the
            // entity has makes GetProperty return null and SetValue throw.
            foreach (int code in codes)
                game.Entity.GetProperty("OpenCode" + i++).SetValue(draw, code);
            return draw;
        }

        private static T P<T>(object draw, string name)
        {
            // The cast unboxes, so T must be the property's exact type, for example long for Term.
            return (T)draw.GetType().GetProperty(name).GetValue(draw);
        }

        private static int[] Codes(Game game, object draw)
        {
            return Enumerable.Range(1, game.Codes).Select(i => P<int>(draw, "OpenCode" + i)).ToArray();
        }

        private static int[] List(object draw)
        {
            // Reads the list form OpenCode, while Codes reads the separate numbered properties, so
            // the tests check both.
            return P<IList<int>>(draw, "OpenCode").ToArray();
        }

        private static int[] CodesOf(Game game, int k)
        {
            return Enumerable.Range(1, game.Codes).Select(i => k * 10 + i).ToArray();
        }

        private static long[] TermsOf(IEnumerable<object> draws)
        {
            return draws.Select(d => P<long>(d, "Term")).ToArray();
        }

        private static int IdOf(Draws draws, long term, DateTime day)
        {
            // The Id is found among the draws of the given day; Single throws unless exactly one
            // has the term.
            return P<int>(draws.ByDate(day).Single(d => P<long>(d, "Term") == term), "Id");
        }

        [Theory]
        [MemberData(nameof(All))]
        public void SavedDrawsReadBackThroughGetAndToList(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            object draw = draws.Get(IdOf(draws, 2015002, OpenTimes[1]));
            Assert.Equal(2015002L, P<long>(draw, "Term"));
            Assert.Equal(CodesOf(game, 2), Codes(game, draw));
            Assert.Equal(OpenTimes[1], P<DateTime>(draw, "OpenTime"));
            Assert.NotEqual(DateTime.MinValue, P<DateTime>(draw, "Addtime"));
            Assert.Null(draws.Get(-1));
            // KL8BeiJing sets ToList to false, so it skips the full-list check.
            if (!game.ToList)
                return;
            var all = draws.ToList();
            // The table must hold only the seeded terms for this to match exactly.
            Assert.Equal(Terms, TermsOf(all));
            Assert.Equal(CodesOf(game, 4), List(all[3]));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void SavingTheSameTermAgainUpdatesTheDraw(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            int id = IdOf(draws, 2015003, OpenTimes[2]);
            // Re-saving 2015003 with the ninth codes keeps three rows on that day, and the same Id
            // now returns the new codes.
            Assert.True(draws.Save(Draw(game, 2015003, OpenTimes[2], CodesOf(game, 9))));
            Assert.Equal(3, draws.ByDate(OpenTimes[2]).Count);
            Assert.Equal(CodesOf(game, 9), Codes(game, draws.Get(id)));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void DeleteRemovesTheDrawAndFailsForAMissingId(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            // 2016001 is the only draw on its day, so after the delete that day's list is empty;
            // Seed restores it for the next test.
            int id = IdOf(draws, 2016001, OpenTimes[4]);
            Assert.True(draws.Delete(id));
            Assert.Null(draws.Get(id));
            Assert.False(draws.Delete(id));
            Assert.Empty(draws.ByDate(OpenTimes[4]));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void GetLatestOpenCodeForCatchReadsTheLatestDraw(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            LotteryOpenCode latest = draws.Latest();
            Assert.Equal(2016001L, latest.Term);
            Assert.Equal(OpenTimes[4], latest.OpenTime);
            // Addtime must equal what Get reads for the stored row.
            Assert.Equal(P<DateTime>(draws.Get(IdOf(draws, 2016001, OpenTimes[4])), "Addtime"), latest.Addtime);
        }

        [Theory]
        [MemberData(nameof(All))]
        public void ToListForTrendReadsTheTwoDrawsUpToTheTerm(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            // The term and the one before, newest first. A term past every stored one gives the
            // latest two.
            var rows = draws.Trend(2015003, null);
            Assert.Equal(new long[] { 2015003, 2015002 }, TermsOf(rows));
            Assert.Equal(CodesOf(game, 3), List(rows[0]));
            Assert.Equal(OpenTimes[2], P<DateTime>(rows[0], "OpenTime"));
            Assert.Equal(new long[] { 2016001, 2015004 }, TermsOf(draws.Trend(2099001, new LotterySearchField())));
        }

        [Theory]
        [MemberData(nameof(WithChartSeries))]
        public void ToListForNextTrendAndGetListToEndReadFromTheTermOnward(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            // The term and the one after, ascending; GetListToEnd then keeps every draw from the
            // term on.
            var next = draws.NextTrend(2015003, null);
            Assert.Equal(new long[] { 2015003, 2015004 }, TermsOf(next));
            Assert.Equal(CodesOf(game, 4), List(next[1]));
            var toEnd = draws.ToEnd(2015003, (LotterySearchField)null);
            Assert.Equal(new long[] { 2015003, 2015004, 2016001 }, TermsOf(toEnd));
            Assert.Equal(CodesOf(game, 5), List(toEnd[2]));
        }

        [Theory]
        [MemberData(nameof(WithChartSeries))]
        public void GetListToEndForChartsTakesTheYearOrRangeOrLatestRecords(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            // With Year set, the 2015 draws from the given term on come back newest first.
            // StartTerm and EndTerm are not applied, and Record becomes 1500.
            var year = new TrendChartSearchField { Year = 2015, StartTerm = 2015002, EndTerm = 2015002 };
            var rows = draws.ToEnd(2015002, year);
            Assert.Equal(new long[] { 2015004, 2015003, 2015002 }, TermsOf(rows));
            Assert.Equal(CodesOf(game, 4), List(rows[0]));
            Assert.Equal(1500, year.Record);
            // The range 2015002 to 2015003 is inclusive, and Record 1 is replaced by 1500. With
            // only StartTerm set, Record 2 takes the latest two. Empty fields take all five and
            // set Record to 30.
            var range = new TrendChartSearchField { StartTerm = 2015002, EndTerm = 2015003, Record = 1 };
            Assert.Equal(new long[] { 2015003, 2015002 }, TermsOf(draws.ToEnd(2015001, range)));
            Assert.Equal(1500, range.Record);
            Assert.Equal(new long[] { 2016001, 2015004 }, TermsOf(draws.ToEnd(2015001, new TrendChartSearchField { Record = 2, StartTerm = 2015002 })));
            var byDefault = new TrendChartSearchField();
            Assert.Equal(Enumerable.Reverse(Terms), TermsOf(draws.ToEnd(2015001, byDefault)));
            Assert.Equal(30, byDefault.Record);
            Assert.Equal(new long[] { 2016001, 2015004 }, TermsOf(draws.ToEnd(2015004, (TrendChartSearchField)null)));
        }

        [Theory]
        [MemberData(nameof(WithChartSeries))]
        public void GetListToEndForChartsLeavesOutDrawsWithANegativeFirstCode(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            // Re-saves 2015004 with -1 as its first code. The chart form then skips it, while the
            // plain LotterySearchField form still returns it.
            Assert.True(draws.Save(Draw(game, 2015004, OpenTimes[3], new[] { -1 }.Concat(CodesOf(game, 4).Skip(1)))));
            Assert.Equal(new long[] { 2016001, 2015003 }, TermsOf(draws.ToEnd(2015003, new TrendChartSearchField())));
            Assert.Equal(new long[] { 2015003, 2015004, 2016001 }, TermsOf(draws.ToEnd(2015003, new LotterySearchField())));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void ToListByYearAndGetListByDateReadOneDay(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            var day = new DateTime(2015, 3, 5, 14, 0, 0);
            // ToListByYear leaves out the draw at the midnight that starts the day; GetListByDate keeps it.
            var byYear = draws.ByYear(day);
            Assert.Equal(new long[] { 2015002, 2015003 }, TermsOf(byYear));
            Assert.Equal(CodesOf(game, 3), List(byYear[1]));
            Assert.Equal(OpenTimes[2], P<DateTime>(byYear[1], "OpenTime"));
            var byDate = draws.ByDate(day);
            Assert.Equal(new long[] { 2015001, 2015002, 2015003 }, TermsOf(byDate));
            Assert.Equal(CodesOf(game, 1), List(byDate[0]));
            Assert.Equal(OpenTimes[0], P<DateTime>(byDate[0], "OpenTime"));
            // Each row of the day has its own positive Id.
            Assert.Equal(3, byDate.Select(d => P<int>(d, "Id")).Where(id => id > 0).Distinct().Count());
            // March 7 holds no seeded draw, so the list is empty.
            Assert.Empty(draws.ByDate(new DateTime(2015, 3, 7)));
        }

        [Theory]
        [MemberData(nameof(WithTopList))]
        public void GetTopListDescReadsTheLatestDrawsNewestFirst(string name)
        {
            Game game = Games.Single(g => g.Name == name);
            var draws = Seed(game);
            // TopSize 2 takes the two highest terms. Null fields take every draw, newest first.
            var top = draws.TopDesc(new LotterySearchField { TopSize = 2 });
            Assert.Equal(new long[] { 2016001, 2015004 }, TermsOf(top));
            Assert.Equal(CodesOf(game, 5), List(top[0]));
            Assert.Equal(Added, P<DateTime>(top[0], "Addtime"));
            Assert.Equal(Enumerable.Reverse(Terms), TermsOf(draws.TopDesc(null)));
        }
    }
}
