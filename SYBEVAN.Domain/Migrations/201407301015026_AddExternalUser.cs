/*
 * Schema step that adds external users and links them to PMS rows many-to-many. Up creates the
 * tables. Down removes them in the reverse order of dependency.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddExternalUser : DbMigration
    {
        public override void Up()
        {
            // The Id column is an identity column, so the database assigns the keys. Email and
            // Name can be null.
            CreateTable(
                "dbo.ExternalUser",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Email = c.String(),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The join table's composite key allows each external-user/PMS pair only once. Cascade
            // delete on both foreign keys removes a link row when either side is deleted.
            CreateTable(
                "dbo.ExternalUserPMS",
                c => new
                    {
                        ExternalUser_Id = c.Long(nullable: false),
                        PMS_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.ExternalUser_Id, t.PMS_Id })
                .ForeignKey("dbo.ExternalUser", t => t.ExternalUser_Id, cascadeDelete: true)
                .ForeignKey("dbo.PMS", t => t.PMS_Id, cascadeDelete: true)
                .Index(t => t.ExternalUser_Id)
                .Index(t => t.PMS_Id);
            
        }
        
        public override void Down()
        {
            // The indexes and foreign keys go first, then the join table, and ExternalUser is
            // dropped last because ExternalUserPMS references it.
            DropIndex("dbo.ExternalUserPMS", new[] { "PMS_Id" });
            DropIndex("dbo.ExternalUserPMS", new[] { "ExternalUser_Id" });
            DropForeignKey("dbo.ExternalUserPMS", "PMS_Id", "dbo.PMS");
            DropForeignKey("dbo.ExternalUserPMS", "ExternalUser_Id", "dbo.ExternalUser");
            DropTable("dbo.ExternalUserPMS");
            DropTable("dbo.ExternalUser");
        }
    }
}
