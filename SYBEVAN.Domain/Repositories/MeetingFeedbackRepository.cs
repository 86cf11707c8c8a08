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
        [Inject]
        public IPMSRepository PMSRepository { get; set; }

        public MeetingFeedbackRepository(IRepositoryContext repositoryContext)
            : base(repositoryContext)
        { }

        public List<PMS> GetMeetingIdsByUserId(long userId){
            return this.GetQueryable()
                .Where(x => x.User.Id == userId)
                .Select(x => x.PMS)
                .Distinct()
                .OrderByDescending(x => x.StartDate)
                .ToList();
        }

        public double GetBenchmarkForDay(DateTime starDate, DateTime endDate)
        {
            var temp = this.GetQueryable()
                .Where(x =>    x.PMS.EndDate > starDate
                            && x.PMS.EndDate < endDate
                            && x.Question.Type == QuestionType.OME)
                .ToList();

            if(!temp.Any())
                return 0;      
            return temp.Average(x => int.Parse(x.Answer.AnswerText));
        }

        public List<MeetingFeedback> GetDominantMeetingFeedbacks(long userId, DateTime startDate, DateTime endDate)
        {
            var meetings = PMSRepository.GetMeetingsFromDominantUserGroup(userId, startDate, endDate).Select(x => x.Id);
            var result = this.GetQueryable().Where(x => x.User.Id == userId && meetings.Contains(x.PMS.Id)).ToList();
            return result;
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
            var ps = first != null ? first.PMS.Users : new List<User>();

            var test11 = ps.SelectMany(u => u.UserGroups, (u, ug) => new { Name = ug.Name })
                        .GroupBy(c => c.Name).Select(g => new { CountName = g.Count(p => p.Name != null), g.Key }).Max(x => (int?)x.CountName);

            var test1 = ps.GroupBy(x => x.UserGroups.Select(u => u.Name));

            var test2 = ps.Select(user => new {
                TestesjVolani = user.UserGroups.Select(c => c.Name)
            });

            var test3 = ps.Select(u => u.UserGroups.Select(ug => ug.Name));

            var test4 = test3.GroupBy(x => x.Count());

            var test5 = ps.Select(x => x.UserGroups);

            var res = base.GetQueryable();
            return res.ToList();

        }
    }
}
