using System.Collections.Generic;
using System.Text;
using SYBEVAN.Domain.Models.Entities;

namespace SYBEVAN.Domain.Helpers.Export
{
    public static class ExportUserHelper
    {
        public static string SaveUserListToCsv(List<Models.Entities.User> listUsers)
        {
            if (listUsers.Count == 0) { return null; }

            var csvEmailStringLine = new StringBuilder();

            foreach (var user in listUsers)
            {
                csvEmailStringLine.AppendFormat("{0},{1},{2}\n", CsvField(user.Email), CsvField(user.FirstName), CsvField(user.LastName));
            }

            return csvEmailStringLine.ToString();
        }

        private static string CsvField(string value)
        {
            return value != null && value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
