using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Ixvivel.Common.SecurityEx
{
    /// <summary>
    /// String encryption with a password (AES) or with the current Windows user's key
    /// </summary>
    public static class SecurityCrypt
    {
        #region Constants

        private const int SaltSize = 16;
        private const int CheckSize = 16;
        private const int Iterations = 1000;

        #endregion

        #region Methods

        /// <summary>
        /// Encrypts text with a key derived from the password. The Base64 result holds salt, a
        /// password check value, IV and cipher text.
        /// </summary>
        public static string EncryptAesString(string plainText, string password)
        {
            var salt = new byte[SaltSize];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);

            using (var aes = CreateAes(password, salt, out var check))
            {
                aes.GenerateIV();
                using (var stream = new MemoryStream())
                {
                    stream.Write(salt, 0, salt.Length);
                    stream.Write(check, 0, check.Length);
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var data = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts what EncryptAesString made; throws CryptographicException for a wrong
        /// password. Nothing stored (null or empty) is the empty text.
        /// </summary>
        public static string DecryptAesString(string cipherText, string password)
        {
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;
            var data = Convert.FromBase64String(cipherText);
            var salt = data.Take(SaltSize).ToArray();
            using (var aes = CreateAes(password, salt, out var check))
            {
                if (!check.SequenceEqual(data.Skip(SaltSize).Take(CheckSize)))
                    throw new CryptographicException("Wrong password");

                int ivSize = aes.BlockSize / 8;
                aes.IV = data.Skip(SaltSize + CheckSize).Take(ivSize).ToArray();
                int offset = SaltSize + CheckSize + ivSize;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, offset, data.Length - offset);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        /// <summary>
        /// Encrypts text for the current Windows user (DPAPI), with entropy as extra secret.
        /// </summary>
        public static byte[] EncryptByUser(string plainText, string entropy)
        {
            return ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), Encoding.UTF8.GetBytes(entropy), DataProtectionScope.CurrentUser);
        }

        public static string DecryptByUser(byte[] cipher, string entropy)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(cipher, Encoding.UTF8.GetBytes(entropy), DataProtectionScope.CurrentUser));
        }

        private static Aes CreateAes(string password, byte[] salt, out byte[] check)
        {
            using (var derive = new Rfc2898DeriveBytes(password, salt, Iterations))
            {
                var aes = Aes.Create();
                aes.Key = derive.GetBytes(32);
                check = derive.GetBytes(CheckSize);
                return aes;
            }
        }

        #endregion
    }
}
