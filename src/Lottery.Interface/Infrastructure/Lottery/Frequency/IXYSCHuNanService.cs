/*
 * Declares the repository contract for XYSCInfo_HuNan records, adding an open-code lookup and
 * term-, year- and date-based list queries to the generic IRepository members.
 */
using System;
using System.Collections.Generic;
using Lottery.Entity;
using Lottery.Entity.Lottery.Frequency;
using Lottery.Entity.Lottery.LotterySearchField;

namespace Lottery.Interface.Infrastructure.Lottery.Frequency
{
    public interface IXYSCHuNanService : IRepository<XYSCInfo_HuNan>
    {
        LotteryOpenCode GetLatestOpenCodeForCatch();

        IList<XYSCInfo_HuNan> ToListForTrend(long term, LotterySearchField fields);

        IList<XYSCInfo_HuNan> GetListToEnd(long term, LotterySearchField fields);

        /// <summary>
        /// Overloads the GetListToEnd above; binding follows the fields argument's static type.
        /// </summary>
        IList<XYSCInfo_HuNan> GetListToEnd(long term, TrendChartSearchField fields);

        IList<XYSCInfo_HuNan> ToListForNextTrend(long term, LotterySearchField fields);

        IList<XYSCInfo_HuNan> ToListByYear(DateTime SearchTime);

        IList<XYSCInfo_HuNan> GetListByDate(DateTime Date);
    }
}
