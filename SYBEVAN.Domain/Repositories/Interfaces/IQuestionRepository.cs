/*
 * Extends the Question repository with one query that returns a list of Question entities.
 */
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IQuestionRepository : IRepository<Question>
    {
        List<Question> GetAllBaseQuestion();
    }
}
