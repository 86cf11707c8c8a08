/*
 * Extends the MeetingFeedback repository with queries keyed by user id, meeting id and start/end
 * date ranges, returning PMS lists, feedback lists and a double.
 */
using System;
using System.Collections.Generic;
using Core.DAL.Interfaces;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Repositories.Interfaces
{
    public interface IMeetingFeedbackRepository : IRepository<MeetingFeedback>
    {
        List<PMS> GetMeetingsByUserId(long userId);

        double GetBenchmarkForDay(DateTime startDate, DateTime endDate);

        List<MeetingFeedback> GetDominantMeetingFeedbacks(long userId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Returns a bool for one pair of a user id and a meeting id.
        /// </summary>
        bool IsUserLeftAFeedback(long userId, long meetingId);

        List<MeetingFeedback> Test();
    }
}
