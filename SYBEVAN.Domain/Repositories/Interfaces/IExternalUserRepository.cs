/*
 * Extends the shared repository contract for ExternalUser entities with a single lookup that takes
 * an email string.
 */
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IExternalUserRepository : IRepository<ExternalUser>
    {
        SYBEVAN.Domain.Models.Entities.ExternalUser GetUser(string email);
    }
}
