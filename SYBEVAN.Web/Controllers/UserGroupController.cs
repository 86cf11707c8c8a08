/*
 * Manages user groups for the signed-in user: creating one, inviting colleagues by email,
 * confirming an invitation, leaving a group, looking up a colleague's groups, and asking a member
 * to add you. Group reads and writes go through the injected repositories. The current user comes
 * from FormsAuthenticationHelper, and quota checks come from SiteSettingsHelper. Invitations and
 * join requests are two-step: a method sends an email, and a later action verifies a token built
 * from the group id and email. Refusals are returned as an ActionResponse, either in the
 * AccessForbidden view, in the _AccessForbiddenPartial partial, or as JSON, depending on how the
 * action is called.
 */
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
    using SYBEVAN.Web.Constants;
    using SYBEVAN.Web.Models.UserGroup;
    
    [Authorize]
    public partial class UserGroupController : Controller
    {
        /// <summary>
        /// Ninject sets these properties after construction, so they are null in the constructor
        /// and usable only inside actions.
        /// </summary>
        [Inject]
        public IUserGroupRepository UserGroupRepository { get; set; }

        [Inject]
        public IUserRepository UserRepository { get; set; }

        [Inject]
        public ISiteSettingsRepository SiteSettingsRepository { get; set; }   

        /// <summary>
        /// Returns the view with a new, empty MyUserGroupModel; this action loads no data itself.
        /// </summary>
        public virtual ActionResult MyUserGroups()
        {
            return View(new MyUserGroupModel());
        }

        [HttpGet]
        [AjaxOnly]
        public virtual ActionResult Create()
        {
            // Shows the create form only while the group quota allows another group; otherwise it
            // shows the UserGroupsRestriction message in the forbidden partial.
            if (SiteSettingsHelper.IsAmountOfUserGroupsAllowable())
            {
                var createUserGroupModel = new CreateUserGroupModel();
                // Copies the defaults of a blank UserGroup entity into the form model.
                createUserGroupModel.ToModel(new UserGroup());
                return PartialView(createUserGroupModel);
            }
            return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, Messages.UserGroupsRestriction));
        }

        [HttpPost]
        public virtual ActionResult Create(CreateUserGroupModel model)
        {
            if (ModelState.IsValid)
            {
                var userGroup = new UserGroup();
                userGroup = model.ToEntity(userGroup);
                UserGroupRepository.Save(userGroup);
                // Uses the RedirectToAction overload from the T4MVC half of this class, which
                // reads the route values from the MyUserGroups call result.
                return RedirectToAction(MVC.UserGroup.MyUserGroups());
            }
            return PartialView(model);
        }

        [AjaxOnly]
        [HttpGet]
        public virtual ActionResult InviteColleague(long? userGroupId)
        {
            // Treats a missing id and 0 the same way, then picks a group for the user before the
            // participant limit is checked.
            if (!userGroupId.HasValue || userGroupId.Value == 0)
            {
                var user = FormsAuthenticationHelper.CurrentUser;
                // Takes the first group still below MaxMembersInUserGroup. With a limit of 5 and
                // groups of 5 and 3 members, the second group is chosen.
                var availableUserGroup = user.UserGroups.FirstOrDefault(m => m.Users.Count < SiteSettingsRepository.GetSiteSettings().MaxMembersInUserGroup);
                if (availableUserGroup != null)
                {
                    userGroupId = availableUserGroup.Id;
                }
                else
                {
                    // When every group is full, any group is used, so the limit check below then
                    // shows ParticipantsRestriction instead of the form.
                    var anyUserGroup = user.UserGroups.FirstOrDefault();
                    if (anyUserGroup != null)
                    {
                        userGroupId = anyUserGroup.Id;
                    }
                    else
                    {
                        return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, Messages.NoUserGroups));
                    }
                }
            }
            if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(userGroupId.Value))
            {
                var model = new InviteColleagueModel { UserGroupId = userGroupId.Value };
                return PartialView(model);
            }
            return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, Messages.ParticipantsRestriction));
        }

        [HttpPost]
        public virtual ActionResult InviteColleague(InviteColleagueModel model)
        {
            // Starts as a failure with empty texts; each branch below sets either IsSuccess or a
            // Message, and the response is always returned as JSON.
            var response = new ActionResponse { IsSuccess = false, ReturnUrl = String.Empty, Message = string.Empty };
            if (ModelState.IsValid)
            {
                // Checks membership first, so a posted UserGroupId the user doesn't belong to is
                // refused before any limit or domain check runs.
                if (!FormsAuthenticationHelper.CurrentUser.UserGroups.Any(x => x.Id == model.UserGroupId))
                {
                    response.Message = "Sorry, you aren't a member of this user group.";
                }
                else if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(model.UserGroupId))
                {
                    var emails = model.Emails.Replace(" ", string.Empty).Split(Convert.ToChar(","));
                    // Every address must pass the domain check against the sender's email before
                    // any invitation is sent.
                    if (emails.CheckIfAllEmailAreInDomain(FormsAuthenticationHelper.CurrentUser.Email))
                    {
                        EmailHelper.SendInviteToUserGroup(emails, model.UserGroupId);
                        response.IsSuccess = true;
                    }
                    else
                    {
                        response.Message = Messages.UserIsNotColleague;
                    }
                }
                else
                {
                    response.Message = Messages.ParticipantsRestriction;
                }
            }
            else
            {
                response.Message = Messages.ErrorMessage;
            }
            return Json(response);
        }

        /// <summary>
        /// Page opened from the invitation link. It shows the group as the view model only when
        /// every check passes; otherwise it shows AccessForbidden with the reason. The POST
        /// overload relies on this difference in model type.
        /// </summary>
        public virtual ActionResult InviteColleagueConfirm(string token, long userGroupId, string email)
        {
            var userGroup = UserGroupRepository.GetById(userGroupId);
            var response = new ActionResponse { IsSuccess = false, ReturnUrl = string.Empty };
            email = email.Replace("%","@");
            if (SecurityTokenHelper.VerifyTokenToInvite(userGroupId, email, token))
            {
                var currentUser = FormsAuthenticationHelper.CurrentUser;
                var existingUser = UserRepository.GetUser(email);
                // The token's email must belong to the user who is signed in; a link opened by
                // another account gets NotInvited.
                if (existingUser != null && currentUser != null && existingUser.Equals(currentUser))
                {
                    if (SiteSettingsHelper.IsAmountOfParticipantsAllowable(userGroupId))
                    {
                        if (SiteSettingsHelper.IsAmountOfUserGroupsAllowable())
                        {
                            // Shows the confirm page only to a user who isn't already in the
                            // group; otherwise the YouAreInThisGroup message is shown.
                            if (!currentUser.UserGroups.Contains(userGroup))
                            {
                                return View(userGroup);
                            }
                            response.Message = Messages.YouAreInThisGroup;
                        }
                        else
                        {
                            response.Message = Messages.UserGroupsRestriction;
                        }
                    }
                    else
                    {
                        response.Message = Messages.ParticipantsRestriction;
                    }
                }
                else
                {
                    response.Message = Messages.NotInvited;
                }
            }
            else
            {
                response.Message = Messages.NotInvited;
            }
            return View("AccessForbidden", response);
        }

        /// <summary>
        /// Reruns the link checks through the GET overload. A passing result carries a UserGroup
        /// model, so the as-cast gives null and the join goes ahead; a refusal carries an
        /// ActionResponse, which is returned as JSON unchanged.
        /// </summary>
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
                return Json(new ActionResponse(MessageType.Error, Messages.UserGroupNotExistsErrorMessage));
            }
            // Adds the signed-in user to the group and saves it through the group repository.
            userGroup.Users.Add(user);
            UserGroupRepository.Save(userGroup);
            return Json(new ActionResponse(MessageType.Success));
        }

        [AjaxOnly]
        [HttpGet]
        public virtual ActionResult Delete(long id)
        {
            // Only checks that the group exists; the confirmation partial receives just the id.
            if (UserGroupRepository.GetById(id) != null)
            {
                return PartialView(id);
            }
            return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, Messages.NoEntitiesErrorMessage));
        }

        [HttpPost]
        public virtual JsonResult DeletePost(long id)
        {
            var userGroup = UserGroupRepository.GetById(id);
            if (userGroup != null)
            {
                // Removes only the signed-in user from the group and saves it; the group itself
                // stays.
                userGroup.Users.Remove(FormsAuthenticationHelper.CurrentUser);
                UserGroupRepository.Save(userGroup);
            }
            else
            {
                return Json(new ActionResponse(MessageType.Error, Messages.IncorrectIdErrorMessage));
            }
            return Json(new ActionResponse(MessageType.Success));
        }

        [HttpPost]
        public virtual JsonResult GetUserGroupByUserEmail(MyUserGroupModel model)
        {
            var currentUser = FormsAuthenticationHelper.CurrentUser;
            var email = model.ColeagueEmail;
            // string.Equals here is ordinal and case-sensitive, so the same address written in a
            // different case passes this check.
            if (currentUser.Email.Equals(email))
            {
                return Json(new ActionResponse(MessageType.Error, Messages.ItsYourEmail));
            }
            // Uses the same domain check as the invite form, applied here to the single colleague
            // address.
            if (email.CheckIfAllEmailAreInDomain(FormsAuthenticationHelper.CurrentUser.Email))
            {
                var user = UserRepository.GetUser(email);
                if (user != null)
                {
                    // Projects each group to a Key/Value pair of its id and name for the client's
                    // list.
                    var userGroups = user.UserGroups.Select(x => new { Key = x.Id, Value = x.Name });
                    return Json(new { UserGroups = userGroups, Email = model.ColeagueEmail, IsSuccess = true }, JsonRequestBehavior.AllowGet);
                }
                return Json(new ActionResponse(MessageType.Error, Messages.EmailNotExistsErrorMessage));
            }
            return
                Json(new ActionResponse(MessageType.Error,
                    Messages.UserIsNotColleague));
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
                // The request is only for groups the signed-in user isn't in yet, and emailTo must
                // belong to a current member of that group.
                if (!currentUser.UserGroups.Contains(userGroup))
                {
                    if (!userGroup.Users.Contains(UserRepository.GetUser(emailTo)))
                    {
                        return PartialView("_AccessForbiddenPartial", new ActionResponse(MessageType.Error, "Sorry, this user isn't a member of this group."));
                    }
                    // Emails the member, who later confirms through AcceptRequest. The partial
                    // then reports that the request was sent.
                    EmailHelper.SendRequestToInviteToUserGroup(emailTo, id);
                    return PartialView("YourRequestHasBeenSent");
                }
                response.Message = Messages.YouAreInThisGroup;
            }
            else
            {
                response.Message = Messages.UserGroupNotExistsErrorMessage;
            }
            return PartialView("_AccessForbiddenPartial", response);
        }

        /// <summary>
        /// Runs when the member opens the request email. The token's email must match the signed-in
        /// member, and userId identifies the requester who gets added to the group.
        /// </summary>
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
                            // Replaces a null collection, or an empty one, with a new collection
                            // so that Contains and Add can run.
                            if (newUser.UserGroups == null || newUser.UserGroups.Count == 0)
                            {
                                newUser.UserGroups = new Collection<UserGroup>();
                            }
                            if (!newUser.UserGroups.Contains(userGroup))
                            {
                                // The membership is saved from the requester's side, through
                                // UserRepository, not through the group repository.
                                newUser.UserGroups.Add(userGroup);
                                UserRepository.Save(newUser);
                                response.IsSuccess = true;
                                return View("AcceptRequestResponse", response);
                            }
                            response.Message = Messages.UserIsInThisGroup;
                        }
                        else
                        {
                            response.Message = Messages.UserGroupsRestriction;
                        }
                    }
                    else
                    {
                        response.Message = Messages.ParticipantsRestriction;
                    }
                }
                else
                {
                    response.Message = Messages.YouCoudntAcceptRequest;
                }
            }
            else
            {
                response.Message = Messages.YouCoudntAcceptRequest;
            }
            return View("AccessForbidden", response);
        }
    }
}
