/*
 * Exposes the shared Entity Framework DbContext and commits its pending changes.
 */
using System.Data.Entity;

namespace Core.EntityFrameworkDAL.Interfaces
{
    public interface IRepositoryContext
    {
        DbContext Context { get; }

        void SaveChanges();
    }
}
