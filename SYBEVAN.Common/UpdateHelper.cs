/*
 * Runs one synchronisation pass over meetings. It pulls meetings from the Outlook account into the
 * repository, emails participants of newly completed meetings, then closes or deletes expired
 * ones. The three steps share one repository and run in that order, so meetings saved by the first
 * step are visible to the later queries in the same pass.
 */
using SYBEVAN.Common.Email;
using SYBEVAN.Common.OutlookIntegration;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace SYBEVAN.Common
{
    public static class UpdateHelper
    {
        public static bool UpdateMeeting()
        {
            var pmsRepository = DependencyResolver.Current.GetService<IPMSRepository>();
            SaveNewMeeting(pmsRepository);
            ProcessingCompletedMeetings(pmsRepository);
            CloseExpiredMeeting(pmsRepository);
            // Always returns true; failures surface as exceptions from the steps instead.
            return true;
        }

        private static void SaveNewMeeting(IPMSRepository pmsRepository)
        {
            var client = new OutlookApiClient();
            client.Login(Properties.Settings.Default.GeneralEmail, Properties.Settings.Default.EmailPassword);
            var meetings = client.GetMeetings();
            pmsRepository.Save(meetings);
        }

        private static void ProcessingCompletedMeetings(IPMSRepository pmsRepository)
        {
            var newCompletedMeetings = pmsRepository.GetNewCompletedMeeting();
            foreach (var meeting in newCompletedMeetings)
            {
                var users = pmsRepository.GetUsersToReceivePMS(meeting);
                EmailHelper.SendMeetingRequest(meeting, users);

                // The flag is set only after the emails have gone out, and it is saved per
                // meeting. If sending throws, this meeting stays unflagged and the exception ends
                // the whole pass.
                meeting.IsSendInvite = true;
                pmsRepository.Save(meeting);
            }
        }

        private static void CloseExpiredMeeting(IPMSRepository pmsRepository)
        {
            var expiredMeetings = pmsRepository.GetExpiredMeeting();
            var willDeleteForItsNonActivity = new List<PMS>();
            foreach (var meeting in expiredMeetings)
            {
                if (meeting.MeetingFeedbacks != null && meeting.MeetingFeedbacks.Any())
                {
                    // OME is the mean of the OME-type answers parsed as integers: '3', '4' and '5'
                    // give 4.0. With feedback but no OME answers, the nullable average is null and
                    // becomes 0. A non-numeric answer throws FormatException.
                    var ome = meeting.MeetingFeedbacks.Where(x => x.Question.Type == QuestionType.OME)
                        .Average(x => (double?)int.Parse(x.Answer.AnswerText)) ?? 0;

                    meeting.OME = ome;
                    meeting.IsClosed = true;
                    pmsRepository.Save(meeting);
                }
                else
                {
                    // Meetings without feedback are only collected here. Deletion waits until the
                    // enumeration of expiredMeetings has finished.
                    willDeleteForItsNonActivity.Add(meeting);
                }
            }

            for (int index = willDeleteForItsNonActivity.Count - 1; index > -1; index--)
            {
                pmsRepository.Delete(willDeleteForItsNonActivity[index]);
            }
        }
    }
}
