/*
 * Returns the stored content page for a page type, seeding and saving a placeholder when none
 * exists, so callers get a page rather than null.
 */
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Domain.Models.Enums;

using System.Linq;

namespace SYBEVAN.Domain.Repositories
{
    public class StaticPageRepository : BaseRepository<StaticPage>, IStaticPageRepository
    {
        public StaticPageRepository(IRepositoryContext repositoryContext)
            : base(repositoryContext)
        { }

        public StaticPage GetByType(StaticPageType type)
        {
            var page = this.GetQueryable().FirstOrDefault(x => x.Page == type);
            if (page == null)
            {
                // The placeholder uses the enum member's name as both title and body.
                page = new StaticPage
                {
                    Title = type.ToString(),
                    Body = type.ToString(),
                    Page = type
                };
                // Saved so later lookups find this page instead of seeding again.
                base.Save(page);
            }
            return page;
        }
    }
}
