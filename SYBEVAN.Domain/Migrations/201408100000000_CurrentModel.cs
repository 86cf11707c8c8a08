/*
 * Brings the schema up to the current entities. It adds a static-page table and new columns on
 * users, meetings, answers and site settings, and it removes three site-setting columns. Up gives
 * each new non-nullable column a default so that rows already in those tables receive a value.
 * Down reverses every step in the opposite order, and it gets the dropped settings columns back
 * without their old values.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// From the last recorded migration (201408030928253_AddUseDominantGroup) to the current entities:
    /// table StaticPage, the current SiteSettings, and the User, PMS and Answer columns no migration added.
    /// (Defaults, for rows that already exist, are those of Properties/Settings and SiteSettingsRepository.)
    public partial class CurrentModel : DbMigration
    {
        public override void Up()
        {
            // Page is a non-null integer, and nothing here makes it unique, so several rows may
            // share one Page value.
            CreateTable(
                "dbo.StaticPage",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        Body = c.String(nullable: false),
                        Page = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each default fills every existing user and stays on the column as the database
            // default for inserts that leave it out; TimeLine and MeetingTypePreference hold enum
            // values as integers.
            AddColumn("dbo.User", "TimeLine", c => c.Int(nullable: false, defaultValue: 3));
            AddColumn("dbo.User", "UseTargetLine", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.User", "TargetLine", c => c.Double(nullable: false, defaultValue: 0));
            AddColumn("dbo.User", "UseBenchmark", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.User", "ShowWholeEnterpriseAnalytics", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.User", "DivideByTypeOfMeeting", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.User", "MeetingTypePreference", c => c.Int(nullable: false, defaultValue: 1));
            AddColumn("dbo.User", "ShowAnalyticsForAllUserGroups", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.User", "ReceivePromotions", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.User", "ReceivePMS", c => c.Boolean(nullable: false, defaultValue: true));
            // Every existing answer gets style 0.
            AddColumn("dbo.Answer", "AnswerStyleType", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PMS", "OME", c => c.Double(nullable: false, defaultValue: 0));
            // MeetingType and OutlookUniqueId are nullable, so existing meetings hold null in both
            // instead of a default.
            AddColumn("dbo.PMS", "MeetingType", c => c.Int());
            AddColumn("dbo.PMS", "OutlookUniqueId", c => c.String());
            // Existing meetings start as not closed; the OME chart in AccountController counts
            // only closed meetings, so older meetings stay out of it until IsClosed is set.
            AddColumn("dbo.PMS", "IsClosed", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.PMS", "IsSendInvite", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.SiteSettings", "MaxMembersInUserGroup", c => c.Int(nullable: false, defaultValue: 30));
            AddColumn("dbo.SiteSettings", "DeadlineForTakingSurvey", c => c.Int(nullable: false, defaultValue: 48));
            AddColumn("dbo.SiteSettings", "PercentForInternal", c => c.Double(nullable: false, defaultValue: 70));
            AddColumn("dbo.SiteSettings", "DayToExpiredMeeting", c => c.Int(nullable: false, defaultValue: 2));
            AddColumn("dbo.SiteSettings", "PercentForDominant", c => c.Double(nullable: false, defaultValue: 0));
            // Dropping these columns discards their data; Down re-creates the columns but cannot
            // restore the values.
            DropColumn("dbo.SiteSettings", "NormalPerformance");
            DropColumn("dbo.SiteSettings", "GoodPerformance");
            DropColumn("dbo.SiteSettings", "ViceCEOWeight");
        }
        
        public override void Down()
        {
            // The removed settings are added back first, and the columns Up added are then
            // dropped, mirroring Up step by step.
            AddColumn("dbo.SiteSettings", "ViceCEOWeight", c => c.Double(nullable: false));
            AddColumn("dbo.SiteSettings", "GoodPerformance", c => c.Int(nullable: false));
            AddColumn("dbo.SiteSettings", "NormalPerformance", c => c.Int(nullable: false));
            DropColumn("dbo.SiteSettings", "PercentForDominant");
            DropColumn("dbo.SiteSettings", "DayToExpiredMeeting");
            DropColumn("dbo.SiteSettings", "PercentForInternal");
            DropColumn("dbo.SiteSettings", "DeadlineForTakingSurvey");
            DropColumn("dbo.SiteSettings", "MaxMembersInUserGroup");
            DropColumn("dbo.PMS", "IsSendInvite");
            DropColumn("dbo.PMS", "IsClosed");
            DropColumn("dbo.PMS", "OutlookUniqueId");
            DropColumn("dbo.PMS", "MeetingType");
            DropColumn("dbo.PMS", "OME");
            DropColumn("dbo.Answer", "AnswerStyleType");
            DropColumn("dbo.User", "ReceivePMS");
            DropColumn("dbo.User", "ReceivePromotions");
            DropColumn("dbo.User", "ShowAnalyticsForAllUserGroups");
            DropColumn("dbo.User", "MeetingTypePreference");
            DropColumn("dbo.User", "DivideByTypeOfMeeting");
            DropColumn("dbo.User", "ShowWholeEnterpriseAnalytics");
            DropColumn("dbo.User", "UseBenchmark");
            DropColumn("dbo.User", "TargetLine");
            DropColumn("dbo.User", "UseTargetLine");
            DropColumn("dbo.User", "TimeLine");
            // StaticPage goes last because Up created it first.
            DropTable("dbo.StaticPage");
        }
    }
}
