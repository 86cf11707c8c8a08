/*
 * Gives dbo.Users an optional WholeEnterpriseUserGroup_Id foreign key into dbo.UserGroups and an
 * index on it, adds a non-null int Type to user groups and drops their CreatorUserId column.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AddWholeEnterpriseUserGroup : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddWholeEnterpriseUserGroup));
        
        string IMigrationMetadata.Id
        {
            get { return "201406171549250_AddWholeEnterpriseUserGroup"; }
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
            AddColumn("dbo.Users", "WholeEnterpriseUserGroup_Id", c => c.Long());
            AddColumn("dbo.UserGroups", "Type", c => c.Int(nullable: false));
            AddForeignKey("dbo.Users", "WholeEnterpriseUserGroup_Id", "dbo.UserGroups", "Id");
            CreateIndex("dbo.Users", "WholeEnterpriseUserGroup_Id");
            // CreatorUserId is dropped with its values; Down adds it back as a non-null long
            // without them.
            DropColumn("dbo.UserGroups", "CreatorUserId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.UserGroups", "CreatorUserId", c => c.Long(nullable: false));
            // The index and foreign key are removed before the column they cover, since SQL Server
            // will not drop a column that an index or constraint still uses.
            DropIndex("dbo.Users", new[] { "WholeEnterpriseUserGroup_Id" });
            DropForeignKey("dbo.Users", "WholeEnterpriseUserGroup_Id", "dbo.UserGroups");
            DropColumn("dbo.UserGroups", "Type");
            DropColumn("dbo.Users", "WholeEnterpriseUserGroup_Id");
        }
    }
}
