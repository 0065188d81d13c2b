/*
 * Tests the draw repositories of several high-frequency lotteries through a generic base whose
 * tests each concrete class inherits. A concrete class passes its code count and an Api of
 * delegates bound to its service's methods. The base constructor saves six fixed draws before
 * every test, and the tests compare what those delegates read back. Properties of T are set and
 * read by reflection by name, so T needs Term, Id, OpenTime, Addtime and OpenCode1 up to the code
 * count. SeriesDrawTests adds ToList, next-trend and to-end tests for classes that fill those
 * delegates. SSCTests separately checks saving and the latest draw for three SSC regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lottery.Data.SqlServer.Frequency;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.Frequency.BaseInfo;
using Lottery.Entity.Lottery.LotterySearchField;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Lottery.Frequency;
using Xunit;

namespace Lottery.Data.SqlServer.Tests.HighFrequency
{
    /// <summary>
    /// The jobs of a high-frequency draw repository, each through the class's own interface: a test
    /// class per lottery hands its methods in. The draws have codes only as properties OpenCode1..n,
    /// so they are set and read by name.
    /// </summary>
    public abstract class DrawTests<T> : IClassFixture<Database> where T : class, new()
    {
        /// <summary>
        /// The tests call these delegates in place of the service. Next, ToEnd and ToEndChart are
        /// only called by SeriesDrawTests, so PK10 and SSL leave them null.
        /// </summary>
        protected class Api
        {
            public IRepository<T> Repo;
            public Func<LotteryOpenCode> Latest;
            public Func<long, LotterySearchField, IList<T>> Trend, Next, ToEnd;
            public Func<long, TrendChartSearchField, IList<T>> ToEndChart;
            public Func<DateTime, IList<T>> ByYear, ByDate;
        }

        // 2015001 and 2015004 are drawn at midnight; 2015005 is a draw whose first code is -1.
        private static readonly (long Term, DateTime Open)[] Draws =
        {
            (2015001, new DateTime(2015, 3, 7)), (2015002, new DateTime(2015, 3, 7, 10, 0, 0)),
            (2015003, new DateTime(2015, 3, 7, 23, 59, 59)), (2015004, new DateTime(2015, 3, 8)),
            (2015005, new DateTime(2015, 3, 9, 10, 0, 0)), (2016001, new DateTime(2016, 1, 2, 9, 0, 0))
        };

        /// <summary>
        /// How many OpenCode properties are written and read for each draw.
        /// </summary>
        private readonly int count;
        protected readonly Api S;

        // Saved again before every test: a save of a saved term updates it, so the set stays the same.
        protected DrawTests(int codes, Api api)
        {
            // xUnit creates a new instance for each test, so these saves run before every test.
            count = codes;
            S = api;
            foreach (var draw in Draws)
                Assert.True(Save(draw.Term, draw.Open));
        }

        protected int[] CodesOf(long term, int shift = 0)
        {
            // Code i of a term is (term + i + shift) % 10. For example, 2015002 with five codes
            // gives 2,3,4,5,6, and shift 3 on 2014001 gives 4,5,6,7,8. The first code of 2015005
            // is forced to -1 to mark it undrawn.
            return Enumerable.Range(0, count).Select(i => term == 2015005 && i == 0 ? -1 : (int)((term + i + shift) % 10)).ToArray();
        }

        protected bool Save(long term, DateTime open, int shift = 0)
        {
            var draw = new T();
            Set(draw, "Term", term);
            int[] codes = CodesOf(term, shift);
            for (int i = 0; i < count; i++)
                Set(draw, "OpenCode" + (i + 1), codes[i]);
            Set(draw, "OpenTime", open);
            // Five minutes after the open time, so the latest-draw test can tell Addtime from
            // OpenTime.
            Set(draw, "Addtime", open.AddMinutes(5));
            return S.Repo.Save(draw);
        }

        /// <summary>
        /// GetProperty returns null for a name T lacks, and SetValue on it then throws
        /// NullReferenceException.
        /// </summary>
        private static void Set(T draw, string name, object value) => typeof(T).GetProperty(name).SetValue(draw, value);

        private static object Get(T draw, string name) => typeof(T).GetProperty(name).GetValue(draw);

        /// <summary>
        /// Unboxes to long, so T's Term must be a long property.
        /// </summary>
        protected static long Term(T draw) => (long)Get(draw, "Term");

        protected static long[] Terms(IEnumerable<T> draws) => draws.Select(Term).ToArray();

        /// <summary>
        /// Reads OpenCode1 up to count in order, the same layout CodesOf produces.
        /// </summary>
        protected int[] Codes(T draw) => Enumerable.Range(1, count).Select(i => (int)Get(draw, "OpenCode" + i)).ToArray();

        /// <summary>
        /// Single throws unless exactly one draw of that day has the term.
        /// </summary>
        private int IdOn(DateTime day, long term) => (int)Get(S.ByDate(day).Single(d => Term(d) == term), "Id");

        [Fact]
        public void GetReadsTheSavedDrawAndNullForAMissingId()
        {
            // 2015002 opens on March 7, so the Id is looked up among that day's draws.
            var draw = S.Repo.Get(IdOn(new DateTime(2015, 3, 7), 2015002));
            Assert.Equal(2015002, Term(draw));
            Assert.Equal(CodesOf(2015002), Codes(draw));
            Assert.Equal(new DateTime(2015, 3, 7, 10, 0, 0), (DateTime)Get(draw, "OpenTime"));
            Assert.NotEqual(DateTime.MinValue, (DateTime)Get(draw, "Addtime"));
            Assert.Null(S.Repo.Get(-1));
        }

        [Fact]
        public void ListsOfADayTakeItsDrawsAndToListByYearLeavesOutMidnight()
        {
            // Any time of March 7 gives its whole calendar day: midnight, 10:00 and 23:59:59, but
            // not March 8 at midnight. ToListByYear then drops the midnight draw.
            var day = S.ByDate(new DateTime(2015, 3, 7, 14, 20, 0));
            Assert.Equal(new long[] { 2015001, 2015002, 2015003 }, Terms(day));
            Assert.Equal(CodesOf(2015003), Codes(day.Last()));
            Assert.Equal(new long[] { 2015002, 2015003 }, Terms(S.ByYear(new DateTime(2015, 3, 7, 14, 20, 0))));
        }

        [Fact]
        public void SavingASavedTermAgainUpdatesIt()
        {
            // 2014 rows stay in the table across tests. The ToList test keeps only terms above
            // 2015000, which leaves them out.
            var day = new DateTime(2014, 1, 1, 9, 0, 0);
            Assert.True(Save(2014001, day));
            Assert.True(Save(2014001, day, 3));
            // After two saves of one term the day still holds a single row, now with the shift-3
            // codes.
            Assert.Equal(CodesOf(2014001, 3), Codes(S.ByDate(day).Single()));
        }

        [Fact]
        public void DeleteRemovesTheDrawAndFailsForAMissingId()
        {
            // A separate day, so this row does not meet the one from the update test.
            var day = new DateTime(2014, 1, 2, 9, 0, 0);
            Assert.True(Save(2014002, day));
            int id = IdOn(day, 2014002);
            Assert.True(S.Repo.Delete(id));
            Assert.Null(S.Repo.Get(id));
            Assert.False(S.Repo.Delete(id));
        }

        [Fact]
        public void LatestOpenCodeForCatchIsTheHighestTermWithItsTimes()
        {
            // The highest term is 2016001. Its Addtime must equal the stored row's and differ from
            // OpenTime by the five minutes Save adds.
            var latest = S.Latest();
            Assert.Equal(2016001, latest.Term);
            Assert.Equal(new DateTime(2016, 1, 2, 9, 0, 0), latest.OpenTime);
            Assert.Equal((DateTime)Get(S.Repo.Get(IdOn(latest.OpenTime, 2016001)), "Addtime"), latest.Addtime);
            Assert.NotEqual(latest.OpenTime, latest.Addtime);
        }

        [Fact]
        public void ToListForTrendTakesTheTwoDrawsUpToTheTermNewestFirst()
        {
            // The term and the one before, newest first. A term below every stored draw gives an
            // empty list.
            var two = S.Trend(2015004, null);
            Assert.Equal(new long[] { 2015004, 2015003 }, Terms(two));
            Assert.Equal(CodesOf(2015004), Codes(two[0]));
            Assert.Empty(S.Trend(2013001, null));
        }
    }

    /// <summary>
    /// The draws that also serve the whole series of trend charts: ToList, ToListForNextTrend and
    /// GetListToEnd in both forms.
    /// </summary>
    public abstract class SeriesDrawTests<T> : DrawTests<T> where T : class, new()
    {
        protected SeriesDrawTests(int codes, Api api) : base(codes, api)
        {
        }

        [Fact]
        public void ToListReadsEveryDrawOldestFirst()
        {
            // The filter drops the 2014 rows other tests leave behind.
            var all = S.Repo.ToList().Where(d => Term(d) > 2015000).ToList();
            Assert.Equal(new long[] { 2015001, 2015002, 2015003, 2015004, 2015005, 2016001 }, Terms(all));
            Assert.Equal(CodesOf(2015002), Codes(all[1]));
        }

        [Fact]
        public void ToListForNextTrendTakesTheTwoDrawsFromTheTermOldestFirst()
        {
            // The draw after 2015004 is the undrawn 2015005, which this method keeps.
            var two = S.Next(2015004, null);
            Assert.Equal(new long[] { 2015004, 2015005 }, Terms(two));
            Assert.Equal(CodesOf(2015005), Codes(two[1]));
        }

        [Fact]
        public void GetListToEndReadsEveryDrawFromTheTermOldestFirst()
        {
            // Every draw from 2015003 on, ascending, including the undrawn 2015005.
            var draws = S.ToEnd(2015003, null);
            Assert.Equal(new long[] { 2015003, 2015004, 2015005, 2016001 }, Terms(draws));
            Assert.Equal(CodesOf(2015003), Codes(draws[0]));
        }

        [Fact]
        public void GetListToEndForChartsTakesTheYearOrRangeOrLatestRecordsLeavingOutUndrawnCodes()
        {
            // Year gives the drawn 2015 draws newest first, leaves out 2015005 by its -1 code, and
            // sets Record to 1500. A range gives StartTerm to EndTerm inclusive. Record alone
            // gives the latest drawn draws. Empty fields give up to 30.
            var year = new TrendChartSearchField { Year = 2015 };
            var draws = S.ToEndChart(2015001, year);
            Assert.Equal(new long[] { 2015004, 2015003, 2015002, 2015001 }, Terms(draws));
            Assert.Equal(CodesOf(2015004), Codes(draws[0]));
            Assert.Equal(1500, year.Record);
            Assert.Equal(new long[] { 2015003, 2015002 }, Terms(S.ToEndChart(2015001, new TrendChartSearchField { StartTerm = 2015002, EndTerm = 2015003 })));
            Assert.Equal(new long[] { 2016001, 2015004 }, Terms(S.ToEndChart(2015001, new TrendChartSearchField { Record = 2 })));
            var byDefault = new TrendChartSearchField();
            Assert.Equal(new long[] { 2016001, 2015004, 2015003, 2015002, 2015001 }, Terms(S.ToEndChart(2015001, byDefault)));
            Assert.Equal(30, byDefault.Record);
        }
    }

    public class KLCZheJiangTests : SeriesDrawTests<KLCInfo_ZheJiang>
    {
        /// <summary>
        /// One static service shared by every test of this class.
        /// </summary>
        private static readonly IKLCZheJiangService Service = new KLCZheJiangManage(Database.InterfaceId);

        /// <summary>
        /// The same method group is bound to ToEnd and ToEndChart; each delegate's parameter type
        /// picks the LotterySearchField or the TrendChartSearchField overload.
        /// </summary>
        public KLCZheJiangTests(Database database) : base(5, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend, Next = Service.ToListForNextTrend,
            ToEnd = Service.GetListToEnd, ToEndChart = Service.GetListToEnd, ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }

        [Fact]
        public void GetTopListDescTakesTheLatestTopSizeDraws()
        {
            // TopSize 2 gives 2016001 and then 2015005; unlike the chart form, this keeps the
            // undrawn draw. Null fields give every stored draw newest first, the reverse of
            // ToList.
            var two = Service.GetTopListDesc(new LotterySearchField { TopSize = 2 });
            Assert.Equal(new long[] { 2016001, 2015005 }, Terms(two));
            Assert.Equal(CodesOf(2016001), Codes(two[0]));
            Assert.Equal(Terms(Service.ToList().Reverse()), Terms(Service.GetTopListDesc(null)));
        }
    }

    public class KLPK3ShanDongTests : SeriesDrawTests<KLPK3Info_ShanDong>
    {
        private static readonly IKLPK3ShanDongService Service = new KLPK3ShanDongManage(Database.InterfaceId);

        public KLPK3ShanDongTests(Database database) : base(3, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend, Next = Service.ToListForNextTrend,
            ToEnd = Service.GetListToEnd, ToEndChart = Service.GetListToEnd, ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }
    }

    public class QYHShanDongTests : SeriesDrawTests<QYHInfo_ShanDong>
    {
        private static readonly IQYHShanDongService Service = new QYHShanDongManage(Database.InterfaceId);

        public QYHShanDongTests(Database database) : base(5, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend, Next = Service.ToListForNextTrend,
            ToEnd = Service.GetListToEnd, ToEndChart = Service.GetListToEnd, ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }
    }

    public class XYSCHuNanTests : SeriesDrawTests<XYSCInfo_HuNan>
    {
        private static readonly IXYSCHuNanService Service = new XYSCHuNanManage(Database.InterfaceId);

        public XYSCHuNanTests(Database database) : base(3, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend, Next = Service.ToListForNextTrend,
            ToEnd = Service.GetListToEnd, ToEndChart = Service.GetListToEnd, ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }
    }

    public class YTDJHeNanTests : SeriesDrawTests<YTDJInfo_HeNan>
    {
        private static readonly IYTDJHeNanService Service = new YTDJHeNanManage(Database.InterfaceId);

        public YTDJHeNanTests(Database database) : base(4, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend, Next = Service.ToListForNextTrend,
            ToEnd = Service.GetListToEnd, ToEndChart = Service.GetListToEnd, ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }
    }

    /// <summary>
    /// Ten codes and no series delegates, so only the DrawTests tests run.
    /// </summary>
    public class PK10BeiJingTests : DrawTests<GPpk10Info_BeiJing>
    {
        private static readonly IPK10BeiJingService Service = new PK10BeiJingManage(Database.InterfaceId);

        public PK10BeiJingTests(Database database) : base(10, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend,
            ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }
    }

    /// <summary>
    /// Three codes; it too runs only the DrawTests tests.
    /// </summary>
    public class SSLShangHaiTests : DrawTests<SSLInfo_ShangHai>
    {
        private static readonly ISSLShangHaiService Service = new SSLShangHaiManage(Database.InterfaceId);

        public SSLShangHaiTests(Database database) : base(3, new Api
        {
            Repo = Service, Latest = Service.GetLatestOpenCodeForCatch, Trend = Service.ToListForTrend,
            ByYear = Service.ToListByYear, ByDate = Service.GetListByDate
        })
        {
        }
    }

    /// <summary>
    /// The time-lotteries (SSC) of three regions: they save draws and tell a catcher the latest.
    /// </summary>
    public class SSCTests : IClassFixture<Database>
    {
        /// <summary>
        /// Seeds nothing. The first assertion of the test needs the region's table to hold no draws
        /// when it starts.
        /// </summary>
        public SSCTests(Database database)
        {
        }

        private static object[] Case<T>(IRepository<T> service, Func<LotteryOpenCode> latest) where T : SSCInfo, new()
        {
            // Every draw saved through this gets codes 1..5 and an Addtime five minutes after its
            // open time; the theory supplies only term and time.
            Func<long, DateTime, bool> save = (term, open) => service.Save(new T
            {
                Term = term, OpenCode1 = 1, OpenCode2 = 2, OpenCode3 = 3, OpenCode4 = 4, OpenCode5 = 5, OpenTime = open, Addtime = open.AddMinutes(5)
            });
            return new object[] { save, latest };
        }

        /// <summary>
        /// The services are built when xUnit reads the theory data, one row of save and latest per
        /// region.
        /// </summary>
        public static IEnumerable<object[]> Lotteries()
        {
            ISSCChongQingService chongQing = new SSCChongQingManage(Database.InterfaceId);
            ISSCJiangXiService jiangXi = new SSCJiangXiManage(Database.InterfaceId);
            ISSCXinJiangService xinJiang = new SSCXinJiangManage(Database.InterfaceId);
            yield return Case(chongQing, chongQing.GetLatestOpenCodeForCatch);
            yield return Case(jiangXi, jiangXi.GetLatestOpenCodeForCatch);
            yield return Case(xinJiang, xinJiang.GetLatestOpenCodeForCatch);
        }

        [Theory]
        [MemberData(nameof(Lotteries))]
        public void SavedDrawsGiveTheLatestTermAndASecondSaveUpdatesIt(Func<long, DateTime, bool> save, Func<LotteryOpenCode> latest)
        {
            Assert.Null(latest());
            var open = new DateTime(2015, 3, 7, 10, 0, 0);
            Assert.True(save(2015002, open));
            // 2015001 is saved after 2015002 and with a later time, but latest still reports
            // 2015002, so it follows the highest term.
            Assert.True(save(2015001, open.AddHours(1)));
            var draw = latest();
            Assert.Equal(2015002, draw.Term);
            Assert.Equal(open, draw.OpenTime);
            Assert.Equal(open.AddMinutes(5), draw.Addtime);
            // Saving 2015002 again with a new time updates the stored row, and latest reads the
            // new open time.
            Assert.True(save(2015002, open.AddMinutes(1)));
            Assert.Equal(open.AddMinutes(1), latest().OpenTime);
        }
    }
}
