namespace SYBEVAN.Web.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Web.Mvc;
    using Ninject;
    using SYBEVAN.Common.Email;
    using SYBEVAN.Common.Extensions;
    using SYBEVAN.Common.Web;
    using SYBEVAN.Common.Web.Attributes;
    using SYBEVAN.Common.Web.Messages;
    using SYBEVAN.Domain.Authentification;
    using SYBEVAN.Domain.Helpers.SiteSettings;
    using SYBEVAN.Domain.Models.Entities;
    using SYBEVAN.Domain.Repositories.Interfaces;
    using SYBEVAN.Web.Models.UserGroup;
    
    [Authorize]
    public partial class UserGroupController : Controller
    {
        [Inject]
        public IUserGroupRepository UserGroupRepository { get; set; }

        [Inject]
        public IUserRepository UserRepository { get; set; }

        [Inject]
        public ISiteSettingsRepository SiteSettingsRepository { get; set; }   

        public virtual ActionResult MyUserGroups()
        {
            return View(new MyUserGroupModel());
        }

        [HttpGet]
        [AjaxOnly]
        public virtual ActionResult Create()
        {
            if (SiteSettingsHelper.IsAmountOfUserGroupsAllowable())
            {
                var createUserGroupModel = new CreateUserGroupModel();
                createUserGroupModel.ToModel(new UserGroup());
                return PartialView(createUserGroupModel);
            }
            return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, "Sorry, you can be a member of 3 User Groups max for Freemium"));
        }

        [HttpPost]
        public virtual ActionResult Create(CreateUserGroupModel model)
        {
            if (ModelState.IsValid)
            {
                var userGroup = new UserGroup();
                userGroup = model.ToEntity(userGroup);
                UserGroupRepository.Save(userGroup);
                return RedirectToAction(MVC.UserGroup.MyUserGroups());
            }
            return PartialView(model);
        }

        [AjaxOnly]
        [HttpGet]
        public virtual ActionResult InviteColleague(long? userGroupId)
        {
            if (!userGroupId.HasValue || userGroupId.Value == 0)
            {
                var user = FormsAuthenticationHelper.CurrentUser;
                var availableUserGroup = user.UserGroups.FirstOrDefault(m => m.Users.Count < SiteSettingsRepository.GetSiteSettings().MaxMembersInUserGroup);
                if (availableUserGroup != null)
                {
                    userGroupId = availableUserGroup.Id;
                }
                else
                {
                    var anyUserGroup = user.UserGroups.FirstOrDefault();
                    if (anyUserGroup != null)
                    {
                        userGroupId = anyUserGroup.Id;
                    }
                    else
                    {
                        return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, "Sorry, but you haven't gon any user groups."));
                    }
                }
            }
            if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(userGroupId.Value))
            {
                var model = new InviteColleagueModel { UserGroupId = userGroupId.Value };
                return PartialView(model);
            }
            return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, "Sorry, this number of participants restriction for freemium accounts."));
        }

        [HttpPost]
        public virtual ActionResult InviteColleague(InviteColleagueModel model)
        {
            var response = new ActionResponse { IsSuccess = false, ReturnUrl = String.Empty, Message = string.Empty };
            if (ModelState.IsValid)
            {
                if (!FormsAuthenticationHelper.CurrentUser.UserGroups.Any(x => x.Id == model.UserGroupId))
                {
                    response.Message = "Sorry, you aren't a member of this user group.";
                }
                else if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(model.UserGroupId))
                {
                    var emails = model.Emails.Replace(" ", string.Empty).Split(Convert.ToChar(","));
                    if (emails.CheckIfAllEmailAreInDomain(FormsAuthenticationHelper.CurrentUser.Email))
                    {
                        EmailHelper.SendInviteToUserGroup(emails, model.UserGroupId);
                        response.IsSuccess = true;
                    }
                    else
                    {
                        response.Message = "This user isn't your colleague. Enter another user's email.";
                    }
                }
                else
                {
                    response.Message = "Sorry, this number of participants restriction for freemium accounts.";
                }
            }
            else
            {
                response.Message = "Unknown error. Please try again later.";
            }
            return Json(response);
        }

        public virtual ActionResult InviteColleagueConfirm(string token, long userGroupId, string email)
        {
            var userGroup = UserGroupRepository.GetById(userGroupId);
            var response = new ActionResponse { IsSuccess = false, ReturnUrl = string.Empty };
            email = email.Replace("%","@");
            if (SecurityTokenHelper.VerifyTokenToInvite(userGroupId, email, token))
            {
                var currentUser = FormsAuthenticationHelper.CurrentUser;
                var existingUser = UserRepository.GetUser(email);
                if (existingUser != null && currentUser != null && existingUser.Equals(currentUser))
                {
                    if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(userGroupId))
                    {
                        if (SiteSettingsHelper.IsAmountOfUserGroupsAllowable())
                        {
                            if (!currentUser.UserGroups.Contains(userGroup))
                            {
                                return View(userGroup);
                            }
                            response.Message = "You are already in this group.";
                        }
                        else
                        {
                            response.Message = "Sorry, you can be a member of 3 User Groups max for Freemium";
                        }
                    }
                    else
                    {
                        response.Message = "Sorry, this number of participants restriction for freemium accounts.";
                    }
                }
                else
                {
                    response.Message = "Sorry, you have not been invited to this group.";
                }
            }
            else
            {
                response.Message = "Sorry, you have not been invited to this group.";
            }
            return View("AccessForbidden", response);
        }

        [HttpPost]
        public virtual JsonResult InviteColleagueConfirm(long userGroupId, string token, string email)
        {
            // the checks of the invitation link's page: token, invited user, limits, not yet a member
            var refusal = ((ViewResult)InviteColleagueConfirm(token, userGroupId, email)).Model as ActionResponse;
            if (refusal != null)
            {
                return Json(refusal);
            }
            var user = FormsAuthenticationHelper.CurrentUser;
            var userGroup = UserGroupRepository.GetById(userGroupId);
            if (userGroup == null)
            {
                return Json(new ActionResponse(MessageType.Error, "Sorry, such user group doesn't exists in the system."));
            }
            userGroup.Users.Add(user);
            UserGroupRepository.Save(userGroup);
            return Json(new ActionResponse(MessageType.Success));
        }

        [AjaxOnly]
        [HttpGet]
        public virtual ActionResult Delete(long id)
        {
            if (UserGroupRepository.GetById(id) != null)
            {
                return PartialView(id);
            }
            return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, "Error! No entities."));
        }

        [HttpPost]
        public virtual JsonResult DeletePost(long id)
        {
            var userGroup = UserGroupRepository.GetById(id);
            if (userGroup != null)
            {
                userGroup.Users.Remove(FormsAuthenticationHelper.CurrentUser);
                UserGroupRepository.Save(userGroup);
            }
            else
            {
                return Json(new ActionResponse(MessageType.Error, "Such entity doesn't exist within the system."));
            }
            return Json(new ActionResponse(MessageType.Success));
        }

        [HttpPost]
        public virtual JsonResult GetUserGroupByUserEmail(MyUserGroupModel model)
        {
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            var email = model.ColeagueEmail;
            if (currentUser.Email.Equals(email))
            {
                return Json(new ActionResponse(MessageType.Error, "It's your email."));
            }
            if (email.CheckIfAllEmailAreInDomain(FormsAuthenticationHelper.CurrentUser.Email))
            {
                var user = UserRepository.GetUser(email);
                if (user != null)
                {
                    var userGroups = user.UserGroups.Select(x => new { Key = x.Id, Value = x.Name });
                    return Json(new { UserGroups = userGroups, Email = model.ColeagueEmail, IsSuccess = true }, JsonRequestBehavior.AllowGet);
                }
                return Json(new ActionResponse(MessageType.Error, "User with entered email doesn't exist in the system."));
            }
            return
                Json(new ActionResponse(MessageType.Error,
                    "This user isn't your colleague. Enter another user's email."));
        }

        [AjaxOnly]
        [HttpGet]
        public virtual ActionResult RequestInvite(long id, string emailTo)
        {
            var response = new ActionResponse { IsSuccess = false, ReturnUrl = string.Empty };
            var userGroup = UserGroupRepository.GetById(id);
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            if (userGroup != null)
            {
                if (!currentUser.UserGroups.Contains(userGroup))
                {
                    if (!userGroup.Users.Contains(UserRepository.GetUser(emailTo)))
                    {
                        return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, "Sorry, this user isn't a member of this group."));
                    }
                    EmailHelper.SendRequestToInviteToUserGroup(emailTo, id);
                    return PartialView("YourRequestHasBeenSent");
                }
                response.Message = "You are already in this group.";
            }
            else
            {
                response.Message = "Sorry, such user group doesn't exists in the system.";
            }
            return PartialView("_AccessForbiddenPartial", response);
        }

        public virtual ActionResult AcceptRequest(string token, long userGroupId, string email, long userId)
        {
            var response = new ActionResponse { IsSuccess = false, ReturnUrl = string.Empty };
            var userGroup = UserGroupRepository.GetById(userGroupId);
            email = email.Replace("%", "@");
            if (SecurityTokenHelper.VerifyTokenToInvite(userGroupId, email, token))
            {
                var currentUser = FormsAuthenticationHelper.CurrentUser;
                var existingUser = UserRepository.GetUser(email);
                var newUser = UserRepository.GetById(userId);
                if (existingUser != null && currentUser != null && existingUser.Equals(currentUser) && newUser != null)
                {
                    if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(userGroupId))
                    {
                        if (SiteSettingsHelper.IsAmountOfUserGroupsAllowable())
                        {
                            if (newUser.UserGroups == null || newUser.UserGroups.Count == 0)
                            {
                                newUser.UserGroups = new Collection<UserGroup>();
                            }
                            if (!newUser.UserGroups.Contains(userGroup))
                            {
                                newUser.UserGroups.Add(userGroup);
                                UserRepository.Save(newUser);
                                response.IsSuccess = true;
                                return View("AcceptRequestResponse", response);
                            }
                            response.Message = "This user is already in this group.";
                        }
                        else
                        {
                            response.Message = "Sorry, you can be a member of 3 User Groups max for Freemium";
                        }
                    }
                    else
                    {
                        response.Message = "Sorry, this number of participants restriction for freemium accounts.";
                    }
                }
                else
                {
                    response.Message = "Sorry, you coudn't accept this request.";
                }
            }
            else
            {
                response.Message = "Sorry, you coudn't accept this request.";
            }
            return View("AccessForbidden", response);
        }
    }
}
