/*
 * Two static checks that report whether a user may join another user group and whether a user
 * group may take another member. They read their inputs from the signed-in user and from
 * repositories looked up through the MVC dependency resolver on every call, so they hold no state
 * and need no setup order. Each check returns false whenever its data is missing.
 */
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Constants;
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
            // True only when someone is signed in and holds strictly fewer groups than the site
            // constant. With a limit of 5, a user in 4 groups passes and a user in 5 does not.
            if (user!=null && user.UserGroups.Count < SiteConstant.AllowableAmountOfUserGroup)
            {
                return true;
            }
            return false;
        }

        public static bool IsAmountOfParticipantsAllowable(long id)
        {
            var siteSettingsRepository = DependencyResolver.Current.GetService<ISiteSettingsRepository>();
            var userGroupRepository = DependencyResolver.Current.GetService<IUserGroupRepository>();

            var siteSetting = siteSettingsRepository.GetSiteSettings();
            if (siteSetting != null)
            {
                var maxMember = siteSetting.MaxMembersInUserGroup;

                var userGroup = userGroupRepository.GetById(id);
                // The stored maximum is an exclusive bound. With MaxMembersInUserGroup at 10, a
                // group of 9 users returns true and a group of 10 returns false. If there are no
                // site settings or no group with this id, the method returns false.
                if (userGroup != null && userGroup.Users.Count < maxMember)
                {
                    return true;
                }
            }
            return false;
        }


    }
}
