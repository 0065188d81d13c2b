using System.Collections.Generic;

namespace Lottery.Interface
{
    /// <summary>
    /// The jobs every repository of the data layer offers over its one table.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        bool Save(T entity);

        bool Update(T entity);

        bool Delete(int id);

        T Get<TKey>(TKey key);

        IList<T> ToList();

        IList<T> ToList(T entity);

        IList<T> ToPaging(T entity, int pageSize, int pageIndex, out int recordCount);
    }
}
