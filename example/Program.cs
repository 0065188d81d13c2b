/*
 * Rebuilds the database and then drives the FC3D draw service and the trend-chart service against
 * it, printing what each query returns. The provider is registered and the database file deleted
 * and rebuilt from the scripts before any service is created, so every query sees only the three
 * draws and one chart row saved here. The saved draws never set an Id; the Id passed to Get comes
 * from the list read back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using Lottery.Data.SqlServer;
using Lottery.Entity;
using Lottery.Entity.Lottery;
using Lottery.Interface.Infrastructure.Lottery;
using Lottery.Interface.Infrastructure.TrendChartData;
using SqlServerStandIn;

// The library's example: the SQL Server stand-in registered, db/ loaded into the new database
// file that App.config names, then a few draws and one chart row saved and read back.
DbProviderFactories.RegisterFactory("SqlServerStandIn", SqlServerStandInFactory.Instance);
string connectionString = ConfigurationManager.ConnectionStrings["lottery"].ConnectionString;
// File.Delete does nothing when the file is absent, so a first run works; the indexer throws when
// the connection string has no Data Source key.
File.Delete(new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"].ToString());
SqlServerStandInFactory.ExecuteScriptFiles(connectionString, Path.Combine(AppContext.BaseDirectory, "db"));

IFC3DService draws = new FC3DManage("lottery");
draws.Save(new FC3DInfo { Term = 2015001, OpenCode1 = 4, OpenCode2 = 0, OpenCode3 = 9, OpenTime = new DateTime(2015, 1, 1, 20, 30, 0), ShiJiHao = "123", KaiJiHao = "456", Detail = "" });
draws.Save(new FC3DInfo { Term = 2015002, OpenCode1 = 3, OpenCode2 = 3, OpenCode3 = 1, OpenTime = new DateTime(2015, 1, 2, 20, 30, 0), ShiJiHao = "780", KaiJiHao = "122", Detail = "" });
draws.Save(new FC3DInfo { Term = 2015003, OpenCode1 = 8, OpenCode2 = 8, OpenCode3 = 8, OpenTime = new DateTime(2015, 1, 3, 20, 30, 0), ShiJiHao = "015", KaiJiHao = "369", Detail = "" });

// Save only sets OpenCode1 to OpenCode3, so the OpenCode list shown here has to be filled by the
// reading code; string.Join throws on a null list.
string Show(FC3DInfo d) => d.Term + " [" + string.Join(",", d.OpenCode) + "] " + d.OpenTime.ToString("yyyy-MM-dd HH:mm");
void Print(string title, IEnumerable<FC3DInfo> list)
{
    Console.WriteLine(title);
    foreach (FC3DInfo d in list) Console.WriteLine("  " + Show(d));
}

IList<FC3DInfo> all = draws.ToList();
Print("ToList:", all);
// all[0] relies on the three saved draws being read back.
Console.WriteLine("Get(" + all[0].Id + "): " + Show(draws.Get(all[0].Id)));
int total;
// The arguments follow Repository's ToPaging order: no filter entity, page size 2, page index 1;
// the record count comes back through total.
Print("ToPaging(page 1 of 2 a page):", draws.ToPaging(null, 2, 1, out total));
Console.WriteLine("  total: " + total);
Print("ToListForTrend(2015003):", draws.ToListForTrend(2015003, null));
Print("GetListToEnd(2015001, year 2015):", draws.GetListToEnd(2015001, new TrendChartSearchField { Year = 2015 }));
Console.WriteLine("GetMaxTerm: " + draws.GetMaxTerm());

IFC3DTrendChartDataService charts = new FC3DTrendChartDataManage("lottery");
charts.Save(new TrendChartData
{
    ChartId = 1, Term = 2015003, RecordCount = 3, HtmlData = "<tr><td>2015003</td></tr>",
    AllMaxMiss = new[] { "2", "1", "0" }, AllTimes = new[] { "1", "2", "3" }, AllAvgMiss = new[] { "1", "1", "0" },
    LastMiss = new[] { "0", "1", "2" }, LocalMiss = new[] { "2", "0", "0" }
});
foreach (TrendChartData row in charts.ToList(new TrendChartSearchField { ChartId = 1, Record = 30 }))
    Console.WriteLine("Chart row (ToList): chart " + row.ChartId + ", term " + row.Term + ", LocalMiss " + string.Join("|", row.LocalMiss) + ", " + row.HtmlData);
TrendChartData one = charts.GetTrendChartDataByTerm(1, 0, 2015003);
Console.WriteLine("GetTrendChartDataByTerm(1, 0, 2015003): term " + one.Term + ", AllTimes " + string.Join("|", one.AllTimes));
