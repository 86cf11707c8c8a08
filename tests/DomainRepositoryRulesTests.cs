/*
 * Checks repository rules of the domain layer on the fixture's SQLite wiring: one company group
 * whatever the letter case, a single settings row, static pages created on first request, the
 * values SetDefault resets, and the CSV of users who receive promotions. Most tests write in one
 * request, call fixture.NewRequest, and read back through new request-scoped repositories, so the
 * result comes from the database and not from a context that still holds the entities. All tests
 * share one DomainFixture through the "Domain" collection, and so one database file.
 */
using System.Collections.Generic;
using System.Linq;
using SYBEVAN.Domain.Helpers.Export;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Models.Enums;
using SYBEVAN.Domain.Repositories.Interfaces;
using Xunit;

namespace SYBEVAN.Tests
{
    [Collection("Domain")]
    public class DomainRepositoryRulesTests
    {
        private readonly DomainFixture fixture;

        public DomainRepositoryRulesTests(DomainFixture fixture)
        {
            this.fixture = fixture;
            // Ends the previous test's request scope, so this test starts with a new DbContext and
            // new repositories.
            fixture.NewRequest();
        }

        [Fact]
        public void GetWholeEnterpriseGroup_gives_one_group_per_company_whatever_the_letter_case()
        {
            var company = "Co" + LibraryData.NewDomain().Split('.')[0];
            var created = fixture.Get<IUserGroupRepository>().GetWholeEnterpriseGroup(company);

            fixture.NewRequest();
            var groups = fixture.Get<IUserGroupRepository>();
            // The lookup in upper case, in a new request, must find the row made above instead of
            // adding a second group; the name keeps the case of the first call.
            var found = groups.GetWholeEnterpriseGroup(company.ToUpperInvariant());
            Assert.Equal(created.Id, found.Id);
            Assert.Equal(company, found.Name);
            Assert.Equal(UserGroupType.WholeEnterprise, found.Type);
            // No other group in the table may carry this name under any letter case.
            Assert.Single(groups.GetAll(), x => x.Name.ToLowerInvariant() == company.ToLowerInvariant());
        }

        [Fact]
        public void CreateSiteSettingsIfNo_keeps_a_single_row()
        {
            fixture.Get<ISiteSettingsRepository>().CreateSiteSettingsIfNo();
            fixture.NewRequest();
            // The second call runs in its own request, so it must find the first call's row in the
            // database.
            fixture.Get<ISiteSettingsRepository>().CreateSiteSettingsIfNo();

            fixture.NewRequest();
            Assert.Single(fixture.Get<ISiteSettingsRepository>().GetAll());
        }

        [Fact]
        public void GetByType_creates_the_page_row_on_first_call_and_gives_it_back_after()
        {
            // The first call for a page type with no row creates it, titled with the enum name.
            var created = fixture.Get<IStaticPageRepository>().GetByType(StaticPageType.SuccessStories);

            fixture.NewRequest();
            var pages = fixture.Get<IStaticPageRepository>();
            var again = pages.GetByType(StaticPageType.SuccessStories);
            Assert.Equal(created.Id, again.Id);
            Assert.Equal("SuccessStories", again.Title);
            Assert.Single(pages.GetAll(), x => x.Page == StaticPageType.SuccessStories);
        }

        [Fact]
        public void SetDefault_gives_the_default_settings_of_the_domain()
        {
            // Each input value differs from the default that SetDefault gives, so each assertion
            // below shows that field was reset, whatever the input held.
            var user = fixture.Get<IUserRepository>().SetDefault(new User
            {
                TimeLine = TimeLine.Month24, TargetLine = 9, UseTargetLine = true, UseBenchmark = false, DivideByTypeOfMeeting = true,
                MeetingTypePreference = MeetingType.Combination, ShowAnalyticsForAllUserGroups = false, ReceivePMS = false,
                ShowWholeEnterpriseAnalytics = true,
            });

            Assert.Equal(TimeLine.Month3, user.TimeLine);
            Assert.Equal(0, user.TargetLine);
            Assert.False(user.UseTargetLine);
            Assert.True(user.UseBenchmark);
            Assert.False(user.DivideByTypeOfMeeting);
            Assert.Equal(MeetingType.ConferenceCallOrOnline, user.MeetingTypePreference);
            Assert.True(user.ShowAnalyticsForAllUserGroups);
            Assert.True(user.ReceivePMS);
            Assert.False(user.ShowWholeEnterpriseAnalytics);
        }

        [Fact]
        public void SaveUserListToCsv_of_ReceivePromotionsUsers_lists_those_who_receive_promotions()
        {
            var domain = LibraryData.NewDomain();
            LibraryData.Register(fixture, "ann@" + domain, receivePromotions: true);
            LibraryData.Register(fixture, "bob@" + domain, receivePromotions: false);

            fixture.NewRequest();
            var csv = ExportUserHelper.SaveUserListToCsv(fixture.Get<IUserRepository>().ReceivePromotionsUsers());
            // The shared database may hold users of other tests, so only lines of this domain are
            // kept; the comma after the domain matches the e-mail column only.
            var lines = csv.Split('\n').Where(x => x.Contains("@" + domain + ",")).ToList();
            Assert.Equal(new[] { "ann@" + domain + ",Firstann,Lastann" }, lines);
            // Every row ends with "\n", the last one too.
            Assert.EndsWith("\n", csv);
        }

        [Fact]
        public void SaveUserListToCsv_of_no_user_is_null()
        {
            // An empty list gives null, not an empty string.
            Assert.Null(ExportUserHelper.SaveUserListToCsv(new List<User>()));
        }
    }
}
