/*
 * Extends the StaticPage repository with a lookup that returns one StaticPage for a StaticPageType
 * value.
 */
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IStaticPageRepository : IRepository<StaticPage>
    {
        StaticPage GetByType(StaticPageType type);
    }
}
