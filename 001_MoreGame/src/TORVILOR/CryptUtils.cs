using System.Security.Cryptography;
using System.Text;

namespace TORVILOR
{
    /// <summary>
    /// Hashes of texts, as the cache and the services name things.
    /// </summary>
    public static class CryptUtils
    {
        /// <summary>
        /// The MD5 of the text in the encoding, as upper-case hex.
        /// </summary>
        public static string Md5(string text, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(text));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }

                return sb.ToString();
            }
        }
    }
}
