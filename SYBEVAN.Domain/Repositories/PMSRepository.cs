/*
 * Stores and queries PMS meeting records and decides which users and meetings count for surveys
 * and analytics. Save keeps one record per OutlookUniqueId, merging a new record into the existing
 * one when the id is already stored. Survey eligibility combines the user's meetings, the feedback
 * repository's list of answered meetings and the thresholds in site settings. IsInternal and
 * IsDominantUserGroup measure what share of a meeting's users belong to the same group. Both
 * compare that share against a percentage from the settings. The three repository properties are
 * filled in by Ninject after construction, so the methods that use them fail until injection has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using Ninject;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Domain.Repositories
{
  public class PMSRepository : BaseRepository<PMS>, IPMSRepository
  {

    [Inject]
    public ISiteSettingsRepository SiteSettingsRepository { get; set; }

    [Inject]
    public IMeetingFeedbackRepository MeetingFeedbackRepository { get; set; }

    [Inject]
    public IUserRepository UserRepository { get; set; }

    public PMSRepository(IRepositoryContext repositoryContext)
      : base(repositoryContext)
    {
    }

    /// <summary>
    /// Adds the owner to the participant list if absent, creating the list when null, so the owner
    /// is always saved as a participant.
    /// </summary>
    public void Save(PMS pms)
    {
      if (pms.Owner != null)
      {
        if (pms.Users == null)
        {
          pms.Users=new List<User>();
        }
        if (!pms.Users.Any(x => x.Id == pms.Owner.Id))
        {
          pms.Users.Add(pms.Owner);
        }
      }
      // A zero Id marks an unsaved record; if its OutlookUniqueId is already stored, the existing
      // record is updated instead of adding a duplicate.
      if (pms.Id == 0)
      {
        if (IsUnique(pms))
        {
          this.EntitySet.Add(pms);         
        }
        else
        {
          // Overwrites the stored record's fields and replaces its internal and external user
          // lists with the incoming ones.
          var pmsForEdit = this.GetByOutlookUniqueId(pms.OutlookUniqueId);
          pmsForEdit.Title = pms.Title;
          pmsForEdit.Location = pms.Location;
          pmsForEdit.StartDate = pms.StartDate;
          pmsForEdit.EndDate = pms.EndDate;
          pmsForEdit.OME = pms.OME;
          pmsForEdit.Users.Clear();
          foreach (var user in pms.Users)
          {
            pmsForEdit.Users.Add(user);
          }
          pmsForEdit.ExternalUsers.Clear();
          foreach (var externalUser in pms.ExternalUsers)
          {
            pmsForEdit.ExternalUsers.Add(externalUser);
          }
          pmsForEdit.Owner = pms.Owner;
          this.Context.Entry(GetById(pmsForEdit.Id)).CurrentValues.SetValues(pmsForEdit);
        }
      }
      else
      {
        this.Context.Entry(GetById(pms.Id)).CurrentValues.SetValues(pms);
      }

      RepositoryContext.SaveChanges();
    }

    /// <summary>
    /// True when the share of meeting users in the same whole-enterprise group as this user exceeds
    /// PercentForInternal; users without such a group never match.
    /// </summary>
    public bool IsInternal(PMS pms, User user)
    {
      var internalPercent = SiteSettingsRepository.GetSiteSettings().PercentForInternal;

      int userFromWholeGroup = pms.Users.Count(x => x.WholeEnterpriseUserGroup != null && user.WholeEnterpriseUserGroup != null
        && x.WholeEnterpriseUserGroup.Id == user.WholeEnterpriseUserGroup.Id);
      int totalUsers = pms.Users.Count();
      return internalPercent / 100 < (double)userFromWholeGroup / totalUsers;
    }

    public void Save(List<PMS> list)
    {
      if (list == null) return;

      foreach (var item in list)
      {
        Save(item);
      }
    }

    public List<PMS> GetAvalibleMeeting(User user)
    {
      return GetAvalibleMeeting(user, int.MaxValue);
    }

    /// <summary>
    /// Returns meetings the user attends, has not answered, that have ended within the last
    /// DeadlineForTakingSurvey hours and count as internal, earliest start first, at most count.
    /// </summary>
    public List<PMS> GetAvalibleMeeting(User user, int count)
    {
      var userMeetings = user.PMSs.ToList();

      var answeredMeetings = MeetingFeedbackRepository.GetMeetingsByUserId(user.Id).ToList();
      var availableMeetings = userMeetings.Where(x => answeredMeetings.Contains(x) == false).ToList();

      var deadlineForTaking = SiteSettingsRepository.GetSiteSettings().DeadlineForTakingSurvey;

      // With a 48-hour deadline, a meeting that ended 10 hours ago stays and one that ended 50
      // hours ago is dropped; meetings not yet ended are also dropped.
      availableMeetings = availableMeetings.Where(x => x.EndDate.AddHours(deadlineForTaking) > DateTime.Now && x.EndDate < DateTime.Now).ToList();

      availableMeetings = availableMeetings.Where(meeting => IsInternal(meeting, user)).OrderBy(x => x.StartDate).Take(count).ToList();


      return availableMeetings;
    }


    public int GetCountAvalibleMeeting(User user)
    {
      var meetings = GetAvalibleMeeting(user);
      return meetings != null ? meetings.Count : 0;
    }

    public PMS GetByOutlookUniqueId(string outlookUniqueId)
    {
      return GetQueryable().FirstOrDefault(x => x.OutlookUniqueId == outlookUniqueId);
    }

    /// <summary>
    /// Ended meetings whose invitations have not yet been sent.
    /// </summary>
    public List<PMS> GetNewCompletedMeeting()
    {
      return GetQueryable().Where(x => !x.IsSendInvite && x.EndDate <= DateTime.Now).ToList();
    }

    /// <summary>
    /// Only users who count as internal to this meeting and have ReceivePMS switched on.
    /// </summary>
    public List<User> GetUsersToReceivePMS(PMS pms)
    {
      return pms.Users.Where(user => IsInternal(pms, user) && user.ReceivePMS).Distinct().ToList();
    }

    /// <summary>
    /// Open meetings that ended at least DayToExpiredMeeting days before now.
    /// </summary>
    public List<PMS> GetExpiredMeeting()
    {
      int dayToExpiredMeeting = SiteSettingsRepository.GetSiteSettings().DayToExpiredMeeting;
      var expiredTime = DateTime.Now.AddDays(-dayToExpiredMeeting);
      return
        GetQueryable().Where(x => x.EndDate <= expiredTime && x.IsClosed == false).ToList();
    }

    /// <summary>
    /// With UseDominantGroup off, every meeting qualifies; otherwise the user must belong to a
    /// group whose share of participants exceeds PercentForDominant, e.g. 4 of 5 users is 0.8,
    /// above 60 percent's 0.6.
    /// </summary>
    public bool IsDominantUserGroup(PMS meeting, long userId)
    {
      User user = UserRepository.GetById(userId);
      bool useDominantGroup = SiteSettingsRepository.GetSiteSettings().UseDominantGroup;
      if (!useDominantGroup)
      {
        return true;
      }
      double percentForDominant = SiteSettingsRepository.GetSiteSettings().PercentForDominant;

      foreach (var userGroup in user.UserGroups)
      {
        int userFromUserGroup =
          meeting.Users.Count(x => x.UserGroups.Select(ug => ug.Id).Contains(userGroup.Id));
        int totalUsers = meeting.Users.Count();
        if (percentForDominant / 100 < (double)userFromUserGroup / totalUsers)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Participant and end-date filters, both bounds exclusive, run in the query; the group check
    /// runs in memory on the results.
    /// </summary>
    public List<PMS> GetMeetingsFromDominantUserGroup(long userId, DateTime startDate, DateTime endDate)
    {
      var meetingsList =
        GetQueryable()
          .Where(x => x.Users.Select(u => u.Id).Contains(userId) && x.EndDate > startDate && x.EndDate < endDate)
          .ToList();
      meetingsList = meetingsList.Where(x => IsDominantUserGroup(x, userId)).ToList();
      return meetingsList;
    }

    /// <summary>
    /// A null meeting is never unique; otherwise unique means no stored meeting has the same
    /// OutlookUniqueId.
    /// </summary>
    public bool IsUnique(PMS pms)
    {
      if (pms == null)
      {
        return false;
      }

      return !GetQueryable().Any(x => x.OutlookUniqueId == pms.OutlookUniqueId);

    }
  }
}
