/*
 * Wraps one DbContext passed in from outside and forwards SaveChanges to it, so repositories
 * sharing this object commit together.
 */
using System.Data.Entity;
using Core.EntityFrameworkDAL.Interfaces;

namespace Core.EntityFrameworkDAL.Infrastructure
{
    public class RepositoryContext : IRepositoryContext
    {
        public RepositoryContext(DbContext context)
        {
            Context = context;
        }

        public DbContext Context { get; private set; }

        public void SaveChanges()
        {
            Context.SaveChanges();
        }
    }
}
