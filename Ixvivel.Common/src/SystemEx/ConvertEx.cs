using System;
using System.Text;

namespace Ixvivel.Common.SystemEx
{
    /// <summary>
    /// Conversions between strings, numbers and bytes
    /// </summary>
    public static class ConvertEx
    {
        private const string InvalidFileNameChars = "\\/:*?\"<>|";

        /// <summary>
        /// The UTF-8 bytes of a string as Base64; null gives an empty string.
        /// </summary>
        public static string StringToBase64(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty));
        }

        public static byte[] Base64ToByteArray(string value)
        {
            return Convert.FromBase64String(value);
        }

        public static string ByteArrayToBase64(byte[] value)
        {
            return Convert.ToBase64String(value);
        }

        /// <summary>
        /// A number other than 0 is true; 0, an empty string or text that is no number is false.
        /// </summary>
        public static bool IntToBool(string value)
        {
            int number;
            return int.TryParse(value, out number) && number != 0;
        }

        /// <summary>
        /// 1 for true, 0 for false
        /// </summary>
        public static int BoolToInt(this bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// Now as Unix time (seconds since 1970-01-01 UTC)
        /// </summary>
        public static long Date2TimeStamp()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>
        /// Replaces each character a file name may not hold with replacement.
        /// </summary>
        public static string GetSaveFileName(string fileName, char replacement)
        {
            var result = new StringBuilder(fileName);
            for (int i = 0; i < result.Length; i++)
            {
                if (InvalidFileNameChars.IndexOf(result[i]) >= 0 || char.IsControl(result[i]))
                    result[i] = replacement;
            }
            return result.ToString();
        }
    }
}
