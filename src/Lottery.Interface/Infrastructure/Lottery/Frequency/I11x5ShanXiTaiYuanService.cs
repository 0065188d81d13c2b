/*
 * Declares a repository contract on the GP11x5Info_AnHui entity type, adding an open-code lookup
 * plus term-bounded and yearly list queries to IRepository.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface I11x5ShanXiTaiYuanService : IRepository<GP11x5Info_AnHui>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<GP11x5Info_AnHui> ToListForTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_AnHui> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Second GetListToEnd overload, selected at compile time when fields is declared as a
        /// TrendChartSearchField.
        /// </summary>
        IList<GP11x5Info_AnHui> GetListToEnd(long term, TrendChartSearchField fields);

        IList<GP11x5Info_AnHui> ToListForNextTrend(long term, LotterySearchField fields);

        IList<GP11x5Info_AnHui> ToListByYear(DateTime SearchTime);
    }
}
