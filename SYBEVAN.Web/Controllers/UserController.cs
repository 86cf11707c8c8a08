/*
 * Lets the signed-in user view and change their own settings. Each action takes the user from
 * FormsAuthenticationHelper.CurrentUser and copies data between it and a UserSettingsModel with
 * ToModel or ToEntity. The POST actions save through UserRepository and then redirect to the
 * UserSettings page by default.
 */
using System.Web.Mvc;
using Ninject;
using SYBEVAN.Domain.Authentification;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Web.Models.User;

namespace SYBEVAN.Web.Controllers
{
    [Authorize]
    public partial class UserController : Controller
    {
        [Inject]
        public IUserRepository UserRepository { get; set; }

        [HttpGet]
        public virtual ActionResult UserSettings()
        {
            User user = FormsAuthenticationHelper.CurrentUser;
            var model = new UserSettingsModel();
            model.ToModel(user);

            return View(model);
        }

        [HttpPost]
        public virtual ActionResult UserSettings(UserSettingsModel model)
        {
            User user = FormsAuthenticationHelper.CurrentUser;
            user = model.ToEntity(user);
            // TargetLine is copied from the model after ToEntity, so the posted value is the one
            // saved, whereas ChooseUserGroup's POST does not do this.
            user.TargetLine = model.TargetLine;

            UserRepository.Save(user);

            return RedirectToAction(MVC.User.UserSettings());
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public virtual ActionResult ResetToDefault(string returnUrl)
        {
            User user = FormsAuthenticationHelper.CurrentUser;

            UserRepository.SetDefault(user);
            UserRepository.Save(user);
            // Only return URLs that Url.IsLocalUrl accepts are followed, so null, empty or
            // external ones fall back to the settings page.
            if (Url.IsLocalUrl(returnUrl))
            {
                return Redirect(returnUrl);
            }
            return RedirectToAction(MVC.User.UserSettings());
        }

        [HttpGet]
        public virtual ActionResult ChooseUserGroup()
        {
            User user = FormsAuthenticationHelper.CurrentUser;
            var model = new UserSettingsModel();
            model.ToModel(user);
            // It is returned as a partial view, which renders without a layout.
            return PartialView(model);
        }

        [HttpPost]
        public virtual ActionResult ChooseUserGroup(UserSettingsModel model)
        {
            User user = FormsAuthenticationHelper.CurrentUser;
            user = model.ToEntity(user);

            UserRepository.Save(user);

            return RedirectToAction(MVC.User.UserSettings());
        }
    }
}
