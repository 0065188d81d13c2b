/*
 * Runs the same xUnit theories against every regional 11x5 draw repository, each created fresh by
 * a factory looked up by region name. A test first clears its region's table with a raw DELETE and
 * saves the four fixed draws through the repository. It then reads them back through one query
 * method and compares terms, codes and times. Calls go through dynamic, so each method is found on
 * the service at run time. The entity type used for a save is taken from the first generic base
 * class of the service. Tests fed by WithKey look up a row's Id through GetListByDate before they
 * call Get or Delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lottery.Data.SqlServer.Frequency;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// The 11-from-5 draws. Every region's class has the same shape, so each job is tested once
    /// over every class that has it; each test starts from an empty table of its region.
    /// </summary>
    public class GP11x5Tests : IClassFixture<Database>
    {
        /// <summary>
        /// Each call builds a new service, so no test shares an instance. The key also forms the
        /// table name cleared in Empty, so it must equal the table's suffix: "AnHui" clears
        /// [GP_11x5_AnHui].
        /// </summary>
        private static readonly Dictionary<string, Func<object>> Services = new Dictionary<string, Func<object>>
        {
            ["AnHui"] = () => (I11x5AnHuiService)new GP11x5AnHuiManage(Database.InterfaceId),
            ["ChongQing"] = () => (I11x5ChongQingService)new GP11x5ChongQingManage(Database.InterfaceId),
            ["FuJian"] = () => (I11x5FuJianService)new GP11x5FuJianManage(Database.InterfaceId),
            ["GanSu"] = () => (I11x5GanSuService)new GP11x5GanSuManage(Database.InterfaceId),
            ["GuangDong"] = () => (I11x5GuangDongService)new GP11x5GuangDongManage(Database.InterfaceId),
            ["GuiZhou"] = () => (I11x5GuiZhouService)new GP11x5GuiZhouManage(Database.InterfaceId),
            ["HeBei"] = () => (I11x5HeBeiService)new GP11x5HeBeiManage(Database.InterfaceId),
            ["HeiLongJiang"] = () => (I11x5HeiLongJiangService)new GP11x5HeiLongJiangManage(Database.InterfaceId),
            ["HuBei"] = () => (I11x5HuBeiService)new GP11x5HuBeiManage(Database.InterfaceId),
            ["JiLin"] = () => (I11x5JiLinService)new GP11x5JiLinManage(Database.InterfaceId),
            ["JiangSu"] = () => (I11x5JiangSuService)new GP11x5JiangSuManage(Database.InterfaceId),
            ["JiangXi"] = () => (I11x5JiangXiService)new GP11x5JiangXiManage(Database.InterfaceId),
            ["LiaoNing"] = () => (I11x5LiaoNingService)new GP11x5LiaoNingManage(Database.InterfaceId),
            ["NeiMengGu"] = () => (I11x5NeiMengGuService)new GP11x5NeiMengGuManage(Database.InterfaceId),
            ["ShanDong"] = () => (I11x5ShanDongService)new GP11x5ShanDongManage(Database.InterfaceId),
            ["ShanXiTaiYuan"] = () => (I11x5ShanXiTaiYuanService)new GP11x5ShanXiTaiYuanManage(Database.InterfaceId),
            ["ShanXiXiAn"] = () => (I11x5ShanXiXiAnService)new GP11x5ShanXiXiAnManage(Database.InterfaceId),
            ["ShangHai"] = () => (I11x5ShangHaiService)new GP11x5ShangHaiManage(Database.InterfaceId),
            ["SiChuan"] = () => (I11x5SiChuanService)new GP11x5SiChuanManage(Database.InterfaceId),
            ["TianJin"] = () => (I11x5TianJinService)new GP11x5TianJinManage(Database.InterfaceId),
            ["XinJiang"] = () => (I11x5XiJiangService)new GP11x5XiJiangManage(Database.InterfaceId),
            ["YunNan"] = () => (I11x5YunNanService)new GP11x5YunNanManage(Database.InterfaceId),
            ["ZheJiang"] = () => (I11x5ZheJiangService)new GP11x5ZheJiangManage(Database.InterfaceId),
        };

        // The classes with Get, Delete and GetListByDate.
        private static readonly string[] Keyed = { "GuangDong", "HeBei", "HeiLongJiang", "JiLin", "JiangSu", "JiangXi", "LiaoNing", "ShanDong", "YunNan", "ZheJiang" };

        /// <summary>
        /// Gives one theory row per key of Services, each row holding only the name.
        /// </summary>
        public static IEnumerable<object[]> All => Services.Keys.Select(n => new object[] { n });
        /// <summary>
        /// Every name here must also be a key of Services, or Empty throws KeyNotFoundException
        /// when it looks up the factory.
        /// </summary>
        public static IEnumerable<object[]> WithKey => Keyed.Select(n => new object[] { n });

        /// <summary>
        /// A midnight; the open times in Draws are placed relative to it, so the by-day tests can
        /// put draws on and just past the day's edges.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2015, 3, 10);

        // The draws every test starts from: the first opens at the day's first midnight, the third
        // (not drawn yet: first code -1) at the next midnight.
        private static readonly (long Term, DateTime OpenTime, int[] Codes)[] Draws =
        {
            (2015001, Day, new[] { 1, 2, 3, 4, 5 }),
            (2015002, Day.AddHours(10.5), new[] { 6, 7, 8, 9, 10 }),
            (2015003, Day.AddDays(1), new[] { -1, 2, 3, 4, 5 }),
            (2016001, new DateTime(2016, 1, 1, 10, 0, 0), new[] { 11, 10, 9, 8, 7 }),
        };

        /// <summary>
        /// The table is emptied before the service is built, so a test sees only the rows it saves.
        /// The result is dynamic so region-specific methods can be called by name.
        /// </summary>
        private static dynamic Empty(string name)
        {
            new DbHelper().ExecuteNonQuery(Database.InterfaceId, CommandType.Text, "DELETE FROM [GP_11x5_" + name + "]");
            return Services[name]();
        }

        /// <summary>
        /// Saves the draws in array order, which is also ascending term order, and fails the test
        /// on the first Save that returns false.
        /// </summary>
        private static dynamic Seeded(string name)
        {
            dynamic service = Empty(name);
            foreach (var d in Draws)
                Assert.True(service.Save((dynamic)Draw(service, d.Term, d.OpenTime, d.Codes)));
            return service;
        }

        /// <summary>
        /// Walks up the base types until it reaches a generic one and instantiates that type's
        /// first type argument as the entity. If no base is generic, the loop runs past object to
        /// null and IsGenericType throws. The cast needs the entity to derive from GP11x5Info.
        /// </summary>
        private static GP11x5Info Draw(object service, long term, DateTime openTime, int[] codes)
        {
            Type type = service.GetType();
            while (!type.IsGenericType)
                type = type.BaseType;
            var draw = (GP11x5Info)Activator.CreateInstance(type.GetGenericArguments()[0]);
            draw.Term = term;
            draw.OpenTime = openTime;
            // Stamping Addtime five minutes after OpenTime gives a value the latest-draw test can
            // check, for example 10:00 becomes 10:05.
            draw.Addtime = openTime.AddMinutes(5);
            // codes needs at least five items; any after the fifth are ignored.
            draw.OpenCode1 = codes[0]; draw.OpenCode2 = codes[1]; draw.OpenCode3 = codes[2]; draw.OpenCode4 = codes[3]; draw.OpenCode5 = codes[4];
            return draw;
        }

        private static GP11x5Info[] List(object draws)
        {
            // IEnumerable<T> is covariant, so a list of any GP11x5Info subclass casts here;
            // anything else throws InvalidCastException.
            return ((IEnumerable<GP11x5Info>)draws).ToArray();
        }

        private static long[] Terms(object draws)
        {
            return List(draws).Select(d => d.Term).ToArray();
        }

        private static int IdOf(dynamic service, long term)
        {
            // Reads the day of the term's OpenTime and picks the single row with that term. Single
            // throws if the term is not in Draws or appears twice on that day. GetListByDate is
            // needed, so this only works for the Keyed classes.
            return ((IEnumerable<GP11x5Info>)service.GetListByDate(Draws.Single(d => d.Term == term).OpenTime)).Single(d => d.Term == term).Id;
        }

        [Theory, MemberData(nameof(All))]
        public void SavedDrawsComeBackThroughToListOldestFirst(string name)
        {
            // ToList must return the terms in the same ascending order as Draws, so all[1] is
            // 2015002. OpenCode is read in its list form here.
            GP11x5Info[] all = List(Seeded(name).ToList());
            Assert.Equal(Draws.Select(d => d.Term), all.Select(d => d.Term));
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, all[1].OpenCode);
            Assert.Equal(Day.AddHours(10.5), all[1].OpenTime);
        }

        [Theory, MemberData(nameof(All))]
        public void SavingAStoredTermAgainUpdatesIt(string name)
        {
            dynamic service = Seeded(name);
            // Saving 2015002 again with new codes and 11:00 keeps the count at four and changes
            // the row in place. The save matches on term and does not insert a second row.
            Assert.True(service.Save((dynamic)Draw(service, 2015002, Day.AddHours(11), new[] { 5, 4, 3, 2, 1 })));
            GP11x5Info[] all = List(service.ToList());
            Assert.Equal(Draws.Length, all.Length);
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, all[1].OpenCode);
            Assert.Equal(Day.AddHours(11), all[1].OpenTime);
        }

        [Theory, MemberData(nameof(All))]
        public void GetLatestOpenCodeForCatchReadsTheHighestTermOrNull(string name)
        {
            // An empty table gives null. After seeding, the highest term 2016001 comes back with
            // its open time.
            Assert.Null(Empty(name).GetLatestOpenCodeForCatch());
            LotteryOpenCode latest = Seeded(name).GetLatestOpenCodeForCatch();
            Assert.Equal(2016001, latest.Term);
            Assert.Equal(new DateTime(2016, 1, 1, 10, 0, 0), latest.OpenTime);
            // HeBei saves with its own SQL, which stamps the time of the save.
            if (name != "HeBei")
                Assert.Equal(new DateTime(2016, 1, 1, 10, 5, 0), latest.Addtime);
            else
                Assert.True(latest.Addtime > DateTime.Now.AddHours(-1));
        }

        [Theory, MemberData(nameof(All))]
        public void ToListForTrendReadsTheTermAndTheOneBefore(string name)
        {
            dynamic service = Seeded(name);
            // The term itself comes first, then the one before it. A term below every stored one
            // gives an empty list, and null search fields are accepted.
            GP11x5Info[] draws = List(service.ToListForTrend(2015002L, new LotterySearchField()));
            Assert.Equal(new[] { 2015002L, 2015001 }, draws.Select(d => d.Term));
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, draws[0].OpenCode);
            Assert.Equal(Day, draws[1].OpenTime);
            Assert.Empty(Terms(service.ToListForTrend(2014999L, (LotterySearchField)null)));
        }

        [Theory, MemberData(nameof(All))]
        public void ToListForNextTrendReadsTheTermAndTheOneAfter(string name)
        {
            dynamic service = Seeded(name);
            // From 2015002 the next draw is 2015003, even though its first code is -1. From the
            // last stored term only that term comes back.
            Assert.Equal(new[] { 2015002L, 2015003 }, Terms(service.ToListForNextTrend(2015002L, new LotterySearchField())));
            Assert.Equal(new[] { 2016001L }, Terms(service.ToListForNextTrend(2016001L, (LotterySearchField)null)));
        }

        [Theory, MemberData(nameof(All))]
        public void GetListToEndReadsEveryDrawFromTheTermOldestFirst(string name)
        {
            // The LotterySearchField overload keeps every draw from the term on, ascending,
            // including the undrawn 2015003; draws[2] is 2016001.
            GP11x5Info[] draws = List(Seeded(name).GetListToEnd(2015002L, new LotterySearchField()));
            Assert.Equal(new[] { 2015002L, 2015003, 2016001 }, draws.Select(d => d.Term));
            Assert.Equal(new[] { 11, 10, 9, 8, 7 }, draws[2].OpenCode);
        }

        [Theory, MemberData(nameof(All))]
        public void GetListToEndForChartsReadsTheLatest30DrawnNewestFirst(string name)
        {
            // Because the field object's runtime type is TrendChartSearchField, the dynamic call
            // picks the chart overload. That overload writes its Record back into the object,
            // which is read after the call.
            var fields = new TrendChartSearchField();
            GP11x5Info[] draws = List(Seeded(name).GetListToEnd(2015001L, fields));
            // The draw of 2015003 is not drawn yet (first code -1), so it is left out.
            Assert.Equal(new[] { 2016001L, 2015002, 2015001 }, draws.Select(d => d.Term));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, draws[2].OpenCode);
            Assert.Equal(30, fields.Record);
        }

        [Theory, MemberData(nameof(All))]
        public void GetListToEndForChartsTakesTheYearElseTheRangeElseTheRecord(string name)
        {
            dynamic service = Seeded(name);
            // Year wins over StartTerm, EndTerm and Record: only the drawn 2015 draws come back,
            // newest first, and Record is set to 1500.
            var year = new TrendChartSearchField { Year = 2015, StartTerm = 2016001, EndTerm = 2016001, Record = 1 };
            Assert.Equal(new[] { 2015002L, 2015001 }, Terms(service.GetListToEnd(2015001L, year)));
            Assert.Equal(1500, year.Record);
            // With both ends set, the draws from StartTerm to EndTerm inclusive come back newest
            // first, and Record 1 is replaced by 1500.
            var range = new TrendChartSearchField { StartTerm = 2015002, EndTerm = 2016001, Record = 1 };
            Assert.Equal(new[] { 2016001L, 2015002 }, Terms(service.GetListToEnd(2015001L, range)));
            Assert.Equal(1500, range.Record);
            // With only StartTerm set, the range is not applied and Record 2 takes the latest two
            // drawn draws. The null call is cast so the chart overload still binds.
            var halfRange = new TrendChartSearchField { StartTerm = 2015002, Record = 2 };
            Assert.Equal(new[] { 2016001L, 2015002 }, Terms(service.GetListToEnd(2015001L, halfRange)));
            Assert.Equal(new[] { 2016001L, 2015002 }, Terms(service.GetListToEnd(2015002L, (TrendChartSearchField)null)));
        }

        [Theory, MemberData(nameof(All))]
        public void ToListByYearReadsTheDrawsInsideTheDay(string name)
        {
            dynamic service = Seeded(name);
            // Both ends are left out; XinJiang's day runs from 09:59:59.999 to the next day's.
            long[] expected = name == "XinJiang" ? new[] { 2015002L, 2015003 } : new[] { 2015002L };
            Assert.Equal(expected, Terms(service.ToListByYear(Day.AddHours(15))));
            // Two days earlier holds no draws, so the list is empty rather than null.
            Assert.Empty(Terms(service.ToListByYear(Day.AddDays(-2))));
        }

        [Theory, MemberData(nameof(WithKey))]
        public void GetListByDateReadsTheDrawsOfTheDayWithItsFirstSecond(string name)
        {
            // The day's list keeps the midnight draw 2015001 but not 2015003 at the next midnight,
            // oldest first.
            GP11x5Info[] draws = List(Seeded(name).GetListByDate(Day.AddHours(15)));
            Assert.Equal(new[] { 2015001L, 2015002 }, draws.Select(d => d.Term));
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, draws[1].OpenCode);
            Assert.Equal(Day.AddHours(10.5), draws[1].OpenTime);
        }

        [Theory, MemberData(nameof(WithKey))]
        public void GetReadsTheDrawByIdOrNull(string name)
        {
            dynamic service = Seeded(name);
            // Get returns the separate OpenCode1..5 properties, compared here in order; an Id no
            // row has gives null.
            GP11x5Info draw = service.Get(IdOf(service, 2015002));
            Assert.Equal(2015002, draw.Term);
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, new[] { draw.OpenCode1, draw.OpenCode2, draw.OpenCode3, draw.OpenCode4, draw.OpenCode5 });
            Assert.Equal(Day.AddHours(10.5), draw.OpenTime);
            Assert.NotEqual(DateTime.MinValue, draw.Addtime);
            Assert.Null(service.Get(-1));
        }

        [Theory, MemberData(nameof(WithKey))]
        public void DeleteRemovesTheDrawAndFailsForAMissingId(string name)
        {
            dynamic service = Seeded(name);
            int id = IdOf(service, 2015001);
            // The first Delete succeeds. Get then finds nothing, and a second Delete of the same
            // Id returns false. The other three draws keep their order.
            Assert.True(service.Delete(id));
            Assert.Null(service.Get(id));
            Assert.False(service.Delete(id));
            Assert.Equal(new[] { 2015002L, 2015003, 2016001 }, Terms(service.ToList()));
        }
    }
}
