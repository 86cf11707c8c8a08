/*
 * Extends the SiteSettings repository with a parameterless void call and a getter that returns one
 * SiteSettings entity.
 */
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface ISiteSettingsRepository : IRepository<SiteSettings>
    {
        void CreateSiteSettingsIfNo();

        SiteSettings GetSiteSettings();
    }
}
