/*
 * Contract for loading, listing, saving and deleting entities by their long Id.
 */
using System.Collections.Generic;

namespace Core.DAL.Interfaces
{
    public interface IRepository<T> where T : class, IEntity
    {
        T GetById(long id);

        List<T> GetAll();

        void Save(T entity);

        void Delete(T entity);
    }
}
