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
                csvEmailStringLine.AppendFormat("{0},{1},{2}\n", user.Email, user.FirstName, user.LastName);
            }

            return csvEmailStringLine.ToString();
        }
    }
}
