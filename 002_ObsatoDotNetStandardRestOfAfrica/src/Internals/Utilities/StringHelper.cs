/*
 * UTF-8 conversions between strings, char arrays and bytes, plus a Base64 encoder that swaps + and
 * / for - and _.
 */
using System;
using System.Text;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities
{
    internal class StringHelper
    {
        public static string GetBase64String(byte[] bytes)
        {
            if (bytes == null)
                return null;
            // The '=' padding is kept. For example, bytes 0xFB 0xFF give "+/8=" in standard Base64
            // and are returned here as "-_8=".
            return Convert.ToBase64String(bytes).Replace("+", "-").Replace("/", "_");
        }

        public static byte[] GetBytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        public static byte[] GetBytes(Char[] text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        public static char[] GetChars(byte[] bytes)
        {
            return Encoding.UTF8.GetChars(bytes);
        }

        public static string GetString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }
    }
}
