/*
 * Adds a nullable AvatarSrc string column to dbo.Users and drops it on downgrade; the explicit
 * metadata members give the runner its id and stored model.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AddAvatarSrcProperty : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddAvatarSrcProperty));
        
        string IMigrationMetadata.Id
        {
            // The timestamp prefix of this id orders the migration among the others in the folder.
            get { return "201406130936597_AddAvatarSrcProperty"; }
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
            // String() with no options makes the column nullable, so existing rows just hold null.
            AddColumn("dbo.Users", "AvatarSrc", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Users", "AvatarSrc");
        }
    }
}
