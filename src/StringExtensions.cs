using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringExtensions
    {
        /// <summary>The text before the first marker, or the whole text when it has none.</summary>
        public static string GetBefore(this string text, string marker)
        {
            var index = text.IndexOf(marker, StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(0, index);
        }

        /// <summary>The text between the first start and the end after it, or "" when either is missing.</summary>
        public static string GetBetween(this string text, string start, string end)
        {
            var from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0)
                return "";
            from += start.Length;
            var to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        public static string ReplaceByEmpty(this string text, params string[] values)
        {
            return values.Aggregate(text, (current, value) => current.Replace(value, ""));
        }

        public static string ExtractNumber(this string text)
        {
            return new string(text.Where(char.IsDigit).ToArray());
        }

        public static string NewlineToBlank(this string text)
        {
            return text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        /// <summary>
        /// Sets the phone's digits into the format's '#' places, the digits left over after it. With
        /// initials given, a phone that starts with none of them gives "".
        /// </summary>
        public static string FormatPhone(this string phone, string format, string filterInitials)
        {
            var digits = phone.ExtractNumber();
            if (!string.IsNullOrEmpty(filterInitials) && !filterInitials.Split(Module1.SERT("㰺", 1828469761), StringSplitOptions.RemoveEmptyEntries).Any(digits.StartsWith))
                return "";
            var next = 0;
            var formatted = new string(format.Select(c => c == '#' && next < digits.Length ? digits[next++] : c).ToArray());
            return formatted + digits.Substring(next);
        }

        /// <summary>Encrypts with the RSA key pair kept under the key's name on this machine.</summary>
        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = KeyPair(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = KeyPair(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }

        private static RSACryptoServiceProvider KeyPair(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
        }
    }
}
