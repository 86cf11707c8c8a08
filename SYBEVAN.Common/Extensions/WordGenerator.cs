/*
 * Generates an eight-letter lowercase password from a shared cryptographic random number
 * generator. Each letter comes from four random bytes read as an unsigned integer, taken modulo 26
 * and added to 'a', so the result only contains letters a to z.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SYBEVAN.Common.Extensions
{
    public class WordGenerator
    {
        private static readonly RandomNumberGenerator Random = RandomNumberGenerator.Create();
        private const int DefaultPasswordLength = 8;

        public static string GeneratePassword()
        {
            var builder = new StringBuilder();
            var buffer = new byte[4];
            for (var i = 0; i < DefaultPasswordLength; i++)
            {
                Random.GetBytes(buffer);
                var letter = (int)(BitConverter.ToUInt32(buffer, 0) % 26);
                builder.Append((char)('a' + letter));
            }

            return builder.ToString();
        }
    }
}
