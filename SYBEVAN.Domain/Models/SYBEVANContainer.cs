/*
 * The Entity Framework context for the domain entities. It names the tables explicitly and
 * configures every relationship that convention cannot pair on its own.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Models
{
    public class SYBEVANContainer : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework use only the SYBEVANConnectionString entry from
        /// config.
        /// </summary>
        public SYBEVANContainer()
            : base("name=SYBEVANConnectionString")
        {
            
        }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // With pluralization removed, the class names become the table names, which matches
            // the singular names the migrations use.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // User has two navigations to PMS, so each pairing has to be stated here. This one is
            // the many-to-many participant link.
            modelBuilder.Entity<User>()
                .HasMany(x => x.PMSs)
                .WithMany(x => x.Users);

            // This is the ownership link. It is optional, so a PMS can exist with no Owner.
            modelBuilder.Entity<User>()
                .HasMany(x => x.MyPMS)
                .WithOptional(x => x.Owner);

            modelBuilder.Entity<UserGroup>()
                .HasMany(x => x.Users)
                .WithMany(x => x.UserGroups);

            // This is the single optional enterprise group per user, mapped apart from the
            // many-to-many membership above.
            modelBuilder.Entity<UserGroup>()
                .HasMany(x => x.UsersInWholeEnterpriseUserGroup)
                .WithOptional(x => x.WholeEnterpriseUserGroup);

            modelBuilder.Entity<User>().ToTable("User");
            modelBuilder.Entity<ExternalUser>().ToTable("ExternalUser");
            modelBuilder.Entity<PMS>().ToTable("PMS");
            modelBuilder.Entity<UserGroup>().ToTable("UserGroup");

            // The Question–Answer link is configured from both ends. Both calls describe the same
            // required one-to-many relationship.
            modelBuilder.Entity<Question>()
                .HasMany(x => x.Answers)
                .WithRequired(x => x.Question);

            modelBuilder.Entity<Question>().ToTable("Question");

            modelBuilder.Entity<Answer>()
                .HasRequired(x => x.Question)
                .WithMany(x => x.Answers);

            modelBuilder.Entity<Answer>().ToTable("Answer");

            modelBuilder.Entity<MeetingFeedback>().ToTable("MeetingFeedback");

            modelBuilder.Entity<SiteSettings>().ToTable("SiteSettings");

            modelBuilder.Entity<StaticPage>().ToTable("StaticPage");
        }
    }
}
