// Stand-in for the Realex client library (not served): only ComputeSha1Hash, which the
// hosted payment page's signature uses.
using System.Security.Cryptography;
using System.Text;

namespace Dovetail.Realex.Realauth
{
    public static class RealexProcessor
    {
        /// <summary>
        /// The hex SHA-1 of the string's UTF-8 bytes.
        /// </summary>
        public static string ComputeSha1Hash(string data)
        {
            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(data));
                var hex = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
