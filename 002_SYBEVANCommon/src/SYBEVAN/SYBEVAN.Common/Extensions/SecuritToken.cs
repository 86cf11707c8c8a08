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

        public static string GenerateTokenToInvite(string email, long userGroupId)
        {
            var raw = Salt + userGroupId + email;
            var protectedBytes = MachineKey.Protect(Encoding.UTF8.GetBytes(raw), InviteTokenPurpose);
            var token = HttpServerUtility.UrlTokenEncode(protectedBytes);

            return token;
        }

        public static bool VerifyTokenToInvite (long userGroupId, string email, string token)
        {
            var raw = Salt + userGroupId + email;
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }

            try
            {
                var protectedBytes = HttpServerUtility.UrlTokenDecode(token);
                if (protectedBytes == null)
                {
                    return false;
                }

                var bytes = MachineKey.Unprotect(protectedBytes, InviteTokenPurpose);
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
    }
}
