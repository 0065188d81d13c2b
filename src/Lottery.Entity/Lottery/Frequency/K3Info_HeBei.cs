/*
 * Declares no members; the three dice columns come from K3Info.
 */
using Lottery.Entity.Lottery.Frequency.BaseInfo;

namespace Lottery.Entity.Lottery.Frequency
{
    public class K3Info_HeBei : K3Info
    {
    }
}
