using System;
using System.Collections.Generic;
using System.Data;
using Lottery.Interface;

namespace Lottery.Data
{
    /// <summary>
    /// Base of every repository: holds the interfaceId that names the connection, and the DbHelper
    /// that runs the SQL on it. A job that a repository does not override is not supported by it.
    /// </summary>
    public abstract class Repository<T> : IRepository<T> where T : class
    {
        protected Repository(string interfaceId)
        {
            InterfaceId = interfaceId;
            DbHelper = new DbHelper();
        }

        public string InterfaceId { get; private set; }

        protected DbHelper DbHelper { get; private set; }

        public virtual bool Save(T entity)
        {
            throw new NotSupportedException();
        }

        public virtual bool Update(T entity)
        {
            throw new NotSupportedException();
        }

        public virtual bool Delete(int id)
        {
            throw new NotSupportedException();
        }

        public virtual T Get<TKey>(TKey key)
        {
            throw new NotSupportedException();
        }

        public virtual IList<T> ToList()
        {
            throw new NotSupportedException();
        }

        public virtual IList<T> ToList(T entity)
        {
            throw new NotSupportedException();
        }

        public virtual IList<T> ToPaging(T entity, int pageSize, int pageIndex, out int recordCount)
        {
            throw new NotSupportedException();
        }

        protected virtual T LoadEntity(DataRow dr)
        {
            throw new NotSupportedException();
        }

        protected virtual T LoadEntity(IDataReader reader)
        {
            throw new NotSupportedException();
        }
    }
}
