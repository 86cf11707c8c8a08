/*
 * Adds an integer Type column to dbo.Question, the singular name set by the earlier table rename,
 * and drops it on downgrade.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AddQuestionType : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddQuestionType));
        
        string IMigrationMetadata.Id
        {
            get { return "201407021017096_AddQuestionType"; }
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
            // The default of 0 lets a non-null column be added to a table that already has rows;
            // each existing question gets Type 0.
            AddColumn("dbo.Question", "Type", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Question", "Type");
        }
    }
}
