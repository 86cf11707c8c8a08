/*
 * Builds the starting schema: users, user groups, meetings (PMSs), questions with their answers,
 * per-user meeting feedback, and the two many-to-many join tables. Up creates each referenced
 * table before the tables whose foreign keys point at it. Down removes everything again by
 * dropping the keys first, then the indexes, then the tables in the opposite order. Entity
 * Framework runs Up when the database lacks this migration and Down when migrating back past it.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// The tables as the first recorded migration (201406130936597_AddAvatarSrcProperty) finds them
    /// (EF's pluralized table names of that time; the join tables keep the names the current model uses).
    public partial class InitialCreate : DbMigration
    {
        public override void Up()
        {
            // Ids are identity columns generated by the database; Email has no length limit, while
            // Password and both names are capped at 250 characters.
            CreateTable(
                "dbo.Users",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        AccountType = c.Int(nullable: false),
                        Email = c.String(nullable: false),
                        Password = c.String(nullable: false, maxLength: 250),
                        FirstName = c.String(nullable: false, maxLength: 250),
                        LastName = c.String(nullable: false, maxLength: 250),
                        Company = c.String(),
                        RegistrationDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // CreatorUserId has no foreign key, so the database does not check it against Users,
            // and deleting a user does not touch the groups it created.
            CreateTable(
                "dbo.UserGroups",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        CreatorUserId = c.Long(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Location is the only optional column of a meeting.
            CreateTable(
                "dbo.PMSs",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        Date = c.DateTime(nullable: false),
                        Location = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Questions",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        QuestionText = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each answer belongs to exactly one question; deleting a question cascades to its
            // answers and, through Answer_Id, on to the feedback rows that chose them.
            CreateTable(
                "dbo.Answers",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        AnswerText = c.String(nullable: false),
                        Question_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Questions", t => t.Question_Id, cascadeDelete: true)
                .Index(t => t.Question_Id);
            
            // Question_Id is nullable and its key has no cascade, unlike Answer_Id, PMS_Id and
            // User_Id. A feedback row therefore goes away with its answer, meeting or user, but
            // not directly with its question. Each foreign key also gets its own index.
            CreateTable(
                "dbo.MeetingFeedbacks",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Question_Id = c.Long(),
                        Answer_Id = c.Long(nullable: false),
                        PMS_Id = c.Long(nullable: false),
                        User_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Questions", t => t.Question_Id)
                .ForeignKey("dbo.Answers", t => t.Answer_Id, cascadeDelete: true)
                .ForeignKey("dbo.PMSs", t => t.PMS_Id, cascadeDelete: true)
                .ForeignKey("dbo.Users", t => t.User_Id, cascadeDelete: true)
                .Index(t => t.Question_Id)
                .Index(t => t.Answer_Id)
                .Index(t => t.PMS_Id)
                .Index(t => t.User_Id);
            
            // The composite key stores each group-member pair only once, and the two cascades
            // remove the pair when either the group or the user is deleted.
            CreateTable(
                "dbo.UserGroupUser",
                c => new
                    {
                        UserGroup_Id = c.Long(nullable: false),
                        User_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserGroup_Id, t.User_Id })
                .ForeignKey("dbo.UserGroups", t => t.UserGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.Users", t => t.User_Id, cascadeDelete: true)
                .Index(t => t.UserGroup_Id)
                .Index(t => t.User_Id);
            
            // Same shape as UserGroupUser, linking meetings to their participants.
            CreateTable(
                "dbo.PMSUser",
                c => new
                    {
                        PMS_Id = c.Long(nullable: false),
                        User_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.PMS_Id, t.User_Id })
                .ForeignKey("dbo.PMSs", t => t.PMS_Id, cascadeDelete: true)
                .ForeignKey("dbo.Users", t => t.User_Id, cascadeDelete: true)
                .Index(t => t.PMS_Id)
                .Index(t => t.User_Id);
            
        }
        
        /// <summary>
        /// Keys are dropped first because a table cannot be dropped while another table's foreign
        /// key still references it; for the same reason the join tables and MeetingFeedbacks go
        /// before Users, PMSs, Answers and Questions.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.PMSUser", "User_Id", "dbo.Users");
            DropForeignKey("dbo.PMSUser", "PMS_Id", "dbo.PMSs");
            DropForeignKey("dbo.UserGroupUser", "User_Id", "dbo.Users");
            DropForeignKey("dbo.UserGroupUser", "UserGroup_Id", "dbo.UserGroups");
            DropForeignKey("dbo.MeetingFeedbacks", "User_Id", "dbo.Users");
            DropForeignKey("dbo.MeetingFeedbacks", "PMS_Id", "dbo.PMSs");
            DropForeignKey("dbo.MeetingFeedbacks", "Answer_Id", "dbo.Answers");
            DropForeignKey("dbo.MeetingFeedbacks", "Question_Id", "dbo.Questions");
            DropForeignKey("dbo.Answers", "Question_Id", "dbo.Questions");
            DropIndex("dbo.PMSUser", new[] { "User_Id" });
            DropIndex("dbo.PMSUser", new[] { "PMS_Id" });
            DropIndex("dbo.UserGroupUser", new[] { "User_Id" });
            DropIndex("dbo.UserGroupUser", new[] { "UserGroup_Id" });
            DropIndex("dbo.MeetingFeedbacks", new[] { "User_Id" });
            DropIndex("dbo.MeetingFeedbacks", new[] { "PMS_Id" });
            DropIndex("dbo.MeetingFeedbacks", new[] { "Answer_Id" });
            DropIndex("dbo.MeetingFeedbacks", new[] { "Question_Id" });
            DropIndex("dbo.Answers", new[] { "Question_Id" });
            DropTable("dbo.PMSUser");
            DropTable("dbo.UserGroupUser");
            DropTable("dbo.MeetingFeedbacks");
            DropTable("dbo.Answers");
            DropTable("dbo.Questions");
            DropTable("dbo.PMSs");
            DropTable("dbo.UserGroups");
            DropTable("dbo.Users");
        }
    }
}
