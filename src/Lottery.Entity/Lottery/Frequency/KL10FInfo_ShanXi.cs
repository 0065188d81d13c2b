/*
 * Gives ShanXi happy-ten draws their own type; every member comes from KL10FInfo.
 */
using Lottery.Entity.Lottery.Frequency.BaseInfo;

namespace Lottery.Entity.Lottery.Frequency
{
    public class KL10FInfo_ShanXi : KL10FInfo
    {
    }
}
