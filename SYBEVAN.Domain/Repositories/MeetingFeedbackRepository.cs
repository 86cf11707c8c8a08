using Core.EntityFrameworkDAL.Infrastructure;
using Core.EntityFrameworkDAL.Interfaces;
using Core.DAL.Interfaces;
using Ninject;

using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Helpers.Utility;

using System;
using System.Collections.Generic;
using System.Linq;

namespace SYBEVAN.Domain.Repositories
{
    public class MeetingFeedbackRepository : BaseRepository<MeetingFeedback>, IMeetingFeedbackRepository
    {
        /// <summary>
        /// Set by Ninject after construction. PMSRepository injects this repository in turn, which
        /// constructor injection on both sides could not build.
        /// </summary>
        [Inject]
        public IPMSRepository PMSRepository { get; set; }

        public MeetingFeedbackRepository(IRepositoryContext repositoryContext)
            : base(repositoryContext)
        { }

        /// <summary>
        /// Distinct comes before the ordering because Distinct does not keep an order.
        /// </summary>
        public List<PMS> GetMeetingsByUserId(long userId){
            return this.GetQueryable()
                .Where(x => x.User.Id == userId)
                .Select(x => x.PMS)
                .Distinct()
                .OrderByDescending(x => x.StartDate)
                .ToList();
        }

        public double GetBenchmarkForDay(DateTime startDate, DateTime endDate)
        {
            // Loaded before averaging because int.Parse can't be translated to SQL.
            var omeFeedbacks = this.GetQueryable()
                .Where(x =>    x.PMS.EndDate > startDate
                            && x.PMS.EndDate < endDate
                            && x.Question.Type == QuestionType.OME)
                .ToList();

            // Average throws on an empty sequence, so an empty range returns 0 instead.
            if(!omeFeedbacks.Any())
                return 0;      
            // Each OME answer text has to be an integer string, or int.Parse throws a
            // FormatException.
            return omeFeedbacks.Average(x => int.Parse(x.Answer.AnswerText));
        }

        public List<MeetingFeedback> GetDominantMeetingFeedbacks(long userId, DateTime startDate, DateTime endDate)
        {
            // An in-memory list of meeting ids; the feedback query sends them as constants.
            var meetingIds = PMSRepository.GetMeetingsFromDominantUserGroup(userId, startDate, endDate).Select(x => x.Id);
            return this.GetQueryable().Where(x => x.User.Id == userId && meetingIds.Contains(x.PMS.Id)).ToList();
        }

        public bool IsUserLeftAFeedback(long userId, long meetingId)
        {
            return GetQueryable().Any(x => x.PMS.Id == meetingId && x.User.Id == userId);
        }

        public List<MeetingFeedback> Test(){
            int userGroupId = 1;
            var userGroupFilter = this.GetQueryable().Where(mf => mf.User.UserGroups.Select(ug => ug.Id).Contains(userGroupId));

            var userGroupsPerFeedback = userGroupFilter.Select(mf => mf.PMS.Users.Select(u => u.UserGroups.Select(ug => ug)));
                                    
            var first = this.GetQueryable().FirstOrDefault();
            var meetingUsers = first != null ? first.PMS.Users : new List<User>();

            var test11 = meetingUsers.SelectMany(u => u.UserGroups, (u, ug) => new { Name = ug.Name })
                        .GroupBy(c => c.Name).Select(g => new { CountName = g.Count(p => p.Name != null), g.Key }).Max(x => (int?)x.CountName);

            var test1 = meetingUsers.GroupBy(x => x.UserGroups.Select(u => u.Name));

            var test2 = meetingUsers.Select(user => new {
                TestesjVolani = user.UserGroups.Select(c => c.Name)
            });

            var test3 = meetingUsers.Select(u => u.UserGroups.Select(ug => ug.Name));

            var test4 = test3.GroupBy(x => x.Count());

            var test5 = meetingUsers.Select(x => x.UserGroups);

            return base.GetQueryable().ToList();

        }
    }
}
