/*
 * Validation helpers that take an untyped value, treat anything that is not a non-empty string as
 * failing, and otherwise check it against stored user data. The email check asks the user
 * repository. The password check compares the value with the signed-in user's stored password.
 */
using System;
using System.Web.Mvc;
using System.Web;
using SYBEVAN.Domain.Repositories.Interfaces;
using SYBEVAN.Domain.Authentification;

namespace SYBEVAN.Domain.Helpers.User
{
    public class UserHelper
    {
       
        public static bool CheckIsEmailUnique(Object value)
        {
            var result = false;
            // A non-string or empty value leaves result false, so the value is rejected without
            // querying the repository.
            var email = value as string;
            if (!string.IsNullOrEmpty(email))
            {
                var userRepo = DependencyResolver.Current.GetService<IUserRepository>();
                var user = userRepo.GetUser(email);
                if (user == null)
                {
                    result = true;
                }
            }
            return result;
        }

        public static bool CheckTheOldPassword(Object value)
        {
            var result = false;
            var password = value as string;
            if (!string.IsNullOrEmpty(password))
            {
                    var currentUser = FormsAuthenticationHelper.CurrentUser;
                    var decodedPassword = Authentification.Extensions.Base64Decoder.Base64Decoding(currentUser.Password);
                    // The stored password is Base64-decoded before the comparison. string.Equals
                    // compares ordinally, so case and whitespace must match exactly.
                    if (decodedPassword.Equals(password))
                    {
                        result = true;
                    }
            }
            return result;
        }

    }
}
