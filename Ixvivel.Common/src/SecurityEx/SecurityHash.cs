/*
 * Computes MD5 digests of a string's UTF-8 bytes or of a file's contents and renders them as
 * lower-case hex; both public methods share ToHex.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ixvivel.Common.SecurityEx
{
    /// <summary>
    /// MD5 hashes as lower-case hex strings
    /// </summary>
    public static class SecurityHash
    {
        public static string GetMd5(string text)
        {
            using (var md5 = MD5.Create())
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        public static string File2Md5(string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
                return ToHex(md5.ComputeHash(stream));
        }

        /// <summary>
        /// Each byte becomes two digits, so a 16-byte MD5 digest gives 32 characters, and 0x0A
        /// becomes "0a".
        /// </summary>
        private static string ToHex(byte[] hash)
        {
            var sb = new StringBuilder(hash.Length * 2);
            foreach (var b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
