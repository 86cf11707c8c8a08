/*
 * Migrations configuration for the SYBEVANContainer context. It targets SQLite through a custom
 * SQL generator and points migrations at the app's own connection string with foreign keys
 * switched off.
 */
namespace SYBEVAN.Domain.Migrations
{
    using System.Configuration;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using SqliteEf;

    public sealed class Configuration : DbMigrationsConfiguration<SYBEVAN.Domain.Models.SYBEVANContainer>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            SetSqlGenerator("System.Data.SQLite", new SqliteMigrationSqlGenerator());
            // SQLite can't drop a foreign key: migrations run with foreign keys off
            var connectionString = ConfigurationManager.ConnectionStrings["SYBEVANConnectionString"];
            // If the named connection string is absent, TargetDatabase keeps its default and
            // foreign keys are not switched off.
            if (connectionString != null)
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString.ConnectionString };
                builder["Foreign Keys"] = "False";
                // Rebuilding the connection string keeps every other key and overrides only
                // "Foreign Keys". The original provider name is passed on.
                TargetDatabase = new DbConnectionInfo(builder.ConnectionString, connectionString.ProviderName);
            }
        }
    }
}
