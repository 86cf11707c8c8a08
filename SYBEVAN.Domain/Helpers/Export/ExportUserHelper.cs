/*
 * Builds comma-separated text with one line per user: email, first name and last name.
 */
using System.Collections.Generic;
using System.Text;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Helpers.Export
{
    public static class ExportUserHelper
    {
        public static string SaveUserListToCsv(List<Models.Entities.User> users)
        {
            // An empty list returns null rather than an empty string, so callers must check for
            // null. A null list throws.
            if (users.Count == 0) { return null; }

            var csv = new StringBuilder();

            foreach (var user in users)
            {
                csv.AppendFormat("{0},{1},{2}\n", CsvField(user.Email), CsvField(user.FirstName), CsvField(user.LastName));
            }

            return csv.ToString();
        }

        private static string CsvField(string value)
        {
            // Values with a comma, quote or line break are quoted and inner quotes doubled, e.g.
            // Lee, "Jo" becomes "Lee, ""Jo""". A null value yields an empty field.
            return value != null && value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
