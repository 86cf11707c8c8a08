/*
 * Renames six tables from plural to singular names on upgrade and back on downgrade, changing
 * names only while their rows, keys and indexes stay in place.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class RenameTableInDB : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RenameTableInDB));
        
        string IMigrationMetadata.Id
        {
            get { return "201406201156349_RenameTableInDB"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // newName carries no schema, so each table keeps its dbo schema under the new name.
            RenameTable(name: "dbo.Users", newName: "User");
            RenameTable(name: "dbo.UserGroups", newName: "UserGroup");
            RenameTable(name: "dbo.MeetingFeedbacks", newName: "MeetingFeedback");
            RenameTable(name: "dbo.Questions", newName: "Question");
            RenameTable(name: "dbo.Answers", newName: "Answer");
            RenameTable(name: "dbo.PMSs", newName: "PMS");
        }
        
        public override void Down()
        {
            // Down runs the renames in reverse order; later migrations here use the singular
            // names, such as dbo.Question, so they must be rolled back before this one.
            RenameTable(name: "dbo.PMS", newName: "PMSs");
            RenameTable(name: "dbo.Answer", newName: "Answers");
            RenameTable(name: "dbo.Question", newName: "Questions");
            RenameTable(name: "dbo.MeetingFeedback", newName: "MeetingFeedbacks");
            RenameTable(name: "dbo.UserGroup", newName: "UserGroups");
            RenameTable(name: "dbo.User", newName: "Users");
        }
    }
}
