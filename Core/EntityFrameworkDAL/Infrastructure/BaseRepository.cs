/*
 * Implements the repository contract over Entity Framework, reaching the DbContext through the
 * injected IRepositoryContext on every access; subclasses build their own queries from
 * GetQueryable. Save and Delete each call SaveChanges at once, so every call commits on its own.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Core.DAL.Interfaces;
using Core.EntityFrameworkDAL.Interfaces;

namespace Core.EntityFrameworkDAL.Infrastructure
{
    public abstract class BaseRepository<T> : IRepository<T> where T : class, IEntity
    {
        protected BaseRepository(IRepositoryContext repositoryContext)
        {
            RepositoryContext = repositoryContext;
        }

        protected IRepositoryContext RepositoryContext { get; private set; }

        protected DbContext Context
        {
            get { return RepositoryContext.Context; }
        }

        protected DbSet<T> EntitySet
        {
            get { return Context.Set<T>(); }
        }

        protected IQueryable<T> GetQueryable()
        {
            return EntitySet;
        }

        public T GetById(long id)
        {
            // Find returns an entity the context already tracks without querying, otherwise it
            // queries and gives null when no row matches.
            return EntitySet.Find(id);
        }

        public List<T> GetAll()
        {
            return EntitySet.ToList();
        }

        public void Save(T entity)
        {
            var entry = Context.Entry(entity);
            // A tracked entity needs no state change; a detached one with Id 0 is inserted, and
            // any other Id is attached as Modified so all its columns are updated.
            if (entry.State == EntityState.Detached)
            {
                if (entity.Id == 0)
                {
                    EntitySet.Add(entity);
                }
                else
                {
                    entry.State = EntityState.Modified;
                }
            }
            RepositoryContext.SaveChanges();
        }

        public void Delete(T entity)
        {
            EntitySet.Remove(entity);
            RepositoryContext.SaveChanges();
        }
    }
}
