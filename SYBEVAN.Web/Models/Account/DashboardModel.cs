using System.Collections.Generic;
using SYBEVAN.Domain.Models.Entities;
using UserGroupEntity = SYBEVAN.Domain.Models.Entities.UserGroup;

namespace SYBEVAN.Web.Models.Account
{
    public class DashboardModel
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string AvatarSrc { get; set; }

        public List<PMS> AvailableMeetings { get; set; }

        public int AvailableMeetingCount { get; set; }

        public List<UserGroupEntity> UserGroups { get; set; }

        public UserGroupEntity WholeEnterpriseUserGroup { get; set; }

        public ChartSettingsModel Charts { get; set; }

        public string GoogleAuthLink { get; set; }
    }
}
