/*
 * Repository of LotteryInfo records with nothing beyond the shared IRepository jobs.
 */
using Lottery.Entity.Basic;

namespace Lottery.Interface.Infrastructure.Basic
{
    public interface ILotteryService : IRepository<LotteryInfo>
    {
    }
}
