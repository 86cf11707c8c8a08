/*
 * Gives Answer a concrete repository. It declares no members of its own, so everything
 * IAnswerRepository requires comes from BaseRepository<Answer> and the injected repository
 * context.
 */
using System.Data.Entity;
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using SYBEVAN.Domain.Models;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Domain.Repositories
{
    public class AnswerRepository : BaseRepository<Answer>, IAnswerRepository
    {
        public AnswerRepository(IRepositoryContext repositoryContext)
            : base(repositoryContext)
        {
        }
    }
}
