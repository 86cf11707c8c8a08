using System;
using System.Text;

namespace SYBEVAN.Domain.Authentification.Extensions
{
    public static class Base64Decoder
    {
        public static string Base64Encoding(string baseText)
        {
            var byteText = Encoding.UTF8.GetBytes(baseText);
            var encodedText = Convert.ToBase64String(byteText);

            return encodedText;
        }

        public static string Base64Decoding(this string encodedText)
        {
            byte[] byteText = Convert.FromBase64String(encodedText);
            string baseText = Encoding.UTF8.GetString(byteText);

            return baseText;
        }
    }
}
