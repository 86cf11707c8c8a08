/*
 * Builds the rows the repository tests start from, each saved at once through a repository taken
 * from the fixture's current request. Users, meetings, questions and feedback get Guid-based or
 * generated values, so tests sharing the fixture don't collide. Register uses StringExtensions to
 * derive the group, company and names from the address. Feedback looks up its answer among the ten
 * that Question created, so a question must be built before any feedback on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYBEVAN.Common.Extensions;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Tests
{
    /// <summary>Data of the library tests, made through the repositories of the current request.</summary>
    internal static class LibraryData
    {
        /// <summary>A new e-mail domain (its first label, the company, is unique).</summary>
        public static string NewDomain()
        {
            // Twelve hex digits of a new Guid follow a "c", giving a letter-led first label of 13
            // characters under ".example". GetDomain and GetCompany of an address in it therefore
            // differ on each call.
            return "c" + Guid.NewGuid().ToString("N").Substring(0, 12) + ".example";
        }

        /// <summary>Registers a user as Account/Register does: default settings and the whole-enterprise group.</summary>
        public static User Register(DomainFixture fixture, string email, bool receivePMS = true, bool receivePromotions = false)
        {
            // The whole-enterprise group is looked up by the company derived from the address, so
            // users registered in the same NewDomain share one group.
            var group = fixture.Get<IUserGroupRepository>().GetWholeEnterpriseGroup(StringExtensions.GetCompany(email));
            var users = fixture.Get<IUserRepository>();
            // The two flags below are set after SetDefault, so any default it applies can't undo
            // them.
            var user = users.SetDefault(new User
            {
                Email = email,
                Password = "c2VjcmV0",
                FirstName = "First" + StringExtensions.GetName(email),
                LastName = "Last" + StringExtensions.GetName(email),
                Company = group.Name,
                RegistrationDate = DateTime.Now,
                AccountType = AccountType.Freemium,
                WholeEnterpriseUserGroup = group,
                UserGroups = new List<UserGroup>(),
            });
            user.ReceivePMS = receivePMS;
            user.ReceivePromotions = receivePromotions;
            users.Save(user);
            return user;
        }

        /// <summary>The site settings row (created as at start) with the given changes saved.</summary>
        public static SiteSettings Settings(DomainFixture fixture, Action<SiteSettings> change)
        {
            var repository = fixture.Get<ISiteSettingsRepository>();
            repository.CreateSiteSettingsIfNo();
            var settings = repository.GetSiteSettings();
            // The caller's change runs on the loaded row and is saved, so thresholds such as
            // PercentForInternal are in place before the code under test reads them.
            change(settings);
            repository.Save(settings);
            return settings;
        }

        /// <summary>
        /// Saves a meeting with the given time span and users, a random title and a random
        /// OutlookUniqueId, with no owner and no external users; tests that need an owner build the
        /// PMS themselves.
        /// </summary>
        public static PMS Meeting(DomainFixture fixture, DateTime start, DateTime end, params User[] users)
        {
            var meeting = new PMS
            {
                Title = "Meeting " + Guid.NewGuid().ToString("N"),
                StartDate = start,
                EndDate = end,
                OutlookUniqueId = Guid.NewGuid().ToString("N"),
                Users = users.ToList(),
                ExternalUsers = new List<ExternalUser>(),
            };
            fixture.Get<IPMSRepository>().Save(meeting);
            return meeting;
        }

        /// <summary>A question of the given type with the answers "1" to "10".</summary>
        public static Question Question(DomainFixture fixture, QuestionType type)
        {
            var question = new Question { QuestionText = "Q " + Guid.NewGuid().ToString("N"), Type = type, Answers = new List<Answer>() };
            // Answer texts are the numbers 1 to 10 as strings, which Feedback matches on, and
            // every answer gets the Positive style.
            for (var i = 1; i <= 10; i++)
            {
                question.Answers.Add(new Answer { AnswerText = i.ToString(), AnswerStyleType = AnswerStyleType.Positive, Question = question });
            }
            fixture.Get<IQuestionRepository>().Save(question);
            return question;
        }

        /// <summary>
        /// Saves one user's answer on a meeting. Single throws unless answer is 1 to 10, the texts
        /// Question created; for example, 7 picks the answer "7".
        /// </summary>
        public static MeetingFeedback Feedback(DomainFixture fixture, PMS meeting, User user, Question question, int answer)
        {
            var feedback = new MeetingFeedback
            {
                PMS = meeting,
                User = user,
                Question = question,
                Answer = question.Answers.Single(x => x.AnswerText == answer.ToString()),
            };
            fixture.Get<IMeetingFeedbackRepository>().Save(feedback);
            return feedback;
        }
    }
}
