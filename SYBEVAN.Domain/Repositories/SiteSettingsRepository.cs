/*
 * Keeps the application's settings as a single stored row: CreateSiteSettingsIfNo seeds it with
 * defaults when the table is empty, and GetSiteSettings returns the first row, or null if none
 * exists.
 */
using System.Linq;
using Core.EntityFrameworkDAL.Infrastructure;
using SYBEVAN.Domain.Models.Entities;
using Core.EntityFrameworkDAL.Interfaces;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Domain.Repositories
{
  public class SiteSettingsRepository : BaseRepository<SiteSettings>, ISiteSettingsRepository
  {
    public SiteSettingsRepository(IRepositoryContext repositoryContext)
      : base(repositoryContext)
    {
    }

    /// <summary>
    /// Settings not listed, such as PercentForDominant or UseDominantGroup, keep their type
    /// defaults in the seeded row.
    /// </summary>
    public void CreateSiteSettingsIfNo()
    {
      if (!this.GetQueryable().Any())
      {
        var settings = new SiteSettings
        {
          MaxMembersInUserGroup = 30,
          DeadlineForTakingSurvey = 48,
          PercentForInternal = 70,
          DayToExpiredMeeting = 2
        };
        this.Save(settings);
      }
    }

    public SiteSettings GetSiteSettings()
    {
      return this.GetQueryable().FirstOrDefault();
    }
  }
}
