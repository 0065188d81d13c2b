/*
 * Repository contract for trend tools, adding ChildToList, which takes a tool entity and returns a
 * list of tools.
 */
using System.Collections.Generic;
using Lottery.Entity.TrendTool;

namespace Lottery.Interface.Infrastructure.TrendTool
{
    public interface ITrendToolService : IRepository<TrendToolInfo>
    {
        IList<TrendToolInfo> ChildToList(TrendToolInfo entity);
    }
}
