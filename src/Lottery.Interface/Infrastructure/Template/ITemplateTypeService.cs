/*
 * Repository contract for TemplateTypeInfo records, adding no members beyond IRepository.
 */
using Lottery.Entity.Template;

namespace Lottery.Interface.Infrastructure.Template
{
    public interface ITemplateTypeService : IRepository<TemplateTypeInfo>
    {
    }
}
