/*
 * Replaces the Date column of dbo.PMSs with non-null StartDate and EndDate columns, and Down turns
 * that back.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PMSAddStarEndDate : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PMSAddStarEndDate));
        
        string IMigrationMetadata.Id
        {
            get { return "201406141153454_PMSAddStarEndDate"; }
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
            // Both new columns are added before Date is dropped, but no values are copied across,
            // so existing Date data is discarded.
            AddColumn("dbo.PMSs", "StartDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.PMSs", "EndDate", c => c.DateTime(nullable: false));
            DropColumn("dbo.PMSs", "Date");
        }
        
        public override void Down()
        {
            // Down re-adds Date as non-null without its former values and drops the two newer
            // columns with theirs.
            AddColumn("dbo.PMSs", "Date", c => c.DateTime(nullable: false));
            DropColumn("dbo.PMSs", "EndDate");
            DropColumn("dbo.PMSs", "StartDate");
        }
    }
}
