/*
 * Extends the PMS repository with boolean checks, a batch save of a PMS list, and queries that
 * select PMS entities by user, Outlook unique id, completion, expiry or dominant user group.
 */
using System;
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IPMSRepository : IRepository<PMS>
    {
        bool IsUnique(PMS pms);

        bool IsInternal(PMS pms, User user);

        void Save(List<PMS> list);

        List<PMS> GetAvalibleMeeting(User user);

        /// <summary>
        /// This overload takes an int count alongside the user.
        /// </summary>
        List<PMS> GetAvalibleMeeting(User user, int count);

        /// <summary>
        /// Returns an int for the same User argument that the two GetAvalibleMeeting overloads
        /// take.
        /// </summary>
        int GetCountAvalibleMeeting(User user);

        PMS GetByOutlookUniqueId(String outlookUniqueId);

        List<PMS> GetNewCompletedMeeting();

        /// <summary>
        /// Maps one PMS to a list of User entities.
        /// </summary>
        List<User> GetUsersToReceivePMS(PMS pms);

        List<PMS> GetExpiredMeeting();

        bool IsDominantUserGroup(PMS meeting, long userId);

        List<PMS> GetMeetingsFromDominantUserGroup(long userId, DateTime startDate, DateTime endDate);
    }
}
