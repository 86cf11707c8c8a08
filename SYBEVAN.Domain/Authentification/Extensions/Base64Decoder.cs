/*
 * UTF-8 text is converted to and from Base64; decoding is an extension on string and throws
 * FormatException for input that is not valid Base64.
 */
using System;
using System.Text;

namespace SYBEVAN.Domain.Authentification.Extensions
{
    public static class Base64Decoder
    {
        public static string Base64Encoding(string baseText)
        {
            var byteText = Encoding.UTF8.GetBytes(baseText);
            return Convert.ToBase64String(byteText);
        }

        public static string Base64Decoding(this string encodedText)
        {
            byte[] byteText = Convert.FromBase64String(encodedText);
            return Encoding.UTF8.GetString(byteText);
        }
    }
}
