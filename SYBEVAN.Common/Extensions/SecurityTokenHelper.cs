/*
 * Builds and checks URL-safe tokens for group invitations and password resets. Each token is a
 * fixed prefix joined to the caller's inputs, protected by MachineKey under a purpose string and
 * then URL-token encoded. Verifying reverses those steps with the same purpose and compares the
 * recovered text with one rebuilt from the inputs. The two purpose strings differ, so a token made
 * for one flow does not unprotect in the other. Malformed or tampered tokens yield false instead
 * of an exception.
 */
using SYBEVAN.Domain.Authentification.Extensions;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

namespace SYBEVAN.Common.Extensions
{
    public class SecurityTokenHelper
    {
        private const string Salt = "magicsalt2";

        private const string InviteTokenPurpose = "SYBEVAN.UserGroup.InviteToken";

        private const string ResetPasswordTokenPurpose = "SYBEVAN.Account.ResetPasswordToken";

        public static string GenerateTokenToInvite(string email, long userGroupId)
        {
            var raw = Salt + userGroupId + email;
            var protectedBytes = MachineKey.Protect(Encoding.UTF8.GetBytes(raw), InviteTokenPurpose);
            return HttpServerUtility.UrlTokenEncode(protectedBytes);
        }

        public static bool VerifyTokenToInvite (long userGroupId, string email, string token)
        {
            var raw = Salt + userGroupId + email;
            // Null or empty tokens are rejected before any decoding is tried.
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }

            try
            {
                var protectedBytes = HttpServerUtility.UrlTokenDecode(token);
                // A null from decoding counts as an invalid token.
                if (protectedBytes == null)
                {
                    return false;
                }

                var bytes = MachineKey.Unprotect(protectedBytes, InviteTokenPurpose);
                // Unprotect succeeding is not enough: the text must also match the given group and
                // email exactly.
                if (bytes != null && raw == Encoding.UTF8.GetString(bytes))
                {
                    return true;
                }
            }
            catch (CryptographicException)
            {
            }
            catch (FormatException)
            {
            }

            return false;
        }

        // bound to the stored password: the link serves once, until the password changes
        public static string GenerateTokenToResetPassword(string email, string password)
        {
            var protectedBytes = MachineKey.Protect(Encoding.UTF8.GetBytes(Salt + email + password), ResetPasswordTokenPurpose);
            return HttpServerUtility.UrlTokenEncode(protectedBytes);
        }

        public static bool VerifyTokenToResetPassword(string email, string password, string token)
        {
            try
            {
                var bytes = MachineKey.Unprotect(HttpServerUtility.UrlTokenDecode(token), ResetPasswordTokenPurpose);
                // A null token, or one that decodes to null, raises ArgumentNullException, which
                // is caught here as an ArgumentException.
                return bytes != null && Salt + email + password == Encoding.UTF8.GetString(bytes);
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException || e is ArgumentException)
            {
                return false;
            }
        }
    }
}
