using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Repositories.Interfaces;
using System;
using System.Linq;
using System.Web.Mvc;
using System.Web;

namespace SYBEVAN.Domain.Helpers.SiteSettings
{
    public class SiteSettingsHelper
    {
        public static bool IsAmountOfUserGroupsAllowable()
        {
            var user = FormsAuthenticationHelper.CurrentUser;
            if (user!=null && user.UserGroups.Count < 3)
            {
                return true;
            }
            return false;
        }

        public static bool IsAmountOfParticipantsAllowable(long id)
        {
            var _siteSettings = DependencyResolver.Current.GetService<ISiteSettingsRepository>();
            var _userGroup = DependencyResolver.Current.GetService<IUserGroupRepository>();

            var siteSetting = _siteSettings.GetSiteSettings();
            if (siteSetting != null)
            {
                var maxMember = siteSetting.MaxMembersInUserGroup;

                var userGroup = _userGroup.GetById(id);
                if (userGroup != null && userGroup.Users.Count < maxMember)
                {
                    return true;
                }
            }
            return false;
        }


    }
}
