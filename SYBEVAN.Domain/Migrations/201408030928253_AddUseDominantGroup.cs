/*
 * Adds a UseDominantGroup flag to the SiteSettings table, and Down removes it again.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddUseDominantGroup : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable, so it has a default of true, which existing SiteSettings
            // rows take when the column is added.
            AddColumn("dbo.SiteSettings", "UseDominantGroup", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.SiteSettings", "UseDominantGroup");
        }
    }
}
