/*
 * Repository of LotteryServerInfo records that adds deletion by sid beside the id-based Delete.
 */
using Lottery.Entity.Basic;

namespace Lottery.Interface.Infrastructure.Basic
{
    public interface ILotteryServerService : IRepository<LotteryServerInfo>
    {
        bool DeleteSid(int sid);
    }
}
