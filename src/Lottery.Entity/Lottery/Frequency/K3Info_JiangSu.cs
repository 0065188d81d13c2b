/*
 * Gives JiangSu K3 draws their own type; every member comes from K3Info.
 */
using Lottery.Entity.Lottery.Frequency.BaseInfo;

namespace Lottery.Entity.Lottery.Frequency
{
    public class K3Info_JiangSu : K3Info
    {
    }
}
