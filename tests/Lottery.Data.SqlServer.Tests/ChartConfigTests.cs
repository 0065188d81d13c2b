/*
 * Checks the chart-configuration repositories against the database that the Database fixture
 * loads. Each entry in Cases adapts one repository to name-based delegates through RepositoryCase,
 * so three theories run the same save, rename, delete and paging checks over every table. The
 * facts then exercise each service's own queries. All tests in the class share one database, so
 * rows from earlier tests remain, and each test finds its own rows by distinct names, chart ids or
 * page ids rather than by row counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lottery.Data.SqlServer.TrendChart;
using Lottery.Entity.Basic;
using Lottery.Entity.Template;
using Lottery.Entity.TrendChart;
using Lottery.Entity.TrendMiss;
using Lottery.Entity.TrendTool;
using Lottery.Interface;
using Lottery.Interface.Infrastructure.Basic;
using Lottery.Interface.Infrastructure.TrendChart;
using Lottery.Interface.Infrastructure.TrendMiss;
using Lottery.Interface.Infrastructure.TrendTool;
using Xunit;

namespace Lottery.Data.SqlServer.Tests
{
    /// <summary>
    /// One table's repository seen through its name column: the shape the chart-configuration
    /// classes share. Names are digits, so that LotteryServer can hold them in Sid.
    /// </summary>
    public sealed class RepositoryCase
    {
        /// <summary>
        /// Passes the entity that make builds to the repository and returns the result of its Save.
        /// </summary>
        public Func<string, bool> Save;
        /// <summary>
        /// Uses SingleOrDefault, which throws when two rows share a name, so every name a test
        /// saves must be unique in the shared database.
        /// </summary>
        public Func<string, int?> KeyOf;           // through ToList; null when no row has the name
        public Func<int, string> NameOf;           // through Get; null when missing; null: no Get
        /// <summary>
        /// Finds the row through ToList rather than Get, so it also works for a case saved with
        /// hasGet false.
        /// </summary>
        public Func<int, string, bool> Rename;     // Update, or Save of the same key
        public Func<int, bool> Delete;
        /// <summary>
        /// Returns the names on the requested page and the total count that ToPaging reports
        /// through its out parameter.
        /// </summary>
        public Func<string, int, int, Tuple<string[], int>> Page;  // by name; null: no such paging

        /// <summary>
        /// Builds the delegates from the entity's own accessors. make turns a name into a complete
        /// entity, key reads the value that Get and Delete take, saveUpdates makes Rename call Save
        /// instead of Update, and hasGet and pages leave NameOf or Page null when false.
        /// </summary>
        public static RepositoryCase Of<T>(IRepository<T> s, Func<string, T> make, Func<T, string> name,
            Action<T, string> setName, Func<T, int> key, bool saveUpdates, bool hasGet = true, bool pages = false) where T : class
        {
            // Single throws when no row or several rows carry the key, so Rename fails with an
            // exception instead of returning false.
            Func<int, T> listed = k => s.ToList().Single(e => key(e) == k);
            return new RepositoryCase
            {
                Save = n => s.Save(make(n)),
                KeyOf = n => s.ToList().Where(e => name(e) == n).Select(e => (int?)key(e)).SingleOrDefault(),
                NameOf = hasGet ? k => { T e = s.Get(k); return e == null ? null : name(e); } : (Func<int, string>)null,
                Rename = (k, n) => { T e = listed(k); setName(e, n); return saveUpdates ? s.Save(e) : s.Update(e); },
                Delete = s.Delete,
                Page = pages ? (n, size, page) =>
                {
                    int count;
                    // The entity that make builds from the name serves as the paging filter, so
                    // the name decides which rows match.
                    string[] names = s.ToPaging(make(n), size, page, out count).Select(name).ToArray();
                    return Tuple.Create(names, count);
                } : (Func<string, int, int, Tuple<string[], int>>)null
            };
        }
    }

    /// <summary>
    /// Takes one Database per class through IClassFixture, so the tests of this class all share the
    /// rows they write.
    /// </summary>
    public class ChartConfigTests : IClassFixture<Database>
    {
        private static readonly string Id = Database.InterfaceId;
        /// <summary>
        /// Lottery rows are keyed by Cid, so each save through the Lottery case takes the next
        /// number: the first gets 1001, the next 1002. Because the field is static, the count
        /// carries on across tests.
        /// </summary>
        private static int nextCid = 1000;

        /// <summary>
        /// Keyed by table name, and the keys are the theory data. Each make fills the other columns
        /// with fixed values. Lottery uses Cid as its key instead of Id. LotteryServer stores the
        /// name in Sid with int.Parse, which is why every test name is digits.
        /// </summary>
        private static readonly Dictionary<string, RepositoryCase> Cases = new Dictionary<string, RepositoryCase>
        {
            ["ChartCssConfig"] = RepositoryCase.Of<ChartCssConfigInfo>(new ChartCssConfigManage(Id),
                n => new ChartCssConfigInfo { Name = n, MissCssName = "miss", LineColor = "red" },
                e => e.Name, (e, n) => e.Name = n, e => e.Id, saveUpdates: true, hasGet: false, pages: true),
            ["Template"] = RepositoryCase.Of<TemplateInfo>(new TemplateManage(Id),
                n => new TemplateInfo { Name = n, FilePath = "/t.html", TemplateType = 2, Descript = "d" },
                e => e.Name, (e, n) => e.Name = n, e => e.Id, saveUpdates: false, pages: true),
            ["TemplateType"] = RepositoryCase.Of<TemplateTypeInfo>(new TemplateTypeManage(Id),
                n => new TemplateTypeInfo { Name = n }, e => e.Name, (e, n) => e.Name = n, e => e.Id, saveUpdates: true, pages: true),
            ["TrendChart"] = RepositoryCase.Of<TrendChartInfo>(new TrendChartManage(Id),
                n => new TrendChartInfo { Name = n, Cid = 1, Tid = 1, OrderBy = 1, Url = "/c", hTitle = "h", Direction = 1, TemplateId = 2 },
                e => e.Name, (e, n) => e.Name = n, e => e.Id, saveUpdates: false, pages: true),
            ["TrendChartItem"] = RepositoryCase.Of<TrendChartItemInfo>(new TrendChartItemManage(Id),
                n => new TrendChartItemInfo { ChartId = 1, ChartItemName = n, ItemString = new[] { "1", "2" } },
                e => e.ChartItemName, (e, n) => e.ChartItemName = n, e => e.Id, saveUpdates: false),
            ["TrendTool"] = RepositoryCase.Of<TrendToolInfo>(new TrendToolManage(Id),
                n => new TrendToolInfo { ToolName = n, Title = "t", PageID = 1 },
                e => e.ToolName, (e, n) => e.ToolName = n, e => e.Id, saveUpdates: true),
            ["Lottery"] = RepositoryCase.Of<LotteryInfo>(new LotteryManage(Id),
                n => new LotteryInfo { Cid = ++nextCid, Name = n, Term = "2015001", Aid = 3, Status = true, OrderBy = 1 },
                e => e.Name, (e, n) => e.Name = n, e => e.Cid, saveUpdates: true, pages: true),
            ["LotteryServer"] = RepositoryCase.Of<LotteryServerInfo>(new LotteryServerManage(Id),
                n => new LotteryServerInfo { Cid = 1, Sid = int.Parse(n) },
                e => e.Sid.ToString(), (e, n) => e.Sid = int.Parse(n), e => e.Id, saveUpdates: true),
        };

        /// <summary>
        /// Yields one theory row for each entry in Cases.
        /// </summary>
        public static IEnumerable<object[]> All() { return Cases.Keys.Select(k => new object[] { k }); }

        /// <summary>
        /// Yields only the cases built with pages: true, which are ChartCssConfig, Template,
        /// TemplateType, TrendChart and Lottery.
        /// </summary>
        public static IEnumerable<object[]> Paged() { return Cases.Where(c => c.Value.Page != null).Select(c => new object[] { c.Key }); }

        /// <summary>
        /// Runs raw SQL to change rows without going through the repositories.
        /// </summary>
        private readonly DbHelper db = new DbHelper();

        /// <summary>
        /// Taking the Database parameter makes xUnit build the fixture, loading the scripts before
        /// this class's tests run.
        /// </summary>
        public ChartConfigTests(Database database)
        {
        }

        [Theory]
        [MemberData(nameof(All))]
        public void SaveListGetAndUpdateOrResave(string table)
        {
            RepositoryCase c = Cases[table];
            Assert.True(c.Save("101"));
            // Value throws if the save left no row with the name, so a missing row fails the test
            // here.
            int key = c.KeyOf("101").Value;
            if (c.NameOf != null)
            {
                Assert.Equal("101", c.NameOf(key));
                // A key of -5 matches no row, so Get must return null rather than an empty entity.
                Assert.Null(c.NameOf(-5));
            }
            Assert.True(c.Rename(key, "102"));
            // The old name must be gone and the new one must carry the same key, which shows that
            // the rename changed the row instead of adding one.
            Assert.Null(c.KeyOf("101"));
            Assert.Equal(key, c.KeyOf("102"));
        }

        [Theory]
        [MemberData(nameof(All))]
        public void DeleteRemovesTheRowOnce(string table)
        {
            RepositoryCase c = Cases[table];
            Assert.True(c.Save("201"));
            int key = c.KeyOf("201").Value;
            Assert.True(c.Delete(key));
            Assert.Null(c.KeyOf("201"));
            // A second Delete of the same key must return false, so Delete reports whether it
            // removed a row.
            Assert.False(c.Delete(key));
        }

        [Theory]
        [MemberData(nameof(Paged))]
        public void PagingFiltersByNameCountsAndEndsEmpty(string table)
        {
            RepositoryCase c = Cases[table];
            // "999" must be left out by the "301" filter. Names from the other theories ("101",
            // "102", "201") do not contain "301" either.
            foreach (string n in new[] { "3011", "3012", "3013", "999" }) Assert.True(c.Save(n));
            // Page numbers start at 1: page 1 with size 2 holds the first two of the three
            // matches.
            var first = c.Page("301", 2, 1);
            Assert.Equal(new[] { "3011", "3012" }, first.Item1);
            // The count is the total number of matches (3), not the length of the page.
            Assert.Equal(3, first.Item2);
            Assert.Equal(new[] { "3013" }, c.Page("301", 2, 2).Item1);
            // Page 3 starts after the third match, so it is empty, while the count still reports
            // 3.
            var past = c.Page("301", 2, 3);
            Assert.Empty(past.Item1);
            Assert.Equal(3, past.Item2);
        }

        [Fact]
        public void ChartCssChildrenComeSortedAndStayCachedForTheHour()
        {
            // ToList builds a tree. Rows with a ParentId are placed in their parent's ChildList,
            // ordered so that "low" (startNum 1) comes before "high" (startNum 5) even though
            // "high" was saved first. A child, and a parent with no children, both have a null
            // ChildList.
            IChartCssConfigService s = new ChartCssConfigManage(Id);
            s.Save(new ChartCssConfigInfo { Name = "parent" });
            s.Save(new ChartCssConfigInfo { Name = "lonely" });
            int parent = s.ToList().Single(e => e.Name == "parent").Id;
            s.Save(new ChartCssConfigInfo { Name = "high", ParentId = parent, startNum = 5, endNum = 9, NumberCssName = "n" });
            s.Save(new ChartCssConfigInfo { Name = "low", ParentId = parent, startNum = 1, endNum = 4 });

            var all = s.ToList();
            Assert.Equal(new[] { "low", "high" }, all.Single(e => e.Name == "parent").ChildList.Select(e => e.Name));
            Assert.Null(all.Single(e => e.Name == "high").ChildList);
            Assert.Null(all.Single(e => e.Name == "lonely").ChildList);
            Assert.Equal("n", all.Single(e => e.Name == "high").NumberCssName);

            // Renames "low" with raw SQL, bypassing the service. The flat list read afterwards
            // shows "changed", but the parent's ChildList still names "low", so the child lists
            // are not reread.
            db.ExecuteNonQuery(Id, CommandType.Text, "UPDATE [DT_ChartCssConfig] SET [Name] = 'changed' WHERE [Name] = 'low'");
            var again = s.ToList();
            Assert.Contains(again, e => e.Name == "changed");
            Assert.Equal(new[] { "low", "high" }, again.Single(e => e.Name == "parent").ChildList.Select(e => e.Name));
        }

        [Fact]
        public void TrendChartGetByFieldsAndPagingByLotteryPickTheirRows()
        {
            ITrendChartService s = new TrendChartManage(Id);
            // Get with a partly filled entity matches on every field that is set. Cid 90 alone
            // picks "a" (OrderBy 3) over "b" (OrderBy 7). Adding Tid 2 picks "b". Name "a"
            // combined with Cid 91 matches nothing and returns null.
            s.Save(new TrendChartInfo { Name = "b", Cid = 90, Tid = 2, OrderBy = 7 });
            s.Save(new TrendChartInfo { Name = "a", Cid = 90, Tid = 1, OrderBy = 3, Url = "/a" });
            s.Save(new TrendChartInfo { Name = "c", Cid = 91, Tid = 2, OrderBy = 1 });
            Assert.Equal("a", s.Get(new TrendChartInfo { Cid = 90 }).Name);
            Assert.Equal("b", s.Get(new TrendChartInfo { Cid = 90, Tid = 2 }).Name);
            Assert.Equal("/a", s.Get(new TrendChartInfo { Name = "a" }).Url);
            Assert.Null(s.Get(new TrendChartInfo { Name = "a", Cid = 91 }));
            // Checks that ToList returns the whole table in ascending OrderBy.
            var orders = s.ToList().Select(e => e.OrderBy).ToList();
            Assert.Equal(orders.OrderBy(o => o), orders);
            int count;
            // Paging by Cid 90 gives "b", "a", which is save order and not the OrderBy order that
            // Get and ToList show.
            Assert.Equal(new[] { "b", "a" }, s.ToPaging(new TrendChartInfo { Cid = 90 }, 10, 1, out count).Select(e => e.Name));
            Assert.Equal(2, count);
        }

        [Fact]
        public void TrendSmartListsTheMostHitFollowersInIdOrder()
        {
            ITrendChartService s = new TrendChartManage(Id);
            // Cid 95 keeps these four charts apart from other rows, and the id helper looks up
            // each chart's Id by name.
            foreach (string n in new[] { "from", "one", "two", "three" }) s.Save(new TrendChartInfo { Name = n, Cid = 95 });
            Func<string, int> id = n => s.ToList().Single(e => e.Name == n).Id;
            int from = id("from"), one = id("one"), two = id("two"), three = id("three");
            // Each UpdateTrendSmart(from, to) counts one visit from one chart to the next: three
            // hits to "one", two to "three", one to "two". GetTrendSmartList(from, 2) keeps the
            // two most-hit charts and lists them in id order, giving "one", "three".
            s.UpdateTrendSmart(from, three);
            s.UpdateTrendSmart(from, three);
            s.UpdateTrendSmart(from, one);
            s.UpdateTrendSmart(from, one);
            s.UpdateTrendSmart(from, one);
            s.UpdateTrendSmart(from, two);
            // This hit is counted only for "one" as the starting chart, so "one" has the single
            // follower "two". An unknown chart id returns an empty list.
            s.UpdateTrendSmart(one, two);
            Assert.Equal(new[] { "one", "three" }, s.GetTrendSmartList(from, 2).Select(e => e.Name));
            Assert.Equal(new[] { "two" }, s.GetTrendSmartList(one, 5).Select(e => e.Name));
            Assert.Empty(s.GetTrendSmartList(-1, 5));
        }

        [Fact]
        public void ChartItemsListByChartInOrderAndDeleteByChart()
        {
            ITrendChartItemService s = new TrendChartItemManage(Id);
            // Items of chart 50 are listed by OrderBy, so "first" (1) comes before "second" (2).
            // Its ItemString array, DrawLine and Cycle must read back unchanged.
            s.Save(new TrendChartItemInfo { ChartId = 50, ChartItemName = "second", OrderBy = 2, ItemString = new[] { "a", "b" }, DrawLine = true, Cycle = 10 });
            s.Save(new TrendChartItemInfo { ChartId = 50, ChartItemName = "first", OrderBy = 1, ItemString = new[] { "c" } });
            s.Save(new TrendChartItemInfo { ChartId = 51, ChartItemName = "other", OrderBy = 0, ItemString = new string[0] });
            var items = s.ToList(new TrendChartItemInfo { ChartId = 50 });
            Assert.Equal(new[] { "first", "second" }, items.Select(e => e.ChartItemName));
            Assert.Equal(new[] { "a", "b" }, items[1].ItemString);
            Assert.True(items[1].DrawLine);
            Assert.Equal(10, s.Get(items[1].Id).Cycle);
            // An empty filter lists items of every chart.
            Assert.True(s.ToList(new TrendChartItemInfo()).Count >= 3);
            // Id -1 matches no row, so Update returns false.
            Assert.False(s.Update(new TrendChartItemInfo { Id = -1, ItemString = new string[0] }));
            // DeleteList removes every item of chart 50 and returns false once none remain, while
            // chart 51 keeps its item.
            Assert.True(s.DeleteList(50));
            Assert.Empty(s.ToList(new TrendChartItemInfo { ChartId = 50 }));
            Assert.False(s.DeleteList(50));
            Assert.Single(s.ToList(new TrendChartItemInfo { ChartId = 51 }));
        }

        [Fact]
        public void TrendTypesListTrimmed()
        {
            // Inserts padded values with raw SQL, and the test expects ToList to return Name and
            // Path with the spaces trimmed.
            db.ExecuteNonQuery(Id, CommandType.Text, "INSERT INTO [DT_TrendType] ([Name], [Path]) VALUES (' Basic ', '/basic/  ')");
            var type = new TrendTypeManage(Id).ToList().Single(e => e.Name == "Basic");
            Assert.Equal("/basic/", type.Path);
        }

        [Fact]
        public void MissItemSavesOncePerChartAndUpdatesById()
        {
            // The item for chart 70 differs only in Cycle.
            ITrendMissItemService s = new TrendMissItemManage(Id);
            Func<int, TrendMissItemInfo> item = cycle => new TrendMissItemInfo
            {
                ChartId = 70, Cycle = cycle, ItemCycle = new[] { "1", "2" }, ItemString = new[] { "x", "y", "z" }, ItemMaxValue = 9, IndexEnd = 2
            };
            Assert.True(s.Save(item(5)));
            // The second Save for chart 70 replaces the first instead of adding a row: one row
            // remains and its Cycle is 6.
            Assert.True(s.Save(item(6)));
            var saved = s.GetMissEntity(70);
            Assert.Equal(6, saved.Cycle);
            Assert.Equal(new[] { "x", "y", "z" }, saved.ItemString);
            Assert.Single(s.ToList(), e => e.ChartId == 70);

            saved.ItemCycle = new[] { "3" };
            saved.ItemMaxValue = 11;
            Assert.True(s.Update(saved));
            var listed = s.ToList().Single(e => e.ChartId == 70);
            Assert.Equal(new[] { "3" }, listed.ItemCycle);
            Assert.Equal(11, listed.ItemMaxValue);
            // item(1) has no Id, so Update finds no row and returns false. Chart -70 has no item,
            // so GetMissEntity returns null.
            Assert.False(s.Update(item(1)));
            Assert.Null(s.GetMissEntity(-70));
        }

        [Fact]
        public void MissDataBatchSavesThroughTheAdapterAndResavesByItem()
        {
            ITrendMissDataService s = new TrendMissDataManage(Id);
            // Builds a chart-80 row in which ItemSelect is true only when OrderBy is 1.
            Func<int, string, int, double, TrendMissDataInfo> row = (term, value, order, avg) => new TrendMissDataInfo
            {
                ChartId = 80, Term = term, ItemValue = value, OrderBy = order, AvgMiss = avg, ItemSelect = order == 1, MaxMiss = 12, CoveringProbability = 0.25
            };
            // An empty list and null both return false.
            Assert.False(s.BatchSave(new List<TrendMissDataInfo>()));
            Assert.False(s.BatchSave(null));
            // Three rows over two terms, with the second term's items saved out of OrderBy order.
            Assert.True(s.BatchSave(new[] { row(2015002, "02", 2, 1.5), row(2015002, "01", 1, 2.5), row(2015001, "01", 1, 3.5) }));

            // The rows of one chart and term come back ordered by OrderBy, so "01" (order 1) comes
            // before "02" even though "02" was saved first.
            var term2 = s.GetMissDataList(80, 2015002);
            Assert.Equal(new[] { "01", "02" }, term2.Select(e => e.ItemValue));
            Assert.Equal(2.5, term2[0].AvgMiss);
            Assert.True(term2[0].ItemSelect);
            Assert.Equal(0.25, term2[1].CoveringProbability);
            Assert.Equal(12, term2[1].MaxMiss);
            Assert.Empty(s.GetMissDataList(80, 2015003));

            // Saving chart 80, term 2015001, item "01" again replaces that row. Chart 80 still has
            // three rows, listed by term, and the first now has AvgMiss 9.5.
            Assert.True(s.BatchSave(new[] { row(2015001, "01", 1, 9.5) }));
            var all = s.ToList().Where(e => e.ChartId == 80).ToList();
            Assert.Equal(new[] { 2015001, 2015002, 2015002 }, all.Select(e => e.Term));
            Assert.Equal(9.5, all[0].AvgMiss);
        }

        [Fact]
        public void TrendToolsFilterByPageParentAndStatusAndListChildren()
        {
            ITrendToolService s = new TrendToolManage(Id);
            // Of the three tools, only "root" matches page 60 with status 1: "off" fails on status
            // and "elsewhere" fails on page. Save fills CreateTime.
            s.Save(new TrendToolInfo { ToolName = "root", PageID = 60, Status = (FilterStatus)1, FilterCodeType = (FilterCodeType)3, IsSaveData = true, IndexStart = 0 });
            s.Save(new TrendToolInfo { ToolName = "off", PageID = 60, Status = (FilterStatus)0 });
            s.Save(new TrendToolInfo { ToolName = "elsewhere", PageID = 61, Status = (FilterStatus)1 });
            var root = s.ToList(new TrendToolInfo { PageID = 60, Status = (FilterStatus)1 }).Single();
            Assert.Equal("root", root.ToolName);
            Assert.Equal((FilterCodeType)3, root.FilterCodeType);
            Assert.True(root.IsSaveData);
            Assert.Equal(0, root.IndexStart);
            Assert.NotEqual(DateTime.MinValue, root.CreateTime);

            // The children match the same page and status, yet the filtered list still has only
            // "root", so ToList with this filter leaves out rows that have a ParentID. ChildToList
            // orders the children by ToolOrder.
            s.Save(new TrendToolInfo { ToolName = "child2", PageID = 60, ParentID = root.Id, Status = (FilterStatus)1, ToolOrder = 2 });
            s.Save(new TrendToolInfo { ToolName = "child1", PageID = 60, ParentID = root.Id, Status = (FilterStatus)1, ToolOrder = 1 });
            Assert.Equal(new[] { "child1", "child2" }, s.ChildToList(root).Select(e => e.ToolName));
            Assert.Single(s.ToList(new TrendToolInfo { PageID = 60, Status = (FilterStatus)1 }));
            Assert.Equal("root", s.Get(root.Id).ToolName);
            // Get with a missing id returns an entity with Id 0, not null.
            Assert.Equal(0, s.Get(-1).Id);
        }

        [Fact]
        public void LotteryListHoldsOnlyActiveLotteriesInOrder()
        {
            // ToList lists only lotteries with Status true, ordered by OrderBy, so "early"
            // (OrderBy -1) comes first and "off" is missing.
            ILotteryService s = new LotteryManage(Id);
            s.Save(new LotteryInfo { Cid = 2, Name = "late", Term = "2015001", Status = true, OrderBy = 9, Frequency = true });
            s.Save(new LotteryInfo { Cid = 3, Name = "early", Status = true, OrderBy = -1 });
            s.Save(new LotteryInfo { Cid = 4, Name = "off", Status = false });
            var list = s.ToList();
            Assert.Equal("early", list.First().Name);
            Assert.DoesNotContain(list, e => e.Name == "off");
            // Get takes the Cid, and the returned Id equals it. Get also returns "off", so it does
            // not filter on Status.
            var late = s.Get(2);
            Assert.Equal(2, late.Id);
            Assert.Equal("2015001", late.Term);
            Assert.True(late.Frequency);
            Assert.NotEqual(DateTime.MinValue, late.Addtime);
            Assert.False(s.Get(4).Status);
        }

        [Fact]
        public void LotteryServersPageByServerAndDeleteByServer()
        {
            ILotteryServerService s = new LotteryServerManage(Id);
            // Pairs of Cid and Sid: two lotteries on server 40 and one on server 41.
            foreach (int[] cs in new[] { new[] { 7, 40 }, new[] { 8, 40 }, new[] { 9, 41 } })
                s.Save(new LotteryServerInfo { Cid = cs[0], Sid = cs[1] });
            int count;
            // Paging by Sid 40 finds Cid 7 and 8. The test sorts them first, so their order is not
            // checked.
            Assert.Equal(new[] { 7, 8 }, s.ToPaging(new LotteryServerInfo { Sid = 40 }, 5, 1, out count).Select(e => e.Cid).OrderBy(c => c));
            Assert.Equal(2, count);
            Assert.True(s.ToPaging(new LotteryServerInfo(), 50, 1, out count).Count >= 3);
            // DeleteSid removes every row of server 40, keeps server 41, and returns false when
            // there is nothing left to delete.
            Assert.True(s.DeleteSid(40));
            Assert.DoesNotContain(s.ToList(), e => e.Sid == 40);
            Assert.Single(s.ToList(), e => e.Sid == 41);
            Assert.False(s.DeleteSid(40));
        }
    }
}
