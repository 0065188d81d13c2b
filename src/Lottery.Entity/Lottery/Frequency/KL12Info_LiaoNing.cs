/*
 * Gives LiaoNing KL12 draws their own type; every member comes from KL12Info.
 */
using Lottery.Entity.Lottery.Frequency.BaseInfo;

namespace Lottery.Entity.Lottery.Frequency
{
    public class KL12Info_LiaoNing : KL12Info
    {
    }
}
