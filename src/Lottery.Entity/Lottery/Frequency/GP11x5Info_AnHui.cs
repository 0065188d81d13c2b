/*
 * Declares no members; every column and list comes from GP11x5Info.
 */
using Lottery.Entity.Lottery.Frequency.BaseInfo;

namespace Lottery.Entity.Lottery.Frequency
{
    public class GP11x5Info_AnHui : GP11x5Info
    {
    }
}
