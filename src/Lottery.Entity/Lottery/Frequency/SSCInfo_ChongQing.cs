/*
 * Gives ChongQing SSC draws their own type; every member comes from SSCInfo.
 */
using Lottery.Entity.Lottery.Frequency.BaseInfo;

namespace Lottery.Entity.Lottery.Frequency
{
    public class SSCInfo_ChongQing : SSCInfo
    {
    }
}
