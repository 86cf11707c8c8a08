/*
 * Looks up users and prepares them. Users are found by email regardless of case, new or reset
 * users are given default preferences from the application's Settings, and all users who accept
 * promotions can be listed.
 */
using System.Linq;
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using Ninject;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Properties;
using System.Collections.Generic;

namespace SYBEVAN.Domain.Repositories
{
  public class UserRepository : BaseRepository<User>, IUserRepository
  {

    public UserRepository(IRepositoryContext repositoryContext)
      : base(repositoryContext)
    {
    }

    /// <summary>
    /// Lowercases both stored and given email so matching ignores case; returns null when no user
    /// matches.
    /// </summary>
    public User GetUser(string email)
    {
      return GetQueryable().FirstOrDefault(p => p.Email.ToLower() == email.ToLower());
    }

    /// <summary>
    /// Overwrites the user's preference fields with the application defaults, converting stored
    /// numbers to TimeLine and MeetingType; it changes the given instance in place without saving
    /// it.
    /// </summary>
    public User SetDefault(User user)
    {
      user.TimeLine = (TimeLine)Settings.Default.TimeLine;
      user.TargetLine = Settings.Default.TargetLine;
      user.UseTargetLine = Settings.Default.UseTargetLine;
      user.UseBenchmark = Settings.Default.UseBenchmark;
      user.DivideByTypeOfMeeting = Settings.Default.DivideByTypeOfMeeting;
      user.MeetingTypePreference = (MeetingType)Settings.Default.MeetingTypePreference;
      user.ShowAnalyticsForAllUserGroups = Settings.Default.ShowAnalyticsForAllUserGroups;
      user.ReceivePMS = Settings.Default.ReceivePMS;
      user.ShowWholeEnterpriseAnalytics = Settings.Default.ShowWholeEnterpriseAnalytics;
      return user;
    }

    /// <summary>
    /// Returns every user whose ReceivePromotions flag is true.
    /// </summary>
    public List<User> ReceivePromotionsUsers()
    {
      return GetQueryable().Where(x => x.ReceivePromotions == true).ToList();
    }
  }
}
