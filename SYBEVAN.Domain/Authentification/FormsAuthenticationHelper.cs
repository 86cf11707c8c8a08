/*
 * Signs users in by writing an encrypted forms-authentication ticket cookie, signs them out, and
 * loads the current user by looking up the request identity's name through the user repository.
 */
using System;
using System.Security.Authentication;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Ninject;
using SYBEVAN.Domain.Constants;
using SYBEVAN.Domain.Models.Entities;
using SYBEVAN.Domain.Repositories;
using SYBEVAN.Domain.Repositories.Interfaces;

namespace SYBEVAN.Domain.Authentification
{
    public class FormsAuthenticationHelper : IAuthenticationHelper
    {
        [Inject]
        public IUserRepository UserRepository { get; set; }

        public void Login(string email, bool isPersistent)
        {
            // The ticket carries the email as its name and expires one year from now; the version
            // is 1 and the user data is empty.
            var ticket = new FormsAuthenticationTicket(1, email, DateTime.Now, DateTime.Now.AddYears(1),
                isPersistent, string.Empty, FormsAuthentication.FormsCookiePath);

            //encrypt the ticket and add it to a cookie
            var encryptedTicket = FormsAuthentication.Encrypt(ticket);

            // When forms authentication is configured without cookies, it issues the ticket itself
            // through SetAuthCookie.
            if (!FormsAuthentication.CookiesSupported)
            {
                FormsAuthentication.SetAuthCookie(email, isPersistent);
            }
            else
            {
                var cookie = new HttpCookie(FormsAuthentication.FormsCookieName, encryptedTicket);
                // A cookie without Expires lasts only for the browser session, so non-persistent
                // logins end when the browser closes.
                if (isPersistent)
                {
                    cookie.Expires = ticket.Expiration;
                }

                HttpContext.Current.Response.Cookies.Add(cookie);
            }
        }

        public void Logout()
        {
            FormsAuthentication.SignOut();
        }

        /// <summary>
        /// It returns null when there is no HTTP context, no principal, an empty identity name, or
        /// no user stored for that email.
        /// </summary>
        public static User CurrentUser
        {
            get
            {
                if (HttpContext.Current != null && HttpContext.Current.User != null)
                {
                    var  userEmail = HttpContext.Current.User.Identity.Name;

                    if (!string.IsNullOrEmpty(userEmail))
                    {
                        // A static property cannot use the injected UserRepository, so the
                        // repository is resolved from the MVC resolver instead.
                        var userRepository = DependencyResolver.Current.GetService<IUserRepository>();
                        var user = userRepository.GetUser(userEmail);

                        if (user != null)
                        {
                            return user;
                        }
                    }
                }

                return null;
            }
        }
    }
}
