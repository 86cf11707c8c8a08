/*
 * Looks up external users by email through the base repository's queryable, returning the first
 * match.
 */
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories.Interfaces;
using System.Linq;

namespace SYBEVAN.Domain.Repositories
{
    public class ExternalUserRepository : BaseRepository<ExternalUser>, IExternalUserRepository
    {
        public ExternalUserRepository(IRepositoryContext repositoryContext)
            : base(repositoryContext)
        { }

        public ExternalUser GetUser(string email)
        {
            // Compares email by plain equality and yields null when no user has it.
            return this.GetQueryable().FirstOrDefault(p => p.Email == email);
        }
    }
}
