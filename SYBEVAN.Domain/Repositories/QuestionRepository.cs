/*
 * Reads Question entities, adding one query that returns every question whose Type is
 * BaseQuestion, as a list, on top of the base repository's operations.
 */
using System.Linq;
using Core.EntityFrameworkDAL.Infrastructure;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Domain.Repositories
{
  public class QuestionRepository : BaseRepository<Question>, IQuestionRepository
  {
    public QuestionRepository(Core.EntityFrameworkDAL.Interfaces.IRepositoryContext repositoryContext)
      : base(repositoryContext)
    {
    }

    public System.Collections.Generic.List<Question> GetAllBaseQuestion()
    {
      return GetQueryable().Where(x => x.Type == QuestionType.BaseQuestion).ToList();
    }
  }
}
