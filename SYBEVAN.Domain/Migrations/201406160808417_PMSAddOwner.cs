/*
 * Moves the user-to-PMS link rows from table PMSUser into a new table UserPMS and gives each PMS
 * an optional owner. Up builds the new table, copies the links with raw SQL and only then drops
 * the old one.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PMSAddOwner : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PMSAddOwner));
        
        string IMigrationMetadata.Id
        {
            get { return "201406160808417_PMSAddOwner"; }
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
            // Constraints on PMSUser go first, but the table itself stays until its rows have been
            // copied below.
            DropForeignKey("dbo.PMSUser", "PMS_Id", "dbo.PMSs");
            DropForeignKey("dbo.PMSUser", "User_Id", "dbo.Users");
            DropIndex("dbo.PMSUser", new[] { "PMS_Id" });
            DropIndex("dbo.PMSUser", new[] { "User_Id" });
            // UserPMS has the same two non-null columns with the key order reversed, cascade
            // delete to both parents and an index per column.
            CreateTable(
                "dbo.UserPMS",
                c => new
                    {
                        User_Id = c.Long(nullable: false),
                        PMS_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.User_Id, t.PMS_Id })
                .ForeignKey("dbo.Users", t => t.User_Id, cascadeDelete: true)
                .ForeignKey("dbo.PMSs", t => t.PMS_Id, cascadeDelete: true)
                .Index(t => t.User_Id)
                .Index(t => t.PMS_Id);
            
            // Owner_Id is nullable, so existing PMS rows start with no owner; its foreign key has
            // no cascade delete.
            AddColumn("dbo.PMSs", "Owner_Id", c => c.Long());
            AddForeignKey("dbo.PMSs", "Owner_Id", "dbo.Users", "Id");
            CreateIndex("dbo.PMSs", "Owner_Id");
            // Columns are matched by name, so the reversed key order is harmless, and each copied
            // pair stays unique because it was the old table's key.
            Sql("INSERT INTO UserPMS (User_Id, PMS_Id) SELECT User_Id, PMS_Id FROM PMSUser");
            DropTable("dbo.PMSUser");
        }
        
        public override void Down()
        {
            // PMSUser comes back with only its key and no rows; links in UserPMS are not copied
            // back.
            CreateTable(
                "dbo.PMSUser",
                c => new
                    {
                        PMS_Id = c.Long(nullable: false),
                        User_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.PMS_Id, t.User_Id });
            
            DropIndex("dbo.UserPMS", new[] { "PMS_Id" });
            DropIndex("dbo.UserPMS", new[] { "User_Id" });
            DropIndex("dbo.PMSs", new[] { "Owner_Id" });
            DropForeignKey("dbo.UserPMS", "PMS_Id", "dbo.PMSs");
            DropForeignKey("dbo.UserPMS", "User_Id", "dbo.Users");
            DropForeignKey("dbo.PMSs", "Owner_Id", "dbo.Users");
            DropColumn("dbo.PMSs", "Owner_Id");
            DropTable("dbo.UserPMS");
            CreateIndex("dbo.PMSUser", "User_Id");
            CreateIndex("dbo.PMSUser", "PMS_Id");
            AddForeignKey("dbo.PMSUser", "User_Id", "dbo.Users", "Id", cascadeDelete: true);
            AddForeignKey("dbo.PMSUser", "PMS_Id", "dbo.PMSs", "Id", cascadeDelete: true);
        }
    }
}
