/*
 * Creates a dbo.SiteSettings table holding two integer settings and one double weight, and drops
 * it on downgrade.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AddSiteSettingsTable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddSiteSettingsTable));
        
        string IMigrationMetadata.Id
        {
            get { return "201406190913031_AddSiteSettingsTable"; }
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
            // Id is an identity column, so the database assigns each key; the other three columns
            // are non-null with no default, so every insert must supply them. No row is inserted
            // here, so the table starts empty.
            CreateTable(
                "dbo.SiteSettings",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        NormalPerformance = c.Int(nullable: false),
                        GoodPerformance = c.Int(nullable: false),
                        ViceCEOWeight = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards whatever settings rows it holds.
            DropTable("dbo.SiteSettings");
        }
    }
}
