/*
 * Runs the real migrations on a new SQLite file to check that PMSAddOwner carries the rows of the
 * PMSUser join table into UserPMS. The test migrates up to PMSAddStarEndDate, writes join rows
 * through a plain connection, then migrates on and reads the rows back.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.SQLite;
using System.IO;
using SYBEVAN.Domain.Migrations;
using Xunit;

namespace SYBEVAN.Tests
{
    /// <summary>The migrations that start runs, on a database that already has rows.</summary>
    public class MigrationTests
    {
        /// <summary>
        /// Runs one statement on its own connection and returns the first column of the first row.
        /// Foreign keys are off, so the join rows may point at meetings and users that don't exist.
        /// </summary>
        private static object Sql(string file, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + file + ";Foreign Keys=False"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void PMSAddOwner_keeps_the_users_of_each_meeting()
        {
            var file = Path.Combine(Path.GetTempPath(), "sybevan-migrations-" + Guid.NewGuid().ToString("N") + ".db");
            var configuration = new Configuration { TargetDatabase = new DbConnectionInfo("Data Source=" + file + ";Foreign Keys=False", "System.Data.SQLite") };
            var migrator = new DbMigrator(configuration);
            migrator.Update("201406141153454_PMSAddStarEndDate");
            Sql(file, "INSERT INTO PMSUser (PMS_Id, User_Id) VALUES (1, 2), (3, 2)");

            migrator.Update("201406160808417_PMSAddOwner");
            // The inner ORDER BY fixes the order in which group_concat joins the pairs, so the
            // expected string is stable.
            Assert.Equal("1-2,3-2", Sql(file, "SELECT group_concat(PMS_Id || '-' || User_Id) FROM (SELECT * FROM UserPMS ORDER BY PMS_Id)"));
        }
    }
}
