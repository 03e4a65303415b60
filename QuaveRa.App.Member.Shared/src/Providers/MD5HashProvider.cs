/*
 * Returns the MD5 digest of a string's UTF-8 bytes as hex text, uppercase unless asked otherwise;
 * null or whitespace-only input returns an empty string.
 */
using System.Security.Cryptography;
using QuaveRa.Common.Contracts;
using System.Text;

namespace QuaveRa.App.Member.Shared.Providers
{
    public class MD5HashProvider : IMD5HashProvider, IHashProvider
    {
        private const string Format = @"x2";

        public string GetHash(string input, bool forceUpper = true)
        {
            if (string.IsNullOrWhiteSpace(input))
                return string.Empty;

            using (var md5 = MD5.Create())
            {
                var hashedData = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

                var builder = new StringBuilder();

                for (var i = 0; i < hashedData.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, so 0x0A gives "0a" and the
                    // 16-byte digest gives a 32-character string.
                    builder.Append(hashedData[i].ToString(Format));
                }

                return forceUpper ? builder.ToString().ToUpper() : builder.ToString();
            }
        }
    }
}
