namespace SYBEVAN.Domain.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    public sealed class Configuration : DbMigrationsConfiguration<SYBEVAN.Domain.Models.SYBEVANContainer>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }
    }
}
